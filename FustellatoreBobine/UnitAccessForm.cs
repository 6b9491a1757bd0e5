/*
 * Dialog that shows the given plotter serial number and takes a typed unit key in tbUnitKey. It
 * checks nothing itself: the caller reads the key from the public box after ShowDialog returns OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    /// <summary>
    /// Shown at start when the plotter has no valid key: shows its serial number and asks for the unit key.
    /// </summary>
    public partial class UnitAccessForm : Form
    {
        public Label lblPlotterSN;
        public TextBox tbUnitKey;
        public Button btnUnitAccessOK;

        public UnitAccessForm(string f_plotter_sn)
        {
            this.lblPlotterSN = new Label();
            this.lblPlotterSN.Text = "PLOTTER SN: " + f_plotter_sn + "\r\n\r\nENTER THE UNIT KEY:";
            this.lblPlotterSN.SetBounds(10, 10, 380, 50);
            this.tbUnitKey = new TextBox();
            this.tbUnitKey.SetBounds(10, 65, 380, 20);
            this.btnUnitAccessOK = new Button();
            this.btnUnitAccessOK.Text = "OK";
            this.btnUnitAccessOK.SetBounds(150, 95, 100, 30);
            this.btnUnitAccessOK.DialogResult = DialogResult.OK;
            this.Controls.AddRange(new Control[] { this.lblPlotterSN, this.tbUnitKey, this.btnUnitAccessOK });
            // AcceptButton lets Enter confirm. There is no CancelButton, so Esc does nothing, and
            // closing the window with the title bar's X returns Cancel instead of OK.
            this.AcceptButton = this.btnUnitAccessOK;
            this.Text = "LF-100/200 Digital Finishing System";
            this.ClientSize = new Size(400, 135);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
