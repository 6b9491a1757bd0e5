using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    /// <summary>
    /// The handlers InitializeComponent wires whose jobs belong to later issues, grouped by issue.
    /// Each group is filled by its issue; none stays empty at the end.
    /// </summary>
    public partial class MainForm
    {
        // Open PDF / Open last job: issue 6
        private void btnOpen_Click(object sender, EventArgs e) { }
        private void btnOpenLastJob_Click(object sender, EventArgs e) { }
        public void AperturaPDF(ClassPlotter f_plotter, bool f_open_last_job, string f_path_pdf, bool f_option) { }

        // Cut job (Start, Pause/Resume, Cut test, Check force, copy/blank/black-mark modes): issue 7
        private void btnPrint_Click(object sender, EventArgs e) { }
        private void btnPauseResume_Click(object sender, EventArgs e) { }
        private void btnTest_Click(object sender, EventArgs e) { }
        private void btnCheckForce_Click(object sender, EventArgs e) { }
        private void cbBlank_CheckedChanged(object sender, EventArgs e) { }
        private void cbBlackmarkDefault_CheckedChanged(object sender, EventArgs e) { }
        private void cbBlackmarkFilter_CheckedChanged(object sender, EventArgs e) { }
        private void cbDeterminedCutsONOFF_CheckedChanged(object sender, EventArgs e) { }
        private void bwCutJob_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwCutJob_ProgressChanged(object sender, ProgressChangedEventArgs e) { }
        private void bwCutJob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
        private void bwProcessingCutJob_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwProcessingCutJob_ProgressChanged(object sender, ProgressChangedEventArgs e) { }
        private void bwProcessingCutJob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
        private void bwCut1_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwCut1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
        private void bwCut2_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwCut2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }

        // Offsets, media moves, Init cutter, force/speed boxes, plotter selection, lever checks, serial data: issue 8
        private void btnOffsetXPlus_Click(object sender, EventArgs e) { }
        private void btnOffsetXMinus_Click(object sender, EventArgs e) { }
        private void btnOffsetY_Click(object sender, EventArgs e) { }
        private void btnOffsetYMinus_Click(object sender, EventArgs e) { }
        private void btnOffsetXPlus_EnabledChanged(object sender, EventArgs e) { }
        private void btnOffsetXMinus_EnabledChanged(object sender, EventArgs e) { }
        private void btnOffsetYPlus_EnabledChanged(object sender, EventArgs e) { }
        private void btnOffsetYMinus_EnabledChanged(object sender, EventArgs e) { }
        private void button1_Click(object sender, EventArgs e) { }
        private void tabMoveMedia_EnabledChanged(object sender, EventArgs e) { }
        private void btnFastForwardMedia_Click(object sender, EventArgs e) { }
        private void btnForwardMedia_Click(object sender, EventArgs e) { }
        private void btnStopMedia_Click(object sender, EventArgs e) { }
        private void btnBackwardMedia_Click(object sender, EventArgs e) { }
        private void btnFastBackwardMedia_Click(object sender, EventArgs e) { }
        private void initCutterToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void tbForce1_TextChanged(object sender, EventArgs e) { }
        private void tbSpeed1_TextChanged(object sender, EventArgs e) { }
        private void tbForce2_TextChanged(object sender, EventArgs e) { }
        private void tbSpeed2_TextChanged(object sender, EventArgs e) { }
        private void cbLockForceSpeed_CheckedChanged(object sender, EventArgs e) { }
        private void tabPrimaryPlotter_Click(object sender, EventArgs e) { }
        private void tabSecondaryPlotter_Click(object sender, EventArgs e) { }
        private void cbPrimaryPlotter_CheckedChanged(object sender, EventArgs e) { }
        private void cbPrimaryPlotter_EnabledChanged(object sender, EventArgs e) { }
        private void cbSecondaryPlotter_CheckedChanged(object sender, EventArgs e) { }
        private void cbSecondaryPlotter_EnabledChanged(object sender, EventArgs e) { }
        private void cbUseJustOnePlotter_CheckedChanged(object sender, EventArgs e) { }
        private void bwCheckLever1_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwCheckLever1_ProgressChanged(object sender, ProgressChangedEventArgs e) { }
        private void bwCheckLever1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
        private void bwCheckLever2_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwCheckLever2_ProgressChanged(object sender, ProgressChangedEventArgs e) { }
        private void bwCheckLever2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e) { }
        private void serialPort2_DataReceived(object sender, SerialDataReceivedEventArgs e) { }

        // Cameras, colour calibration, QR mode: issue 9
        private void btnColorCal1_Click(object sender, EventArgs e) { }
        private void btnColorCal1_MouseHover(object sender, EventArgs e) { }
        private void btnColorCal1_MouseLeave(object sender, EventArgs e) { }
        private void btnColorCal2_Click(object sender, EventArgs e) { }
        private void btnColorCal2_MouseHover(object sender, EventArgs e) { }
        private void btnColorCal2_MouseLeave(object sender, EventArgs e) { }
        private void numericUpDown1_ValueChanged(object sender, EventArgs e) { }
        private void timerCam_Tick(object sender, EventArgs e) { }
        private void bwCam_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwCam_ProgressChanged(object sender, ProgressChangedEventArgs e) { }
        private void bwCam_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }
        private void bwCheckDmtx1_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwCheckDmtx2_DoWork(object sender, DoWorkEventArgs e) { }
        private void serialPortBarcode_DataReceived(object sender, SerialDataReceivedEventArgs e) { }

        // Dialogs (Settings, Industry 4.0, Report, Number pad, Help items): issue 10
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void industry40SettingsToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void reportToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void tsbPadNumber_Click(object sender, EventArgs e) { }
        private void userManualToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void howToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void howToLoadTheMaterialToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void howToCreateCuttingFileInIllustratorForBlankModeToolStripMenuItem_Click(object sender, EventArgs e) { }

        // Server link: issue 11
        private void bwContactServer_DoWork(object sender, DoWorkEventArgs e) { }
        private void bwContactServer_ProgressChanged(object sender, ProgressChangedEventArgs e) { }
        private void bwContactServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }

        // Licence / About: issue 13
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) { }
    }
}
