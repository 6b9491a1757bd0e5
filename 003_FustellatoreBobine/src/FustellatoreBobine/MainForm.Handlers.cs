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
    }
}
