/*
 * Checks the cutting form's link to its server in two ways. The end-to-end tests build a real
 * MainForm on a pty plotter from StandIn, which starts the server process on a port picked free,
 * then drive jobs through the form's controls and a raw socket. The parsing tests build a MainForm
 * without running its constructor and call its reply readers directly. The constructor snapshots
 * every settings and report file the tests touch, and Dispose closes the form, kills the spawned
 * processes and writes those files back, so each test leaves the disk as it found it. WaitFor
 * pumps the message loop while polling, because the form's work reaches it through that loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FustellatoreBobine;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;
using Xunit;
using ClassJob = TaurusServer.FormServer.ClassJob;
using JobFileData = TaurusServer.FormServer.JobFileData;

namespace Tests
{
    // The CM's link to the server: the CM starts the real TaurusServer beside it (on a free loopback port written
    // into Data\Server settings.txt), its worker bwContactServer asks GET_STATUS!, the cut job sends JOB REPORTs.
    // The plotter is the stand-in (stubs/plotter); the test process runs with LD_PRELOAD=stubs/plotter/ptyioctl.so.
    public class ServerLinkTests : IDisposable
    {
        /// <summary>
        /// Directory of MainForm's assembly; every Data and Report path below is relative to it, so
        /// the tests write where the CM reads.
        /// </summary>
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        /// <summary>
        /// Snapshot by relative path; a null value marks a file that did not exist, which Dispose
        /// then deletes instead of rewriting.
        /// </summary>
        readonly Dictionary<string, string> saved = new Dictionary<string, string>();
        /// <summary>
        /// The process id in the name keeps two test processes from sharing pty links and plotter
        /// logs.
        /// </summary>
        readonly string dir = "/tmp/lfserverlink" + Process.GetCurrentProcess().Id;
        /// <summary>
        /// The socat and python processes started by StandIn.Plotters, killed in Dispose.
        /// </summary>
        readonly List<Process> processes = new List<Process>();
        /// <summary>
        /// Stays null in the parsing tests, which never start a CM; Dispose checks for that.
        /// </summary>
        MainForm form;

        public ServerLinkTests()
        {
            // Taken before any test rewrites them: StartCm overwrites Server settings and
            // StandIn.Plotters overwrites Double plotter settings.
            foreach (string f in new[] { "Data/Server settings.txt", "Data/Double plotter settings.txt", "Data/SavedSettings.xml", "Data/LastJob.txt", "Data/JobsQueue.txt", "Report/Jobs completed.txt" })
                saved[f] = File.Exists(Path.Combine(Home, f)) ? File.ReadAllText(Path.Combine(Home, f)) : null;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Skipped when no CM was started, or when the test already closed it, as the first
            // test does to check that its server exits.
            if (form != null && !form.IsDisposed) form.Close();
            // Kill on a process that has already ended throws InvalidOperationException; catching
            // it lets the other processes be killed and the files restored.
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { } }
            foreach (var f in saved)
            {
                // A file that was absent before the test is removed, not left behind as an empty
                // or test-written file.
                if (f.Value == null) File.Delete(Path.Combine(Home, f.Key));
                else File.WriteAllText(Path.Combine(Home, f.Key), f.Value);
            }
            // Any file under Data or Report whose name contains lfserverlink, the prefix of the
            // test PDFs, is removed.
            foreach (string f in Directory.GetFiles(Path.Combine(Home, "Data"), "*lfserverlink*").Concat(Directory.GetFiles(Path.Combine(Home, "Report"), "*lfserverlink*"))) File.Delete(f);
            // Removes the pty links, the generated PDFs and the plotter logs in one go.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Searches nested controls too; a missing name throws when indexing the empty result,
        /// which fails the test.
        /// </summary>
        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Polls every 20 ms for up to ms (30 s by default); DoEvents lets queued form work run on
        /// this thread, and the condition is tested once more after the timeout so a late success
        /// still counts.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int ms = 30000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(20); }
            return condition();
        }

        // Rules only: the parsing methods need no started CM (its constructor would start a server).
        static MainForm Rules()
        {
            // No constructor runs, so every field is null or zero; a test must set whatever the
            // method it calls reads, as AReplySplitAcrossTwoReadsIsReadWhole does for ascii_enc,
            // clientData and clientSocket.
            var f = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            // Keeps the finalizer from running later on an object whose fields were never set.
            GC.SuppressFinalize(f);
            return f;
        }

        // The CM started on the plotter stand-in, with the server settings on a free port; it starts its server there.
        int StartCm()
        {
            // Port 0 lets the OS pick a free port; the listener stops at once so the server can
            // bind it.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            // Written before MainForm is built because the CM starts its server with these
            // settings; the end job log is later read back as Report/Jobs completed.txt.
            File.WriteAllText(Path.Combine(Home, "Data/Server settings.txt"), "SHOW TCP/IP SERVER WINDOW: ON\r\n_SERVER IP: 127.0.0.1\r\n_SERVER PORT: " + port +
                "\r\n_ENABLE LOG: ON\r\n_END JOB LOG PATH: Report/Jobs%completed.txt\r\n_COMMUNICATION PROTOCOL: TCP\r\n");
            // An empty queue and an empty log, so later checks see only this test's job.
            File.Delete(Path.Combine(Home, "Data/JobsQueue.txt"));
            File.Delete(Path.Combine(Home, "Report/Jobs completed.txt"));
            // One pty pair with plotter 1 answering, and single-plotter settings.
            StandIn.Plotters(dir, processes, false, 1, 1);
            form = new MainForm();
            form.Show();
            // Until this flag is set the form has no server link, and the test steps that follow
            // would fail.
            Assert.True(WaitFor(() => form.virgo_connesso_a_server), "the CM did not connect to the server it started");
            return port;
        }

        [Fact]
        public void AppendedJobGivesTheCopiesAndTheCutIsReportedToTheServer()
        {
            int port = StartCm();
            // Kept so the test can check that this process ends when the CM closes.
            Process server = form.serverProcess;
            Assert.False(server.HasExited);

            // LTD:3 asks for three layouts of the one file.
            AppendAndOpen(port, "APPEND:N:J1,C:ACME;F:lfserverlink_a.pdf,M:PAPER,LTD:3;!", "lfserverlink_a.pdf");
            // the queue's layouts to do become the copies at the worker's next round
            Assert.True(WaitFor(() => Find<TextBox>("tbCopies").Text == "3"));
            Assert.True(Find<CheckBox>("cbDeterminedCutsONOFF").Checked);
            Assert.Equal("J1", form.JobsQueueList.Single().Code);

            Find<CheckBox>("cbBlackmarkDefault").Checked = false;
            Find<Button>("btnPrint").PerformClick();
            // The job has ended once status_cut is 0 and the print button reads "Start" again.
            Assert.True(WaitFor(() => form.status_cut == 0 && Find<Button>("btnPrint").Text == "Start"), "job did not end");
            // Each cut layout leaves one PD line in the plotter log, so three copies give 3.
            Assert.Equal(3, File.ReadAllLines($"{dir}/plotter1.log").Count(c => c.StartsWith("PD")));
            // the completed JOB REPORT ends the job on the server: logged and gone from the queue
            string log = Path.Combine(Home, "Report/Jobs completed.txt");
            Assert.True(WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("lfserverlink_a.pdf")));
            // Three layouts done of three to do, no cut tests.
            Assert.Contains("FILE:lfserverlink_a.pdf, STATUS:completed, MATERIAL:PAPER, CUT TESTS:0, LAYOUTS DONE:3, LAYOUTS TO DO:3, TOT LABELS:3", File.ReadAllText(log));
            // The server drops the completed job, and the CM's next status round reads the empty
            // queue.
            Assert.True(WaitFor(() => form.JobsQueueList.Count == 0));

            form.Close();
            // Closing the CM must end the server it started, within 5 s.
            Assert.True(server.WaitForExit(5000), "the server the CM started still runs");
        }

        // A job appended to the server's queue, then its file (a 20 x 10 mm rectangle) opened in the CM.
        void AppendAndOpen(int port, string append, string file)
        {
            // The 10 s receive timeout makes a silent server fail the test instead of hanging it.
            using (var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 10000 })
            {
                client.Connect(IPAddress.Loopback, port);
                client.Send(Encoding.ASCII.GetBytes(append));
                var buf = new byte[1000];
                // The whole reply is expected in a single Receive.
                Assert.Equal("Job appended to queue with success!", Encoding.ASCII.GetString(buf, 0, client.Receive(buf)));
            }
            var builder = new PdfDocumentBuilder();
            // Millimetres to points: 20 mm × 72 / 25.4 ≈ 56.7 pt wide and 10 mm ≈ 28.3 pt high,
            // drawn with a 0.5 line and not filled.
            builder.AddPage(PageSize.A4).DrawRectangle(new PdfPoint(0, 0), 20 * 72 / 25.4, 10 * 72 / 25.4, 0.5, false);
            File.WriteAllBytes(Path.Combine(dir, file), builder.Build());
            form.AperturaPDF(form.primaryPlotter, false, Path.Combine(dir, file));
        }

        [Fact]
        public void AnUnlimitedFileIsCutWithoutCopiesAndAPausedJobReportsPaused()
        {
            int port = StartCm();
            // the copies of an earlier job
            Find<CheckBox>("cbDeterminedCutsONOFF").Checked = true;
            Find<TextBox>("tbCopies").Text = "3";
            AppendAndOpen(port, "APPEND:N:J2,C:ACME;F:lfserverlink_u.pdf,M:PAPER,LTD:u;!", "lfserverlink_u.pdf");
            // LTD:u is unlimited: the worker must turn the determined cuts off instead of showing
            // a copy count.
            Assert.True(WaitFor(() => !Find<CheckBox>("cbDeterminedCutsONOFF").Checked), "an unlimited file kept the copy count");

            Find<CheckBox>("cbBlackmarkDefault").Checked = false;
            // A longer delay between cuts leaves time to press pause while a layout is still under
            // way.
            form.cut_delay = 1500;
            Find<Button>("btnPrint").PerformClick();
            // The first PD line shows that cutting has begun.
            Assert.True(WaitFor(() => File.ReadAllLines($"{dir}/plotter1.log").Any(c => c.StartsWith("PD"))));
            Find<Button>("btnPauseResume").PerformClick();
            // the layout under way ends during the pause: the server hears of it as paused
            Assert.True(WaitFor(() => form.JobsQueueList.SelectMany(j => j.Files).Any(f => f.LayoutsDone == "1")));
            JobFileData u = form.JobsQueueList.SelectMany(j => j.Files).Single();
            // The file keeps its unlimited LTD while it is reported as paused.
            Assert.Equal(new[] { "paused", "u" }, new[] { u.Status, u.LayoutsToDo });
            // An unlimited job does not end by itself; the job is ended through btnPrint, and the
            // wait checks that the CM is idle again.
            Find<Button>("btnPrint").PerformClick();
            Assert.True(WaitFor(() => form.status_cut == 0 && Find<Button>("btnPrint").Text == "Start"), "job did not end");
        }

        [Fact]
        public void AStoppedServerIsSaidAndTheCmReconnectsWhenItIsBack()
        {
            int port = StartCm();
            // The CM's server goes away while the CM keeps running.
            form.serverProcess.Kill();
            Assert.True(WaitFor(() => Find<Label>("lblStatus").Text == "SERVER DISCONNECTED"));
            // a server back on the port: the next round connects and asks the status again
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // the queue window the killed server started may connect again too: the CM's connection asks the status
            Socket back = null;
            var buf = new byte[100];
            // A connection whose first message is not GET_STATUS! is closed and the next one is
            // accepted, until the CM's own connection arrives.
            for (string asked = ""; asked != "GET_STATUS!"; )
            {
                back?.Close();
                // The method group serves as the Func<bool> that WaitFor polls.
                Assert.True(WaitFor(listener.Pending), "the CM did not connect again");
                back = listener.AcceptSocket();
                back.ReceiveTimeout = 10000;
                asked = Encoding.ASCII.GetString(buf, 0, back.Receive(buf));
            }
            // The status label names the address again only after the reconnect.
            Assert.True(WaitFor(() => Find<Label>("lblStatus").Text == "CONNECTED TO THE SERVER 127.0.0.1:" + port));
            back.Close();
            listener.Stop();
        }

        // The worker's blocks: the reply without "CM STATUS:..." and its '!'.
        [Fact]
        public void ReturnJobsQueueListReadsTheJobBlocksOfAGetStatusReply()
        {
            string reply = "CM STATUS:cutting\u0017N:J1,STJ:cutting,FD:0,FTD:2,C:ACME,TS:;F:a.pdf,ST:cutting,M:PAPER,CT:1,LD:1,LTD:3,TL:3,TE:5,MS:600,FS:1-1-2026 9:00;" +
                "F:b.pdf,ST:not cutting,M:PAPER,CT:0,LD:0,LTD:u,TL:0,TE:0,MS:,FS:;\u0017N:J2,STJ:not cutting,FD:0,FTD:1,C:BETA,TS:;F:c.pdf,ST:not cutting,M:FILM,CT:0,LD:2,LTD:2,TL:0,TE:0,MS:,FS:;\u0017";
            // The parser needs no built form, so a constructor-less MainForm is enough.
            List<ClassJob> jobs = Rules().ReturnJobsQueueList(new ClassPlotter(), reply.Split('\u0017').Skip(1).ToArray());

            Assert.Equal(new[] { "J1", "J2" }, jobs.Select(j => j.Code));
            Assert.Equal(new[] { "ACME", "BETA" }, jobs.Select(j => j.Customer));
            // J2 arrives as not cutting, but its only file has LD 2 of LTD 2, so it comes back
            // completed: the job status is worked out again from its files.
            Assert.Equal(new[] { "cutting", "completed" }, jobs.Select(j => j.Status));
            JobFileData a = jobs[0].Files[0];
            Assert.Equal(new[] { "a.pdf", "cutting", "PAPER", "1", "1", "3", "3", "5", "600", "1-1-2026 9:00" },
                new[] { a.File, a.Status, a.Material, a.CutTestsDone, a.LayoutsDone, a.LayoutsToDo, a.TotLabels, a.TimeElapsed, a.MaterialSpeed, a.FileStartAt });
            // The job start time is taken from its first file's FS.
            Assert.Equal("1-1-2026 9:00", jobs[0].JobStartAt);
            // Order counts from 1 within each job; Row counts from 0 across all files.
            Assert.Equal(new[] { 1, 2, 1 }, jobs.SelectMany(j => j.Files).Select(f => f.Order));
            Assert.Equal(new[] { 0, 1, 2 }, jobs.SelectMany(j => j.Files).Select(f => f.Row));
            // J1 again with two files: they follow J1's two files as 3 and 4
            string again = reply + "N:J1,STJ:not cutting,FD:0,FTD:2,C:ACME,TS:;F:d.pdf,ST:not cutting,M:PAPER,CT:0,LD:0,LTD:1,TL:0,TE:0,MS:,FS:;" +
                "F:e.pdf,ST:not cutting,M:PAPER,CT:0,LD:0,LTD:1,TL:0,TE:0,MS:,FS:;\u0017";
            jobs = Rules().ReturnJobsQueueList(new ClassPlotter(), again.Split('\u0017').Skip(1).ToArray());
            // J1's files become 1 to 4 and J2's file stays 1.
            Assert.Equal(new[] { 1, 2, 3, 4, 1 }, jobs.SelectMany(j => j.Files).Select(f => f.Order));
        }

        [Fact]
        public void SetJobsStatusWithUnlimitedAndCompletedFiles()
        {
            var plotter = new ClassPlotter();
            // Builds a file with the given status, LD and LTD; every other field is a fixed value.
            Func<string, string, string, JobFileData> file = (status, ld, ltd) => plotter.objJobFileData.GetJobFileData(1, "x.pdf", status, "", "0", ld, ltd, "0", "0", "", "");
            var mixed = new ClassJob { Code = "M" };
            // An unlimited file with 900 done stays not cutting, while 5 of 5 becomes completed,
            // so the job counts 1 completed file and is not finished.
            mixed.Files.AddRange(new[] { file("not cutting", "900", "u"), file("not cutting", "5", "5") });
            var paused = new ClassJob { Code = "P" };
            // One paused file makes the job paused; the 0 of 0 file counts as completed.
            paused.Files.AddRange(new[] { file("paused", "1", "4"), file("not cutting", "0", "0") });
            var done = new ClassJob { Code = "D" };
            // LD 6 of LTD 5 counts as completed even while cutting, so both files count and the
            // job is completed.
            done.Files.AddRange(new[] { file("cutting", "6", "5"), file("not cutting", "2", "2") });
            Rules().SetJobsStatus(new List<ClassJob> { mixed, paused, done });

            Assert.Equal(new[] { "not cutting", "completed" }, mixed.Files.Select(f => f.Status));
            Assert.Equal(1, mixed.NumberOfFilesCompleted);
            Assert.Equal("not cutting", mixed.Status);
            Assert.Equal("paused", paused.Status);
            Assert.Equal(1, paused.NumberOfFilesCompleted);
            Assert.Equal("completed", done.Status);
            Assert.Equal(2, done.NumberOfFilesCompleted);
        }

        [Fact]
        public void AReplySplitAcrossTwoReadsIsReadWhole()
        {
            // Plays the server on a free port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            MainForm f = Rules();
            // Sets the fields RispostaServer reads, since the constructor never ran.
            f.ascii_enc = new ASCIIEncoding();
            f.clientData = new byte[65536];
            f.clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 5000 };
            f.clientSocket.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            using (Socket server = listener.AcceptSocket())
            {
                // a completed job the server sends to every client comes first and is skipped
                server.Send(Encoding.ASCII.GetBytes("N:J0,STJ:completed;F:z.pdf,ST:completed;!CM STATUS:not cut"));
                // The rest arrives 300 ms later, so a second read is needed.
                var second = new Thread(() => { Thread.Sleep(300); server.Send(Encoding.ASCII.GetBytes("ting\u0017N:J1,STJ:not cutting;F:a.pdf,LTD:2;\u0017!")); });
                second.Start();
                // The two reads are joined up to the '!', the completed block before it is
                // dropped, and the '!' is dropped too.
                Assert.Equal("CM STATUS:not cutting\u0017N:J1,STJ:not cutting;F:a.pdf,LTD:2;\u0017", f.RispostaServer());
                second.Join();
            }
            f.clientSocket.Close();
            listener.Stop();
        }
    }
}
