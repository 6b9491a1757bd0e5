// Stands for WW.Math.Point2D of the commercial DXF library WW.Cad (replacement in stubs/).
namespace WW.Math
{
    public struct Point2D
    {
        public double X;
        public double Y;

        public Point2D(double x, double y) { X = x; Y = y; }
    }
}
