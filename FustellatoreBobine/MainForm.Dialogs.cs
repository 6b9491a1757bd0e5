using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace FustellatoreBobine
{
    /// <summary>
    /// The CM's dialogs: Settings (its buttons wired here), Save new default set, Number pad, Report,
    /// Industry 4.0 settings, Help items.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Called by AvvioCM once the plotters are bound to their boxes: wires the settings form's
        /// buttons and the boxes that the number pad types into, and loads the saved settings.
        /// </summary>
        void AvvioDialoghi()
        {
            SettingsForm s = this.objSettingsForm;
            this.cam_shift_step = (int)this.numericUpDown1.Value;
            s.btnSaveOldOff.Click += new EventHandler(this.btnSaveOldOff_Click);
            s.btnResetSettings.Click += new EventHandler(this.btnResetSettings_Click);
            s.btnSaveNewDefaultSet.Click += new EventHandler(this.btnSaveNewDefaultSet_Click);
            s.btnBarcodeFolder.Click += new EventHandler(this.btnBarcodeFolder_Click);
            s.btnAreaXPlus.Click += (o, e) => SpostaArea(1, 0, 0, 0);
            s.btnAreaXMinus.Click += (o, e) => SpostaArea(-1, 0, 0, 0);
            s.btnAreaYPlus.Click += (o, e) => SpostaArea(0, 1, 0, 0);
            s.btnAreaYMinus.Click += (o, e) => SpostaArea(0, -1, 0, 0);
            s.btnAreaWidthPlus.Click += (o, e) => SpostaArea(0, 0, 1, 0);
            s.btnAreaWidthMinus.Click += (o, e) => SpostaArea(0, 0, -1, 0);
            s.btnAreaHeightPlus.Click += (o, e) => SpostaArea(0, 0, 0, 1);
            s.btnAreaHeightMinus.Click += (o, e) => SpostaArea(0, 0, 0, -1);
            s.FormClosing += new FormClosingEventHandler(this.objSettingsForm_FormClosing);
            foreach (TextBox tb in SettingsForm.CaselleTesto(this))
                tb.Enter += (o, e) => this.SelectedTextBox = (TextBox)o;
            foreach (TextBox tb in SettingsForm.CaselleTesto(s))
                tb.Enter += (o, e) => this.SelectedTextBox = (TextBox)o;
            this.tsbAdvanced.DropDownOpening += (o, e) => this.reportToolStripMenuItem.Enabled = ReportForm.Reports(this.path_HOME_REPORT).Length > 0;
            this.userManualToolStripMenuItem.Tag = "User manual.pdf";
            this.howToCreateCuttingFileInIllustratorToolStripMenuItem.Tag = "How to create cutting file in Illustrator.pdf";
            this.howToLoadTheMaterialToolStripMenuItem.Tag = "How to load the material.pdf";
            this.howToCreateCuttingFileInIllustratorForBlankModeToolStripMenuItem.Tag = "How to create cutting file in Illustrator for blank mode.pdf";
            foreach (ToolStripItem item in this.toolStripButtonHelp.DropDownItems)
            {
                item.Available = File.Exists(this.path_Manual + item.Tag);
                this.toolStripButtonHelp.Available |= item.Available;
            }
            s.CopiaValori(true);
            LeggiSavedDeltas();
            s.CopiaValori(false);
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.objSettingsForm.Show();
            this.objSettingsForm.Activate();
        }

        /// <summary>
        /// Closing the settings (Cancel or the close box) only hides them: the form and its boxes are
        /// the plotters' for the whole run.
        /// </summary>
        private void objSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.objSettingsForm.Hide();
            }
        }

        /// <summary>
        /// Save: the values stay (SaveSettings) and are written to the saved deltas and the open file's cut
        /// settings. Not done while a box holds no number.
        /// </summary>
        private void btnSaveOldOff_Click(object sender, EventArgs e)
        {
            SettingsForm s = this.objSettingsForm;
            if (!s.ValoriNumerici())
                return;
            s.SaveSettings = true;
            s.Hide();
            SalvaSavedDeltas();
            foreach (ClassPlotter plotter in this.selected_plotters)
                if (plotter.PdfFile != null)
                    SalvaSettaggiTaglio(plotter);
            WriteLog("SETTINGS SAVED");
        }

        /// <summary>
        /// Reset: the default set (first entry of the saved settings) into the cut-setting boxes.
        /// </summary>
        private void btnResetSettings_Click(object sender, EventArgs e)
        {
            foreach (ClassPlotter plotter in this.selected_plotters)
                ConFile(plotter, null, () => CaricaSettaggiTaglio(plotter, true));
        }

        private void btnSaveNewDefaultSet_Click(object sender, EventArgs e)
        {
            if (this.objSaveNewDefaultSetForm == null || this.objSaveNewDefaultSetForm.IsDisposed)
                this.objSaveNewDefaultSetForm = new SaveNewDefaultSetForm();
            if (this.objSaveNewDefaultSetForm.ShowDialog(this.objSettingsForm) == DialogResult.Yes)
                SalvaNuovoDefault();
        }

        /// <summary>
        /// The current values become the first (default) entry of each selected plotter's saved settings.
        /// </summary>
        public void SalvaNuovoDefault()
        {
            foreach (ClassPlotter plotter in this.selected_plotters)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(this.path_HOME_DATA + (this.double_plotters ? "SavedSettings " + plotter.SerialNumber + ".xml" : "SavedSettings.xml"));
                ConFile(plotter, doc.LastChild.FirstChild.LastChild.InnerText, () => SalvaSettaggiTaglio(plotter));
            }
            WriteLog("NEW DEFAULT SET SAVED");
        }

        /// <summary>
        /// Runs f_azione with the plotter's file named f_nome (a file with no name when the plotter has
        /// none open and f_nome is null), then gives the plotter back its own file.
        /// </summary>
        void ConFile(ClassPlotter f_plotter, string f_nome, Action f_azione)
        {
            ClassPdfProc pdf = f_plotter.PdfFile;
            if (pdf == null || f_nome != null)
                f_plotter.PdfFile = new ClassPdfProc { safe_name_no_extention = f_nome ?? "" };
            try
            {
                f_azione();
            }
            finally
            {
                f_plotter.PdfFile = pdf;
            }
        }

        private void btnBarcodeFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.SelectedPath = this.objSettingsForm.BarcodeFolder;
                if (fbd.ShowDialog(this.objSettingsForm) == DialogResult.OK)
                    this.objSettingsForm.BarcodeFolder = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Moves (f_x, f_y) or resizes (f_w, f_h) the camera check area of the selected plotters by
        /// cam_shift_step pixels.
        /// </summary>
        void SpostaArea(int f_x, int f_y, int f_w, int f_h)
        {
            foreach (SettingsForm.PlotterSettings p in this.objSettingsForm.selected_plotters_settings)
            {
                p.AreaX = Math.Max(0, p.AreaX + f_x * this.cam_shift_step);
                p.AreaY = Math.Max(0, p.AreaY + f_y * this.cam_shift_step);
                p.AreaWidth = Math.Max(this.cam_shift_step, p.AreaWidth + f_w * this.cam_shift_step);
                p.AreaHeight = Math.Max(this.cam_shift_step, p.AreaHeight + f_h * this.cam_shift_step);
                p.tb_area_x.Text = p.AreaX.ToString();
                p.tb_area_y.Text = p.AreaY.ToString();
                p.tb_area_width.Text = p.AreaWidth.ToString();
                p.tb_area_height.Text = p.AreaHeight.ToString();
            }
        }

        /// <summary>
        /// Data\SavedDeltas.txt: every Load_ field of the settings, one "_NAME: value" line each, the
        /// plotters' ones named after PRIMARY or SECONDARY.
        /// </summary>
        public void SalvaSavedDeltas()
        {
            SettingsForm s = this.objSettingsForm;
            using (StreamWriter sw = new StreamWriter(this.pathSavedDeltas, false))
            {
                foreach (object o in new object[] { s, s.primary_plotter_settings, s.secondary_plotter_settings })
                {
                    foreach (FieldInfo f in o.GetType().GetFields())
                    {
                        if (f.Name.StartsWith("Load_"))
                            sw.WriteLine("_" + PrefissoSavedDeltas(o) + f.Name + ": " + Convert.ToString(f.GetValue(o), CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        public void LeggiSavedDeltas()
        {
            if (!File.Exists(this.pathSavedDeltas))
                return;
            SettingsForm s = this.objSettingsForm;
            try
            {
                foreach (string riga in File.ReadAllLines(this.pathSavedDeltas))
                {
                    foreach (object o in new object[] { s.primary_plotter_settings, s.secondary_plotter_settings, s })
                    {
                        string nome = "_" + PrefissoSavedDeltas(o);
                        FieldInfo f = riga.StartsWith(nome) && riga.Contains(": ") ? o.GetType().GetField(riga.Substring(nome.Length, riga.IndexOf(": ") - nome.Length)) : null;
                        if (f != null)
                        {
                            f.SetValue(o, Convert.ChangeType(riga.Substring(riga.IndexOf(": ") + 2), f.FieldType, CultureInfo.InvariantCulture));
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog("COULD NOT READ THE SAVED DELTAS: " + e.GetType().ToString() + "\r\n" + e.Message);
            }
        }

        string PrefissoSavedDeltas(object f_settings)
        {
            if (f_settings == this.objSettingsForm.primary_plotter_settings)
                return "PRIMARY ";
            return f_settings == this.objSettingsForm.secondary_plotter_settings ? "SECONDARY " : "";
        }

        private void industry40SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.objIndustry4Form = new Industry4Form(this.path_ServerSettings);
            this.objIndustry4Form.Show();
        }

        private void reportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.objReportForm = new ReportForm(this.path_HOME_REPORT);
            this.objReportForm.Show();
        }

        private void tsbPadNumber_Click(object sender, EventArgs e)
        {
            if (this.objPadNumberForm == null || this.objPadNumberForm.IsDisposed)
                this.objPadNumberForm = new PadNumberForm(this);
            this.objPadNumberForm.Show();
        }

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApriManuale(this.userManualToolStripMenuItem);
        }

        private void howToCreateCuttingFileInIllustratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApriManuale(this.howToCreateCuttingFileInIllustratorToolStripMenuItem);
        }

        private void howToLoadTheMaterialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApriManuale(this.howToLoadTheMaterialToolStripMenuItem);
        }

        private void howToCreateCuttingFileInIllustratorForBlankModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApriManuale(this.howToCreateCuttingFileInIllustratorForBlankModeToolStripMenuItem);
        }

        /// <summary>
        /// Opens the manual of a Help item: its document under path_Manual (shown only when it is there).
        /// </summary>
        void ApriManuale(ToolStripItem f_item)
        {
            try
            {
                Process.Start(this.path_Manual + f_item.Tag);
            }
            catch (Exception e)
            {
                string testo = "COULD NOT OPEN THE MANUAL " + f_item.Tag + ": " + e.GetType().ToString() + "\r\n" + e.Message;
                WriteLog(testo);
                MessageBox.Show(testo, "ERROR");
            }
        }
    }
}
