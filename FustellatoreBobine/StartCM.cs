/*
 * Entry point: the main window runs only if MainForm's ControlloLicenza returns true; otherwise
 * the program ends without showing it.
 */
using System;
using System.Windows.Forms;

namespace FustellatoreBobine
{
    static class StartCM
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = new MainForm();
            if (mainForm.ControlloLicenza())
                Application.Run(mainForm);
        }
    }
}
