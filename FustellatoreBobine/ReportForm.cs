/*
 * Lists the files of a report folder, newest first, and shows the chosen one read-only in a
 * monospaced box. Reports builds the full paths once in the constructor. The list shows only the
 * file names, in the same order, so a list index is also an index into reports.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    /// <summary>
    /// The job reports under the report folder, newest first; the one chosen is shown beside the list.
    /// </summary>
    public partial class ReportForm : Form
    {
        public ListBox lbReports;
        public TextBox tbReport;
        public string[] reports;

        public ReportForm(string f_path_report)
        {
            this.reports = Reports(f_path_report);
            this.lbReports = new ListBox();
            this.lbReports.Dock = DockStyle.Left;
            this.lbReports.Width = 260;
            foreach (string report in this.reports)
                this.lbReports.Items.Add(report.Substring(report.LastIndexOfAny(new char[] { '/', '\\' }) + 1));
            this.lbReports.SelectedIndexChanged += new EventHandler(this.lbReports_SelectedIndexChanged);
            this.tbReport = new TextBox();
            this.tbReport.Dock = DockStyle.Fill;
            this.tbReport.Multiline = true;
            this.tbReport.ReadOnly = true;
            this.tbReport.ScrollBars = ScrollBars.Both;
            this.tbReport.Font = new Font(FontFamily.GenericMonospace, 9f);
            // tbReport comes first in the collection, so it is docked last and fills whatever the
            // 260-pixel list leaves.
            this.Controls.AddRange(new Control[] { this.tbReport, this.lbReports });
            this.Text = "Report";
            this.ClientSize = new Size(800, 450);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// The report files in f_path_report (not its subfolders, such as the alert logs), newest first.
        /// </summary>
        public static string[] Reports(string f_path_report)
        {
            // A missing folder gives an empty list instead of an exception from GetFiles.
            if (!Directory.Exists(f_path_report))
                return new string[0];
            return Directory.GetFiles(f_path_report).OrderByDescending(File.GetLastWriteTime).ToArray();
        }

        private void lbReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared. The file is read again on each
            // pick, so it shows its current contents.
            if (this.lbReports.SelectedIndex >= 0)
                this.tbReport.Lines = File.ReadAllLines(this.reports[this.lbReports.SelectedIndex]);
        }
    }
}
