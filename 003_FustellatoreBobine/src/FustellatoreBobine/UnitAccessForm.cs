using System.Windows.Forms;

namespace FustellatoreBobine
{
    public partial class UnitAccessForm : Form
    {
    }
}
