/*
 * Opens a cutting PDF for each selected plotter and turns it into that plotter's current job.
 * AperturaPDF sends the file through ScriviDxfDaPdf, which writes the first page's paths as a DXF
 * in mm and counts the filled ones. It reads figures and black mark back through ClassPdfProc,
 * draws the preview with DisegnaAnteprima and loads the cut settings. The plotter's PdfFile is
 * replaced at the start of that sequence and set back to the previous job if any step throws.
 * LastJob.txt keeps the last path opened, which is what btnOpenLastJob_Click opens again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Graphics;
using WW.Cad.Model.Entities;

namespace FustellatoreBobine
{
    public partial class MainForm
    {
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (this.ofdOpen.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            foreach (ClassPlotter plotter in this.selected_plotters)
            {
                // A false result from TryImportSecondaryFinishedJob makes the file open as a new
                // cutting PDF for this plotter.
                if (!TryImportSecondaryFinishedJob(plotter, this.ofdOpen.FileName))
                {
                    AperturaPDF(plotter, false, this.ofdOpen.FileName);
                }
            }
        }

        private void btnOpenLastJob_Click(object sender, EventArgs e)
        {
            // A missing or blank LastJob.txt only shows the message; no plotter's job changes.
            string path_last_job = File.Exists(this.path_nome_lastjob) ? File.ReadAllText(this.path_nome_lastjob).Trim() : "";
            if (path_last_job.Length == 0)
            {
                this.lblStatus.Text = Testo("NO LAST JOB TO OPEN");
                return;
            }
            foreach (ClassPlotter plotter in this.selected_plotters)
            {
                // True makes the status line begin with "LAST JOB: " instead of "FILE: ".
                AperturaPDF(plotter, true, path_last_job);
            }
        }

        /// <summary>
        /// Opens a cutting PDF for the plotter: its paths become the DXF in the data folder (stroked paths
        /// as polylines, filled ones as hatches, in mm), then figures, black mark, preview and the file's cut
        /// settings. A file that cannot be read or has no cut path leaves the plotter's previous job.
        /// </summary>
        public void AperturaPDF(ClassPlotter f_plotter, bool f_open_last_job, string f_path_pdf, bool f_apertura_pdf_interface)
        {
            ClassPdfProc pdf = new ClassPdfProc();
            // Kept so that the catch below can put back the job the plotter had before this
            // opening.
            ClassPdfProc precedente = f_plotter.PdfFile;
            pdf.apertura_pdf_interface = f_apertura_pdf_interface;
            pdf.apertura_pdf_in_corso = true;
            pdf.path_PDF = f_path_pdf;
            pdf.nome_senza_percorso = Path.GetFileName(f_path_pdf);
            pdf.safe_name_no_extention = Path.GetFileNameWithoutExtension(f_path_pdf);
            // Every derived file goes into the data folder under the PDF's own name: for example,
            // "C:\jobs\label.pdf" gives "label.dxf", "label cut shapes.dxf", "label.hpgl" and
            // "label preview.png". Two PDFs with the same name in different folders therefore
            // share these files.
            pdf.path_DXF = this.path_HOME_DATA + pdf.safe_name_no_extention + ".dxf";
            pdf.path_dxf_cut_shapes = this.path_HOME_DATA + pdf.safe_name_no_extention + " cut shapes.dxf";
            pdf.pathHPGL = this.path_HOME_DATA + pdf.safe_name_no_extention + ".hpgl";
            // Image.Save is not reached by MONO_IOMAP: '/' suits both.
            pdf.pathPreview = (this.path_HOME_DATA + pdf.safe_name_no_extention + " preview.png").Replace('\\', '/');
            // The primary plotter draws into the first preview box and any other plotter into the
            // second.
            pdf.pbPreview = f_plotter == this.primaryPlotter ? this.pbPDFpreview1 : this.pbPDFpreview2;
            try
            {
                // The return value is the number of filled subpaths written as hatches; when it is
                // zero, no black mark is drawn in the preview.
                int marchi = ScriviDxfDaPdf(f_path_pdf, pdf.path_DXF);
                List<DxfEntity> figure = pdf.GetFigures(pdf.path_DXF);
                if (figure.Count == 0)
                {
                    // A file without figures is treated like a file that cannot be read: the catch
                    // restores the previous job and reports the message.
                    throw new InvalidDataException("NO CUT PATH IN THE FILE");
                }
                pdf.numero_figure = figure.Count;
                DxfPolyline2D blackmark = pdf.GetBlackmark(pdf.path_DXF);
                pdf.imgPreview = DisegnaAnteprima(pdf, figure, marchi > 0 ? blackmark : null);
                // PdfFile is set before CaricaSettaggiTaglio, and the catch undoes it if loading
                // the settings throws.
                f_plotter.PdfFile = pdf;
                CaricaSettaggiTaglio(f_plotter, false);
            }
            catch (Exception e)
            {
                f_plotter.PdfFile = precedente;
                WriteLog(GetStringWithPlotterNum(f_plotter, "COULD NOT OPEN " + f_path_pdf + ": " + e.GetType().ToString() + "\r\n" + e.Message));
                this.lblStatus.Text = GetStringWithPlotterNum(f_plotter, "COULD NOT OPEN " + pdf.nome_senza_percorso + ": " + e.Message);
                return;
            }
            pdf.imgPreview.Save(pdf.pathPreview, ImageFormat.Png);
            pdf.pbPreview.Image = pdf.imgPreview;
            this.btnPrint.Enabled = true;
            this.btnTest.Enabled = true;
            this.btnCheckForce.Enabled = true;
            f_plotter.tb_force.Enabled = f_plotter.tb_speed.Enabled = f_plotter.tb_off_x.Enabled = f_plotter.tb_off_y.Enabled = true;
            // Written only after a successful opening, so a failed opening never becomes the last
            // job.
            File.WriteAllText(this.path_nome_lastjob, f_path_pdf);
            pdf.apertura_pdf_in_corso = false;
            // For example, "FILE: label.pdf - FIGURES: 12" in the selected language, with the
            // plotter's number added by GetStringWithPlotterNum.
            this.lblStatus.Text = GetStringWithPlotterNum(f_plotter, (f_open_last_job ? Testo("LAST JOB: ") : Testo("FILE: ")) + pdf.nome_senza_percorso + Testo(" - FIGURES: ") + pdf.numero_figure);
            WriteLog(this.lblStatus.Text);
        }

        /// <summary>
        /// The first page's paths (PdfPig) as an ASCII DXF in mm: filled paths as HATCH with a polyline
        /// boundary, stroked ones as LWPOLYLINE; Bezier curves become segments of about 1 mm. Returns the hatches written.
        /// </summary>
        int ScriviDxfDaPdf(string f_path_pdf, string f_path_dxf)
        {
            // The DXF has only an ENTITIES section. Group code 0 starts an entity, 8 gives its
            // layer ("0"), and 10/20 give the X/Y of each vertex.
            StringBuilder dxf = new StringBuilder("0\nSECTION\n2\nENTITIES\n");
            int hatch = 0;
            // PDF units are points, and 72 pt = 25.4 mm: 144 pt becomes "50.8". The invariant
            // culture keeps a decimal point even when the system uses a comma.
            Func<double, string> mm = pt => (pt * 25.4 / 72.0).ToString("0.####", CultureInfo.InvariantCulture);
            using (PdfDocument document = PdfDocument.Open(f_path_pdf))
            {
                // Only page 1 is read. Clipping paths are left out, and so are paths that are
                // neither filled nor stroked.
                foreach (PdfPath path in document.GetPage(1).Paths.Where(p => !p.IsClipping && (p.IsFilled || p.IsStroked)))
                {
                    foreach (PdfSubpath subpath in path)
                    {
                        List<PdfPoint> punti = new List<PdfPoint>();
                        foreach (PdfSubpath.IPathCommand comando in subpath.Commands)
                        {
                            if (comando is PdfSubpath.Move)
                                punti.Add(((PdfSubpath.Move)comando).Location);
                            else if (comando is PdfSubpath.Line)
                                punti.Add(((PdfSubpath.Line)comando).To);
                            else if (comando is PdfSubpath.BezierCurve)
                            {
                                PdfSubpath.BezierCurve curva = (PdfSubpath.BezierCurve)comando;
                                // About one segment per mm of the curve's chord, with at least 4.
                                // A chord of 283.46 pt (100 mm) gives 100 segments; one of 7.2 pt
                                // (2.54 mm) gives 4.
                                int segmenti = Math.Max(4, (int)(Distanza(curva.StartPoint, curva.EndPoint) * 25.4 / 72.0));
                                // Only each segment's end point is added, because its start is the
                                // point already in the list.
                                punti.AddRange(curva.ToLines(segmenti).Select(l => l.To));
                            }
                        }
                        // A subpath counts as closed either by its own flag or by an explicit
                        // Close command.
                        bool chiuso = subpath.IsClosed() || subpath.Commands.Any(c => c is PdfSubpath.Close);
                        // A last point that repeats the first is dropped, because the closed flag
                        // (LWPOLYLINE 70=1, hatch boundary 73=1) already joins them.
                        if (chiuso && punti.Count > 1 && Distanza(punti[0], punti[punti.Count - 1]) < 1e-6)
                            punti.RemoveAt(punti.Count - 1);
                        // A subpath with fewer than two points, such as a lone move, writes
                        // nothing.
                        if (punti.Count < 2)
                            continue;
                        if (path.IsFilled)
                        {
                            hatch++;
                            // Each filled subpath becomes its own solid HATCH. 91=1 gives one
                            // boundary, 92=2 makes it a polyline, 72=0 means no bulges, 73=1 means
                            // closed, and 93 is the vertex count that follows.
                            dxf.Append("0\nHATCH\n8\n0\n2\nSOLID\n70\n1\n91\n1\n92\n2\n72\n0\n73\n1\n93\n" + punti.Count + "\n");
                        }
                        else
                            dxf.Append("0\nLWPOLYLINE\n8\n0\n90\n" + punti.Count + "\n70\n" + (chiuso ? 1 : 0) + "\n");
                        foreach (PdfPoint p in punti)
                            dxf.Append("10\n" + mm(p.X) + "\n20\n" + mm(p.Y) + "\n");
                        // This closes the hatch: no source boundary objects (97=0), hatch style 0
                        // (75), predefined pattern type (76=1) and no seed points (98=0).
                        if (path.IsFilled)
                            dxf.Append("97\n0\n75\n0\n76\n1\n98\n0\n");
                    }
                }
            }
            dxf.Append("0\nENDSEC\n0\nEOF\n");
            File.WriteAllText(f_path_dxf, dxf.ToString());
            // Only hatches are counted; stroked polylines do not change the return value.
            return hatch;
        }

        static double Distanza(PdfPoint a, PdfPoint b)
        {
            // Straight-line distance between two points in PDF points.
            return Math.Sqrt(Math.Pow(b.X - a.X, 2) + Math.Pow(b.Y - a.Y, 2));
        }

        /// <summary>
        /// Preview of the figures (lines) and of the black mark (filled, when there is one), Y upwards as in the file.
        /// </summary>
        Bitmap DisegnaAnteprima(ClassPdfProc f_pdf, List<DxfEntity> f_figure, DxfPolyline2D f_blackmark)
        {
            // The bounding box includes the black mark, so the mark lies inside the picture.
            List<DxfEntity> tutto = new List<DxfEntity>(f_figure);
            if (f_blackmark != null)
                tutto.Add(f_blackmark);
            double min_x = f_pdf.GetWidthXPoint(false, tutto), max_x = f_pdf.GetWidthXPoint(true, tutto);
            double min_y = f_pdf.GetHeightYPoint(false, tutto), max_y = f_pdf.GetHeightYPoint(true, tutto);
            // The longer side of the drawing becomes 580 px. Math.Max(1.0, …) avoids a division by
            // zero when everything lies on one point. For example, 200 × 100 mm gives 2.9 px/mm
            // and a bitmap of 600 × 310 px.
            double scala = 580.0 / Math.Max(1.0, Math.Max(max_x - min_x, max_y - min_y));
            Bitmap bmp = new Bitmap((int)((max_x - min_x) * scala) + 20, (int)((max_y - min_y) * scala) + 20);
            // There is a 10 px margin on each side, and Y is flipped: max_y maps to pixel row 10,
            // so the drawing is not upside down.
            Func<double, double, PointF> pixel = (x, y) => new PointF((float)((x - min_x) * scala + 10), (float)((max_y - y) * scala + 10));
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = new Pen(Color.Black, 2))
            {
                g.Clear(Color.White);
                foreach (DxfEntity figura in f_figure)
                {
                    if (figura.EntityType == "CIRCLE")
                    {
                        DxfCircle c = (DxfCircle)figura;
                        // Because Y is flipped, the ellipse's top-left corner comes from the
                        // circle's minimum X and maximum Y.
                        PointF alto_sx = pixel(c.Center.X - c.Radius, c.Center.Y + c.Radius);
                        g.DrawEllipse(pen, alto_sx.X, alto_sx.Y, (float)(2 * c.Radius * scala), (float)(2 * c.Radius * scala));
                    }
                    else if (((DxfPolyline2D)figura).Vertices.Count > 1)
                    {
                        g.DrawLines(pen, ((DxfPolyline2D)figura).Vertices.Select(v => pixel(v.X, v.Y)).ToArray());
                    }
                }
                if (f_blackmark != null)
                    g.FillPolygon(Brushes.Black, f_blackmark.Vertices.Select(v => pixel(v.X, v.Y)).ToArray());
            }
            return bmp;
        }
    }
}
