/*
 * Yes/No confirmation dialog that saves nothing itself. Each button carries a DialogResult, so
 * clicking it closes a form shown with ShowDialog and returns Yes or No to the caller without any
 * click handler. No is also the CancelButton, so Esc answers No.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    /// <summary>
    /// Asked by the settings' SAVE NEW DEFAULT SET: Yes makes the current values the default set.
    /// </summary>
    public partial class SaveNewDefaultSetForm : Form
    {
        public Label lblSaveNewDefaultSet;
        public Button btnYes, btnNo;

        public SaveNewDefaultSetForm()
        {
            this.lblSaveNewDefaultSet = new Label();
            this.lblSaveNewDefaultSet.Text = "SAVE THE CURRENT SETTINGS AS THE NEW DEFAULT SET?";
            this.lblSaveNewDefaultSet.SetBounds(10, 10, 380, 40);
            this.btnYes = new Button();
            this.btnYes.Text = "Yes";
            this.btnYes.SetBounds(90, 60, 100, 30);
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnNo = new Button();
            this.btnNo.Text = "No";
            this.btnNo.SetBounds(210, 60, 100, 30);
            this.btnNo.DialogResult = DialogResult.No;
            this.Controls.AddRange(new Control[] { this.lblSaveNewDefaultSet, this.btnYes, this.btnNo });
            this.CancelButton = this.btnNo;
            this.Text = "Save new default set";
            this.ClientSize = new Size(400, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // TopMost keeps the question in front of other windows while it waits for an answer.
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
