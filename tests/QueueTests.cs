/*
 * Runs the real FormServer and FormQueue in this process on a free loopback port patched into
 * Server settings.txt, with Languages.xml set to language 0. The constructor clears the saved
 * queue and the queue logs and shows the server. It stops the queue process the server launched,
 * shows this process's FormQueue, and waits for the server to see its connection. CuttingManager
 * connects as a client and appends two jobs with three files in all. The tests then drive the
 * grid's flag and trash columns through a reflected cell click and its confirmation box, switch
 * language, restart the server, and call the queue's parsing and status methods on fixed text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TaurusQueue;
using TaurusServer;
using Xunit;

namespace Tests
{
    // The real FormServer and the real FormQueue shown on the tests' one UI thread (Mono's X11 driver wants one), on a free
    // loopback port written to Data\Server settings.txt; a socket client plays the cutting manager. The forms are
    // made on the test thread, so their workers report on pool threads, as they do in the programs under Mono.
    public class QueueTests : IDisposable
    {
        static readonly string Home = Path.GetDirectoryName(typeof(FormQueue).Assembly.Location);
        static readonly string SettingsPath = Path.Combine(Home, "Data", "Server settings.txt"), LanguagesPath = Path.Combine(Home, "Data", "Languages.xml");
        static readonly string LogDir = Path.Combine(Home, "Report", "AlertLogs", "Queue");
        /// <summary>
        /// Both files are read at field initialisation, before the constructor body rewrites them,
        /// and written back in Dispose.
        /// </summary>
        readonly string savedSettings = File.ReadAllText(SettingsPath), savedLanguages = File.ReadAllText(LanguagesPath);
        readonly int port;
        FormServer server;
        FormQueue queue;

        public QueueTests()
        {
            // No saved queue, so the grid starts empty and the two appends give exactly three
            // rows.
            File.Delete(Path.Combine(Home, "Data", "JobsQueue.txt"));
            // Emptied so the reconnect test's log search only finds this run's entries.
            foreach (var f in Directory.GetFiles(LogDir)) File.Delete(f);
            // Binding port 0 lets the system choose a free port; the listener is stopped so the
            // server can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            // Only the number after "SERVER PORT:" changes; the rest of the file is kept.
            File.WriteAllText(SettingsPath, System.Text.RegularExpressions.Regex.Replace(savedSettings, @"SERVER PORT: *\d+", "SERVER PORT: " + port));
            File.WriteAllText(LanguagesPath, Select(0));
            // If anything after this throws, the instance never reaches xUnit, so the catch runs
            // Dispose itself to close the forms and restore both files.
            var first = new FormServer();
            try
            {
                OnUi(() => { first.Show(); return server = first; });
                // Run before FormQueue is made, so the launched queue process is stopped and this
                // process's queue is the one connected.
                KeepQueueOut(server);
                var q = new FormQueue();
                OnUi(() => { q.Show(); return queue = q; });
                // Waits up to 20 s for the server to register the queue's socket.
                Assert.True(WaitFor(() => server.queueSocket != null));
            }
            catch (Exception) { Dispose(); throw; }
        }

        public void Dispose()
        {
            // Null-conditional, since a failing constructor may stop before either form is set.
            OnUi(() => { queue?.Close(); server?.Close(); return 0; });
            File.WriteAllText(SettingsPath, savedSettings);
            File.WriteAllText(LanguagesPath, savedLanguages);
        }

        // the queue under test is this process's FormQueue: stop the one the server starts
        void KeepQueueOut(FormServer s)
        {
            // queueProcess is private, so it is read by reflection.
            var started = (Process)typeof(FormServer).GetField("queueProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s);
            // Repointed at a file name under Home that the test never creates.
            s.pathVirgoQueue = Path.Combine(Home, "no queue.exe");
            // Killed only while it is still running.
            if (started != null && !started.HasExited) started.Kill();
        }

        static T OnUi<T>(Func<T> f) => StandIn.OnUi(f);
        /// <summary>
        /// The trailing "&lt;" in the pattern ties the match to the number right before the closing
        /// tag.
        /// </summary>
        string Select(int language) => System.Text.RegularExpressions.Regex.Replace(savedLanguages, @"<SelectedLanguage>\d+<", "<SelectedLanguage>" + language + "<");

        static bool WaitFor(Func<bool> ok)
        {
            // Up to 80 tries 250 ms apart, about 20 s; an exception counts as not ready yet, for
            // example an index past the rows while the grid is still filling.
            for (int i = 0; i < 80; i++, Thread.Sleep(250))
                try { if (ok()) return true; } catch (Exception) { }
            return false;
        }

        DataGridView Grid => (DataGridView)queue.Controls.Find("dataGridQueue", true)[0];
        /// <summary>
        /// Every cell is read on the UI thread and converted to text, so an empty value compares as
        /// "".
        /// </summary>
        string Cell(int row, int col) => OnUi(() => Convert.ToString(Grid.Rows[row].Cells[col].Value));
        string Received => OnUi(() => server.Controls.Find("tbDataReceived", true)[0].Text);

        // a click on a cell of the grid, then "Yes" in the confirmation box it opens
        void ClickAndConfirm(int row, int col)
        {
            // OnCellClick is protected; invoking it stands in for a user's click on that cell.
            var onCellClick = typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance);
            var open = OnUi(() => Application.OpenForms.Cast<Form>().ToList());   // forms an earlier test left open are not the box
            // BeginInvoke, not OnUi, because the click handler opens a modal box and would block
            // until it closes.
            StandIn.Ui.BeginInvoke(new Action(() => onCellClick.Invoke(Grid, new object[] { new DataGridViewCellEventArgs(col, row) })));
            Form box = null;
            // The box is the first open form that was not open before the click.
            Assert.True(WaitFor(() => (box = OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => !open.Contains(f)))) != null));
            // Setting DialogResult on a modal form closes it and hands Yes back to the handler.
            StandIn.Ui.BeginInvoke(new Action(() => box.DialogResult = DialogResult.Yes));
            // Waits for the box to go, so the handler's work after the answer is under way.
            Assert.True(WaitFor(() => !OnUi(() => box.Visible)));
        }

        static string Send(Socket cm, string text)
        {
            // The text goes out as ASCII and the method returns whatever the first Receive
            // returns, up to 64 KiB.
            cm.Send(Encoding.ASCII.GetBytes(text));
            var buf = new byte[65536];
            // A silent server makes Receive throw a SocketException after 10 s instead of hanging
            // the test.
            cm.ReceiveTimeout = 10000;
            return Encoding.ASCII.GetString(buf, 0, cm.Receive(buf));
        }

        Socket CuttingManager()
        {
            var cm = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            cm.Connect(IPAddress.Loopback, port);
            // J1 has a.pdf with 3 layouts to do and b.pdf with LTD:u; J2 has c.pdf with 2. Each
            // append expects the success reply.
            Assert.Equal("Job appended to queue with success!", Send(cm, "APPEND:N:J1,C:ACME;F:a.pdf,M:PAPER,LTD:3;F:b.pdf,M:PAPER,LTD:u;!"));
            Assert.Equal("Job appended to queue with success!", Send(cm, "APPEND:N:J2,C:BETA;F:c.pdf,M:FILM,LTD:2;!"));
            // One grid row per file: a.pdf, b.pdf, c.pdf.
            Assert.True(WaitFor(() => OnUi(() => Grid.Rows.Count) == 3));
            return cm;
        }

        [Fact]
        public void TheQueueShowsOneRowAFileAfterAnAppend()
        {
            using (var cm = CuttingManager())
            {
                // Sent without reading a reply; 3 layouts done of 3 to do turns row 0's flag to
                // the completed image.
                cm.Send(Encoding.ASCII.GetBytes("JOB REPORT->F:a.pdf,ST:cutting,LD:3!"));
                Assert.True(WaitFor(() => OnUi(() => Grid.Rows[0].Cells[7].Value == queue.imgCheckboxCompleted)));
                // Columns 0–6 are code, customer, order, file, material, done and to do. Only a
                // job's first row shows its code and customer, and LTD:u shows as "Unlimited".
                Assert.Equal(new[] { "J1", "ACME", "1", "a.pdf", "PAPER", "3", "3" }, Enumerable.Range(0, 7).Select(c => Cell(0, c)));
                Assert.Equal(new[] { "", "", "2", "b.pdf", "PAPER", "0", "Unlimited" }, Enumerable.Range(0, 7).Select(c => Cell(1, c)));
                Assert.Equal(new[] { "J2", "BETA", "1", "c.pdf", "FILM", "0", "2" }, Enumerable.Range(0, 7).Select(c => Cell(2, c)));
                // The unlimited file stays not completed.
                Assert.Same(queue.imgCheckboxNotCompleted, OnUi(() => Grid.Rows[1].Cells[7].Value));
            }
        }

        [Fact]
        public void TheTrashColumnRemovesTheFileFromTheServer()
        {
            using (CuttingManager())
            {
                // Row 1 is b.pdf; column 8 is the trash column.
                ClickAndConfirm(1, 8);
                Assert.True(WaitFor(() => Received.Contains("received remove request->REMOVE:N:J1;F:b.pdf!")));
                // On the server J1 is left with a.pdf alone.
                Assert.True(WaitFor(() => server.JobsQueueList.First(j => j.Code == "J1").Files.Single().File == "a.pdf"));
                // The grid drops to two rows, and c.pdf moves up to row 1.
                Assert.True(WaitFor(() => OnUi(() => Grid.Rows.Count) == 2 && Cell(1, 3) == "c.pdf"));
            }
        }

        [Fact]
        public void TheFlagColumnTogglesAnUnlimitedFile()
        {
            using (CuttingManager())
            {
                // Column 7 is the flag; the first confirmed click reports b.pdf as completed and
                // the second as not cutting.
                ClickAndConfirm(1, 7);
                Assert.True(WaitFor(() => Received.Contains("received new job report->JOB REPORT->F:b.pdf,ST:completed!")));
                Assert.True(WaitFor(() => OnUi(() => Grid.Rows[1].Cells[7].Value == queue.imgCheckboxCompleted)));
                ClickAndConfirm(1, 7);
                Assert.True(WaitFor(() => Received.Contains("JOB REPORT->F:b.pdf,ST:not cutting!")));
                Assert.True(WaitFor(() => OnUi(() => Grid.Rows[1].Cells[7].Value == queue.imgCheckboxNotCompleted)));
            }
        }

        [Fact]
        public void TheQueueFollowsTheSelectedLanguageAndChangeLanguage()
        {
            // Changed on disk while both forms run; the queue must pick up the new selection
            // without any message.
            File.WriteAllText(LanguagesPath, Select(1));
            Assert.True(WaitFor(() => OnUi(() => queue.Text) == "Coda dei lavori"));
            // Blanked so the next wait can only pass once the language is applied again.
            OnUi(() => queue.Text = Grid.Columns[0].HeaderText = "");
            using (var cm = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                cm.Connect(IPAddress.Loopback, port);
                // Sent on a fresh connection, with no reply read.
                cm.Send(Encoding.ASCII.GetBytes("CHANGE LANGUAGE!"));
                Assert.True(WaitFor(() => OnUi(() => queue.Text) == "Coda dei lavori"));
            }
            // The first seven column headers in language 1 after the second apply.
            Assert.Equal(new[] { "Codice lavoro", "Cliente", "Ordine", "File", "Materiale", "Layout fatti", "Layout da fare" },
                OnUi(() => Grid.Columns.Cast<DataGridViewColumn>().Take(7).Select(c => c.HeaderText).ToArray()));
        }

        [Fact]
        public void TheQueueLogsAStoppedServerAndReconnects()
        {
            // Closing the server must make the queue write the not-connected entry to its log.
            OnUi(() => { server.Close(); return 0; });
            Assert.True(WaitFor(() => Directory.GetFiles(LogDir).Any(f => StandIn.ReadShared(f).Contains("QUEUE NOT CONNECTED TO THE SERVER"))));
            // A new server on the same port; its queue launch is stopped again, and the existing
            // FormQueue must reconnect.
            var again = new FormServer();
            OnUi(() => { again.Show(); return server = again; });
            KeepQueueOut(server);
            Assert.True(WaitFor(() => server.queueSocket != null));
            // Appends succeed again through the new server.
            using (CuttingManager()) { }
        }

        // the server's queue text, as it writes Data\JobsQueue.txt
        const string ServerQueueText = "N:J1,STJ:not cutting,C:ACME,TS:;F:a.pdf,ST:not cutting,M:PAPER,CT:0,LD:3,LTD:3,TL:0,TE:0,MS:,FS:;" +
            "F:b.pdf,ST:completed,M:PAPER,CT:0,LD:0,LTD:u,TL:0,TE:0,MS:,FS:10:00;!N:J2,STJ:not cutting,C:BETA,TS:;F:c.pdf,ST:cutting,M:FILM,CT:1,LD:1,LTD:2,TL:0,TE:0,MS:,FS:;!" +
            "N:J1,STJ:not cutting,C:ACME,TS:;F:d.pdf,ST:not cutting,M:VINYL,CT:0,LD:0,LTD:u,TL:0,TE:0,MS:,FS:;!";

        [Fact]
        public void ReturnJobsQueueListMergesBlocksOfOneJobAndNumbersTheRows()
        {
            // The split leaves an empty piece after the last '!'. J1's two blocks become one job.
            var jobs = queue.ReturnJobsQueueList(ServerQueueText.Split('!'));
            Assert.Equal(new[] { "J1", "J2" }, jobs.Select(j => j.Code));
            Assert.Equal(new[] { "ACME", "BETA" }, jobs.Select(j => j.Customer));
            // Order counts files within a job; Row counts across the whole list, so c.pdf, the
            // first file of J2, is order 1 but row 3.
            Assert.Equal(new[] { "a.pdf 1 0", "b.pdf 2 1", "d.pdf 3 2", "c.pdf 1 3" },
                jobs.SelectMany(j => j.Files).Select(f => f.File + " " + f.Order + " " + f.Row));
            // d.pdf's material, to-do and done come from the third block.
            Assert.Equal(new[] { "VINYL", "u", "0" }, new[] { jobs[0].Files[2].Material, jobs[0].Files[2].LayoutsToDo, jobs[0].Files[2].LayoutsDone });
        }

        [Fact]
        public void SetJobsStatusLeavesUnlimitedFilesAsSentAndCompletesCountedOnes()
        {
            var jobs = queue.ReturnJobsQueueList(ServerQueueText.Split('!'));
            // a.pdf has 3 done of 3 and so is completed; b.pdf is unlimited and keeps the
            // completed status it was sent with; d.pdf has none done.
            Assert.Equal(new[] { "completed", "completed", "not cutting" }, jobs[0].Files.Select(f => f.Status));
            Assert.Equal(1, jobs[0].NumberOfFilesCompleted);    // an unlimited file is never counted
            Assert.Equal("not cutting", jobs[0].Status);
            Assert.Equal("10:00", jobs[0].JobStartAt);          // the one file with a start time gives the job's
            // c.pdf is cutting, with 1 done of 2.
            Assert.Equal("cutting", jobs[1].Status);
            // With done raised to 2 of 2, SetJobsStatus marks c.pdf completed, and J2 too, since
            // it is J2's only file.
            jobs[1].Files[0].LayoutsDone = "2";
            queue.SetJobsStatus(jobs);
            Assert.Equal("completed", jobs[1].Files[0].Status);
            Assert.Equal("completed", jobs[1].Status);
        }
    }
}
