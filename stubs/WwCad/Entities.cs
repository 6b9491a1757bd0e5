// Stands for the entity classes (WW.Cad.Model.Entities) of the commercial DXF library WW.Cad
// (replacement in stubs/): only the members ClassPdfProc calls.
using System.Collections.Generic;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public abstract class DxfEntity
    {
        public DxfModel Model;
        public string Layer = "0";
        public EntityColor Color = new EntityColor { Index = 256 };
        public bool Visible = true;

        public abstract string EntityType { get; }

        public DxfEntity Clone(CloneContext cloneContext)
        {
            DxfEntity copy = (DxfEntity)MemberwiseClone();
            copy.CopyParts();
            return copy;
        }

        /// <summary>Gives the copy its own vertex lists.</summary>
        protected virtual void CopyParts() { }
    }

    public class DxfLine : DxfEntity
    {
        /// <summary>
        /// Points here are 2D only, while WW.Cad's DxfLine holds 3D points.
        /// </summary>
        public Point2D Start;
        public Point2D End;
        public override string EntityType { get { return "LINE"; } }
    }

    public class DxfCircle : DxfEntity
    {
        public Point2D Center;
        public double Radius;
        public override string EntityType { get { return "CIRCLE"; } }
    }

    public class DxfLwPolyline : DxfEntity
    {
        public class Vertex
        {
            public double X, Y, Bulge;
            public Vertex(double x, double y) { X = x; Y = y; }
        }

        public List<Vertex> Vertices = new List<Vertex>();
        public bool Closed;
        public override string EntityType { get { return "LWPOLYLINE"; } }

        protected override void CopyParts()
        {
            Vertices = Vertices.ConvertAll(v => new Vertex(v.X, v.Y) { Bulge = v.Bulge });
        }
    }

    public class DxfVertex2D
    {
        public double X, Y, Bulge;
        public DxfVertex2D() { }
        public DxfVertex2D(double x, double y) { X = x; Y = y; }
    }

    public class DxfVertex2DCollection : List<DxfVertex2D>
    {
        public void Add(Point2D p) { Add(new DxfVertex2D(p.X, p.Y)); }
        public void Add(double x, double y) { Add(new DxfVertex2D(x, y)); }
    }

    public class DxfPolyline2D : DxfEntity
    {
        public DxfVertex2DCollection Vertices = new DxfVertex2DCollection();
        public bool Closed;
        public override string EntityType { get { return "POLYLINE"; } }

        protected override void CopyParts()
        {
            DxfVertex2DCollection vs = new DxfVertex2DCollection();
            foreach (DxfVertex2D v in Vertices) vs.Add(new DxfVertex2D(v.X, v.Y) { Bulge = v.Bulge });
            Vertices = vs;
        }
    }

    public class DxfHatch : DxfEntity
    {
        public class BoundaryPath
        {
            public class Polyline
            {
                public class Vertex
                {
                    public double X, Y;
                    public Vertex(double x, double y) { X = x; Y = y; }
                }

                public List<Vertex> Vertices = new List<Vertex>();
            }

            public bool IsPolyline;
            public Polyline PolylineData = new Polyline();
        }

        public List<BoundaryPath> BoundaryPaths = new List<BoundaryPath>();
        public override string EntityType { get { return "HATCH"; } }

        protected override void CopyParts()
        {
            BoundaryPaths = BoundaryPaths.ConvertAll(b =>
            {
                BoundaryPath c = new BoundaryPath { IsPolyline = b.IsPolyline };
                c.PolylineData.Vertices = b.PolylineData.Vertices.ConvertAll(v => new BoundaryPath.Polyline.Vertex(v.X, v.Y));
                return c;
            });
        }
    }
}
