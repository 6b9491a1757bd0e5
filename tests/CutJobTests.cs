/*
 * Runs whole cut jobs through MainForm's buttons against plotter processes started by
 * StandIn.Plotters. It checks the plotter commands in their logs, the labels, the job counters and
 * the report and settings files the form writes. Open starts the plotters and the form, draws a
 * two-rectangle PDF and opens it on each selected plotter; tests then set copies and options,
 * click a button and wait in WaitEnd. WaitEnd returns once status_cut is back to 0 and the button
 * reads Start again. The constructor saves six files of Data (null for absent ones); Dispose
 * writes each back or deletes it, and deletes every file named with lfcut in Data and Report.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FustellatoreBobine;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace Tests
{
    // The cut job through the CM's own buttons against the plotter stand-in (stubs/plotter), its log
    // read back. The test process runs with LD_PRELOAD=stubs/plotter/ptyioctl.so (README's test command).
    public class CutJobTests : IDisposable
    {
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        static readonly string Data = Path.Combine(Home, "Data");
        /// <summary>
        /// Cut settings file holding named entries; two-plotter runs copy it into one file per
        /// plotter serial number.
        /// </summary>
        readonly string savedPath = Path.Combine(Data, "SavedSettings.xml");
        /// <summary>
        /// File name to its original text, or null when it did not exist.
        /// </summary>
        readonly Dictionary<string, string> saved = new Dictionary<string, string>();
        readonly string dir = "/tmp/lfcutjob" + Process.GetCurrentProcess().Id;
        readonly List<Process> processes = new List<Process>();
        /// <summary>
        /// Plotter numbers handed to StandIn.Plotters; APlotterWhoseStatusCannotBeReadStopsTheJob
        /// narrows it to { 1 } before Open.
        /// </summary>
        int[] answering = { 1, 2 };
        MainForm form;

        public CutJobTests()
        {
            // "SavedSettings .xml" is the name "SavedSettings " + SerialNumber + ".xml" gives for
            // an empty serial number; the LF2000 names are the per-plotter files.
            foreach (string f in new[] { "Double plotter settings.txt", "SavedSettings.xml", "LastJob.txt", "SavedSettings LF200001.xml", "SavedSettings LF200002.xml", "SavedSettings .xml" })
                saved[f] = File.Exists(Path.Combine(Data, f)) ? File.ReadAllText(Path.Combine(Data, f)) : null;
            Directory.CreateDirectory(dir);
        }

        // One plotter stand-in (two with f_two) and the CM on it.
        void Start(bool two = false)
        {
            StandIn.Plotters(dir, processes, two, two ? 2 : 1, answering);
            form = new MainForm();
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed) form.Close();
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { } }
            foreach (var f in saved)
            {
                if (f.Value == null) File.Delete(Path.Combine(Data, f.Key));
                else File.WriteAllText(Path.Combine(Data, f.Key), f.Value);
            }
            // Everything named after the lfcut_twoRect job, the report included, goes.
            foreach (string f in Directory.GetFiles(Data, "*lfcut*").Concat(Directory.GetFiles(Path.Combine(Home, "Report"), "*lfcut*"))) File.Delete(f);
            Directory.Delete(dir, true);
        }

        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        // Open PDF on a PDF of two rectangles, A 0..20 x 0..10 mm and B 30..40 x 0..10 mm; black-mark mode off.
        void Open(bool two = false)
        {
            Start(two);
            var builder = new PdfDocumentBuilder();
            var page = builder.AddPage(PageSize.A4);
            // PDF points are 1/72 inch, so mm * 72 / 25.4: A is 20 x 10 mm at the origin, B 10 x
            // 10 mm starting 30 mm to the right.
            page.DrawRectangle(new PdfPoint(0, 0), 20 * 72 / 25.4, 10 * 72 / 25.4, 0.5, false);
            page.DrawRectangle(new PdfPoint(30 * 72 / 25.4, 0), 10 * 72 / 25.4, 10 * 72 / 25.4, 0.5, false);
            string pdf = Path.Combine(dir, "lfcut_twoRect.pdf");
            File.WriteAllBytes(pdf, builder.Build());
            foreach (ClassPlotter plotter in form.selected_plotters)
            {
                // with two plotters each keeps its cut settings in its own file
                if (two) File.Copy(savedPath, Path.Combine(Data, "SavedSettings " + plotter.SerialNumber + ".xml"), true);
                form.AperturaPDF(plotter, false, pdf);
            }
            // Start must be enabled once the file is open.
            Assert.True(Find<Button>("btnPrint").Enabled);
            Find<CheckBox>("cbBlackmarkDefault").Checked = false;
        }

        void Copies(int n)
        {
            // Copies(0) unticks cbDeterminedCutsONOFF, leaving no fixed count, as
            // JobStopsBetweenLayoutsSayingWhy needs.
            Find<CheckBox>("cbDeterminedCutsONOFF").Checked = n > 0;
            Find<TextBox>("tbCopies").Text = n.ToString();
        }

        /// <summary>
        /// PerformClick does nothing on a disabled button.
        /// </summary>
        void Click(string name) => Find<Button>(name).PerformClick();

        /// <summary>
        /// 20 s by default; returns the condition's last value instead of failing, so callers
        /// assert on it.
        /// </summary>
        bool WaitFor(Func<bool> condition, int ms = 20000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(20); }
            return condition();
        }

        void WaitEnd()
        {
            // The 300 ms after the end let the plotter process finish writing its log.
            Assert.True(WaitFor(() => form.status_cut == 0 && Find<Button>("btnPrint").Text == "Start"), "job did not end");
            Thread.Sleep(300);
        }

        // The commands after the serial number query.
        string[] Log(int plotter = 1) { return File.ReadAllLines($"{dir}/plotter{plotter}.log").Where(l => l != "SN;" && l != "OS;").ToArray(); }

        // Offsets 1.5 and 2 mm = 60 and 80 plotter units; B first (rightmost), each from its rightmost-lowest corner.
        const string Layout = "PU1660,80;|PD1260,80,1260,480,1660,480,1660,80;|PU860,80;|PD60,80,60,480,860,480,860,80;|PU0,0;";

        [Fact]
        public void CopyModeCutsThreeLayoutsWithTwoAdvances()
        {
            Open();
            Copies(3);
            Find<TextBox>("tbOffsetX1").Text = "1.5";
            Find<TextBox>("tbOffsetY1").Text = "2";

            Click("btnPrint");
            WaitEnd();

            string layout = Layout.Replace("|", "\n");
            // Force 7, speed 600 and AS3 once, then the layout three times with FW40, the 40 mm
            // layout length, between copies but not after the last.
            Assert.Equal(("FS7;\nVS600;\nAS3;\n" + layout + "\nFW40;\n" + layout + "\nFW40;\n" + layout).Split('\n'), Log());
            Assert.Equal("3", Find<Label>("lblCuttingCounter").Text);
            Assert.Equal("JOB COMPLETED: 3 LAYOUTS", Find<Label>("lblStatus").Text);
            Assert.Equal(3, form.primaryPlotter.PdfFile.TagliEffettuati);
            // The saved HPGL holds one copy, with no AS3 and no line breaks.
            Assert.Equal("FS7;VS600;" + Layout.Replace("|", ""), File.ReadAllText(form.primaryPlotter.PdfFile.pathHPGL));
            string report = Directory.GetFiles(Path.Combine(Home, "Report"), "Report lfcut_twoRect*").Select(File.ReadAllText).Single();
            Assert.Contains("CUTS: 3", report);
            Assert.Contains("END: COMPLETED", report);
            // The cut settings are saved under the file name without extension.
            Assert.Contains("<Name>lfcut_twoRect</Name>", File.ReadAllText(savedPath));
            Assert.True(Find<Button>("btnOpen").Enabled);
        }

        [Fact]
        public void BlankModeAdvancesByTheLayoutLengthPlusTheStepWithBlankDeltas()
        {
            Open();
            Copies(2);
            // Step 5 makes the advance 40 + 5 = 45 mm. The blank deltas 1.5 and 2 shift the layout
            // as the offsets do, so Layout results. tbDeltaX1 = 9 leaves no trace in the commands.
            Find<CheckBox>("cbBlank").Checked = true;
            Find<TextBox>("tbStep").Text = "5";
            form.objSettingsForm.tbBlankDeltaX1.Text = "1.5";
            form.objSettingsForm.tbBlankDeltaY1.Text = "2";
            form.objSettingsForm.tbDeltaX1.Text = "9";

            Click("btnPrint");
            WaitEnd();

            // Skip(3) drops FS, VS and AS.
            Assert.Equal(Layout.Split('|').Concat(new[] { "FW45;" }).Concat(Layout.Split('|')), Log().Skip(3));
        }

        [Fact]
        public void PauseAfterTheFirstLayoutThenResumeEndsWithAllCopies()
        {
            Open();
            Copies(3);
            // A slower job, so the pause lands after the first layout.
            form.cut_delay = 1500;

            Click("btnPrint");
            // Pause is clicked as soon as the first PD reaches the log.
            Assert.True(WaitFor(() => Log().Any(l => l.StartsWith("PD"))));
            Click("btnPauseResume");
            Thread.Sleep(2500);
            Application.DoEvents();

            Assert.Equal("Resume", Find<Button>("btnPauseResume").Text);
            Assert.Equal("PAUSED", Find<Label>("lblStatus").Text);
            // no offset change or media move during a job
            Assert.False(Find<Button>("btnOffsetXPlus").Enabled || Find<Button>("btnOffsetYMinus").Enabled || Find<Button>("btnForwardMedia").Enabled);
            // One layout counted, its two rectangles (2 PD) cut, one FW advance sent.
            Assert.Equal(1, form.primaryPlotter.PdfFile.TagliEffettuati);
            Assert.Equal(2, Log().Count(l => l.StartsWith("PD")));
            Assert.Single(Log(), l => l.StartsWith("FW"));

            Click("btnPauseResume");
            Assert.Equal("Pause", Find<Button>("btnPauseResume").Text);
            WaitEnd();

            Assert.Equal(3, form.primaryPlotter.PdfFile.TagliEffettuati);
            // Three layouts of two rectangles each: 6 PD lines.
            Assert.Equal(6, Log().Count(l => l.StartsWith("PD")));
            Assert.True(Find<Button>("btnOffsetXPlus").Enabled && Find<Button>("btnOffsetYMinus").Enabled && Find<Button>("btnForwardMedia").Enabled);
            var pdf = form.primaryPlotter.PdfFile;
            // The pause lasted about 2.5 s, so time_pause must be within 1..4; time_elapsed must
            // equal its hours, minutes and seconds added up.
            Assert.InRange(pdf.time_pause, 1, 4);
            Assert.Equal(pdf.time_elapsed, pdf.time_hours * 3600 + pdf.time_minutes * 60 + pdf.time_seconds);
        }

        [Fact]
        public void CutTestCutsOneLayoutAndCheckForceOneSquare()
        {
            Open();
            Copies(3);
            // 1,5 with a comma still gives the 60-unit offset Layout expects.
            Find<TextBox>("tbOffsetX1").Text = "1,5";
            Find<TextBox>("tbOffsetY1").Text = "2";

            // The test cut is a single layout counted in CutTestEffettuati, whatever the copy
            // count.
            Click("btnTest");
            WaitEnd();
            Assert.Equal(1, form.primaryPlotter.PdfFile.CutTestEffettuati);
            Assert.Equal(0, form.primaryPlotter.PdfFile.TagliEffettuati);
            Assert.Equal("CUT TEST DONE", Find<Label>("lblStatus").Text);

            Find<TextBox>("tbForce1").Text = "12";
            Click("btnCheckForce");
            Thread.Sleep(300);
            // Check force sends the new FS12 and cuts one square at the 60,80 offset: 60..260
            // units, 5 mm a side.
            Assert.Equal(("FS7;|VS600;|AS3;|" + Layout + "|FS12;|VS600;|PU60,80;|PD260,80,260,280,60,280,60,80;|PU0,0;").Split('|'), Log());
        }

        [Theory]
        [InlineData("abc", "600", "FORCE IS NOT A NUMBER")]
        [InlineData("7", "", "SPEED IS NOT A NUMBER")]
        public void ForceOrSpeedNotANumberIsRefused(string force, string speed, string message)
        {
            Open();
            Find<TextBox>("tbForce1").Text = force;
            Find<TextBox>("tbSpeed1").Text = speed;

            Click("btnPrint");
            Click("btnCheckForce");
            Thread.Sleep(300);

            // Both buttons are refused before anything reaches the plotter: status_cut stays 0 and
            // the log stays empty.
            Assert.Equal(message, Find<Label>("lblStatus").Text);
            Assert.Equal(0, form.status_cut);
            Assert.Empty(Log());
        }

        [Fact]
        public void StartWithNoFileIsRefused()
        {
            Start();
            // Enabled by hand, since with no file open it stays disabled and PerformClick would do
            // nothing.
            Find<Button>("btnPrint").Enabled = true;
            Click("btnPrint");
            Thread.Sleep(300);
            Assert.Equal("OPEN A FILE FIRST", Find<Label>("lblStatus").Text);
            Assert.Empty(Log());
        }

        [Fact]
        public void RotationTurnsTheLayoutAboutItsCentre()
        {
            Open();
            form.primaryPlotter.tb_rot.Text = "90";
            Click("btnTest");
            WaitEnd();
            // centre (800, 200): B's (1600,0) goes to (1000,1000)
            Assert.Equal("PD1000,600,600,600,600,1000,1000,1000;", Log()[4]);
            Assert.Equal("PU1000,1000;", Log()[3]);
        }

        [Fact]
        public void DistortionFixStretchesTheLayoutByTheCorrections()
        {
            Open();
            form.objSettingsForm.cbEnableDistortionFixer.Checked = true;
            form.primaryPlotter.tb_dist_x.Text = "4";
            form.primaryPlotter.tb_dist_y.Text = "1";
            Copies(2);
            Click("btnPrint");
            WaitEnd();
            // 40 x 10 mm cut as 44 x 11 mm, the media moved by 44 mm
            Assert.Equal(new[] { "PU1760,0;", "PD1320,0,1320,440,1760,440,1760,0;", "PU880,0;", "PD0,0,0,440,880,440,880,0;", "PU0,0;", "FW44;" }, Log().Skip(3).Take(6));
        }

        [Fact]
        public void OvercutStartsBeforeAndEndsPastTheStart()
        {
            Open();
            form.objSettingsForm.cbEnableOvercut.Checked = true;
            form.objSettingsForm.tbOvercutStart.Text = "1";
            form.objSettingsForm.tbOvercutEnd.Text = "2";
            Click("btnTest");
            WaitEnd();
            // On B the pen goes down 1 mm (40 units) before the corner, at 1600,40, and runs 2 mm
            // (80 units) past it, to 1520,0.
            Assert.Equal(new[] { "PU1600,40;", "PD1600,0,1200,0,1200,400,1600,400,1600,0,1520,0;" }, Log().Skip(3).Take(2));
        }

        [Theory]
        [InlineData("paper_missing", "JOB STOPPED: PAPER MISSING")]
        [InlineData("dancer_alarm", "JOB STOPPED: DANCER ALARM")]
        [InlineData("printer_issues", "JOB STOPPED: PRINTER STOPPED")]
        [InlineData("CancelCutJob", "JOB STOPPED BY THE OPERATOR")]
        public void JobStopsBetweenLayoutsSayingWhy(string flag, string message)
        {
            Open();
            Copies(0);
            form.cut_delay = 1500;

            Click("btnPrint");
            Assert.True(WaitFor(() => Log().Any(l => l.StartsWith("PD"))));
            if (flag == "CancelCutJob")
                Click("btnPrint");
            else
                typeof(MainForm).GetField(flag).SetValue(form, true);
            WaitEnd();

            Assert.Equal(message, Find<Label>("lblStatus").Text);
            // The stop comes between layouts: the first is counted, one FW advance sent, and the
            // reason appears in both the status and the report.
            Assert.Equal(1, form.primaryPlotter.PdfFile.TagliEffettuati);
            Assert.Single(Log(), l => l.StartsWith("FW"));
            string report = Directory.GetFiles(Path.Combine(Home, "Report"), "Report lfcut_twoRect*").Select(File.ReadAllText).Single();
            Assert.Contains("END: " + message, report);
        }

        [Fact]
        public void TwoPlottersCutEachThroughItsOwnWorker()
        {
            Open(true);
            // the primary's saved force 11 and speed 333 for the file: its box is not written while the secondary is on display
            string saved1 = Path.Combine(Data, "SavedSettings LF200001.xml"), xml = File.ReadAllText(saved1);
            // The first entry, from "  <Name>" to the closing tag, is copied with force 11, speed
            // 333 and name lfcut_twoRect and inserted before </SavedSettings>.
            int entry = xml.IndexOf("  <Name>"), end = xml.IndexOf("</SavedSettings>");
            File.WriteAllText(saved1, xml.Insert(end, xml.Substring(entry, end - entry).Replace(">7<", ">11<").Replace(">600<", ">333<").Replace(">Default<", ">lfcut_twoRect<")));
            // Reopening loads the new entry for the primary alone.
            form.AperturaPDF(form.primaryPlotter, false, form.primaryPlotter.PdfFile.path_PDF);
            Find<CheckBox>("cbBlackmarkDefault").Checked = false;
            Assert.Equal("7", Find<TextBox>("tbForce1").Text);
            Copies(2);
            Find<CheckBox>("cbLockForceSpeed").Checked = false;
            Find<TextBox>("tbForce2").Text = "9";
            Find<TextBox>("tbOffsetX2").Text = "1.5";
            Find<TextBox>("tbOffsetY2").Text = "2";
            form.cut_delay = 1500;

            Click("btnPrint");
            // the layouts done and to do of both plotters
            Assert.True(WaitFor(() => Find<Label>("lblStatus").Text == "CUTTING lfcut_twoRect.pdf: 2/4"), Find<Label>("lblStatus").Text);
            WaitEnd();

            // The primary cuts with its saved 11 and 333 and no offsets, the secondary with force
            // 9, speed 600 and the 1.5 x 2 mm offsets.
            Assert.Equal(("FS11;|VS333;|AS3;|" + "PU1600,0;|PD1200,0,1200,400,1600,400,1600,0;|PU800,0;|PD0,0,0,400,800,400,800,0;|PU0,0;|FW40;").Split('|'), Log(1).Take(9));
            Assert.Equal(("FS9;|VS600;|AS3;|" + Layout + "|FW40;|" + Layout).Split('|'), Log(2));
            Assert.Equal(2, form.secondaryPlotter.PdfFile.TagliEffettuati);
            // The counter adds both plotters' layouts: 2 + 2.
            Assert.Equal("4", Find<Label>("lblCuttingCounter").Text);
            // the primary plotter can take over the job the secondary has finished
            ClassPdfProc finito = form.secondaryPlotter.PdfFile;
            Assert.True(form.TryImportSecondaryFinishedJob(form.primaryPlotter, finito.path_PDF));
            Assert.Same(finito, form.primaryPlotter.PdfFile);
        }

        [Fact]
        public void APlotterWhoseStatusCannotBeReadStopsTheJob()
        {
            // Only plotter 1 is listed before Open(true); the job ends on plotter 1's missing
            // status, given in the status and the report.
            answering = new[] { 1 };
            Open(true);
            Copies(2);

            Click("btnPrint");
            WaitEnd();

            Assert.Equal("PLOTTER NR.1 - NO PLOTTER STATUS", Find<Label>("lblStatus").Text);
            string report = Directory.GetFiles(Path.Combine(Home, "Report"), "Report lfcut_twoRect*").Select(File.ReadAllText).Single();
            Assert.Contains("END: PLOTTER NR.1 - NO PLOTTER STATUS", report);
        }
    }
}
