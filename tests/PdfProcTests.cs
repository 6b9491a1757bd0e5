using System.Collections.Generic;
using System.IO;
using System.Linq;
using WW.Cad.Model.Entities;
using Xunit;

namespace Tests
{
    public class PdfProcTests
    {
        // Writes an ASCII DXF: layer "OFF" switched off (negative colour), then the entities, each
        // given as "code|value|code|value...".
        static string Dxf(string name, params string[] entities)
        {
            var s = "0|SECTION|2|TABLES|0|TABLE|2|LAYER|0|LAYER|2|0|62|7|0|LAYER|2|OFF|62|-7|0|ENDTAB|0|ENDSEC|0|SECTION|2|ENTITIES|"
                + string.Concat(entities.Select(e => "0|" + e + "|")) + "0|ENDSEC|0|EOF";
            string path = Path.Combine(Path.GetTempPath(), name + ".dxf");
            File.WriteAllText(path, s.Replace("|", "\n") + "\n");
            return path;
        }

        static string Square(string layer, int x, int y, int size, bool ccw) => ccw
            ? $"LWPOLYLINE|8|{layer}|90|4|70|1|10|{x}|20|{y}|10|{x + size}|20|{y}|10|{x + size}|20|{y + size}|10|{x}|20|{y + size}"
            : $"LWPOLYLINE|8|{layer}|90|4|70|1|10|{x}|20|{y}|10|{x}|20|{y + size}|10|{x + size}|20|{y + size}|10|{x + size}|20|{y}";

        static string Hatch(int x, int y, int size) =>
            $"HATCH|8|0|10|0|20|0|30|0|2|SOLID|70|1|71|0|91|1|92|3|72|0|73|1|93|4|10|{x}|20|{y}|10|{x + size}|20|{y}|10|{x + size}|20|{y + size}|10|{x}|20|{y + size}|97|0|75|0|76|1|98|1|10|{x + 1}|20|{y + 1}";

        static string Pts(DxfEntity e) => string.Join(" ", ((DxfPolyline2D)e).Vertices.Select(v => v.X + "," + v.Y));

        static string JobDxf() => Dxf("job1",
            Square("0", 0, 2000, 300, false),                              // B: row 2, small
            "LINE|8|0|10|3000|20|2000|11|3000|21|2600",                     // row 2
            Square("OFF", 5000, 0, 500, true),                              // on the switched-off layer
            "CIRCLE|8|0|60|1|10|4000|20|300|40|100",                        // flagged invisible
            Square("0", 0, 0, 1000, true),                                  // A: row 1, large
            "CIRCLE|8|0|10|2500|20|500|40|300");                            // C: row 1

        [Fact]
        public void GetFiguresReturnsVisibleFiguresSortedWithTheirStarts()
        {
            List<DxfEntity> figs = new ClassPdfProc().GetFigures(JobDxf());

            Assert.Equal(4, figs.Count);
            // row 1 (low Y) right to left: circle, then A starting at the middle of its right edge
            Assert.Equal(2500, ((DxfCircle)figs[0]).Center.X);
            Assert.Equal("1000,500 1000,0 0,0 0,1000 1000,1000 1000,500", Pts(figs[1]));
            // row 2: the line, then B rotated to its rightmost-lowest vertex (edges too short to move)
            Assert.Equal("3000,2000 3000,2600", Pts(figs[2]));
            Assert.Equal("300,2000 0,2000 0,2300 300,2300 300,2000", Pts(figs[3]));
        }

        [Fact]
        public void GetBlackmarkReturnsTheSmallHatchCorners()
        {
            DxfPolyline2D mark = new ClassPdfProc().GetBlackmark(Dxf("mark", Hatch(0, 0, 20), Hatch(10, 20, 4)));
            Assert.Equal("10,20 14,20 14,24 10,24", Pts(mark));
            // of two marks, the lower-left one, whichever comes first
            Assert.Equal("2,3 6,3 6,7 2,7", Pts(new ClassPdfProc().GetBlackmark(Dxf("marks", Hatch(10, 20, 4), Hatch(2, 3, 4)))));
            Assert.Equal("2,3 6,3 6,7 2,7", Pts(new ClassPdfProc().GetBlackmark(Dxf("marks2", Hatch(2, 3, 4), Hatch(10, 20, 4)))));
        }

        [Fact]
        public void GetBlackmarkWithoutHatchGivesTheDefaultSquare()
        {
            DxfPolyline2D mark = new ClassPdfProc().GetBlackmark(Dxf("nomark", Square("0", 0, 0, 4, true)));
            Assert.Equal("0,0 0,4 4,4 4,0", Pts(mark));
            Assert.True(mark.Closed);
        }

        [Fact]
        public void ClosedPolylineGetsItsFirstVertexAppended()
        {
            List<DxfEntity> figs = new ClassPdfProc().GetFigures(Dxf("closed",
                "POLYLINE|8|0|66|1|10|0|20|0|70|1|0|VERTEX|8|0|10|0|20|0|0|VERTEX|8|0|10|100|20|0|0|VERTEX|8|0|10|50|20|100|0|SEQEND"));
            Assert.Equal("100,0 0,0 50,100 100,0", Pts(figs.Single()));
        }

        [Fact]
        public void TouchingLinesAreChainedIntoOneFigure()
        {
            List<DxfEntity> figs = new ClassPdfProc().GetFigures(Dxf("chain",
                "LINE|8|0|10|0|20|0|11|100|21|0", "LINE|8|0|10|100|20|0|11|100|21|100", "LINE|8|0|10|100|20|100|11|0|21|100",
                "LINE|8|0|10|0|20|100|11|0|21|0", "LINE|8|0|10|500|20|500|11|500|21|600"));
            // the four sides of a square become one figure (shared points kept twice), the far line stays alone
            Assert.Equal("500,500 500,600/100,0 100,0 100,100 100,100 0,100 0,0 0,0 100,0", string.Join("/", figs.Select(Pts)));
            // two lines chained into an open figure keep all their vertices in order
            figs = new ClassPdfProc().GetFigures(Dxf("open", "LINE|8|0|10|0|20|0|11|100|21|0", "LINE|8|0|10|100|20|0|11|100|21|100"));
            Assert.Equal("0,0 100,0 100,0 100,100", Pts(figs.Single()));
        }

        [Fact]
        public void BulgedSegmentsBecomeArcs()
        {
            var proc = new ClassPdfProc();
            // a half circle below (0,1000)-(200,1000) as LWPOLYLINE and one below (0,5000)-(200,5000) as POLYLINE
            List<DxfEntity> figs = proc.GetFigures(Dxf("bulge", "LWPOLYLINE|8|0|90|2|70|0|10|0|20|1000|42|1|10|200|20|1000",
                "POLYLINE|8|0|66|1|10|0|20|0|70|0|0|VERTEX|8|0|10|0|20|5000|42|1|0|VERTEX|8|0|10|200|20|5000|0|SEQEND"));
            Assert.Equal(new[] { 900.0, 4900.0 }, figs.Select(f => System.Math.Round(proc.GetHeightYPoint(false, f))).OrderBy(y => y));
            Assert.All(figs, f => Assert.Equal(91, ((DxfPolyline2D)f).Vertices.Count));
        }

        [Fact]
        public void GetSortedFiguresReversedReadsRowsLeftToRight()
        {
            var proc = new ClassPdfProc();
            List<DxfEntity> figs = proc.GetSortedFigures(proc.GetFigures(JobDxf()), true, false);
            Assert.Equal(new[] { 1000, 2800, 300, 3000 }, figs.Select(f => (int)proc.GetWidthXPoint(true, f)));
        }
    }
}
