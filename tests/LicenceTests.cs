/*
 * Runs MainForm's licence check and unit activation while a WinForms timer answers the modal
 * windows they open, then reads the new part of today's log and checks that no key file appears.
 * The constructor starts StandIn.Plotters in a per-process folder, creates the form without
 * showing it and records today's log length, so NewLog returns only what the test adds. Dispose
 * disposes the form, kills the started processes and restores the plotter settings file. The
 * nested DecodeKey class tests ClassSwLicense.DecodeKey without a form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FustellatoreBobine;
using Xunit;

namespace Tests
{
    // Licence check at start (issue 13) on the real MainForm against the plotter stand-in (LD_PRELOAD as in MainFormTests).
    // No key is ever made: the keys typed here are refused by DecodeKey, and the licence client is the refusing stand-in.
    public class LicenceTests : IDisposable
    {
        const string WrongKey = "12345-67890-12345-67890-12345-67890";
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        static readonly string Settings = Path.Combine(Home, "Data", "Double plotter settings.txt");
        readonly string dir = "/tmp/lflictest" + Process.GetCurrentProcess().Id, savedSettings = File.ReadAllText(Settings);
        readonly List<Process> processes = new List<Process>();
        readonly List<string> seen = new List<string>();
        readonly MainForm form;
        string logPath;
        long logStart;

        public LicenceTests()
        {
            Directory.CreateDirectory(dir);
            StandIn.Plotters(dir, processes, false, 1, 1);
            form = new MainForm();   // as Main does, before its licence check
            // Log path is the form's log folder plus today's date in the form's date pattern.
            logPath = form.path_Log + DateTime.Now.ToString(form.CURRENT_DATE_PATTERN) + ".txt";
            // The length lets NewLog skip older entries; 0 when no log exists yet.
            logStart = File.Exists(logPath) ? new FileInfo(logPath).Length : 0;
        }

        public void Dispose()
        {
            form.Dispose();
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { } }
            File.WriteAllText(Settings, savedSettings);
            Directory.Delete(dir, true);
        }

        string NewLog() => File.ReadAllText(logPath).Substring((int)logStart);

        /// <summary>
        /// Backslashes become slashes so a Windows-style path from the form works with
        /// Directory.GetFiles here; the pattern matches files named Key followed by anything.
        /// </summary>
        string[] KeyFiles() => Directory.GetFiles(form.path_HOME_DATA.Replace('\\', '/'), "Key *");

        // Acts in the modal windows as the user would: types the key, gives consent and company (when given), closes the messages.
        T Driving<T>(string key, string company, Func<T> f)
        {
            // A UI-thread timer is used because f opens modal windows, whose message loops keep
            // raising Tick, so it can act inside them.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The last visible open form other than the main one is taken as the window in
                // front.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x != form);
                if (top == null) return;
                // Every window type met, and the serial label of key windows, are recorded for the
                // asserts.
                seen.Add(top.GetType().Name);
                // Key windows get the key typed and OK pressed; the consent form is filled only
                // when a company is given and otherwise closed like any other window.
                if (top is UnitAccessForm u)
                {
                    seen.Add(u.lblPlotterSN.Text);
                    u.tbUnitKey.Text = key;
                    u.btnUnitAccessOK.PerformClick();
                }
                else if (top is CustomerDataForm c && company != null)
                {
                    ((CheckBox)c.Controls.Find("cbDataConsent", true)[0]).Checked = true;
                    c.tbCompanyName.Text = company;
                    ((Button)c.Controls.Find("btnCustomerDataOK", true)[0]).PerformClick();
                }
                else top.Close();
            };
            timer.Start();
            // The timer is disposed even if f throws, so it cannot act during the next test.
            try { return f(); } finally { timer.Dispose(); }
        }

        [Fact]
        public void StartWithoutKeyIsRefused()
        {
            Assert.Empty(KeyFiles());

            // An empty key, then a wrong one: the check must return false both times.
            Assert.False(Driving("", null, form.ControlloLicenza));
            Assert.False(Driving(WrongKey, null, form.ControlloLicenza));

            Assert.Contains("PLOTTER SN: LF200001", seen.First(t => t.StartsWith("PLOTTER SN")));
            Assert.DoesNotContain("CustomerDataForm", seen);
            string log = NewLog();
            Assert.Contains("NO VALID UNIT KEY FOR PLOTTER SN LF200001: System.IO.FileNotFoundException", log);
            Assert.Contains("UNIT KEY NOT VALID: KEY VALUE NOT VALID", log);
            // Splitting on the phrase gives one more piece than there are matches, so minus one
            // counts them: two, one per attempt.
            Assert.Equal(2, log.Split(new[] { "UNIT KEY NOT VALID" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(2, seen.Count(t => t == "UnitAccessForm"));
            Assert.Empty(KeyFiles());
        }

        [Fact]
        public void ActivationRefusedByTheLicenceClientSavesNoKey()
        {
            // begun behind the key check: WrongKey is not a key, the stand-in client refuses whatever it gets
            Assert.False(Driving(WrongKey, null, () => form.AttivaUnita(WrongKey, "LF200001")));
            // With no company the consent form is closed, and activation must stop for lack of
            // consent.
            Assert.Contains("UNIT NOT ACTIVATED: NO DATA CONSENT", NewLog());

            Assert.False(Driving(WrongKey, "ACME Labels", () => form.AttivaUnita(WrongKey, "LF200001")));

            // With consent and a company, activation must fail at contacting the servers and save
            // no key.
            Assert.Contains("UNIT NOT ACTIVATED: Could not contact servers", NewLog());
            Assert.DoesNotContain("UNIT ACTIVATED", NewLog());
            Assert.Empty(KeyFiles());
        }

        // DecodeKey's rules, without the form
        public class DecodeKey
        {
            [Theory]
            [InlineData("")]
            [InlineData("12345-67890-12345-67890-12345")]
            [InlineData("12345-67890-12345-67890-12345-6789X")]
            public void RefusesMalformedKeys(string key)
            {
                // Cases are empty, one group short and a letter in the last group; any exception
                // type passes.
                Assert.ThrowsAny<Exception>(() => new ClassSwLicense().DecodeKey(key));
            }

            [Fact]
            public void RefusesWrongCheckDigits()
            {
                // A well-formed key must still fail with exactly Exception and the message KEY
                // VALUE NOT VALID.
                Assert.Equal("KEY VALUE NOT VALID", Assert.Throws<Exception>(() => new ClassSwLicense().DecodeKey(WrongKey)).Message);
            }
        }
    }
}
