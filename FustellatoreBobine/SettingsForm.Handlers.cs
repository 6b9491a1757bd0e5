using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    public partial class SettingsForm
    {
        /// <summary>
        /// QR mode and the folder where it looks for the file named by the code (BarcodeFolder is the
        /// one in use, chosen with btnBarcodeFolder; Load_ the one kept like the other Load_ fields).
        /// </summary>
        public bool Load_cbQrMode = false;
        public string BarcodeFolder = "", Load_BarcodeFolder = "";
        /// <summary>
        /// Step of the rotation buttons, in degrees.
        /// </summary>
        public double passo_rotazione = 0.1;
        public ErrorProvider erroreValori = new ErrorProvider() { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        /// <summary>
        /// Shown: the current values are kept in the Load_ fields and the boxes of the selected heads
        /// become editable. Hidden: after Save (SaveSettings) the values stay, otherwise the kept ones
        /// come back.
        /// </summary>
        private void SettingsForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.SaveSettings = false;
                CopiaValori(true);
                foreach (PlotterSettings p in new PlotterSettings[] { primary_plotter_settings, secondary_plotter_settings })
                {
                    foreach (TextBox tb in new TextBox[] { p.tb_delta_x, p.tb_delta_y, p.tb_blank_off_x, p.tb_blank_off_y })
                    {
                        tb.Enabled = selected_plotters_settings.Contains(p);
                    }
                }
                cbEnableDistortionFixer_CheckedChanged(sender, e);
            }
            else
            {
                CopiaValori(this.SaveSettings);
                erroreValori.Clear();
            }
        }

        private void btnRotOrario_Click(object sender, EventArgs e)
        {
            Ruota(-passo_rotazione);
        }

        private void btnRotAntiorario_Click(object sender, EventArgs e)
        {
            Ruota(passo_rotazione);
        }

        void Ruota(double f_gradi)
        {
            foreach (PlotterSettings p in selected_plotters_settings)
            {
                p.tb_rot.Text = Math.Round(Convert.ToDouble(p.tb_rot.Text) + f_gradi, 2).ToString();
            }
        }

        /// <summary>
        /// f_tieni true: the values in the boxes become the Load_ fields; false: the Load_ fields go back
        /// into the boxes. The numeric copies (check_, min_/max_area_, Area*) follow the Load_ fields.
        /// </summary>
        public void CopiaValori(bool f_tieni)
        {
            Copia(f_tieni, cbSensors, ref Load_cbSensorsState);
            Copia(f_tieni, cbInlinePrinterCheck, ref Load_cbCheckInlinePrinter);
            Copia(f_tieni, tbCutLength, ref Load_CutLength);
            Copia(f_tieni, tbSpaceLength, ref Load_SpaceLength);
            if (f_tieni)
                Load_cmbCurveApprox = cmbCurveApprox.SelectedIndex;
            else
                cmbCurveApprox.SelectedIndex = Load_cmbCurveApprox;
            Copia(f_tieni, cbCutSorting, ref Load_cbCutSorting);
            Copia(f_tieni, cbVerticalStartPoint, ref Load_cbVerticalStartPoint);
            Copia(f_tieni, cbEnableDistortionFixer, ref Load_cbEnableDistortionFixer);
            Copia(f_tieni, cbEnableOvercut, ref Load_cbEnableOvercut);
            Copia(f_tieni, tbOvercutStart, ref Load_tbOvercutStart);
            Copia(f_tieni, tbOvercutEnd, ref Load_tbOvercutEnd);
            Copia(f_tieni, tbBlackmark4x4MinArea, ref Load_min_area_4x4, ref min_area_4x4);
            Copia(f_tieni, tbBlackmark4x4MaxArea, ref Load_max_area_4x4, ref max_area_4x4);
            Copia(f_tieni, tbBlackmark2x2MinArea, ref Load_min_area_2x2, ref min_area_2x2);
            Copia(f_tieni, tbBlackmark2x2MaxArea, ref Load_max_area_2x2, ref max_area_2x2);
            Copia(f_tieni, cbQrMode, ref Load_cbQrMode);
            if (f_tieni)
                Load_BarcodeFolder = BarcodeFolder;
            else
                BarcodeFolder = Load_BarcodeFolder;
            check_CutLength = Convert.ToDouble(Load_CutLength);
            check_SpaceLength = Convert.ToDouble(Load_SpaceLength);
            foreach (PlotterSettings p in new PlotterSettings[] { primary_plotter_settings, secondary_plotter_settings })
            {
                Copia(f_tieni, p.tb_delta_x, ref p.Load_OldOffsetX);
                Copia(f_tieni, p.tb_delta_y, ref p.Load_OldOffsetY);
                Copia(f_tieni, p.tb_blank_off_x, ref p.Load_BlankOldOffsetX);
                Copia(f_tieni, p.tb_blank_off_y, ref p.Load_BlankOldOffsetY);
                Copia(f_tieni, p.tb_corr_x, ref p.Load_tbCorrectionX);
                Copia(f_tieni, p.tb_corr_y, ref p.Load_tbCorrectionY);
                Copia(f_tieni, p.tb_rot, ref p.Load_tbRotation);
                Copia(f_tieni, p.tb_area_x, ref p.Load_AreaX, ref p.AreaX);
                Copia(f_tieni, p.tb_area_y, ref p.Load_AreaY, ref p.AreaY);
                Copia(f_tieni, p.tb_area_width, ref p.Load_AreaWidth, ref p.AreaWidth);
                Copia(f_tieni, p.tb_area_height, ref p.Load_AreaHeight, ref p.AreaHeight);
            }
        }

        static void Copia(bool f_tieni, CheckBox f_cb, ref bool f_load)
        {
            if (f_tieni) f_load = f_cb.Checked; else f_cb.Checked = f_load;
        }

        static void Copia(bool f_tieni, TextBox f_tb, ref string f_load)
        {
            if (f_tieni) f_load = f_tb.Text; else f_tb.Text = f_load;
        }

        static void Copia(bool f_tieni, TextBox f_tb, ref int f_load, ref int f_valore)
        {
            if (f_tieni) f_load = (int)Convert.ToDouble(f_tb.Text); else f_tb.Text = f_load.ToString();
            f_valore = f_load;
        }

        /// <summary>
        /// Every box of the form holds a number: the ones that do not are marked and false is returned.
        /// </summary>
        public bool ValoriNumerici()
        {
            bool numerici = true;
            double valore;
            foreach (TextBox tb in CaselleTesto(this))
            {
                bool numero = double.TryParse(tb.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out valore);
                erroreValori.SetError(tb, numero ? "" : "NOT A NUMBER");
                numerici &= numero;
            }
            return numerici;
        }

        public static List<TextBox> CaselleTesto(Control f_control)
        {
            List<TextBox> caselle = new List<TextBox>();
            foreach (Control c in f_control.Controls)
            {
                if (c is TextBox)
                    caselle.Add((TextBox)c);
                caselle.AddRange(CaselleTesto(c));
            }
            return caselle;
        }
    }
}
