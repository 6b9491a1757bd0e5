using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using CameraDevice = CameraStandIn.CameraDevice;

namespace FustellatoreBobine
{
    /// <summary>
    /// The camera of one plotter. preview_color is Color.Empty while no colour is calibrated.
    /// numero: 1 the primary plotter's camera, 2 the secondary's.
    /// </summary>
    public class ClassCamera
    {
        public Color preview_color = Color.Empty;
        public int numero = 1;
        CameraDevice dispositivo;

        /// <summary>
        /// The camera's current frame (a new Bitmap, the caller's to dispose), or null while it gives none.
        /// The workers share the device, one frame at a time.
        /// </summary>
        public Bitmap Frame()
        {
            lock (this)
            {
                if (this.dispositivo == null)
                    this.dispositivo = new CameraDevice(this.numero);
                return this.dispositivo.GetFrame();
            }
        }

        // The pixels of f_area as 0xAARRGGBB.
        static int[] Pixel(Bitmap f_frame, Rectangle f_area)
        {
            BitmapData dati = f_frame.LockBits(f_area, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] pixel = new int[f_area.Width * f_area.Height];
            for (int y = 0; y < f_area.Height; y++)
                Marshal.Copy(dati.Scan0 + y * dati.Stride, pixel, y * f_area.Width, f_area.Width);
            f_frame.UnlockBits(dati);
            return pixel;
        }

        /// <summary>
        /// The mean colour of the frame: the colour of the preview.
        /// </summary>
        public static Color ColoreMedio(Bitmap f_frame)
        {
            long r = 0, g = 0, b = 0;
            int[] pixel = Pixel(f_frame, new Rectangle(0, 0, f_frame.Width, f_frame.Height));
            foreach (int p in pixel)
            {
                r += (p >> 16) & 0xFF;
                g += (p >> 8) & 0xFF;
                b += p & 0xFF;
            }
            return Color.FromArgb((int)(r / pixel.Length), (int)(g / pixel.Length), (int)(b / pixel.Length));
        }

        /// <summary>
        /// The mark in f_area of the frame: a dark area (pixels whose brightness is below f_soglia tenths of
        /// white, joined side by side) of f_min to f_max pixels. Returns its centre in frame pixels and its
        /// pixels in f_pixel, or null (f_pixel 0) when no dark area has that size.
        /// </summary>
        public static PointF? CercaMarchio(Bitmap f_frame, Rectangle f_area, int f_soglia, int f_min, int f_max, out int f_pixel)
        {
            f_pixel = 0;
            f_area.Intersect(new Rectangle(0, 0, f_frame.Width, f_frame.Height));
            if (f_area.Width <= 0 || f_area.Height <= 0)
                return null;
            int w = f_area.Width, h = f_area.Height;
            int[] pixel = Pixel(f_frame, f_area);
            bool[] scuro = new bool[pixel.Length];
            for (int i = 0; i < pixel.Length; i++)
                scuro[i] = 0.299 * ((pixel[i] >> 16) & 0xFF) + 0.587 * ((pixel[i] >> 8) & 0xFF) + 0.114 * (pixel[i] & 0xFF) < f_soglia * 25.5;
            Stack<int> pila = new Stack<int>();
            for (int i = 0; i < scuro.Length; i++)
            {
                if (!scuro[i])
                    continue;
                // One dark area: its pixels are counted and taken out of the mask.
                long somma_x = 0, somma_y = 0;
                int n = 0;
                scuro[i] = false;
                pila.Push(i);
                while (pila.Count > 0)
                {
                    int j = pila.Pop(), x = j % w, y = j / w;
                    n++;
                    somma_x += x;
                    somma_y += y;
                    foreach (int k in new int[] { x > 0 ? j - 1 : -1, x < w - 1 ? j + 1 : -1, y > 0 ? j - w : -1, y < h - 1 ? j + w : -1 })
                    {
                        if (k >= 0 && scuro[k])
                        {
                            scuro[k] = false;
                            pila.Push(k);
                        }
                    }
                }
                if (n >= f_min && n <= f_max)
                {
                    f_pixel = n;
                    return new PointF(f_area.X + (float)somma_x / n + 0.5f, f_area.Y + (float)somma_y / n + 0.5f);
                }
            }
            return null;
        }
    }
}
