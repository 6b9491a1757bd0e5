using System.IO;
using System.Threading;

namespace Tests
{
    static class StandIn
    {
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
