using System;

namespace FustellatoreBobine
{
    public partial class SettingsForm
    {
        // Settings dialog (load on show, rotation buttons): issue 10
        private void SettingsForm_VisibleChanged(object sender, EventArgs e) { }
        private void btnRotOrario_Click(object sender, EventArgs e) { }
        private void btnRotAntiorario_Click(object sender, EventArgs e) { }
    }
}
