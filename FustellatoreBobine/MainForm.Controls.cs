using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    /// <summary>
    /// The controls around the cut job: offsets, media moves, Init cutter, force/speed boxes, plotter
    /// selection, lever checks and the data the plotters send. Plotter commands as the plotter
    /// stand-in (stubs/plotter/plotter.py) lists them.
    /// </summary>
    public partial class MainForm
    {
        #region OFFSET
        /// <summary>
        /// Changes the offset box of the plotter shown by f_passo mm, written with the CM's decimal separator.
        /// The plotter shown is the one CaricaSettaggiTaglio shows: the only one selected, else the secondary.
        /// </summary>
        void CambiaOffset(bool f_asse_x, double f_passo)
        {
            ClassPlotter plotter = this.selected_plotters.Count == 1 ? this.selected_plotters[0] : this.secondaryPlotter;
            TextBox tb = f_asse_x ? plotter.tb_off_x : plotter.tb_off_y;
            double valore;
            double.TryParse(tb.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out valore);
            string testo = Math.Round(valore + f_passo, 2).ToString(CultureInfo.InvariantCulture);
            tb.Text = this.numeri_decimali_con_virgola ? testo.Replace(".", ",") : testo;
        }

        private void btnOffsetXPlus_Click(object sender, EventArgs e) { CambiaOffset(true, 0.1); }
        private void btnOffsetXMinus_Click(object sender, EventArgs e) { CambiaOffset(true, -0.1); }
        private void btnOffsetYPlus_Click(object sender, EventArgs e) { CambiaOffset(false, 0.1); }
        private void btnOffsetYMinus_Click(object sender, EventArgs e) { CambiaOffset(false, -0.1); }

        /// <summary>
        /// The enabled or disabled image of a button (interface\Enabled or interface\Disabled); the old one is freed.
        /// </summary>
        Image ImmagineBottone(Button f_bottone, Image f_vecchia, string f_path_enabled, string f_path_disabled)
        {
            Image img = Image.FromFile(f_bottone.Enabled ? f_path_enabled : f_path_disabled);
            f_bottone.BackgroundImage = img;
            if (f_vecchia != null)
                f_vecchia.Dispose();
            return img;
        }

        private void btnOffsetXPlus_EnabledChanged(object sender, EventArgs e) { x_plus = ImmagineBottone(btnOffsetXPlus, x_plus, path_Enabled_btnOffsetXPlus, path_Disabled_btnOffsetXPlus); }
        private void btnOffsetXMinus_EnabledChanged(object sender, EventArgs e) { x_minus = ImmagineBottone(btnOffsetXMinus, x_minus, path_Enabled_btnOffsetXMinus, path_Disabled_btnOffsetXMinus); }
        private void btnOffsetYPlus_EnabledChanged(object sender, EventArgs e) { y_plus = ImmagineBottone(btnOffsetYPlus, y_plus, path_Enabled_btnOffsetYPlus, path_Disabled_btnOffsetYPlus); }
        private void btnOffsetYMinus_EnabledChanged(object sender, EventArgs e) { y_minus = ImmagineBottone(btnOffsetYMinus, y_minus, path_Enabled_btnOffsetYMinus, path_Disabled_btnOffsetYMinus); }

        private void tabMoveMedia_EnabledChanged(object sender, EventArgs e)
        {
            img_fastforward = ImmagineBottone(btnFastForwardMedia, img_fastforward, path_Enabled_btnFastForwardMedia, path_Disabled_btnFastForwardMedia);
            img_forward = ImmagineBottone(btnForwardMedia, img_forward, path_Enabled_btnForwardMedia, path_Disabled_btnForwardMedia);
            img_stop = ImmagineBottone(btnStopMedia, img_stop, path_Enabled_btnStopMedia, path_Disabled_btnStopMedia);
            img_backward = ImmagineBottone(btnBackwardMedia, img_backward, path_Enabled_btnBackwardMedia, path_Disabled_btnBackwardMedia);
            img_fastbackward = ImmagineBottone(btnFastBackwardMedia, img_fastbackward, path_Enabled_btnFastBackwardMedia, path_Disabled_btnFastBackwardMedia);
        }
        #endregion

        #region COMANDI AL PLOTTER
        /// <summary>
        /// Sends a command to each selected plotter; a port that cannot be written is logged.
        /// </summary>
        void InviaComando(string f_comando)
        {
            foreach (ClassPlotter plotter in this.selected_plotters)
            {
                try
                {
                    plotter.serialPort.Write(f_comando);
                }
                catch (Exception e)
                {
                    WriteLog(GetStringWithPlotterNum(plotter, "COULD NOT SEND " + f_comando + " ON " + plotter.serialPort.PortName + ": " + e.GetType().ToString() + "\r\n" + e.Message));
                }
            }
        }

        // Fast: the media runs until Stop; otherwise a move of 10 mm.
        private void btnFastForwardMedia_Click(object sender, EventArgs e) { InviaComando("FF;"); }
        private void btnForwardMedia_Click(object sender, EventArgs e) { InviaComando("FW10;"); }
        private void btnStopMedia_Click(object sender, EventArgs e) { InviaComando("ST;"); }
        private void btnBackwardMedia_Click(object sender, EventArgs e) { InviaComando("BW10;"); }
        private void btnFastBackwardMedia_Click(object sender, EventArgs e) { InviaComando("FB;"); }
        private void initCutterToolStripMenuItem_Click(object sender, EventArgs e) { InviaComando("IN;"); }
        // Hidden debug controls: textBox1's text as a raw command; numericUpDown1 sets the camera shift step.
        private void button1_Click(object sender, EventArgs e) { InviaComando(textBox1.Text); }
        private void numericUpDown1_ValueChanged(object sender, EventArgs e) { this.cam_shift_step = (int)numericUpDown1.Value; }
        #endregion

        #region FORZA E VELOCITA
        // Each box keeps its plotter's value; with force and speed locked the other plotter's box follows.
        private void tbForce1_TextChanged(object sender, EventArgs e) { primaryPlotter.Force_String = tbForce1.Text; SeguiBloccato(tbForce1, tbForce2); }
        private void tbSpeed1_TextChanged(object sender, EventArgs e) { primaryPlotter.Speed_String = tbSpeed1.Text; SeguiBloccato(tbSpeed1, tbSpeed2); }
        private void tbForce2_TextChanged(object sender, EventArgs e) { secondaryPlotter.Force_String = tbForce2.Text; SeguiBloccato(tbForce2, tbForce1); }
        private void tbSpeed2_TextChanged(object sender, EventArgs e) { secondaryPlotter.Speed_String = tbSpeed2.Text; SeguiBloccato(tbSpeed2, tbSpeed1); }

        void SeguiBloccato(TextBox f_da, TextBox f_a)
        {
            if (this.double_plotters && this.cbLockForceSpeed.Checked && f_a.Text != f_da.Text)
                f_a.Text = f_da.Text;
            UpdateTbForeColors();
        }

        private void cbLockForceSpeed_CheckedChanged(object sender, EventArgs e)
        {
            SeguiBloccato(tbForce1, tbForce2);
            SeguiBloccato(tbSpeed1, tbSpeed2);
        }
        #endregion

        #region SELEZIONE PLOTTER
        // A click on a plotter's panel acts as a click on its button.
        private void tabPrimaryPlotter_Click(object sender, EventArgs e) { if (cbPrimaryPlotter.Enabled) cbPrimaryPlotter.Checked = !cbPrimaryPlotter.Checked; }
        private void tabSecondaryPlotter_Click(object sender, EventArgs e) { if (cbSecondaryPlotter.Enabled) cbSecondaryPlotter.Checked = !cbSecondaryPlotter.Checked; }
        private void cbPrimaryPlotter_CheckedChanged(object sender, EventArgs e) { CambiaSelezione(cbPrimaryPlotter, cbSecondaryPlotter); }
        private void cbSecondaryPlotter_CheckedChanged(object sender, EventArgs e) { CambiaSelezione(cbSecondaryPlotter, cbPrimaryPlotter); }
        private void cbPrimaryPlotter_EnabledChanged(object sender, EventArgs e) { tabPrimaryPlotter.BackColor = cbPrimaryPlotter.Enabled ? SystemColors.ControlLight : SystemColors.Control; }
        private void cbSecondaryPlotter_EnabledChanged(object sender, EventArgs e) { tabSecondaryPlotter.BackColor = cbSecondaryPlotter.Enabled ? SystemColors.ControlLight : SystemColors.Control; }

        /// <summary>
        /// "Cut just with current plotter": only the plotter shown (the secondary when both were selected) cuts;
        /// unchecked, both plotters cut.
        /// </summary>
        private void cbUseJustOnePlotter_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUseJustOnePlotter.Checked)
                cbPrimaryPlotter.Checked = !cbSecondaryPlotter.Checked;
            else
                cbPrimaryPlotter.Checked = cbSecondaryPlotter.Checked = true;
        }

        /// <summary>
        /// One plotter at least stays selected (the other one, when the last is unselected); with "cut just
        /// with current plotter" selecting one unselects the other. Then selected_plotters, the boxes and
        /// numbers of each plotter and the LEDs follow.
        /// </summary>
        void CambiaSelezione(CheckBox f_cb, CheckBox f_altro)
        {
            if (!this.double_plotters)
                return;
            if (f_cb.Checked && cbUseJustOnePlotter.Checked)
                f_altro.Checked = false;
            else if (!f_cb.Checked && !f_altro.Checked)
                f_altro.Checked = true;
            this.selected_plotters = new List<ClassPlotter>();
            this.objSettingsForm.selected_plotters_settings.Clear();
            foreach (ClassPlotter plotter in new ClassPlotter[] { this.primaryPlotter, this.secondaryPlotter })
            {
                bool selezionato = (plotter == this.primaryPlotter ? cbPrimaryPlotter : cbSecondaryPlotter).Checked;
                if (selezionato)
                {
                    this.selected_plotters.Add(plotter);
                    this.objSettingsForm.selected_plotters_settings.Add(plotter.Settings);
                }
                foreach (Control c in plotter == this.primaryPlotter ? new Control[] { tbOffsetX1, tbOffsetY1, tbForce1, tbSpeed1, lblN1_OffX, lblN1_OffY, lblN1_Force }
                    : new Control[] { tbOffsetX2, tbOffsetY2, tbForce2, tbSpeed2, lblN2_OffX, lblN2_OffY, lblN2_Force })
                {
                    c.Visible = selezionato;
                }
            }
            cbPrimaryLed.Checked = cbPrimaryPlotter.Checked;
            cbSecondaryLed.Checked = cbSecondaryPlotter.Checked;
        }
        #endregion

        #region LEVA E DATI SERIALI
        /// <summary>
        /// Before a plotter cuts (bwCheckLeverN.RunWorkerAsync(arg) in place of bwCutN.RunWorkerAsync(arg)):
        /// asks the status ("OS;") until the media lever is down ("OS:1" = lever up), then bwCutN starts with arg.
        /// </summary>
        void ControllaLeva(ClassPlotter f_plotter, BackgroundWorker f_bw, DoWorkEventArgs e)
        {
            while (RispostaPlotter(f_plotter.serialPort, "OS;") == "OS:1")
            {
                if (f_bw.CancellationPending || this.CancelCutJob)
                {
                    e.Cancel = true;
                    return;
                }
                f_bw.ReportProgress(0, f_plotter);
                System.Threading.Thread.Sleep(500);
            }
            e.Result = e.Argument;
        }

        void LevaAlzata(ProgressChangedEventArgs e)
        {
            this.lblStatus.Text = GetStringWithPlotterNum((ClassPlotter)e.UserState, Testo("MEDIA LEVER UP: LOWER THE LEVER TO START"));
        }

        void LevaControllata(ClassPlotter f_plotter, BackgroundWorker f_bw_cut, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.lblStatus.Text = GetStringWithPlotterNum(f_plotter, Testo("NO PLOTTER STATUS"));
                FermaTaglio(this.lblStatus.Text);
                WriteLog(GetStringWithPlotterNum(f_plotter, "COULD NOT READ THE PLOTTER STATUS: " + e.Error.GetType().ToString() + "\r\n" + e.Error.Message));
            }
            else if (!e.Cancelled)
            {
                this.lblStatus.Text = GetStringWithPlotterNum(f_plotter, Testo("MEDIA LEVER DOWN"));
                f_bw_cut.RunWorkerAsync(e.Result);
            }
        }

        private void bwCheckLever1_DoWork(object sender, DoWorkEventArgs e) { ControllaLeva(this.primaryPlotter, bwCheckLever1, e); }
        private void bwCheckLever1_ProgressChanged(object sender, ProgressChangedEventArgs e) { LevaAlzata(e); }
        private void bwCheckLever1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { LevaControllata(this.primaryPlotter, bwCut1, e); }
        private void bwCheckLever2_DoWork(object sender, DoWorkEventArgs e) { ControllaLeva(this.secondaryPlotter, bwCheckLever2, e); }
        private void bwCheckLever2_ProgressChanged(object sender, ProgressChangedEventArgs e) { LevaAlzata(e); }
        private void bwCheckLever2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { LevaControllata(this.secondaryPlotter, bwCut2, e); }

        // Dancer readings and printer messages (Mono never raises DataReceived).
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e) { CheckSerialData(this.serialPort1); }
        private void serialPort2_DataReceived(object sender, SerialDataReceivedEventArgs e) { CheckSerialData(this.serialPort2); }
        #endregion
    }
}
