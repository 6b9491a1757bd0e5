/*
 * Switches the interface language through MainForm's menu and at start, checking control texts,
 * menu check marks, the SelectedLanguage stored in Languages.xml and the alert log. The
 * constructor saves the three kept Data files, points the server port in Server settings.txt at a
 * TcpListener on a free loopback port, and writes a single-plotter settings file. Dispose stops
 * the listener and restores the files. An accept thread starts one reader thread per connection,
 * each appending what arrives to received under its lock, so a test can poll for the message the
 * form sends.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FustellatoreBobine;
using Xunit;

namespace Tests
{
    // The CM's Language menu (issue 12) on the real MainForm, begun behind the licence check; no plotter answers.
    // A listening socket on a free loopback port, written into Data\Server settings.txt, plays the server.
    public class LanguageTests : IDisposable
    {
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        static readonly string Data = Path.Combine(Home, "Data"), Languages = Path.Combine(Data, "Languages.xml");
        /// <summary>
        /// Folder whose files Log joins to count alert messages.
        /// </summary>
        static readonly string LogDir = Path.Combine(Home, "Report", "AlertLogs", "CM");
        readonly string[] kept = { "Languages.xml", "Server settings.txt", "Double plotter settings.txt" };
        readonly string[] saved;
        /// <summary>
        /// Port 0 lets the system choose a free port, read back from LocalEndpoint after Start.
        /// </summary>
        readonly TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        readonly StringBuilder received = new StringBuilder();
        MainForm form;

        public LanguageTests()
        {
            saved = kept.Select(f => File.ReadAllText(Path.Combine(Data, f))).ToArray();
            server.Start();
            // The regex swaps the digits after SERVER PORT, with any spaces between, for the
            // listener's port and keeps the rest of the file.
            File.WriteAllText(Path.Combine(Data, kept[1]), Regex.Replace(saved[1], @"SERVER PORT: *\d+", "SERVER PORT: " + ((IPEndPoint)server.LocalEndpoint).Port));
            File.WriteAllText(Path.Combine(Data, kept[2]), "_DOUBLE PLOTTERS (ON/OFF): OFF\r\n_PRIMARY PLOTTER PORT: /tmp/no-plotter-port\r\n");
            new Thread(() =>
            {
                try
                {
                    // Loops until Stop in Dispose makes AcceptSocket throw; the outer catch then
                    // ends the thread.
                    while (true)
                    {
                        Socket s = server.AcceptSocket();
                        new Thread(() =>
                        {
                            var buf = new byte[4096];
                            int n;
                            // Receive returns 0 when the peer closes; bytes are decoded as ASCII
                            // and appended under the lock because the test thread reads received
                            // meanwhile.
                            try { while ((n = s.Receive(buf)) > 0) lock (received) received.Append(Encoding.ASCII.GetString(buf, 0, n)); }
                            catch (SocketException) { }
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed) form.Close();
            server.Stop();
            for (int i = 0; i < kept.Length; i++) File.WriteAllText(Path.Combine(Data, kept[i]), saved[i]);
        }

        void Start()
        {
            form = new MainForm();
            form.Show();
            Application.DoEvents();
        }

        T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        /// <summary>
        /// Find searches nested controls; index 0 throws if no control has that name.
        /// </summary>
        string Text(Control f, string name) => f.Controls.Find(name, true)[0].Text;
        /// <summary>
        /// Reads the file on disk, so it checks what was persisted rather than what the form holds.
        /// </summary>
        string Selected() { var d = new XmlDocument(); d.Load(Languages); return d.DocumentElement["SelectedLanguage"].InnerText; }
        /// <summary>
        /// Empty when the folder does not exist, so a first run counts from zero.
        /// </summary>
        static string Log() => Directory.Exists(LogDir) ? string.Concat(Directory.GetFiles(LogDir).Select(File.ReadAllText)) : "";

        [Fact]
        public void ItalianThenEnglishThroughTheMenu()
        {
            Start();
            Field<ToolStripItem>(form, "italianToolStripMenuItem").PerformClick();

            // Italian must be stored as 1, and English as 0 further on.
            Assert.Equal("1", Selected());
            Assert.Equal("Apri PDF", Text(form, "btnOpen"));
            Assert.Equal("Distanza tra\nBlack-Mark (mm):", Text(form, "lblBlackmarks"));
            Assert.Equal("Impostazioni", Field<ToolStripItem>(form, "settingsToolStripMenuItem").Text);
            Assert.Equal("Avvio", Text(form, "btnPrint"));
            Assert.Equal("Avvio", form.Start_String);
            Assert.Equal("Strumenti", form.objSettingsForm.gbTools.Text);
            Assert.Equal("Impostazioni", form.objSettingsForm.Text);
            Assert.Equal(1, form.objSettingsForm.OldOffsets_lingua_scelta);
            File.WriteAllText(Path.Combine(Data, "LastJob.txt"), "");   // the CM's own status lines follow too
            ((Button)form.Controls.Find("btnOpenLastJob", true)[0]).PerformClick();
            // With an empty LastJob.txt the open-last-job button must report its status in
            // Italian.
            Assert.Equal("NESSUN ULTIMO LAVORO DA APRIRE", Text(form, "lblStatus"));
            Assert.True(Field<ToolStripMenuItem>(form, "italianToolStripMenuItem").Checked);
            Assert.False(Field<ToolStripMenuItem>(form, "englishToolStripMenuItem").Checked);
            // Polls up to 50 times at 100 ms, about five seconds, for the form's notice to the
            // listener.
            for (int t = 0; t < 50 && !received.ToString().Contains("CHANGE LANGUAGE!"); t++) Thread.Sleep(100);
            Assert.Contains("CHANGE LANGUAGE!", received.ToString());

            Field<ToolStripItem>(form, "englishToolStripMenuItem").PerformClick();
            Assert.Equal("0", Selected());
            Assert.Equal("Open PDF", Text(form, "btnOpen"));
            Assert.Equal("Start", Text(form, "btnPrint"));
            Assert.Equal("Tools", form.objSettingsForm.gbTools.Text);
        }

        [Fact]
        public void StoredLanguageAtStartAndAMissingTextKeepsTheDesigners()
        {
            var d = new XmlDocument();
            d.Load(Languages);
            // German is selected as 3 and two of its entries are removed, so start must apply
            // German elsewhere yet leave those two at their designer English.
            d.DocumentElement["SelectedLanguage"].InnerText = "3";
            XmlNode german = d.DocumentElement.SelectSingleNode("Language[@Name='German']");
            german.SelectSingleNode("Controls").RemoveChild(german.SelectSingleNode("Controls/btnOpen"));
            german.SelectSingleNode("Settings").RemoveChild(german.SelectSingleNode("Settings/gbTools"));
            d.Save(Languages);

            Start();

            Assert.Equal("Open PDF", Text(form, "btnOpen"));
            Assert.Equal("Letzten Auftrag öffnen", Text(form, "btnOpenLastJob"));
            Assert.Equal("Tools", form.objSettingsForm.gbTools.Text);
            Assert.Equal("Sensoren", form.objSettingsForm.gbSensors.Text);
            Assert.True(Field<ToolStripMenuItem>(form, "germanToolStripMenuItem").Checked);
        }

        [Fact]
        public void MissingFileLeavesEnglishAndIsLogged()
        {
            File.Delete(Languages);
            // Matches already in the log are counted first because the log folder outlives the
            // test; start and the menu click together must add two.
            int logged = Regex.Matches(Log(), "COULD NOT SET LANGUAGE").Count;
            Start();
            Field<ToolStripItem>(form, "italianToolStripMenuItem").PerformClick();

            Assert.Equal("Open PDF", Text(form, "btnOpen"));
            Assert.Equal("Tools", form.objSettingsForm.gbTools.Text);
            // With the file gone, English stays checked and Italian is not checked.
            Assert.True(Field<ToolStripMenuItem>(form, "englishToolStripMenuItem").Checked);
            Assert.False(Field<ToolStripMenuItem>(form, "italianToolStripMenuItem").Checked);
            Assert.Equal(logged + 2, Regex.Matches(Log(), "COULD NOT SET LANGUAGE").Count);
        }
    }
}
