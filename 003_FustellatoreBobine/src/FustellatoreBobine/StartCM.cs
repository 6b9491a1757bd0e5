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
            Application.Run(new MainForm());
        }
    }
}
