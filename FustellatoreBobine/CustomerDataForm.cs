/*
 * Asks for consent and a company name: ticking the box enables the name field, and OK is enabled
 * only while the box is ticked and the name is non-empty. Clicking OK sets data_consent_accepted
 * and closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    public partial class CustomerDataForm : Form
    {
        /// <summary>
        /// Reset on every load, so the caller reads it after the dialog closes.
        /// </summary>
        public bool data_consent_accepted = false;

        public CustomerDataForm()
        {
            InitializeComponent();
        }

        private void cbDataConsent_CheckedChanged(object sender, EventArgs e)
        {
            lblCompanyName.Enabled = cbDataConsent.Checked;
            tbCompanyName.Enabled = cbDataConsent.Checked;
            // Also runs on every text change, so clearing the name disables OK again.
            btnCustomerDataOK.Enabled = cbDataConsent.Checked && tbCompanyName.Text.Length > 0;
        }

        private void btnCustomerDataOK_Click(object sender, EventArgs e)
        {
            data_consent_accepted = true;
            this.Close();
        }

        private void CustomerDataForm_Load(object sender, EventArgs e)
        {
            data_consent_accepted = false;
        }

        /// <summary>
        /// Enter presses OK; PerformClick has no effect while the button is disabled.
        /// </summary>
        private void tbCompanyName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                btnCustomerDataOK.PerformClick();
            }
        }
    }
}
