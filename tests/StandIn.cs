using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    static class StandIn
    {
        // One UI thread for the tests that show forms themselves: two threads pumping Mono's X11 driver deadlock.
        public static readonly Control Ui = StartUi();

        static Control StartUi()
        {
            Control c = null;
            var ready = new ManualResetEvent(false);
            var t = new Thread(() => { c = new Control(); c.CreateControl(); ready.Set(); Application.Run(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
            return c;
        }

        // f on that thread, with no synchronization context (Mono hands on the caller's, xunit's): the forms' workers
        // report on pool threads, as in the programs under Mono.
        public static T OnUi<T>(Func<T> f) => (T)Ui.Invoke(new Func<T>(() => { SynchronizationContext.SetSynchronizationContext(null); return f(); }));

        // Waits (up to 5 s) until each plotter stand-in started in dir has created its log, i.e. listens.
        public static void Wait(string dir)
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
