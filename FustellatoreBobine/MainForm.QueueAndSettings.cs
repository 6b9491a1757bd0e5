/*
 * Builds the job queue from delimited text records and works out each job's status. It also
 * restores and stores per-PDF cutting settings in an XML file, keeps the advanced-settings text
 * file complete, and handles serial-port readings, log writing and a web-based clock.
 * ReturnJobsQueueList parses records into jobs and file rows, merges records that share a job
 * code, then calls SetJobsStatus and numbers the rows. CaricaSettaggiTaglio and
 * SalvaSettaggiTaglio share the form fields XmlSettaggiTaglio, SettaggiTaglioData and
 * nodo_selezionato, and use the same 20-slot layout for each saved entry, with the PDF name in the
 * last slot. WriteLog is the common error sink, and when double_plotters is set, settings files
 * and display updates are handled per plotter.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Net;
using System.Xml;
using System.Drawing;
using System.Management;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.IO.Ports;
using System.Security.Permissions;
using System.Drawing.Drawing2D;
using ClassJob = TaurusServer.FormServer.ClassJob;
using JobFileData = TaurusServer.FormServer.JobFileData;


namespace FustellatoreBobine
{
    public partial class MainForm : Form
    {
        // ================== READ QUEUE OF JOBS METHOD ======================================  //
        public List<ClassJob> ReturnJobsQueueList(ClassPlotter f_plotter, string[] JobsQueueArray)
        {
            // Each queue string becomes one ClassJob. The string is split on ';': the first
            // segment is a comma-separated header with tags N:, STJ:, C: and TS:, and each later
            // non-empty segment is one file row with tags F:, ST:, M:, CT:, LD:, LTD:, TL:, TE:,
            // MS: and FS:. An empty array yields an empty list.
            List<ClassJob> jobQueueList = new List<ClassJob>();
            JobFileData tempJobFileData;
            int iNumJob = 0;
            int OrderCount;
            ClassJob tempClassJob;
            string[] singleJobString;
            string[] dataSplit;
            string data;
            string JobStatus, JobFile, JobMaterial, JobCutTestsDone, JobLayoutsDone, JobLayoutsToDo, JobTotLabels, JobTimeElapsed, JobMaterialSpeed, JobFileStartAt;

            // The do/while loops here run their body before testing, so this length guard is what
            // stops index 0 being read on an empty array.
            if (0 < JobsQueueArray.Length)
            {
                do
                {
                    // Empty queue strings are skipped without producing a job.
                    if (JobsQueueArray[iNumJob].Length > 0)
                    {
                        // Because segments are split on ';', a field value cannot contain ';'
                        // without starting a new file row.
                        singleJobString = JobsQueueArray[iNumJob].Split(';');
                        if (singleJobString.Length > 0)
                        {
                            //PRIMA RIGA
                            dataSplit = singleJobString[0].Split(',');

                            // A fresh job per record; a header tag that is absent leaves the
                            // matching ClassJob field at whatever the constructor set.
                            tempClassJob = new ClassJob();
                            int i_data = 0; //PER LEGGERE LA PRIMA RIGA
                            if (0 < dataSplit.Length)
                            {
                                do
                                {
                                    data = dataSplit[i_data];

                                    if (data.Length > 0)
                                    {
                                        // Tags are matched as substrings anywhere in the field and
                                        // the first matching branch wins, so a field whose value
                                        // contains an earlier tag's text goes to that earlier
                                        // field. Replace strips every occurrence of the tag, e.g.
                                        // "N:AB12" gives Code "AB12"; fields matching no tag are
                                        // ignored.
                                        if (data.Contains("N:"))
                                            tempClassJob.Code = data.Replace("N:", "");
                                        else if (data.Contains("STJ:"))
                                            tempClassJob.Status = data.Replace("STJ:", "");
                                        else if (data.Contains("C:"))
                                            tempClassJob.Customer = data.Replace("C:", "");
                                        else if (data.Contains("TS:"))
                                            tempClassJob.JobStartAt = data.Replace("TS:", "");
                                    }

                                    i_data += 1;
                                }
                                while (i_data < dataSplit.Length);
                            }
                            //ALTRE RIGHE

                            OrderCount = 0;
                            
                            //SCORRO TUTTE LE RIGHE DEL JOB
                            int i_jobs = 1;
                            // Segments after the first are file rows; a record with only a header
                            // produces no files and is dropped further down.
                            if (1 < singleJobString.Length)
                            {
                                do
                                {
                                    if (singleJobString[i_jobs].Length > 0)
                                    {
                                        // Fields in a row are separated by ','; a value containing
                                        // a comma is split, and any piece without a tag is
                                        // ignored.
                                        dataSplit = singleJobString[i_jobs].Split(',');

                                        // Each file row starts from the values currently held in
                                        // the plotter's objJobFileData, so a tag missing from the
                                        // row keeps that value instead of becoming empty.
                                        tempJobFileData = f_plotter.objJobFileData;
                                        
                                        JobStatus = tempJobFileData.Status;
                                        JobFile = tempJobFileData.File;
                                        JobMaterial = tempJobFileData.Material;
                                        JobCutTestsDone = tempJobFileData.CutTestsDone;
                                        JobLayoutsDone = tempJobFileData.LayoutsDone;
                                        JobLayoutsToDo = tempJobFileData.LayoutsToDo;
                                        JobTotLabels = tempJobFileData.TotLabels;
                                        JobTimeElapsed = tempJobFileData.TimeElapsed;
                                        JobMaterialSpeed = tempJobFileData.MaterialSpeed;
                                        JobFileStartAt = tempJobFileData.FileStartAt;
                                        
                                        //LEGGO I DATI ---- F:INFO SU FILE DA TAGLIARE,ST:COME È INIZIALIZZATO IL FILE,M:MATERIALE,CT:CUT TEST FATTO,LD:LAYOUT FATTI,LTD:LAYOUT DA FARE,TL:TOTALE ETICHETTE DA FARE,TE:TEMPO PASSATO,MS:VELOCITÀ,FS:INIZIO TAGLIO

                                        //VADO AD ASSEGNARE I DATI AI CAMPI CORRETTI
                                        int j_data = 0; //PER LEGGERE LA RIGHE DI TUTTI I JOBS
                                        if (0 < dataSplit.Length)
                                        {
                                            do
                                            {
                                                data = dataSplit[j_data];

                                                if (data.Length > 0)
                                                {
                                                    // Same first-match rule as the header. "LTD:" is
                                                    // tested after "LD:" but does not contain it, and
                                                    // "MS:" does not contain "M:", so these pairs do not
                                                    // collide.
                                                    if (data.Contains("F:"))
                                                        JobFile = data.Replace("F:", "");
                                                    else if (data.Contains("ST:"))
                                                        JobStatus = data.Replace("ST:", "");
                                                    else if (data.Contains("M:"))
                                                        JobMaterial = data.Replace("M:", "");
                                                    else if (data.Contains("CT:"))
                                                        JobCutTestsDone = data.Replace("CT:", "");
                                                    else if (data.Contains("LD:"))
                                                        JobLayoutsDone = data.Replace("LD:", "");
                                                    else if (data.Contains("LTD:"))
                                                        JobLayoutsToDo = data.Replace("LTD:", "");
                                                    else if (data.Contains("TL:"))
                                                        JobTotLabels = data.Replace("TL:", "");
                                                    else if (data.Contains("TE:"))
                                                        JobTimeElapsed = data.Replace("TE:", "");
                                                    else if (data.Contains("MS:"))
                                                        JobMaterialSpeed = data.Replace("MS:", "");
                                                    else if (data.Contains("FS:"))
                                                        JobFileStartAt = data.Replace("FS:", "");
                                                }

                                                j_data += 1;
                                            }
                                            while (j_data < dataSplit.Length);
                                        }
                                        
                                        // OrderCount counts only non-empty file rows of this
                                        // record, so orders are 1-based and gap-free within it,
                                        // e.g. rows "F:a", "" and "F:b" get orders 1 and 2.
                                        OrderCount += 1;
                                        // GetJobFileData is called on the plotter's objJobFileData
                                        // with the collected values, and its result is appended to
                                        // this job's files.
                                        tempClassJob.Files.Add(f_plotter.objJobFileData.GetJobFileData(OrderCount, JobFile, JobStatus, JobMaterial, JobCutTestsDone, JobLayoutsDone, JobLayoutsToDo, JobTotLabels, JobTimeElapsed, JobMaterialSpeed, JobFileStartAt));
                                    }
                                    i_jobs += 1;
                                }
                                while (i_jobs < singleJobString.Length);
                            }

                            // Only records that produced at least one file are kept.
                            if (tempClassJob.Files.Count > 0)
                            {
                                bool jobFound = false;
                                //CERCO IL CODICE JOB
                                foreach (ClassJob currClassJob in jobQueueList)
                                {
                                    // Records with the same job code are merged into the first job
                                    // with that code; the later record's header fields (status,
                                    // customer, start) are discarded.
                                    if (tempClassJob.Code == currClassJob.Code)
                                    {
                                        int filesBefore = currClassJob.Files.Count;
                                        foreach (JobFileData currJobFileData in tempClassJob.Files)
                                        {
                                            // Orders continue after the existing files, e.g. a job
                                            // that already has 2 files receiving files ordered 1
                                            // and 2 renumbers them to 3 and 4.
                                            currJobFileData.Order = filesBefore + currJobFileData.Order;
                                            currClassJob.Files.Add(currJobFileData);
                                        }
                                        jobFound = true;
                                        // A new code is added only when no match was found, so the
                                        // list never holds two jobs with the same code and
                                        // stopping at the first match is enough.
                                        break;
                                    }
                                }
                                if (!jobFound)
                                {
                                    jobQueueList.Add(tempClassJob);
                                }
                            }
                        }
                    }

                    iNumJob += 1;
                }
                while (iNumJob < JobsQueueArray.Length);
            }


            // Statuses are derived only after merging, so each job's status reflects all of its
            // files.
            SetJobsStatus(jobQueueList);
            // Row is a 0-based index running across all files of all jobs in list order, e.g. job
            // A with 2 files and job B with 1 give rows 0, 1 and 2.
            int i_row = 0;
            foreach(ClassJob currClassJob in jobQueueList)
            {
                foreach(JobFileData currJobFileData in currClassJob.Files)
                {
                    currJobFileData.Row = i_row;
                    i_row += 1;
                }
            }

            return jobQueueList;
        }

        // ================== SET STATUS QUEUE METHOD ======================================  //
        public void SetJobsStatus(List<ClassJob> InputList)
        {
            int StartAtCount;
            int CompletedCount;
            string SetfileStatus;
            string SetfileStartAt;
            string LogText;
            int layoutsDone;
            int layoutsToDo;

            foreach (ClassJob currClassJob in InputList)
            {
                // Counters are reset per job. SetfileStatus ends up holding the last cutting or
                // paused status seen, and SetfileStartAt the last non-empty file start.
                StartAtCount = 0;
                SetfileStatus = "";
                SetfileStartAt = "";
                CompletedCount = 0;

                foreach (JobFileData fileData in currClassJob.Files)
                {
                    try
                    {
                        // Rows whose LayoutsToDo contains "u" are not tested for completion and
                        // keep their status.
                        if (!fileData.LayoutsToDo.Contains("u"))
                        {
                            // Non-numeric text makes Convert.ToInt32 throw. The catch logs it and
                            // shows it, and the file keeps its status and is not counted as
                            // completed.
                            layoutsDone = Convert.ToInt32(fileData.LayoutsDone);
                            layoutsToDo = Convert.ToInt32(fileData.LayoutsToDo);

                            // A file is completed once layouts done reach layouts to do, e.g. LD
                            // "5" with LTD "5" marks it completed, while LD "4" leaves its status
                            // unchanged.
                            if (layoutsDone >= layoutsToDo)
                            {
                                CompletedCount += 1;
                                fileData.Status = "completed";
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogText = "COULD NOT CHECK IF THE FILE WAS COMPLETED (" + fileData.File + "): " + e.GetType().ToString() + "\r\n" + e.Message;
                        WriteLog(LogText);
                        MessageBox.Show(LogText);
                    }

                    //I FILE CHE STANNO ANCORA TAGLIANDO HANNO DELLO STATUS CHE FA PREVALERE SU TUTTI PER IL JOB
                    if (fileData.Status == "cutting" || fileData.Status == "paused")
                    {
                        // A cutting or paused file overrides the job status; if several qualify,
                        // the last one in file order wins.
                        SetfileStatus = fileData.Status;
                    }

                    // FileStartAt is read through Length, so it must be non-null for every file.
                    if (fileData.FileStartAt.Length > 0)
                    {
                            SetfileStartAt = fileData.FileStartAt;
                            StartAtCount += 1;
                    }
                }

                //ASSEGNO IL DATA INIZIO DEL JOB
                if (StartAtCount == 1)
                {
                    // The job start is taken from the files only when exactly one file has a start
                    // time; with none, or with two or more, JobStartAt keeps the header TS value.
                    currClassJob.JobStartAt = SetfileStartAt;
                }

                // The job counts as completed when this count reaches the number of files. With 3
                // files and 3 completed it is completed; with 2 it falls back to the file statuses
                // below.
                currClassJob.NumberOfFilesCompleted = CompletedCount;

                //SET JOB STATE
                if (currClassJob.NumberOfFilesCompleted >= currClassJob.Files.Count)
                {
                    currClassJob.Status = "completed";
                }
                else
                {
                    if (SetfileStatus.Length > 0)
                    {
                        currClassJob.Status = SetfileStatus;
                    }
                    else
                    {
                        // Reached when not every file is complete and none is cutting or paused.
                        currClassJob.Status = "not cutting";
                    }
                }
            }
        }


        public string GetStringWithPlotterNum(ClassPlotter f_plotter, string f_message)
        {
            // The plotter label is added only when two plotters are in use: the primary plotter
            // gets "PLOTTER NR.2 - " and the other "PLOTTER NR.1 - ". With one plotter the message
            // is returned unchanged.
            string finalMessage = string.Empty;
            if (this.double_plotters)
            {
                if (f_plotter == this.primaryPlotter)
                {
                    finalMessage += "PLOTTER NR.2 - ";
                }
                else
                {
                    finalMessage += "PLOTTER NR.1 - ";
                }
            }
            finalMessage += f_message;

            return finalMessage;
        }

        public void UpdateTbForeColors()
        {
            ClassPlotter currPlotter;
            Color fontColor;
            FontStyle fontStyle;
            // The loop runs at most twice: pass 0 handles the primary plotter and pass 1 the
            // secondary. With a single plotter it breaks after the first pass, so secondaryPlotter
            // is not touched.
            int i = 0;
            do
            {
                if (i == 0)
                {
                    currPlotter = this.primaryPlotter;
                }
                else
                {
                    currPlotter = this.secondaryPlotter;
                }
                // If the camera preview color is Color.Empty, the boxes get the default control
                // text color and a regular font; otherwise they take the preview color in bold.
                if (currPlotter.cam.preview_color == Color.Empty)
                {
                    fontColor = SystemColors.ControlText;
                    fontStyle = FontStyle.Regular;
                }
                else
                {
                    fontColor = currPlotter.cam.preview_color;
                    fontStyle = FontStyle.Bold;
                }
                // Force and speed boxes are recolored only while the lock check box is unchecked,
                // and their font is never changed here.
                if (!this.cbLockForceSpeed.Checked)
                {
                    currPlotter.tb_force.ForeColor = fontColor;
                    currPlotter.tb_speed.ForeColor = fontColor;
                }
                // Every new Font copies its name and size from tb_off_x, so all the boxes below
                // end up with tb_off_x's family and size and differ only in style. tb_off_x is
                // replaced first, and its name and size carry over unchanged.
                currPlotter.tb_off_x.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_off_x.ForeColor = fontColor;
                currPlotter.tb_off_y.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_off_y.ForeColor = fontColor;
                currPlotter.tb_delta_x.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_delta_x.ForeColor = fontColor;
                currPlotter.tb_delta_y.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_delta_y.ForeColor = fontColor;
                currPlotter.tb_blank_delta_x.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_blank_delta_x.ForeColor = fontColor;
                currPlotter.tb_blank_delta_y.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_blank_delta_y.ForeColor = fontColor;
                currPlotter.tb_dist_x.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_dist_x.ForeColor = fontColor;
                currPlotter.tb_dist_y.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_dist_y.ForeColor = fontColor;
                currPlotter.tb_rot.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.tb_rot.ForeColor = fontColor;
                // The area boxes belong to the plotter's Settings object but follow the same color
                // and style.
                currPlotter.Settings.tb_area_x.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.Settings.tb_area_x.ForeColor = fontColor;
                currPlotter.Settings.tb_area_y.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.Settings.tb_area_y.ForeColor = fontColor;
                currPlotter.Settings.tb_area_width.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.Settings.tb_area_width.ForeColor = fontColor;
                currPlotter.Settings.tb_area_height.Font = new Font(currPlotter.tb_off_x.Font.Name, currPlotter.tb_off_x.Font.Size, fontStyle);
                currPlotter.Settings.tb_area_height.ForeColor = fontColor;
                if (!this.double_plotters)
                {
                    break;
                }
                i++;
            }
            while (i < 2);
        }



        public void CheckSerialData(SerialPort f_serialPort)
        {
            string data;
            string[] lines;
            int i;
            string line;
            int height;
            string logText;

            try
            {
                // Waits 100 ms on the calling thread, then takes everything currently buffered on
                // the port.
                System.Threading.Thread.Sleep(100);
                data = f_serialPort.ReadExisting();
                // Mapping CR to LF lets one split handle CR, LF and CRLF endings alike; the empty
                // strings this leaves between CR and LF fail the length test below.
                data = data.Replace("\r", "\n");
                lines = data.Split('\n');

                for (i = 0; i < lines.Length; i++)
                {
                    line = lines[i];
                    // The first line of exactly three characters is treated as a dancer height
                    // reading. A three-character line that is not numeric makes Convert.ToInt32
                    // throw, and the catch below logs it.
                    if (line.Length == 3)
                    {
                        // Height is the reading minus dancer_top_thresh, clamped at 0, e.g. "150"
                        // with a threshold of 100 gives 50, and "080" with the same threshold
                        // gives 0.
                        height = Convert.ToInt32(line) - this.dancer_top_thresh;
                        this.dancer_height_val = height;
                        if (height < 0)
                        {
                            this.dancer_height_val = 0;
                        }
                        // The port that gave the reading is remembered as the dancer port. The
                        // early return means printer messages in the same chunk are not examined.
                        this.dancer_serial_port = f_serialPort;
                        return;
                    }
                }
                // Printer messages are examined only on ports other than the remembered dancer
                // port.
                if (f_serialPort != this.dancer_serial_port)
                {
                    // If both the stop and the start string occur in the chunk, the one occurring
                    // last decides. If neither occurs, both LastIndexOf values are -1 and both
                    // flags are false.
                    bool isPrinterStop = data.LastIndexOf(printer_stop_string) > data.LastIndexOf(printer_start_string);
                    bool isPrinterStart = data.LastIndexOf(printer_start_string) > data.LastIndexOf(printer_stop_string);
                    // Only one branch runs per call, so a chunk that changes printer_issues does
                    // not also touch the material-end counter.
                    if (data.Contains(printer_stop_string) && isPrinterStop)
                    {
                        this.printer_issues = true;
                    }
                    else if (data.Contains(printer_start_string) && isPrinterStart)
                    {
                        this.printer_issues = false;
                    }
                    else if (data.Contains(printer_material_end_string))
                    {
                        // Each chunk containing the material-end string adds one, however many
                        // times the string appears in it.
                        this.printer_material_end_count += 1;
                    }
                    else if (data.Contains(printer_count_reset_string))
                    {
                        this.printer_material_end_count = 0;
                    }
                    // Paper is reported missing when this chunk contains material_end_string or
                    // the printer counter has reached 10; otherwise the flag is cleared.
                    if (!data.Contains(material_end_string) && this.printer_material_end_count < 10)
                    {
                        this.paper_missing = false;
                    }
                    else
                    {
                        this.paper_missing = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors here are only written to the log; no message box is shown.
                logText = "CheckSerialData error (" + f_serialPort.PortName + "): " + e.GetType().ToString() + "\r\n" + e.Message;
                WriteLog(logText);
            }
        }


        #region ADVANCED SETTINGS

        public void CreateAdvancedSettings()
        {
            string fileContents;
            string[] tmpStringSplit;

            // One flag per expected setting, set when that key's text is found in the existing
            // file.
            bool settings_DATA_PATH = false;
            bool settings_REPORT_PATH = false;
            bool settings_DEVELOPER_MODE = false;
            bool settings_LED_LIGHT = false;
            bool settings_MARK_THRESHOLD_VALUE = false;
            bool settings_MARK_CLOSE = false;
            bool settings_CUT_DELAY = false;
            bool settings_SYNC_CUT_LENGTH = false;
            bool settings_CUT_ACCELERATION = false;
            bool settings_BARCODE_READ_RETRIES = false;
            bool settings_SAVE_BARCODE_ERROR_PREVIEW = false;
            bool settings_ENABLE_NEGATIVE_COORDINATES = false;

            // When the file does not exist, every flag stays false and all settings are written
            // with their defaults.
            if (File.Exists(path_AdvancedSettings))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(path_AdvancedSettings))
                    {
                        fileContents = sr.ReadToEnd();
                        // Entries are found by splitting the whole file on '_', which is why every
                        // line written below starts with an underscore. A key counts as present if
                        // its text appears anywhere in a piece, whatever its value.
                        tmpStringSplit = fileContents.Split('_');
                        foreach (string line in tmpStringSplit)
                        {
                            // The tests are else-if in this order, so each piece flags only the
                            // first key it contains.
                            if (line.Contains("DATA PATH"))
                            {
                                settings_DATA_PATH = true;
                            }
                            else if (line.Contains("REPORT PATH"))
                            {
                                settings_REPORT_PATH = true;
                            }
                            else if (line.Contains("DEVELOPER MODE"))
                            {
                                settings_DEVELOPER_MODE = true;
                            }
                            else if (line.Contains("LED LIGHT"))
                            {
                                settings_LED_LIGHT = true;
                            }
                            else if (line.Contains("MARK THRESHOLD VALUE"))
                            {
                                settings_MARK_THRESHOLD_VALUE = true;
                            }
                            else if (line.Contains("MARK CLOSE"))
                            {
                                settings_MARK_CLOSE = true;
                            }
                            else if (line.Contains("CUT DELAY"))
                            {
                                settings_CUT_DELAY = true;
                            }
                            else if (line.Contains("SYNC CUT LENGTH"))
                            {
                                settings_SYNC_CUT_LENGTH = true;
                            }
                            else if (line.Contains("CUT ACCELERATION"))
                            {
                                settings_CUT_ACCELERATION = true;
                            }
                            else if (line.Contains("BARCODE READ RETRIES"))
                            {
                                settings_BARCODE_READ_RETRIES = true;
                            }
                            else if (line.Contains("SAVE BARCODE ERROR PREVIEW"))
                            {
                                settings_SAVE_BARCODE_ERROR_PREVIEW = true;
                            }
                            else if (line.Contains("ENABLE NEGATIVE COORDINATES"))
                            {
                                settings_ENABLE_NEGATIVE_COORDINATES = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // After a read error, flags already set stay set and the missing keys are
                    // still appended below.
                    string logText = "COULD NOT READ THE ADVANCED SETTINGS: " + e.GetType().ToString() + "\r\n" + e.Message;
                    WriteLog(logText);
                    MessageBox.Show(logText);
                }


                // Nothing is written when all twelve keys are present.
                if (settings_DATA_PATH && settings_REPORT_PATH && settings_DEVELOPER_MODE && settings_LED_LIGHT && settings_MARK_THRESHOLD_VALUE && settings_MARK_CLOSE && settings_CUT_DELAY && settings_SYNC_CUT_LENGTH && settings_CUT_ACCELERATION && settings_BARCODE_READ_RETRIES && settings_SAVE_BARCODE_ERROR_PREVIEW && settings_ENABLE_NEGATIVE_COORDINATES)
                {
                    return;
                }
            }

            try
            {
                // The writer opens in append mode, so existing entries and their values are kept
                // and only missing keys are added at the end. The file is created if it does not
                // exist.
                using (StreamWriter sw_1 = new StreamWriter(path_AdvancedSettings, true))
                {

                    if (!settings_DATA_PATH)
                    {
                        // Spaces in the path are written as '%'.
                        string writeData = "_DATA PATH: " + path_HOME_DATA.Replace(" ", "%");
                        sw_1.WriteLine(writeData);
                    }

                    if (!settings_REPORT_PATH)
                    {
                        string writeData = "_REPORT PATH: " + path_HOME_REPORT.Replace(" ", "%");
                        sw_1.WriteLine(writeData);
                    }

                    if (!settings_DEVELOPER_MODE)
                    {
                        sw_1.WriteLine("_DEVELOPER MODE (ON/OFF): OFF");
                    }

                    if (!settings_LED_LIGHT)
                    {
                        sw_1.WriteLine("_LED LIGHT (1-9): 9");
                    }

                    if (!settings_MARK_THRESHOLD_VALUE)
                    {
                        sw_1.WriteLine("_MARK THRESHOLD VALUE: 4");
                    }

                    if (!settings_MARK_CLOSE)
                    {
                        sw_1.WriteLine("_MARK CLOSE (ON/OFF): ON");
                    }

                    if (!settings_CUT_DELAY)
                    {
                        sw_1.WriteLine("_CUT DELAY: 0");
                    }

                    if (!settings_SYNC_CUT_LENGTH)
                    {
                        sw_1.WriteLine("_SYNC CUT LENGTH (mm): 160");
                    }

                    if (!settings_CUT_ACCELERATION)
                    {
                        sw_1.WriteLine("_CUT ACCELERATION (1-3): 3");
                    }

                    if (!settings_BARCODE_READ_RETRIES)
                    {
                        // Unlike the fixed defaults, the retry count is taken from the current
                        // barcode_read_retries field.
                        sw_1.WriteLine("_BARCODE READ RETRIES: " + this.barcode_read_retries);
                    }

                    if (!settings_SAVE_BARCODE_ERROR_PREVIEW)
                    {
                        sw_1.WriteLine("_SAVE BARCODE ERROR PREVIEW (ON/OFF): OFF");
                    }

                    if (!settings_ENABLE_NEGATIVE_COORDINATES)
                    {
                        sw_1.WriteLine("_ENABLE NEGATIVE COORDINATES (ON/OFF): ON");
                    }
                }
            }
            catch (Exception e)
            {
                string logText = "COULD NOT SET THE ADVANCED SETTINGS: " + e.GetType().ToString() + "\r\n" + e.Message;
                WriteLog(logText);
                MessageBox.Show(logText);
            }
        }

        #endregion ADVANCED SETTINGS

        #region DONGLE FUNCTIONS

        public void UpdateDonglePorts()
        {
            // Passes the stored dongle serial number to GetDongleDevInst.
            GetDongleDevInst(this.DongleSN);
        }
        #endregion DONGLE FUNCTIONS

        public static DateTime GetTimeFromWeb()
        {
            // Tries a fixed list of three sites in order and uses the HTTP Date header of the
            // first one that answers.
            List<string> list = new List<string>();
            list.Add("https://www.google.com");
            list.Add("https://it.yahoo.com");
            list.Add("https://it-it.facebook.com");
            foreach (string url in list)
            {
                try
                {
                    HttpWebResponse response = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                    // The Date header follows the RFC 1123 layout in GMT. Parsing with the
                    // invariant culture reads the English day and month names regardless of the
                    // machine's locale.
                    DateTime dateTime = DateTime.ParseExact(response.Headers.GetValues("date")[0], "ddd, dd MMM yyyy HH:mm:ss 'GMT'", CultureInfo.InvariantCulture.DateTimeFormat);
                    // Two hours are added to the parsed GMT time before it is returned.
                    DateTime result = dateTime.AddHours(2.0);
                    return result;
                }
                catch (Exception)
                {
                }
            }
            // Reached only when every site failed, since any request or parse error just moves on
            // to the next site.
            throw new Exception("Could not contact servers, please connect to internet");
        }

        // ============================ INFO METHOD =============================== \\
        public void WriteLog(string f_LogText)
        {
            // Each entry is a header line with the current time in CURRENT_DATE_AND_HOUR_PATTERN,
            // then the text, then a separator line.
            try
            {
                DateTime dt;
                string path;
                string newLine;
                dt = DateTime.Now;
                newLine = "\r\n";
                f_LogText = "LOG CM " + dt.ToString(CURRENT_DATE_AND_HOUR_PATTERN) + newLine + f_LogText + newLine + "========================================================";
                dt = DateTime.Now;
                // The file name depends only on the current date, so each day gets its own file
                // under path_Log and writes on the same day append to it.
                path = path_Log + dt.ToString(CURRENT_DATE_PATTERN) + ".txt";
                using (StreamWriter sw1 = new StreamWriter(path, true))
                {
                    sw1.WriteLine(f_LogText);
                }
            }
            catch (Exception e)
            {
                // A failure to log is shown in a message box and not rethrown, so callers carry
                // on.
                MessageBox.Show("COULD NOT WRITE LOG: " + e.GetType().ToString() + "\r\n" + e.Message, "ERROR");
            }
        }

        public bool TryImportSecondaryFinishedJob(ClassPlotter f_plotter, string f_path_pdf)
        {
            // Only the primary plotter can take over a job the secondary plotter finished; for any
            // other plotter this returns false.
            if (f_plotter == this.primaryPlotter)
            {
                foreach (ClassPdfProc pdfProc in this.secondary_plotter_finished_jobs)
                {
                    // The first entry with the same PDF path moves to the plotter and leaves the
                    // list. Returning straight after Remove keeps the foreach from continuing over
                    // the changed list.
                    if (pdfProc.path_PDF == f_path_pdf)
                    {
                        f_plotter.PdfFile = pdfProc;
                        this.secondary_plotter_finished_jobs.Remove(pdfProc);
                        return true;
                    }
                }
            }
            return false;
        }

        public void AperturaPDF(ClassPlotter f_plotter, bool f_open_last_job, string f_path_pdf)
        {
            // Forwards to the four-argument overload with false as the last argument.
            AperturaPDF(f_plotter, f_open_last_job, f_path_pdf, false);
        }
        #region CARICAMENTO E SALVATAGGIO DEI SETTAGGI DI TAGLIO
        /// <summary>
        /// carica i settaggi di taglio del pdf corrente identificandolo in base al nome
        /// </summary>
        public void CaricaSettaggiTaglio(ClassPlotter f_plotter, bool carico_parametri_default_aggiornati)
        {
            int settaggioIndex;
            ClassPlotter displayedPlotter;
            // The displayed plotter is the single selected one; with none or several selected, the
            // secondary plotter is used.
            if (this.selected_plotters.Count == 1)
            {
                displayedPlotter = this.selected_plotters[0];
            }
            else
            {
                displayedPlotter = this.secondaryPlotter;
            }
            string distYValue;
            string distXValue;
            string speedValue;
            string forceValue;
            // The loaded document, its entry container and the selected node are kept in form
            // fields that SalvaSettaggiTaglio also sets.
            this.XmlSettaggiTaglio = new XmlDocument();
            string xmlPath;
            // With two plotters, each plotter has its own file named with its serial number;
            // otherwise one shared file is used. Load throws if the file is missing or malformed,
            // and nothing here catches it.
            if (this.double_plotters)
            {
                xmlPath = this.path_HOME_DATA + "SavedSettings " + f_plotter.SerialNumber + ".xml";
            }
            else
            {
                xmlPath = this.path_HOME_DATA + "SavedSettings.xml";
            }
            this.XmlSettaggiTaglio.Load(xmlPath);
            XmlNode last_child;
            // The document's last child is taken as the container of saved entries, and each
            // entry's last child holds the PDF name it belongs to.
            last_child = this.XmlSettaggiTaglio.LastChild;
            this.SettaggiTaglioData = last_child;
            this.SettaggioTrovato = false;
            foreach (XmlNode name in last_child.ChildNodes)
            {
                // The first entry whose name matches the PDF name without extension is selected.
                if (name.LastChild.InnerText == f_plotter.PdfFile.safe_name_no_extention)
                {
                    this.SettaggioTrovato = true;
                    this.nodo_selezionato = name;
                    break;
                }
            }
            // With no match, or when updated defaults are requested, the first entry is used as
            // the default settings.
            if ((!this.SettaggioTrovato) || carico_parametri_default_aggiornati)
            {
                this.nodo_selezionato = this.SettaggiTaglioData.FirstChild;
            }
            settaggioIndex = 0;
            // Slots 0 to 18 are loaded into controls; slot 19 holds the entry's name and is not
            // copied.
            do
            {
                bool isCheckBox = false;
                switch (settaggioIndex)
                {
                    // Slots 3, 4, 9, 10, 13, 17 and 18 are check boxes, set after the switch.
                    case 3:
                        isCheckBox = true;
                        break;
                    case 4:
                        isCheckBox = true;
                        break;
                    case 9:
                        isCheckBox = true;
                        break;
                    case 10:
                        isCheckBox = true;
                        break;
                    case 13:
                        isCheckBox = true;
                        break;
                    case 17:
                        isCheckBox = true;
                        break;
                    case 18:
                        isCheckBox = true;
                        break;
                    default:
                        if (settaggioIndex == 6)
                        {
                            this.cmbSettaggioTaglio = (ComboBox)f_plotter.ControlliSettaggiTaglio[6];
                            // Slot 6 is a combo box, and its stored text must parse to an index
                            // valid for its item list.
                            this.cmbSettaggioTaglio.SelectedIndex = Convert.ToInt32(this.nodo_selezionato.ChildNodes[6].InnerText);
                        }
                        else
                        {
                            if (this.double_plotters)
                            {
                                Control currentControl;
                                currentControl = f_plotter.ControlliSettaggiTaglio[settaggioIndex];
                                // With two plotters, force, speed and the X and Y distances are
                                // stored first in the plotter's string fields, so a plotter that
                                // is not displayed still keeps its values.
                                if (currentControl == f_plotter.tb_force)
                                {
                                    forceValue = this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText;
                                    f_plotter.Force_String = forceValue;
                                    if (f_plotter != displayedPlotter)
                                    {
                                        // This break leaves the switch, not the loop. The text box
                                        // is left alone for a hidden plotter, and since isCheckBox
                                        // is false the loop goes on to the next slot.
                                        break;
                                    }
                                    f_plotter.ControlliSettaggiTaglio[settaggioIndex].Text = forceValue;
                                }
                                else if (currentControl == f_plotter.tb_speed)
                                {
                                    speedValue = this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText;
                                    f_plotter.Speed_String = speedValue;
                                    if (f_plotter != displayedPlotter)
                                    {
                                        break;
                                    }
                                    f_plotter.ControlliSettaggiTaglio[settaggioIndex].Text = speedValue;
                                }
                                else if (currentControl == f_plotter.tb_dist_x)
                                {
                                    distXValue = this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText;
                                    f_plotter.DistX_String = distXValue;
                                    if (f_plotter != displayedPlotter)
                                    {
                                        break;
                                    }
                                    f_plotter.ControlliSettaggiTaglio[settaggioIndex].Text = distXValue;
                                }
                                else if (currentControl == f_plotter.tb_dist_y)
                                {
                                    distYValue = this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText;
                                    f_plotter.DistY_String = distYValue;
                                    if (f_plotter != displayedPlotter)
                                    {
                                        break;
                                    }
                                    f_plotter.ControlliSettaggiTaglio[settaggioIndex].Text = distYValue;
                                }
                                else
                                {
                                    // Other controls take the stored text directly.
                                    f_plotter.ControlliSettaggiTaglio[settaggioIndex].Text = this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText;
                                }
                            }
                            else
                            {
                                f_plotter.ControlliSettaggiTaglio[settaggioIndex].Text = this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText;
                            }
                        }
                        break;
                }
                if (isCheckBox)
                {
                    this.cbSettaggioTaglio = (CheckBox)f_plotter.ControlliSettaggiTaglio[settaggioIndex];
                    // Only the exact text "1" checks the box; anything else, including an empty
                    // value, unchecks it.
                    if (this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText == "1")
                    {
                        this.cbSettaggioTaglio.Checked = true;
                    }
                    else
                    {
                        this.cbSettaggioTaglio.Checked = false;
                    }
                }
                settaggioIndex++;
            }
            while (settaggioIndex < 19);
        }
        /// <summary>
        /// salva i settaggi di taglio del pdf corrente identificandolo in base al nome
        /// </summary>
        public void SalvaSettaggiTaglio(ClassPlotter f_plotter)
        {
            int settaggioIndex;
            XmlNode last_child;
            Control currentControl;
            int childIndex;
            XmlNode newNode;
            string xmlPath;
            if (this.double_plotters)
            {
                // Picks the same per-plotter or shared file as CaricaSettaggiTaglio, so saved
                // entries are found again on load.
                xmlPath = this.path_HOME_DATA + "SavedSettings " + f_plotter.SerialNumber + ".xml";
            }
            else
            {
                xmlPath = this.path_HOME_DATA + "SavedSettings.xml";
            }
            this.XmlSettaggiTaglio = new XmlDocument();
            // XmlSettaggiTaglio is replaced by a freshly loaded document before the entry is
            // edited.
            this.XmlSettaggiTaglio.Load(xmlPath);
            last_child = this.XmlSettaggiTaglio.LastChild;
            this.SettaggiTaglioData = last_child;
            this.SovrascriviSettaggiTaglio = false;
            // An existing entry for this PDF name is overwritten in place; otherwise a new one is
            // appended.
            foreach (XmlNode name in last_child.ChildNodes)
            {
                if (name.LastChild.InnerText == f_plotter.PdfFile.safe_name_no_extention)
                {
                    this.SovrascriviSettaggiTaglio = true;
                    this.nodo_selezionato = name;
                    break;
                }
            }
            if (!this.SovrascriviSettaggiTaglio)
            {
                // A new entry is an element named Name with 20 empty children. Slots 0 to 18 are
                // named after the matching controls, so ControlliSettaggiTaglio needs at least 19
                // of them. Slot 19 is named Name and holds the PDF name, which the LastChild
                // lookup matches on the next load or save.
                newNode = XmlSettaggiTaglio.CreateNode("element", "Name", "");
                this.nodo_selezionato = newNode;
                this.SettaggiTaglioData.AppendChild(newNode);
                childIndex = 0;
                do
                {
                    if (childIndex == 19)
                    {
                        this.nodo_selezionato_settaggio = this.XmlSettaggiTaglio.CreateElement("Name");
                    }
                    else
                    {
                        this.nodo_selezionato_settaggio = this.XmlSettaggiTaglio.CreateElement(f_plotter.ControlliSettaggiTaglio[childIndex].Name);
                    }
                    this.nodo_selezionato.AppendChild(this.nodo_selezionato_settaggio);
                    childIndex += 1;
                }
                while (childIndex < 20);
            }
            // Slots 0 to 19 are written, one more than the load loop reads.
            settaggioIndex = 0;
            do
            {
                bool isCheckBox = false;
                switch (settaggioIndex)
                {
                    case 3:
                        isCheckBox = true;
                        break;
                    case 4:
                        isCheckBox = true;
                        break;
                    case 9:
                        isCheckBox = true;
                        break;
                    case 10:
                        isCheckBox = true;
                        break;
                    case 13:
                        isCheckBox = true;
                        break;
                    case 17:
                        isCheckBox = true;
                        break;
                    case 18:
                        isCheckBox = true;
                        break;
                    default:
                        if (settaggioIndex == 6)
                        {
                            this.cmbSettaggioTaglio = (ComboBox)f_plotter.ControlliSettaggiTaglio[6];
                            // The combo box is stored as its selected index, e.g. the third item
                            // is saved as "2".
                            this.nodo_selezionato.ChildNodes[6].InnerText = Convert.ToString(this.cmbSettaggioTaglio.SelectedIndex);
                        }
                        else if (settaggioIndex == 19)
                        {
                            // Slot 19 stores the PDF name that identifies this entry.
                            this.nodo_selezionato.ChildNodes[19].InnerText = f_plotter.PdfFile.safe_name_no_extention;
                        }
                        else if (this.double_plotters)
                        {
                            // With two plotters, force, speed and the distances are saved from the
                            // plotter's string fields rather than from text box contents,
                            // mirroring the load, so a plotter not on screen saves its own values.
                            currentControl = f_plotter.ControlliSettaggiTaglio[settaggioIndex];
                            if (currentControl == f_plotter.tb_force)
                            {
                                this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText = f_plotter.Force_String;
                            }
                            else if (currentControl == f_plotter.tb_speed)
                            {
                                this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText = f_plotter.Speed_String;
                            }
                            else if (currentControl == f_plotter.tb_dist_x)
                            {
                                this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText = f_plotter.DistX_String;
                            }
                            else if (currentControl == f_plotter.tb_dist_y)
                            {
                                this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText = f_plotter.DistY_String;
                            }
                            else
                            {
                                this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText = currentControl.Text;
                            }
                        }
                        else
                        {
                            this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText = f_plotter.ControlliSettaggiTaglio[settaggioIndex].Text;
                        }
                        break;
                }
                if (isCheckBox)
                {
                    this.cbSettaggioTaglio = (CheckBox)f_plotter.ControlliSettaggiTaglio[settaggioIndex];
                    // Checked is written as "1" and unchecked as "0", which the load reads back.
                    if (this.cbSettaggioTaglio.Checked)
                    {
                        this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText = "1";
                    }
                    else
                    {
                        this.nodo_selezionato.ChildNodes[settaggioIndex].InnerText = "0";
                    }
                }
                settaggioIndex++;
            }
            while (settaggioIndex < 20);
            // Save rewrites the whole document to the same path.
            this.XmlSettaggiTaglio.Save(xmlPath);
        }
        #endregion
    }
}
