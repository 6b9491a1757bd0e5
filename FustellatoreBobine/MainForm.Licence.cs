/*
 * Checks at start that the primary plotter has a valid unit key, and otherwise obtains and
 * activates one. ControlloLicenza first tries the key file named after the plotter's serial number
 * in the data folder. If reading or checking it throws, the operator is asked for a key through
 * UnitAccessForm, and that key is checked the same way. AttivaUnita then asks for data consent,
 * registers the unit and saves the key, so the next start succeeds through the file. Every refusal
 * goes through RifiutoLicenza, which logs it, shows it and returns false.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    public partial class MainForm
    {
        /// <summary>
        /// Licence check at start, after the plotters are found: the key of the primary plotter's serial
        /// number (Data\Key SN.txt), else the key asked by UnitAccessForm and activated. False: the CM does not go on.
        /// </summary>
        public bool ControlloLicenza()
        {
            string plotter_sn = this.primaryPlotter.SerialNumber;
            try
            {
                // A missing file and a key that GetUnitModel rejects both throw, and both lead to
                // the dialog below; unit_model is read only after this call returned.
                this.mySwLicense.GetUnitModel(File.ReadAllText(this.path_HOME_DATA + "Key " + plotter_sn + ".txt").Trim());
                WriteLog("UNIT KEY OK: " + this.mySwLicense.unit_model);
                return true;
            }
            catch (Exception e)
            {
                WriteLog("NO VALID UNIT KEY FOR PLOTTER SN " + plotter_sn + ": " + e.GetType().ToString() + "\r\n" + e.Message);
            }
            this.objUnitAccessForm = new UnitAccessForm(plotter_sn);
            // Closing or cancelling the dialog returns false without logging or showing a refusal.
            if (this.objUnitAccessForm.ShowDialog() != DialogResult.OK)
                return false;
            string unit_key = this.objUnitAccessForm.tbUnitKey.Text.Trim();
            try
            {
                // The typed key is checked before activation, so a rejected key never reaches the
                // consent form or the licence client.
                this.mySwLicense.GetUnitModel(unit_key);
            }
            catch (Exception e)
            {
                return RifiutoLicenza("UNIT KEY NOT VALID: " + e.Message);
            }
            return AttivaUnita(unit_key, plotter_sn);
        }

        /// <summary>
        /// Activation of a checked key: consent and company (CustomerDataForm), the licence client, then the key file.
        /// </summary>
        public bool AttivaUnita(string f_unit_key, string f_plotter_sn)
        {
            CustomerDataForm objCustomerDataForm = new CustomerDataForm();
            // The dialog's result is not looked at: only data_consent_accepted decides whether
            // activation goes on.
            objCustomerDataForm.ShowDialog();
            if (!objCustomerDataForm.data_consent_accepted)
                return RifiutoLicenza("UNIT NOT ACTIVATED: NO DATA CONSENT");
            try
            {
                this.mySwLicense.SendLicToDatabase(f_plotter_sn, this.mySwLicense.unit_model, Environment.MachineName, f_unit_key, objCustomerDataForm.tbCompanyName.Text);
            }
            catch (Exception e)
            {
                return RifiutoLicenza("UNIT NOT ACTIVATED: " + e.Message);
            }
            // The key file is written only after SendLicToDatabase returned without an exception.
            this.mySwLicense.SaveUnitKey(f_unit_key, f_plotter_sn, this.path_HOME_DATA);
            WriteLog("UNIT ACTIVATED: " + this.mySwLicense.unit_model + " " + f_plotter_sn);
            return true;
        }

        bool RifiutoLicenza(string f_testo)
        {
            WriteLog(f_testo);
            MessageBox.Show(f_testo, "LICENSE");
            return false;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.versione = Application.ProductVersion;
            // A missing install release file shows an empty INSTALL RELEASE line.
            this.InstallRelease = File.Exists(this.path_InstallRelease) ? File.ReadAllText(this.path_InstallRelease).Trim() : "";
            MessageBox.Show("LF-100/200 Digital Finishing System\r\n\r\nVERSION: " + this.versione + "\r\nINSTALL RELEASE: " + this.InstallRelease
                + "\r\nUNIT MODEL: " + this.mySwLicense.unit_model + "\r\nPLOTTERS SN: " + this.PlottersSerialNumbers, "ABOUT");
        }
    }
}
