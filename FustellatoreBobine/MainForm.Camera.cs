using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using DmtxLib = DmtxReaderLib.DmtxLib;

namespace FustellatoreBobine
{
    public partial class MainForm
    {
        /// <summary>
        /// MARK THRESHOLD VALUE of the advanced settings: a pixel darker than this many tenths of white is
        /// part of a mark.
        /// </summary>
        public int mark_threshold = 4;
        /// <summary>
        /// Last outcome of the QR reading of each camera (the code, "" not read), so each is acted on once.
        /// </summary>
        string[] ultimo_codice_qr = new string[2];
        string ultimo_errore_cam;
        Image img_color_calibration;
        Dictionary<Button, Image> img_btnColorCal = new Dictionary<Button, Image>();

        /// <summary>
        /// The cameras of the plotters (1 primary, 2 secondary) and their preview.
        /// </summary>
        void AvvioCamere()
        {
            this.primaryPlotter.cam.numero = 1;
            this.secondaryPlotter.cam.numero = 2;
            this.timerCam.Start();
        }

        #region PREVIEW
        /// <summary>
        /// Starts the preview worker and, in QR mode with no cut job running, the QR reading of each camera.
        /// </summary>
        private void timerCam_Tick(object sender, EventArgs e)
        {
            if (this.bwCam_stop)
                return;
            if (!this.bwCam.IsBusy)
                this.bwCam.RunWorkerAsync();
            if (this.objSettingsForm.cbQrMode.Checked && !this.bwCutJob.IsBusy)
            {
                if (!this.bwCheckDmtx1.IsBusy)
                    this.bwCheckDmtx1.RunWorkerAsync();
                if (this.double_plotters && !this.bwCheckDmtx2.IsBusy)
                    this.bwCheckDmtx2.RunWorkerAsync();
            }
        }

        // A frame of each selected plotter's camera, off the UI thread; progress 1 or 2 is the camera.
        private void bwCam_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (ClassPlotter plotter in this.selected_plotters.ToArray())
            {
                if (this.bwCam_stop || this.bwCam.CancellationPending)
                    return;
                Bitmap frame = plotter.cam.Frame();
                if (frame != null)
                    this.bwCam.ReportProgress(plotter.cam.numero, frame);
            }
        }

        private void bwCam_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            PictureBox pb = e.ProgressPercentage == 1 ? this.pbCam1 : this.pbCam2;
            Image vecchia = pb.Image;
            pb.Image = (Bitmap)e.UserState;
            if (vecchia != null)
                vecchia.Dispose();
        }

        private void bwCam_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string errore = e.Error == null ? null : "CAMERA ERROR: " + e.Error.GetType().ToString() + "\r\n" + e.Error.Message;
            if (errore != null && errore != this.ultimo_errore_cam)
                WriteLog(errore);
            this.ultimo_errore_cam = errore;
        }
        #endregion

        #region COLOUR CALIBRATION
        private void btnColorCal1_Click(object sender, EventArgs e) { CalibraColore(this.primaryPlotter); }
        private void btnColorCal2_Click(object sender, EventArgs e) { CalibraColore(this.secondaryPlotter); }
        private void btnColorCal1_MouseHover(object sender, EventArgs e) { ImmagineColorCal(this.btnColorCal1, ref this.btnColorCal1_mouse_hover, true); }
        private void btnColorCal1_MouseLeave(object sender, EventArgs e) { ImmagineColorCal(this.btnColorCal1, ref this.btnColorCal1_mouse_hover, false); }
        private void btnColorCal2_MouseHover(object sender, EventArgs e) { ImmagineColorCal(this.btnColorCal2, ref this.btnColorCal2_mouse_hover, true); }
        private void btnColorCal2_MouseLeave(object sender, EventArgs e) { ImmagineColorCal(this.btnColorCal2, ref this.btnColorCal2_mouse_hover, false); }

        /// <summary>
        /// The colour of the plotter's camera preview (the frame's mean colour) becomes its boxes' colour.
        /// </summary>
        void CalibraColore(ClassPlotter f_plotter)
        {
            using (Bitmap frame = f_plotter.cam.Frame())
            {
                if (frame == null)
                {
                    this.lblStatus.Text = GetStringWithPlotterNum(f_plotter, Testo("NO CAMERA FRAME"));
                    return;
                }
                f_plotter.cam.preview_color = ClassCamera.ColoreMedio(frame);
            }
            UpdateTbForeColors();
        }

        // Over the button: the calibration image; off it: the button's own image back.
        void ImmagineColorCal(Button f_btn, ref bool f_hover, bool f_sopra)
        {
            if (f_hover == f_sopra)
                return;
            f_hover = f_sopra;
            if (f_sopra)
            {
                if (this.img_color_calibration == null)
                    this.img_color_calibration = Image.FromFile(this.path_img_color_calibration);
                this.img_btnColorCal[f_btn] = f_btn.BackgroundImage;
                f_btn.BackgroundImage = this.img_color_calibration;
            }
            else
                f_btn.BackgroundImage = this.img_btnColorCal[f_btn];
        }
        #endregion

        /// <summary>
        /// Black-mark mode: the mark in f_plotter's camera frame (4 mm, or 2 mm with cbBlackmarkFilter: the
        /// dark area whose pixels lie within the settings' area limits, looked for in the plotter's check
        /// area), as its offset in mm from the check area's centre, where the layout expects it (X along the
        /// media as the frame's X, Y across as its Y), or null while no mark is in the frame. The mark's size gives the pixels per mm. Called
        /// by the cut workers (bwCut1/2), off the UI thread.
        /// </summary>
        public PointF? CercaBlackmark(ClassPlotter f_plotter)
        {
            SettingsForm s = this.objSettingsForm;
            bool filtro = this.cbBlackmarkFilter.Checked;
            SettingsForm.PlotterSettings area = f_plotter.Settings;
            Rectangle rect = new Rectangle(area.AreaX, area.AreaY, area.AreaWidth, area.AreaHeight);
            int pixel = 0;
            using (Bitmap frame = f_plotter.cam.Frame())
            {
                PointF? centro = frame == null ? null : ClassCamera.CercaMarchio(frame, rect, this.mark_threshold,
                    filtro ? s.min_area_2x2 : s.min_area_4x4, filtro ? s.max_area_2x2 : s.max_area_4x4, out pixel);
                if (centro == null)
                    return null;
                float px_mm = (float)Math.Sqrt(pixel) / (filtro ? 2 : 4);
                return new PointF((centro.Value.X - (rect.X + rect.Width / 2f)) / px_mm, (centro.Value.Y - (rect.Y + rect.Height / 2f)) / px_mm);
            }
        }

        #region QR MODE
        private void bwCheckDmtx1_DoWork(object sender, DoWorkEventArgs e) { LeggiQr(this.primaryPlotter, this.bwCheckDmtx1); }
        private void bwCheckDmtx2_DoWork(object sender, DoWorkEventArgs e) { LeggiQr(this.secondaryPlotter, this.bwCheckDmtx2); }

        /// <summary>
        /// Reads the QR code in the plotter's camera frames, up to BARCODE READ RETRIES frames. A code not
        /// read before opens its file (ApriCodiceQr); not read at all is said once, the frames saved under
        /// Report\Barcode errors\ when SAVE BARCODE ERROR PREVIEW is ON.
        /// </summary>
        void LeggiQr(ClassPlotter f_plotter, BackgroundWorker f_bw)
        {
            string codice = "";
            List<Bitmap> falliti = new List<Bitmap>();
            for (int i = 0; i < Math.Max(1, this.barcode_read_retries) && codice.Length == 0 && !f_bw.CancellationPending; i++)
            {
                Bitmap frame = f_plotter.cam.Frame();
                if (frame != null)
                    codice = DmtxLib.Read(frame).Trim();
                if (codice.Length == 0 && frame != null)
                    falliti.Add(frame);
                else if (frame != null)
                    frame.Dispose();
            }
            int n = f_plotter.cam.numero - 1;
            if (!f_bw.CancellationPending && codice != this.ultimo_codice_qr[n])
            {
                this.ultimo_codice_qr[n] = codice;
                if (codice.Length > 0)
                    this.Invoke(new Action(() => ApriCodiceQr(f_plotter, codice)));
                else
                {
                    this.Invoke(new Action(() => this.lblStatus.Text = GetStringWithPlotterNum(f_plotter, Testo("QR CODE NOT READ"))));
                    if (this.save_barcode_error_preview)
                        SalvaFrameFalliti(f_plotter, falliti);
                }
            }
            falliti.ForEach(f => f.Dispose());
        }

        void SalvaFrameFalliti(ClassPlotter f_plotter, List<Bitmap> f_frames)
        {
            // Image.Save is not reached by MONO_IOMAP: '/' suits both.
            string cartella = (this.path_HOME_REPORT + "Barcode errors\\").Replace('\\', '/');
            Directory.CreateDirectory(cartella);
            for (int i = 0; i < f_frames.Count; i++)
                f_frames[i].Save(cartella + GetStringWithPlotterNum(f_plotter, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + " " + (i + 1) + ".png"), ImageFormat.Png);
        }

        /// <summary>
        /// In QR mode, a code line from the barcode reader opens its file for the selected plotters.
        /// </summary>
        private void serialPortBarcode_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string codice;
            try
            {
                codice = this.serialPortBarcode.ReadLine().Trim();
            }
            catch (TimeoutException)
            {
                return;
            }
            if (codice.Length > 0 && this.objSettingsForm.cbQrMode.Checked)
                this.Invoke(new Action(() => this.selected_plotters.ForEach(p => ApriCodiceQr(p, codice))));
        }

        /// <summary>
        /// Opens &lt;code&gt;.pdf of the barcode folder for the plotter; a code naming no file there is said,
        /// and nothing opens. No file is changed while a cut job runs.
        /// </summary>
        void ApriCodiceQr(ClassPlotter f_plotter, string f_codice)
        {
            if (this.bwCutJob.IsBusy)
                return;
            string path_pdf = Path.Combine(this.objSettingsForm.BarcodeFolder, f_codice + ".pdf");
            if (this.objSettingsForm.BarcodeFolder.Length == 0 || f_codice.IndexOfAny(new char[] { '/', '\\' }) >= 0 || !File.Exists(path_pdf))
            {
                this.lblStatus.Text = GetStringWithPlotterNum(f_plotter, Testo("UNKNOWN CODE: ") + f_codice);
                WriteLog(this.lblStatus.Text);
                return;
            }
            AperturaPDF(f_plotter, false, path_pdf);
        }
        #endregion
    }
}
