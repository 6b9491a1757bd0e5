/*
 * Borderless gold start-up window with a centred message and no taskbar button. It has no closing
 * logic of its own, so whoever shows it must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    /// <summary>
    /// Shown by MainForm while the CM starts, closed when its start-up is over.
    /// </summary>
    public partial class SplashForm : Form
    {
        public Label lblSplash;

        public SplashForm()
        {
            this.lblSplash = new Label();
            this.lblSplash.Dock = DockStyle.Fill;
            this.lblSplash.Font = new Font("Arial", 14f, FontStyle.Bold);
            this.lblSplash.TextAlign = ContentAlignment.MiddleCenter;
            // The \r\n pairs break the label into lines, leaving a blank line between the title
            // and the status.
            this.lblSplash.Text = "LF-100/200 Digital Finishing System\r\n\r\nStarting...";
            this.Controls.Add(this.lblSplash);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(420, 180);
            this.BackColor = Color.Gold;
            this.ShowInTaskbar = false;
        }
    }
}
