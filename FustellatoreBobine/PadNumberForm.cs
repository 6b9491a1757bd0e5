/*
 * A small always-on-top number pad whose keys edit the MainForm's SelectedTextBox. That box is
 * read again on every click, so input goes to whichever box MainForm holds at that moment. The
 * constructor builds the 3-by-5 grid of buttons. Each key's label doubles as its command: <-
 * removes the last character, OK closes the pad, and any other label is appended as typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    /// <summary>
    /// On-screen number pad: its keys type into the box last selected on the CM (SelectedTextBox).
    /// </summary>
    public partial class PadNumberForm : Form
    {
        public MainForm objMainForm;
        public TableLayoutPanel tabTasti;

        public PadNumberForm(MainForm f_main)
        {
            this.objMainForm = f_main;
            this.tabTasti = new TableLayoutPanel();
            this.tabTasti.Dock = DockStyle.Fill;
            this.tabTasti.ColumnCount = 3;
            this.tabTasti.RowCount = 5;
            for (int i = 0; i < 3; i++)
                this.tabTasti.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
            for (int i = 0; i < 5; i++)
                this.tabTasti.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
            // Fourteen keys fill the 3x5 grid row by row, leaving the last cell empty. The decimal
            // key shows a comma or a point according to numeri_decimali_con_virgola, which is read
            // only here, so changing it later leaves an open pad unchanged.
            foreach (string tasto in new string[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "-", "0", f_main.numeri_decimali_con_virgola ? "," : ".", "<-", "OK" })
            {
                Button b = new Button();
                b.Text = tasto;
                b.Name = "btnPad" + tasto;
                b.Dock = DockStyle.Fill;
                b.Font = new Font("Arial", 14f, FontStyle.Bold);
                b.TabStop = false;
                b.Click += new EventHandler(this.Tasto_Click);
                this.tabTasti.Controls.Add(b);
            }
            this.Controls.Add(this.tabTasti);
            this.Text = "Number pad";
            this.ClientSize = new Size(240, 300);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void Tasto_Click(object sender, EventArgs e)
        {
            string tasto = ((Button)sender).Text;
            TextBox tb = this.objMainForm.SelectedTextBox;
            if (tasto == "OK")
                this.Close();
            else if (tasto == "<-")
                tb.Text = tb.Text.Length > 0 ? tb.Text.Remove(tb.Text.Length - 1) : "";
            else
                tb.Text += tasto;
        }
    }
}
