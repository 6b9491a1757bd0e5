/*
 * Builds the dialog in code, with one label and text box per key in chiavi, filled from the
 * settings file. The constructor splits the file on '_', finds each key's entry, takes the text
 * after its first ':' and turns '%' back into spaces. Save checks that the port is a whole number,
 * marks the box with the error provider if not, then rewrites the whole file. Cancel closes
 * without writing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    /// <summary>
    /// Edits Data\Server settings.txt, the "_KEY: value" entries the server and the queue read ('%' for a
    /// space in a value), and saves them in that format.
    /// </summary>
    public partial class Industry4Form : Form
    {
        /// <summary>
        /// The order of chiavi sets both the order of the boxes and the order of the lines written;
        /// tbValori[i] holds the value of chiavi[i].
        /// </summary>
        public static readonly string[] chiavi = { "SHOW TCP/IP SERVER WINDOW", "SERVER IP", "SERVER PORT", "ENABLE LOG", "END JOB LOG PATH", "COMMUNICATION PROTOCOL" };
        public string path_ServerSettings;
        public TextBox[] tbValori = new TextBox[chiavi.Length];
        public Button btnSave, btnCancel;
        public ErrorProvider erroreValori = new ErrorProvider() { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public Industry4Form(string f_path_server_settings)
        {
            this.path_ServerSettings = f_path_server_settings;
            // A missing file gives no entries, so every box starts empty; each '_' starts a new
            // entry, so a value is read only up to the next '_'.
            string[] voci = File.Exists(f_path_server_settings) ? File.ReadAllText(f_path_server_settings).Split('_') : new string[0];
            for (int i = 0; i < chiavi.Length; i++)
            {
                Label lbl = new Label();
                lbl.Text = chiavi[i] + ":";
                lbl.SetBounds(10, 13 + i * 30, 210, 20);
                this.tbValori[i] = new TextBox();
                this.tbValori[i].SetBounds(220, 10 + i * 30, 260, 20);
                foreach (string voce in voci)
                {
                    // An entry matches when it contains the key anywhere, and the last match read
                    // wins; "_SERVER PORT: 5000" gives "5000".
                    if (voce.Contains(chiavi[i]))
                        this.tbValori[i].Text = voce.Remove(0, voce.IndexOf(":") + 1).Trim().Replace("%", " ");
                }
                this.Controls.AddRange(new Control[] { lbl, this.tbValori[i] });
            }
            this.btnSave = new Button();
            this.btnSave.Text = "Save";
            this.btnSave.SetBounds(150, 20 + chiavi.Length * 30, 100, 30);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel = new Button();
            this.btnCancel.Text = "Cancel";
            this.btnCancel.SetBounds(260, 20 + chiavi.Length * 30, 100, 30);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.AddRange(new Control[] { this.btnSave, this.btnCancel });
            this.Text = "Industry 4.0 settings";
            this.ClientSize = new Size(510, 60 + chiavi.Length * 30);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Writes the settings file; a port that is not a number is refused and nothing is written.
        /// </summary>
        public bool SalvaServerSettings()
        {
            TextBox tbPort = this.tbValori[Array.IndexOf(chiavi, "SERVER PORT")];
            int porta;
            bool numero = int.TryParse(tbPort.Text.Trim(), out porta);
            // The empty string clears the mark left by an earlier refused save.
            this.erroreValori.SetError(tbPort, numero ? "" : "NOT A NUMBER");
            if (!numero)
                return false;
            // Overwrites the file rather than appending, so only the keys in chiavi remain after a
            // save.
            using (StreamWriter sw = new StreamWriter(this.path_ServerSettings, false))
            {
                // Spaces become '%' so the constructor's Replace reads the value back unchanged.
                for (int i = 0; i < chiavi.Length; i++)
                    sw.WriteLine("_" + chiavi[i] + ": " + this.tbValori[i].Text.Trim().Replace(" ", "%"));
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SalvaServerSettings())
                this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
