/*
 * Holds the main window's state: designer-created controls, serial ports, background workers and a
 * timer, plus public fields for paths, cut settings, plotter objects, language data and a socket
 * connection, which any code holding the form can read or set. The constructor first builds the
 * controls through InitializeComponent and only then calls AvvioCM, so that call runs with the
 * controls already in place. Field initializers for the process objects, the encoder, the
 * finished-jobs list and the two stand-alone text boxes run before the constructor body.
 * DisposeComponents releases the designer container of non-visual components when it is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.Net.Sockets;

namespace FustellatoreBobine {
	public partial class MainForm : Form {
		
		/// <summary>
		/// Designer-created controls and components, from here through bwCam. They stay null until
		/// InitializeComponent assigns them, so no field initializer and no code that runs before
		/// the constructor's first call may read them.
		/// </summary>
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripDropDownButton tsbAdvanced;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem italianToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem initCutterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.TableLayoutPanel tabMain;
		private System.Windows.Forms.TableLayoutPanel tabRight;
		private System.Windows.Forms.TableLayoutPanel tabCamera;
		private System.Windows.Forms.Button btnForwardMedia;
		private System.Windows.Forms.Label lblForwardMedia;
		private System.Windows.Forms.Button btnBackwardMedia;
		private System.Windows.Forms.Label lblBackwardMedia;
		private System.Windows.Forms.TableLayoutPanel tabLeft;
		private System.Windows.Forms.TableLayoutPanel tabTopLeft;
		private System.Windows.Forms.Button btnOffsetXPlus;
		private System.Windows.Forms.Label lblOffsetX;
		private System.Windows.Forms.TextBox tbOffsetX1;
		private System.Windows.Forms.Label lblUnitOffX;
		private System.Windows.Forms.Button btnOffsetXMinus;
		private System.Windows.Forms.Button btnOffsetYMinus;
		private System.Windows.Forms.Label lblOffsetY;
		private System.Windows.Forms.TextBox tbOffsetY1;
		private System.Windows.Forms.Label lblUnitOffY;
		/// <summary>
		/// private protected limits this button to MainForm itself and to subclasses declared in
		/// the same assembly; elsewhere it behaves like the other private fields.
		/// </summary>
		private protected System.Windows.Forms.Button btnOffsetYPlus;
		private System.Windows.Forms.GroupBox gbPDFpreview;
		private System.Windows.Forms.PictureBox pbPDFpreview1;
		private System.Windows.Forms.GroupBox gbBlank;
		private System.Windows.Forms.TableLayoutPanel tabBlank;
		private System.Windows.Forms.CheckBox cbBlank;
		private System.Windows.Forms.TextBox tbStep;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.GroupBox gbBlackmark;
		private System.Windows.Forms.TableLayoutPanel tabBlackmark;
		private System.Windows.Forms.Label lblBlackmarks;
		private System.Windows.Forms.CheckBox cbBlackmarkDefault;
		private System.Windows.Forms.TextBox tbBlackmarks;
		private System.Windows.Forms.CheckBox cbBlackmarkFilter;
		private System.Windows.Forms.TableLayoutPanel tabForceSpeed;
		private System.Windows.Forms.Label lblForce;
		private System.Windows.Forms.TextBox tbForce1;
		private System.Windows.Forms.TextBox tbSpeed1;
		private System.Windows.Forms.Label lblSpeed;
		private System.Windows.Forms.GroupBox gbCopyMode;
		private System.Windows.Forms.TableLayoutPanel tabCopyMode;
		private System.Windows.Forms.CheckBox cbDeterminedCutsONOFF;
		private System.Windows.Forms.Label lblCuttingCounter;
		private System.Windows.Forms.Label lblCopies;
		private System.Windows.Forms.TextBox tbCopies;
		private System.Windows.Forms.OpenFileDialog ofdOpen;
		/// <summary>
		/// A SerialPort does not open when it is created, so serialPort1, serialPort2 and
		/// serialPortBarcode must each be opened before any read or write. DataReceived, if
		/// handled, fires on a thread pool thread and not on the UI thread.
		/// </summary>
		private System.IO.Ports.SerialPort serialPort1;
		private System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Each BackgroundWorker's DoWork runs on a thread pool thread. Controls of this form
		/// should be touched only through Invoke, or from ProgressChanged and RunWorkerCompleted,
		/// which return to the UI thread when the worker was started from it.
		/// </summary>
		private System.ComponentModel.BackgroundWorker bwCutJob;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TableLayoutPanel tabBottomRight;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Button btnPauseResume;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.TableLayoutPanel tabBottomLeft;
		private System.Windows.Forms.Button btnOpenLastJob;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.ToolStripMenuItem japaneseToolStripMenuItem;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button btnFastBackwardMedia;
		private System.Windows.Forms.Button btnStopMedia;
		private System.Windows.Forms.Button btnFastForwardMedia;
		private System.ComponentModel.BackgroundWorker bwProcessingCutJob;
		private System.Windows.Forms.TableLayoutPanel tabOffsetYMinus;
		private System.Windows.Forms.TableLayoutPanel tabOffsetYPlus;
		private System.Windows.Forms.TableLayoutPanel tabOffsetXMinus;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.ToolStripButton tsbPadNumber;
		private System.Windows.Forms.ToolStripDropDownButton toolStripButtonHelp;
		private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem howToCreateCuttingFileInIllustratorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem howToCreateCuttingFileInIllustratorForBlankModeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem howToLoadTheMaterialToolStripMenuItem;
		private System.Windows.Forms.Button btnCheckForce;
		private System.Windows.Forms.ToolStripMenuItem germanToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem polishToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem spanishToolStripMenuItem;
		private System.ComponentModel.BackgroundWorker bwContactServer;
		private System.Windows.Forms.ToolStripMenuItem industry40SettingsToolStripMenuItem;
		private System.IO.Ports.SerialPort serialPort2;
		private System.Windows.Forms.TableLayoutPanel tabPlotterSelector;
		private System.Windows.Forms.CheckBox cbSecondaryPlotter;
		/// <summary>
		/// bwCut1 and bwCut2 are separate workers, so both can run at the same time. A single
		/// worker throws InvalidOperationException if RunWorkerAsync is called again while IsBusy
		/// is still true.
		/// </summary>
		private System.ComponentModel.BackgroundWorker bwCut1;
		private System.ComponentModel.BackgroundWorker bwCut2;
		private System.Windows.Forms.TableLayoutPanel tabCam;
		private System.Windows.Forms.PictureBox pbCam1;
		private System.Windows.Forms.PictureBox pbCam2;
		private System.Windows.Forms.CheckBox cbLockForceSpeed;
		private System.ComponentModel.BackgroundWorker bwCheckLever1;
		private System.ComponentModel.BackgroundWorker bwCheckLever2;
		private System.Windows.Forms.TableLayoutPanel tabMoveMedia;
		private System.Windows.Forms.TableLayoutPanel tabPrimaryPlotter;
		private System.Windows.Forms.TableLayoutPanel tabSecondaryPlotter;
		private System.Windows.Forms.Button btnColorCal1;
		private System.Windows.Forms.Button btnColorCal2;
		private System.Windows.Forms.Label lblN2_Force;
		private System.Windows.Forms.Label lblN1_Force;
		private System.Windows.Forms.CheckBox cbSplitFile;
		private System.Windows.Forms.CheckBox cbUseJustOnePlotter;
		/// <summary>
		/// NumericUpDown.Value is a decimal bounded by Minimum and Maximum. Setting it outside that
		/// range throws ArgumentOutOfRangeException instead of clamping the value.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.IO.Ports.SerialPort serialPortBarcode;
		private System.ComponentModel.BackgroundWorker bwCheckDmtx1;
		private System.ComponentModel.BackgroundWorker bwCheckDmtx2;
		private System.Windows.Forms.CheckBox cbPrimaryPlotter;
		private System.Windows.Forms.CheckBox cbPrimaryLed;
		private System.Windows.Forms.CheckBox cbSecondaryLed;
		private System.Windows.Forms.TextBox tbOffsetX2;
		private System.Windows.Forms.TextBox tbOffsetY2;
		private System.Windows.Forms.TextBox tbForce2;
		private System.Windows.Forms.TextBox tbSpeed2;
		private System.Windows.Forms.Label lblN2_OffX;
		private System.Windows.Forms.Label lblN1_OffX;
		private System.Windows.Forms.Label lblN2_OffY;
		private System.Windows.Forms.Label lblN1_OffY;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.CheckBox cbShowCam2;
		private System.Windows.Forms.CheckBox cbShowCam1;
		private System.Windows.Forms.NumericUpDown numericUpDown3;
		private System.Windows.Forms.TableLayoutPanel tabPDFpreview;
		private System.Windows.Forms.PictureBox pbPDFpreview2;
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread through the message loop, and only
		/// while Enabled is true. A slow Tick handler therefore holds up the whole window.
		/// </summary>
		private System.Windows.Forms.Timer timerCam;
		private System.ComponentModel.BackgroundWorker bwCam;
		/// <summary>
		/// Designer container for non-visual components. Disposing it releases what was added to
		/// it, so it must stay assigned until DisposeComponents runs.
		/// </summary>
		private System.ComponentModel.IContainer components;
					
		public int dongles_count;
        public string DongleSN;
        public string DongleHubPort;
        public string parent_DongleHubPort;

        /// <summary>
        /// Each form reference is null until some code creates that form, so every use needs the
        /// instance to exist first.
        /// </summary>
        public SettingsForm objSettingsForm;
        public ReportForm objReportForm;
        public string CURRENT_DATE_PATTERN;
        public string CURRENT_DATE_AND_HOUR_PATTERN;

        public SplashForm objSplashForm;
        public SaveNewDefaultSetForm objSaveNewDefaultSetForm;
        public PadNumberForm objPadNumberForm;
        public UnitAccessForm objUnitAccessForm;
        public Industry4Form objIndustry4Form;

        public string camera_cinesi_vid_pid_1, camera_cinesi_vid_pid_2, camera_paolo_vid, camera_hd_vid;
        public bool camera_cinesi_presente, camera_hd_presente;
        /// <summary>
        /// Both process objects are created by field initializers, before InitializeComponent runs,
        /// so neither is null after construction. The start info only describes a launch and starts
        /// nothing by itself.
        /// </summary>
        public System.Diagnostics.Process serverProcess = new System.Diagnostics.Process();
        public System.Diagnostics.ProcessStartInfo serverProcessStartInfo = new ProcessStartInfo();

        public bool virgo_connesso_a_server;
        public bool sto_chiudendo_virgo;
        /// <summary>
        /// The socket is null until a connection object is assigned, and clientData is null until a
        /// buffer is allocated.
        /// </summary>
        public Socket clientSocket;
        public Byte[] clientData;
        /// <summary>
        /// ASCIIEncoding turns every character above code 127 into '?' when encoding. For example,
        /// the text "é" is sent as the single byte 0x3F, and decoding any byte above 127 also gives
        /// '?'.
        /// </summary>
        public ASCIIEncoding ascii_enc = new ASCIIEncoding();

        public ClassPlotter primaryPlotter, secondaryPlotter;
        /// <summary>
        /// selected_plotters starts null, unlike secondary_plotter_finished_jobs below. That list
        /// starts empty and can be added to at once.
        /// </summary>
        public List<ClassPlotter> selected_plotters;
        public List<ClassPdfProc> secondary_plotter_finished_jobs = new List<ClassPdfProc>();

        public bool double_plotters;
        public int tot_plotters;
        public int counter_primary_plotter;
        public int plotters_dist_tracker;
        public bool skip_mark, last_mark_wrong_color;
        public int cut_delay, sync_cut_thresh, cut_acc, max_dist_plotters, min_dist_plotters;
        public double step_dancer;
        public string switch_on_led_string, switch_off_led_string;
        public int barcode_read_retries;
        public bool save_barcode_error_preview, enable_negative_coor;

        /// <summary>
        /// Raw pointer fields, here and Comando further down, need the project to allow unsafe
        /// code. The garbage collector does not track the memory they point to, so that memory must
        /// stay valid and fixed for as long as the pointer is read.
        /// </summary>
        public unsafe sbyte* CheckPlotterStatus_string;
        public string graphtec_vid;
		public string path_HOME;
		public string path_HOME_DATA;
        public string path_nome_lastjob;
        public string pathSavedBlackmark;
        public string pathLastJobBlackmark;
        public string pathSavedDeltas;
        public string pathLanguages;        
        public string path_HOME_INTERFACE;
		public string path_HOME_INTERFACE_Enabled;
        public string path_Enabled_btnOffsetXPlus;
        public string path_Enabled_btnOffsetXMinus;
        public string path_Enabled_btnOffsetYPlus;
        public string path_Enabled_btnOffsetYMinus;
        public string path_Enabled_btnFastForwardMedia;
        public string path_Enabled_btnForwardMedia;
        public string path_Enabled_btnStopMedia;
        public string path_Enabled_btnBackwardMedia;
        public string path_Enabled_btnFastBackwardMedia;        
        public string path_img_color_calibration;
		public string path_HOME_INTERFACE_Disabled;
        public string path_Disabled_btnOffsetXPlus;
        public string path_Disabled_btnOffsetXMinus;
        public string path_Disabled_btnOffsetYPlus;
        public string path_Disabled_btnOffsetYMinus;
        public string path_Disabled_btnFastForwardMedia;
        public string path_Disabled_btnForwardMedia;
        public string path_Disabled_btnStopMedia;
        public string path_Disabled_btnBackwardMedia;
        public string path_Disabled_btnFastBackwardMedia;
        public string path_Manual;
        public string path_HOME_REPORT;
		public string path_AlertLogs;
		public string path_Log;
		public string path_DevicesNames;
		public string path_DeviceSelector;
		public string path_InstallRelease;
		public string path_AdvancedSettings;
		public string path_ServerSettings;
		public string path_DoublePlotterSettings;
		public string nome_processo_virgo_queue;
		public string path_VirgoQueue;
		public string path_JobsQueue;
		public string path_VirgoServer;
		public string nome_processo_virgo_server;
		public int LengthCounter;
		public bool CancelCutJob;
		public bool SerieDiTagli, sync_dancer, step_higher_thresh;
		public int status_cut, second_copy_step;
        public bool paper_missing, dancer_alarm, messaggio_dancer_alarm_aperto;
        public string dancer_alarm_string;
        /// <summary>
        /// The field is typed as the System.Enum base class, so it can hold a boxed value of any
        /// enum type. It stays null until assigned, and an equality check only matches a value of
        /// the same enum type.
        /// </summary>
        public Enum AlertMediaFinished;
		public bool abilita_overcut;
        public int overcut_start_int, overcut_end_int;
        public int int_force, int_speed;
        public bool cut_test_forza;
        public unsafe sbyte* Comando;
        public string forward;
        public int rot_x, rot_y;
        public bool teensy_mancante, printer_issues;
        public int open_sensors, send_sensors, read_sensors; 
        public string NomePortaSeriale;
        public bool bwCam_stop;

        /// <summary>
        /// These XML document and node references are null until code loads a document or picks a
        /// node. Reading through them before that throws NullReferenceException.
        /// </summary>
        public XmlDocument XmlSettaggiTaglio;
        public XmlNode SettaggiTaglioData;
        public bool SettaggioTrovato;
        public XmlNode nodo_selezionato;
        /// <summary>
        /// Unlike the designer fields above, these two controls are declared in this group, and
        /// each stays null until some code assigns it.
        /// </summary>
        public CheckBox cbSettaggioTaglio;
        public ComboBox cmbSettaggioTaglio;
        public bool SovrascriviSettaggiTaglio;        
        public XmlNode nodo_selezionato_settaggio;

        public int lingua_selezionata;
        /// <summary>
        /// lista_controlli, the XML language nodes and the two string arrays below are all null
        /// until filled. Indexing an array before then throws.
        /// </summary>
        public List<Control> lista_controlli;
        public XmlDocument XmlLanguages;
        public XmlNode NodoLinguaSelezionata;
        public XmlNode NodoLinguaControlli;
        public XmlNode NodoLinguaAltriTesti;
        public XmlNode NodoLinguaSettings;
        public string Start_String;
        public string []lista_altri_testi;
        public string []notifiche_settings;

        public ClassSwLicense mySwLicense;        
        public string BARCODE_READER_VID, BARCODE_READER_PID;
        public string versione;
		public string InstallRelease;
        public bool developer_mode;        
        
		//Indispensabili per poter digitare in un textbox col tastierino a video senza che venga eseguita la procedura di selezione di tutto il valore in esso contenuto che si aveva quando il textbox aveva il focus.
		public double tb_double_val;
        public int rotated;
        public bool numeri_decimali_con_virgola;


		//Variabili dichiarate per memorizzare l'ultimo textbox selezionato all'interno della collezione di controlli di tutte le tabelle.
    	public TextBox textBox_Offsets = new TextBox();
		/// <summary>
		/// textBox_Offsets above starts as a fresh TextBox with no parent, so it is non-null before
		/// any real box is stored in it. This string companion starts null.
		/// </summary>
		public string textBox_Offsets_String;
		
    	//Variabili per le aree dei textbox delle tabelle (queste variabili servono per posizionare il TablePanel).
    	public List<System.Windows.Forms.Control.ControlCollection> collezioni_controlli_tabelle;

		/// <summary>
		/// SelectedTextBox follows the same pattern: a fresh, parentless TextBox, so reads never
		/// hit null before a real box is assigned. Setting its properties before then only changes
		/// that unseen instance.
		/// </summary>
		public TextBox SelectedTextBox = new TextBox();

		public string UnitName, PlottersSerialNumbers;

		/// <summary>
		/// Color is a struct, so until it is assigned this field holds Color.Empty and not a
		/// visible colour.
		/// </summary>
		public System.Drawing.Color accent_color;
		public string material_end_string, printer_stop_string, printer_start_string, printer_material_end_string, printer_count_reset_string;
		/// <summary>
		/// These ports sit outside the designer list and stay null until assigned. Like the
		/// designer ports, each one must be opened before use.
		/// </summary>
		public SerialPort sensors_serial_port, dancer_serial_port;
		public int printer_material_end_count, dancer_height_val, dancer_top_thresh, dancer_low_thresh;
		public bool messaggio_errore_carta_aperto;

		public bool imposto_nuovo_lblStatus;

        /// <summary>
        /// These private flags start false, and plotter_processing_cut_job starts null until a
        /// plotter is stored in it.
        /// </summary>
        bool errore_startup, y_non_maggiori_di_0, start_barcode_series;
        ClassPlotter plotter_processing_cut_job;

        int cam_shift_step;
        /// <summary>
        /// Image is not a component, so these images are outside the container that
        /// DisposeComponents releases. Each one keeps its GDI+ resources until it is disposed
        /// itself.
        /// </summary>
        Image x_plus, x_minus, y_plus, y_minus, img_fastforward, img_forward, img_stop, img_backward, img_fastbackward;        
        int old_form_width;
        Image img_lock;
        bool btnColorCal1_mouse_hover, btnColorCal2_mouse_hover;
        Image img_x_plus, img_x_minus, img_y_plus, img_y_minus, img_width_plus, img_width_minus, img_height_plus, img_height_minus;

		/// <summary>
		/// The order matters: InitializeComponent assigns the designer fields, and AvvioCM runs
		/// after it. Swapping the two calls would leave every control field null while AvvioCM
		/// runs.
		/// </summary>
		public MainForm() {
			InitializeComponent();
			AvvioCM();
		}

        /// <summary>
        /// The null check covers a container that was never assigned, since calling Dispose through
        /// a null reference would throw NullReferenceException.
        /// </summary>
        private void DisposeComponents() {
            if (components != null) {
                components.Dispose();
            }
        }
    }
}
