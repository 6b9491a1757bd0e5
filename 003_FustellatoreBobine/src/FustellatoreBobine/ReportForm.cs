using System.Windows.Forms;

namespace FustellatoreBobine
{
    public partial class ReportForm : Form
    {
    }
}
