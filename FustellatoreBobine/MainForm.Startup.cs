/*
 * Builds the CM's state at start and tears it down on close. AvvioCM sets paths and culture
 * patterns, reads the advanced and double plotter settings, and builds both ClassPlotter objects.
 * It then queries each selected plotter for its serial number before starting dialogs, cameras and
 * language, and it leaves starting the server to the form's Load event. The order matters: a DATA
 * PATH read from the advanced settings moves every data file set after it, and the settings form
 * must exist before NuovoPlotter and AvvioLingua use it. The same "NAME: value" chunks split on
 * '_' are parsed for both settings files. FormClosing stops workers, ports, socket and server, and
 * SizeChanged scales fonts by the change in width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    public partial class MainForm
    {
        /// <summary>
        /// Start of the CM: splash, paths under the exe folder, date patterns, advanced settings,
        /// the plotters on the ports of the double plotter settings file.
        /// </summary>
        private void AvvioCM()
        {
            this.objSplashForm = new SplashForm();
            this.objSplashForm.Show();
            // Lets the splash paint before the long start work blocks the UI thread.
            Application.DoEvents();

            // Same date patterns as the server and the queue.
            this.CURRENT_DATE_PATTERN = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace("/", "-");
            this.CURRENT_DATE_AND_HOUR_PATTERN = this.CURRENT_DATE_PATTERN + " H:mm";
            // True under cultures that write decimals with a comma.
            this.numeri_decimali_con_virgola = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",";

            // '/' after the exe folder, so the image paths below also suit Image.FromFile.
            this.path_HOME = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/";
            // These defaults can be replaced by DATA PATH and REPORT PATH in LeggiAdvancedSettings
            // below.
            this.path_HOME_DATA = this.path_HOME + "Data\\";
            this.path_HOME_REPORT = this.path_HOME + "Report\\";
            this.path_AdvancedSettings = this.path_HOME_DATA + "Advanced settings.txt";
            // The log folder is derived here, before the advanced settings are read, so it stays
            // under the exe folder's Report even when REPORT PATH is set.
            this.path_AlertLogs = this.path_HOME_REPORT + "AlertLogs\\";
            this.path_Log = this.path_AlertLogs + "CM\\CM Log ";
            // Creates AlertLogs and its CM subfolder in one call; it does nothing when they
            // already exist.
            Directory.CreateDirectory(this.path_AlertLogs + "CM");
            // Set before reading, so a settings file without BARCODE READ RETRIES leaves 3.
            this.barcode_read_retries = 3;
            CreateAdvancedSettings();
            LeggiAdvancedSettings();

            // Every data file from here on is built after LeggiAdvancedSettings, so a DATA PATH in
            // the advanced settings moves all of them.
            this.path_nome_lastjob = this.path_HOME_DATA + "LastJob.txt";
            this.pathSavedBlackmark = this.path_HOME_DATA + "SavedBlackmark.dxf";
            this.pathLastJobBlackmark = this.path_HOME_DATA + "LastJobBlackmark.dxf";
            this.pathSavedDeltas = this.path_HOME_DATA + "SavedDeltas.txt";
            this.pathLanguages = this.path_HOME_DATA + "Languages.xml";
            this.path_DevicesNames = this.path_HOME_DATA + "Devices names.txt";
            this.path_DeviceSelector = this.path_HOME_DATA + "Device selector.txt";
            this.path_InstallRelease = this.path_HOME_DATA + "Install release.txt";
            this.path_ServerSettings = this.path_HOME_DATA + "Server settings.txt";
            this.path_DoublePlotterSettings = this.path_HOME_DATA + "Double plotter settings.txt";
            this.path_JobsQueue = this.path_HOME_DATA + "JobsQueue.txt";
            this.nome_processo_virgo_queue = "LfSeriesQueue";
            this.path_VirgoQueue = this.path_HOME + "LfSeriesQueue.exe";
            this.nome_processo_virgo_server = "TaurusServer";
            this.path_VirgoServer = this.path_HOME + "TaurusServer.exe";
            this.mySwLicense = new ClassSwLicense { path_LicenseClient = this.path_HOME + "license_client.exe" };
            this.path_Manual = this.path_HOME + "Manual/";
            this.path_HOME_INTERFACE = this.path_HOME + "interface/";
            this.path_img_color_calibration = this.path_HOME_INTERFACE + "color calibration.png";
            this.path_HOME_INTERFACE_Enabled = this.path_HOME_INTERFACE + "Enabled/";
            this.path_Enabled_btnOffsetXPlus = this.path_HOME_INTERFACE_Enabled + "btnOffsetXPlus.png";
            this.path_Enabled_btnOffsetXMinus = this.path_HOME_INTERFACE_Enabled + "btnOffsetXMinus.png";
            this.path_Enabled_btnOffsetYPlus = this.path_HOME_INTERFACE_Enabled + "btnOffsetYPlus.png";
            this.path_Enabled_btnOffsetYMinus = this.path_HOME_INTERFACE_Enabled + "btnOffsetYMinus.png";
            this.path_Enabled_btnFastForwardMedia = this.path_HOME_INTERFACE_Enabled + "btnFastForwardMedia.png";
            this.path_Enabled_btnForwardMedia = this.path_HOME_INTERFACE_Enabled + "btnForwardMedia.png";
            this.path_Enabled_btnStopMedia = this.path_HOME_INTERFACE_Enabled + "btnStopMedia.png";
            this.path_Enabled_btnBackwardMedia = this.path_HOME_INTERFACE_Enabled + "btnBackwardMedia.png";
            this.path_Enabled_btnFastBackwardMedia = this.path_HOME_INTERFACE_Enabled + "btnFastBackwardMedia.png";
            this.path_HOME_INTERFACE_Disabled = this.path_HOME_INTERFACE + "Disabled/";
            this.path_Disabled_btnOffsetXPlus = this.path_HOME_INTERFACE_Disabled + "btnOffsetXPlus.png";
            this.path_Disabled_btnOffsetXMinus = this.path_HOME_INTERFACE_Disabled + "btnOffsetXMinus.png";
            this.path_Disabled_btnOffsetYPlus = this.path_HOME_INTERFACE_Disabled + "btnOffsetYPlus.png";
            this.path_Disabled_btnOffsetYMinus = this.path_HOME_INTERFACE_Disabled + "btnOffsetYMinus.png";
            this.path_Disabled_btnFastForwardMedia = this.path_HOME_INTERFACE_Disabled + "btnFastForwardMedia.png";
            this.path_Disabled_btnForwardMedia = this.path_HOME_INTERFACE_Disabled + "btnForwardMedia.png";
            this.path_Disabled_btnStopMedia = this.path_HOME_INTERFACE_Disabled + "btnStopMedia.png";
            this.path_Disabled_btnBackwardMedia = this.path_HOME_INTERFACE_Disabled + "btnBackwardMedia.png";
            this.path_Disabled_btnFastBackwardMedia = this.path_HOME_INTERFACE_Disabled + "btnFastBackwardMedia.png";

            // What the plotter port brings besides the answers: dancer readings (3 digits, measured
            // from dancer_top_thresh) and the printer messages.
            this.material_end_string = "NO MEDIA";
            this.printer_stop_string = "PRINTER STOP";
            this.printer_start_string = "PRINTER START";
            this.printer_material_end_string = "PRINTER MATERIAL END";
            this.printer_count_reset_string = "PRINTER COUNT RESET";
            this.dancer_top_thresh = 200;
            this.dancer_low_thresh = 100;

            // Must come before tot_plotters and before any port is opened. A missing or unreadable
            // file is only logged, and the fields keep their previous values.
            LeggiDoublePlotterSettings();
            this.tot_plotters = this.double_plotters ? 2 : 1;

            // Created before NuovoPlotter, which reads objSettingsForm and its text boxes, and
            // before AvvioLingua collects the settings form's texts.
            this.objSettingsForm = new SettingsForm();
            SettingsForm s = this.objSettingsForm;
            // Both plotters are always built; the secondary one joins selected_plotters only when
            // double plotters is ON.
            this.primaryPlotter = NuovoPlotter(this.serialPort1, this.tbForce1, this.tbSpeed1, this.tbOffsetX1, this.tbOffsetY1, s.primary_plotter_settings,
                s.tbDeltaX1, s.tbDeltaY1, s.tbBlankDeltaX1, s.tbBlankDeltaY1, s.tbCorrectionX1, s.tbCorrectionY1, s.tbRotation1, s.tbAreaX1, s.tbAreaY1, s.tbAreaWidth1, s.tbAreaHeight1);
            this.secondaryPlotter = NuovoPlotter(this.serialPort2, this.tbForce2, this.tbSpeed2, this.tbOffsetX2, this.tbOffsetY2, s.secondary_plotter_settings,
                s.tbDeltaX2, s.tbDeltaY2, s.tbBlankDeltaX2, s.tbBlankDeltaY2, s.tbCorrectionX2, s.tbCorrectionY2, s.tbRotation2, s.tbAreaX2, s.tbAreaY2, s.tbAreaWidth2, s.tbAreaHeight2);
            this.selected_plotters = new List<ClassPlotter> { this.primaryPlotter };
            if (this.double_plotters)
            {
                this.selected_plotters.Add(this.secondaryPlotter);
                // The designer keeps the rows and columns of the second plotter's boxes and numbers (here and in
                // the settings form), preview and camera frame, of the colour calibration buttons and of
                // "Cut just with current plotter" at 0%.
                this.tabTopLeft.ColumnStyles[0].Width = this.tabTopLeft.ColumnStyles[4].Width = 6f;
                this.tabTopLeft.RowStyles[3].Height = this.tabTopLeft.RowStyles[7].Height = 7.5f;
                this.tabForceSpeed.ColumnStyles[3].Width = 8f;
                this.tabForceSpeed.ColumnStyles[4].Width = 22.48062f;
                this.tabPDFpreview.RowStyles[1].Height = 100f;
                this.tabCam.ColumnStyles[1].Width = 100f;
                this.tabPrimaryPlotter.ColumnStyles[2].Width = this.tabSecondaryPlotter.ColumnStyles[2].Width = 30f;
                this.tabRight.RowStyles[2].Height = 5f;
                foreach (TableLayoutPanel t in new TableLayoutPanel[] { s.tabSavedOffsets, s.tabTools })
                {
                    t.ColumnStyles[1].Width = t.ColumnStyles[4].Width = 9.389062f;
                    t.ColumnStyles[2].Width = t.ColumnStyles[3].Width = 19.58804f;
                }
                foreach (TableLayoutPanel t in new TableLayoutPanel[] { s.tabCheckAreaXY, s.tabAreaY, s.tabAreaWidth, s.tabAreaHeight })
                {
                    t.RowStyles[0].Height = t.RowStyles[1].Height = 50f;
                    t.ColumnStyles[2].Width = 15f;
                }
                // These controls of the second plotter are shown only in the double-plotter
                // layout.
                foreach (Control c in new Control[] { tabPlotterSelector, cbLockForceSpeed, tbOffsetX2, tbOffsetY2, tbForce2, tbSpeed2, lblN1_OffX, lblN2_OffX, lblN1_OffY, lblN2_OffY, lblN1_Force, lblN2_Force, s.tabSettingsPlotter,
                    s.tbDeltaX2, s.tbDeltaY2, s.tbBlankDeltaX2, s.tbBlankDeltaY2, s.tbCorrectionX2, s.tbCorrectionY2, s.tbRotation2, s.tbAreaX2, s.tbAreaY2, s.tbAreaWidth2, s.tbAreaHeight2,
                    s.lblN1_DeltaX, s.lblN2_DeltaX, s.lblN1_DeltaY, s.lblN2_DeltaY, s.lblN1_CorrX, s.lblN2_CorrX, s.lblN1_CorrY, s.lblN2_CorrY, s.lblN1_Rot, s.lblN2_Rot,
                    s.lblN1_AreaX, s.lblN2_AreaX, s.lblN1_AreaY, s.lblN2_AreaY, s.lblN1_Width, s.lblN2_Width, s.lblN1_Height, s.lblN2_Height })
                {
                    c.Visible = true;
                }
                // Ticking both boxes is what puts both plotters' settings into the settings form's
                // selection, as the loop below relies on.
                this.cbPrimaryPlotter.Checked = true;
                this.cbSecondaryPlotter.Checked = true;
            }

            // Gathers each plotter's status text, separated by three spaces; it is trimmed when
            // shown.
            string stato = "";
            this.PlottersSerialNumbers = "";
            foreach (ClassPlotter plotter in this.selected_plotters)
            {
                if (!this.double_plotters)
                {
                    // With two plotters ticking cbPrimaryPlotter/cbSecondaryPlotter has added them.
                    s.selected_plotters_settings.Add(plotter.Settings);
                }
                // CercaPlotter opens the port, reads the serial number and appends it to
                // PlottersSerialNumbers.
                stato += CercaPlotter(plotter) + "   ";
                // With two plotters each one keeps its cut settings in its own file (CaricaSettaggiTaglio).
                string salvati = this.path_HOME_DATA + "SavedSettings " + plotter.SerialNumber + ".xml";
                if (this.double_plotters && !File.Exists(salvati)) { File.Copy(this.path_HOME_DATA + "SavedSettings.xml", salvati); }
            }
            AvvioDialoghi();
            AvvioCamere();
            // Comes after the settings form and the plotters exist, so that the designer texts it
            // keeps cover both windows.
            AvvioLingua();
            this.lblStatus.Text = stato.Trim();
            // The width that MainForm_SizeChanged measures its first ratio against.
            this.old_form_width = this.Width;
            WriteLog("CM STARTED: " + this.lblStatus.Text);
            // The server starts with the window, so behind the licence check of Main.
            this.Load += (sender, e) => AvvioServer();
            this.objSplashForm.Close();
        }

        /// <summary>
        /// Reads the advanced settings (written by CreateAdvancedSettings) back into their fields.
        /// </summary>
        public void LeggiAdvancedSettings()
        {
            try
            {
                foreach (string valore in File.ReadAllText(this.path_AdvancedSettings).Split('_'))
                {
                    // The value is the text after the first ':', with spaces and line breaks
                    // removed and '%' turned into a space. For example, "LED LIGHT: 50" gives
                    // "LED50;". A chunk without ':' keeps its whole text.
                    string valuestring = valore.Remove(0, valore.IndexOf(":") + 1).Replace(" ", null).Replace("\r", null).Replace("\n", null).Replace("%", " ");
                    if (valore.Contains("DATA PATH"))
                        this.path_HOME_DATA = valuestring;
                    else if (valore.Contains("REPORT PATH"))
                        this.path_HOME_REPORT = valuestring;
                    else if (valore.Contains("DEVELOPER MODE"))
                        this.developer_mode = valuestring == "ON";
                    else if (valore.Contains("LED LIGHT"))
                    {
                        this.switch_on_led_string = "LED" + valuestring + ";";
                        this.switch_off_led_string = "LED0;";
                    }
                    else if (valore.Contains("CUT DELAY"))
                        this.cut_delay = Convert.ToInt32(valuestring);
                    else if (valore.Contains("SYNC CUT LENGTH"))
                        this.sync_cut_thresh = Convert.ToInt32(valuestring);
                    else if (valore.Contains("CUT ACCELERATION"))
                        this.cut_acc = Convert.ToInt32(valuestring);
                    else if (valore.Contains("MARK THRESHOLD VALUE"))
                        this.mark_threshold = Convert.ToInt32(valuestring);
                    else if (valore.Contains("BARCODE READ RETRIES"))
                        this.barcode_read_retries = Convert.ToInt32(valuestring);
                    else if (valore.Contains("SAVE BARCODE ERROR PREVIEW"))
                        this.save_barcode_error_preview = valuestring == "ON";
                    else if (valore.Contains("ENABLE NEGATIVE COORDINATES"))
                        this.enable_negative_coor = valuestring == "ON";
                }
            }
            catch (Exception e)
            {
                WriteLog("COULD NOT READ THE ADVANCED SETTINGS: " + e.GetType().ToString() + "\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Data\Double plotter settings.txt: one or two plotters and the port of each.
        /// </summary>
        public void LeggiDoublePlotterSettings()
        {
            try
            {
                foreach (string valore in File.ReadAllText(this.path_DoublePlotterSettings).Split('_'))
                {
                    // Only the ends are trimmed here, and '%' still turns into a space; "PRIMARY
                    // PLOTTER PORT: COM3" gives "COM3".
                    string valuestring = valore.Remove(0, valore.IndexOf(":") + 1).Trim().Replace("%", " ");
                    if (valore.Contains("DOUBLE PLOTTERS"))
                        this.double_plotters = valuestring == "ON";
                    else if (valore.Contains("PRIMARY PLOTTER PORT"))
                        this.serialPort1.PortName = valuestring;
                    else if (valore.Contains("SECONDARY PLOTTER PORT"))
                        this.serialPort2.PortName = valuestring;
                }
            }
            catch (Exception e)
            {
                WriteLog("COULD NOT READ THE DOUBLE PLOTTER SETTINGS: " + e.GetType().ToString() + "\r\n" + e.Message);
            }
        }

        ClassPlotter NuovoPlotter(SerialPort f_port, TextBox f_force, TextBox f_speed, TextBox f_off_x, TextBox f_off_y, SettingsForm.PlotterSettings f_settings,
            TextBox f_delta_x, TextBox f_delta_y, TextBox f_blank_x, TextBox f_blank_y, TextBox f_dist_x, TextBox f_dist_y, TextBox f_rot, TextBox f_area_x, TextBox f_area_y, TextBox f_area_w, TextBox f_area_h)
        {
            ClassPlotter p = new ClassPlotter();
            p.serialPort = f_port;
            p.tb_force = f_force;
            p.tb_speed = f_speed;
            p.tb_off_x = f_off_x;
            p.tb_off_y = f_off_y;
            p.Settings = f_settings;
            // The same text boxes are stored in the plotter and in its settings block, so both
            // read and write the same controls.
            p.tb_delta_x = f_settings.tb_delta_x = f_delta_x;
            p.tb_delta_y = f_settings.tb_delta_y = f_delta_y;
            p.tb_blank_delta_x = f_settings.tb_blank_off_x = f_blank_x;
            p.tb_blank_delta_y = f_settings.tb_blank_off_y = f_blank_y;
            p.tb_dist_x = f_settings.tb_corr_x = f_dist_x;
            p.tb_dist_y = f_settings.tb_corr_y = f_dist_y;
            p.tb_rot = f_settings.tb_rot = f_rot;
            f_settings.tb_area_x = f_area_x;
            f_settings.tb_area_y = f_area_y;
            f_settings.tb_area_width = f_area_w;
            f_settings.tb_area_height = f_area_h;
            // These strings are the boxes' designer texts, taken once when the plotter is built.
            p.Force_String = f_force.Text;
            p.Speed_String = f_speed.Text;
            p.DistX_String = f_dist_x.Text;
            p.DistY_String = f_dist_y.Text;
            SettingsForm s = this.objSettingsForm;
            // Besides the plotter's own boxes, the list holds controls shared by both plotters,
            // such as cbBlank, tbStep and the settings form's options, so both plotters' lists
            // contain them.
            p.ControlliSettaggiTaglio = new List<Control> { f_force, f_speed, f_off_x, cbBlank, cbBlackmarkDefault, f_off_y, s.cmbCurveApprox, tbStep, tbBlackmarks, s.cbCutSorting,
                s.cbEnableDistortionFixer, f_dist_x, f_dist_y, s.cbEnableOvercut, s.tbOvercutStart, s.tbOvercutEnd, f_rot, s.cbVerticalStartPoint, cbBlackmarkFilter };
            return p;
        }

        /// <summary>
        /// Opens the plotter's port and reads its serial number ("SN;"). Returns the status text.
        /// </summary>
        string CercaPlotter(ClassPlotter f_plotter)
        {
            string testo;
            try
            {
                // A missing or busy port throws here; the exception is only logged and the serial
                // number is not set by this call.
                f_plotter.serialPort.Open();
                f_plotter.SerialNumber = RispostaPlotter(f_plotter.serialPort, "SN;");
            }
            catch (Exception e)
            {
                WriteLog(GetStringWithPlotterNum(f_plotter, "COULD NOT OPEN PORT " + f_plotter.serialPort.PortName + ": " + e.GetType().ToString() + "\r\n" + e.Message));
            }
            // An empty serial number, when there is no answer with a newline within
            // RispostaPlotter's 2 s, reports that no plotter answers.
            if (f_plotter.SerialNumber.Length > 0)
            {
                testo = GetStringWithPlotterNum(f_plotter, "PLOTTER SN " + f_plotter.SerialNumber + " ON " + f_plotter.serialPort.PortName);
                // The serial numbers are separated by one space, for example "A123 B456"; the
                // About box shows this list.
                this.PlottersSerialNumbers += (this.PlottersSerialNumbers.Length > 0 ? " " : "") + f_plotter.SerialNumber;
            }
            else
            {
                testo = GetStringWithPlotterNum(f_plotter, "NO PLOTTER ANSWERS ON " + f_plotter.serialPort.PortName);
            }
            WriteLog(testo);
            return testo;
        }

        /// <summary>
        /// Sends a query to the plotter and returns the first line it answers within 2 s, or "".
        /// </summary>
        public string RispostaPlotter(SerialPort f_port, string f_comando)
        {
            string risposta = "";
            // Drops bytes already waiting, so an earlier message is not taken as this answer.
            f_port.DiscardInBuffer();
            f_port.Write(f_comando);
            // Polls up to 20 times every 100 ms (2 s in all), and stops as soon as a newline has
            // arrived.
            for (int i = 0; i < 20 && !risposta.Contains("\n"); i++)
            {
                System.Threading.Thread.Sleep(100);
                risposta += f_port.ReadExisting();
            }
            // For example, "A123\r\nOK" gives "A123": the text before the first '\n', with the
            // '\r' trimmed. Without a newline the result is "".
            return risposta.Contains("\n") ? risposta.Substring(0, risposta.IndexOf('\n')).Trim() : "";
        }

        /// <summary>
        /// Finds the dongle with serial number f_dongle_sn among the plug-and-play devices; returns its
        /// device instance id ("" when absent) and counts the dongles found.
        /// </summary>
        public string GetDongleDevInst(string f_dongle_sn)
        {
            string devInst = "";
            // Reset on every call, so the count describes only this search.
            this.dongles_count = 0;
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity"))
                {
                    foreach (ManagementObject device in searcher.Get())
                    {
                        string deviceId = Convert.ToString(device["DeviceID"]);
                        // A null or empty serial number matches no device.
                        if (f_dongle_sn != null && f_dongle_sn.Length > 0 && deviceId.Contains(f_dongle_sn))
                        {
                            this.dongles_count += 1;
                            // When several devices match, the last one found sets devInst and
                            // DongleHubPort, while dongles_count counts all of them.
                            devInst = deviceId;
                            this.DongleHubPort = Convert.ToString(device["PNPDeviceID"]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // After an error the result is the last match found before it, or "".
                WriteLog("COULD NOT READ THE DEVICES: " + e.GetType().ToString() + "\r\n" + e.Message);
            }
            return devInst;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set first, so that bwContactServer_RunWorkerCompleted does not start another round
            // while the form closes.
            this.sto_chiudendo_virgo = true;
            this.CancelCutJob = true;
            this.bwCam_stop = true;
            this.timerCam.Stop();
            foreach (BackgroundWorker bw in new BackgroundWorker[] { bwCutJob, bwProcessingCutJob, bwContactServer, bwCut1, bwCut2, bwCheckLever1, bwCheckLever2, bwCheckDmtx1, bwCheckDmtx2, bwCam })
            {
                // CancelAsync only asks for cancellation; only workers that allow it receive the
                // request.
                if (bw.IsBusy && bw.WorkerSupportsCancellation)
                    bw.CancelAsync();
            }
            foreach (SerialPort port in new SerialPort[] { serialPort1, serialPort2, serialPortBarcode })
            {
                if (port.IsOpen)
                    port.Close();
            }
            // Closing the socket also ends a Receive that bwContactServer may be blocked in.
            if (this.clientSocket != null)
                this.clientSocket.Close();
            // Stops the server started by the CM, together with the processes it started.
            FermaServer();
            DisposeComponents();
        }

        /// <summary>
        /// The designer's tables keep their proportions by themselves; the fonts set on the controls
        /// follow the width, so the texts keep their place in the cells.
        /// </summary>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // Skipped when minimized, since the small width would shrink every font, and before
            // AvvioCM has set the starting width.
            if (this.WindowState == FormWindowState.Minimized || this.old_form_width <= 0)
                return;
            // From 1000 to 1250 px the ratio is 1.25, and a 10 pt font becomes 12.5 pt.
            float ratio = (float)this.Width / this.old_form_width;
            // The baseline moves each time, so ratios compound: 1000→1250→1000 gives 1.25 and then
            // 0.8, and the font returns to 10 pt.
            this.old_form_width = this.Width;
            if (ratio != 1f)
                ScalaFont(this.tabMain, ratio);
        }

        void ScalaFont(Control f_control, float f_ratio)
        {
            foreach (Control c in f_control.Controls)
            {
                // A control that inherits its parent's font returns the same Font object and
                // already follows the parent's new size, so only fonts set on the control itself
                // are scaled.
                if (!ReferenceEquals(c.Font, f_control.Font))
                    c.Font = new System.Drawing.Font(c.Font.FontFamily, c.Font.Size * f_ratio, c.Font.Style);
                ScalaFont(c, f_ratio);
            }
        }
    }
}
