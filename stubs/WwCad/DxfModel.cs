// Stands for WW.Cad.Model.DxfModel / CloneContext and WW.Cad.IO.DxfReader of the commercial DXF
// library WW.Cad (replacement in stubs/): reads an ASCII DXF's LAYER table and ENTITIES section.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using WW.Cad.Model.Entities;

namespace WW.Cad.Model
{
    public class DxfModel
    {
        public List<DxfEntity> Entities = new List<DxfEntity>();
    }

    public enum ReferenceResolutionType { CloneMissing }

    public class CloneContext
    {
        public CloneContext(DxfModel sourceModel, DxfModel targetModel, ReferenceResolutionType resolution) { }
    }

    /// <summary>DXF colour index (256 = by layer).</summary>
    public struct EntityColor
    {
        public short Index;
    }
}

namespace WW.Cad.IO
{
    using WW.Cad.Model;

    public static class DxfReader
    {
        /// <summary>
        /// Only ASCII DXF is read in this stub, only LINE, LWPOLYLINE, POLYLINE, CIRCLE and HATCH
        /// are kept, and Z values (codes 30 to 39) are parsed but never stored. WW.Cad's own
        /// DxfReader also reads binary DXF and the other entity types.
        /// </summary>
        public static DxfModel Read(string path)
        {
            string[] lines = File.ReadAllLines(path);
            DxfModel model = new DxfModel();
            Dictionary<string, short> layerColors = new Dictionary<string, short>();
            string section = null, layerName = null, hatchState = null;
            bool inLayer = false;
            short layerColor = 7;
            DxfEntity ent = null;            // entity the common codes (8, 62, 60) go to
            DxfPolyline2D poly = null;       // POLYLINE taking the following VERTEX entities
            DxfVertex2D vtx = null;
            DxfLwPolyline.Vertex lwv = null;
            DxfHatch.BoundaryPath bpath = null;
            DxfHatch.BoundaryPath.Polyline.Vertex hv = null;
            int pathCount = 0;

            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture);
                string val = lines[i + 1].Trim();
                double d = 0;
                if (code >= 10 && code < 60) double.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out d);

                if (code == 0)
                {
                    if (inLayer && layerName != null) layerColors[layerName] = layerColor;
                    inLayer = false; layerName = null; ent = null; vtx = null; lwv = null; hatchState = null; bpath = null; hv = null;
                    if (val == "SECTION" || val == "ENDSEC") { section = null; poly = null; continue; }
                    if (section == "TABLES" && val == "LAYER") { inLayer = true; layerColor = 7; continue; }
                    if (section != "ENTITIES") continue;
                    if (val == "VERTEX" && poly != null) { vtx = new DxfVertex2D(); poly.Vertices.Add(vtx); continue; }
                    if (val == "SEQEND") { poly = null; continue; }
                    poly = null;
                    switch (val)
                    {
                        case "LINE": ent = new DxfLine(); break;
                        case "LWPOLYLINE": ent = new DxfLwPolyline(); break;
                        case "POLYLINE": ent = poly = new DxfPolyline2D(); break;
                        case "CIRCLE": ent = new DxfCircle(); break;
                        case "HATCH": ent = new DxfHatch(); break;
                    }
                    if (ent != null) { ent.Model = model; model.Entities.Add(ent); }
                    continue;
                }
                if (code == 2 && section == null) { section = val; continue; }
                if (inLayer) { if (code == 2) layerName = val; else if (code == 62) layerColor = short.Parse(val); continue; }
                if (vtx != null) { if (code == 10) vtx.X = d; else if (code == 20) vtx.Y = d; else if (code == 42) vtx.Bulge = d; continue; }
                if (ent == null) continue;
                if (code == 8) { ent.Layer = val; continue; }
                if (code == 62) { ent.Color.Index = short.Parse(val); continue; }
                if (code == 60) { ent.Visible = val != "1"; continue; }

                DxfLine line = ent as DxfLine;
                DxfCircle circle = ent as DxfCircle;
                DxfLwPolyline lw = ent as DxfLwPolyline;
                DxfHatch hatch = ent as DxfHatch;
                if (line != null)
                {
                    if (code == 10) line.Start.X = d; else if (code == 20) line.Start.Y = d;
                    else if (code == 11) line.End.X = d; else if (code == 21) line.End.Y = d;
                }
                else if (circle != null)
                {
                    if (code == 10) circle.Center.X = d; else if (code == 20) circle.Center.Y = d;
                    else if (code == 40) circle.Radius = d;
                }
                else if (lw != null)
                {
                    if (code == 70) lw.Closed = (int.Parse(val) & 1) != 0;
                    else if (code == 10) { lwv = new DxfLwPolyline.Vertex(d, 0); lw.Vertices.Add(lwv); }
                    else if (code == 20 && lwv != null) lwv.Y = d;
                    else if (code == 42 && lwv != null) lwv.Bulge = d;
                }
                else if (poly != null)
                {
                    if (code == 70) poly.Closed = (int.Parse(val) & 1) != 0;
                }
                else if (hatch != null)
                {
                    // boundary paths run from code 91 to code 75; only polyline paths keep vertices
                    if (code == 91) hatchState = "paths";
                    else if (code == 75) hatchState = null;
                    else if (hatchState != "paths") continue;
                    else if (code == 92)
                    {
                        bpath = new DxfHatch.BoundaryPath();
                        bpath.IsPolyline = (int.Parse(val) & 2) != 0;
                        hatch.BoundaryPaths.Add(bpath);
                        pathCount = 0;
                    }
                    else if (bpath != null && bpath.IsPolyline)
                    {
                        if (code == 93) pathCount = int.Parse(val);
                        else if (code == 10 && bpath.PolylineData.Vertices.Count < pathCount)
                        {
                            hv = new DxfHatch.BoundaryPath.Polyline.Vertex(d, 0);
                            bpath.PolylineData.Vertices.Add(hv);
                        }
                        else if (code == 20 && hv != null) { hv.Y = d; hv = null; }
                    }
                }
            }

            // a layer switched off has a negative colour in the LAYER table
            foreach (DxfEntity e in model.Entities)
            {
                short lc;
                if (e.Layer != null && layerColors.TryGetValue(e.Layer, out lc) && lc < 0) e.Visible = false;
            }
            return model;
        }
    }
}
