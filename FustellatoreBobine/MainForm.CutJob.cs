using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WW.Cad.Model.Entities;
using WW.Math;

namespace FustellatoreBobine
{
    /// <summary>
    /// The cut job: Start (copy, blank and black-mark modes), Pause/Resume, Cut test and Check force.
    /// Start reads the values on screen, bwProcessingCutJob turns each selected plotter's figures into
    /// plotter commands (stubs/plotter/plotter.py lists them), each plotter cuts through its own worker
    /// (bwCut1 primary, bwCut2 secondary, started by the lever check bwCheckLever1/2) and bwCutJob follows
    /// the job on screen until both end. status_cut: 0 no job, 1 cutting, 2 paused; SerieDiTagli: Start
    /// (false: Cut test).
    /// </summary>
    public partial class MainForm
    {
        // Plotter units per mm (0.025 mm).
        const double PU_MM = 40;

        /// <summary>
        /// What one plotter cuts: the values read on screen at Start and the paths of one layout, in
        /// plotter units without the offsets.
        /// </summary>
        class ParametriTaglio
        {
            public ClassPlotter plotter;
            public int forza, velocita, curve;
            public double off_x, off_y, dist_x, dist_y, rot, avanzamento, step;
            public bool blank, blackmark;
            public List<PointF[]> percorsi;
            public string comandi;
        }

        List<ParametriTaglio> lavori_in_corso;
        // Why the job stopped (null while it goes on) and the status last shown by bwCutJob.
        string motivo_stop, stato_mostrato;

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // While a job runs the button stops it.
            if (this.status_cut != 0)
            {
                this.CancelCutJob = true;
                return;
            }
            AvviaTaglio(true);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            AvviaTaglio(false);
        }

        private void btnPauseResume_Click(object sender, EventArgs e)
        {
            if (this.status_cut == 0)
                return;
            bool pausa = this.status_cut == 1;
            foreach (ParametriTaglio p in this.lavori_in_corso)
            {
                // The pause time is kept apart, so it is not counted as work.
                if (pausa)
                    p.plotter.PdfFile.time_start_pause = Secondi();
                else
                    p.plotter.PdfFile.time_pause += Secondi() - p.plotter.PdfFile.time_start_pause;
            }
            this.status_cut = pausa ? 2 : 1;
            this.btnPauseResume.Text = Testo(pausa ? "Resume" : "Pause");
            foreach (ParametriTaglio p in this.lavori_in_corso)
                InviaJobReport(p.plotter, pausa ? "paused" : "cutting");
        }

        /// <summary>
        /// A 5 mm square at the current force and speed, at the offsets, on each selected plotter.
        /// </summary>
        private void btnCheckForce_Click(object sender, EventArgs e)
        {
            List<ParametriTaglio> lavori = LeggiParametriTaglio(false);
            if (lavori == null)
                return;
            foreach (ParametriTaglio p in lavori)
            {
                p.percorsi = new List<PointF[]> { new PointF[] { new PointF(0, 0), new PointF(200, 0), new PointF(200, 200), new PointF(0, 200), new PointF(0, 0) } };
                try
                {
                    p.plotter.serialPort.Write("FS" + p.forza + ";VS" + p.velocita + ";" + ComandiLayout(p, 0, 0));
                    this.lblStatus.Text = GetStringWithPlotterNum(p.plotter, "CHECK FORCE " + p.forza + " SENT");
                }
                catch (Exception ex)
                {
                    this.lblStatus.Text = GetStringWithPlotterNum(p.plotter, "COULD NOT SEND THE CHECK FORCE");
                    WriteLog(GetStringWithPlotterNum(p.plotter, "CHECK FORCE: " + ex.GetType().ToString() + "\r\n" + ex.Message));
                }
            }
        }

        // Blank mode and black-mark mode exclude each other, as do the 4 mm and 2 mm marks.
        private void cbBlank_CheckedChanged(object sender, EventArgs e)
        {
            this.tbStep.Enabled = this.cbBlank.Checked;
            if (this.cbBlank.Checked)
                this.cbBlackmarkDefault.Checked = this.cbBlackmarkFilter.Checked = false;
        }

        private void cbBlackmarkDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbBlackmarkDefault.Checked)
                this.cbBlackmarkFilter.Checked = this.cbBlank.Checked = false;
            this.tbBlackmarks.Enabled = this.cbBlackmarkDefault.Checked || this.cbBlackmarkFilter.Checked;
        }

        private void cbBlackmarkFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbBlackmarkFilter.Checked)
                this.cbBlackmarkDefault.Checked = this.cbBlank.Checked = false;
            this.tbBlackmarks.Enabled = this.cbBlackmarkDefault.Checked || this.cbBlackmarkFilter.Checked;
        }

        private void cbDeterminedCutsONOFF_CheckedChanged(object sender, EventArgs e)
        {
            this.tbCopies.Enabled = this.cbDeterminedCutsONOFF.Checked;
        }

        #region AVVIO E FINE DEL TAGLIO
        static int Secondi()
        {
            return (int)(DateTime.Now - new DateTime(2000, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// A box's number, with either decimal separator; otherwise a FormatException naming the value.
        /// </summary>
        static double Numero(TextBox f_tb, string f_nome)
        {
            return Numero(f_tb.Text, f_nome);
        }

        static double Numero(string f_testo, string f_nome)
        {
            double valore;
            if (!double.TryParse(f_testo.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out valore))
                throw new FormatException(f_nome + " IS NOT A NUMBER");
            return valore;
        }

        /// <summary>
        /// The values on screen for each selected plotter, or null (said in lblStatus) when a file is not
        /// open or a value is not a number. f_job also reads the job's modes.
        /// </summary>
        List<ParametriTaglio> LeggiParametriTaglio(bool f_job)
        {
            List<ParametriTaglio> lavori = new List<ParametriTaglio>();
            SettingsForm s = this.objSettingsForm;
            try
            {
                foreach (ClassPlotter plotter in this.selected_plotters)
                {
                    ParametriTaglio p = new ParametriTaglio { plotter = plotter };
                    // Each plotter's own force and speed (CaricaSettaggiTaglio writes the box of the plotter on display only).
                    p.forza = this.int_force = (int)Math.Round(Numero(plotter.Force_String, "FORCE"));
                    p.velocita = this.int_speed = (int)Math.Round(Numero(plotter.Speed_String, "SPEED"));
                    p.off_x = Numero(plotter.tb_off_x, "OFFSET X");
                    p.off_y = Numero(plotter.tb_off_y, "OFFSET Y");
                    if (f_job)
                    {
                        if (plotter.PdfFile == null)
                            throw new FormatException("OPEN A FILE FIRST");
                        p.blank = this.cbBlank.Checked;
                        p.blackmark = !p.blank && (this.cbBlackmarkDefault.Checked || this.cbBlackmarkFilter.Checked);
                        // The saved deltas, the blank ones in blank mode.
                        p.off_x += Numero(p.blank ? plotter.tb_blank_delta_x : plotter.tb_delta_x, "DELTA X");
                        p.off_y += Numero(p.blank ? plotter.tb_blank_delta_y : plotter.tb_delta_y, "DELTA Y");
                        if (s.cbEnableDistortionFixer.Checked)
                        {
                            p.dist_x = Numero(plotter.tb_dist_x, "CORRECTION X");
                            p.dist_y = Numero(plotter.tb_dist_y, "CORRECTION Y");
                        }
                        p.rot = Numero(plotter.tb_rot, "ROTATION");
                        p.curve = Math.Max(s.cmbCurveApprox.SelectedIndex, 0);
                        p.step = p.blank ? Numero(this.tbStep, "STEP") : 0;
                        p.avanzamento = p.blackmark ? Numero(this.tbBlackmarks, "BLACK-MARK DISTANCE") : 0;
                        plotter.PdfFile.TagliDaEffettuare = this.cbDeterminedCutsONOFF.Checked ? (int)Numero(this.tbCopies, "COPIES") : 0;
                    }
                    lavori.Add(p);
                }
                this.abilita_overcut = s.cbEnableOvercut.Checked;
                this.overcut_start_int = this.abilita_overcut ? (int)Math.Round(Numero(s.tbOvercutStart, "OVERCUT START") * PU_MM) : 0;
                this.overcut_end_int = this.abilita_overcut ? (int)Math.Round(Numero(s.tbOvercutEnd, "OVERCUT END") * PU_MM) : 0;
            }
            catch (FormatException ex)
            {
                this.lblStatus.Text = ex.Message;
                WriteLog("CUT NOT STARTED: " + ex.Message);
                return null;
            }
            return lavori;
        }

        /// <summary>
        /// Start (f_serie) or Cut test: the values are read, then bwProcessingCutJob prepares the commands.
        /// </summary>
        void AvviaTaglio(bool f_serie)
        {
            List<ParametriTaglio> lavori = LeggiParametriTaglio(true);
            if (lavori == null)
                return;
            this.lavori_in_corso = lavori;
            this.SerieDiTagli = f_serie;
            this.CancelCutJob = false;
            this.motivo_stop = null;
            this.stato_mostrato = null;
            this.status_cut = 1;
            if (f_serie)
            {
                this.LengthCounter = 0;
                foreach (ParametriTaglio p in lavori)
                {
                    ClassPdfProc pdf = p.plotter.PdfFile;
                    pdf.TagliEffettuati = 0;
                    pdf.date_time_start = DateTime.Now.ToString(this.CURRENT_DATE_AND_HOUR_PATTERN);
                    pdf.time_start = Secondi();
                    pdf.time_pause = 0;
                }
                this.lblCuttingCounter.Text = "0";
            }
            AbilitaControlli(false);
            this.bwProcessingCutJob.RunWorkerAsync(lavori);
        }

        /// <summary>
        /// During a job only Stop (the Start button) and Pause/Resume are usable; Open, the settings,
        /// Cut test, Check force, the offset buttons and the media moves come back at its end.
        /// </summary>
        void AbilitaControlli(bool f_abilita)
        {
            this.btnOpen.Enabled = this.btnOpenLastJob.Enabled = this.btnTest.Enabled = this.btnCheckForce.Enabled = f_abilita;
            this.btnOffsetXPlus.Enabled = this.btnOffsetXMinus.Enabled = this.btnOffsetYPlus.Enabled = this.btnOffsetYMinus.Enabled = this.tabMoveMedia.Enabled = f_abilita;
            this.settingsToolStripMenuItem.Enabled = this.tabPlotterSelector.Enabled = f_abilita;
            this.btnPrint.Enabled = f_abilita || this.SerieDiTagli;
            this.btnPrint.Text = f_abilita ? (this.Start_String ?? "Start") : Testo("Stop");
            this.btnPauseResume.Enabled = !f_abilita && this.SerieDiTagli;
            this.btnPauseResume.Text = Testo("Pause");
        }

        /// <summary>
        /// End of the job: times, cut settings saved, JOB REPORT, the report file of a Start under Report\.
        /// </summary>
        void FineTaglio()
        {
            bool completato = !this.CancelCutJob;
            int tagli = 0;
            foreach (ParametriTaglio p in this.lavori_in_corso)
            {
                ClassPdfProc pdf = p.plotter.PdfFile;
                if (this.status_cut == 2)
                    pdf.time_pause += Secondi() - pdf.time_start_pause;
                pdf.time_elapsed = Secondi() - pdf.time_start - pdf.time_pause;
                pdf.time_hours = pdf.time_elapsed / 3600;
                pdf.time_minutes = pdf.time_elapsed / 60 % 60;
                pdf.time_seconds = pdf.time_elapsed % 60;
                // A job without copies set ends only when stopped.
                bool finito = pdf.TagliDaEffettuare > 0 && pdf.TagliEffettuati >= pdf.TagliDaEffettuare;
                completato &= !this.SerieDiTagli || finito;
                // A job the secondary plotter has finished can be taken over by the primary (TryImportSecondaryFinishedJob).
                if (this.SerieDiTagli && finito && p.plotter == this.secondaryPlotter)
                    this.secondary_plotter_finished_jobs.Add(pdf);
                tagli += pdf.TagliEffettuati;
                try
                {
                    SalvaSettaggiTaglio(p.plotter);
                }
                catch (Exception e)
                {
                    WriteLog(GetStringWithPlotterNum(p.plotter, "COULD NOT SAVE THE CUT SETTINGS: " + e.GetType().ToString() + "\r\n" + e.Message));
                }
            }
            if (!completato && this.motivo_stop == null)
                this.motivo_stop = MotivoStop() ?? "JOB STOPPED";
            this.status_cut = 0;
            foreach (ParametriTaglio p in this.lavori_in_corso)
                InviaJobReport(p.plotter, completato && this.SerieDiTagli ? "completed" : "not cutting");
            if (this.SerieDiTagli)
            {
                this.lblCuttingCounter.Text = tagli.ToString();
                ScriviReport(completato ? "COMPLETED" : this.motivo_stop);
            }
            this.lblStatus.Text = this.motivo_stop ?? (this.SerieDiTagli ? Testo("JOB COMPLETED: ") + tagli + Testo(" LAYOUTS") : Testo("CUT TEST DONE"));
            WriteLog(this.lblStatus.Text);
            AbilitaControlli(true);
        }

        void ScriviReport(string f_esito)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ParametriTaglio p in this.lavori_in_corso)
            {
                ClassPdfProc pdf = p.plotter.PdfFile;
                sb.AppendLine(GetStringWithPlotterNum(p.plotter, "FILE: " + pdf.path_PDF));
                sb.AppendLine("START: " + pdf.date_time_start);
                sb.AppendLine(string.Format("ELAPSED TIME: {0}:{1:00}:{2:00}", pdf.time_hours, pdf.time_minutes, pdf.time_seconds));
                sb.AppendLine("PAUSE (s): " + pdf.time_pause);
                sb.AppendLine("CUTS: " + pdf.TagliEffettuati);
                sb.AppendLine("CUT TESTS: " + pdf.CutTestEffettuati);
            }
            sb.AppendLine("MEDIA (mm): " + this.LengthCounter);
            sb.AppendLine("END: " + f_esito);
            try
            {
                Directory.CreateDirectory(this.path_HOME_REPORT);
                File.WriteAllText(this.path_HOME_REPORT + "Report " + this.lavori_in_corso[0].plotter.PdfFile.safe_name_no_extention + " " + DateTime.Now.ToString(this.CURRENT_DATE_PATTERN + " HH-mm-ss") + ".txt", sb.ToString());
                this.reportToolStripMenuItem.Enabled = true;
            }
            catch (Exception e)
            {
                WriteLog("COULD NOT WRITE THE JOB REPORT: " + e.GetType().ToString() + "\r\n" + e.Message);
            }
        }
        #endregion

        #region PREPARAZIONE DEI COMANDI
        private void bwProcessingCutJob_DoWork(object sender, DoWorkEventArgs e)
        {
            List<ParametriTaglio> lavori = (List<ParametriTaglio>)e.Argument;
            for (int i = 0; i < lavori.Count; i++)
            {
                this.plotter_processing_cut_job = lavori[i].plotter;
                this.bwProcessingCutJob.ReportProgress(100 * i / lavori.Count, lavori[i].plotter);
                PreparaTaglio(lavori[i]);
            }
        }

        private void bwProcessingCutJob_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ClassPlotter plotter = (ClassPlotter)e.UserState;
            this.lblStatus.Text = GetStringWithPlotterNum(plotter, "PROCESSING " + plotter.PdfFile.nome_senza_percorso + "...");
        }

        /// <summary>
        /// Each plotter cuts once its media lever is down: bwCheckLever1/2 start bwCut1/2 with its values.
        /// </summary>
        private void bwProcessingCutJob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.motivo_stop = "COULD NOT PROCESS THE FILE";
                WriteLog(this.motivo_stop + ": " + e.Error.GetType().ToString() + "\r\n" + e.Error.Message);
                FineTaglio();
                return;
            }
            foreach (ParametriTaglio p in this.lavori_in_corso)
                (p.plotter == this.primaryPlotter ? this.bwCheckLever1 : this.bwCheckLever2).RunWorkerAsync(p);
            this.bwCutJob.RunWorkerAsync();
        }

        /// <summary>
        /// The figures of the plotter's file in whole plotter units: distortion fix (the correction boxes make
        /// the layout that much longer and wider), rotation about the layout's centre, circles as
        /// cmbCurveApprox says, overcut; then the commands of one layout, kept in pathHPGL.
        /// </summary>
        void PreparaTaglio(ParametriTaglio p)
        {
            ClassPdfProc pdf = p.plotter.PdfFile;
            List<DxfEntity> figure = new List<DxfEntity>();
            foreach (DxfEntity f in pdf.GetFigures(pdf.path_DXF))
            {
                if (f.EntityType == "CIRCLE")
                {
                    DxfCircle c = (DxfCircle)f;
                    figure.Add(new DxfCircle { Center = new Point2D(Math.Round(c.Center.X * PU_MM), Math.Round(c.Center.Y * PU_MM)), Radius = c.Radius * PU_MM });
                }
                else
                {
                    DxfPolyline2D pl = new DxfPolyline2D();
                    foreach (DxfVertex2D v in ((DxfPolyline2D)f).Vertices)
                        pl.Vertices.Add(Math.Round(v.X * PU_MM), Math.Round(v.Y * PU_MM));
                    figure.Add(pl);
                }
            }
            pdf.SetDistortionFix(figure, (int)Math.Round(p.dist_x * PU_MM), (int)Math.Round(p.dist_y * PU_MM));
            double fx = pdf.grafica_lunghezza > 0 ? (double)pdf.grafica_lunghezza_misurata / pdf.grafica_lunghezza : 1;
            double fy = pdf.grafica_larghezza > 0 ? (double)pdf.grafica_larghezza_misurata / pdf.grafica_larghezza : 1;
            this.rot_x = pdf.grafica_punto_piu_sx + pdf.grafica_lunghezza_misurata / 2;
            this.rot_y = pdf.grafica_punto_piu_basso + pdf.grafica_larghezza_misurata / 2;
            double cos = Math.Cos(p.rot * Math.PI / 180), sin = Math.Sin(p.rot * Math.PI / 180);

            p.percorsi = new List<PointF[]>();
            foreach (DxfEntity f in figure)
            {
                List<PointF> punti = new List<PointF>();
                if (f.EntityType == "CIRCLE")
                {
                    // From the rightmost point, clockwise, back to it: 16, 32, 64 or 128 sides.
                    DxfCircle c = (DxfCircle)f;
                    int lati = 16 << p.curve;
                    for (int i = 0; i <= lati; i++)
                        punti.Add(new PointF((float)(c.Center.X + c.Radius * Math.Cos(-2 * Math.PI * i / lati)), (float)(c.Center.Y + c.Radius * Math.Sin(-2 * Math.PI * i / lati))));
                }
                else
                {
                    foreach (DxfVertex2D v in ((DxfPolyline2D)f).Vertices)
                        punti.Add(new PointF((float)v.X, (float)v.Y));
                }
                for (int i = 0; i < punti.Count; i++)
                {
                    double x = pdf.grafica_punto_piu_sx + (punti[i].X - pdf.grafica_punto_piu_sx) * fx - this.rot_x;
                    double y = pdf.grafica_punto_piu_basso + (punti[i].Y - pdf.grafica_punto_piu_basso) * fy - this.rot_y;
                    punti[i] = new PointF((float)(this.rot_x + x * cos - y * sin), (float)(this.rot_y + x * sin + y * cos));
                }
                if (this.abilita_overcut)
                    punti = Overcut(punti);
                p.percorsi.Add(punti.ToArray());
            }
            // The media moves by the layout's length, plus the step in blank mode, or by the distance
            // between the marks in black-mark mode.
            if (!p.blackmark)
                p.avanzamento = pdf.grafica_lunghezza_misurata / PU_MM + p.step;
            p.comandi = ComandiLayout(p, 0, 0);
            if (string.IsNullOrEmpty(pdf.pathHPGL))
                pdf.pathHPGL = this.path_HOME_DATA + pdf.safe_name_no_extention + ".hpgl";
            File.WriteAllText(pdf.pathHPGL, "FS" + p.forza + ";VS" + p.velocita + ";" + p.comandi);
        }

        /// <summary>
        /// A closed path (last point on the first) starts overcut_start_int back on its last side and
        /// goes on overcut_end_int past its start on its first side.
        /// </summary>
        List<PointF> Overcut(List<PointF> f_punti)
        {
            int n = f_punti.Count;
            if (n < 3 || f_punti[0] != f_punti[n - 1])
                return f_punti;
            List<PointF> rtrn = new List<PointF>();
            if (this.overcut_start_int > 0)
                rtrn.Add(PuntoVerso(f_punti[0], f_punti[n - 2], this.overcut_start_int));
            rtrn.AddRange(f_punti);
            if (this.overcut_end_int > 0)
                rtrn.Add(PuntoVerso(f_punti[0], f_punti[1], this.overcut_end_int));
            return rtrn;
        }

        // The point f_dist from f_da towards f_a, at most f_a.
        static PointF PuntoVerso(PointF f_da, PointF f_a, double f_dist)
        {
            double l = Math.Sqrt(Math.Pow(f_a.X - f_da.X, 2) + Math.Pow(f_a.Y - f_da.Y, 2));
            if (l == 0)
                return f_da;
            double k = Math.Min(f_dist, l) / l;
            return new PointF((float)(f_da.X + (f_a.X - f_da.X) * k), (float)(f_da.Y + (f_a.Y - f_da.Y) * k));
        }

        /// <summary>
        /// One layout: each path as a knife-up move to its start and a cut through its points, at the
        /// plotter's offsets plus f_shift_x/y mm (the black mark's place); the knife goes up and home at the end.
        /// </summary>
        string ComandiLayout(ParametriTaglio p, double f_shift_x, double f_shift_y)
        {
            double ox = (p.off_x + f_shift_x) * PU_MM, oy = (p.off_y + f_shift_y) * PU_MM;
            StringBuilder sb = new StringBuilder();
            foreach (PointF[] percorso in p.percorsi)
            {
                if (percorso.Length < 2)
                    continue;
                for (int i = 0; i < percorso.Length; i++)
                {
                    sb.Append(i == 0 ? "PU" : i == 1 ? ";PD" : ",");
                    sb.Append(Math.Round(percorso[i].X + ox) + "," + Math.Round(percorso[i].Y + oy));
                }
                sb.Append(";");
            }
            return sb.Append("PU0,0;").ToString();
        }
        #endregion

        #region TAGLIO SUI PLOTTER
        /// <summary>
        /// The job goes on unless stopped: by the operator, or for missing paper, a dancer alarm, a printer stop.
        /// </summary>
        string MotivoStop()
        {
            if (this.motivo_stop != null)
                return this.motivo_stop;
            if (this.CancelCutJob)
                return Testo("JOB STOPPED BY THE OPERATOR");
            if (this.paper_missing)
                return Testo("JOB STOPPED: PAPER MISSING");
            if (this.dancer_alarm)
                return Testo("JOB STOPPED: DANCER ALARM");
            if (this.printer_issues)
                return Testo("JOB STOPPED: PRINTER STOPPED");
            return null;
        }

        void FermaTaglio(string f_motivo)
        {
            if (this.motivo_stop == null)
                this.motivo_stop = f_motivo;
            this.CancelCutJob = true;
        }

        /// <summary>
        /// One plotter's layouts, one after the other: pause and stop checked before each, the black
        /// mark found in black-mark mode, the media moved between layouts. A cut test is one layout.
        /// </summary>
        void TaglioPlotter(ParametriTaglio p)
        {
            ClassPdfProc pdf = p.plotter.PdfFile;
            SerialPort port = p.plotter.serialPort;
            port.Write("FS" + p.forza + ";VS" + p.velocita + ";AS" + this.cut_acc + ";");
            while (true)
            {
                while (this.status_cut == 2 && !this.CancelCutJob)
                    Thread.Sleep(100);
                string motivo = MotivoStop();
                if (motivo != null)
                {
                    FermaTaglio(motivo);
                    return;
                }
                string comandi = p.comandi;
                if (p.blackmark)
                {
                    PointF? mark = CercaBlackmark(p.plotter);
                    for (int i = 0; i < 10 && mark == null && !this.CancelCutJob; i++)
                    {
                        Thread.Sleep(200);
                        mark = CercaBlackmark(p.plotter);
                    }
                    if (mark == null)
                    {
                        FermaTaglio(GetStringWithPlotterNum(p.plotter, Testo("JOB STOPPED: BLACK MARK NOT FOUND")));
                        return;
                    }
                    comandi = ComandiLayout(p, mark.Value.X, mark.Value.Y);
                }
                port.Write(comandi);
                Thread.Sleep(this.cut_delay);
                if (!this.SerieDiTagli)
                {
                    pdf.CutTestEffettuati++;
                    return;
                }
                pdf.TagliEffettuati++;
                if (pdf.TagliDaEffettuare > 0 && pdf.TagliEffettuati >= pdf.TagliDaEffettuare)
                    return;
                port.Write("FW" + p.avanzamento.ToString("0.##", CultureInfo.InvariantCulture) + ";");
                Interlocked.Add(ref this.LengthCounter, (int)Math.Round(p.avanzamento));
            }
        }

        private void bwCut1_DoWork(object sender, DoWorkEventArgs e) { TaglioPlotter((ParametriTaglio)e.Argument); }
        private void bwCut2_DoWork(object sender, DoWorkEventArgs e) { TaglioPlotter((ParametriTaglio)e.Argument); }
        private void bwCut1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { ErroreTaglio(this.primaryPlotter, e); }
        private void bwCut2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { ErroreTaglio(this.secondaryPlotter, e); }

        void ErroreTaglio(ClassPlotter f_plotter, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
                return;
            FermaTaglio(GetStringWithPlotterNum(f_plotter, "JOB STOPPED: COULD NOT SEND TO THE PLOTTER"));
            WriteLog(GetStringWithPlotterNum(f_plotter, "CUT ERROR: " + e.Error.GetType().ToString() + "\r\n" + e.Error.Message));
        }

        bool PlotterAlLavoro()
        {
            return this.bwCheckLever1.IsBusy || this.bwCut1.IsBusy || this.bwCheckLever2.IsBusy || this.bwCut2.IsBusy;
        }

        /// <summary>
        /// Follows the job on screen until no plotter works (checked twice: a lever check hands over to
        /// its cut worker on the UI thread).
        /// </summary>
        private void bwCutJob_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {
                do
                {
                    Thread.Sleep(200);
                    this.bwCutJob.ReportProgress(0);
                }
                while (PlotterAlLavoro());
                Thread.Sleep(300);
            }
            while (PlotterAlLavoro());
        }

        private void bwCutJob_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int tagli = 0, da_fare = 0;
            foreach (ParametriTaglio p in this.lavori_in_corso)
            {
                tagli += p.plotter.PdfFile.TagliEffettuati;
                da_fare += p.plotter.PdfFile.TagliDaEffettuare;
            }
            string copie = da_fare > 0 ? "/" + da_fare : "";
            string stato = this.motivo_stop ?? (this.status_cut == 2 ? Testo("PAUSED") : (this.SerieDiTagli ? Testo("CUTTING ") : Testo("CUT TEST ")) + this.lavori_in_corso[0].plotter.PdfFile.nome_senza_percorso + (this.SerieDiTagli ? ": " + tagli + copie : ""));
            if (this.SerieDiTagli && this.lblCuttingCounter.Text != tagli.ToString())
            {
                this.lblCuttingCounter.Text = tagli.ToString();
                foreach (ParametriTaglio p in this.lavori_in_corso)
                    InviaJobReport(p.plotter, this.status_cut == 2 ? "paused" : "cutting");
            }
            // Only a change is shown, so the lever check's messages stay until the job moves on.
            if (stato != this.stato_mostrato)
                this.lblStatus.Text = this.stato_mostrato = stato;
        }

        private void bwCutJob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FineTaglio();
        }
        #endregion

        /// <summary>
        /// JOB REPORT of f_plotter's file to the server, f_stato "cutting", "paused", "not cutting" or
        /// "completed", from its PdfFile counters (LTD "u": no copies set, unlimited), while connected.
        /// </summary>
        public void InviaJobReport(ClassPlotter f_plotter, string f_stato)
        {
            ClassPdfProc pdf = f_plotter.PdfFile;
            if (!this.virgo_connesso_a_server || pdf == null)
                return;
            // Seconds of work: while the job runs, up to now without its pauses; at the end, time_elapsed.
            int tempo = this.status_cut == 0 ? pdf.time_elapsed : Secondi() - pdf.time_start - pdf.time_pause - (this.status_cut == 2 ? Secondi() - pdf.time_start_pause : 0);
            string copie = pdf.TagliDaEffettuare > 0 ? pdf.TagliDaEffettuare.ToString() : "u";
            string etichette = pdf.TagliDaEffettuare > 0 ? (pdf.TagliDaEffettuare * pdf.numero_figure).ToString() : "";
            try
            {
                this.clientSocket.Send(this.ascii_enc.GetBytes("JOB REPORT->F:" + pdf.nome_senza_percorso + ",ST:" + f_stato + ",M:,CT:" + pdf.CutTestEffettuati + ",LD:" + pdf.TagliEffettuati +
                    ",LTD:" + copie + ",TL:" + etichette + ",TE:" + tempo + ",MS:" + this.int_speed + ",FS:" + pdf.date_time_start + "!"));
            }
            catch (Exception e)
            {
                WriteLog(GetStringWithPlotterNum(f_plotter, "COULD NOT SEND THE JOB REPORT: " + e.GetType().ToString() + "\r\n" + e.Message));
            }
        }
    }
}
