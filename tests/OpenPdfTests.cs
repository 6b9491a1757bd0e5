/*
 * Opens PDFs through AperturaPDF and the Open Last Job button on the real MainForm, with one
 * answering plotter started per test instance. The PDFs are drawn with PdfPig into a temp folder.
 * The constructor saves three Data files, or null for each one that is absent, and deletes
 * LastJob.txt so no test begins with a last job. Dispose writes the saved texts back, deletes the
 * files that were absent, and removes every lfopen_* file from Data. The form is made and shown on
 * the test thread, and Application.DoEvents pumps its pending messages. Start closes any earlier
 * form, which is how a restart is simulated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FustellatoreBobine;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace Tests
{
    // Open PDF / Open last job on the real MainForm against the plotter stand-in, as MainFormTests
    // (test process with LD_PRELOAD=stubs/plotter/ptyioctl.so). The PDFs are made here with PdfPig.
    public class OpenPdfTests : IDisposable
    {
        static readonly string Home = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        static readonly string Data = Path.Combine(Home, "Data");
        /// <summary>
        /// The process id keeps concurrent runs apart.
        /// </summary>
        readonly string dir = "/tmp/lfopentest" + Process.GetCurrentProcess().Id;
        /// <summary>
        /// A null value marks a file that did not exist, so Dispose deletes it instead of writing
        /// it.
        /// </summary>
        readonly Dictionary<string, string> saved = new Dictionary<string, string>();
        readonly List<Process> processes = new List<Process>();
        MainForm form;

        public OpenPdfTests()
        {
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "Double plotter settings.txt", "SavedSettings.xml", "LastJob.txt" })
                saved[f] = File.Exists(Path.Combine(Data, f)) ? File.ReadAllText(Path.Combine(Data, f)) : null;
            File.Delete(Path.Combine(Data, "LastJob.txt"));
            // The plotter processes start once per instance, before any form, so Start can open a
            // new form on the same ptys.
            StandIn.Plotters(dir, processes, false, 1, 1);
        }

        public void Dispose()
        {
            // Closed directly on the test thread, where Start created it.
            if (form != null && !form.IsDisposed) form.Close();
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(); } catch (InvalidOperationException) { } }
            foreach (var f in saved)
            {
                if (f.Value == null) File.Delete(Path.Combine(Data, f.Key));
                else File.WriteAllText(Path.Combine(Data, f.Key), f.Value);
            }
            // Removes every file in Data whose name starts with lfopen_, the prefix all the test
            // PDFs share.
            foreach (string f in Directory.GetFiles(Data, "lfopen_*")) File.Delete(f);
            Directory.Delete(dir, true);
        }

        void Start()
        {
            // Closing the old form before making a new one lets OpenLastJobAfterRestart check what
            // survives a restart: only what the form wrote to disk.
            if (form != null) form.Close();
            form = new MainForm();
            form.Show();
            // The test thread runs no message loop, so DoEvents lets the messages queued by Show
            // run before any assertion.
            Application.DoEvents();
        }

        /// <summary>
        /// Searches nested controls; [0] throws when no control has that name.
        /// </summary>
        T Get<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// 72 points to the inch and 25.4 mm to the inch, so Pt(25.4) is 72.
        /// </summary>
        static double Pt(double mm) => mm * 72 / 25.4;

        /// <summary>
        /// One A4 page per file; an empty draw action yields a page with no content.
        /// </summary>
        string Pdf(string name, Action<PdfPageBuilder> draw)
        {
            var builder = new PdfDocumentBuilder();
            draw(builder.AddPage(PageSize.A4));
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, builder.Build());
            return path;
        }

        // two 60 x 40 mm labels and the 4 x 4 mm black mark (filled) at 5,5 mm
        string Labels() => Pdf("lfopen_labels.pdf", p =>
        {
            // The labels span x 20–80 mm and 90–150 mm and y 20–60 mm; the last argument leaves
            // them unfilled.
            p.DrawRectangle(new PdfPoint(Pt(20), Pt(20)), Pt(60), Pt(40), 0.5, false);
            p.DrawRectangle(new PdfPoint(Pt(90), Pt(20)), Pt(60), Pt(40), 0.5, false);
            // Filled, covering x and y from 5 to 9 mm.
            p.DrawRectangle(new PdfPoint(Pt(5), Pt(5)), Pt(4), Pt(4), 0.5, true);
        });

        [Fact]
        public void OpenPdfFindsFiguresMarkAndSettings()
        {
            Start();
            string labels = Labels();

            form.AperturaPDF(form.primaryPlotter, false, labels);

            ClassPdfProc job = form.primaryPlotter.PdfFile;
            // The file name without path or extension.
            Assert.Equal("lfopen_labels", job.safe_name_no_extention);
            Assert.Equal(2, job.numero_figure);
            // Figures are read back from the DXF path the job holds, not from the PDF.
            var figures = job.GetFigures(job.path_DXF);
            // Expected min X, max X, min Y and max Y over both labels: 20, 150, 20 and 60 mm. The
            // mark at 5–9 mm is not among the figures, which is why the count is 2. Values are
            // rounded to 3 decimals.
            Assert.Equal(new[] { 20.0, 150.0, 20.0, 60.0 }, new[] { job.GetWidthXPoint(false, figures), job.GetWidthXPoint(true, figures),
                job.GetHeightYPoint(false, figures), job.GetHeightYPoint(true, figures) }.Select(v => Math.Round(v, 3)));
            var mark = job.GetBlackmark(job.path_DXF);
            // The mark comes back as its own shape with the 5–9 mm corners it was drawn with.
            Assert.Equal(new[] { 5.0, 9.0, 5.0, 9.0 }, new[] { mark.Vertices.Min(v => v.X), mark.Vertices.Max(v => v.X),
                mark.Vertices.Min(v => v.Y), mark.Vertices.Max(v => v.Y) }.Select(v => Math.Round(v, 3)));
            // Same: the preview box shows the job's own Image object.
            Assert.Same(job.imgPreview, Get<PictureBox>("pbPDFpreview1").Image);
            Assert.True(File.Exists(job.pathPreview));
            Assert.Equal("FILE: lfopen_labels.pdf - FIGURES: 2", Get<Label>("lblStatus").Text);
            Assert.True(Get<Button>("btnPrint").Enabled && Get<Button>("btnTest").Enabled && Get<Button>("btnCheckForce").Enabled);
            // LastJob holds the full path of the opened PDF.
            Assert.Equal(labels, File.ReadAllText(form.path_nome_lastjob));
            // default entry loaded; the file's own settings saved, another file gets the default, the file its own again
            Assert.Equal("7", form.primaryPlotter.tb_force.Text);
            form.primaryPlotter.tb_force.Text = "12";
            form.primaryPlotter.tb_speed.Text = "450";
            form.SalvaSettaggiTaglio(form.primaryPlotter);

            // GetWidthXPoint(true, …) is the largest X, as 150 was for the labels. The circle's
            // bound is expected near 70 mm, 20 mm right of its 50 mm centre.
            form.AperturaPDF(form.primaryPlotter, false, Pdf("lfopen_circle.pdf", p => p.DrawCircle(new PdfPoint(Pt(50), Pt(50)), Pt(40), 0.5, false)));
            Assert.Equal(1, form.primaryPlotter.PdfFile.numero_figure);
            var circle = form.primaryPlotter.PdfFile.GetFigures(form.primaryPlotter.PdfFile.path_DXF);
            Assert.InRange(form.primaryPlotter.PdfFile.GetWidthXPoint(true, circle), 69.9, 70.1);
            // The new file gets the default entry: force 7, speed 600.
            Assert.Equal(new[] { "7", "600" }, new[] { form.primaryPlotter.tb_force.Text, form.primaryPlotter.tb_speed.Text });

            form.AperturaPDF(form.primaryPlotter, false, labels);
            // Reopening the labels file brings back the settings saved for it.
            Assert.Equal(new[] { "12", "450" }, new[] { form.primaryPlotter.tb_force.Text, form.primaryPlotter.tb_speed.Text });
        }

        [Fact]
        public void OpenLastJobAfterRestart()
        {
            Start();
            // Before any PDF has been opened there is no last job, and no job is loaded.
            Get<Button>("btnOpenLastJob").PerformClick();
            Assert.Equal("NO LAST JOB TO OPEN", Get<Label>("lblStatus").Text);
            Assert.Null(form.primaryPlotter.PdfFile);
            string labels = Labels();
            form.AperturaPDF(form.primaryPlotter, false, labels);

            // A fresh form stands for a restart; Print stays disabled until a job is opened.
            Start();
            Assert.False(Get<Button>("btnPrint").Enabled);
            Get<Button>("btnOpenLastJob").PerformClick();

            // The job is reopened from the path recorded by the previous form.
            Assert.Equal(labels, form.primaryPlotter.PdfFile.path_PDF);
            Assert.Equal("LAST JOB: lfopen_labels.pdf - FIGURES: 2", Get<Label>("lblStatus").Text);
            Assert.True(Get<Button>("btnPrint").Enabled);
        }

        [Fact]
        public void EmptyPdfAndTextFileAreRefused()
        {
            Start();
            // A page with nothing drawn has no cut path and is refused.
            form.AperturaPDF(form.primaryPlotter, false, Pdf("lfopen_empty.pdf", p => { }));
            Assert.StartsWith("COULD NOT OPEN lfopen_empty.pdf: NO CUT PATH", Get<Label>("lblStatus").Text);
            Assert.Null(form.primaryPlotter.PdfFile);
            Assert.False(Get<Button>("btnPrint").Enabled);
            // A refused file does not create the LastJob file.
            Assert.False(File.Exists(form.path_nome_lastjob));

            string labels = Labels();
            form.AperturaPDF(form.primaryPlotter, false, labels);
            ClassPdfProc job = form.primaryPlotter.PdfFile;
            string text = Path.Combine(dir, "lfopen_notes.txt");
            File.WriteAllText(text, "not a PDF\r\n");
            // A text file is refused after a good open; the earlier job, its preview and the
            // last-job path must all stay as they were.
            form.AperturaPDF(form.primaryPlotter, false, text);

            Assert.StartsWith("COULD NOT OPEN lfopen_notes.txt", Get<Label>("lblStatus").Text);
            Assert.Same(job, form.primaryPlotter.PdfFile);
            Assert.Same(job.imgPreview, Get<PictureBox>("pbPDFpreview1").Image);
            Assert.Equal(labels, File.ReadAllText(form.path_nome_lastjob));
        }
    }
}
