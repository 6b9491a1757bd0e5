using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    static class StandIn
    {
        // One UI thread for the tests that show forms themselves: two threads pumping Mono's X11 driver deadlock.
        // Its loop also reads the X events of the CM tests' windows: an error met there must not end the thread.
        public static readonly Control Ui = StartUi();

        static Control StartUi()
        {
            Control c = null;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() => { c = new Control(); c.CreateControl(); ready.Set(); while (true) try { Application.Run(); } catch (Exception) { } }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
            return c;
        }

        // f on that thread, with no synchronization context (Mono hands on the caller's, xunit's): the forms' workers
        // report on pool threads, as in the programs under Mono.
        public static T OnUi<T>(Func<T> f) => (T)Ui.Invoke(new Func<T>(() => { SynchronizationContext.SetSynchronizationContext(null); return f(); }));

        // The text of a file that a form on the UI thread may be writing: shared for writing, so that the form's writer never
        // meets a sharing violation (Mono checks sharing within a process) and opens its error box on the UI thread.
        public static string ReadShared(string path)
        {
            using (var r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                return r.ReadToEnd();
        }

        static readonly string Stubs = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(StandIn).Assembly.Location), "../../../stubs/plotter"));
        static readonly string PlottersSettings = Path.Combine(Path.GetDirectoryName(typeof(StandIn).Assembly.Location), "Data", "Double plotter settings.txt");

        // The plotters of stubs/plotter: a socat pty pair per plotter in dir (cmN the CM's end, plotterN the device's),
        // plotter.py (serial LF20000N) on the ones in answering, and Data\Double plotter settings.txt pointing the CM
        // at cm1 and cm2 (two: both plotters). The processes are added to processes, for the test to stop.
        public static void Plotters(string dir, List<Process> processes, bool two, int pairs, params int[] answering)
        {
            for (int i = 1; i <= pairs; i++)
            {
                processes.Add(Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={dir}/cm{i} pty,raw,echo=0,link={dir}/plotter{i}") { UseShellExecute = false, RedirectStandardError = true }));
                for (int t = 0; t < 50 && !File.Exists($"{dir}/plotter{i}"); t++) Thread.Sleep(100);
                if (Array.IndexOf(answering, i) >= 0)
                    processes.Add(Process.Start(new ProcessStartInfo("python3", $"{Stubs}/plotter.py {dir}/plotter{i} LF20000{i} {dir}/plotter{i}.log") { UseShellExecute = false, RedirectStandardError = true }));
            }
            Wait(dir);
            File.WriteAllText(PlottersSettings, $"_DOUBLE PLOTTERS (ON/OFF): {(two ? "ON" : "OFF")}\r\n_PRIMARY PLOTTER PORT: {dir}/cm1\r\n_SECONDARY PLOTTER PORT: {dir}/cm2\r\n");
        }

        // Waits (up to 5 s) until each plotter stand-in started in dir has created its log, i.e. listens.
        static void Wait(string dir)
        {
            for (int t = 0; t < 50; t++)
            {
                bool ready = true;
                for (int i = 1; i <= 2; i++)
                    if (File.Exists($"{dir}/plotter{i}") && !File.Exists($"{dir}/plotter{i}.log")) ready = false;
                if (ready) return;
                Thread.Sleep(100);
            }
        }
    }
}
