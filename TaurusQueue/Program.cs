using System;
using System.Windows.Forms;

namespace TaurusQueue
{
    public static class ProgramQueue
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormQueue());
        }
    }
}
