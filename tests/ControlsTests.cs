/*
 * Checks MainForm's manual controls against one or two plotter processes started by
 * StandIn.Plotters; each process logs, under a per-process /tmp folder, the commands it received.
 * Tests call Start and then either set control properties, letting the form's change handlers run,
 * or invoke private handlers by reflection through Call. They read private controls back with Get
 * and the plotters' commands with Log. The constructor saves the settings file if there is one;
 * Dispose closes the form, kills the processes, writes that file back and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FustellatoreBobine;
using Xunit;

namespace Tests
{
    // MainForm's offsets, media moves, Init cutter, plotter selection, lever checks and serial data, through
    // its handlers against the plotter stand-in (stubs/plotter); the test process runs with LD_PRELOAD=ptyioctl.so.
    public class ControlsTests : IDisposable
    {
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        /// <summary>
        /// savedSettings is null when there was no settings file, and then Dispose writes nothing
        /// back.
        /// </summary>
        readonly string settingsPath = Path.Combine(Home, "Data", "Double plotter settings.txt"), savedSettings;
        readonly string dir = "/tmp/lfctltest" + Process.GetCurrentProcess().Id;
        readonly List<Process> processes = new List<Process>();
        MainForm form;

        public ControlsTests()
        {
            savedSettings = File.Exists(settingsPath) ? File.ReadAllText(settingsPath) : null;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed) form.Close();
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { } }
            if (savedSettings != null) File.WriteAllText(settingsPath, savedSettings);
            Directory.Delete(dir, true);
        }

        void Start(bool two)
        {
            StandIn.Plotters(dir, processes, two, 2, 1, 2);
            form = new MainForm();
            form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Reads a private field by name; a wrong name makes GetField return null and GetValue
        /// throw NullReferenceException.
        /// </summary>
        T Get<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        // A handler as its control would call it (DataReceived with no event data: Mono never raises it).
        void Call(string handler)
        {
            MethodInfo m = typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            // The second argument follows the handler's parameter type: EventArgs.Empty for plain
            // EventArgs handlers, null for others such as DataReceived; the sender is always null.
            m.Invoke(form, new[] { null, m.GetParameters()[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : null });
        }

        // The commands plotter i received after the start-up's "SN;".
        string[] Log(int i)
        {
            // The 300 ms let the plotter process write the commands just sent.
            Thread.Sleep(300);
            return File.ReadAllLines($"{dir}/plotter{i}.log").Where(l => l != "SN;").ToArray();
        }

        void Pump(Func<bool> until, int ms = 4000)
        {
            // Pumps UI messages every 20 ms until the condition holds or ms pass, without failing
            // on time-out; Pump(() => false, 1500) is a plain 1.5 s wait that keeps the UI
            // running.
            for (var sw = Stopwatch.StartNew(); !until() && sw.ElapsedMilliseconds < ms; Thread.Sleep(20)) Application.DoEvents();
        }

        [Fact]
        public void OffsetButtonsChangeTheBoxesByATenth()
        {
            Start(false);
            // Two X+ clicks and one Y- click on the one plotter's boxes: 0 + 0.1 + 0.1 = 0.2 and 0
            // - 0.1 = -0.1.
            Call("btnOffsetXPlus_Click");
            Call("btnOffsetXPlus_Click");
            Call("btnOffsetYMinus_Click");
            Assert.Equal("0.2", Get<TextBox>("tbOffsetX1").Text);
            Assert.Equal("-0.1", Get<TextBox>("tbOffsetY1").Text);
            // The plotter's tb_off_x is the form's tbOffsetX1 itself, so plotter and form share
            // one box.
            Assert.Same(Get<TextBox>("tbOffsetX1"), form.primaryPlotter.tb_off_x);
        }

        [Fact]
        public void OffsetUsesTheCommaWhenTheCmDoes()
        {
            Start(false);
            // With numeri_decimali_con_virgola set, 0,15 is read as 0.15 and results are written
            // with commas: 0.15 - 0.1 = 0,05 and 0 + 0.1 = 0,1.
            form.numeri_decimali_con_virgola = true;
            Get<TextBox>("tbOffsetX1").Text = "0,15";
            Call("btnOffsetXMinus_Click");
            Call("btnOffsetYPlus_Click");
            Assert.Equal("0,05", Get<TextBox>("tbOffsetX1").Text);
            Assert.Equal("0,1", Get<TextBox>("tbOffsetY1").Text);
        }

        [Fact]
        public void MediaButtonsAndInitCutterSendTheirCommands()
        {
            Start(false);
            foreach (string h in new[] { "btnFastForwardMedia_Click", "btnStopMedia_Click", "btnForwardMedia_Click", "btnBackwardMedia_Click",
                "btnFastBackwardMedia_Click", "btnStopMedia_Click", "initCutterToolStripMenuItem_Click" })
                Call(h);
            // One command per handler, in the order called; the single-step buttons move by 10
            // (FW10, BW10).
            Assert.Equal(new[] { "FF;", "ST;", "FW10;", "BW10;", "FB;", "ST;", "IN;" }, Log(1));
            // disabled, the media buttons show their disabled image
            var stop = Get<Button>("btnStopMedia");
            var enabledImage = stop.BackgroundImage;
            // Disabling the panel that holds the media buttons is expected to change their
            // background image; only the reference is compared.
            Get<TableLayoutPanel>("tabMoveMedia").Enabled = false;
            Assert.NotSame(enabledImage, stop.BackgroundImage);
        }

        [Fact]
        public void SelectionChangesTheBoxesShownAndThePlotterMoved()
        {
            Start(true);
            Get<CheckBox>("cbUseJustOnePlotter").Checked = true;      // just the plotter shown: the secondary
            Assert.Equal(new[] { form.secondaryPlotter }, form.selected_plotters);
            Assert.False(Get<TextBox>("tbOffsetX1").Visible);
            Assert.True(Get<TextBox>("tbOffsetX2").Visible);
            Call("btnForwardMedia_Click");
            Call("tabPrimaryPlotter_Click");                          // the primary instead
            Assert.Equal(new[] { form.primaryPlotter }, form.selected_plotters);
            Assert.True(Get<TextBox>("tbForce1").Visible);
            Assert.False(Get<TextBox>("tbForce2").Visible);
            Assert.True(Get<CheckBox>("cbPrimaryLed").Checked);
            Assert.False(Get<CheckBox>("cbSecondaryLed").Checked);
            Call("btnBackwardMedia_Click");
            // Forward went to the secondary alone (plotter 2's log) and, once the primary was
            // chosen, backward to it alone (plotter 1's log).
            Assert.Equal(new[] { "BW10;" }, Log(1));
            Assert.Equal(new[] { "FW10;" }, Log(2));
            // Choosing the primary also leaves the settings form editing its settings object
            // alone.
            Assert.Same(form.primaryPlotter.Settings, form.objSettingsForm.selected_plotters_settings.Single());
        }

        [Fact]
        public void SelectionKeepsOnePlotterAtLeastAndOffsetsGoToTheShownOne()
        {
            Start(true);
            Call("btnOffsetYPlus_Click");                               // both selected: the secondary is shown
            Assert.Equal("0.1", Get<TextBox>("tbOffsetY2").Text);
            Assert.Equal("0", Get<TextBox>("tbOffsetY1").Text);
            Get<CheckBox>("cbSecondaryPlotter").Checked = false;
            Get<CheckBox>("cbPrimaryPlotter").Checked = false;          // the last one: the other takes over
            Assert.Equal(new[] { form.secondaryPlotter }, form.selected_plotters);
            Get<CheckBox>("cbUseJustOnePlotter").Checked = true;
            Get<CheckBox>("cbUseJustOnePlotter").Checked = false;       // both cut again
            // Both plotters back in the selection, primary first.
            Assert.Equal(new[] { form.primaryPlotter, form.secondaryPlotter }, form.selected_plotters);
        }

        [Fact]
        public void SelectionWithOnePlotterStaysOnThePrimary()
        {
            Start(false);
            Get<CheckBox>("cbSecondaryPlotter").Checked = true;
            // With one plotter running, ticking the secondary changes nothing: the selection and
            // the visible boxes stay on the primary.
            Assert.Equal(new[] { form.primaryPlotter }, form.selected_plotters);
            Assert.False(Get<TextBox>("tbOffsetX2").Visible);
        }

        [Fact]
        public void LockedForceAndSpeedAreSharedByBothPlotters()
        {
            Start(true);
            // cbLockForceSpeed starts ticked, so a force typed in the first box reaches the second
            // box and the secondary's Force_String.
            Get<TextBox>("tbForce1").Text = "12";
            Assert.Equal("12", Get<TextBox>("tbForce2").Text);
            Assert.Equal("12", form.secondaryPlotter.Force_String);
            Get<CheckBox>("cbLockForceSpeed").Checked = false;
            // Unlocked, each box sets only its own plotter: the secondary gets 300 while the
            // primary keeps 600.
            Get<TextBox>("tbSpeed2").Text = "300";
            Assert.Equal("300", form.secondaryPlotter.Speed_String);
            Assert.Equal("600", form.primaryPlotter.Speed_String);
            Get<CheckBox>("cbLockForceSpeed").Checked = true;           // locked again: the second boxes follow the first
            Assert.Equal("600", form.secondaryPlotter.Speed_String);
        }

        [Fact]
        public void LeverUpHoldsTheCutUntilLowered()
        {
            Start(false);
            var cut = Get<BackgroundWorker>("bwCut1");
            foreach (string ev in new[] { "DoWork", "RunWorkerCompleted" })      // the cut itself is not this test's
            {
                EventInfo info = typeof(BackgroundWorker).GetEvent(ev);
                // Delegates rebuilt on the same target and method compare equal, so
                // RemoveEventHandler takes off the form's own cut handlers; the test's DoWork then
                // only records the argument.
                info.RemoveEventHandler(cut, Delegate.CreateDelegate(info.EventHandlerType, form, "bwCut1_" + ev));
            }
            object started = null;
            cut.DoWork += (s, e) => started = e.Argument;
            // Read by the plotter process; going by the status texts asserted below, 1 is the
            // lever up and 0 the lever down.
            File.WriteAllText($"{dir}/plotter1.log.status", "1");
            Get<BackgroundWorker>("bwCheckLever1").RunWorkerAsync("job");
            // For 1.5 s with the lever up the check worker keeps waiting, so the cut must not
            // start.
            Pump(() => false, 1500);
            Assert.Equal("MEDIA LEVER UP: LOWER THE LEVER TO START", Get<Label>("lblStatus").Text);
            Assert.Null(started);
            File.WriteAllText($"{dir}/plotter1.log.status", "0");
            // Once the lever is lowered, the lever worker hands its argument on to bwCut1.
            Pump(() => started != null);
            Assert.Equal("job", started);
            Assert.Equal("MEDIA LEVER DOWN", Get<Label>("lblStatus").Text);
            // At least three OS; queries: the status was polled again and again while waiting.
            Assert.True(Log(1).Count(l => l == "OS;") >= 3);
        }

        [Fact]
        public void DancerReadingAndPrinterStopThroughDataReceived()
        {
            Start(true);
            foreach (var (i, line) in new[] { (1, "250"), (2, "PRINTER STOP") })
            {
                // Written as .tmp and renamed to .send so the plotter process never sees half a
                // line; the wait for .send to vanish shows the line was taken.
                File.WriteAllText($"{dir}/plotter{i}.log.tmp", line + "\n");
                File.Move($"{dir}/plotter{i}.log.tmp", $"{dir}/plotter{i}.log.send");
                for (int t = 0; t < 50 && File.Exists($"{dir}/plotter{i}.log.send"); t++) Thread.Sleep(50);
                Thread.Sleep(100);
                // After a further 100 ms for the line to reach the port, the handler is called by
                // hand.
                Call($"serialPort{i}_DataReceived");
            }
            // 250 from plotter 1 leads to dancer_height_val 50, and PRINTER STOP from plotter 2
            // sets printer_issues.
            Assert.Equal(50, form.dancer_height_val);
            Assert.True(form.printer_issues);
        }
    }
}
