using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using JobFileData = TaurusServer.FormServer.JobFileData;

namespace FustellatoreBobine
{
    /// <summary>
    /// One cutting plotter: its serial port (serialPort1 primary, serialPort2 secondary), its boxes on
    /// MainForm (1 primary, 2 secondary) and on SettingsForm, its serial number and the file it cuts.
    /// </summary>
    public class ClassPlotter
    {
        public SerialPort serialPort;
        public string SerialNumber = "";
        public ClassPdfProc PdfFile;
        public JobFileData objJobFileData = new JobFileData();
        public ClassCamera cam = new ClassCamera();
        public SettingsForm.PlotterSettings Settings;

        public TextBox tb_force, tb_speed, tb_off_x, tb_off_y;
        public TextBox tb_delta_x, tb_delta_y, tb_blank_delta_x, tb_blank_delta_y, tb_dist_x, tb_dist_y, tb_rot;
        public string Force_String, Speed_String, DistX_String, DistY_String;

        /// <summary>
        /// The 19 cut-setting controls in the order of the SavedSettings entries: 3, 4, 9, 10, 13, 17
        /// and 18 are check boxes, 6 is cmbCurveApprox (see CaricaSettaggiTaglio/SalvaSettaggiTaglio).
        /// </summary>
        public List<Control> ControlliSettaggiTaglio;
    }
}
