/*
 * Reads a DXF drawing with the WW.Cad library and turns its visible LINE, LWPOLYLINE and POLYLINE
 * entities into 2D polylines, expanding bulge arcs into points, while CIRCLE entities pass through
 * unchanged. GetFigures drives the pipeline. Each new polyline is first offered to
 * ConnectEntityToFigures to be joined end to end with one already collected. Then each polyline
 * with more than two vertices is made to start at its rightmost vertex and run clockwise, may be
 * given a new start in the middle of a long steep edge on its right half, and all figures are
 * ordered into rows by lowest Y and, within a row, by rightmost X. GetBlackmark reads a file on
 * its own to pick one small square hatch boundary, and SetDistortionFix measures a figure list's
 * extents into the shared public fields that the rest of the program reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math;


public class ClassPdfProc
{
    public PictureBox pbPreview;
    public Image imgPreview;
    public bool apertura_pdf_interface;
    public bool apertura_pdf_in_corso;
    public string path_PDF;
    public string path_DXF;
    public string path_dxf_cut_shapes;
    public string pathHPGL;
    public string pathPreview;
    public string nome_senza_percorso;
    public string safe_name_no_extention;

    public string comandoString;

    /// <summary>
    /// One list of indexes per plotter, filled only by GetSortedFigures when f_split_plotters is
    /// true. Entry 0 collects figures whose leftmost X is beyond mid_x and entry 1 collects the
    /// rest. The indexes are positions in the sorted list that method returns, and both inner lists
    /// must exist before that call.
    /// </summary>
    public List<List<int>> plotters_blank_fig_indexes;   //REALE
    
    public int numero_figure;
    public int txt_step_val;

    /// <summary>
    /// maj_x and min_x are read by GetSortedFigures to compute mid_x for the plotter split; nothing
    /// in this class writes them.
    /// </summary>
    public int maj_x;
    public int maj_y;
    public int min_x;
    public int min_y;
    public int step;

    /// <summary>
    /// These four extremes are overwritten by SetDistortionFix from the figure coordinates,
    /// truncated to int.
    /// </summary>
    public int grafica_punto_piu_dx;
    public int grafica_punto_piu_sx;
    public int grafica_punto_piu_alto;
    public int grafica_punto_piu_basso;

    /// <summary>
    /// grafica_larghezza holds the Y span and grafica_lunghezza the X span, as SetDistortionFix
    /// computes them; each _misurata variant is that span plus the offset passed in.
    /// </summary>
    public int grafica_larghezza;
    public int grafica_larghezza_misurata;

    public int grafica_lunghezza;
    public int grafica_lunghezza_misurata;

    /// <summary>
    /// Set by SetDistortionFix: the X span divided by the Y span, and the measured Y span scaled by
    /// that ratio.
    /// </summary>
    public double rapporto_lunghezza_larghezza;
    public int coeff_larghezza_misurata;

    public int rev_advancement_x;

    public int TagliEffettuati;
    public int TagliDaEffettuare;
    public int CutTestEffettuati;

    public string date_time_start;

    public int time_start;
    public int time_start_pause;
    public int time_pause;
    public int time_hours;
    public int time_minutes;
    public int time_seconds;
    public int time_elapsed;

    /// <summary>
    /// The path fields and plotters_blank_fig_indexes are not set here and stay null until the
    /// caller assigns them.
    /// </summary>
    public ClassPdfProc()
    {
        this.pbPreview = null;
        this.imgPreview = null;
        this.apertura_pdf_interface = false;
        this.apertura_pdf_in_corso = false;

        this.nome_senza_percorso = "";
        this.safe_name_no_extention = "";

        this.comandoString = string.Empty;
        
        this.numero_figure = 0;
        this.txt_step_val = 0;
        this.maj_x = 0;
        this.maj_y = 0;
        this.min_x = 0;
        this.min_y = 0;
        this.step = 0;

        this.grafica_punto_piu_dx = 0;
        this.grafica_punto_piu_sx = 100000000;
        this.grafica_punto_piu_alto = 0;
        this.grafica_punto_piu_basso = 100000000;

        this.grafica_larghezza = 1;
        this.grafica_larghezza_misurata = 1;

        this.grafica_lunghezza = 1;
        this.grafica_lunghezza_misurata = 1;

        this.rapporto_lunghezza_larghezza = 0d;
        this.coeff_larghezza_misurata = 1;

        this.rev_advancement_x = 0;

        this.TagliEffettuati = 0;
        this.TagliDaEffettuare = 0;
        this.CutTestEffettuati = 0;

        this.date_time_start = "";
        this.time_start = 0;
        this.time_start_pause = 0;
        this.time_pause = 0;
        this.time_hours = 0;
        this.time_minutes = 0;
        this.time_seconds = 0;
        this.time_elapsed = 0;
    }

    /// <summary>
    /// Builds the figure list in one pass over the model entities, skipping invisible ones, then
    /// runs the three reordering steps. Every returned entity is either a DxfPolyline2D or a
    /// CIRCLE, which is what the casts in GetWidthXPoint and GetHeightYPoint rely on.
    /// </summary>
    public List<DxfEntity> GetFigures(string f_dxf_path)
    {
        List<DxfEntity> figures_list;
        {
            //***DEBUG***
            Debug.WriteLine("A  - start");
            //***********

            DxfModel dxfModel = DxfReader.Read(f_dxf_path);

            List<DxfEntity> myfigures = new List<DxfEntity>();


            // Entities are handled in model order, which matters: a piece can only join a polyline
            // that was collected before it.
            using (IEnumerator<DxfEntity> enumerator = dxfModel.Entities.GetEnumerator())
            {
                while(enumerator.MoveNext())
                {
                    DxfEntity fig = enumerator.Current;

                    if (fig.Visible)
                    {
                        //***DEBUG***
                        Debug.WriteLine("B  - ");
                        //***********

                        if (fig.EntityType == "LINE")
                        {
                            // The entity is cloned into a throwaway model with missing references
                            // cloned too, so reading its data never touches the model that was
                            // read.
                            DxfModel tmpMDL = new DxfModel();
                            CloneContext cctx = new CloneContext(fig.Model, tmpMDL, ReferenceResolutionType.CloneMissing);
                            DxfLine dl = (DxfLine)fig.Clone(cctx);
                            DxfPolyline2D dpl = new DxfPolyline2D();
                            dpl.Layer = dl.Layer;
                            dpl.Color = dl.Color;

                            // A line becomes a two-vertex polyline, so it can be joined with
                            // others and treated like any other open figure.
                            dpl.Vertices.Add(new Point2D(dl.Start.X, dl.Start.Y));
                            dpl.Vertices.Add(new Point2D(dl.End.X, dl.End.Y));

                            // ConnectEntityToFigures returns true after appending the vertices to
                            // a collected polyline, so the new polyline is added as its own figure
                            // only when nothing matched.
                            if (!this.ConnectEntityToFigures(dpl, myfigures))
                            {
                                myfigures.Add(dpl);
                            }
                        }
                        else if (fig.EntityType == "LWPOLYLINE")
                        {
                            DxfModel tmpMDL = new DxfModel();
                            CloneContext cctx = new CloneContext(fig.Model, tmpMDL, ReferenceResolutionType.CloneMissing);
                            DxfLwPolyline dlpl = (DxfLwPolyline)fig.Clone(cctx);

                            // Repeating the first vertex at the end of the clone turns the closing
                            // edge into an ordinary segment, so a bulge on the last vertex is also
                            // expanded and the result begins and ends on the same point, which
                            // SetNewFigureOrigin relies on.
                            if (dlpl.Closed)
                            {
                                dlpl.Vertices.Add(dlpl.Vertices[0]);
                            }

                            DxfPolyline2D dpl = new DxfPolyline2D();
                            dpl.Layer = dlpl.Layer;
                            dpl.Color = dlpl.Color;

                            // Vertices are copied in order; for a bulged segment the arc points
                            // are added before the segment's end vertex, so the polyline stays a
                            // continuous path.
                            DxfLwPolyline.Vertex prev = null;
                            foreach (DxfLwPolyline.Vertex v in dlpl.Vertices)
                            {
                                // A bulge on the previous vertex makes the segment to this one an
                                // arc, so its inner points come first.
                                if (prev != null && prev.Bulge != 0) { this.AddBulgeArcPoints(dpl, prev.X, prev.Y, v.X, v.Y, prev.Bulge); }
                                dpl.Vertices.Add(new WW.Math.Point2D(v.X, v.Y));
                                prev = v;
                            }

                            if (!this.ConnectEntityToFigures(dpl, myfigures))
                            {
                                myfigures.Add(dpl);
                            }
                        }
                        else if (fig.EntityType == "POLYLINE")
                        {
                            DxfModel tmpMDL = new DxfModel();
                            CloneContext cctx = new CloneContext(fig.Model, tmpMDL, ReferenceResolutionType.CloneMissing);
                            // The same conversion as the LWPOLYLINE branch, reading 2D polyline
                            // vertices through an enumerator.
                            DxfPolyline2D dlpl = (DxfPolyline2D)fig.Clone(cctx);

                            if (dlpl.Closed)
                            {
                                dlpl.Vertices.Add(dlpl.Vertices[0]);
                            }

                            DxfPolyline2D dpl = new DxfPolyline2D();
                            dpl.Layer = dlpl.Layer;
                            dpl.Color = dlpl.Color;

                            using (IEnumerator<DxfVertex2D> v = dlpl.Vertices.GetEnumerator())
                            {
                                DxfVertex2D prev = null;
                                while (v.MoveNext())
                                {
                                    // As above, the bulge is read from the previous vertex,
                                    // because in DXF a vertex's bulge describes the segment that
                                    // leaves it.
                                    if (prev != null && prev.Bulge != 0) { this.AddBulgeArcPoints(dpl, prev.X, prev.Y, v.Current.X, v.Current.Y, prev.Bulge); }
                                    dpl.Vertices.Add(new WW.Math.Point2D(v.Current.X, v.Current.Y));
                                    prev = v.Current;
                                }
                            }

                            if (!this.ConnectEntityToFigures(dpl, myfigures))
                            {
                                myfigures.Add(dpl);
                            }
                        }
                        else if (fig.EntityType == "CIRCLE")
                        {
                            // Circles are kept as the original entities and not cloned; every
                            // later method tests EntityType for "CIRCLE" and uses centre and
                            // radius instead of vertices.
                            myfigures.Add(fig);
                        }
                    }
                }
            }

            // The order matters. The clockwise step fixes the start and the direction first, the
            // mid-start step then only inserts and rotates within that order, and the sort runs
            // last on the final shapes.
            myfigures = this.GetClockwiseFigures(myfigures);
            myfigures = this.GetVertMidStartFigures(myfigures);
            myfigures = this.GetSortedFigures(myfigures, false, false);
            figures_list = myfigures;

            //***DEBUG***
            Debug.WriteLine("C  - myfigures.Count = " + myfigures.Count);
            //***********
        }

        return figures_list;
    }

    /// <summary>
    /// Returns a closed four-vertex polyline copied from a HATCH boundary whose four edges are all
    /// at most 6 units long. If no hatch qualifies, the fixed 4 by 4 square at the origin built
    /// below is returned unchanged.
    /// </summary>
    public DxfPolyline2D GetBlackmark(string f_dxf_path)
    {
        DxfPolyline2D rtrn;
        {
            Debug.WriteLine("BLACKMARK STARTED!");

            DxfModel dxfModel = DxfReader.Read(f_dxf_path);

            // This default square is also the container for the result: its four vertices are
            // overwritten with those of each accepted boundary, so the last one accepted wins.
            DxfPolyline2D dpl = new DxfPolyline2D();
            dpl.Closed = true;
            dpl.Vertices.Add(0, 0);
            dpl.Vertices.Add(0, 4);
            dpl.Vertices.Add(4, 4);
            dpl.Vertices.Add(4, 0);

            int i;
            // Starts far above and right of any mark, so the first accepted mark sets it.
            Point2D minXY = new Point2D(100000, 100000);
            // isFirst records whether any boundary has been accepted yet; the first candidate is
            // taken without the position test.
            bool isFirst = false;
            bool isTrgl;

            foreach (DxfEntity fig in dxfModel.Entities)
            {
                if (fig.EntityType == "HATCH" && fig.Visible)
                {
                    DxfModel tmpMdl = new DxfModel();
                    CloneContext cctx = new CloneContext(fig.Model, tmpMdl, ReferenceResolutionType.CloneMissing);
                    DxfHatch dh = (DxfHatch)fig.Clone(cctx);

                    foreach (DxfHatch.BoundaryPath bPath in dh.BoundaryPaths)
                    {
                        // Only polyline boundaries with exactly four vertices are candidates. Edge
                        // paths and other vertex counts are ignored.
                        if (bPath.IsPolyline && bPath.PolylineData.Vertices.Count == 4)
                        {
                            isTrgl = true;
                            DxfHatch.BoundaryPath.Polyline.Vertex v1 = null;
                            DxfHatch.BoundaryPath.Polyline.Vertex v2 = null;
                            DxfHatch.BoundaryPath.Polyline.Vertex trianglePoint = new DxfHatch.BoundaryPath.Polyline.Vertex(100000, 100000);

                            for (i = 0; i < 4; i += 1)
                            {
                                v1 = bPath.PolylineData.Vertices[i];

                                if (i == 3) { v2 = bPath.PolylineData.Vertices[0]; }
                                else { v2 = bPath.PolylineData.Vertices[i + 1]; }

                                // The four distances include the closing edge from vertex 3 back
                                // to vertex 0; any edge longer than 6 rejects the boundary.
                                double dist = Math.Sqrt(Math.Pow(v2.X - v1.X, 2) + Math.Pow(v2.Y - v1.Y, 2));
                                if (dist > 6) { isTrgl = false; }

                                if (v1.X <= trianglePoint.X && v1.Y < trianglePoint.Y)
                                {
                                    trianglePoint.X = v1.X;
                                    trianglePoint.Y = v1.Y;
                                }
                            }

                            if (isTrgl)
                            {
                                bool isBlackmark = false;

                                if (!isFirst)
                                {
                                    isBlackmark = true;
                                    isFirst = true;
                                }
                                else
                                {
                                    // A later candidate is accepted only if one of its vertices
                                    // has X at most minXY.X and Y strictly below minXY.Y, i.e. it
                                    // lies left of or level with the current mark and lower than
                                    // it.
                                    foreach (DxfHatch.BoundaryPath.Polyline.Vertex v in bPath.PolylineData.Vertices)
                                    {
                                        if (v.X <= minXY.X && v.Y < minXY.Y) { isBlackmark = true; }
                                    }
                                    if (!isBlackmark) { continue; }
                                }

                                // minXY moves only to vertices passing the same two-sided test.
                                // For example, a mark at (10,10),(10,14),(14,14),(14,10) sets
                                // minXY to (10,10). A later mark with X from 20 to 24 is then
                                // rejected even if it lies lower, because none of its X values is
                                // 10 or less.
                                for (i = 0; i < 4; i += 1)
                                {
                                    dpl.Vertices[i].X = bPath.PolylineData.Vertices[i].X;
                                    dpl.Vertices[i].Y = bPath.PolylineData.Vertices[i].Y;

                                    if (bPath.PolylineData.Vertices[i].X <= minXY.X && bPath.PolylineData.Vertices[i].Y < minXY.Y)
                                    {
                                        minXY.X = bPath.PolylineData.Vertices[i].X;
                                        minXY.Y = bPath.PolylineData.Vertices[i].Y;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            rtrn = dpl;
        }

        return rtrn;
    }

    /// <summary>
    /// Returns a new list and leaves the input list's order as it was. An empty input gives an
    /// empty result.
    /// </summary>
    public List<DxfEntity> GetSortedFigures(List<DxfEntity> f_figures_list, bool f_reversed, bool f_split_plotters)
    {
        {
            //***DEBUG***
            Debug.WriteLine("D  - start");
            //***********

            List<List<DxfEntity>> y_sorted_groups = new List<List<DxfEntity>>();
            int count;

            foreach (DxfEntity item in f_figures_list)
            {
                List<DxfEntity> entities_group = new List<DxfEntity>();
                entities_group.Add(item);
                // A figure joins the first existing row whose first member's lowest Y is within
                // 800 units of its own. For example, lowest Y 100 joins a row started at 850, but
                // 100 does not join one started at 901.
                double depth = this.GetHeightYPoint(false, entities_group);
                bool added_to_group = false;

                foreach (List<DxfEntity> group in y_sorted_groups)
                {
                    if (group.Count > 0)
                    {
                        DxfEntity item_group = group[0];
                        List<DxfEntity> entities_group2 = new List<DxfEntity>();
                        entities_group2.Add(item_group);
                        // The comparison is always against group[0], the member that opened the
                        // row, not against a running average, so a row can hold figures up to 1600
                        // apart in lowest Y.
                        if (Math.Abs(this.GetHeightYPoint(false, entities_group2) - depth) <= 800)
                        {
                            group.Add(item);
                            added_to_group = true;
                            break;
                        }
                    }
                }
                if (!added_to_group)
                {
                    List<DxfEntity> new_group = new List<DxfEntity>();
                    new_group.Add(item);
                    y_sorted_groups.Add(new_group);
                }
            }

            //***DEBUG***
            Debug.WriteLine("GetSortedFigures - y_sorted_groups.Count = " + y_sorted_groups.Count);
            //***********

            count = 0;

            // Lista ordinata di gruppi a seconda dell'altezza (Y)
            while (count < y_sorted_groups.Count - 1)
            {
                // Rows are ordered by their first member's lowest Y, ascending, with an exchange
                // sort that restarts from the beginning after every swap.
                List<DxfEntity> items1 = y_sorted_groups[count];
                List<DxfEntity> entitiesGroup = new List<DxfEntity>();
                entitiesGroup.Add(items1[0]);
                double depth1 = this.GetHeightYPoint(false, entitiesGroup);
                List<DxfEntity> items2 = y_sorted_groups[count + 1];
                List<DxfEntity> entitiesGroup2 = new List<DxfEntity>();
                entitiesGroup2.Add(items2[0]);
                double depth2 = this.GetHeightYPoint(false, entitiesGroup2);
                if (depth1 > depth2)
                {
                    y_sorted_groups[count] = items2;
                    y_sorted_groups[count + 1] = items1;
                    // Setting count to -1 lets the count++ below bring it back to 0, which
                    // restarts the scan over the whole list.
                    count = -1;
                }
                count++;
            }

            using (List<List<DxfEntity>>.Enumerator enumerator = y_sorted_groups.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    List<DxfEntity> group = enumerator.Current;
                    count = 0;

                    //***DEBUG***
                    Debug.WriteLine("group.Count = " + group.Count);
                    //***********

                    if (0 < group.Count - 1)
                    {
                        //***DEBUG***
                        Debug.WriteLine("GetSortedFigures - debug inside IF | group.Count - 1 = " + (group.Count - 1));
                        //***********

                        do
                        {
                            List<DxfEntity> _entitiesGroup = new List<DxfEntity>();
                            _entitiesGroup.Add(group[count]);
                            double width1 = this.GetWidthXPoint(true, _entitiesGroup);

                            List<DxfEntity> _entitiesGroup2 = new List<DxfEntity>();
                            _entitiesGroup2.Add(group[count + 1]);
                            double width2 = this.GetWidthXPoint(true, _entitiesGroup2);

                            // Within a row, figures are ordered by rightmost X, descending by
                            // default and ascending when f_reversed is set. The same
                            // restart-after-swap scheme is used, and rows of one figure are
                            // skipped.
                            if (width1 < width2 && !f_reversed || width1 > width2 && f_reversed)
                            {
                                DxfEntity pivot = group[count + 1];
                                group[count + 1] = group[count];
                                group[count] = pivot;
                                count = -1;
                            }
                            count++;

                        } while (count < group.Count - 1);
                    }

                }
            }

            List<DxfEntity> sortedFigures = new List<DxfEntity>();
            count = 0;
            // mid_x is half the difference of the two fields, using integer division. For example,
            // maj_x 1000 and min_x 200 give 400, and that value is compared directly with each
            // figure's leftmost X.
            int mid_x = (this.maj_x - this.min_x) / 2;

            foreach (List<DxfEntity> group in y_sorted_groups)
            {
                foreach (DxfEntity item in group)
                {
                    sortedFigures.Add(item);
                    if (f_split_plotters)
                    {
                        List<DxfEntity> _entitiesGroup3 = new List<DxfEntity>();
                        _entitiesGroup3.Add(item);
                        // count is the figure's index in sortedFigures and advances only when
                        // splitting, so the stored indexes line up with the returned list.
                        if (this.GetWidthXPoint(false, _entitiesGroup3) > mid_x)
                        {
                            this.plotters_blank_fig_indexes[0].Add(count);
                        }
                        else
                        {
                            this.plotters_blank_fig_indexes[1].Add(count);
                        }
                        count++;
                    }
                }
            }
            return sortedFigures;
        }
    }

    /// <summary>
    /// Returns the rightmost X over all figures when f_find_far is true, or the leftmost X
    /// otherwise. For a circle it uses centre X plus or minus the radius, and for a polyline it
    /// uses its vertices.
    /// </summary>
    public double GetWidthXPoint(bool f_find_far, List<DxfEntity> f_figures_list)
    {
        double rtrn = -1d;

        foreach (DxfEntity item in f_figures_list)
        {
            if (item.EntityType == "CIRCLE")
            {
                DxfCircle dc = (DxfCircle)item;
                if (f_find_far)
                {
                    double width = dc.Radius + dc.Center.X;
                    if (width > rtrn)
                    {
                        rtrn = width;
                    }
                    continue;
                }
                double width2 = dc.Center.X - dc.Radius;
                if (width2 < rtrn || rtrn < 0.0)
                {
                    rtrn = width2;
                    continue;
                }
            }
            else
            {
                DxfPolyline2D dp = (DxfPolyline2D)item;
                foreach (DxfVertex2D v in dp.Vertices)
                {
                    // -1 means no value found yet, so any negative value counts as unset and is
                    // replaced by the next vertex. An empty list, or figures without vertices,
                    // return -1.
                    if (rtrn < 0.0) { rtrn = v.X; }
                    else
                    {
                        if(f_find_far) { if (v.X > rtrn) { rtrn = v.X; } }
                        else { if (v.X < rtrn){ rtrn = v.X; } }
                    }
                }
            }
        }
        return rtrn;
    }

    /// <summary>
    /// Convenience overload that wraps a single figure in a one-item list.
    /// </summary>
    public double GetWidthXPoint(bool f_find_far, DxfEntity f_figure)
    {
        List<DxfEntity> _entitiesGroup = new List<DxfEntity>();
        _entitiesGroup.Add(f_figure);
        return this.GetWidthXPoint(f_find_far, _entitiesGroup);
    }

    /// <summary>
    /// The Y counterpart of GetWidthXPoint: the highest point when f_find_far is true, the lowest
    /// otherwise, with -1 returned when nothing was found.
    /// </summary>
    public double GetHeightYPoint(bool f_find_far, List<DxfEntity> f_figures_list)
    {
        double rtrn = -1d;

        foreach (DxfEntity item in f_figures_list)
        {
            if (item.EntityType == "CIRCLE")
            {
                DxfCircle dc = (DxfCircle)item;
                if (f_find_far)
                {
                    double depth = dc.Radius + dc.Center.Y;
                    if (depth > rtrn)
                    {
                        rtrn = depth;
                    }
                    continue;
                }
                double depth2 = dc.Center.Y - dc.Radius;
                if (depth2 < rtrn || rtrn < 0.0)
                {
                    rtrn = depth2;
                    continue;
                }
            }
            else
            {
                DxfPolyline2D dp = (DxfPolyline2D)item;
                foreach (DxfVertex2D v in dp.Vertices)
                {
                    if (rtrn < 0.0) { rtrn = v.Y; }
                    else
                    {
                        if (f_find_far) { if (v.Y > rtrn) { rtrn = v.Y; } }
                        else { if (v.Y < rtrn) { rtrn = v.Y; } }
                    }
                }
            }
        }
        return rtrn;
    }

    public double GetHeightYPoint(bool f_find_far, DxfEntity f_figure)
    {
        List<DxfEntity> _entitiesGroup = new List<DxfEntity>();
        _entitiesGroup.Add(f_figure);
        return this.GetHeightYPoint(f_find_far, _entitiesGroup);
    }

    /// <summary>
    /// Rotates each closed polyline with more than two vertices so it starts at its rightmost vertex,
    /// taking the lowest Y on ties (an open one keeps its start). If the next vertex is higher, the
    /// vertex order is reversed. The list is changed in place and also returned.
    /// </summary>
    public List<DxfEntity> GetClockwiseFigures(List<DxfEntity> f_figures_list)
    {
        //***DEBUG***
        Debug.WriteLine("GetClockwiseFigures - count START = " + f_figures_list.Count);
        //***********

        for (int p = 0; p < f_figures_list.Count; p++)
        {
            // Only polylines are processed; circles have no vertices to reorder.
            if (f_figures_list[p].EntityType == "POLYLINE")
            {
                DxfPolyline2D dp = (DxfPolyline2D)f_figures_list[p];
                DxfVertex2D minXY = dp.Vertices[0];

                foreach (DxfVertex2D v in dp.Vertices)
                {
                    // Picks the largest X, and on an equal X the smaller Y. For example, a
                    // rectangle (0,0),(0,10),(10,10),(10,0),(0,0) picks (10,0).
                    if (v.X > minXY.X || (v.X == minXY.X && v.Y < minXY.Y)) { minXY = v; }
                }

                // Two-vertex polylines, such as single lines, keep their order and direction.
                if (dp.Vertices.Count > 2)
                {
                    dp = this.SetNewFigureOrigin(dp, minXY);
                    f_figures_list[p] = dp;

                    // The vertex after the chosen start is found by its position in the rotated
                    // polyline, wrapping to index 0 when the start is last.
                    int index = dp.Vertices.IndexOf(minXY);
                    DxfVertex2D nextVertex = new DxfVertex2D();
                    if (index < dp.Vertices.Count - 1) { nextVertex = dp.Vertices[index + 1]; }
                    else { nextVertex = dp.Vertices[0]; }

                    // With Y pointing up, leaving the rightmost point upward runs anticlockwise,
                    // so that case is reversed. In the rectangle example, (10,0) is followed by
                    // (0,0), which is not higher, so the path stays
                    // (10,0),(0,0),(0,10),(10,10),(10,0). For a closed polyline, the reversed copy
                    // starts and ends on the same point.
                    if (minXY.Y < nextVertex.Y)
                    {
                        DxfPolyline2D fullReversedDp = new DxfPolyline2D();
                        fullReversedDp.Layer = dp.Layer;
                        fullReversedDp.Color = dp.Color;
                        // The reversed copy keeps the rotated start as its last vertex.
                        for (int i = dp.Vertices.Count - 1; i >= 0; i -= 1) { fullReversedDp.Vertices.Add(dp.Vertices[i]); }

                        f_figures_list[p] = fullReversedDp;
                    }

                }
            }
        }

        //***DEBUG***
        Debug.WriteLine("GetClockwiseFigures - count END   = " + f_figures_list.Count);
        //***********

        return f_figures_list;
    }

    /// <summary>
    /// Rewrites a closed polyline, whose last vertex repeats its first, so that it starts at
    /// f_new_origin. The old last vertex is skipped and the new origin is written again at the end.
    /// Example: A B C A with origin B gives B C A B. The vertex count stays the same. An open
    /// polyline is copied unchanged.
    /// </summary>
    public DxfPolyline2D SetNewFigureOrigin(DxfPolyline2D f_figure, DxfVertex2D f_new_origin)
    {
        DxfPolyline2D rtrn = new DxfPolyline2D();
        rtrn.Layer = f_figure.Layer;
        rtrn.Color = f_figure.Color;

        // For a closed polyline this is the start position in the source. wrap_at sends the copy
        // back to index 0 one step early, before the repeated closing vertex.
        int fig_count = f_figure.Vertices.IndexOf(f_new_origin);
        int wrap_at = f_figure.Vertices.Count - 1;

        // An open polyline, whose last vertex is not its first, has no closing edge to start
        // from: it keeps its start and all its vertices.
        DxfVertex2D first = f_figure.Vertices[0];
        DxfVertex2D last = f_figure.Vertices[f_figure.Vertices.Count - 1];
        if (first.X != last.X || first.Y != last.Y)
        {
            fig_count = 0;
            wrap_at = f_figure.Vertices.Count;
        }

        for (int i = 0; i < f_figure.Vertices.Count; i += 1)
        {
            // Wrapping a closed polyline at Count - 1 rather than Count is what drops its duplicated
            // closing vertex.
            if (fig_count == wrap_at) { fig_count = 0; }

            rtrn.Vertices.Add(f_figure.Vertices[fig_count]);
            fig_count += 1;
        }

        return rtrn;
    }

    /// <summary>
    /// For each polyline, looks for a long edge in its right half that is steeper than 45 degrees,
    /// inserts a vertex at that edge's midpoint and makes it the start. Polylines without such an
    /// edge are left as they are. The list is changed in place and returned.
    /// </summary>
    public List<DxfEntity> GetVertMidStartFigures(List<DxfEntity> f_figures_list)
    {
        //***DEBUG***
        Debug.WriteLine("GetVertMidStartFigures - count START = " + f_figures_list.Count);
        //***********

        for (int i = 0; i < f_figures_list.Count; i += 1)
        {
            if (f_figures_list[i].EntityType == "POLYLINE")
            {
                List<DxfEntity> _entitiesGroup = new List<DxfEntity>();
                _entitiesGroup.Add(f_figures_list[i]);
                double maxWidth = this.GetWidthXPoint(true, _entitiesGroup);

                List<DxfEntity> _entitiesGroup2 = new List<DxfEntity>();
                _entitiesGroup2.Add(f_figures_list[i]);
                double minWidth = this.GetWidthXPoint(false, _entitiesGroup2);

                // midWidth is the X halfway between the figure's leftmost and rightmost points,
                // e.g. 200 and 1000 give 600.
                double midWidth = ((maxWidth - minWidth) * 0.5) + minWidth;

                DxfVertex2D currVertex = new DxfVertex2D();
                DxfVertex2D prevVertex;

                DxfPolyline2D dp = (DxfPolyline2D)f_figures_list[i];

                // Edges are walked from the end of the vertex list backwards, so the qualifying
                // edge chosen is the last one in vertex order. Each edge runs from the current
                // vertex to the one before it.
                for (int dp_count = dp.Vertices.Count - 1; dp_count >= 0; dp_count -= 1)
                {
                    currVertex = dp.Vertices[dp_count];
                    // At index 0 the partner is the last vertex; for a closed polyline that is the
                    // same point, so this edge has zero length and is never chosen.
                    if (dp_count == 0) { prevVertex = dp.Vertices[dp.Vertices.Count - 1]; }
                    else { prevVertex = dp.Vertices[dp_count - 1]; }

                    double dist = Math.Sqrt(Math.Pow(currVertex.X - prevVertex.X, 2.0) + Math.Pow(currVertex.Y - prevVertex.Y, 2.0));

                    // Only edges of length 400 or more are considered. For example, (1000,0) to
                    // (1000,600) has length 600, its midpoint is (1000,300) and its slope is
                    // Double.MaxValue, so it qualifies if 1000 exceeds midWidth.
                    if (dist >= 400)
                    {
                        DxfVertex2D newVertex = this.GetPointOnSegment(currVertex, prevVertex, dist * 0.5);
                        double coeff = this.GetCoeffAng(currVertex, prevVertex);

                        if (newVertex.X > midWidth && Math.Abs(coeff) > 1)
                        {
                            // The new vertex goes in at dp_count, between the previous and the
                            // current vertex, so the path shape does not change. dp itself is
                            // modified before being replaced by the rotated copy.
                            dp.Vertices.Insert(dp_count, newVertex);
                            // SetNewFigureOrigin then rotates the closed polyline so that it
                            // begins and ends at the inserted midpoint. The loop stops after the
                            // first edge that qualifies.
                            f_figures_list[i] = this.SetNewFigureOrigin(dp, newVertex);
                            break;
                        }
                    }
                }
            }
        }

        //***DEBUG***
        Debug.WriteLine("GetVertMidStartFigures - count END   = " + f_figures_list.Count);
        //***********

        return f_figures_list;
    }

    /// <summary>
    /// Returns the point at distance f_dist_from_start from f_start_point toward f_end_point.
    /// Vertical and horizontal segments are computed exactly, while sloped ones are approached in
    /// small Y steps.
    /// </summary>
    public DxfVertex2D GetPointOnSegment(DxfVertex2D f_start_point, DxfVertex2D f_end_point, double f_dist_from_start)
    {
        DxfVertex2D rtrn = new DxfVertex2D();

        if (f_start_point.X == f_end_point.X)
        {
            rtrn.X = f_start_point.X;
            if (f_start_point.Y < f_end_point.Y) { rtrn.Y = f_start_point.Y + f_dist_from_start; }
            else { rtrn.Y = f_start_point.Y - f_dist_from_start; }
        }
        else if (f_start_point.Y == f_end_point.Y)
        {
            rtrn.Y = f_start_point.Y;
            if (f_start_point.X < f_end_point.X) { rtrn.X = f_start_point.X + f_dist_from_start; }
            else { rtrn.X = f_start_point.X - f_dist_from_start; }
        }
        else
        {
            // m is the slope and q the Y intercept of the line through both points, so that y =
            // m*x + q. q comes from p = x1*y2 - y1*x2 divided by x1 - x2.
            double m = (f_start_point.Y - f_end_point.Y) / (f_start_point.X - f_end_point.X);
            double p = (f_start_point.X * f_end_point.Y) - (f_start_point.Y * f_end_point.X);
            double q = p / (f_start_point.X - f_end_point.X);

            // The search starts at the start point, so a distance of zero or less returns the
            // start point itself.
            rtrn.X = f_start_point.X;
            rtrn.Y = f_start_point.Y;
            double dist2dx_start = Math.Pow(rtrn.X - f_start_point.X, 2.0);

            if (Math.Sqrt(Math.Pow(rtrn.Y - f_start_point.Y, 2.0) + dist2dx_start) < f_dist_from_start)
            {
                double dist2dx;
                do
                {
                    // Each step takes X from the line equation for the current Y and then moves Y
                    // by 0.1 toward the end point. It stops once the distance reaches the target,
                    // so the result is only as fine as that step. A shallow line moves X by 0.1 /
                    // |m| per step.
                    rtrn.X = (rtrn.Y - q) / m;

                    if (f_start_point.Y < f_end_point.Y) { rtrn.Y = rtrn.Y + 0.1; }
                    else { rtrn.Y = rtrn.Y - 0.1; }

                    dist2dx = Math.Pow(rtrn.X - f_start_point.X, 2.0);
                }
                while (Math.Sqrt(Math.Pow(rtrn.Y - f_start_point.Y, 2.0) + dist2dx) < f_dist_from_start);
            }
        }
        return rtrn;
    }

    /// <summary>
    /// Adds to f_figure the inner points of the arc that a bulge makes of the segment from the
    /// start to the end point, one every 2 degrees; the end point itself is not added. The bulge is
    /// the tangent of a quarter of the arc's angle, positive for an anticlockwise arc.
    /// </summary>
    public void AddBulgeArcPoints(DxfPolyline2D f_figure, double f_start_x, double f_start_y, double f_end_x, double f_end_y, double f_bulge)
    {
        double chord = Math.Sqrt(Math.Pow(f_end_x - f_start_x, 2.0) + Math.Pow(f_end_y - f_start_y, 2.0));
        if (chord == 0) { return; }

        // The arc's swept angle comes from the bulge, and its sign gives the direction. For
        // example, bulge 1 gives pi, a half circle, and the offset below becomes 0, so the centre
        // is the chord's midpoint.
        double angle = 4.0 * Math.Atan(f_bulge);
        // The centre lies on the chord's perpendicular through its midpoint, at (chord / 2) /
        // tan(angle / 2) to the left of the chord; a negative distance puts it to the right.
        double offset = chord * 0.5 * (1.0 - (f_bulge * f_bulge)) / (2.0 * f_bulge);
        double centre_x = ((f_start_x + f_end_x) * 0.5) - ((f_end_y - f_start_y) / chord * offset);
        double centre_y = ((f_start_y + f_end_y) * 0.5) + ((f_end_x - f_start_x) / chord * offset);
        double radius = Math.Sqrt(Math.Pow(f_start_x - centre_x, 2.0) + Math.Pow(f_start_y - centre_y, 2.0));
        double start_angle = Math.Atan2(f_start_y - centre_y, f_start_x - centre_x);

        // One step per 2 degrees, rounded up, and the loop adds the steps - 1 inner points. For
        // example, a chord from (0,0) to (10,0) with bulge 1 gives centre (5,0), radius 5, steps
        // 90 and 89 points, running from angle pi to 2pi through the points below the chord.
        int steps = (int)Math.Ceiling(Math.Abs(angle) / (Math.PI / 90.0));
        for (int k = 1; k < steps; k += 1)
        {
            double a = start_angle + (angle * k / steps);
            f_figure.Vertices.Add(new WW.Math.Point2D(centre_x + (radius * Math.Cos(a)), centre_y + (radius * Math.Sin(a))));
        }
    }

    // Dimensioni complessive grafica - NOTE / ASSUNZIONI:
    // Y è la coordinata posta verso l'alto sul foglio (altezza)
    // f_dist_x e f_dist_y li assumiamo interi

    public void SetDistortionFix(List<DxfEntity> f_figures_list, int f_dist_x, int f_dist_y)
    {
        //***DEBUG***
        Debug.WriteLine("SetDistortionFix - STARTED");
        //***********

        this.grafica_punto_piu_alto = (int)this.GetHeightYPoint(true, f_figures_list);
        // SetDistortionFix measures the list's Y and X extents through GetHeightYPoint and
        // GetWidthXPoint, truncating each to int. It adds the given offsets to the spans and
        // stores the X to Y ratio. An empty list makes every extent -1 and both spans 0.
        this.grafica_punto_piu_basso = (int)this.GetHeightYPoint(false, f_figures_list);
        this.grafica_larghezza = this.grafica_punto_piu_alto - this.grafica_punto_piu_basso;

        this.grafica_punto_piu_dx = (int)this.GetWidthXPoint(true, f_figures_list);
        this.grafica_punto_piu_sx = (int)this.GetWidthXPoint(false, f_figures_list);
        this.grafica_lunghezza = this.grafica_punto_piu_dx - this.grafica_punto_piu_sx;

        int larghezza = this.grafica_larghezza;
        int lunghezza = this.grafica_lunghezza;

        // For example, a Y range from 100 to 600 gives a span of 500, and f_dist_y 10 makes the
        // measured value 510.
        this.grafica_larghezza_misurata = f_dist_y + larghezza;                       // Assunzione f_dist_y arrotondato all'intero più vicino
        this.grafica_lunghezza_misurata = lunghezza + f_dist_x;                       // Assunzione f_dist_x arrotondato all'intero più vicino

        // The cast makes this a floating division. With X span 2000 and Y span 500 the ratio is
        // 4.0, while a Y span of 0 gives infinity or NaN instead of an exception.
        double rapporto = (double)lunghezza / larghezza; //Rapporto lunghezza/larghezza = lunghezza / larghezza
        this.rapporto_lunghezza_larghezza = rapporto;

        // The measured Y span scaled by the nominal ratio, truncated toward zero. Continuing the
        // example, 510 * 4.0 gives 2040.
        this.coeff_larghezza_misurata = (int)(this.grafica_larghezza_misurata * rapporto);

        //***DEBUG***
        Debug.WriteLine("***************************************************************");
        Debug.WriteLine("this.grafica_punto_piu_alto                 = " + this.grafica_punto_piu_alto);
        Debug.WriteLine("this.grafica_punto_piu_basso                = " + this.grafica_punto_piu_basso);
        Debug.WriteLine("this.grafica_larghezza                      = " + this.grafica_larghezza);
        Debug.WriteLine("this.grafica_punto_piu_dx                   = " + this.grafica_punto_piu_dx);
        Debug.WriteLine("this.grafica_punto_piu_sx                   = " + this.grafica_punto_piu_sx);
        Debug.WriteLine("this.grafica_lunghezza                      = " + this.grafica_lunghezza);

        Debug.WriteLine("larghezza = " + larghezza);
        Debug.WriteLine("lunghezza = " + lunghezza);
        Debug.WriteLine("f_dist_y  = " + f_dist_y);
        Debug.WriteLine("f_dist_x  = " + f_dist_x);

        Debug.WriteLine("this.grafica_larghezza_misurata = " + this.grafica_larghezza_misurata);
        Debug.WriteLine("this.grafica_lunghezza_misurata = " + this.grafica_lunghezza_misurata);
        Debug.WriteLine("rapporto_numerico = " + rapporto);
        Debug.WriteLine("this.rapporto_lunghezza_larghezza = " + this.rapporto_lunghezza_larghezza);
        Debug.WriteLine("this.coeff_larghezza_misurata = " + this.coeff_larghezza_misurata);
        Debug.WriteLine("***************************************************************");
        //***********
    }

    /// <summary>
    /// Slope from start to end; a vertical segment returns Double.MaxValue, so the |coeff| &gt; 1
    /// test in GetVertMidStartFigures treats it as steep. The sign depends on the order of the
    /// points, which is why callers take Math.Abs.
    /// </summary>
    public double GetCoeffAng(DxfVertex2D f_start_point, DxfVertex2D f_end_point)
    {
        //***DEBUG***
        Debug.WriteLine("GetCoeffAng - STARTED");
        //***********

        if (f_end_point.X != f_start_point.X)
        {
            return (f_end_point.Y - f_start_point.Y) / (f_end_point.X - f_start_point.X);
        }
        return Double.MaxValue;
    }

    /// <summary>
    /// Tries to join f_poly to the first collected polyline that shares an end point with it,
    /// comparing coordinates for exact equality. It returns true once the vertices are merged into
    /// that polyline, or false when no polyline matches. The joined result is not compared again
    /// with the remaining figures.
    /// </summary>
    public bool ConnectEntityToFigures(DxfPolyline2D f_poly, List<DxfEntity> f_figures_list)
    {
        //***DEBUG***
        Debug.WriteLine("GetCoeffAng - STARTED");
        //***********
        {
            foreach (DxfEntity fig in f_figures_list)
            {
                if (fig.EntityType == "POLYLINE")
                {
                    DxfPolyline2D dpl = (DxfPolyline2D)fig;

                    // Copies of f_poly's first and last points. The four flags compare them with
                    // the collected polyline's first and last points, and a, b, c, d are tested in
                    // that order.
                    DxfVertex2D v1 = new DxfVertex2D(f_poly.Vertices[0].X, f_poly.Vertices[0].Y);
                    DxfVertex2D v2 = new DxfVertex2D(f_poly.Vertices[f_poly.Vertices.Count - 1].X, f_poly.Vertices[f_poly.Vertices.Count - 1].Y);

                    bool a = dpl.Vertices[0].X == v1.X && dpl.Vertices[0].Y == v1.Y;
                    bool b = dpl.Vertices[0].X == v2.X && dpl.Vertices[0].Y == v2.Y;
                    bool c = dpl.Vertices[dpl.Vertices.Count - 1].X == v1.X && dpl.Vertices[dpl.Vertices.Count - 1].Y == v1.Y;
                    bool d = dpl.Vertices[dpl.Vertices.Count - 1].X == v2.X && dpl.Vertices[dpl.Vertices.Count - 1].Y == v2.Y;

                    // Start meets start: inserting each new vertex at index 0 in forward order
                    // leaves f_poly reversed in front, so its first point sits next to the shared
                    // start. For example, the existing B C and the new B A give A B B C.
                    if (a)
                    {
                        for (int i = 0; i < f_poly.Vertices.Count; i++)
                        {
                            dpl.Vertices.Insert(0, f_poly.Vertices[i]);
                        }
                        return true;
                    }
                    else if (b)
                    {
                        // Start meets end: inserting from the last vertex backwards keeps f_poly's
                        // order in front. For example, the existing B C and the new A B give A B B
                        // C, with the shared point kept twice.
                        for (int i = f_poly.Vertices.Count - 1; i >= 0; i--)
                        {
                            dpl.Vertices.Insert(0, f_poly.Vertices[i]);
                        }
                        return true;
                    }
                    else if (c)
                    {
                        // End meets start: f_poly is appended in its own order, e.g. A B and B C
                        // give A B B C.
                        for (int i = 0; i < f_poly.Vertices.Count; i++)
                        {
                            dpl.Vertices.Add(f_poly.Vertices[i]);
                        }
                        return true;
                    }
                    else if (d)
                    {
                        // End meets end: f_poly is appended reversed, e.g. A B and C B give A B B
                        // C.
                        for (int i = f_poly.Vertices.Count - 1; i >= 0; i--)
                        {
                            dpl.Vertices.Add(f_poly.Vertices[i]);
                        }
                        return true;
                    }
                }
            }
        }
        // No polyline matched; circles are never joined. The caller then adds f_poly as a separate
        // figure.
        return false;
    }
}
