/*
 * Drives the settings, number pad, report and Industry 4.0 dialogs through a live MainForm,
 * checking both the control values and the files under Data that they write. The constructor
 * snapshots the three kept Data files and deletes SavedDeltas.txt. Dispose writes the snapshots
 * back, deletes the report files a test added and kills the processes StandIn.Plotters started, so
 * each test begins from the same files. Start builds a fresh MainForm and pumps messages once so
 * its start-up work runs. Menu and Click pump after each click so handlers finish before the
 * asserts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FustellatoreBobine;
using Xunit;

namespace Tests
{
    // The CM's dialogs (issue 10), on the real MainForm against the plotter stand-in (LD_PRELOAD as in MainFormTests).
    public class DialogsTests : IDisposable
    {
        /// <summary>
        /// Folder of the assembly holding MainForm; the Data and Report paths used below are built
        /// from it.
        /// </summary>
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        static readonly string Data = Path.Combine(Home, "Data");
        /// <summary>
        /// Scratch folder handed to StandIn.Plotters; the process id in the name keeps separate
        /// runs apart, and Dispose deletes it recursively.
        /// </summary>
        readonly string dir = "/tmp/lfdlgtest" + Process.GetCurrentProcess().Id;
        /// <summary>
        /// Data files the dialogs may rewrite; their text is captured before each test and written
        /// back afterwards.
        /// </summary>
        readonly string[] kept = { "Double plotter settings.txt", "SavedSettings.xml", "Server settings.txt" };
        readonly Dictionary<string, string> saved = new Dictionary<string, string>();
        readonly List<Process> processes = new List<Process>();
        /// <summary>
        /// Report files a test writes outside Data, deleted in Dispose.
        /// </summary>
        readonly List<string> reports = new List<string>();
        MainForm form;
        /// <summary>
        /// Re-read by Start from each new MainForm, so it always points at the current form's
        /// settings dialog.
        /// </summary>
        SettingsForm s;

        public DialogsTests()
        {
            foreach (string f in kept)
                saved[f] = File.ReadAllText(Path.Combine(Data, f));
            // Removed up front so the asserts that SavedDeltas.txt is absent are not fooled by a
            // file left from an earlier run.
            File.Delete(Path.Combine(Data, "SavedDeltas.txt"));
            Directory.CreateDirectory(dir);
            StandIn.Plotters(dir, processes, false, 2, 1);
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed) form.Close();
            // Kill throws InvalidOperationException for a process that has already exited, and
            // that case is ignored.
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { } }
            foreach (var f in saved) File.WriteAllText(Path.Combine(Data, f.Key), f.Value);
            File.Delete(Path.Combine(Data, "SavedDeltas.txt"));
            // ForEach with a method group deletes each report path added during the test.
            reports.ForEach(File.Delete);
            Directory.Delete(dir, true);
        }

        void Start()
        {
            // A second Start in one test closes the first form, so the new MainForm must reload
            // everything from the files the first one saved.
            if (form != null) form.Close();
            form = new MainForm();
            form.Show();
            // One pump lets queued messages run before the settings form is read.
            Application.DoEvents();
            s = form.objSettingsForm;
        }

        /// <summary>
        /// Reads a field by reflection, public or not, so non-public menu items can be reached; a
        /// wrong name makes GetField return null and the call throws NullReferenceException.
        /// </summary>
        T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        void Menu(string item)
        {
            // PerformClick raises the item's Click as a user click would; the pump afterwards lets
            // a dialog it opens become visible before the asserts.
            Field<ToolStripItem>(form, item).PerformClick();
            Application.DoEvents();
        }

        void Click(Button b)
        {
            b.PerformClick();
            Application.DoEvents();
        }

        string SavedDeltas => Path.Combine(Data, "SavedDeltas.txt");

        [Fact]
        public void SettingsSavedAreBackAfterRestart()
        {
            Start();
            // A job name on the primary plotter makes the save store a per-job entry named job1 in
            // SavedSettings.xml.
            form.primaryPlotter.PdfFile = new ClassPdfProc { safe_name_no_extention = "job1" };
            Menu("settingsToolStripMenuItem");
            Assert.True(s.Visible);
            Assert.True(s.tbDeltaX1.Enabled);
            // Expected result of these steps: width plus brings AreaWidth to 160, X plus makes
            // AreaX 10, and one anticlockwise step sets rotation to 0.1.
            s.tbDeltaX1.Text = "1.5";
            Click(s.btnAreaWidthPlus);
            Click(s.btnAreaXPlus);
            Click(s.btnRotAntiorario);
            Click(s.btnSaveOldOff);

            Assert.False(s.Visible);
            Assert.Equal(160, s.primary_plotter_settings.AreaWidth);
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Data, "SavedSettings.xml"));
            // The XPath finds the Name element whose child Name is job1 and reads its tbRotation1,
            // proving the rotation was stored under that job.
            Assert.Equal("0.1", doc.SelectSingleNode("//Name[Name='job1']/tbRotation1").InnerText);

            // Restart: the new form must bring back deltas, area and rotation from disk.
            Start();
            Assert.Equal("1.5", s.tbDeltaX1.Text);
            Assert.Equal("160", s.tbAreaWidth1.Text);
            Assert.Equal(10, s.primary_plotter_settings.AreaX);
            Assert.Equal("0.1", s.tbRotation1.Text);
            // Rotation is zeroed on screen, then reloading job1's cut settings must restore the
            // stored 0.1, so the per-job entry wins over the screen.
            s.tbRotation1.Text = "0";
            form.primaryPlotter.PdfFile = new ClassPdfProc { safe_name_no_extention = "job1" };
            form.CaricaSettaggiTaglio(form.primaryPlotter, false);
            Assert.Equal("0.1", s.tbRotation1.Text);
        }

        [Fact]
        public void CancelRestoresTheShownValues()
        {
            Start();
            Menu("settingsToolStripMenuItem");
            s.tbDeltaY1.Text = "7";
            s.cbEnableDistortionFixer.Checked = true;
            Click(s.btnAreaHeightMinus);
            // One clockwise step from 0 gives -0.1, the mirror of the anticlockwise step.
            Click(s.btnRotOrario);
            Assert.Equal("-0.1", s.tbRotation1.Text);
            // Cancel must hide without disposing, put back delta 0, height 250 and rotation 0,
            // leave the distortion fields disabled and write no SavedDeltas.txt.
            Click(s.btnCancOldOff);

            Assert.False(s.Visible);
            Assert.False(s.IsDisposed);
            Assert.Equal("0", s.tbDeltaY1.Text);
            Assert.False(s.tbCorrectionX1.Enabled);
            Assert.Equal("250", s.tbAreaHeight1.Text);
            Assert.Equal(250, s.primary_plotter_settings.AreaHeight);
            Assert.Equal("0", s.tbRotation1.Text);
            Assert.False(File.Exists(SavedDeltas));
            // Reopening after cancel must show the same hidden instance again.
            Menu("settingsToolStripMenuItem");
            Assert.True(s.Visible);
        }

        [Fact]
        public void ResetLoadsTheDefaultSet()
        {
            Start();
            Menu("settingsToolStripMenuItem");
            s.cmbCurveApprox.SelectedIndex = 0;
            s.cbCutSorting.Checked = false;
            Click(s.btnRotAntiorario);
            // Reset is expected to give curve approximation index 2, cut sorting on, rotation 0
            // and no PdfFile on the plotter.
            Click(s.btnResetSettings);

            Assert.Equal(2, s.cmbCurveApprox.SelectedIndex);
            Assert.True(s.cbCutSorting.Checked);
            Assert.Equal("0", s.tbRotation1.Text);
            Assert.Null(form.primaryPlotter.PdfFile);
        }

        [Fact]
        public void ANonNumberIsRefusedBySave()
        {
            Start();
            Menu("settingsToolStripMenuItem");
            s.tbDeltaX1.Text = "abc";
            // A non-number in DeltaX must keep the form open, flag only that box and write
            // nothing.
            Click(s.btnSaveOldOff);

            Assert.True(s.Visible);
            Assert.NotEqual("", s.erroreValori.GetError(s.tbDeltaX1));
            Assert.Equal("", s.erroreValori.GetError(s.tbDeltaY1));
            Assert.False(File.Exists(SavedDeltas));
        }

        [Fact]
        public void NewDefaultSetGoesToFilesNeverSaved()
        {
            Start();
            Menu("settingsToolStripMenuItem");
            form.primaryPlotter.tb_force.Text = "9";
            Click(s.btnRotAntiorario);
            // The Yes click is queued with BeginInvoke so it runs from the message loop while
            // btnSaveNewDefaultSet's confirmation is open, answering it without the test thread
            // waiting on the dialog.
            form.BeginInvoke((Action)(() => form.objSaveNewDefaultSetForm.btnYes.PerformClick()));
            Click(s.btnSaveNewDefaultSet);

            var doc = new XmlDocument();
            doc.Load(Path.Combine(Data, "SavedSettings.xml"));
            // After saving a new default set the file must hold a single entry whose last child
            // reads Default.
            Assert.Single(doc.LastChild.ChildNodes);
            Assert.Equal("Default", doc.LastChild.FirstChild.LastChild.InnerText);
            form.primaryPlotter.tb_force.Text = "7";
            s.tbRotation1.Text = "0";
            // A job name with no saved entry must fall back to the default set: force 9 and
            // rotation 0.1 replace the 7 and 0 just typed.
            form.primaryPlotter.PdfFile = new ClassPdfProc { safe_name_no_extention = "never saved" };
            form.CaricaSettaggiTaglio(form.primaryPlotter, false);
            Assert.Equal("9", form.primaryPlotter.tb_force.Text);
            Assert.Equal("0.1", s.tbRotation1.Text);
        }

        [Fact]
        public void NumberPadTypesIntoTheSelectedOffset()
        {
            Start();
            TextBox offsetX = form.primaryPlotter.tb_off_x;
            // Enabling and focusing the offset box must make it the form's SelectedTextBox, the
            // box the number pad writes to.
            offsetX.Enabled = true;
            offsetX.Focus();
            Application.DoEvents();
            Assert.Same(offsetX, form.SelectedTextBox);
            Menu("tsbPadNumber");
            PadNumberForm pad = form.objPadNumberForm;
            // Buttons are found by btnPad plus the key text anywhere in the pad's control tree;
            // pressing <-, 1, 2, . and 5 must leave 12.5 in the box.
            foreach (string k in new[] { "<-", "1", "2", ".", "5" })
                Click((Button)pad.Controls.Find("btnPad" + k, true)[0]);
            Assert.Equal("12.5", offsetX.Text);
            Click((Button)pad.Controls.Find("btnPadOK", true)[0]);
            Assert.False(pad.Visible);
        }

        [Fact]
        public void ReportListsTheJobReportsAndShowsTheChosenOne()
        {
            string report = Path.Combine(Home, "Report", "dialogs test job.txt");
            reports.Add(report);
            File.WriteAllLines(report, new[] { "JOB: job1.pdf", "CUTS: 12" });
            // Dated a minute ahead so it is the newest report, which the test expects first in the
            // list.
            File.SetLastWriteTime(report, DateTime.Now.AddMinutes(1));
            Start();
            ToolStripDropDownItem advanced = Field<ToolStripDropDownItem>(form, "tsbAdvanced");
            // The drop-down is opened before reading Enabled, so the item is checked as the menu
            // shows it.
            advanced.ShowDropDown();
            Assert.True(Field<ToolStripItem>(form, "reportToolStripMenuItem").Enabled);
            advanced.HideDropDown();
            Menu("reportToolStripMenuItem");

            ReportForm r = form.objReportForm;
            Assert.Equal("dialogs test job.txt", r.lbReports.Items[0]);
            // Selecting the row must load that file's lines into tbReport.
            r.lbReports.SelectedIndex = 0;
            Assert.Equal(new[] { "JOB: job1.pdf", "CUTS: 12" }, r.tbReport.Lines);
        }

        [Fact]
        public void Industry4SavesThePortAndRefusesAnEmptyOne()
        {
            string path = Path.Combine(Data, "Server settings.txt");
            // Known contents with CRLF endings, written before Start so the dialog loads them; the
            // log path holds a percent sign.
            string shipped = "SHOW TCP/IP SERVER WINDOW: ON\r\n_SERVER IP: 127.0.0.1\r\n_SERVER PORT: 5050\r\n_ENABLE LOG: ON\r\n_END JOB LOG PATH: Report/Jobs%completed.txt\r\n_COMMUNICATION PROTOCOL: TCP\r\n";
            File.WriteAllText(path, shipped);
            Start();
            Menu("industry40SettingsToolStripMenuItem");
            Industry4Form f = form.objIndustry4Form;
            TextBox port = f.tbValori[2];
            Assert.Equal("5050", port.Text);
            // The dialog shows the % as a space, while the save below must keep the % in the file.
            Assert.Equal("Report/Jobs completed.txt", f.tbValori[4].Text);
            // An empty port is refused: the dialog stays open and the file stays unchanged to the
            // byte.
            port.Text = "";
            Click(f.btnSave);
            Assert.True(f.Visible);
            Assert.Equal(shipped, File.ReadAllText(path));

            // A valid port is saved and the dialog closes, with the other lines kept.
            port.Text = "5055";
            Click(f.btnSave);
            Assert.False(f.Visible);
            string[] lines = File.ReadAllLines(path);
            Assert.Contains("_SERVER PORT: 5055", lines);
            Assert.Contains("_END JOB LOG PATH: Report/Jobs%completed.txt", lines);
            Assert.Contains("_SERVER IP: 127.0.0.1", lines);
        }
    }
}
