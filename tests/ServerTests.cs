/*
 * Runs the server form over real loopback sockets. The constructor clears its state files, writes
 * settings with a free port, moves the working directory to the program folder and shows a
 * FormServer on StandIn's UI thread. Each test then speaks the text protocol through Client and
 * checks the replies, the form's JobsQueueList and the files the server writes. Dispose closes the
 * form, waits for the worker's last round, writes the settings back with port 5050 and restores
 * the directory. Form state is read through OnUi and files through ReadShared.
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
using TaurusServer;
using Xunit;

namespace Tests
{
    // Each test runs the real FormServer on the tests' UI thread, on a free loopback port written to Data\Server settings.txt.
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// J1 with two files, a.pdf with 3 layouts and b.pdf unlimited (u); most tests start by
        /// sending it.
        /// </summary>
        const string Append = "APPEND:N:J1,C:ACME;F:a.pdf,M:PAPER,LTD:3;F:b.pdf,M:PAPER,LTD:u;!";
        static readonly string Home = Path.GetDirectoryName(typeof(FormServer).Assembly.Location);
        /// <summary>
        /// savedCwd is captured before the constructor changes the working directory.
        /// </summary>
        readonly string settingsPath = Path.Combine(Home, "Data", "Server settings.txt"), savedCwd = Environment.CurrentDirectory;
        readonly FormServer form;
        readonly int port;

        public ServerTests()
        {
            // Clears leftovers from an earlier run that failed before its Dispose.
            Clean();
            // Port 0 lets the OS choose; the listener is stopped so the server can bind the port.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            File.WriteAllText(settingsPath, Settings(port));
            Environment.CurrentDirectory = Home;   // the END JOB LOG PATH of the settings is relative
            form = new FormServer();
            // OnUi returns a value, so the void Show is wrapped in a lambda that returns an empty
            // string.
            OnUi(() => { form.Show(); return ""; });
            // the queue window is 002's own program: keep it out of the server's tests
            form.pathVirgoQueue = Path.Combine(Home, "no queue.exe");
            KillQueue(form);
        }

        public void Dispose()
        {
            OnUi(() => { form.Close(); return ""; });
            // Without this wait the last bwServer round may still run while the files are
            // restored.
            Thread.Sleep(1000);           // the last bwServer round ends
            KillQueue(form);
            File.WriteAllText(settingsPath, Settings(5050));   // as shipped
            Environment.CurrentDirectory = savedCwd;
            Clean();
        }

        static string Settings(int port) => "SHOW TCP/IP SERVER WINDOW: ON\r\n_SERVER IP: 127.0.0.1\r\n_SERVER PORT: " + port +
            "\r\n_ENABLE LOG: ON\r\n_END JOB LOG PATH: Report/Jobs%completed.txt\r\n_COMMUNICATION PROTOCOL: TCP\r\n";

        static void Clean()
        {
            foreach (var f in new[] { "Data/JobsQueue.txt", "Data/CM status.txt", "Data/Server status.txt", "Data/Data received.txt", "Report/Jobs completed.txt" })
                File.Delete(Path.Combine(Home, f));
            foreach (var f in Directory.GetFiles(Path.Combine(Home, "Report/AlertLogs/Server"))) File.Delete(f);
        }

        static void KillQueue(FormServer server)
        {
            // The private queueProcess field is read by reflection; it is null if no queue window
            // was started.
            var p = (Process)typeof(FormServer).GetField("queueProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(server);
            if (p != null && !p.HasExited) p.Kill();
        }

        static bool WaitFor(Func<bool> ok)
        {
            // 60 tries 250 ms apart, about 15 s; an IOException from a file that is being written
            // or removed counts as not yet.
            for (int i = 0; i < 60; i++, Thread.Sleep(250))
                try { if (ok()) return true; } catch (IOException) { }
            return false;
        }

        /// <summary>
        /// A missing file reads as empty, so Contains checks simply keep failing until it appears.
        /// </summary>
        static string Read(string path) => File.Exists(path) ? StandIn.ReadShared(path) : "";

        static string OnUi(Func<string> f) => StandIn.OnUi(f);

        class Client : IDisposable
        {
            /// <summary>
            /// With a 200 ms timeout Receive throws SocketException when nothing comes, and Read
            /// catches it and tries again.
            /// </summary>
            readonly Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 200 };
            public Client(int port) { s.Connect(IPAddress.Loopback, port); }
            public void Send(string cmd) => s.Send(Encoding.ASCII.GetBytes(cmd));
            /// <summary>
            /// Replies end with "!" unless the caller waits for other text.
            /// </summary>
            public string Ask(string cmd, string until = "!") { Send(cmd); return Read(until); }
            public string Read(string until)
            {
                var got = new StringBuilder(); var buf = new byte[65536]; var end = DateTime.Now.AddSeconds(15);
                // On timeout whatever has arrived is returned, so an assertion shows the partial
                // reply.
                while (!got.ToString().Contains(until) && DateTime.Now < end)
                    try { got.Append(Encoding.ASCII.GetString(buf, 0, s.Receive(buf))); } catch (SocketException) { }
                return got.ToString();
            }
            public void Dispose() => s.Close();
        }

        [Fact]
        public void StartShowsTheAddressAndListensOnTheConfiguredPort()
        {
            Assert.Equal("Server ip: 127.0.0.1", OnUi(() => form.Controls.Find("lblServerIp", true)[0].Text));
            using (new Client(port))
                Assert.True(WaitFor(() => OnUi(() => form.Controls.Find("lblServerStatus", true)[0].Text) == "Server status: clients connected 1"));
            // the client goes away: its socket is closed and leaves the list
            Assert.True(WaitFor(() => form.clientSocketList.Count == 0 && OnUi(() => form.Controls.Find("lblServerStatus", true)[0].Text) == "Server status: clients connected 0"));
        }

        [Fact]
        public void ASecondServerOnTheBusyPortLogsWhileItWaitsAndStartsWhenThePortIsFree()
        {
            // Uses the same settings file, so its port is already held by the first server.
            var second = new FormServer();
            // shown without the test thread's synchronization context, as OnUi does: else the worker's rounds end on the test thread
            StandIn.Ui.BeginInvoke(new Action(() => { SynchronizationContext.SetSynchronizationContext(null); second.Show(); }));
            // While it waits for the port, the second server writes its failure to the alert logs.
            bool logged = WaitFor(() => Directory.GetFiles(Path.Combine(Home, "Report/AlertLogs/Server")).Any(f => Read(f).Contains("COULD NOT CREATE SERVER")));
            // Freeing the port lets the second server start, and it is shown only then.
            form.serverSocket.Close();
            Assert.True(WaitFor(() => StandIn.OnUi(() => second.Visible)));
            second.pathVirgoQueue = Path.Combine(Home, "no queue.exe");
            KillQueue(second);
            OnUi(() => { second.Close(); return ""; });
            // Asserted after the second form is closed, so a failure does not leave it running.
            Assert.True(logged);
        }

        [Fact]
        public void AppendQueuesAJobAndAnswersTheSyntaxAlertOtherwise()
        {
            using (var c = new Client(port))
            {
                Assert.Equal("Job appended to queue with success!", c.Ask(Append));
                // Without C: the request is refused and the queue still holds only J1.
                Assert.StartsWith("The APPEND request syntax is not correct", c.Ask("APPEND:N:J2;F:x.pdf,M:PAPER,LTD:2;!"));
                Assert.Equal(new[] { "J1" }, form.JobsQueueList.Select(j => j.Code));
            }
        }

        [Fact]
        public void GetStatusAnswersTheCmStatusAndTheJobBlocks()
        {
            using (var c = new Client(port))
            {
                c.Ask(Append);
                Assert.Equal("CM STATUS:not cutting\u0017N:J1,STJ:not cutting,FD:0,FTD:2,C:ACME,TS:;" +
                    "F:a.pdf,ST:not cutting,M:PAPER,CT:0,LD:0,LTD:3,TL:0,TE:0,MS:,FS:;F:b.pdf,ST:not cutting,M:PAPER,CT:0,LD:0,LTD:u,TL:0,TE:0,MS:,FS:;\u0017!",
                    c.Ask("GET_STATUS!"));
            }
        }

        [Fact]
        public void JobReportUpdatesTheFileAndACompletedJobIsReportedAndLogged()
        {
            using (var q = new Client(port))
            using (var c = new Client(port))
            {
                // Registers q as the queue window; its answer is READ JOBS.
                q.Ask("QUEUE WINDOW!", "READ JOBS");
                c.Ask(Append);
                // Waits until the server has saved the appended job.
                Assert.True(WaitFor(() => Read(Path.Combine(Home, "Data/JobsQueue.txt")).Contains("F:a.pdf")));
                // JOB REPORT gets no answer, so it is sent without waiting for a reply.
                c.Send("JOB REPORT->F:a.pdf,ST:cutting,LD:1!");
                // the job's status follows its files at the end of the server's round
                Assert.True(WaitFor(() => c.Ask("GET_STATUS!").Contains("CM STATUS:cutting\u0017N:J1,STJ:cutting,FD:0,FTD:2,C:ACME,TS:;F:a.pdf,ST:cutting,M:PAPER,CT:0,LD:1,LTD:3")));
                // Two reports in one send: a.pdf reaches LD 3 of LTD 3 and b.pdf is completed, so
                // both files count as done.
                c.Send("JOB REPORT->F:a.pdf,ST:paused,LD:3!JOB REPORT->F:b.pdf,ST:completed!");
                // The completed job is pushed to the client without a GET_STATUS! request.
                Assert.Contains("N:J1,STJ:completed,FD:2,FTD:2,C:ACME", c.Read("STJ:completed"));
                Assert.True(WaitFor(() => Read(Path.Combine(Home, "Report/Jobs completed.txt")).Contains("JOB CODE:J1\r\nSTATUS:completed, FILES DONE:2")));
                // A completed job leaves the queue once it is logged.
                Assert.Empty(form.JobsQueueList);
            }
        }

        [Fact]
        public void RemoveTakesOutAFileOrAllJobs()
        {
            using (var c = new Client(port))
            {
                c.Ask(Append);
                // Removes only b.pdf from J1.
                Assert.Equal("Files removed with success!", c.Ask("REMOVE:N:J1;F:b.pdf!"));
                var status = c.Ask("GET_STATUS!");
                Assert.Contains("F:a.pdf", status);
                Assert.DoesNotContain("F:b.pdf", status);
                // N:all empties the whole queue, leaving a status with no job blocks.
                Assert.Equal("Files removed with success!", c.Ask("REMOVE:N:all!"));
                Assert.Equal("CM STATUS:not cutting\u0017!", c.Ask("GET_STATUS!"));
            }
        }

        [Fact]
        public void QueueWindowReceivesReadJobsAndTheLanguageChange()
        {
            using (var q = new Client(port))
            using (var c = new Client(port))
            {
                // The queue window's registration is answered with READ JOBS.
                Assert.Contains("READ JOBS", q.Ask("QUEUE WINDOW!", "READ JOBS"));
                // CHANGE LANGUAGE! from another client is forwarded to the queue window.
                c.Send("CHANGE LANGUAGE!");
                Assert.Contains("CHANGE LANGUAGE!", q.Read("CHANGE LANGUAGE!"));
            }
        }

        [Fact]
        public void SaveWritesTheThreeStatusFilesAndErrorsGoToTheServerLog()
        {
            using (var c = new Client(port)) c.Ask(Append);
            // The private click handler is called by reflection on the form's own thread.
            var save = typeof(FormServer).GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            form.Invoke(new Action(() => save.Invoke(form, new object[] { null, EventArgs.Empty })));
            // Each request the server receives is recorded with its full text.
            Assert.Contains("received new append to queue request->" + Append, Read(Path.Combine(Home, "Data/Data received.txt")));
            Assert.Contains("Searching pending client's connect request...", Read(Path.Combine(Home, "Data/Server status.txt")));
            Assert.StartsWith("CM STATUS: not received yet", Read(Path.Combine(Home, "Data/CM status.txt")));
            // the queue window goes away: sending it READ JOBS fails and the error is logged
            using (var q = new Client(port)) q.Ask("QUEUE WINDOW!", "READ JOBS");
            Assert.True(WaitFor(() => Directory.GetFiles(Path.Combine(Home, "Report/AlertLogs/Server"))
                .Any(f => Read(f).Contains("QUEUE SOCKET STATUS ANSWER COULD NOT BE SENT"))));
        }

        [Fact]
        public void AppendRefusesIncompleteJobsAndMergesFilesOfTheSameJob()
        {
            using (var c = new Client(port))
            {
                // Refused for no N, no file, no M, an LTD of 0 and an LTD that is not a number.
                foreach (var bad in new[] { "APPEND:C:ACME;F:x.pdf,M:PAPER,LTD:2;!", "APPEND:N:J2,C:ACME;!", "APPEND:N:J2,C:ACME;F:x.pdf,LTD:2;!",
                                            "APPEND:N:J2,C:ACME;F:x.pdf,M:PAPER,LTD:0;!", "APPEND:N:J2,C:ACME;F:x.pdf,M:PAPER,LTD:two;!" })
                    Assert.StartsWith("The APPEND request syntax is not correct", c.Ask(bad));
                // None of the refused requests left anything in the queue.
                Assert.Equal("CM STATUS:not cutting\u0017!", c.Ask("GET_STATUS!"));
                c.Ask(Append);
                // A second APPEND with the same job code adds its file to the existing job.
                c.Ask("APPEND:N:J1,C:ACME;F:c.pdf,M:PAPER,LTD:1;!");
                Assert.Equal(new[] { "a.pdf", "b.pdf", "c.pdf" }, form.JobsQueueList.Single().Files.Select(f => f.File));
            }
        }

        [Fact]
        public void RemoveOfAMissingFileOrJobAnswersWhatWasNotFound()
        {
            using (var c = new Client(port))
            {
                c.Ask(Append);
                // a.pdf is still removed although z.pdf is not found; only the missing name is
                // reported.
                Assert.Equal("Remove didn't go properly: could not find file F:z.pdf!", c.Ask("REMOVE:N:J1;F:a.pdf,z.pdf!"));
                // An unknown job is reported whether the request names files or all.
                Assert.Equal("Remove didn't go properly: could not find job N:J9!", c.Ask("REMOVE:N:J9;F:a.pdf!"));
                Assert.Equal("Remove didn't go properly: could not find job N:J9!", c.Ask("REMOVE:N:J9;F:all!"));
                Assert.Equal(new[] { "b.pdf" }, form.JobsQueueList.Single().Files.Select(f => f.File));
            }
        }
    }
}
