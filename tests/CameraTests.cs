/*
 * Drives MainForm's camera features end to end. Each test writes PNG frames, a QR image or a
 * one-rectangle PDF into a per-process folder under /tmp, starts one plotter through
 * StandIn.Plotters and then the form, and checks the form's state. The form is exercised through
 * its public methods or, by reflection, its private handlers and fields. The constructor saves the
 * plotter settings file and LastJob.txt, then points the camera settings file at the frames
 * folder. Dispose closes the form, kills the started processes, puts those files back or deletes
 * them and removes the folder. Tests that read frames themselves call StopTimer right after Start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FustellatoreBobine;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;
using Xunit;
using ZXing;
using ZXing.Common;

namespace Tests
{
    // Cameras through the CM's own handlers: the camera stand-in (stubs/camera) serves the frames made here,
    // the plotter stand-in (stubs/plotter, LD_PRELOAD=stubs/plotter/ptyioctl.so) answers on the plotter port.
    // Frames are 640 x 480 at the camera's scale of 15 px/mm (the 4 mm mark 60 x 60 px within 2900..4100 px).
    public class CameraTests : IDisposable
    {
        /// <summary>
        /// Folder of the MainForm assembly; Data under it holds the settings files these tests
        /// change and put back.
        /// </summary>
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        static readonly string Data = Path.Combine(Home, "Data");
        readonly string settingsPath = Path.Combine(Data, "Double plotter settings.txt"), camSettings = Path.Combine(Data, "Camera stand-in.txt");
        /// <summary>
        /// The process id keeps concurrent runs apart; savedSettings and lastJob hold the contents
        /// Dispose writes back, lastJob being null when there was no LastJob.txt.
        /// </summary>
        readonly string dir = "/tmp/lfcam" + Process.GetCurrentProcess().Id, savedSettings, lastJob;
        readonly List<Process> processes = new List<Process>();
        MainForm form;

        public CameraTests()
        {
            // Read before anything is written, so Dispose restores what was found; here a missing
            // settings file throws, while ControlsTests accepts one.
            savedSettings = File.ReadAllText(settingsPath);
            lastJob = File.Exists(Path.Combine(Data, "LastJob.txt")) ? File.ReadAllText(Path.Combine(Data, "LastJob.txt")) : null;
            Directory.CreateDirectory(dir + "/frames");
            Directory.CreateDirectory(dir + "/codes");
            // Only the frames folder is named, so a frame saved as {dir}/frames/<name>.png is what
            // the camera side serves.
            File.WriteAllText(camSettings, "_FRAMES FOLDER: " + dir + "/frames\r\n");
        }

        public void Dispose()
        {
            // Form and processes go first, before the files they may hold are rewritten or
            // deleted; an InvalidOperationException from Kill is swallowed so the rest of the
            // cleanup still runs.
            if (form != null && !form.IsDisposed) form.Close();
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { } }
            File.WriteAllText(settingsPath, savedSettings);
            if (lastJob == null) File.Delete(Path.Combine(Data, "LastJob.txt")); else File.WriteAllText(Path.Combine(Data, "LastJob.txt"), lastJob);
            File.Delete(camSettings);
            // Any JOB42* file left in Data by the QR tests is removed.
            foreach (string f in Directory.GetFiles(Data, "JOB42*")) File.Delete(f);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Starts a helper program without the shell and records it, so Dispose kills it.
        /// </summary>
        void Run(string file, string args) =>
            processes.Add(Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true }));

        void Start()
        {
            // The plotter side is started before MainForm is built; DoEvents then lets the shown
            // form handle its pending start-up messages.
            StandIn.Plotters(dir, processes, false, 1, 1);
            form = new MainForm();
            form.Show();
            Application.DoEvents();
        }

        // The preview and QR workers stopped, so the test alone takes the frames.
        void StopTimer()
        {
            form.bwCam_stop = true;
            // The 300 ms give the running workers time to notice bwCam_stop before the queued UI
            // messages are processed.
            Thread.Sleep(300);
            Application.DoEvents();
        }

        /// <summary>
        /// Searches the whole control tree and takes the first match; an unknown name throws
        /// IndexOutOfRangeException on the empty array.
        /// </summary>
        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];
        T Field<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        /// <summary>
        /// Invokes a private event handler with a null sender and the given arguments.
        /// </summary>
        void Call(string handler, object args) => typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { null, args });

        bool Until(Func<bool> f)
        {
            // Up to 200 tries 50 ms apart (about 10 s), pumping UI messages each time so worker
            // completions and timers run on this thread; f is evaluated once more so the result is
            // the final state.
            for (int t = 0; t < 200 && !f(); t++) { Application.DoEvents(); Thread.Sleep(50); }
            return f();
        }

        // A white frame with the given squares (x, y, side px, grey level) saved as the camera's frame file.
        void Frame(string name, params (int x, int y, int side, int grey)[] squares)
        {
            // Example: (60, 65, 60, 0) is a black square covering 60..119 x 65..124, centre about
            // 90,95; grey 255 would vanish into the white.
            using (var bmp = new Bitmap(640, 480))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                foreach (var s in squares)
                    using (var b = new SolidBrush(Color.FromArgb(s.grey, s.grey, s.grey)))
                        g.FillRectangle(b, s.x, s.y, s.side, s.side);
                bmp.Save($"{dir}/frames/{name}.png");
            }
        }

        void QrFrame(string name, string code)
        {
            // The code becomes a 200 x 200 px QR image with Margin 2, drawn in the middle of the
            // 640 x 480 frame (220..420 x 140..340).
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new EncodingOptions { Width = 200, Height = 200, Margin = 2 } };
            using (var bmp = new Bitmap(640, 480))
            using (var g = Graphics.FromImage(bmp))
            using (Bitmap qr = writer.Write(code))
            {
                g.Clear(Color.White);
                g.DrawImage(qr, 220, 140, 200, 200);
                bmp.Save($"{dir}/frames/{name}.png");
            }
        }

        void Pdf(string name)
        {
            // One A4 page with a single unfilled 100 x 60 pt rectangle; a code is expected to name
            // the file without its .pdf extension.
            var builder = new PdfDocumentBuilder();
            builder.AddPage(PageSize.A4).DrawRectangle(new PdfPoint(50, 50), 100, 60, 0.5, false);
            File.WriteAllBytes($"{dir}/codes/{name}", builder.Build());
        }

        [Fact]
        public void PreviewShowsTheCameraFrame()
        {
            // Written before Start, so the preview has a frame from its first read.
            Frame("cam1", (60, 65, 60, 0));
            Start();

            PictureBox pb = Find<PictureBox>("pbCam1");
            // the preview worker disposes a frame as the next one comes: a pixel read from a replaced frame is read again
            Func<int, int, int> pixel = (x, y) => { try { return ((Bitmap)pb.Image).GetPixel(x, y).ToArgb(); } catch (Exception e) when (e is ArgumentException || e is NullReferenceException) { return 0; } };
            // 90,95 lies inside the square and 300,300 outside it; Until retries while the preview
            // has not yet loaded this frame.
            Assert.True(Until(() => pixel(90, 95) == Color.Black.ToArgb() && pixel(300, 300) == Color.White.ToArgb()));
            Assert.Equal(new Size(640, 480), pb.Image.Size);
            // a new frame from the camera replaces it
            Frame("cam1", (300, 300, 60, 0));
            // 320,320 lies inside the new square 300..359.
            Assert.True(Until(() => pixel(320, 320) == Color.Black.ToArgb()));
        }

        [Fact]
        public void ColourCalibrationColoursTheBoxesAndHoverSwapsTheImage()
        {
            using (var bmp = new Bitmap(640, 480))
            {
                // A frame of one colour, so the calibration reads 200, 40, 20 wherever it samples.
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(200, 40, 20));
                bmp.Save($"{dir}/frames/cam1.png");
            }
            Start();
            StopTimer();

            // The click is expected to store the frame's colour in cam.preview_color and show it,
            // bold, on the primary's X offset box.
            Call("btnColorCal1_Click", EventArgs.Empty);

            Assert.Equal(Color.FromArgb(200, 40, 20), form.primaryPlotter.cam.preview_color);
            Assert.Equal(Color.FromArgb(200, 40, 20).ToArgb(), form.primaryPlotter.tb_off_x.ForeColor.ToArgb());
            Assert.True(form.primaryPlotter.tb_off_x.Font.Bold);
            Button btn = Find<Button>("btnColorCal1");
            Image own = btn.BackgroundImage;
            // Hover puts another image on the button and leave restores the very same object, so
            // references are compared, not pixels.
            Call("btnColorCal1_MouseHover", EventArgs.Empty);
            Assert.NotSame(own, btn.BackgroundImage);
            Assert.NotNull(btn.BackgroundImage);
            Call("btnColorCal1_MouseLeave", EventArgs.Empty);
            Assert.Same(own, btn.BackgroundImage);
        }

        [Fact]
        public void NoFrameLeavesTheColourAndSaysSo()
        {
            Start();
            StopTimer();
            // No frame was written, so the folder is empty: the colour stays Color.Empty and the
            // status says why.
            Call("btnColorCal1_Click", EventArgs.Empty);
            Assert.Equal(Color.Empty, form.primaryPlotter.cam.preview_color);
            Assert.Equal("NO CAMERA FRAME", Find<Label>("lblStatus").Text);
        }

        [Fact]
        public void BlackMarkIsFoundWhereItWasDrawn()
        {
            Start();
            StopTimer();
            // check area 0,0 150 x 250 px: centre 75,125; the mark's centre 90,95 is 1 mm right, 2 mm up of it
            Frame("cam1", (60, 65, 60, 0), (10, 10, 3, 0));
            // The result is in millimetres from the check area's centre, Y negative upward: (90 -
            // 75) / 15 = 1 and (95 - 125) / 15 = -2; the 3 x 3 speck, 9 px, is far below 2900 px
            // and is passed over.
            PointF? mark = form.CercaBlackmark(form.primaryPlotter);
            Assert.NotNull(mark);
            Assert.Equal(1.0, mark.Value.X, 3);
            Assert.Equal(-2.0, mark.Value.Y, 3);
            // only a speck: no mark
            Frame("cam1", (60, 65, 3, 0));
            Assert.Null(form.CercaBlackmark(form.primaryPlotter));
        }

        [Fact]
        public void MarkSizeFollowsTheFourAndTwoMillimetreLimits()
        {
            Start();
            StopTimer();
            Frame("cam1", (30, 30, 30, 0)); // 900 px: a 2 mm mark
            // With the 2 mm filter off only the 4 mm range 2900..4100 px applies, and 900 px is
            // outside it.
            Assert.Null(form.CercaBlackmark(form.primaryPlotter));
            Find<CheckBox>("cbBlackmarkFilter").Checked = true;
            // cbBlackmarkFilter switches to the 2 mm limits; the square's centre x is 30 + 15 =
            // 45, so X = (45 - 75) / 15 = -2 mm.
            PointF? mark = form.CercaBlackmark(form.primaryPlotter);
            Assert.NotNull(mark);
            Assert.Equal((45 - 75) / 15.0, mark.Value.X, 3);
            Frame("cam1", (30, 30, 60, 0)); // 3600 px: too big for 2 mm
            Assert.Null(form.CercaBlackmark(form.primaryPlotter));
            // the limits are the settings' ones
            form.objSettingsForm.max_area_2x2 = 4000;
            // max_area_2x2 raised to 4000 lets the 3600 px square through, so the limit is read at
            // each search.
            Assert.NotNull(form.CercaBlackmark(form.primaryPlotter));
            // outside the plotter's check area: not looked at
            Frame("cam1", (300, 300, 30, 0));
            Assert.Null(form.CercaBlackmark(form.primaryPlotter));
        }

        [Fact]
        public void MarkMustBeDarkerThanTheThreshold()
        {
            Start();
            StopTimer();
            Assert.Equal(4, form.mark_threshold); // MARK THRESHOLD VALUE of the advanced settings
            Frame("cam1", (60, 65, 60, 110)); // grey 110 > 4/10 of white
            Assert.Null(form.CercaBlackmark(form.primaryPlotter));
            // At 5 the limit is 5/10 of white, about 127, so grey 110 now counts as dark.
            form.mark_threshold = 5;
            Assert.NotNull(form.CercaBlackmark(form.primaryPlotter));
        }

        [Fact]
        public void QrModeOpensThePdfTheCodeNames()
        {
            Pdf("JOB42.pdf");
            QrFrame("cam1", "JOB42");
            Start();
            // The folder is set before QR mode is ticked; the running QR worker then reads cam1
            // and opens dir/codes/JOB42.pdf.
            form.objSettingsForm.BarcodeFolder = dir + "/codes";
            form.objSettingsForm.cbQrMode.Checked = true;

            // Polled because the worker opens the file in the background.
            Assert.True(Until(() => form.primaryPlotter.PdfFile != null));
            Assert.Equal(dir + "/codes/JOB42.pdf", form.primaryPlotter.PdfFile.path_PDF);
            Assert.Equal("FILE: JOB42.pdf - FIGURES: 1", Find<Label>("lblStatus").Text);

            // a code naming no file there: said, nothing opens
            QrFrame("cam1", "NOFILE");
            // A code with no matching PDF only changes the status; JOB42.pdf stays open.
            Assert.True(Until(() => Find<Label>("lblStatus").Text == "UNKNOWN CODE: NOFILE"));
            Assert.Equal(dir + "/codes/JOB42.pdf", form.primaryPlotter.PdfFile.path_PDF);
        }

        [Fact]
        public void BarcodeReaderLineOpensThePdf()
        {
            Pdf("JOB42.pdf");
            Start();
            StopTimer();
            form.objSettingsForm.BarcodeFolder = dir + "/codes";
            form.objSettingsForm.cbQrMode.Checked = true;
            // socat joins two pseudo-terminals: the form's port opens the cmbar end and the test
            // writes to the reader end, as a serial barcode reader would.
            Run("socat", $"pty,raw,echo=0,link={dir}/cmbar pty,raw,echo=0,link={dir}/reader");
            // Waits up to 5 s for socat to create the reader link.
            for (int t = 0; t < 50 && !File.Exists($"{dir}/reader"); t++) Thread.Sleep(100);
            var port = Field<SerialPort>("serialPortBarcode");
            port.PortName = $"{dir}/cmbar";
            port.Open();
            using (var reader = new FileStream($"{dir}/reader", FileMode.Open, FileAccess.Write))
            {
                // The code and CR LF, 7 bytes: one scan per line.
                reader.Write(System.Text.Encoding.ASCII.GetBytes("JOB42\r\n"), 0, 7);
                reader.Flush();
            }
            // Gives the bytes time to cross socat before the handler reads the port.
            Thread.Sleep(200);

            // As in ControlsTests, the handler is called by hand with no event data.
            Call("serialPortBarcode_DataReceived", null);

            Assert.Equal(dir + "/codes/JOB42.pdf", form.primaryPlotter.PdfFile.path_PDF);
        }

        [Fact]
        public void QrReadingTriesTheRetriesAndSavesFailedFrames()
        {
            Pdf("JOB42.pdf");
            Start();
            StopTimer();
            form.objSettingsForm.BarcodeFolder = dir + "/codes";
            // Two tries per read, each failed frame saved as a PNG under the report folder's
            // Barcode errors.
            form.barcode_read_retries = 2;
            form.save_barcode_error_preview = true;
            // The report path is turned into a forward-slash path, and the folder is cleared so
            // the count of saved frames starts at zero.
            string errors = Path.Combine(form.path_HOME_REPORT.Replace('\\', '/'), "Barcode errors");
            if (Directory.Exists(errors)) Directory.Delete(errors, true);
            // cam1_1, cam1_2 and cam1_3 are expected to be taken one per try in turn; the first
            // two are blank.
            Frame("cam1_1");
            Frame("cam1_2");
            QrFrame("cam1_3", "JOB42");

            Call("bwCheckDmtx1_DoWork", new DoWorkEventArgs(null)); // two blank frames: not read
            Assert.Equal("QR CODE NOT READ", Find<Label>("lblStatus").Text);
            Assert.Null(form.primaryPlotter.PdfFile);
            // One saved PNG per failed try: 2 retries, 2 files.
            Assert.Equal(2, Directory.GetFiles(errors, "*.png").Length);

            Call("bwCheckDmtx1_DoWork", new DoWorkEventArgs(null)); // the code on the third frame
            Assert.Equal(dir + "/codes/JOB42.pdf", form.primaryPlotter.PdfFile.path_PDF);
            Directory.Delete(errors, true);
        }
    }
}
