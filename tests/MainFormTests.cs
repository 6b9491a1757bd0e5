/*
 * Starts the real MainForm against pty-linked plotter processes in a per-process temp folder and
 * checks what it does at startup and afterwards. The checks cover serial-number discovery,
 * settings loading and writing, the layout of the double-plotter controls, message numbering, and
 * how CheckSerialData turns incoming plotter lines into form state. The constructor saves the
 * double-plotter settings text and deletes the advanced settings file. Dispose closes the form,
 * kills the spawned processes, writes the saved text back and removes the folder. Start must run
 * before the other helpers, since they all reach the form through the field it sets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FustellatoreBobine;
using Xunit;

namespace Tests
{
    // The real MainForm against the plotter stand-in (stubs/plotter: socat pty pairs, plotter.py);
    // the test process runs with LD_PRELOAD=stubs/plotter/ptyioctl.so (README's test command).
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Folder of the assembly that holds MainForm, so the Data and Report paths below point at
        /// the same files the form itself uses.
        /// </summary>
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        /// <summary>
        /// savedSettings is filled only in the constructor and written back in Dispose, so whatever
        /// a run writes to this file is undone.
        /// </summary>
        readonly string settingsPath = Path.Combine(Home, "Data", "Double plotter settings.txt"), savedSettings;
        /// <summary>
        /// The process id in the name keeps concurrent test runs from sharing pty links and logs.
        /// </summary>
        readonly string dir = "/tmp/lfcmtest" + Process.GetCurrentProcess().Id;
        /// <summary>
        /// Filled by StandIn.Plotters and killed in Dispose.
        /// </summary>
        readonly List<Process> processes = new List<Process>();
        MainForm form;

        public MainFormTests()
        {
            // Read before anything starts, so a missing settings file fails the constructor and no
            // test runs.
            savedSettings = File.ReadAllText(settingsPath);
            Directory.CreateDirectory(dir);
            // With the file gone, the form must write it from scratch, which is what
            // StartFindsThePlotterAndSettings counts keys in.
            File.Delete(Path.Combine(Home, "Data", "Advanced settings.txt"));
        }

        public void Dispose()
        {
            // Skipped when a test has already closed the form; Close marshals onto the UI thread.
            if (form != null && !form.IsDisposed) Close();
            // Kill throws InvalidOperationException for a process that has already exited;
            // catching it lets the remaining processes be killed and the files restored.
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { } }
            File.WriteAllText(settingsPath, savedSettings);
            // Recursive, so the pty links and logs inside go too.
            Directory.Delete(dir, true);
        }

        // A pty pair per plotter; a stand-in answers on the ones listed in answering.
        MainForm Start(bool two, params int[] answering)
        {
            StandIn.Plotters(dir, processes, two, 2, answering);
            // the form runs on the tests' UI thread, as the program runs it on its own
            form = StandIn.OnUi(() => { var f = new MainForm(); f.Show(); return f; });
            // Kept in the field as well, since Send, Close and Dispose all reach the form through
            // it.
            return form;
        }

        /// <summary>
        /// The form was made on the UI thread, so it is closed there; the 0 only satisfies OnUi's
        /// Func signature.
        /// </summary>
        void Close() => StandIn.OnUi(() => { form.Close(); return 0; });

        /// <summary>
        /// Control properties are read on the UI thread through this wrapper.
        /// </summary>
        T On<T>(Func<T> f) => StandIn.OnUi(f);

        // The stand-in sends these lines to the CM; the CM then reads them as the DataReceived handler would.
        void Send(string line)
        {
            // Written under a .tmp name and then renamed, so the .send file appears whole in one
            // step and is never seen half-written.
            File.WriteAllText($"{dir}/plotter1.log.tmp", line + "\n");
            File.Move($"{dir}/plotter1.log.tmp", $"{dir}/plotter1.log.send");
            // Polls up to 50 times at 50 ms, about 2.5 s, for the .send file to be taken; if it
            // never is, the loop just ends and the test's assertions fail instead.
            for (int t = 0; t < 50 && File.Exists($"{dir}/plotter1.log.send"); t++) Thread.Sleep(50);
            // A further 100 ms lets the bytes cross the pty before the port is read.
            Thread.Sleep(100);
            // Called directly on the test thread instead of waiting for the port's DataReceived
            // event.
            form.CheckSerialData(form.primaryPlotter.serialPort);
        }

        [Fact]
        public void StartFindsThePlotterAndSettings()
        {
            // Single plotter, and plotter 1 answers.
            Start(false, 1);

            Assert.Equal("LF200001", form.primaryPlotter.SerialNumber);
            Assert.True(form.primaryPlotter.serialPort.IsOpen, "port not open: is LD_PRELOAD=stubs/plotter/ptyioctl.so set?");
            // The first line the plotter logged is "SN;", so the serial-number query is the first
            // command the form sends.
            Assert.Equal("SN;", File.ReadAllLines($"{dir}/plotter1.log")[0]);
            Assert.False(form.double_plotters);
            Assert.Equal(new[] { form.primaryPlotter }, form.selected_plotters);
            // Same rather than Equal: the plotter holds the settings form's own object, not a
            // copy.
            Assert.Same(form.objSettingsForm.primary_plotter_settings, form.primaryPlotter.Settings);
            // the cut-setting controls match the shipped default entry of SavedSettings.xml
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Home, "Data", "SavedSettings.xml"));
            // The child names of the first node inside the document's last node, i.e. the fields
            // of the first saved entry in file order.
            var entry = doc.LastChild.FirstChild.ChildNodes.Cast<XmlNode>().Select(n => n.Name).ToList();
            Assert.Equal(form.primaryPlotter.ControlliSettaggiTaglio.Select(c => c.Name).Concat(new[] { "Name" }), entry);
            // advanced settings written with every key, then read back
            string advanced = File.ReadAllText(Path.Combine(Home, "Data", "Advanced settings.txt"));
            // Splitting on '_' yields one more piece than there are underscores, so 12 underscores
            // means the 12 keys, each written as a line starting with '_'.
            Assert.Equal(12, advanced.Split('_').Length - 1);
            // Pins the exact string the form builds for its data path.
            Assert.Equal(Home + "/Data\\", form.path_HOME_DATA);
            Assert.Equal(160, form.sync_cut_thresh);
            Assert.Equal(3, form.cut_acc);
            Assert.Equal("LED9;", form.switch_on_led_string);
            Assert.True(form.enable_negative_coor);
            Assert.False(form.developer_mode);
            // Single needs exactly one CM alert log in the folder that mentions LF200001, and it
            // fails on none or several.
            string log = Directory.GetFiles(Path.Combine(Home, "Report", "AlertLogs", "CM")).Select(File.ReadAllText).Single(t => t.Contains("LF200001"));
            Assert.Contains("CM STARTED: PLOTTER SN LF200001", log);

            Close();
            Assert.True(form.IsDisposed);
            // Closing the form must also close the plotter's serial port.
            Assert.False(form.primaryPlotter.serialPort.IsOpen);
        }

        [Fact]
        public void TwoPlottersOneNotAnsweringStillOpens()
        {
            // Two plotters, but only plotter 1 answers.
            Start(true, 1);

            Assert.True(form.double_plotters);
            Assert.Equal("LF200001", form.primaryPlotter.SerialNumber);
            // The silent plotter keeps an empty serial number and is still listed among the
            // selected plotters.
            Assert.Equal("", form.secondaryPlotter.SerialNumber);
            Assert.Equal(new[] { form.primaryPlotter, form.secondaryPlotter }, form.selected_plotters);
            Assert.True(On(() => form.Controls.Find("tabPlotterSelector", true)[0].Visible));
            // The secondary plotter, on cm2, is reported as "PLOTTER NR.1", which matches the
            // numbering GetStringWithPlotterNum gives the secondary plotter.
            Assert.Contains("PLOTTER NR.1 - NO PLOTTER ANSWERS ON " + dir + "/cm2", On(() => form.Controls.Find("lblStatus", true)[0].Text));
            // each plotter's settings once, so a rotation or area click moves one step
            Assert.Equal(new[] { form.primaryPlotter.Settings, form.secondaryPlotter.Settings }, form.objSettingsForm.selected_plotters_settings);
            // the second plotter's preview and camera frame and both colour calibration buttons are given room
            foreach (string name in new[] { "pbPDFpreview2", "pbCam2", "btnColorCal1", "btnColorCal2" })
                Assert.True(On(() => form.Controls.Find(name, true)[0].Width > 20 && form.Controls.Find(name, true)[0].Height > 20), name);
            // The single-plotter checkbox must also get visible height when two plotters are
            // present.
            Assert.True(On(() => form.Controls.Find("cbUseJustOnePlotter", true)[0].Height > 10));
            // in the settings form each box of plotter 2 stands beside plotter 1's, each with its number
            SettingsForm s = form.objSettingsForm;
            // Shown first so the layout panels size their children; Width and Height checks on a
            // never-shown form would not reflect the layout.
            On(() => { s.Show(); return 0; });
            // Only the number labels (lblN…) and the plotter-2 boxes (names ending in 2) are
            // checked in each table.
            foreach (TableLayoutPanel t in new[] { s.tabSavedOffsets, s.tabTools, s.tabCheckAreaXY, s.tabAreaY, s.tabAreaWidth, s.tabAreaHeight })
                foreach (Control c in t.Controls)
                    if (c.Name.StartsWith("lblN") || c.Name.EndsWith("2"))
                        Assert.True(On(() => c.Visible && c.Width > 10 && c.Height > 10), c.Name);
            // In these four tables, column 1's cells in rows 0 and 1 must not overlap.
            foreach (TableLayoutPanel t in new[] { s.tabCheckAreaXY, s.tabAreaY, s.tabAreaWidth, s.tabAreaHeight })
                Assert.False(On(() => t.GetControlFromPosition(1, 0).Bounds.IntersectsWith(t.GetControlFromPosition(1, 1).Bounds)), t.Name);
            // Hidden rather than closed, so objSettingsForm stays usable by the main form.
            On(() => { s.Hide(); return 0; });
        }

        [Fact]
        public void CreateAdvancedSettingsAddsOnlyMissingKeys()
        {
            Start(false, 1);
            // Redirected into the temp folder, so the test's file never touches Data.
            form.path_AdvancedSettings = dir + "/advanced.txt";
            // Two keys with non-default values, CRLF line ends.
            File.WriteAllText(form.path_AdvancedSettings, "_CUT DELAY: 7\r\n_DEVELOPER MODE (ON/OFF): ON\r\n");

            // The expected result: the existing two lines stay first and unchanged, the 10 missing
            // keys are appended to make 12, and neither existing key is written twice.
            form.CreateAdvancedSettings();

            string[] lines = File.ReadAllLines(form.path_AdvancedSettings);
            Assert.Equal(12, lines.Length);
            Assert.Equal(new[] { "_CUT DELAY: 7", "_DEVELOPER MODE (ON/OFF): ON" }, lines.Take(2));
            Assert.Single(lines, l => l.StartsWith("_CUT DELAY"));
            Assert.Single(lines, l => l.StartsWith("_DEVELOPER MODE"));
            // A second call finds every key present and adds nothing.
            form.CreateAdvancedSettings();
            Assert.Equal(12, File.ReadAllLines(form.path_AdvancedSettings).Length);
        }

        [Fact]
        public void GetStringWithPlotterNumWithOneAndTwoPlotters()
        {
            Start(false, 1);
            // With one plotter the text comes back without a prefix.
            Assert.Equal("LEVER UP", form.GetStringWithPlotterNum(form.primaryPlotter, "LEVER UP"));
            // Flipped directly with no second plotter opened; with it set, the primary is numbered
            // 2 and the secondary 1.
            form.double_plotters = true;
            Assert.Equal("PLOTTER NR.2 - LEVER UP", form.GetStringWithPlotterNum(form.primaryPlotter, "LEVER UP"));
            Assert.Equal("PLOTTER NR.1 - LEVER UP", form.GetStringWithPlotterNum(form.secondaryPlotter, "LEVER UP"));
        }

        [Fact]
        public void CheckSerialDataDancerReading()
        {
            Start(false, 1);
            // Pins two readings: 250 gives a dancer height of 50 and 150 gives 0; the port the
            // reading came on is recorded as the dancer's.
            Send("250");
            Assert.Equal(50, form.dancer_height_val);
            Assert.Same(form.primaryPlotter.serialPort, form.dancer_serial_port);
            Send("150");
            Assert.Equal(0, form.dancer_height_val);
        }

        [Fact]
        public void CheckSerialDataPrinterMessages()
        {
            Start(false, 1);
            Send("PRINTER STOP");
            Assert.True(form.printer_issues);
            // Both lines arrive in one read and are handled in order, so the later START clears
            // the flag that STOP set.
            Send("PRINTER STOP\nPRINTER START");
            Assert.False(form.printer_issues);
            Send("PRINTER MATERIAL END");
            // Each MATERIAL END adds one to the count, so two give 2.
            Send("PRINTER MATERIAL END");
            Assert.Equal(2, form.printer_material_end_count);
            // Material-end messages alone do not set paper_missing; only NO MEDIA does.
            Assert.False(form.paper_missing);
            Send("NO MEDIA");
            Assert.True(form.paper_missing);
            // The reset clears the material-end count and paper_missing together.
            Send("PRINTER COUNT RESET");
            Assert.Equal(0, form.printer_material_end_count);
            Assert.False(form.paper_missing);
        }
    }
}
