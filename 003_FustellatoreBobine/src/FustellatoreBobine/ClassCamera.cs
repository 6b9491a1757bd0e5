using System.Drawing;

namespace FustellatoreBobine
{
    /// <summary>
    /// The camera of one plotter. preview_color is Color.Empty while no colour is calibrated.
    /// </summary>
    public class ClassCamera
    {
        public Color preview_color = Color.Empty;
    }
}
