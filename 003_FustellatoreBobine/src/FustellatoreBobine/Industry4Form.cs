using System.Windows.Forms;

namespace FustellatoreBobine
{
    public partial class Industry4Form : Form
    {
    }
}
