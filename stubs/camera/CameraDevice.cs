// Stands for the camera device of each plotter (the USB camera and its capture driver): it serves the
// camera's current frame as a Bitmap. The frames are image files in a folder named by the setting
// "_FRAMES FOLDER: <path>" of Data\Camera stand-in.txt beside this library (spaces as '%', a relative
// path from the Data folder; without the file: Data\Camera frames). Camera N serves the files named
// camN*.png/.bmp/.jpg there, in name order, one per frame and round again; none: no frame (null).
// Frames come at most every 40 ms, as from a 25 fps camera.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;

namespace CameraStandIn
{
    public class CameraDevice
    {
        const int PeriodoMs = 40;
        readonly int numero;
        int prossimo;
        DateTime ultimo = DateTime.MinValue;

        public CameraDevice(int f_numero)
        {
            numero = f_numero;
        }

        public static string Cartella()
        {
            string data = Path.Combine(Path.GetDirectoryName(typeof(CameraDevice).Assembly.Location), "Data");
            string settings = Path.Combine(data, "Camera stand-in.txt");
            string cartella = "Camera frames";
            if (File.Exists(settings))
                foreach (string riga in File.ReadAllLines(settings).Where(r => r.Contains("FRAMES FOLDER")))
                    cartella = riga.Substring(riga.IndexOf(':') + 1).Trim().Replace("%", " ").Replace('\\', '/');
            return Path.Combine(data, cartella);
        }

        /// <summary>The next frame (a new Bitmap, the caller's), or null when the folder holds none for this camera.</summary>
        public Bitmap GetFrame()
        {
            TimeSpan attesa = ultimo.AddMilliseconds(PeriodoMs) - DateTime.Now;
            if (attesa > TimeSpan.Zero)
                Thread.Sleep(attesa);
            ultimo = DateTime.Now;
            string cartella = Cartella();
            if (!Directory.Exists(cartella))
                return null;
            string[] files = Directory.GetFiles(cartella, "cam" + numero + "*")
                .Where(f => new[] { ".png", ".bmp", ".jpg" }.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            if (files.Length == 0)
                return null;
            string file = files[prossimo++ % files.Length];
            try
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(file)))
                using (Image img = Image.FromStream(ms))
                    return new Bitmap(img);
            }
            catch (Exception e) when (e is IOException || e is ArgumentException)
            {
                return null; // a file being written: no frame this time
            }
        }
    }
}
