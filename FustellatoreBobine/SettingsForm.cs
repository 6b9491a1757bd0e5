/*
 * Builds a fixed-size, always-on-top settings window for one or two plotter heads. It covers
 * dashed-line lengths, saved and blank offsets, blackmark area limits, cutting tools, a check
 * area, sensors and a QR mode switch. Values pass through public fields: Load_ strings, flags and
 * ints hold shared options, and two PlotterSettings objects, one per head, pair each per-head
 * value with a reference to a text box. The designer gives each per-head value two boxes, suffix 1
 * and suffix 2, and most suffix-2 boxes either sit in columns sized 0 percent or start hidden.
 * Whether the correction boxes can be edited depends on the distortion check box and on which
 * PlotterSettings objects are in selected_plotters_settings, while the overcut check box drives
 * both overcut length boxes together.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FustellatoreBobine
{
	public partial class SettingsForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Starts false in the constructor.
        /// </summary>
        public bool SaveSettings; //indica se si vogliono salvare i settings attuali come default o no

        /// <summary>
        /// Created once in the constructor and never replaced in this form.
        /// selected_plotters_settings is matched against this exact instance, so assigning a new
        /// object would break the match for entries already in the list.
        /// </summary>
        public PlotterSettings primary_plotter_settings;

        /// <summary>
        /// Settings of the second head, under the same identity rule as primary_plotter_settings.
        /// </summary>
        public PlotterSettings secondary_plotter_settings;

        /// <summary>
        /// Holds the heads whose per-head boxes may be edited. It is matched by reference against
        /// primary_plotter_settings and secondary_plotter_settings.
        /// </summary>
        public List<PlotterSettings> selected_plotters_settings;

        ///<summary>
        ///Indica se il sensore di misurazione altezza rotolo è attivo o no
        ///</summary>
        public bool Load_cbSensorsState = false;
        /// <summary>
        /// Indica se il check inline della stampante verra fatto tramite 
        /// lettura matematica o tramite sensori.
        /// </summary>
        public bool Load_cbCheckInlinePrinter = false;
        /// <summary>
        /// Lunghezza del taglio in mm
        /// </summary>
        public String Load_CutLength = "";
        /// <summary>
        /// Lunghezza dello spazio in mm
        /// </summary>
        public String Load_SpaceLength = "";

        /// <summary>
        /// Numeric copies of Load_CutLength and Load_SpaceLength, both 0.0 after construction.
        /// </summary>
        public double check_CutLength = 0.0, check_SpaceLength = 0.0;
        /// <summary>
        /// Indica il tipo di approssimazione di curvatura
        /// </summary>
        public int Load_cmbCurveApprox = 0;
        /// <summary>
        /// Indica se bisogna usare il cut sorting oppure no.
        /// </summary>
        public bool Load_cbCutSorting = false;
        /// <summary>
        /// Indica la stampa verticale.
        /// </summary>
        public bool Load_cbVerticalStartPoint = false;
        /// <summary>
        /// Indica se si vuole attivare la correzione dei disallineamenti.
        /// </summary>
        public bool Load_cbEnableDistortionFixer = false;
        /// <summary>
        /// Indica se l'overcut è attivo.
        /// </summary>
        public bool Load_cbEnableOvercut = false;
        /// <summary>
        /// Indica la lunghezza dell'overcut di inizio.
        /// </summary>
        public String Load_tbOvercutStart = "";
        /// <summary>
        /// Indica la lunghezza dell'overcut di fine.
        /// </summary>
        public String Load_tbOvercutEnd = "";
        //offset x delle varie horizontal
        public int area_x_off = 0;
        //offset y delle varie horizontal
        public int area_y_off = 0;
        /// <summary>
        /// Area minima di controllo della 4 in pixel.
        /// </summary>
        public int min_area_4x4 = 0;
        /// <summary>
        /// Area massima di controllo della 4 in pixel.
        /// </summary>
        public int max_area_4x4 = 0;
        /// <summary>
        /// Area minima di controllo della 2 in pixel.
        /// </summary>
        public int min_area_2x2 = 0;
        /// <summary>
        /// Area massima di controllo della 2 in pixel.
        /// </summary>
        public int max_area_2x2 = 0;
        /// <summary>
        /// Loaded blackmark bounds, kept beside min_area_4x4 and the others. All four are zero
        /// after construction.
        /// </summary>
        public int Load_min_area_4x4 = 0;
        public int Load_max_area_4x4 = 0;
        public int Load_min_area_2x2 = 0;
        public int Load_max_area_2x2 = 0;
        /// <summary>
        /// cbSensors, cbCutSorting, cbVerticalStartPoint and cbEnableOvercut start checked in the
        /// designer, while cbInlinePrinterCheck and cbEnableDistortionFixer start unchecked.
        /// </summary>
        public System.Windows.Forms.CheckBox cbSensors;
        public System.Windows.Forms.Label lblCurveApprox;
        public System.Windows.Forms.CheckBox cbCutSorting;
        public System.Windows.Forms.GroupBox gbDashedLines;
        public System.Windows.Forms.TextBox tbSpaceLength;
        public System.Windows.Forms.Label lblSpaceLength;
        public System.Windows.Forms.TextBox tbCutLength;
        public System.Windows.Forms.Label lblCutLength;
        /// <summary>
        /// Drop-down list with four items, from Minimum to High. No SelectedIndex is set in the
        /// designer, so nothing is selected until code picks an item; Load_cmbCurveApprox's default
        /// 0 would pick Minimum if it is used as the index.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbCurveApprox;
        public System.Windows.Forms.CheckBox cbInlinePrinterCheck;
        public System.Windows.Forms.GroupBox gbSavedOffsets;
        public System.Windows.Forms.GroupBox gbTools;
        public System.Windows.Forms.GroupBox gbSensors;
        /// <summary>
        /// The four correction boxes start disabled. Only cbEnableDistortionFixer_CheckedChanged
        /// turns them on.
        /// </summary>
        public System.Windows.Forms.TextBox tbCorrectionY1;
        public System.Windows.Forms.TextBox tbCorrectionX1;
        public System.Windows.Forms.Label lblCorrectionY;
        public System.Windows.Forms.Label lblCorrectionX;
        /// <summary>
        /// Starts unchecked, so its handler has not run when the form opens and the correction
        /// boxes keep their disabled designer state.
        /// </summary>
        public System.Windows.Forms.CheckBox cbEnableDistortionFixer;
        /// <summary>
        /// tbOvercutStart and tbOvercutEnd start enabled with text 0, which matches the checked
        /// overcut box. Each spans two tabTools columns, so they stay visible even though column 3
        /// has zero width.
        /// </summary>
        public System.Windows.Forms.TextBox tbOvercutEnd;
        public System.Windows.Forms.TextBox tbOvercutStart;
        public System.Windows.Forms.Label lblOvercutEnd;
        public System.Windows.Forms.Label lblOvercutStart;
        public System.Windows.Forms.CheckBox cbEnableOvercut;
        public System.Windows.Forms.GroupBox gbCheckArea;
        public System.Windows.Forms.TextBox tbAreaHeight1;
        public System.Windows.Forms.Label lblAreaHeight;
        public System.Windows.Forms.TextBox tbAreaWidth1;
        public System.Windows.Forms.Label lblAreaWidth;
        public System.Windows.Forms.TextBox tbAreaY1;
        public System.Windows.Forms.Label lblAreaY;
        public System.Windows.Forms.TextBox tbAreaX1;
        public System.Windows.Forms.Label lblAreaX;
        public System.Windows.Forms.GroupBox gbBlackmarkTolerances;
        private Label lbl2x2mm;
        private Label lbl4x4mm;
        public System.Windows.Forms.TextBox tbBlackmark2x2MaxArea;
        public System.Windows.Forms.Label lblBlackmark2x2MaxArea;
        public System.Windows.Forms.TextBox tbBlackmark2x2MinArea;
        public System.Windows.Forms.Label lblBlackmark2x2MinArea;
        public System.Windows.Forms.TextBox tbBlackmark4x4MaxArea;
        public System.Windows.Forms.Label lblBlackmark4x4MaxArea;
        public System.Windows.Forms.TextBox tbBlackmark4x4MinArea;
        public System.Windows.Forms.Label lblBlackmark4x4MinArea;
        public Button btnResetSettings;
        /// <summary>
        /// Starts disabled with text 0, and nothing in this form enables it.
        /// </summary>
        public System.Windows.Forms.TextBox tbRotation1;
        public System.Windows.Forms.Label lblRotation;
        /// <summary>
        /// In tabCheckAreaUp the four move buttons form a cross around the empty cell at column 3,
        /// row 1: X plus above, X minus below, Y minus to the left and Y plus to the right.
        /// </summary>
        public System.Windows.Forms.Button btnAreaXPlus;
        public System.Windows.Forms.Button btnAreaYMinus;
        public System.Windows.Forms.Button btnAreaXMinus;
        public System.Windows.Forms.Button btnAreaYPlus;
        public System.Windows.Forms.Button btnAreaWidthPlus;
        public System.Windows.Forms.Button btnAreaWidthMinus;
        public System.Windows.Forms.Button btnAreaHeightPlus;
        public System.Windows.Forms.Button btnAreaHeightMinus;
        public Button btnSaveNewDefaultSet;
        private TableLayoutPanel tabSettings;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        public TableLayoutPanel tabSaveCancel;
        public TableLayoutPanel tableLayoutPanel4;
        public TableLayoutPanel tabResetNewDefault;
        public TableLayoutPanel tabDashedLines;
        public TableLayoutPanel tabSavedOffsets;
        public TableLayoutPanel tabBlackmarkTolerances;
        public TableLayoutPanel tabTools;
        private TableLayoutPanel tabCheckArea;
        public TableLayoutPanel tabCheckAreaUp;
        public TableLayoutPanel tabCheckAreaDown;
        public TableLayoutPanel tabSensors;
        public CheckBox cbVerticalStartPoint;
        /// <summary>
        /// Toggle drawn as a button, red when unchecked and lime green when checked. It starts
        /// checked but invisible, in a zero-width column of tabTools.
        /// </summary>
        private CheckBox cbLockDist;

        public GroupBox gbBlankConst;
        public TableLayoutPanel tabBlankOffsets;
        public TextBox tbBlankDeltaY1;
        public TextBox tbBlankDeltaX1;
        public Label lblBlankDeltaX;
        public Label lblBlankDeltaY;
        /// <summary>
        /// Starts unchecked, and no handler in this form reacts to its changes.
        /// </summary>
        public CheckBox cbQrMode;
        /// <summary>
        /// Sits in column 3 of tabSavedOffsets, which is sized 0 percent, so it is laid out 1 px
        /// wide. tbDeltaY2 gets the same treatment, and so do tbCorrectionX2, tbCorrectionY2 and
        /// tbRotation2 in tabTools.
        /// </summary>
        public TextBox tbDeltaX2;
        public TextBox tbDeltaY2;
        /// <summary>
        /// Unlike the other suffix-2 boxes, this box and tbBlankDeltaY2 get a column of about 19.6
        /// percent and show at 42 px wide, though they are disabled.
        /// </summary>
        public TextBox tbBlankDeltaX2;
        public TextBox tbBlankDeltaY2;
        public TextBox tbCorrectionX2;
        public TextBox tbCorrectionY2;
        public TextBox tbRotation2;
        /// <summary>
        /// Every lblN1_ and lblN2_ label starts invisible. The lblN1_ labels use the ActiveBorder
        /// text colour and the lblN2_ labels use ControlText.
        /// </summary>
        public Label lblN1_DeltaX;
        public Label lblN1_DeltaY;
        public Label lblN2_DeltaX;
        public Label lblN2_DeltaY;
        public Label lblN2_Rot;
        public Label lblN1_Rot;
        public Label lblN2_CorrY;
        public Label lblN1_CorrY;
        public Label lblN2_CorrX;
        public Label lblN1_CorrX;
        public Label lblN2_BlankDeltaY;
        public Label lblN2_BlankDeltaX;
        public Label lblN1_BlankDeltaX;
        public Label lblN1_BlankDeltaY;
        private TableLayoutPanel tabQrMode;
        public Button btnBarcodeFolder;
        /// <summary>
        /// Starts hidden, which also hides both head selector buttons and their indicator boxes
        /// until code sets Visible.
        /// </summary>
        public TableLayoutPanel tabSettingsPlotter;
        public TableLayoutPanel tabCheckAreaXY;
        public TableLayoutPanel tabSecondaryPlotterSettings;
        public CheckBox cbSecondaryPlotterSettings;
        /// <summary>
        /// Disabled, so the user cannot toggle it. Its checked state, drawn in lime, can only
        /// change from code.
        /// </summary>
        public CheckBox cbSecondaryLedSettings;
        public TableLayoutPanel tabPrimaryPlotterSettings;
        /// <summary>
        /// Button-style toggle that turns silver when checked. No CheckedChanged handler is
        /// attached to it in this form.
        /// </summary>
        public CheckBox cbPrimaryPlotterSettings;
        public CheckBox cbPrimaryLedSettings;
        public Label lblN1_AreaX;
        /// <summary>
        /// Hidden and disabled at start, placed in the 0 percent top row of tabCheckAreaXY.
        /// tbAreaX1 fills the full-height row below it.
        /// </summary>
        public TextBox tbAreaX2;
        public Label lblN2_AreaX;
        public TableLayoutPanel tabAreaY;
        public Label lblN2_AreaY;
        public Label lblN1_AreaY;
        /// <summary>
        /// The designer leaves tbAreaY1 and tbAreaY2 enabled, unlike the X, width and height boxes.
        /// </summary>
        public TextBox tbAreaY2;
        public TableLayoutPanel tabAreaWidth;
        public Label lblN1_Width;
        public TextBox tbAreaHeight2;
        public Label lblN2_Width;
        public TableLayoutPanel tabAreaHeight;
        public Label lblN1_Height;
        public Label lblN2_Height;
        public TextBox tbAreaWidth2;
        private TableLayoutPanel tableLayoutPanel7;
        /// <summary>
        /// Both rotation buttons take zoomed background images from the form's resources. Click is
        /// wired to btnRotOrario_Click here and to btnRotAntiorario_Click on the other button.
        /// </summary>
        public Button btnRotOrario;
        public Button btnRotAntiorario;

        // lingua di default
        public short OldOffsets_lingua_scelta = 0;

        public System.Windows.Forms.Label lblDeltaX;
        /// <summary>
        /// Disabled with text 0. Nothing in this form enables the saved-offset boxes.
        /// </summary>
        public System.Windows.Forms.TextBox tbDeltaX1;
        public System.Windows.Forms.TextBox tbDeltaY1;
        public System.Windows.Forms.Label lblDeltaY;
        public System.Windows.Forms.Button btnSaveOldOff;
        public System.Windows.Forms.Button btnCancOldOff;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The fields are reset before InitializeComponent builds the controls. The designer then
        /// applies its own defaults to the controls, such as cut and space 2 mm and blackmark areas
        /// 2900/4100 and 484/1156 px. Those control values do not match these field values until
        /// someone copies between them.
        /// </summary>
        public SettingsForm()
		{
            // inizializzazioni
            SaveSettings = false;
            // Two separate PlotterSettings instances are created. Their identity is what the
            // selection list is tested against.
            primary_plotter_settings = new PlotterSettings();
            secondary_plotter_settings = new PlotterSettings();
            // Starts empty, so no head's correction boxes can be enabled until the caller adds one
            // of the two instances above.
            selected_plotters_settings = new List<PlotterSettings>();
            // Each of these assignments repeats its field initializer, so the form starts in the
            // same state even if a declared default is later changed.
            Load_cbSensorsState = false;
            Load_cbCheckInlinePrinter = false;
            Load_CutLength = "";
            Load_SpaceLength = "";
            check_CutLength = 0.0;
            check_SpaceLength = 0.0;
            Load_cmbCurveApprox = 0;
            Load_cbCutSorting = false;
            Load_cbVerticalStartPoint = false;
            Load_cbEnableDistortionFixer = false;
            Load_cbEnableOvercut = false;
            Load_tbOvercutStart = "";
            Load_tbOvercutEnd = "";
            area_x_off = 0;
            area_y_off = 0;
            min_area_4x4 = 0;
            max_area_4x4 = 0;
            min_area_2x2 = 0;
            max_area_2x2 = 0;
            Load_min_area_4x4 = 0;
            Load_max_area_4x4 = 0;
            Load_min_area_2x2 = 0;
            Load_max_area_2x2 = 0;
            OldOffsets_lingua_scelta = 0;

            // The controls exist only after this call, so no step above may touch them. The
            // CheckedChanged, Click, FormClosing and VisibleChanged handlers it attaches can fire
            // only from this point on.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer path.
            // base.Dispose always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.lblDeltaX = new System.Windows.Forms.Label();
            this.tbDeltaX1 = new System.Windows.Forms.TextBox();
            this.tbDeltaY1 = new System.Windows.Forms.TextBox();
            this.lblDeltaY = new System.Windows.Forms.Label();
            this.btnSaveOldOff = new System.Windows.Forms.Button();
            this.btnCancOldOff = new System.Windows.Forms.Button();
            this.cbSensors = new System.Windows.Forms.CheckBox();
            this.lblCurveApprox = new System.Windows.Forms.Label();
            this.cbCutSorting = new System.Windows.Forms.CheckBox();
            this.gbDashedLines = new System.Windows.Forms.GroupBox();
            this.tabDashedLines = new System.Windows.Forms.TableLayoutPanel();
            this.tbSpaceLength = new System.Windows.Forms.TextBox();
            this.lblCutLength = new System.Windows.Forms.Label();
            this.lblSpaceLength = new System.Windows.Forms.Label();
            this.tbCutLength = new System.Windows.Forms.TextBox();
            this.cmbCurveApprox = new System.Windows.Forms.ComboBox();
            this.cbInlinePrinterCheck = new System.Windows.Forms.CheckBox();
            this.gbSavedOffsets = new System.Windows.Forms.GroupBox();
            this.tabSavedOffsets = new System.Windows.Forms.TableLayoutPanel();
            this.tbDeltaX2 = new System.Windows.Forms.TextBox();
            this.tbDeltaY2 = new System.Windows.Forms.TextBox();
            this.lblN1_DeltaX = new System.Windows.Forms.Label();
            this.lblN1_DeltaY = new System.Windows.Forms.Label();
            this.lblN2_DeltaX = new System.Windows.Forms.Label();
            this.lblN2_DeltaY = new System.Windows.Forms.Label();
            this.gbTools = new System.Windows.Forms.GroupBox();
            this.tabTools = new System.Windows.Forms.TableLayoutPanel();
            this.lblN2_Rot = new System.Windows.Forms.Label();
            this.lblN1_Rot = new System.Windows.Forms.Label();
            this.lblN2_CorrY = new System.Windows.Forms.Label();
            this.lblN1_CorrY = new System.Windows.Forms.Label();
            this.lblN2_CorrX = new System.Windows.Forms.Label();
            this.cbLockDist = new System.Windows.Forms.CheckBox();
            this.tbRotation1 = new System.Windows.Forms.TextBox();
            this.lblRotation = new System.Windows.Forms.Label();
            this.cbEnableDistortionFixer = new System.Windows.Forms.CheckBox();
            this.tbOvercutEnd = new System.Windows.Forms.TextBox();
            this.lblCorrectionX = new System.Windows.Forms.Label();
            this.tbCorrectionX1 = new System.Windows.Forms.TextBox();
            this.lblOvercutEnd = new System.Windows.Forms.Label();
            this.tbOvercutStart = new System.Windows.Forms.TextBox();
            this.lblCorrectionY = new System.Windows.Forms.Label();
            this.tbCorrectionY1 = new System.Windows.Forms.TextBox();
            this.lblOvercutStart = new System.Windows.Forms.Label();
            this.cbEnableOvercut = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRotOrario = new System.Windows.Forms.Button();
            this.btnRotAntiorario = new System.Windows.Forms.Button();
            this.cbVerticalStartPoint = new System.Windows.Forms.CheckBox();
            this.tbCorrectionX2 = new System.Windows.Forms.TextBox();
            this.tbCorrectionY2 = new System.Windows.Forms.TextBox();
            this.tbRotation2 = new System.Windows.Forms.TextBox();
            this.lblN1_CorrX = new System.Windows.Forms.Label();
            this.gbSensors = new System.Windows.Forms.GroupBox();
            this.tabSensors = new System.Windows.Forms.TableLayoutPanel();
            this.gbCheckArea = new System.Windows.Forms.GroupBox();
            this.tabCheckArea = new System.Windows.Forms.TableLayoutPanel();
            this.tabCheckAreaUp = new System.Windows.Forms.TableLayoutPanel();
            this.btnAreaXPlus = new System.Windows.Forms.Button();
            this.btnAreaYPlus = new System.Windows.Forms.Button();
            this.btnAreaXMinus = new System.Windows.Forms.Button();
            this.btnAreaYMinus = new System.Windows.Forms.Button();
            this.tabCheckAreaXY = new System.Windows.Forms.TableLayoutPanel();
            this.lblAreaX = new System.Windows.Forms.Label();
            this.lblN2_AreaX = new System.Windows.Forms.Label();
            this.tbAreaX2 = new System.Windows.Forms.TextBox();
            this.tbAreaX1 = new System.Windows.Forms.TextBox();
            this.lblN1_AreaX = new System.Windows.Forms.Label();
            this.tabAreaY = new System.Windows.Forms.TableLayoutPanel();
            this.lblN1_AreaY = new System.Windows.Forms.Label();
            this.tbAreaY1 = new System.Windows.Forms.TextBox();
            this.lblAreaY = new System.Windows.Forms.Label();
            this.lblN2_AreaY = new System.Windows.Forms.Label();
            this.tbAreaY2 = new System.Windows.Forms.TextBox();
            this.tabCheckAreaDown = new System.Windows.Forms.TableLayoutPanel();
            this.tabAreaHeight = new System.Windows.Forms.TableLayoutPanel();
            this.lblN2_Height = new System.Windows.Forms.Label();
            this.tbAreaWidth2 = new System.Windows.Forms.TextBox();
            this.lblAreaHeight = new System.Windows.Forms.Label();
            this.lblN1_Height = new System.Windows.Forms.Label();
            this.tbAreaWidth1 = new System.Windows.Forms.TextBox();
            this.tabAreaWidth = new System.Windows.Forms.TableLayoutPanel();
            this.lblAreaWidth = new System.Windows.Forms.Label();
            this.tbAreaHeight2 = new System.Windows.Forms.TextBox();
            this.lblN2_Width = new System.Windows.Forms.Label();
            this.tbAreaHeight1 = new System.Windows.Forms.TextBox();
            this.lblN1_Width = new System.Windows.Forms.Label();
            this.btnAreaWidthPlus = new System.Windows.Forms.Button();
            this.btnAreaWidthMinus = new System.Windows.Forms.Button();
            this.btnAreaHeightMinus = new System.Windows.Forms.Button();
            this.btnAreaHeightPlus = new System.Windows.Forms.Button();
            this.gbBlackmarkTolerances = new System.Windows.Forms.GroupBox();
            this.tabBlackmarkTolerances = new System.Windows.Forms.TableLayoutPanel();
            this.tbBlackmark2x2MaxArea = new System.Windows.Forms.TextBox();
            this.lbl2x2mm = new System.Windows.Forms.Label();
            this.lblBlackmark2x2MaxArea = new System.Windows.Forms.Label();
            this.lbl4x4mm = new System.Windows.Forms.Label();
            this.tbBlackmark2x2MinArea = new System.Windows.Forms.TextBox();
            this.lblBlackmark4x4MinArea = new System.Windows.Forms.Label();
            this.lblBlackmark2x2MinArea = new System.Windows.Forms.Label();
            this.lblBlackmark4x4MaxArea = new System.Windows.Forms.Label();
            this.tbBlackmark4x4MinArea = new System.Windows.Forms.TextBox();
            this.tbBlackmark4x4MaxArea = new System.Windows.Forms.TextBox();
            this.btnResetSettings = new System.Windows.Forms.Button();
            this.btnSaveNewDefaultSet = new System.Windows.Forms.Button();
            this.tabSettings = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gbBlankConst = new System.Windows.Forms.GroupBox();
            this.tabBlankOffsets = new System.Windows.Forms.TableLayoutPanel();
            this.lblN2_BlankDeltaY = new System.Windows.Forms.Label();
            this.lblN2_BlankDeltaX = new System.Windows.Forms.Label();
            this.tbBlankDeltaX1 = new System.Windows.Forms.TextBox();
            this.tbBlankDeltaX2 = new System.Windows.Forms.TextBox();
            this.tbBlankDeltaY2 = new System.Windows.Forms.TextBox();
            this.tbBlankDeltaY1 = new System.Windows.Forms.TextBox();
            this.lblN1_BlankDeltaX = new System.Windows.Forms.Label();
            this.lblBlankDeltaX = new System.Windows.Forms.Label();
            this.lblN1_BlankDeltaY = new System.Windows.Forms.Label();
            this.lblBlankDeltaY = new System.Windows.Forms.Label();
            this.tabSaveCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tabQrMode = new System.Windows.Forms.TableLayoutPanel();
            this.cbQrMode = new System.Windows.Forms.CheckBox();
            this.btnBarcodeFolder = new System.Windows.Forms.Button();
            this.tabResetNewDefault = new System.Windows.Forms.TableLayoutPanel();
            this.tabSettingsPlotter = new System.Windows.Forms.TableLayoutPanel();
            this.tabSecondaryPlotterSettings = new System.Windows.Forms.TableLayoutPanel();
            this.cbSecondaryPlotterSettings = new System.Windows.Forms.CheckBox();
            this.cbSecondaryLedSettings = new System.Windows.Forms.CheckBox();
            this.tabPrimaryPlotterSettings = new System.Windows.Forms.TableLayoutPanel();
            this.cbPrimaryPlotterSettings = new System.Windows.Forms.CheckBox();
            this.cbPrimaryLedSettings = new System.Windows.Forms.CheckBox();
            this.gbDashedLines.SuspendLayout();
            this.tabDashedLines.SuspendLayout();
            this.gbSavedOffsets.SuspendLayout();
            this.tabSavedOffsets.SuspendLayout();
            this.gbTools.SuspendLayout();
            this.tabTools.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.gbSensors.SuspendLayout();
            this.tabSensors.SuspendLayout();
            this.gbCheckArea.SuspendLayout();
            this.tabCheckArea.SuspendLayout();
            this.tabCheckAreaUp.SuspendLayout();
            this.tabCheckAreaXY.SuspendLayout();
            this.tabAreaY.SuspendLayout();
            this.tabCheckAreaDown.SuspendLayout();
            this.tabAreaHeight.SuspendLayout();
            this.tabAreaWidth.SuspendLayout();
            this.gbBlackmarkTolerances.SuspendLayout();
            this.tabBlackmarkTolerances.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbBlankConst.SuspendLayout();
            this.tabBlankOffsets.SuspendLayout();
            this.tabSaveCancel.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabQrMode.SuspendLayout();
            this.tabResetNewDefault.SuspendLayout();
            this.tabSettingsPlotter.SuspendLayout();
            this.tabSecondaryPlotterSettings.SuspendLayout();
            this.tabPrimaryPlotterSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDeltaX
            // 
            this.lblDeltaX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDeltaX.AutoSize = true;
            this.lblDeltaX.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDeltaX.Location = new System.Drawing.Point(3, 11);
            this.lblDeltaX.Name = "lblDeltaX";
            this.lblDeltaX.Size = new System.Drawing.Size(82, 15);
            this.lblDeltaX.TabIndex = 0;
            this.lblDeltaX.Text = "Delta X (mm):";
            // 
            // tbDeltaX1
            // 
            this.tbDeltaX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDeltaX1.Enabled = false;
            this.tbDeltaX1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbDeltaX1.Location = new System.Drawing.Point(172, 8);
            this.tbDeltaX1.Name = "tbDeltaX1";
            this.tbDeltaX1.Size = new System.Drawing.Size(72, 21);
            this.tbDeltaX1.TabIndex = 0;
            this.tbDeltaX1.Text = "0";
            this.tbDeltaX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbDeltaY1
            // 
            this.tbDeltaY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDeltaY1.Enabled = false;
            this.tbDeltaY1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbDeltaY1.Location = new System.Drawing.Point(172, 45);
            this.tbDeltaY1.Name = "tbDeltaY1";
            this.tbDeltaY1.Size = new System.Drawing.Size(72, 21);
            this.tbDeltaY1.TabIndex = 1;
            this.tbDeltaY1.Text = "0";
            this.tbDeltaY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDeltaY
            // 
            this.lblDeltaY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDeltaY.AutoSize = true;
            this.lblDeltaY.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDeltaY.Location = new System.Drawing.Point(3, 48);
            this.lblDeltaY.Name = "lblDeltaY";
            this.lblDeltaY.Size = new System.Drawing.Size(82, 15);
            this.lblDeltaY.TabIndex = 2;
            this.lblDeltaY.Text = "Delta Y (mm):";
            // 
            // btnSaveOldOff
            // 
            this.btnSaveOldOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaveOldOff.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnSaveOldOff.Location = new System.Drawing.Point(3, 3);
            this.btnSaveOldOff.Name = "btnSaveOldOff";
            this.btnSaveOldOff.Size = new System.Drawing.Size(124, 43);
            this.btnSaveOldOff.TabIndex = 0;
            this.btnSaveOldOff.Text = "Save";
            this.btnSaveOldOff.UseVisualStyleBackColor = true;
            // 
            // btnCancOldOff
            // 
            this.btnCancOldOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancOldOff.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnCancOldOff.Location = new System.Drawing.Point(133, 3);
            this.btnCancOldOff.Name = "btnCancOldOff";
            this.btnCancOldOff.Size = new System.Drawing.Size(124, 43);
            this.btnCancOldOff.TabIndex = 1;
            this.btnCancOldOff.Text = "Cancel";
            this.btnCancOldOff.UseVisualStyleBackColor = true;
            this.btnCancOldOff.Click += new System.EventHandler(this.btnCancOldOff_Click);
            // 
            // cbSensors
            // 
            this.cbSensors.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSensors.AutoSize = true;
            this.cbSensors.Checked = true;
            this.cbSensors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSensors.Font = new System.Drawing.Font("Arial", 9F);
            this.cbSensors.Location = new System.Drawing.Point(3, 5);
            this.cbSensors.Name = "cbSensors";
            this.cbSensors.Size = new System.Drawing.Size(173, 19);
            this.cbSensors.TabIndex = 0;
            this.cbSensors.Text = "Media/Lamination sensors";
            this.cbSensors.UseVisualStyleBackColor = true;
            // 
            // lblCurveApprox
            // 
            this.lblCurveApprox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCurveApprox.AutoSize = true;
            this.lblCurveApprox.Font = new System.Drawing.Font("Arial", 9F);
            this.lblCurveApprox.Location = new System.Drawing.Point(3, 7);
            this.lblCurveApprox.Name = "lblCurveApprox";
            this.lblCurveApprox.Size = new System.Drawing.Size(88, 30);
            this.lblCurveApprox.TabIndex = 7;
            this.lblCurveApprox.Text = "Curve\r\napproximation:";
            // 
            // cbCutSorting
            // 
            this.cbCutSorting.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbCutSorting.AutoSize = true;
            this.cbCutSorting.Checked = true;
            this.cbCutSorting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCutSorting.Font = new System.Drawing.Font("Arial", 9F);
            this.cbCutSorting.Location = new System.Drawing.Point(3, 52);
            this.cbCutSorting.Name = "cbCutSorting";
            this.cbCutSorting.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbCutSorting.Size = new System.Drawing.Size(86, 19);
            this.cbCutSorting.TabIndex = 1;
            this.cbCutSorting.Text = "Cut sorting";
            this.cbCutSorting.UseVisualStyleBackColor = true;
            // 
            // gbDashedLines
            // 
            this.gbDashedLines.Controls.Add(this.tabDashedLines);
            this.gbDashedLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDashedLines.Font = new System.Drawing.Font("Arial", 9F);
            this.gbDashedLines.ForeColor = System.Drawing.Color.Magenta;
            this.gbDashedLines.Location = new System.Drawing.Point(3, 193);
            this.gbDashedLines.Name = "gbDashedLines";
            this.gbDashedLines.Size = new System.Drawing.Size(254, 79);
            this.gbDashedLines.TabIndex = 1;
            this.gbDashedLines.TabStop = false;
            this.gbDashedLines.Text = "Dashed lines";
            // 
            // tabDashedLines
            // 
            this.tabDashedLines.ColumnCount = 2;
            this.tabDashedLines.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.61682F));
            this.tabDashedLines.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.38318F));
            this.tabDashedLines.Controls.Add(this.tbSpaceLength, 1, 1);
            this.tabDashedLines.Controls.Add(this.lblCutLength, 0, 0);
            this.tabDashedLines.Controls.Add(this.lblSpaceLength, 0, 1);
            this.tabDashedLines.Controls.Add(this.tbCutLength, 1, 0);
            this.tabDashedLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDashedLines.Location = new System.Drawing.Point(3, 17);
            this.tabDashedLines.Name = "tabDashedLines";
            this.tabDashedLines.RowCount = 2;
            this.tabDashedLines.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabDashedLines.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabDashedLines.Size = new System.Drawing.Size(248, 59);
            this.tabDashedLines.TabIndex = 15;
            // 
            // tbSpaceLength
            // 
            this.tbSpaceLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSpaceLength.Location = new System.Drawing.Point(158, 33);
            this.tbSpaceLength.Name = "tbSpaceLength";
            this.tbSpaceLength.Size = new System.Drawing.Size(87, 21);
            this.tbSpaceLength.TabIndex = 1;
            this.tbSpaceLength.Text = "2";
            this.tbSpaceLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCutLength
            // 
            this.lblCutLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCutLength.AutoSize = true;
            this.lblCutLength.Font = new System.Drawing.Font("Arial", 9F);
            this.lblCutLength.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCutLength.Location = new System.Drawing.Point(3, 7);
            this.lblCutLength.Name = "lblCutLength";
            this.lblCutLength.Size = new System.Drawing.Size(99, 15);
            this.lblCutLength.TabIndex = 4;
            this.lblCutLength.Text = "Cut length (mm):";
            // 
            // lblSpaceLength
            // 
            this.lblSpaceLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSpaceLength.AutoSize = true;
            this.lblSpaceLength.Font = new System.Drawing.Font("Arial", 9F);
            this.lblSpaceLength.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSpaceLength.Location = new System.Drawing.Point(3, 36);
            this.lblSpaceLength.Name = "lblSpaceLength";
            this.lblSpaceLength.Size = new System.Drawing.Size(115, 15);
            this.lblSpaceLength.TabIndex = 6;
            this.lblSpaceLength.Text = "Space length (mm):";
            // 
            // tbCutLength
            // 
            this.tbCutLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCutLength.Location = new System.Drawing.Point(158, 4);
            this.tbCutLength.Name = "tbCutLength";
            this.tbCutLength.Size = new System.Drawing.Size(87, 21);
            this.tbCutLength.TabIndex = 0;
            this.tbCutLength.Text = "2";
            this.tbCutLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmbCurveApprox
            // 
            this.cmbCurveApprox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabTools.SetColumnSpan(this.cmbCurveApprox, 2);
            this.cmbCurveApprox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurveApprox.Font = new System.Drawing.Font("Arial", 9F);
            this.cmbCurveApprox.FormattingEnabled = true;
            this.cmbCurveApprox.Items.AddRange(new object[] {
            "Minimum",
            "Low",
            "Normal",
            "High"});
            this.cmbCurveApprox.Location = new System.Drawing.Point(146, 10);
            this.cmbCurveApprox.Name = "cmbCurveApprox";
            this.cmbCurveApprox.Size = new System.Drawing.Size(96, 23);
            this.cmbCurveApprox.TabIndex = 0;
            // 
            // cbInlinePrinterCheck
            // 
            this.cbInlinePrinterCheck.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbInlinePrinterCheck.AutoSize = true;
            this.cbInlinePrinterCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.cbInlinePrinterCheck.Location = new System.Drawing.Point(3, 35);
            this.cbInlinePrinterCheck.Name = "cbInlinePrinterCheck";
            this.cbInlinePrinterCheck.Size = new System.Drawing.Size(132, 19);
            this.cbInlinePrinterCheck.TabIndex = 1;
            this.cbInlinePrinterCheck.Text = "Check inline printer";
            this.cbInlinePrinterCheck.UseVisualStyleBackColor = true;
            // 
            // gbSavedOffsets
            // 
            this.gbSavedOffsets.Controls.Add(this.tabSavedOffsets);
            this.gbSavedOffsets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSavedOffsets.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.gbSavedOffsets.Location = new System.Drawing.Point(3, 3);
            this.gbSavedOffsets.Name = "gbSavedOffsets";
            this.gbSavedOffsets.Size = new System.Drawing.Size(254, 95);
            this.gbSavedOffsets.TabIndex = 0;
            this.gbSavedOffsets.TabStop = false;
            this.gbSavedOffsets.Text = "Saved offsets";
            // 
            // tabSavedOffsets
            // 
            this.tabSavedOffsets.ColumnCount = 5;
            this.tabSavedOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68.22334F));
            this.tabSavedOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabSavedOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.77666F));
            this.tabSavedOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabSavedOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabSavedOffsets.Controls.Add(this.tbDeltaX1, 2, 0);
            this.tabSavedOffsets.Controls.Add(this.lblDeltaX, 0, 0);
            this.tabSavedOffsets.Controls.Add(this.tbDeltaX2, 3, 0);
            this.tabSavedOffsets.Controls.Add(this.lblDeltaY, 0, 1);
            this.tabSavedOffsets.Controls.Add(this.tbDeltaY2, 3, 1);
            this.tabSavedOffsets.Controls.Add(this.tbDeltaY1, 2, 1);
            this.tabSavedOffsets.Controls.Add(this.lblN1_DeltaX, 1, 0);
            this.tabSavedOffsets.Controls.Add(this.lblN1_DeltaY, 1, 1);
            this.tabSavedOffsets.Controls.Add(this.lblN2_DeltaX, 4, 0);
            this.tabSavedOffsets.Controls.Add(this.lblN2_DeltaY, 4, 1);
            this.tabSavedOffsets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSavedOffsets.Location = new System.Drawing.Point(3, 17);
            this.tabSavedOffsets.Name = "tabSavedOffsets";
            this.tabSavedOffsets.RowCount = 2;
            this.tabSavedOffsets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSavedOffsets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSavedOffsets.Size = new System.Drawing.Size(248, 75);
            this.tabSavedOffsets.TabIndex = 15;
            // 
            // tbDeltaX2
            // 
            this.tbDeltaX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDeltaX2.Enabled = false;
            this.tbDeltaX2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbDeltaX2.Location = new System.Drawing.Point(250, 8);
            this.tbDeltaX2.Name = "tbDeltaX2";
            this.tbDeltaX2.Size = new System.Drawing.Size(1, 21);
            this.tbDeltaX2.TabIndex = 3;
            this.tbDeltaX2.Text = "0";
            this.tbDeltaX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbDeltaY2
            // 
            this.tbDeltaY2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDeltaY2.Enabled = false;
            this.tbDeltaY2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbDeltaY2.Location = new System.Drawing.Point(250, 45);
            this.tbDeltaY2.Name = "tbDeltaY2";
            this.tbDeltaY2.Size = new System.Drawing.Size(1, 21);
            this.tbDeltaY2.TabIndex = 4;
            this.tbDeltaY2.Text = "0";
            this.tbDeltaY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblN1_DeltaX
            // 
            this.lblN1_DeltaX.AutoSize = true;
            this.lblN1_DeltaX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_DeltaX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_DeltaX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_DeltaX.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_DeltaX.Location = new System.Drawing.Point(170, 7);
            this.lblN1_DeltaX.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN1_DeltaX.Name = "lblN1_DeltaX";
            this.lblN1_DeltaX.Size = new System.Drawing.Size(1, 23);
            this.lblN1_DeltaX.TabIndex = 49;
            this.lblN1_DeltaX.Text = "2";
            this.lblN1_DeltaX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_DeltaX.Visible = false;
            // 
            // lblN1_DeltaY
            // 
            this.lblN1_DeltaY.AutoSize = true;
            this.lblN1_DeltaY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_DeltaY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_DeltaY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_DeltaY.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_DeltaY.Location = new System.Drawing.Point(170, 44);
            this.lblN1_DeltaY.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN1_DeltaY.Name = "lblN1_DeltaY";
            this.lblN1_DeltaY.Size = new System.Drawing.Size(1, 24);
            this.lblN1_DeltaY.TabIndex = 50;
            this.lblN1_DeltaY.Text = "2";
            this.lblN1_DeltaY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_DeltaY.Visible = false;
            // 
            // lblN2_DeltaX
            // 
            this.lblN2_DeltaX.AutoSize = true;
            this.lblN2_DeltaX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_DeltaX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_DeltaX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_DeltaX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_DeltaX.Location = new System.Drawing.Point(248, 7);
            this.lblN2_DeltaX.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN2_DeltaX.Name = "lblN2_DeltaX";
            this.lblN2_DeltaX.Size = new System.Drawing.Size(1, 23);
            this.lblN2_DeltaX.TabIndex = 51;
            this.lblN2_DeltaX.Text = "1";
            this.lblN2_DeltaX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_DeltaX.Visible = false;
            // 
            // lblN2_DeltaY
            // 
            this.lblN2_DeltaY.AutoSize = true;
            this.lblN2_DeltaY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_DeltaY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_DeltaY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_DeltaY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_DeltaY.Location = new System.Drawing.Point(248, 44);
            this.lblN2_DeltaY.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN2_DeltaY.Name = "lblN2_DeltaY";
            this.lblN2_DeltaY.Size = new System.Drawing.Size(1, 24);
            this.lblN2_DeltaY.TabIndex = 52;
            this.lblN2_DeltaY.Text = "1";
            this.lblN2_DeltaY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_DeltaY.Visible = false;
            // 
            // gbTools
            // 
            this.gbTools.Controls.Add(this.tabTools);
            this.gbTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTools.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.gbTools.Location = new System.Drawing.Point(3, 3);
            this.gbTools.Name = "gbTools";
            this.gbTools.Size = new System.Drawing.Size(252, 478);
            this.gbTools.TabIndex = 0;
            this.gbTools.TabStop = false;
            this.gbTools.Text = "Tools";
            // 
            // tabTools
            // 
            this.tabTools.ColumnCount = 5;
            this.tabTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.36735F));
            this.tabTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.63265F));
            this.tabTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabTools.Controls.Add(this.lblN2_Rot, 4, 12);
            this.tabTools.Controls.Add(this.lblN1_Rot, 1, 12);
            this.tabTools.Controls.Add(this.lblN2_CorrY, 4, 6);
            this.tabTools.Controls.Add(this.lblN1_CorrY, 1, 6);
            this.tabTools.Controls.Add(this.lblN2_CorrX, 4, 5);
            this.tabTools.Controls.Add(this.cbLockDist, 3, 4);
            this.tabTools.Controls.Add(this.lblCurveApprox, 0, 0);
            this.tabTools.Controls.Add(this.cmbCurveApprox, 2, 0);
            this.tabTools.Controls.Add(this.tbRotation1, 2, 12);
            this.tabTools.Controls.Add(this.cbCutSorting, 0, 1);
            this.tabTools.Controls.Add(this.lblRotation, 0, 12);
            this.tabTools.Controls.Add(this.cbEnableDistortionFixer, 0, 4);
            this.tabTools.Controls.Add(this.tbOvercutEnd, 2, 10);
            this.tabTools.Controls.Add(this.lblCorrectionX, 0, 5);
            this.tabTools.Controls.Add(this.tbCorrectionX1, 2, 5);
            this.tabTools.Controls.Add(this.lblOvercutEnd, 0, 10);
            this.tabTools.Controls.Add(this.tbOvercutStart, 2, 9);
            this.tabTools.Controls.Add(this.lblCorrectionY, 0, 6);
            this.tabTools.Controls.Add(this.tbCorrectionY1, 2, 6);
            this.tabTools.Controls.Add(this.lblOvercutStart, 0, 9);
            this.tabTools.Controls.Add(this.cbEnableOvercut, 0, 8);
            this.tabTools.Controls.Add(this.tableLayoutPanel7, 1, 13);
            this.tabTools.Controls.Add(this.cbVerticalStartPoint, 0, 2);
            this.tabTools.Controls.Add(this.tbCorrectionX2, 3, 5);
            this.tabTools.Controls.Add(this.tbCorrectionY2, 3, 6);
            this.tabTools.Controls.Add(this.tbRotation2, 3, 12);
            this.tabTools.Controls.Add(this.lblN1_CorrX, 1, 5);
            this.tabTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTools.Location = new System.Drawing.Point(3, 17);
            this.tabTools.Name = "tabTools";
            this.tabTools.RowCount = 14;
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.764125F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.035088F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.795038F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.887944F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.479908F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.279917F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.279917F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.234442F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.476203F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.970713F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.721628F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 3.287035F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.108019F));
            this.tabTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.680032F));
            this.tabTools.Size = new System.Drawing.Size(246, 458);
            this.tabTools.TabIndex = 15;
            // 
            // lblN2_Rot
            // 
            this.lblN2_Rot.AutoSize = true;
            this.lblN2_Rot.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_Rot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_Rot.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_Rot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_Rot.Location = new System.Drawing.Point(246, 376);
            this.lblN2_Rot.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN2_Rot.Name = "lblN2_Rot";
            this.lblN2_Rot.Size = new System.Drawing.Size(1, 23);
            this.lblN2_Rot.TabIndex = 55;
            this.lblN2_Rot.Text = "1";
            this.lblN2_Rot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_Rot.Visible = false;
            // 
            // lblN1_Rot
            // 
            this.lblN1_Rot.AutoSize = true;
            this.lblN1_Rot.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_Rot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_Rot.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_Rot.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_Rot.Location = new System.Drawing.Point(144, 376);
            this.lblN1_Rot.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN1_Rot.Name = "lblN1_Rot";
            this.lblN1_Rot.Size = new System.Drawing.Size(1, 23);
            this.lblN1_Rot.TabIndex = 54;
            this.lblN1_Rot.Text = "2";
            this.lblN1_Rot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_Rot.Visible = false;
            // 
            // lblN2_CorrY
            // 
            this.lblN2_CorrY.AutoSize = true;
            this.lblN2_CorrY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_CorrY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_CorrY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_CorrY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_CorrY.Location = new System.Drawing.Point(246, 205);
            this.lblN2_CorrY.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN2_CorrY.Name = "lblN2_CorrY";
            this.lblN2_CorrY.Size = new System.Drawing.Size(1, 23);
            this.lblN2_CorrY.TabIndex = 53;
            this.lblN2_CorrY.Text = "1";
            this.lblN2_CorrY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_CorrY.Visible = false;
            // 
            // lblN1_CorrY
            // 
            this.lblN1_CorrY.AutoSize = true;
            this.lblN1_CorrY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_CorrY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_CorrY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_CorrY.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_CorrY.Location = new System.Drawing.Point(144, 205);
            this.lblN1_CorrY.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN1_CorrY.Name = "lblN1_CorrY";
            this.lblN1_CorrY.Size = new System.Drawing.Size(1, 23);
            this.lblN1_CorrY.TabIndex = 52;
            this.lblN1_CorrY.Text = "2";
            this.lblN1_CorrY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_CorrY.Visible = false;
            // 
            // lblN2_CorrX
            // 
            this.lblN2_CorrX.AutoSize = true;
            this.lblN2_CorrX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_CorrX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_CorrX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_CorrX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_CorrX.Location = new System.Drawing.Point(246, 168);
            this.lblN2_CorrX.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN2_CorrX.Name = "lblN2_CorrX";
            this.lblN2_CorrX.Size = new System.Drawing.Size(1, 23);
            this.lblN2_CorrX.TabIndex = 51;
            this.lblN2_CorrX.Text = "1";
            this.lblN2_CorrX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_CorrX.Visible = false;
            // 
            // cbLockDist
            // 
            this.cbLockDist.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbLockDist.AutoSize = true;
            this.cbLockDist.BackColor = System.Drawing.Color.Red;
            this.cbLockDist.Checked = true;
            this.cbLockDist.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLockDist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbLockDist.FlatAppearance.CheckedBackColor = System.Drawing.Color.LimeGreen;
            this.cbLockDist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbLockDist.Location = new System.Drawing.Point(248, 135);
            this.cbLockDist.Name = "cbLockDist";
            this.cbLockDist.Size = new System.Drawing.Size(1, 23);
            this.cbLockDist.TabIndex = 26;
            this.cbLockDist.UseVisualStyleBackColor = false;
            this.cbLockDist.Visible = false;
            // 
            // tbRotation1
            // 
            this.tbRotation1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRotation1.Enabled = false;
            this.tbRotation1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbRotation1.Location = new System.Drawing.Point(146, 377);
            this.tbRotation1.Name = "tbRotation1";
            this.tbRotation1.Size = new System.Drawing.Size(96, 21);
            this.tbRotation1.TabIndex = 8;
            this.tbRotation1.Text = "0";
            this.tbRotation1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblRotation
            // 
            this.lblRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRotation.AutoSize = true;
            this.lblRotation.Font = new System.Drawing.Font("Arial", 9F);
            this.lblRotation.Location = new System.Drawing.Point(3, 380);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new System.Drawing.Size(93, 15);
            this.lblRotation.TabIndex = 22;
            this.lblRotation.Text = "Rotation (deg°):";
            // 
            // cbEnableDistortionFixer
            // 
            this.cbEnableDistortionFixer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbEnableDistortionFixer.AutoSize = true;
            this.tabTools.SetColumnSpan(this.cbEnableDistortionFixer, 3);
            this.cbEnableDistortionFixer.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEnableDistortionFixer.Location = new System.Drawing.Point(3, 137);
            this.cbEnableDistortionFixer.Name = "cbEnableDistortionFixer";
            this.cbEnableDistortionFixer.Size = new System.Drawing.Size(150, 19);
            this.cbEnableDistortionFixer.TabIndex = 2;
            this.cbEnableDistortionFixer.Text = "Enable distortion fixer";
            this.cbEnableDistortionFixer.UseVisualStyleBackColor = true;
            this.cbEnableDistortionFixer.CheckedChanged += new System.EventHandler(this.cbEnableDistortionFixer_CheckedChanged);
            // 
            // tbOvercutEnd
            // 
            this.tbOvercutEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabTools.SetColumnSpan(this.tbOvercutEnd, 2);
            this.tbOvercutEnd.Font = new System.Drawing.Font("Arial", 9F);
            this.tbOvercutEnd.Location = new System.Drawing.Point(146, 326);
            this.tbOvercutEnd.Name = "tbOvercutEnd";
            this.tbOvercutEnd.Size = new System.Drawing.Size(96, 21);
            this.tbOvercutEnd.TabIndex = 7;
            this.tbOvercutEnd.Text = "0";
            this.tbOvercutEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCorrectionX
            // 
            this.lblCorrectionX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCorrectionX.AutoSize = true;
            this.lblCorrectionX.Font = new System.Drawing.Font("Arial", 9F);
            this.lblCorrectionX.Location = new System.Drawing.Point(3, 172);
            this.lblCorrectionX.Name = "lblCorrectionX";
            this.lblCorrectionX.Size = new System.Drawing.Size(110, 15);
            this.lblCorrectionX.TabIndex = 13;
            this.lblCorrectionX.Text = "Correction X (mm):";
            // 
            // tbCorrectionX1
            // 
            this.tbCorrectionX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCorrectionX1.Enabled = false;
            this.tbCorrectionX1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbCorrectionX1.Location = new System.Drawing.Point(146, 169);
            this.tbCorrectionX1.Name = "tbCorrectionX1";
            this.tbCorrectionX1.Size = new System.Drawing.Size(96, 21);
            this.tbCorrectionX1.TabIndex = 3;
            this.tbCorrectionX1.Text = "0";
            this.tbCorrectionX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblOvercutEnd
            // 
            this.lblOvercutEnd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOvercutEnd.AutoSize = true;
            this.lblOvercutEnd.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOvercutEnd.Location = new System.Drawing.Point(3, 329);
            this.lblOvercutEnd.Name = "lblOvercutEnd";
            this.lblOvercutEnd.Size = new System.Drawing.Size(102, 15);
            this.lblOvercutEnd.TabIndex = 21;
            this.lblOvercutEnd.Text = "End length (mm):";
            // 
            // tbOvercutStart
            // 
            this.tbOvercutStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabTools.SetColumnSpan(this.tbOvercutStart, 2);
            this.tbOvercutStart.Font = new System.Drawing.Font("Arial", 9F);
            this.tbOvercutStart.Location = new System.Drawing.Point(146, 290);
            this.tbOvercutStart.Name = "tbOvercutStart";
            this.tbOvercutStart.Size = new System.Drawing.Size(96, 21);
            this.tbOvercutStart.TabIndex = 6;
            this.tbOvercutStart.Text = "0";
            this.tbOvercutStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCorrectionY
            // 
            this.lblCorrectionY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCorrectionY.AutoSize = true;
            this.lblCorrectionY.Font = new System.Drawing.Font("Arial", 9F);
            this.lblCorrectionY.Location = new System.Drawing.Point(3, 209);
            this.lblCorrectionY.Name = "lblCorrectionY";
            this.lblCorrectionY.Size = new System.Drawing.Size(110, 15);
            this.lblCorrectionY.TabIndex = 16;
            this.lblCorrectionY.Text = "Correction Y (mm):";
            // 
            // tbCorrectionY1
            // 
            this.tbCorrectionY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCorrectionY1.Enabled = false;
            this.tbCorrectionY1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbCorrectionY1.Location = new System.Drawing.Point(146, 206);
            this.tbCorrectionY1.Name = "tbCorrectionY1";
            this.tbCorrectionY1.Size = new System.Drawing.Size(96, 21);
            this.tbCorrectionY1.TabIndex = 4;
            this.tbCorrectionY1.Text = "0";
            this.tbCorrectionY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblOvercutStart
            // 
            this.lblOvercutStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOvercutStart.AutoSize = true;
            this.lblOvercutStart.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOvercutStart.Location = new System.Drawing.Point(3, 293);
            this.lblOvercutStart.Name = "lblOvercutStart";
            this.lblOvercutStart.Size = new System.Drawing.Size(105, 15);
            this.lblOvercutStart.TabIndex = 19;
            this.lblOvercutStart.Text = "Start length (mm):";
            // 
            // cbEnableOvercut
            // 
            this.cbEnableOvercut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbEnableOvercut.AutoSize = true;
            this.cbEnableOvercut.Checked = true;
            this.cbEnableOvercut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tabTools.SetColumnSpan(this.cbEnableOvercut, 3);
            this.cbEnableOvercut.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEnableOvercut.Location = new System.Drawing.Point(3, 259);
            this.cbEnableOvercut.Name = "cbEnableOvercut";
            this.cbEnableOvercut.Size = new System.Drawing.Size(110, 19);
            this.cbEnableOvercut.TabIndex = 5;
            this.cbEnableOvercut.Text = "Enable overcut";
            this.cbEnableOvercut.UseVisualStyleBackColor = true;
            this.cbEnableOvercut.CheckedChanged += new System.EventHandler(this.cbEnableOvercut_CheckedChanged);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tabTools.SetColumnSpan(this.tableLayoutPanel7, 4);
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Controls.Add(this.btnRotOrario, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnRotAntiorario, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(146, 409);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(97, 46);
            this.tableLayoutPanel7.TabIndex = 24;
            // 
            // btnRotOrario
            // 
            this.btnRotOrario.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRotOrario.BackgroundImage")));
            this.btnRotOrario.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRotOrario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRotOrario.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRotOrario.Location = new System.Drawing.Point(51, 0);
            this.btnRotOrario.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnRotOrario.Name = "btnRotOrario";
            this.btnRotOrario.Size = new System.Drawing.Size(46, 46);
            this.btnRotOrario.TabIndex = 1;
            this.btnRotOrario.UseVisualStyleBackColor = true;
            this.btnRotOrario.Click += new System.EventHandler(this.btnRotOrario_Click);
            // 
            // btnRotAntiorario
            // 
            this.btnRotAntiorario.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRotAntiorario.BackgroundImage")));
            this.btnRotAntiorario.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRotAntiorario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRotAntiorario.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRotAntiorario.Location = new System.Drawing.Point(0, 0);
            this.btnRotAntiorario.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnRotAntiorario.Name = "btnRotAntiorario";
            this.btnRotAntiorario.Size = new System.Drawing.Size(45, 46);
            this.btnRotAntiorario.TabIndex = 0;
            this.btnRotAntiorario.UseVisualStyleBackColor = true;
            this.btnRotAntiorario.Click += new System.EventHandler(this.btnRotAntiorario_Click);
            // 
            // cbVerticalStartPoint
            // 
            this.cbVerticalStartPoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbVerticalStartPoint.AutoSize = true;
            this.cbVerticalStartPoint.Checked = true;
            this.cbVerticalStartPoint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tabTools.SetColumnSpan(this.cbVerticalStartPoint, 3);
            this.cbVerticalStartPoint.Font = new System.Drawing.Font("Arial", 9F);
            this.cbVerticalStartPoint.Location = new System.Drawing.Point(3, 88);
            this.cbVerticalStartPoint.Name = "cbVerticalStartPoint";
            this.cbVerticalStartPoint.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbVerticalStartPoint.Size = new System.Drawing.Size(122, 19);
            this.cbVerticalStartPoint.TabIndex = 25;
            this.cbVerticalStartPoint.Text = "Vertical start point";
            this.cbVerticalStartPoint.UseVisualStyleBackColor = true;
            // 
            // tbCorrectionX2
            // 
            this.tbCorrectionX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCorrectionX2.Enabled = false;
            this.tbCorrectionX2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbCorrectionX2.Location = new System.Drawing.Point(248, 169);
            this.tbCorrectionX2.Name = "tbCorrectionX2";
            this.tbCorrectionX2.Size = new System.Drawing.Size(1, 21);
            this.tbCorrectionX2.TabIndex = 27;
            this.tbCorrectionX2.Text = "0";
            this.tbCorrectionX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbCorrectionY2
            // 
            this.tbCorrectionY2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCorrectionY2.Enabled = false;
            this.tbCorrectionY2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbCorrectionY2.Location = new System.Drawing.Point(248, 206);
            this.tbCorrectionY2.Name = "tbCorrectionY2";
            this.tbCorrectionY2.Size = new System.Drawing.Size(1, 21);
            this.tbCorrectionY2.TabIndex = 28;
            this.tbCorrectionY2.Text = "0";
            this.tbCorrectionY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbRotation2
            // 
            this.tbRotation2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRotation2.Enabled = false;
            this.tbRotation2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbRotation2.Location = new System.Drawing.Point(248, 377);
            this.tbRotation2.Name = "tbRotation2";
            this.tbRotation2.Size = new System.Drawing.Size(1, 21);
            this.tbRotation2.TabIndex = 31;
            this.tbRotation2.Text = "0";
            this.tbRotation2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblN1_CorrX
            // 
            this.lblN1_CorrX.AutoSize = true;
            this.lblN1_CorrX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_CorrX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_CorrX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblN1_CorrX.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_CorrX.Location = new System.Drawing.Point(144, 168);
            this.lblN1_CorrX.Margin = new System.Windows.Forms.Padding(1, 7, 1, 7);
            this.lblN1_CorrX.Name = "lblN1_CorrX";
            this.lblN1_CorrX.Size = new System.Drawing.Size(1, 23);
            this.lblN1_CorrX.TabIndex = 50;
            this.lblN1_CorrX.Text = "2";
            this.lblN1_CorrX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_CorrX.Visible = false;
            // 
            // gbSensors
            // 
            this.gbSensors.Controls.Add(this.tabSensors);
            this.gbSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSensors.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.gbSensors.Location = new System.Drawing.Point(3, 355);
            this.gbSensors.Name = "gbSensors";
            this.gbSensors.Size = new System.Drawing.Size(322, 80);
            this.gbSensors.TabIndex = 1;
            this.gbSensors.TabStop = false;
            this.gbSensors.Text = "Sensors";
            // 
            // tabSensors
            // 
            this.tabSensors.ColumnCount = 1;
            this.tabSensors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSensors.Controls.Add(this.cbSensors, 0, 0);
            this.tabSensors.Controls.Add(this.cbInlinePrinterCheck, 0, 1);
            this.tabSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSensors.Location = new System.Drawing.Point(3, 17);
            this.tabSensors.Name = "tabSensors";
            this.tabSensors.RowCount = 2;
            this.tabSensors.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSensors.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSensors.Size = new System.Drawing.Size(316, 60);
            this.tabSensors.TabIndex = 2;
            // 
            // gbCheckArea
            // 
            this.gbCheckArea.Controls.Add(this.tabCheckArea);
            this.gbCheckArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCheckArea.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.gbCheckArea.Location = new System.Drawing.Point(3, 3);
            this.gbCheckArea.Name = "gbCheckArea";
            this.gbCheckArea.Size = new System.Drawing.Size(322, 346);
            this.gbCheckArea.TabIndex = 0;
            this.gbCheckArea.TabStop = false;
            this.gbCheckArea.Text = "Check area";
            // 
            // tabCheckArea
            // 
            this.tabCheckArea.ColumnCount = 1;
            this.tabCheckArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabCheckArea.Controls.Add(this.tabCheckAreaUp, 0, 0);
            this.tabCheckArea.Controls.Add(this.tabCheckAreaDown, 0, 1);
            this.tabCheckArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCheckArea.Location = new System.Drawing.Point(3, 17);
            this.tabCheckArea.Name = "tabCheckArea";
            this.tabCheckArea.RowCount = 2;
            this.tabCheckArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60.29412F));
            this.tabCheckArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 39.70588F));
            this.tabCheckArea.Size = new System.Drawing.Size(316, 326);
            this.tabCheckArea.TabIndex = 12;
            // 
            // tabCheckAreaUp
            // 
            this.tabCheckAreaUp.ColumnCount = 5;
            this.tabCheckAreaUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabCheckAreaUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabCheckAreaUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabCheckAreaUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabCheckAreaUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabCheckAreaUp.Controls.Add(this.btnAreaXPlus, 3, 0);
            this.tabCheckAreaUp.Controls.Add(this.btnAreaYPlus, 4, 1);
            this.tabCheckAreaUp.Controls.Add(this.btnAreaXMinus, 3, 2);
            this.tabCheckAreaUp.Controls.Add(this.btnAreaYMinus, 2, 1);
            this.tabCheckAreaUp.Controls.Add(this.tabCheckAreaXY, 0, 0);
            this.tabCheckAreaUp.Controls.Add(this.tabAreaY, 0, 1);
            this.tabCheckAreaUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCheckAreaUp.Location = new System.Drawing.Point(3, 3);
            this.tabCheckAreaUp.Name = "tabCheckAreaUp";
            this.tabCheckAreaUp.RowCount = 3;
            this.tabCheckAreaUp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.5443F));
            this.tabCheckAreaUp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.5443F));
            this.tabCheckAreaUp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 32.46753F));
            this.tabCheckAreaUp.Size = new System.Drawing.Size(310, 190);
            this.tabCheckAreaUp.TabIndex = 0;
            // 
            // btnAreaXPlus
            // 
            this.btnAreaXPlus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAreaXPlus.BackgroundImage")));
            this.btnAreaXPlus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAreaXPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAreaXPlus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAreaXPlus.Location = new System.Drawing.Point(189, 3);
            this.btnAreaXPlus.Name = "btnAreaXPlus";
            this.btnAreaXPlus.Size = new System.Drawing.Size(56, 58);
            this.btnAreaXPlus.TabIndex = 0;
            this.btnAreaXPlus.UseVisualStyleBackColor = true;
            // 
            // btnAreaYPlus
            // 
            this.btnAreaYPlus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAreaYPlus.BackgroundImage")));
            this.btnAreaYPlus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAreaYPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAreaYPlus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAreaYPlus.Location = new System.Drawing.Point(251, 67);
            this.btnAreaYPlus.Name = "btnAreaYPlus";
            this.btnAreaYPlus.Size = new System.Drawing.Size(56, 58);
            this.btnAreaYPlus.TabIndex = 3;
            this.btnAreaYPlus.UseVisualStyleBackColor = true;
            // 
            // btnAreaXMinus
            // 
            this.btnAreaXMinus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAreaXMinus.BackgroundImage")));
            this.btnAreaXMinus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAreaXMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAreaXMinus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAreaXMinus.Location = new System.Drawing.Point(189, 131);
            this.btnAreaXMinus.Name = "btnAreaXMinus";
            this.btnAreaXMinus.Size = new System.Drawing.Size(56, 56);
            this.btnAreaXMinus.TabIndex = 1;
            this.btnAreaXMinus.UseVisualStyleBackColor = true;
            // 
            // btnAreaYMinus
            // 
            this.btnAreaYMinus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAreaYMinus.BackgroundImage")));
            this.btnAreaYMinus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAreaYMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAreaYMinus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAreaYMinus.Location = new System.Drawing.Point(127, 67);
            this.btnAreaYMinus.Name = "btnAreaYMinus";
            this.btnAreaYMinus.Size = new System.Drawing.Size(56, 58);
            this.btnAreaYMinus.TabIndex = 4;
            this.btnAreaYMinus.UseVisualStyleBackColor = true;
            // 
            // tabCheckAreaXY
            // 
            this.tabCheckAreaXY.ColumnCount = 3;
            this.tabCheckAreaUp.SetColumnSpan(this.tabCheckAreaXY, 2);
            this.tabCheckAreaXY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.44445F));
            this.tabCheckAreaXY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.55555F));
            this.tabCheckAreaXY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabCheckAreaXY.Controls.Add(this.lblAreaX, 0, 0);
            this.tabCheckAreaXY.Controls.Add(this.lblN2_AreaX, 2, 0);
            this.tabCheckAreaXY.Controls.Add(this.tbAreaX2, 1, 0);
            this.tabCheckAreaXY.Controls.Add(this.tbAreaX1, 1, 1);
            this.tabCheckAreaXY.Controls.Add(this.lblN1_AreaX, 2, 1);
            this.tabCheckAreaXY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCheckAreaXY.Location = new System.Drawing.Point(3, 3);
            this.tabCheckAreaXY.Name = "tabCheckAreaXY";
            this.tabCheckAreaXY.RowCount = 2;
            this.tabCheckAreaXY.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabCheckAreaXY.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabCheckAreaXY.Size = new System.Drawing.Size(118, 58);
            this.tabCheckAreaXY.TabIndex = 6;
            // 
            // lblAreaX
            // 
            this.lblAreaX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAreaX.AutoSize = true;
            this.lblAreaX.Font = new System.Drawing.Font("Arial", 9F);
            this.lblAreaX.Location = new System.Drawing.Point(3, 21);
            this.lblAreaX.Name = "lblAreaX";
            this.tabCheckAreaXY.SetRowSpan(this.lblAreaX, 2);
            this.lblAreaX.Size = new System.Drawing.Size(38, 15);
            this.lblAreaX.TabIndex = 4;
            this.lblAreaX.Text = "x (px):";
            this.lblAreaX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblN2_AreaX
            // 
            this.lblN2_AreaX.AutoSize = true;
            this.lblN2_AreaX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_AreaX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_AreaX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_AreaX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_AreaX.Location = new System.Drawing.Point(118, 2);
            this.lblN2_AreaX.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lblN2_AreaX.Name = "lblN2_AreaX";
            this.lblN2_AreaX.Size = new System.Drawing.Size(1, 1);
            this.lblN2_AreaX.TabIndex = 52;
            this.lblN2_AreaX.Text = "1";
            this.lblN2_AreaX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_AreaX.Visible = false;
            // 
            // tbAreaX2
            // 
            this.tbAreaX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAreaX2.Enabled = false;
            this.tbAreaX2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbAreaX2.Location = new System.Drawing.Point(67, 3);
            this.tbAreaX2.Name = "tbAreaX2";
            this.tbAreaX2.Size = new System.Drawing.Size(47, 21);
            this.tbAreaX2.TabIndex = 6;
            this.tbAreaX2.Text = "0";
            this.tbAreaX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAreaX2.Visible = false;
            // 
            // tbAreaX1
            // 
            this.tbAreaX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAreaX1.Enabled = false;
            this.tbAreaX1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbAreaX1.Location = new System.Drawing.Point(67, 18);
            this.tbAreaX1.Name = "tbAreaX1";
            this.tbAreaX1.Size = new System.Drawing.Size(47, 21);
            this.tbAreaX1.TabIndex = 2;
            this.tbAreaX1.Text = "0";
            this.tbAreaX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblN1_AreaX
            // 
            this.lblN1_AreaX.AutoSize = true;
            this.lblN1_AreaX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_AreaX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_AreaX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_AreaX.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_AreaX.Location = new System.Drawing.Point(118, 2);
            this.lblN1_AreaX.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lblN1_AreaX.Name = "lblN1_AreaX";
            this.lblN1_AreaX.Size = new System.Drawing.Size(1, 54);
            this.lblN1_AreaX.TabIndex = 50;
            this.lblN1_AreaX.Text = "2";
            this.lblN1_AreaX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_AreaX.Visible = false;
            // 
            // tabAreaY
            // 
            this.tabAreaY.ColumnCount = 3;
            this.tabCheckAreaUp.SetColumnSpan(this.tabAreaY, 2);
            this.tabAreaY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.74725F));
            this.tabAreaY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.25275F));
            this.tabAreaY.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabAreaY.Controls.Add(this.lblN1_AreaY, 2, 1);
            this.tabAreaY.Controls.Add(this.tbAreaY1, 1, 1);
            this.tabAreaY.Controls.Add(this.lblAreaY, 0, 0);
            this.tabAreaY.Controls.Add(this.lblN2_AreaY, 2, 0);
            this.tabAreaY.Controls.Add(this.tbAreaY2, 1, 0);
            this.tabAreaY.Location = new System.Drawing.Point(3, 67);
            this.tabAreaY.Name = "tabAreaY";
            this.tabAreaY.RowCount = 2;
            this.tabAreaY.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabAreaY.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabAreaY.Size = new System.Drawing.Size(118, 58);
            this.tabAreaY.TabIndex = 7;
            // 
            // lblN1_AreaY
            // 
            this.lblN1_AreaY.AutoSize = true;
            this.lblN1_AreaY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_AreaY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_AreaY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_AreaY.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_AreaY.Location = new System.Drawing.Point(118, 2);
            this.lblN1_AreaY.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lblN1_AreaY.Name = "lblN1_AreaY";
            this.lblN1_AreaY.Size = new System.Drawing.Size(1, 54);
            this.lblN1_AreaY.TabIndex = 51;
            this.lblN1_AreaY.Text = "2";
            this.lblN1_AreaY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_AreaY.Visible = false;
            // 
            // tbAreaY1
            // 
            this.tbAreaY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAreaY1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbAreaY1.Location = new System.Drawing.Point(65, 18);
            this.tbAreaY1.Name = "tbAreaY1";
            this.tbAreaY1.Size = new System.Drawing.Size(49, 21);
            this.tbAreaY1.TabIndex = 5;
            this.tbAreaY1.Text = "0";
            this.tbAreaY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAreaY
            // 
            this.lblAreaY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAreaY.AutoSize = true;
            this.lblAreaY.Font = new System.Drawing.Font("Arial", 9F);
            this.lblAreaY.Location = new System.Drawing.Point(3, 21);
            this.lblAreaY.Name = "lblAreaY";
            this.tabAreaY.SetRowSpan(this.lblAreaY, 2);
            this.lblAreaY.Size = new System.Drawing.Size(38, 15);
            this.lblAreaY.TabIndex = 2;
            this.lblAreaY.Text = "y (px):";
            this.lblAreaY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblN2_AreaY
            // 
            this.lblN2_AreaY.AutoSize = true;
            this.lblN2_AreaY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_AreaY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_AreaY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_AreaY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_AreaY.Location = new System.Drawing.Point(118, 2);
            this.lblN2_AreaY.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lblN2_AreaY.Name = "lblN2_AreaY";
            this.lblN2_AreaY.Size = new System.Drawing.Size(1, 1);
            this.lblN2_AreaY.TabIndex = 53;
            this.lblN2_AreaY.Text = "1";
            this.lblN2_AreaY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_AreaY.Visible = false;
            // 
            // tbAreaY2
            // 
            this.tbAreaY2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAreaY2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbAreaY2.Location = new System.Drawing.Point(65, 3);
            this.tbAreaY2.Name = "tbAreaY2";
            this.tbAreaY2.Size = new System.Drawing.Size(49, 21);
            this.tbAreaY2.TabIndex = 7;
            this.tbAreaY2.Text = "0";
            this.tbAreaY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAreaY2.Visible = false;
            // 
            // tabCheckAreaDown
            // 
            this.tabCheckAreaDown.ColumnCount = 4;
            this.tabCheckAreaDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.57248F));
            this.tabCheckAreaDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.02231F));
            this.tabCheckAreaDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.07435F));
            this.tabCheckAreaDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.33086F));
            this.tabCheckAreaDown.Controls.Add(this.tabAreaHeight, 0, 1);
            this.tabCheckAreaDown.Controls.Add(this.tabAreaWidth, 0, 0);
            this.tabCheckAreaDown.Controls.Add(this.btnAreaWidthPlus, 2, 1);
            this.tabCheckAreaDown.Controls.Add(this.btnAreaWidthMinus, 3, 1);
            this.tabCheckAreaDown.Controls.Add(this.btnAreaHeightMinus, 3, 0);
            this.tabCheckAreaDown.Controls.Add(this.btnAreaHeightPlus, 2, 0);
            this.tabCheckAreaDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCheckAreaDown.Location = new System.Drawing.Point(3, 199);
            this.tabCheckAreaDown.Name = "tabCheckAreaDown";
            this.tabCheckAreaDown.RowCount = 2;
            this.tabCheckAreaDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabCheckAreaDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabCheckAreaDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tabCheckAreaDown.Size = new System.Drawing.Size(310, 124);
            this.tabCheckAreaDown.TabIndex = 1;
            // 
            // tabAreaHeight
            // 
            this.tabAreaHeight.ColumnCount = 3;
            this.tabCheckAreaDown.SetColumnSpan(this.tabAreaHeight, 2);
            this.tabAreaHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.11889F));
            this.tabAreaHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.88111F));
            this.tabAreaHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabAreaHeight.Controls.Add(this.lblN2_Height, 2, 0);
            this.tabAreaHeight.Controls.Add(this.tbAreaWidth2, 1, 0);
            this.tabAreaHeight.Controls.Add(this.lblAreaHeight, 0, 0);
            this.tabAreaHeight.Controls.Add(this.lblN1_Height, 2, 1);
            this.tabAreaHeight.Controls.Add(this.tbAreaWidth1, 1, 1);
            this.tabAreaHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAreaHeight.Location = new System.Drawing.Point(3, 65);
            this.tabAreaHeight.Name = "tabAreaHeight";
            this.tabAreaHeight.RowCount = 2;
            this.tabAreaHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabAreaHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabAreaHeight.Size = new System.Drawing.Size(181, 56);
            this.tabAreaHeight.TabIndex = 8;
            // 
            // lblN2_Height
            // 
            this.lblN2_Height.AutoSize = true;
            this.lblN2_Height.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_Height.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_Height.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_Height.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_Height.Location = new System.Drawing.Point(181, 2);
            this.lblN2_Height.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lblN2_Height.Name = "lblN2_Height";
            this.lblN2_Height.Size = new System.Drawing.Size(1, 1);
            this.lblN2_Height.TabIndex = 52;
            this.lblN2_Height.Text = "1";
            this.lblN2_Height.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_Height.Visible = false;
            // 
            // tbAreaWidth2
            // 
            this.tbAreaWidth2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAreaWidth2.Enabled = false;
            this.tbAreaWidth2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbAreaWidth2.Location = new System.Drawing.Point(97, 3);
            this.tbAreaWidth2.Name = "tbAreaWidth2";
            this.tbAreaWidth2.Size = new System.Drawing.Size(80, 21);
            this.tbAreaWidth2.TabIndex = 53;
            this.tbAreaWidth2.Text = "150";
            this.tbAreaWidth2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAreaWidth2.Visible = false;
            // 
            // lblAreaHeight
            // 
            this.lblAreaHeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAreaHeight.AutoSize = true;
            this.lblAreaHeight.Font = new System.Drawing.Font("Arial", 9F);
            this.lblAreaHeight.Location = new System.Drawing.Point(3, 20);
            this.lblAreaHeight.Name = "lblAreaHeight";
            this.tabAreaHeight.SetRowSpan(this.lblAreaHeight, 2);
            this.lblAreaHeight.Size = new System.Drawing.Size(69, 15);
            this.lblAreaHeight.TabIndex = 6;
            this.lblAreaHeight.Text = "Height (px):";
            // 
            // lblN1_Height
            // 
            this.lblN1_Height.AutoSize = true;
            this.lblN1_Height.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_Height.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_Height.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_Height.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_Height.Location = new System.Drawing.Point(181, 2);
            this.lblN1_Height.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lblN1_Height.Name = "lblN1_Height";
            this.lblN1_Height.Size = new System.Drawing.Size(1, 52);
            this.lblN1_Height.TabIndex = 50;
            this.lblN1_Height.Text = "2";
            this.lblN1_Height.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_Height.Visible = false;
            // 
            // tbAreaWidth1
            // 
            this.tbAreaWidth1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAreaWidth1.Enabled = false;
            this.tbAreaWidth1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbAreaWidth1.Location = new System.Drawing.Point(97, 17);
            this.tbAreaWidth1.Name = "tbAreaWidth1";
            this.tbAreaWidth1.Size = new System.Drawing.Size(80, 21);
            this.tbAreaWidth1.TabIndex = 5;
            this.tbAreaWidth1.Text = "150";
            this.tbAreaWidth1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabAreaWidth
            // 
            this.tabAreaWidth.ColumnCount = 3;
            this.tabCheckAreaDown.SetColumnSpan(this.tabAreaWidth, 2);
            this.tabAreaWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.11889F));
            this.tabAreaWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.88111F));
            this.tabAreaWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabAreaWidth.Controls.Add(this.lblAreaWidth, 0, 0);
            this.tabAreaWidth.Controls.Add(this.tbAreaHeight2, 1, 0);
            this.tabAreaWidth.Controls.Add(this.lblN2_Width, 2, 0);
            this.tabAreaWidth.Controls.Add(this.tbAreaHeight1, 1, 1);
            this.tabAreaWidth.Controls.Add(this.lblN1_Width, 2, 1);
            this.tabAreaWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAreaWidth.Location = new System.Drawing.Point(3, 3);
            this.tabAreaWidth.Name = "tabAreaWidth";
            this.tabAreaWidth.RowCount = 2;
            this.tabAreaWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tabAreaWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabAreaWidth.Size = new System.Drawing.Size(181, 56);
            this.tabAreaWidth.TabIndex = 7;
            // 
            // lblAreaWidth
            // 
            this.lblAreaWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAreaWidth.AutoSize = true;
            this.lblAreaWidth.Font = new System.Drawing.Font("Arial", 9F);
            this.lblAreaWidth.Location = new System.Drawing.Point(3, 20);
            this.lblAreaWidth.Name = "lblAreaWidth";
            this.tabAreaWidth.SetRowSpan(this.lblAreaWidth, 2);
            this.lblAreaWidth.Size = new System.Drawing.Size(64, 15);
            this.lblAreaWidth.TabIndex = 4;
            this.lblAreaWidth.Text = "Width (px):";
            // 
            // tbAreaHeight2
            // 
            this.tbAreaHeight2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAreaHeight2.Enabled = false;
            this.tbAreaHeight2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbAreaHeight2.Location = new System.Drawing.Point(97, 3);
            this.tbAreaHeight2.Name = "tbAreaHeight2";
            this.tbAreaHeight2.Size = new System.Drawing.Size(80, 21);
            this.tbAreaHeight2.TabIndex = 6;
            this.tbAreaHeight2.Text = "250";
            this.tbAreaHeight2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAreaHeight2.Visible = false;
            // 
            // lblN2_Width
            // 
            this.lblN2_Width.AutoSize = true;
            this.lblN2_Width.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_Width.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_Width.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_Width.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_Width.Location = new System.Drawing.Point(181, 2);
            this.lblN2_Width.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lblN2_Width.Name = "lblN2_Width";
            this.lblN2_Width.Size = new System.Drawing.Size(1, 1);
            this.lblN2_Width.TabIndex = 52;
            this.lblN2_Width.Text = "1";
            this.lblN2_Width.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_Width.Visible = false;
            // 
            // tbAreaHeight1
            // 
            this.tbAreaHeight1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAreaHeight1.Enabled = false;
            this.tbAreaHeight1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbAreaHeight1.Location = new System.Drawing.Point(97, 17);
            this.tbAreaHeight1.Name = "tbAreaHeight1";
            this.tbAreaHeight1.Size = new System.Drawing.Size(80, 21);
            this.tbAreaHeight1.TabIndex = 2;
            this.tbAreaHeight1.Text = "250";
            this.tbAreaHeight1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblN1_Width
            // 
            this.lblN1_Width.AutoSize = true;
            this.lblN1_Width.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_Width.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_Width.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_Width.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_Width.Location = new System.Drawing.Point(181, 2);
            this.lblN1_Width.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.lblN1_Width.Name = "lblN1_Width";
            this.lblN1_Width.Size = new System.Drawing.Size(1, 52);
            this.lblN1_Width.TabIndex = 50;
            this.lblN1_Width.Text = "2";
            this.lblN1_Width.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_Width.Visible = false;
            // 
            // btnAreaWidthPlus
            // 
            this.btnAreaWidthPlus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAreaWidthPlus.BackgroundImage")));
            this.btnAreaWidthPlus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAreaWidthPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAreaWidthPlus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAreaWidthPlus.Location = new System.Drawing.Point(190, 65);
            this.btnAreaWidthPlus.Name = "btnAreaWidthPlus";
            this.btnAreaWidthPlus.Size = new System.Drawing.Size(56, 56);
            this.btnAreaWidthPlus.TabIndex = 3;
            this.btnAreaWidthPlus.UseVisualStyleBackColor = true;
            // 
            // btnAreaWidthMinus
            // 
            this.btnAreaWidthMinus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAreaWidthMinus.BackgroundImage")));
            this.btnAreaWidthMinus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAreaWidthMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAreaWidthMinus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAreaWidthMinus.Location = new System.Drawing.Point(252, 65);
            this.btnAreaWidthMinus.Name = "btnAreaWidthMinus";
            this.btnAreaWidthMinus.Size = new System.Drawing.Size(55, 56);
            this.btnAreaWidthMinus.TabIndex = 4;
            this.btnAreaWidthMinus.UseVisualStyleBackColor = true;
            // 
            // btnAreaHeightMinus
            // 
            this.btnAreaHeightMinus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAreaHeightMinus.BackgroundImage")));
            this.btnAreaHeightMinus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAreaHeightMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAreaHeightMinus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAreaHeightMinus.Location = new System.Drawing.Point(252, 3);
            this.btnAreaHeightMinus.Name = "btnAreaHeightMinus";
            this.btnAreaHeightMinus.Size = new System.Drawing.Size(55, 56);
            this.btnAreaHeightMinus.TabIndex = 1;
            this.btnAreaHeightMinus.UseVisualStyleBackColor = true;
            // 
            // btnAreaHeightPlus
            // 
            this.btnAreaHeightPlus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAreaHeightPlus.BackgroundImage")));
            this.btnAreaHeightPlus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAreaHeightPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAreaHeightPlus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAreaHeightPlus.Location = new System.Drawing.Point(190, 3);
            this.btnAreaHeightPlus.Name = "btnAreaHeightPlus";
            this.btnAreaHeightPlus.Size = new System.Drawing.Size(56, 56);
            this.btnAreaHeightPlus.TabIndex = 0;
            this.btnAreaHeightPlus.UseVisualStyleBackColor = true;
            // 
            // gbBlackmarkTolerances
            // 
            this.gbBlackmarkTolerances.Controls.Add(this.tabBlackmarkTolerances);
            this.gbBlackmarkTolerances.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBlackmarkTolerances.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.gbBlackmarkTolerances.Location = new System.Drawing.Point(3, 278);
            this.gbBlackmarkTolerances.Name = "gbBlackmarkTolerances";
            this.gbBlackmarkTolerances.Size = new System.Drawing.Size(254, 203);
            this.gbBlackmarkTolerances.TabIndex = 2;
            this.gbBlackmarkTolerances.TabStop = false;
            this.gbBlackmarkTolerances.Text = "Black-Mark tolerances";
            // 
            // tabBlackmarkTolerances
            // 
            this.tabBlackmarkTolerances.ColumnCount = 2;
            this.tabBlackmarkTolerances.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.90322F));
            this.tabBlackmarkTolerances.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.09678F));
            this.tabBlackmarkTolerances.Controls.Add(this.tbBlackmark2x2MaxArea, 1, 5);
            this.tabBlackmarkTolerances.Controls.Add(this.lbl2x2mm, 0, 3);
            this.tabBlackmarkTolerances.Controls.Add(this.lblBlackmark2x2MaxArea, 0, 5);
            this.tabBlackmarkTolerances.Controls.Add(this.lbl4x4mm, 0, 0);
            this.tabBlackmarkTolerances.Controls.Add(this.tbBlackmark2x2MinArea, 1, 4);
            this.tabBlackmarkTolerances.Controls.Add(this.lblBlackmark4x4MinArea, 0, 1);
            this.tabBlackmarkTolerances.Controls.Add(this.lblBlackmark2x2MinArea, 0, 4);
            this.tabBlackmarkTolerances.Controls.Add(this.lblBlackmark4x4MaxArea, 0, 2);
            this.tabBlackmarkTolerances.Controls.Add(this.tbBlackmark4x4MinArea, 1, 1);
            this.tabBlackmarkTolerances.Controls.Add(this.tbBlackmark4x4MaxArea, 1, 2);
            this.tabBlackmarkTolerances.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBlackmarkTolerances.Location = new System.Drawing.Point(3, 17);
            this.tabBlackmarkTolerances.Name = "tabBlackmarkTolerances";
            this.tabBlackmarkTolerances.RowCount = 6;
            this.tabBlackmarkTolerances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabBlackmarkTolerances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabBlackmarkTolerances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabBlackmarkTolerances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabBlackmarkTolerances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabBlackmarkTolerances.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabBlackmarkTolerances.Size = new System.Drawing.Size(248, 183);
            this.tabBlackmarkTolerances.TabIndex = 15;
            // 
            // tbBlackmark2x2MaxArea
            // 
            this.tbBlackmark2x2MaxArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBlackmark2x2MaxArea.Font = new System.Drawing.Font("Arial", 9F);
            this.tbBlackmark2x2MaxArea.Location = new System.Drawing.Point(158, 156);
            this.tbBlackmark2x2MaxArea.Name = "tbBlackmark2x2MaxArea";
            this.tbBlackmark2x2MaxArea.Size = new System.Drawing.Size(87, 21);
            this.tbBlackmark2x2MaxArea.TabIndex = 3;
            this.tbBlackmark2x2MaxArea.Text = "1156";
            this.tbBlackmark2x2MaxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl2x2mm
            // 
            this.lbl2x2mm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl2x2mm.AutoSize = true;
            this.lbl2x2mm.Location = new System.Drawing.Point(3, 105);
            this.lbl2x2mm.Name = "lbl2x2mm";
            this.lbl2x2mm.Size = new System.Drawing.Size(50, 15);
            this.lbl2x2mm.TabIndex = 17;
            this.lbl2x2mm.Text = "2x2mm";
            // 
            // lblBlackmark2x2MaxArea
            // 
            this.lblBlackmark2x2MaxArea.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBlackmark2x2MaxArea.AutoSize = true;
            this.lblBlackmark2x2MaxArea.Font = new System.Drawing.Font("Arial", 9F);
            this.lblBlackmark2x2MaxArea.Location = new System.Drawing.Point(3, 159);
            this.lblBlackmark2x2MaxArea.Name = "lblBlackmark2x2MaxArea";
            this.lblBlackmark2x2MaxArea.Size = new System.Drawing.Size(114, 15);
            this.lblBlackmark2x2MaxArea.TabIndex = 14;
            this.lblBlackmark2x2MaxArea.Text = "Maximum area (px):";
            // 
            // lbl4x4mm
            // 
            this.lbl4x4mm.AutoSize = true;
            this.lbl4x4mm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbl4x4mm.Location = new System.Drawing.Point(3, 15);
            this.lbl4x4mm.Name = "lbl4x4mm";
            this.lbl4x4mm.Size = new System.Drawing.Size(149, 15);
            this.lbl4x4mm.TabIndex = 16;
            this.lbl4x4mm.Text = "4x4mm";
            // 
            // tbBlackmark2x2MinArea
            // 
            this.tbBlackmark2x2MinArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBlackmark2x2MinArea.Font = new System.Drawing.Font("Arial", 9F);
            this.tbBlackmark2x2MinArea.Location = new System.Drawing.Point(158, 124);
            this.tbBlackmark2x2MinArea.Name = "tbBlackmark2x2MinArea";
            this.tbBlackmark2x2MinArea.Size = new System.Drawing.Size(87, 21);
            this.tbBlackmark2x2MinArea.TabIndex = 2;
            this.tbBlackmark2x2MinArea.Text = "484";
            this.tbBlackmark2x2MinArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblBlackmark4x4MinArea
            // 
            this.lblBlackmark4x4MinArea.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBlackmark4x4MinArea.AutoSize = true;
            this.lblBlackmark4x4MinArea.Font = new System.Drawing.Font("Arial", 9F);
            this.lblBlackmark4x4MinArea.Location = new System.Drawing.Point(3, 37);
            this.lblBlackmark4x4MinArea.Name = "lblBlackmark4x4MinArea";
            this.lblBlackmark4x4MinArea.Size = new System.Drawing.Size(112, 15);
            this.lblBlackmark4x4MinArea.TabIndex = 8;
            this.lblBlackmark4x4MinArea.Text = "Minimum area (px):";
            // 
            // lblBlackmark2x2MinArea
            // 
            this.lblBlackmark2x2MinArea.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBlackmark2x2MinArea.AutoSize = true;
            this.lblBlackmark2x2MinArea.Font = new System.Drawing.Font("Arial", 9F);
            this.lblBlackmark2x2MinArea.Location = new System.Drawing.Point(3, 127);
            this.lblBlackmark2x2MinArea.Name = "lblBlackmark2x2MinArea";
            this.lblBlackmark2x2MinArea.Size = new System.Drawing.Size(112, 15);
            this.lblBlackmark2x2MinArea.TabIndex = 12;
            this.lblBlackmark2x2MinArea.Text = "Minimum area (px):";
            // 
            // lblBlackmark4x4MaxArea
            // 
            this.lblBlackmark4x4MaxArea.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBlackmark4x4MaxArea.AutoSize = true;
            this.lblBlackmark4x4MaxArea.Font = new System.Drawing.Font("Arial", 9F);
            this.lblBlackmark4x4MaxArea.Location = new System.Drawing.Point(3, 67);
            this.lblBlackmark4x4MaxArea.Name = "lblBlackmark4x4MaxArea";
            this.lblBlackmark4x4MaxArea.Size = new System.Drawing.Size(114, 15);
            this.lblBlackmark4x4MaxArea.TabIndex = 10;
            this.lblBlackmark4x4MaxArea.Text = "Maximum area (px):";
            // 
            // tbBlackmark4x4MinArea
            // 
            this.tbBlackmark4x4MinArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBlackmark4x4MinArea.Font = new System.Drawing.Font("Arial", 9F);
            this.tbBlackmark4x4MinArea.Location = new System.Drawing.Point(158, 34);
            this.tbBlackmark4x4MinArea.Name = "tbBlackmark4x4MinArea";
            this.tbBlackmark4x4MinArea.Size = new System.Drawing.Size(87, 21);
            this.tbBlackmark4x4MinArea.TabIndex = 0;
            this.tbBlackmark4x4MinArea.Text = "2900";
            this.tbBlackmark4x4MinArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbBlackmark4x4MaxArea
            // 
            this.tbBlackmark4x4MaxArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBlackmark4x4MaxArea.Font = new System.Drawing.Font("Arial", 9F);
            this.tbBlackmark4x4MaxArea.Location = new System.Drawing.Point(158, 64);
            this.tbBlackmark4x4MaxArea.Name = "tbBlackmark4x4MaxArea";
            this.tbBlackmark4x4MaxArea.Size = new System.Drawing.Size(87, 21);
            this.tbBlackmark4x4MaxArea.TabIndex = 1;
            this.tbBlackmark4x4MaxArea.Text = "4100";
            this.tbBlackmark4x4MaxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnResetSettings
            // 
            this.btnResetSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnResetSettings.Font = new System.Drawing.Font("Arial", 11.25F);
            this.btnResetSettings.Location = new System.Drawing.Point(3, 3);
            this.btnResetSettings.Name = "btnResetSettings";
            this.btnResetSettings.Size = new System.Drawing.Size(89, 43);
            this.btnResetSettings.TabIndex = 0;
            this.btnResetSettings.Text = "Reset";
            this.btnResetSettings.UseVisualStyleBackColor = true;
            // 
            // btnSaveNewDefaultSet
            // 
            this.btnSaveNewDefaultSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaveNewDefaultSet.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btnSaveNewDefaultSet.Location = new System.Drawing.Point(98, 3);
            this.btnSaveNewDefaultSet.Name = "btnSaveNewDefaultSet";
            this.btnSaveNewDefaultSet.Size = new System.Drawing.Size(227, 43);
            this.btnSaveNewDefaultSet.TabIndex = 1;
            this.btnSaveNewDefaultSet.Text = "SAVE NEW DEFAULT SET";
            this.btnSaveNewDefaultSet.UseVisualStyleBackColor = true;
            // 
            // tabSettings
            // 
            this.tabSettings.ColumnCount = 5;
            this.tabSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.55631F));
            this.tabSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.28576F));
            this.tabSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.57152F));
            this.tabSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.52723F));
            this.tabSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.05918F));
            this.tabSettings.Controls.Add(this.tableLayoutPanel3, 2, 0);
            this.tabSettings.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tabSettings.Controls.Add(this.tabSaveCancel, 0, 2);
            this.tabSettings.Controls.Add(this.tableLayoutPanel4, 3, 0);
            this.tabSettings.Controls.Add(this.tabResetNewDefault, 3, 2);
            this.tabSettings.Controls.Add(this.tabSettingsPlotter, 2, 2);
            this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSettings.Location = new System.Drawing.Point(0, 0);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.RowCount = 3;
            this.tabSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tabSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tabSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tabSettings.Size = new System.Drawing.Size(864, 545);
            this.tabSettings.TabIndex = 10;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.gbTools, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(269, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tabSettings.SetRowSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 484F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(258, 484);
            this.tableLayoutPanel3.TabIndex = 12;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tabSettings.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.gbBlankConst, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.gbSavedOffsets, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.gbBlackmarkTolerances, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.gbDashedLines, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tabSettings.SetRowSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.6927F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.66247F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.64484F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(260, 484);
            this.tableLayoutPanel2.TabIndex = 10;
            // 
            // gbBlankConst
            // 
            this.gbBlankConst.Controls.Add(this.tabBlankOffsets);
            this.gbBlankConst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBlankConst.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbBlankConst.Location = new System.Drawing.Point(3, 104);
            this.gbBlankConst.Name = "gbBlankConst";
            this.gbBlankConst.Size = new System.Drawing.Size(254, 83);
            this.gbBlankConst.TabIndex = 3;
            this.gbBlankConst.TabStop = false;
            this.gbBlankConst.Text = "Blank offsets";
            // 
            // tabBlankOffsets
            // 
            this.tabBlankOffsets.ColumnCount = 5;
            this.tabBlankOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.0458F));
            this.tabBlankOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.389062F));
            this.tabBlankOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.58804F));
            this.tabBlankOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.58804F));
            this.tabBlankOffsets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.389062F));
            this.tabBlankOffsets.Controls.Add(this.lblN2_BlankDeltaY, 4, 1);
            this.tabBlankOffsets.Controls.Add(this.lblN2_BlankDeltaX, 4, 0);
            this.tabBlankOffsets.Controls.Add(this.tbBlankDeltaX1, 2, 0);
            this.tabBlankOffsets.Controls.Add(this.tbBlankDeltaX2, 3, 0);
            this.tabBlankOffsets.Controls.Add(this.tbBlankDeltaY2, 3, 1);
            this.tabBlankOffsets.Controls.Add(this.tbBlankDeltaY1, 2, 1);
            this.tabBlankOffsets.Controls.Add(this.lblN1_BlankDeltaX, 1, 0);
            this.tabBlankOffsets.Controls.Add(this.lblBlankDeltaX, 0, 0);
            this.tabBlankOffsets.Controls.Add(this.lblN1_BlankDeltaY, 1, 1);
            this.tabBlankOffsets.Controls.Add(this.lblBlankDeltaY, 0, 1);
            this.tabBlankOffsets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBlankOffsets.Location = new System.Drawing.Point(3, 17);
            this.tabBlankOffsets.Name = "tabBlankOffsets";
            this.tabBlankOffsets.RowCount = 2;
            this.tabBlankOffsets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabBlankOffsets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabBlankOffsets.Size = new System.Drawing.Size(248, 63);
            this.tabBlankOffsets.TabIndex = 15;
            // 
            // lblN2_BlankDeltaY
            // 
            this.lblN2_BlankDeltaY.AutoSize = true;
            this.lblN2_BlankDeltaY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_BlankDeltaY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_BlankDeltaY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_BlankDeltaY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_BlankDeltaY.Location = new System.Drawing.Point(224, 35);
            this.lblN2_BlankDeltaY.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.lblN2_BlankDeltaY.Name = "lblN2_BlankDeltaY";
            this.lblN2_BlankDeltaY.Size = new System.Drawing.Size(23, 24);
            this.lblN2_BlankDeltaY.TabIndex = 53;
            this.lblN2_BlankDeltaY.Text = "1";
            this.lblN2_BlankDeltaY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_BlankDeltaY.Visible = false;
            // 
            // lblN2_BlankDeltaX
            // 
            this.lblN2_BlankDeltaX.AutoSize = true;
            this.lblN2_BlankDeltaX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN2_BlankDeltaX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN2_BlankDeltaX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN2_BlankDeltaX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblN2_BlankDeltaX.Location = new System.Drawing.Point(224, 4);
            this.lblN2_BlankDeltaX.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.lblN2_BlankDeltaX.Name = "lblN2_BlankDeltaX";
            this.lblN2_BlankDeltaX.Size = new System.Drawing.Size(23, 23);
            this.lblN2_BlankDeltaX.TabIndex = 52;
            this.lblN2_BlankDeltaX.Text = "1";
            this.lblN2_BlankDeltaX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN2_BlankDeltaX.Visible = false;
            // 
            // tbBlankDeltaX1
            // 
            this.tbBlankDeltaX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBlankDeltaX1.Enabled = false;
            this.tbBlankDeltaX1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbBlankDeltaX1.Location = new System.Drawing.Point(130, 5);
            this.tbBlankDeltaX1.Name = "tbBlankDeltaX1";
            this.tbBlankDeltaX1.Size = new System.Drawing.Size(42, 21);
            this.tbBlankDeltaX1.TabIndex = 0;
            this.tbBlankDeltaX1.Text = "0";
            this.tbBlankDeltaX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbBlankDeltaX2
            // 
            this.tbBlankDeltaX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBlankDeltaX2.Enabled = false;
            this.tbBlankDeltaX2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbBlankDeltaX2.Location = new System.Drawing.Point(178, 5);
            this.tbBlankDeltaX2.Name = "tbBlankDeltaX2";
            this.tbBlankDeltaX2.Size = new System.Drawing.Size(42, 21);
            this.tbBlankDeltaX2.TabIndex = 3;
            this.tbBlankDeltaX2.Text = "0";
            this.tbBlankDeltaX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbBlankDeltaY2
            // 
            this.tbBlankDeltaY2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBlankDeltaY2.Enabled = false;
            this.tbBlankDeltaY2.Font = new System.Drawing.Font("Arial", 9F);
            this.tbBlankDeltaY2.Location = new System.Drawing.Point(178, 36);
            this.tbBlankDeltaY2.Name = "tbBlankDeltaY2";
            this.tbBlankDeltaY2.Size = new System.Drawing.Size(42, 21);
            this.tbBlankDeltaY2.TabIndex = 4;
            this.tbBlankDeltaY2.Text = "0";
            this.tbBlankDeltaY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbBlankDeltaY1
            // 
            this.tbBlankDeltaY1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBlankDeltaY1.Enabled = false;
            this.tbBlankDeltaY1.Font = new System.Drawing.Font("Arial", 9F);
            this.tbBlankDeltaY1.Location = new System.Drawing.Point(130, 36);
            this.tbBlankDeltaY1.Name = "tbBlankDeltaY1";
            this.tbBlankDeltaY1.Size = new System.Drawing.Size(42, 21);
            this.tbBlankDeltaY1.TabIndex = 1;
            this.tbBlankDeltaY1.Text = "0";
            this.tbBlankDeltaY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblN1_BlankDeltaX
            // 
            this.lblN1_BlankDeltaX.AutoSize = true;
            this.lblN1_BlankDeltaX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_BlankDeltaX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_BlankDeltaX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_BlankDeltaX.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_BlankDeltaX.Location = new System.Drawing.Point(105, 4);
            this.lblN1_BlankDeltaX.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.lblN1_BlankDeltaX.Name = "lblN1_BlankDeltaX";
            this.lblN1_BlankDeltaX.Size = new System.Drawing.Size(21, 23);
            this.lblN1_BlankDeltaX.TabIndex = 50;
            this.lblN1_BlankDeltaX.Text = "2";
            this.lblN1_BlankDeltaX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_BlankDeltaX.Visible = false;
            // 
            // lblBlankDeltaX
            // 
            this.lblBlankDeltaX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBlankDeltaX.AutoSize = true;
            this.lblBlankDeltaX.Font = new System.Drawing.Font("Arial", 9F);
            this.lblBlankDeltaX.Location = new System.Drawing.Point(3, 8);
            this.lblBlankDeltaX.Name = "lblBlankDeltaX";
            this.lblBlankDeltaX.Size = new System.Drawing.Size(82, 15);
            this.lblBlankDeltaX.TabIndex = 0;
            this.lblBlankDeltaX.Text = "Delta X (mm):";
            // 
            // lblN1_BlankDeltaY
            // 
            this.lblN1_BlankDeltaY.AutoSize = true;
            this.lblN1_BlankDeltaY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblN1_BlankDeltaY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblN1_BlankDeltaY.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblN1_BlankDeltaY.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblN1_BlankDeltaY.Location = new System.Drawing.Point(105, 35);
            this.lblN1_BlankDeltaY.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.lblN1_BlankDeltaY.Name = "lblN1_BlankDeltaY";
            this.lblN1_BlankDeltaY.Size = new System.Drawing.Size(21, 24);
            this.lblN1_BlankDeltaY.TabIndex = 51;
            this.lblN1_BlankDeltaY.Text = "2";
            this.lblN1_BlankDeltaY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblN1_BlankDeltaY.Visible = false;
            // 
            // lblBlankDeltaY
            // 
            this.lblBlankDeltaY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBlankDeltaY.AutoSize = true;
            this.lblBlankDeltaY.Font = new System.Drawing.Font("Arial", 9F);
            this.lblBlankDeltaY.Location = new System.Drawing.Point(3, 39);
            this.lblBlankDeltaY.Name = "lblBlankDeltaY";
            this.lblBlankDeltaY.Size = new System.Drawing.Size(82, 15);
            this.lblBlankDeltaY.TabIndex = 2;
            this.lblBlankDeltaY.Text = "Delta Y (mm):";
            // 
            // tabSaveCancel
            // 
            this.tabSaveCancel.ColumnCount = 2;
            this.tabSettings.SetColumnSpan(this.tabSaveCancel, 2);
            this.tabSaveCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSaveCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSaveCancel.Controls.Add(this.btnSaveOldOff, 0, 0);
            this.tabSaveCancel.Controls.Add(this.btnCancOldOff, 1, 0);
            this.tabSaveCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSaveCancel.Location = new System.Drawing.Point(3, 493);
            this.tabSaveCancel.Name = "tabSaveCancel";
            this.tabSaveCancel.RowCount = 1;
            this.tabSaveCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSaveCancel.Size = new System.Drawing.Size(260, 49);
            this.tabSaveCancel.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tabSettings.SetColumnSpan(this.tableLayoutPanel4, 2);
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.gbSensors, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.gbCheckArea, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tabQrMode, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(533, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tabSettings.SetRowSpan(this.tableLayoutPanel4, 2);
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 72.93388F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.97521F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.297521F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(328, 484);
            this.tableLayoutPanel4.TabIndex = 13;
            // 
            // tabQrMode
            // 
            this.tabQrMode.ColumnCount = 2;
            this.tabQrMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tabQrMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tabQrMode.Controls.Add(this.cbQrMode, 0, 0);
            this.tabQrMode.Controls.Add(this.btnBarcodeFolder, 1, 0);
            this.tabQrMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabQrMode.Location = new System.Drawing.Point(3, 441);
            this.tabQrMode.Name = "tabQrMode";
            this.tabQrMode.RowCount = 1;
            this.tabQrMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabQrMode.Size = new System.Drawing.Size(322, 40);
            this.tabQrMode.TabIndex = 14;
            // 
            // cbQrMode
            // 
            this.cbQrMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbQrMode.AutoSize = true;
            this.cbQrMode.Font = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbQrMode.Location = new System.Drawing.Point(10, 9);
            this.cbQrMode.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cbQrMode.Name = "cbQrMode";
            this.cbQrMode.Size = new System.Drawing.Size(100, 22);
            this.cbQrMode.TabIndex = 2;
            this.cbQrMode.Text = "QR MODE";
            this.cbQrMode.UseVisualStyleBackColor = true;
            // 
            // btnBarcodeFolder
            // 
            this.btnBarcodeFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBarcodeFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.btnBarcodeFolder.Location = new System.Drawing.Point(113, 0);
            this.btnBarcodeFolder.Margin = new System.Windows.Forms.Padding(0);
            this.btnBarcodeFolder.Name = "btnBarcodeFolder";
            this.btnBarcodeFolder.Size = new System.Drawing.Size(209, 40);
            this.btnBarcodeFolder.TabIndex = 3;
            this.btnBarcodeFolder.Text = "BARCODE FOLDER";
            this.btnBarcodeFolder.UseVisualStyleBackColor = true;
            // 
            // tabResetNewDefault
            // 
            this.tabResetNewDefault.ColumnCount = 2;
            this.tabSettings.SetColumnSpan(this.tabResetNewDefault, 2);
            this.tabResetNewDefault.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.16667F));
            this.tabResetNewDefault.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70.83334F));
            this.tabResetNewDefault.Controls.Add(this.btnSaveNewDefaultSet, 1, 0);
            this.tabResetNewDefault.Controls.Add(this.btnResetSettings, 0, 0);
            this.tabResetNewDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabResetNewDefault.Location = new System.Drawing.Point(533, 493);
            this.tabResetNewDefault.Name = "tabResetNewDefault";
            this.tabResetNewDefault.RowCount = 1;
            this.tabResetNewDefault.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabResetNewDefault.Size = new System.Drawing.Size(328, 49);
            this.tabResetNewDefault.TabIndex = 1;
            // 
            // tabSettingsPlotter
            // 
            this.tabSettingsPlotter.ColumnCount = 2;
            this.tabSettingsPlotter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSettingsPlotter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabSettingsPlotter.Controls.Add(this.tabSecondaryPlotterSettings, 0, 0);
            this.tabSettingsPlotter.Controls.Add(this.tabPrimaryPlotterSettings, 0, 0);
            this.tabSettingsPlotter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSettingsPlotter.Location = new System.Drawing.Point(269, 493);
            this.tabSettingsPlotter.Name = "tabSettingsPlotter";
            this.tabSettingsPlotter.RowCount = 1;
            this.tabSettingsPlotter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabSettingsPlotter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tabSettingsPlotter.Size = new System.Drawing.Size(258, 49);
            this.tabSettingsPlotter.TabIndex = 14;
            this.tabSettingsPlotter.Visible = false;
            // 
            // tabSecondaryPlotterSettings
            // 
            this.tabSecondaryPlotterSettings.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabSecondaryPlotterSettings.ColumnCount = 2;
            this.tabSecondaryPlotterSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.82927F));
            this.tabSecondaryPlotterSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 73.17073F));
            this.tabSecondaryPlotterSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tabSecondaryPlotterSettings.Controls.Add(this.cbSecondaryPlotterSettings, 0, 1);
            this.tabSecondaryPlotterSettings.Controls.Add(this.cbSecondaryLedSettings, 0, 0);
            this.tabSecondaryPlotterSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSecondaryPlotterSettings.Location = new System.Drawing.Point(132, 0);
            this.tabSecondaryPlotterSettings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tabSecondaryPlotterSettings.Name = "tabSecondaryPlotterSettings";
            this.tabSecondaryPlotterSettings.RowCount = 3;
            this.tabSecondaryPlotterSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.37307F));
            this.tabSecondaryPlotterSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 72.65311F));
            this.tabSecondaryPlotterSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.97382F));
            this.tabSecondaryPlotterSettings.Size = new System.Drawing.Size(123, 49);
            this.tabSecondaryPlotterSettings.TabIndex = 2;
            // 
            // cbSecondaryPlotterSettings
            // 
            this.cbSecondaryPlotterSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbSecondaryPlotterSettings.AutoSize = true;
            this.cbSecondaryPlotterSettings.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabSecondaryPlotterSettings.SetColumnSpan(this.cbSecondaryPlotterSettings, 2);
            this.cbSecondaryPlotterSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSecondaryPlotterSettings.FlatAppearance.BorderSize = 0;
            this.cbSecondaryPlotterSettings.FlatAppearance.CheckedBackColor = System.Drawing.Color.Silver;
            this.cbSecondaryPlotterSettings.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlLight;
            this.cbSecondaryPlotterSettings.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
            this.cbSecondaryPlotterSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbSecondaryPlotterSettings.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.cbSecondaryPlotterSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbSecondaryPlotterSettings.Location = new System.Drawing.Point(3, 11);
            this.cbSecondaryPlotterSettings.Name = "cbSecondaryPlotterSettings";
            this.cbSecondaryPlotterSettings.Size = new System.Drawing.Size(117, 29);
            this.cbSecondaryPlotterSettings.TabIndex = 0;
            this.cbSecondaryPlotterSettings.Text = "1";
            this.cbSecondaryPlotterSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSecondaryPlotterSettings.UseVisualStyleBackColor = false;
            // 
            // cbSecondaryLedSettings
            // 
            this.cbSecondaryLedSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbSecondaryLedSettings.AutoSize = true;
            this.cbSecondaryLedSettings.BackColor = System.Drawing.SystemColors.ControlDark;
            this.cbSecondaryLedSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSecondaryLedSettings.Enabled = false;
            this.cbSecondaryLedSettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(145)))), ((int)(((byte)(145)))));
            this.cbSecondaryLedSettings.FlatAppearance.CheckedBackColor = System.Drawing.Color.Lime;
            this.cbSecondaryLedSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbSecondaryLedSettings.Location = new System.Drawing.Point(4, 4);
            this.cbSecondaryLedSettings.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.cbSecondaryLedSettings.Name = "cbSecondaryLedSettings";
            this.cbSecondaryLedSettings.Size = new System.Drawing.Size(29, 4);
            this.cbSecondaryLedSettings.TabIndex = 2;
            this.cbSecondaryLedSettings.UseVisualStyleBackColor = false;
            // 
            // tabPrimaryPlotterSettings
            // 
            this.tabPrimaryPlotterSettings.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabPrimaryPlotterSettings.ColumnCount = 2;
            this.tabPrimaryPlotterSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.82927F));
            this.tabPrimaryPlotterSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 73.17073F));
            this.tabPrimaryPlotterSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tabPrimaryPlotterSettings.Controls.Add(this.cbPrimaryPlotterSettings, 0, 1);
            this.tabPrimaryPlotterSettings.Controls.Add(this.cbPrimaryLedSettings, 0, 0);
            this.tabPrimaryPlotterSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPrimaryPlotterSettings.Location = new System.Drawing.Point(3, 0);
            this.tabPrimaryPlotterSettings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tabPrimaryPlotterSettings.Name = "tabPrimaryPlotterSettings";
            this.tabPrimaryPlotterSettings.RowCount = 3;
            this.tabPrimaryPlotterSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.37307F));
            this.tabPrimaryPlotterSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 72.65311F));
            this.tabPrimaryPlotterSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.97382F));
            this.tabPrimaryPlotterSettings.Size = new System.Drawing.Size(123, 49);
            this.tabPrimaryPlotterSettings.TabIndex = 1;
            // 
            // cbPrimaryPlotterSettings
            // 
            this.cbPrimaryPlotterSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbPrimaryPlotterSettings.AutoSize = true;
            this.cbPrimaryPlotterSettings.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabPrimaryPlotterSettings.SetColumnSpan(this.cbPrimaryPlotterSettings, 2);
            this.cbPrimaryPlotterSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbPrimaryPlotterSettings.FlatAppearance.BorderSize = 0;
            this.cbPrimaryPlotterSettings.FlatAppearance.CheckedBackColor = System.Drawing.Color.Silver;
            this.cbPrimaryPlotterSettings.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlLight;
            this.cbPrimaryPlotterSettings.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
            this.cbPrimaryPlotterSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbPrimaryPlotterSettings.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.cbPrimaryPlotterSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbPrimaryPlotterSettings.Location = new System.Drawing.Point(3, 11);
            this.cbPrimaryPlotterSettings.Name = "cbPrimaryPlotterSettings";
            this.cbPrimaryPlotterSettings.Size = new System.Drawing.Size(117, 29);
            this.cbPrimaryPlotterSettings.TabIndex = 0;
            this.cbPrimaryPlotterSettings.Text = "2";
            this.cbPrimaryPlotterSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbPrimaryPlotterSettings.UseVisualStyleBackColor = false;
            // 
            // cbPrimaryLedSettings
            // 
            this.cbPrimaryLedSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbPrimaryLedSettings.AutoSize = true;
            this.cbPrimaryLedSettings.BackColor = System.Drawing.SystemColors.ControlDark;
            this.cbPrimaryLedSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbPrimaryLedSettings.Enabled = false;
            this.cbPrimaryLedSettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(145)))), ((int)(((byte)(145)))));
            this.cbPrimaryLedSettings.FlatAppearance.CheckedBackColor = System.Drawing.Color.Lime;
            this.cbPrimaryLedSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbPrimaryLedSettings.Location = new System.Drawing.Point(4, 4);
            this.cbPrimaryLedSettings.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.cbPrimaryLedSettings.Name = "cbPrimaryLedSettings";
            this.cbPrimaryLedSettings.Size = new System.Drawing.Size(29, 4);
            this.cbPrimaryLedSettings.TabIndex = 2;
            this.cbPrimaryLedSettings.UseVisualStyleBackColor = false;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 545);
            this.Controls.Add(this.tabSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OldOffsetsForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.SettingsForm_VisibleChanged);
            this.gbDashedLines.ResumeLayout(false);
            this.tabDashedLines.ResumeLayout(false);
            this.tabDashedLines.PerformLayout();
            this.gbSavedOffsets.ResumeLayout(false);
            this.tabSavedOffsets.ResumeLayout(false);
            this.tabSavedOffsets.PerformLayout();
            this.gbTools.ResumeLayout(false);
            this.tabTools.ResumeLayout(false);
            this.tabTools.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.gbSensors.ResumeLayout(false);
            this.tabSensors.ResumeLayout(false);
            this.tabSensors.PerformLayout();
            this.gbCheckArea.ResumeLayout(false);
            this.tabCheckArea.ResumeLayout(false);
            this.tabCheckAreaUp.ResumeLayout(false);
            this.tabCheckAreaXY.ResumeLayout(false);
            this.tabCheckAreaXY.PerformLayout();
            this.tabAreaY.ResumeLayout(false);
            this.tabAreaY.PerformLayout();
            this.tabCheckAreaDown.ResumeLayout(false);
            this.tabAreaHeight.ResumeLayout(false);
            this.tabAreaHeight.PerformLayout();
            this.tabAreaWidth.ResumeLayout(false);
            this.tabAreaWidth.PerformLayout();
            this.gbBlackmarkTolerances.ResumeLayout(false);
            this.tabBlackmarkTolerances.ResumeLayout(false);
            this.tabBlackmarkTolerances.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.gbBlankConst.ResumeLayout(false);
            this.tabBlankOffsets.ResumeLayout(false);
            this.tabBlankOffsets.PerformLayout();
            this.tabSaveCancel.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tabQrMode.ResumeLayout(false);
            this.tabQrMode.PerformLayout();
            this.tabResetNewDefault.ResumeLayout(false);
            this.tabSettingsPlotter.ResumeLayout(false);
            this.tabSecondaryPlotterSettings.ResumeLayout(false);
            this.tabSecondaryPlotterSettings.PerformLayout();
            this.tabPrimaryPlotterSettings.ResumeLayout(false);
            this.tabPrimaryPlotterSettings.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Cancel only closes the form. SaveSettings stays false, so SettingsForm_VisibleChanged puts the
        /// kept Load_ values back into the boxes.
        /// </summary>
        private void btnCancOldOff_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing first. A form shown with ShowDialog is only hidden and can
            // be shown again, while a form shown with Show is disposed and would need a new
            // instance.
            this.Close();
        }

        /// <summary>
        /// Runs on every close, whether by Cancel or by the window's close box. It is empty, so
        /// closing neither saves nor cancels anything by itself.
        /// </summary>
        private void OldOffsetsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Attiva le caselle della formattazione distorsione.
        /// </summary>
        private void cbEnableDistortionFixer_CheckedChanged(object sender, EventArgs e)
        {
            // The correction boxes of a head become editable only while the distortion fixer is
            // checked and that head's PlotterSettings instance is in selected_plotters_settings.
            // Contains compares by reference, so the list must hold these very instances, not
            // copies. With an empty list all four boxes stay disabled whatever the check box says.
            tbCorrectionX1.Enabled = cbEnableDistortionFixer.Checked && selected_plotters_settings.Contains(primary_plotter_settings);
            // Y uses the same condition as X, so the primary head's two boxes are always enabled
            // or disabled together.
            tbCorrectionY1.Enabled = cbEnableDistortionFixer.Checked && selected_plotters_settings.Contains(primary_plotter_settings);
            // Same rule for the second head's boxes, keyed on secondary_plotter_settings. Both
            // heads can be editable at once when both instances are in the list.
            tbCorrectionX2.Enabled = cbEnableDistortionFixer.Checked && selected_plotters_settings.Contains(secondary_plotter_settings);
            tbCorrectionY2.Enabled = cbEnableDistortionFixer.Checked && selected_plotters_settings.Contains(secondary_plotter_settings);
        }
        /// <summary>
        /// Abilita tb dell'overcut in scrittura.
        /// </summary>
        private void cbEnableOvercut_CheckedChanged(object sender, EventArgs e)
        {
            // Both overcut length boxes follow the check box together, so start and end are never
            // editable separately. This fires only on a change of Checked; the designer sets
            // Checked to true before the handler is attached, so the boxes' first state does not
            // come from here.
            if (cbEnableOvercut.Checked)
            {
                tbOvercutStart.Enabled = tbOvercutEnd.Enabled = true;
            }
            else
            {
                // A disabled TextBox keeps its text, so the last overcut lengths stay in the boxes
                // for any code that reads them later.
                tbOvercutStart.Enabled = tbOvercutEnd.Enabled = false;
            }
        }

        /// <summary>
        /// Impostazioni di un singolo plotter.
        /// </summary>
        public class PlotterSettings
        {
            /// <summary>
            /// Offsets, corrections and rotation are kept as strings, as they appear in the text
            /// boxes. The check area values are kept as ints in pixels.
            /// </summary>
            public String Load_OldOffsetX;
            /// <summary>
            /// Each tb_ field is a reference to a text box that the owner assigns. PlotterSettings
            /// neither creates nor disposes these boxes, so they stay owned by the form.
            /// </summary>
            public TextBox tb_delta_x;
            public String Load_OldOffsetY;
            public TextBox tb_delta_y;
            public String Load_BlankOldOffsetX;
            public TextBox tb_blank_off_x;
            public String Load_BlankOldOffsetY;
            public TextBox tb_blank_off_y;
            public String Load_tbCorrectionX;
            public TextBox tb_corr_x;
            public String Load_tbCorrectionY;
            public TextBox tb_corr_y;
            public String Load_tbRotation;
            public TextBox tb_rot;
            /// <summary>
            /// AreaX and Load_AreaX are separate ints, so changing one leaves the other as it was.
            /// The same pairing holds for Y, width and height.
            /// </summary>
            public int AreaX;
            public int Load_AreaX;
            public TextBox tb_area_x;
            public int AreaY;
            public int Load_AreaY;
            public TextBox tb_area_y;
            public int AreaWidth;
            public int Load_AreaWidth;
            public TextBox tb_area_width;
            public int AreaHeight;
            public int Load_AreaHeight;
            public TextBox tb_area_height;

            /// <summary>
            /// Every string starts empty and every number starts at zero. The tb_ references stay
            /// null until the owner assigns them, so code using them must run after that.
            /// </summary>
            public PlotterSettings()
            {
                // Strings start empty rather than null, so string members can be called on them
                // before any value is loaded.
                Load_OldOffsetX = "";
                Load_OldOffsetY = "";
                Load_BlankOldOffsetX = "";
                Load_BlankOldOffsetY = "";
                Load_tbCorrectionX = "";
                Load_tbCorrectionY = "";
                Load_tbRotation = "";
                // With width and height at 0, the area describes an empty rectangle until real
                // values are copied in.
                AreaX = 0;
                Load_AreaX = 0;
                AreaY = 0;
                Load_AreaY = 0;
                AreaWidth = 0;
                Load_AreaWidth = 0;
                AreaHeight = 0;
                Load_AreaHeight = 0;
            }
        }
    }
}
