/*
 * Runs a polling TCP server inside a WinForms window that keeps a queue of cutting jobs, each with
 * a list of files, and exchanges that queue with clients as '!'-terminated ASCII text.
 * FormServer_Load reads the settings file, binds the listening socket, starts the queue
 * application, reloads the saved queue from the jobs queue file and starts bwServer. Each DoWork
 * run is one round: it accepts at most one new connection, reads and dispatches every client's
 * commands, recomputes job states, reports and drops completed jobs, and rewrites the queue file.
 * RunWorkerCompleted then starts the next round. JobsQueueList and clientSocketList carry state
 * between rounds, while text box and log writes are posted to the UI thread through BeginInvoke.
 * Jobs travel as 'N:code,STJ:status,C:customer,TS:start;' followed by one 'F:...;' part per file,
 * and ReturnJobsQueueList and ReturnJobsQueueString convert between that text and
 * ClassJob/JobFileData objects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Globalization;

namespace TaurusServer
{
    public partial class FormServer : Form
    {
        /// <summary>
        /// Listening socket, bound and made non-blocking in FormServer_Load. In non-blocking mode
        /// Accept throws when no connection is pending, so each worker round either takes one
        /// waiting client or logs that exception and carries on.
        /// </summary>
        public Socket serverSocket;
        /// <summary>
        /// Accepted client sockets, read in list order each round. A socket's index here is the
        /// number logged as "Socket" + z, so the numbers shift when earlier sockets are removed.
        /// </summary>
        public List<Socket> clientSocketList;
        /// <summary>
        /// Set by FormServer_FormClosing; while it is true the worker no longer relaunches the
        /// queue application.
        /// </summary>
        private bool sto_chiudendo_server;
        /// <summary>
        /// Encodes every outgoing reply and decodes every received buffer. ASCIIEncoding turns
        /// characters outside 0-127 into '?', so job, customer and file names travel as plain ASCII
        /// only.
        /// </summary>
        public System.Text.ASCIIEncoding ascii_enc;
        /// <summary>
        /// Bytes of the last status reply. It starts as the offline message in FormServer_Load and
        /// is rebuilt on each GET_STATUS request.
        /// </summary>
        public byte[] statusBuffer;

        /// <summary>
        /// Taken from the settings file. When false, AggiornaTextBoxProcessor posts nothing, so the
        /// three text boxes stay as they are.
        /// </summary>
        public bool FormServerVisible;
        /// <summary>
        /// Settings value: either an address to parse, or 'auto' or empty to use the host's first
        /// resolved address.
        /// </summary>
        public string server_ip;
        /// <summary>
        /// Settings value. It stays 0 if the settings file lacks it, and Bind then lets the system
        /// choose a free port.
        /// </summary>
        public int server_port;
        /// <summary>
        /// Settings value that gates LogErrorProcessor; with it off, no error reaches the log file.
        /// </summary>
        public bool enable_log;
        /// <summary>
        /// Set by a QUEUE WINDOW command. While it is non-null, each round sends it READ JOBS after
        /// the jobs file is rewritten, and CHANGE LANGUAGE requests are forwarded to it.
        /// </summary>
        public Socket queueSocket;                        // The application that should receive the status communication
        /// <summary>
        /// Handle of the launched queue application. StartupQueueForm keeps it so that it starts
        /// the application again only when none was started or the last one has exited.
        /// </summary>
        private System.Diagnostics.Process queueProcess;

        public bool startup_queue_window;
        /// <summary>
        /// The value 'HTTP' switches clients to one-shot mode. Replies are suppressed, APPEND and
        /// REMOVE text is trimmed and deduplicated by ProcessHttpString, and those clients are
        /// closed at the end of the round. Any other value keeps persistent connections that get
        /// replies.
        /// </summary>
        public string communication_protocol;

        /// <summary>
        /// Date formats for the log file name and for timestamps. FormServer_Load replaces these
        /// defaults with the culture's short date pattern, using '-' separators.
        /// </summary>
        public string CURRENT_DATE_PATTERN, CURRENT_DATE_AND_HOUR_PATTERN;

        /// <summary>
        /// Last HTTP command body that was acted on. ProcessHttpString drops a command equal to it,
        /// and a REMOVE with no misses sets it as well.
        /// </summary>
        public string comando_precedente_inviato;

        /// <summary>
        /// Folder of the running executable, with a trailing backslash; FormServer_Load builds the
        /// other paths from it.
        /// </summary>
        public string homePath;
        public string dataPath;
        /// <summary>
        /// Folder for the dated server log files.
        /// </summary>
        public string reportPath;
        public string pathServerSettings;
        /// <summary>
        /// Queue application executable. Its backslashes are turned into forward slashes before
        /// Process.Start.
        /// </summary>
        public string pathVirgoQueue;
        /// <summary>
        /// Text file holding the queue as '!'-terminated job blocks. SendJobsToQueueForm rewrites
        /// it and FormServer_Load reads it back at startup.
        /// </summary>
        public string pathJobsQueue;
        public string pathLogError;
        /// <summary>
        /// Target for the completed-job report, taken from the END JOB LOG PATH setting. Reports
        /// are appended to it and the file is not overwritten.
        /// </summary>
        public string pathJobCompleted;

        // COMMANDS
        public string GET_STATUS_String;
        /// <summary>
        /// These command tokens are filled in by FormServer_Load before the worker starts. They
        /// must not be empty while clients are read: string.Contains("") is true, so every segment
        /// would match the first test.
        /// </summary>
        public string CHECK_String;
        public string QUEUE_WINDOW_String;
        public string JOB_REPORT_String;
        /// <summary>
        /// APPEND: and REMOVE: include the colon, so the bare words appearing elsewhere in a
        /// segment do not trigger them.
        /// </summary>
        public string APPEND_String;
        public string REMOVE_String;
        public string READ_JOBS_String;
        public string CHANGE_LANGUAGE_String;
        // END COMMANDS

        public JobFileData objJobFileData;
        /// <summary>
        /// The live queue: each job with its ordered files. The worker reads and changes it every
        /// round, and SendJobCompletedReport removes completed jobs from it after reporting them.
        /// </summary>
        public List<ClassJob> JobsQueueList;

        /// <summary>
        /// Gives the fields placeholder values: empty paths and command tokens, default date
        /// patterns and settings switched off. The real paths, tokens and settings are assigned in
        /// FormServer_Load, which runs before the worker starts.
        /// </summary>
        public FormServer()
        {
            InitializeComponent();

            //Init variables
            clientSocketList = new List<Socket>();

            ascii_enc = new System.Text.ASCIIEncoding();

            FormServerVisible = false;

            server_ip = "";
            server_port = 0;
            enable_log = false;

            queueSocket = null;

            startup_queue_window = false;

            communication_protocol = "";

            // Fallback patterns, used until FormServer_Load replaces them with the culture's own.
            CURRENT_DATE_PATTERN = "dd-MM-yyyy";
            CURRENT_DATE_AND_HOUR_PATTERN = "dd-MM-yyyy H:mm";

            comando_precedente_inviato = "";

            homePath = "";
            dataPath = "";
            reportPath = "";
            pathServerSettings = "";
            pathVirgoQueue = "";
            pathJobsQueue = "";
            pathLogError = "";
            pathJobCompleted = "";

            // COMMANDS
            GET_STATUS_String = "";
            CHECK_String = "";
            QUEUE_WINDOW_String = "";
            JOB_REPORT_String = "";
            APPEND_String = "";
            REMOVE_String = "";
            READ_JOBS_String = "";
            CHANGE_LANGUAGE_String = "";
            // END COMMANDS

            objJobFileData = new JobFileData();
            // Starts empty; FormServer_Load refills it from the jobs queue file when that file has
            // content.
            JobsQueueList = new List<ClassJob>();

            sto_chiudendo_server = false;
        }

        /// <summary>
        /// Parses job blocks into a new list. Each array element is one job, split on ';' into a
        /// header 'N:code,STJ:status,C:customer,TS:start' followed by file parts
        /// 'F:name,ST:...,M:...,CT:...,LD:...,LTD:...,TL:...,TE:...,MS:...,FS:...'. Blocks with the
        /// same code are merged, and job states are recomputed by SetJobsStatus. Row then numbers
        /// every file across the list starting from 0, and jobs without any file part are dropped.
        /// </summary>
        public List<ClassJob> ReturnJobsQueueList(string[] JobsQueueArray)
        {
            List<ClassJob> NewJobsQueueList = new List<ClassJob>();

            for (int i = 0; i < JobsQueueArray.Length; i++)
            {
                // Empty elements come from splitting text that ends with '!', which is how the
                // jobs file and received commands end.
                if (JobsQueueArray[i].Length > 0)
                {
                    char[] separator_1 = { ';' };
                    string[] valuesArray_1 = JobsQueueArray[i].Split(separator_1);

                    if (valuesArray_1.Length > 0)
                    {
                        char[] separator_2 = { ',' };
                        string[] valuesArray_2 = valuesArray_1[0].Split(separator_2);

                        ClassJob myClassJobTemp = new ClassJob();

                        // Fields are matched with Contains rather than by position, so they may
                        // come in any order, and tags such as FD: and FTD: are ignored. Replace
                        // then removes the tag to leave the value. A header without N: keeps the
                        // empty default code.
                        for (int j = 0; j < valuesArray_2.Length; j++)
                        {
                            string temp_val_2 = valuesArray_2[j];

                            if (temp_val_2.Length > 0)
                            {
                                if (temp_val_2.Contains("N:"))
                                {
                                    myClassJobTemp.Code = temp_val_2.Replace("N:", null);
                                }
                                else if (temp_val_2.Contains("STJ:"))
                                {
                                    myClassJobTemp.Status = temp_val_2.Replace("STJ:", null);
                                }
                                else if (temp_val_2.Contains("C:"))
                                {
                                    myClassJobTemp.Customer = temp_val_2.Replace("C:", null);
                                }
                                else if (temp_val_2.Contains("TS:"))
                                {
                                    myClassJobTemp.JobStartAt = temp_val_2.Replace("TS:", null);
                                }
                            }
                        }

                        int file_order = 0;

                        for (int j = 1; j < valuesArray_1.Length; j++)
                        {
                            if (valuesArray_1[j].Length > 0)
                            {
                                char[] separator_3 = { ',' };
                                string[] valuesArray_3 = valuesArray_1[j].Split(separator_3);

                                // Each field starts from the defaults held by the shared
                                // objJobFileData (status 'not cutting', counters '0', names
                                // empty), so a file part may give only some tags. For example,
                                // 'F:a,M:vinyl,LTD:2' keeps LD at '0' and the status at 'not
                                // cutting'.
                                string temp_file = objJobFileData.File;
                                string temp_status = objJobFileData.Status;
                                string temp_material = objJobFileData.Material;
                                string temp_cut_tests_done = objJobFileData.CutTestsDone;
                                string temp_layouts_done = objJobFileData.LayoutsDone;
                                string temp_layouts_to_do = objJobFileData.LayoutsToDo;
                                string temp_tot_labels = objJobFileData.TotLabels;
                                string temp_time_elapsed = objJobFileData.TimeElapsed;
                                string temp_material_speed = objJobFileData.MaterialSpeed;
                                string temp_file_start_at = objJobFileData.FileStartAt;

                                for (int k = 0; k < valuesArray_3.Length; k++)
                                {
                                    string temp_val_3 = valuesArray_3[k];

                                    if (temp_val_3.Length > 0)
                                    {
                                        if (temp_val_3.Contains("F:"))
                                        {
                                            temp_file = temp_val_3.Replace("F:", null);
                                        }
                                        else if (temp_val_3.Contains("ST:"))
                                        {
                                            temp_status = temp_val_3.Replace("ST:", null);
                                        }
                                        else if (temp_val_3.Contains("M:"))
                                        {
                                            temp_material = temp_val_3.Replace("M:", null);
                                        }
                                        else if (temp_val_3.Contains("CT:"))
                                        {
                                            temp_cut_tests_done = temp_val_3.Replace("CT:", null);
                                        }
                                        else if (temp_val_3.Contains("LD:"))
                                        {
                                            temp_layouts_done = temp_val_3.Replace("LD:", null);
                                        }
                                        else if (temp_val_3.Contains("LTD:"))
                                        {
                                            temp_layouts_to_do = temp_val_3.Replace("LTD:", null);
                                        }
                                        else if (temp_val_3.Contains("TL:"))
                                        {
                                            temp_tot_labels = temp_val_3.Replace("TL:", null);
                                        }
                                        else if (temp_val_3.Contains("TE:"))
                                        {
                                            temp_time_elapsed = temp_val_3.Replace("TE:", null);
                                        }
                                        else if (temp_val_3.Contains("MS:"))
                                        {
                                            temp_material_speed = temp_val_3.Replace("MS:", null);
                                        }
                                        else if (temp_val_3.Contains("FS:"))
                                        {
                                            temp_file_start_at = temp_val_3.Replace("FS:", null);
                                        }

                                    }
                                }

                                // Files are numbered 1, 2, 3 in the order their parts appear
                                // within this block.
                                file_order++;

                                myClassJobTemp.Files.Add(objJobFileData.GetJobFileData(file_order, temp_file, temp_status, temp_material, temp_cut_tests_done, temp_layouts_done, temp_layouts_to_do, temp_tot_labels, temp_time_elapsed, temp_material_speed, temp_file_start_at));
                            }
                        }

                        // A block that yields no file parts produces no job.
                        if (myClassJobTemp.Files.Count > 0)
                        {
                            bool jobTrovato = false;

                            // A repeated code does not create a second job. Its files are added to
                            // the first job, with Order shifted past the files already there.
                            // Example: if J1 already holds 2 files, a later J1 block with files
                            // ordered 1 and 2 adds them as 3 and 4.
                            foreach (ClassJob myClassJob in NewJobsQueueList)
                            {
                                if (myClassJobTemp.Code == myClassJob.Code)
                                {
                                    int filesBefore = myClassJob.Files.Count;

                                    foreach (JobFileData myJobFileData in myClassJobTemp.Files)
                                    {
                                        myJobFileData.Order = filesBefore + myJobFileData.Order;

                                        myClassJob.Files.Add(myJobFileData);
                                    }

                                    jobTrovato = true;

                                    break;
                                }
                            }

                            if (!jobTrovato)
                            {
                                NewJobsQueueList.Add(myClassJobTemp);
                            }
                        }
                    }
                }
            }

            // States are recomputed here, so a list rebuilt from text already has completed files
            // marked and job states and counts set.
            SetJobsStatus(NewJobsQueueList);

            // Row is a running index over all files of all jobs, in list order, starting at 0.
            int row_init = 0;

            foreach (ClassJob myClassJob in NewJobsQueueList)
            {
                foreach (JobFileData myJobFileData in myClassJob.Files)
                {
                    myJobFileData.Row = row_init;

                    row_init++;
                }
            }

            return NewJobsQueueList;
        }

        /// <summary>
        /// Recomputes each job's completed-file count, state and start time from its files. A file
        /// that is neither 'cutting' nor 'completed' is marked completed once its numeric
        /// LayoutsDone reaches LayoutsToDo; a LayoutsToDo containing 'u' never completes this way.
        /// A job whose completed count reaches its file count becomes 'completed', which
        /// SendJobCompletedReport picks up. Otherwise the job takes 'cutting' or 'paused' from its
        /// files, or 'not cutting' if neither is found.
        /// </summary>
        public void SetJobsStatus(List<ClassJob> InputList)
        {
            foreach (ClassJob myClassJob in InputList)
            {
                int myFileStartAtNumber = 0;
                string myFileStartAt = "";
                int fileCompleted = 0;
                string jobStatus = "";
                
                foreach (JobFileData myJobFileData in myClassJob.Files)
                {
                    // COMPLETED FILE CHECK
                    try
                    {
                        // A file being cut is not auto-completed, even if its counters already
                        // match.
                        if (myJobFileData.Status != "cutting")
                        {
                            if (myJobFileData.Status == "completed")
                            {
                                fileCompleted = fileCompleted + 1;
                            }
                            else
                            {
                                // Example: LD '3' with LTD '3' gives 3 >= 3, so the file is
                                // counted and marked completed, while LD '2' with LTD 'u' is
                                // skipped. A counter that is not an integer makes Convert.ToInt32
                                // throw; the catch logs it and that file stays uncounted.
                                if (!myJobFileData.LayoutsToDo.Contains("u"))
                                {
                                    int layouts_done = 0;
                                    layouts_done = Convert.ToInt32(myJobFileData.LayoutsDone);

                                    int layouts_to_do = 0;
                                    layouts_to_do = Convert.ToInt32(myJobFileData.LayoutsToDo);

                                    if (layouts_done >= layouts_to_do)
                                    {
                                        fileCompleted = fileCompleted + 1;

                                        myJobFileData.Status = "completed";
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        string log_error = "COULD NOT CHECK IF THE FILE WAS COMPLETED (" + myJobFileData.File + ")" + "\r\n" + exc.GetType() + "\r\n" + exc.Message;
                        LogErrorProcessor(log_error);
                        AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                    }
                    
                    // SET JOB STATUS
                    if ((myJobFileData.Status == "cutting") || (myJobFileData.Status == "paused"))
                    {
                        // When several files are cutting or paused, the last one in file order
                        // sets the job's state.
                        jobStatus = myJobFileData.Status;
                    }

                    // CALCULATE JOB FILE START AT
                    if (myJobFileData.FileStartAt.Length > 0)
                    {
                        myFileStartAt = myJobFileData.FileStartAt;

                        myFileStartAtNumber = myFileStartAtNumber + 1;
                    }
                }

                // Only a single started file sets the job start. With exactly one FileStartAt
                // present, its value becomes JobStartAt; with two or more, the previous JobStartAt
                // is kept.
                if (myFileStartAtNumber == 1)
                {
                    myClassJob.JobStartAt = myFileStartAt;
                }

                myClassJob.NumberOfFilesCompleted = fileCompleted;

                // A job with no files also passes, since 0 >= 0.
                if (myClassJob.NumberOfFilesCompleted >= myClassJob.Files.Count)
                {
                    myClassJob.Status = "completed";

                    AggiornaTextBoxProcessor("Job " + myClassJob.Code + " completed", tbTaurusStatus);
                }
                else
                {
                    if (jobStatus.Length > 0)
                    {
                        myClassJob.Status = jobStatus;
                    }
                    else
                    {
                        myClassJob.Status = "not cutting";
                    }
                }
            }
        }

        /// <summary>
        /// Returns the current culture's short date pattern with '/' changed to '-', so the result
        /// can be used in a file name; for example 'M/d/yyyy' becomes 'M-d-yyyy'. On any exception
        /// the fixed 'dd-MM-yyyy' is used instead.
        /// </summary>
        public string GetDatePattern()
        {
            string return_val = "";

            try
            {
                return_val = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

                return_val = return_val.Replace("/", "-");
            }
            catch (Exception exc)
            {
                return_val = "dd-MM-yyyy";

                string log_error = "COULD NOT GET DATE PATTERN: " + exc.GetType() + "\r\n" + exc.Message;

                AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
            }

            return return_val;
        }
        
        /// <summary>
        /// Takes every job whose state is 'completed' out of JobsQueueList. Unless the protocol is
        /// HTTP, it sends each such job's encoded block, with the finish time added, to every
        /// connected client. It also appends a readable report to pathJobCompleted. It reads only
        /// Status, so SetJobsStatus must run first, as it does in the worker round.
        /// </summary>
        public void SendJobCompletedReport()
        {
            List<ClassJob> deleteJobsList = new List<ClassJob>();

            DateTime currentTime = DateTime.Now;

            // One finish time is stamped on every job reported in this call.
            string time_completed = currentTime.ToString(CURRENT_DATE_AND_HOUR_PATTERN);

            string sendString = "";

            String nl_reportString = "";

            String whole_reportString = "";

            foreach (ClassJob myClassJob in JobsQueueList)
            {
                if (myClassJob.Status == "completed")
                {
                    // The wire form matches ReturnJobsQueueString with the extra status info. It
                    // adds TF: for the finish time and ends each job with '!' instead of the
                    // block-end marker, for example
                    // 'N:J1,STJ:completed,FD:2,FTD:2,C:cust1,TS:...,TF:...;' followed by the file
                    // parts.
                    sendString = sendString + "N:" + myClassJob.Code + "," + "STJ:" + myClassJob.Status + "," + "FD:" + myClassJob.NumberOfFilesCompleted + "," + "FTD:" + myClassJob.Files.Count + "," + "C:" + myClassJob.Customer + "," + "TS:" + myClassJob.JobStartAt + "," + "TF:" + time_completed + ";";
                    
                    nl_reportString = "JOB CODE:" + myClassJob.Code + "\r\n" + "STATUS:" + myClassJob.Status + ", " + "FILES DONE:" + myClassJob.NumberOfFilesCompleted + ", " + "FILES TO DO:" + myClassJob.Files.Count + ", " + "CUSTOMER:" + myClassJob.Customer + ", " + "JOB START:" + myClassJob.JobStartAt + ", " + "JOB FINISH:" + time_completed + "\r\n";

                    foreach (JobFileData myJobFileData in myClassJob.Files)
                    {
                        sendString = sendString + "F:" + myJobFileData.File + "," + "ST:" + myJobFileData.Status + "," + "M:" + myJobFileData.Material + "," + "CT:" + myJobFileData.CutTestsDone + "," + "LD:" + myJobFileData.LayoutsDone + "," + "LTD:" + myJobFileData.LayoutsToDo + "," + "TL:" + myJobFileData.TotLabels + "," + "TE:" + myJobFileData.TimeElapsed + "," + "MS:" + myJobFileData.MaterialSpeed + "," + "FS:" + myJobFileData.FileStartAt + ";";    
                        
                        nl_reportString = nl_reportString + "FILE:" + myJobFileData.File + ", " + "STATUS:" + myJobFileData.Status + ", " + "MATERIAL:" + myJobFileData.Material + ", " + "CUT TESTS:" + myJobFileData.CutTestsDone + ", " + "LAYOUTS DONE:" + myJobFileData.LayoutsDone + ", " + "LAYOUTS TO DO:" + myJobFileData.LayoutsToDo + ", " + "TOT LABELS:" + myJobFileData.TotLabels + ", " + "TIME ELAPSED:" + myJobFileData.TimeElapsed + ", " + "MATERIAL SPEED:" + myJobFileData.MaterialSpeed + ", " + "FILE START:" + myJobFileData.FileStartAt + "\r\n";
                    }
                    
                    sendString = sendString + "!";

                    nl_reportString = nl_reportString + "\r\n";

                    whole_reportString = whole_reportString + nl_reportString;

                    // Removal is deferred until after the loop, because removing from
                    // JobsQueueList while enumerating it would make the enumerator throw.
                    deleteJobsList.Add(myClassJob);
                }
            }

            foreach (ClassJob myClassJob in deleteJobsList)
            {
                JobsQueueList.Remove(myClassJob);
            }

            if ((sendString.Length > 0) && (communication_protocol != "HTTP"))
            {
                int z = 0;

                // Every connected client gets the report, not only the one that sent the job. z
                // counts all sockets, connected or not, matching the numbering used in DoWork.
                foreach (Socket clientSocket in clientSocketList)
                {
                    if (clientSocket.Connected)
                    {
                        try
                        {
                            clientSocket.Send(ascii_enc.GetBytes(sendString));

                            AggiornaTextBoxProcessor("Socket" + z + " job completed string sent", tbServerStatus);
                        }
                        catch (Exception exc)
                        {
                            string log_error = "\r\nSOCKET" + z + " JOB COMPLETED STRING COULD NOT BE SENT: " + exc.GetType() + "\r\n" + exc.Message;

                            LogErrorProcessor(log_error);

                            AggiornaTextBoxProcessor(log_error, tbServerStatus);
                        }
                    }

                    z = z + 1;
                }
            }

            // Saves which jobs are done
            if (whole_reportString.Length > 0)
            {
                bool fileError = false;
                string dirError = "";

                // Makes up to three attempts 1.5 seconds apart, blocking the worker round
                // meanwhile, for when the file is held by another process; only the last error is
                // logged. An empty or invalid path, as when the setting is missing, fails every
                // attempt.
                for (int fileAttemps = 0; fileAttemps<3; fileAttemps++)
                {
                    try
                    {
                        StreamWriter streamWriter = new StreamWriter(pathJobCompleted, append: true);
                        
                        streamWriter.Write(whole_reportString);
                        
                        streamWriter.Close();

                        fileError = false;

                        break;
                    }
                    catch (Exception exc)
                    {
                        fileError = true;
                        dirError = "Updating jobs queue file error: " + exc.GetType() + "\r\n" + exc.Message;
                    }

                    if (fileError)
                    {
                        System.Threading.Thread.Sleep(1500);
                    }
                    else
                    {
                        fileError = false;

                        break;
                    }
                }

                if (fileError)
                {
                    LogErrorProcessor(dirError);

                    AggiornaTextBoxProcessor(dirError, tbServerStatus);
                }
            }
        }

        /// <summary>
        /// Encodes jobs in the text form that ReturnJobsQueueList parses. With
        /// additional_get_status_info, FD: (completed files) and FTD: (file count) are added to
        /// each header and each job ends with U+0017, as in GET_STATUS replies. Without it, each
        /// job ends with '!', which is the form written to the jobs file. Example without extra
        /// info: job J1 with one file a gives 'N:J1,STJ:not cutting,C:cust1,TS:;F:a,ST:not
        /// cutting,M:...,FS:;!'.
        /// </summary>
        public string ReturnJobsQueueString(List<ClassJob> InputJobsList, bool additional_get_status_info)
        {
            string sendString = "";

            foreach (ClassJob myClassJob in InputJobsList)
            {
                sendString = sendString + "N:" + myClassJob.Code + "," + "STJ:" + myClassJob.Status;

                if (additional_get_status_info)
                {
                    sendString = sendString + "," + "FD:" + myClassJob.NumberOfFilesCompleted + "," + "FTD:" + myClassJob.Files.Count;
                }

                sendString = sendString + "," + "C:" + myClassJob.Customer + "," + "TS:" + myClassJob.JobStartAt + ";";

                foreach (JobFileData myJobFileData in myClassJob.Files)
                {
                    sendString = sendString + "F:" + myJobFileData.File + "," + "ST:" + myJobFileData.Status + "," + "M:" + myJobFileData.Material + "," + "CT:" + myJobFileData.CutTestsDone + "," + "LD:" + myJobFileData.LayoutsDone + "," + "LTD:" + myJobFileData.LayoutsToDo + "," + "TL:" + myJobFileData.TotLabels + "," + "TE:" + myJobFileData.TimeElapsed + "," + "MS:" + myJobFileData.MaterialSpeed + "," + "FS:" + myJobFileData.FileStartAt + ";";
                }

                if (additional_get_status_info)
                {
                    sendString = sendString + "\u0017";                         // EOF - Transmission block end
                }
                else
                {
                    sendString = sendString + "!";
                }
            }

            return sendString;
        }

        /// <summary>
        /// Launches the queue application unless the tracked process is still running, so calling
        /// it every round restarts the application after it exits. A launch failure is logged and
        /// tried again on the next call.
        /// </summary>
        public void StartupQueueForm()
        {
            try
            {
                if (queueProcess == null || queueProcess.HasExited)
                {
                    queueProcess = System.Diagnostics.Process.Start(pathVirgoQueue);
                }
            }
            catch (Exception exc)
            {
                string log_error = "COULD NOT RUN QUEUE APPLICATION AT STARTUP: " + exc.GetType() + "\r\n" + exc.Message;

                LogErrorProcessor(log_error);

                AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
            }
        }

        /// <summary>
        /// Overwrites the jobs queue file with the current queue as '!'-terminated blocks. Only if
        /// the write succeeded does it send the READ JOBS token to queueSocket, as notice that the
        /// file is ready. The caller must make sure queueSocket is set; a send failure is logged.
        /// </summary>
        public void SendJobsToQueueForm()
        {
            // Saves the status of the queue in the jobs queue file so the queue window can read it

            string queueString = ReturnJobsQueueString(JobsQueueList, false);

            bool fileError = false;
            string dirError = "";

            // Uses the same three-attempt, 1.5-second retry as the completed-job report; append:
            // false replaces the whole file on each call.
            for (int fileAttemps = 0; fileAttemps < 3; fileAttemps++)
            {
                try
                {
                    StreamWriter streamWriter = new StreamWriter(pathJobsQueue, append: false);

                    streamWriter.Write(queueString);

                    streamWriter.Close();

                    fileError = false;

                    break;
                }
                catch (Exception exc)
                {
                    fileError = true;
                    dirError = "Updating jobs queue file error: " + exc.GetType() + "\r\n" + exc.Message;
                }

                if (fileError)
                {
                    System.Threading.Thread.Sleep(1500);
                }
                else
                {
                    fileError = false;

                    break;
                }
            }

            if (fileError)
            {
                LogErrorProcessor(dirError);

                AggiornaTextBoxProcessor(dirError, tbServerStatus);
            }
            else
            {
                // READ JOBS is sent without a '!' terminator.
                byte[] queueJobsBuffer = ascii_enc.GetBytes(this.READ_JOBS_String);
                
                try
                {
                    queueSocket.Send(queueJobsBuffer);

                    AggiornaTextBoxProcessor("Queue jobs sent to queue window", tbServerStatus);
                }
                catch (Exception exc)
                {
                    string log_error = "\r\nQUEUE SOCKET STATUS ANSWER COULD NOT BE SENT: " + exc.GetType() + "\r\n" + exc.Message;

                    LogErrorProcessor(log_error);

                    AggiornaTextBoxProcessor(log_error, tbServerStatus);
                }
            }
        }

        /// <summary>
        /// Cuts an HTTP request down to the part starting at the first occurrence of
        /// command_string. It returns that part only if it differs from the last accepted command,
        /// and stores it as the new last one. Otherwise it returns an empty string, which the
        /// callers treat as nothing to do. Example: 'POST /APPEND:N:J1,C:cust1;F:a,M:m,LTD:1!' with
        /// 'APPEND:' returns 'APPEND:N:J1,...!', and the same text a second time returns ''.
        /// </summary>
        public string ProcessHttpString(string f_string, string command_string)
        {
            // TAKE ONLY THE STRING STARTING BY THE COMMAND
            int pos_daElim = 0;

            // When the command is absent, pos_daElim stays 0 and the whole string is kept.
            if (f_string.Contains(command_string))
            {
                pos_daElim = f_string.IndexOf(command_string);
            }

            f_string = f_string.Remove(0, pos_daElim);

            if ((f_string.Length > 0) && (f_string != comando_precedente_inviato))
            {
                comando_precedente_inviato = f_string;
            }
            else
            {
                f_string = "";
            }

            return f_string;
        }

        /// <summary>
        /// Runs startup in this order: date patterns and paths, command tokens, the settings file,
        /// removal of another running server process, and a bind loop that retries every second
        /// until the listening socket exists. It then launches the queue application, reloads the
        /// saved queue and starts the first worker round. Apart from DoEvents, the window stays
        /// blocked in this method until binding succeeds.
        /// </summary>
        private void FormServer_Load(object sender, EventArgs e)
        {
            // Set date pattern for saving files with date
            CURRENT_DATE_PATTERN = GetDatePattern();

            // Example: the culture pattern 'dd-MM-yyyy' gives 'dd-MM-yyyy H:mm'.
            CURRENT_DATE_AND_HOUR_PATTERN = CURRENT_DATE_PATTERN + " H:mm";

            homePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";
            dataPath = homePath + "Data\\";
            reportPath = homePath + "Report\\AlertLogs\\Server\\";
            pathServerSettings = dataPath + "Server settings.txt";
            pathVirgoQueue = (homePath + "LfSeriesQueue.exe").Replace('\\', '/');
            pathJobsQueue = dataPath + "JobsQueue.txt";
            // The log file name carries the day the server started, so a server left running keeps
            // writing to that day's file.
            pathLogError = reportPath + "Server Log " + DateTime.Now.ToString(CURRENT_DATE_PATTERN) + ".txt";

            // COMMANDS
            GET_STATUS_String = "GET_STATUS";
            CHECK_String = "CHECK";
            QUEUE_WINDOW_String = "QUEUE WINDOW";
            JOB_REPORT_String = "JOB REPORT";
            APPEND_String = "APPEND:";
            REMOVE_String = "REMOVE:";
            READ_JOBS_String = "READ JOBS";
            CHANGE_LANGUAGE_String = "CHANGE LANGUAGE";
            // END COMMANDS
            
            try
            {
                // Settings are entries separated by '_', each in the form 'KEY: value', so a value
                // cannot contain '_'. Everything up to the first ':' is dropped, spaces and line
                // breaks are removed, and '%' stands for a space. Example: 'SERVER PORT: 5000\r\n'
                // gives '5000', and 'END JOB LOG PATH: D:\Logs\Done%Jobs.txt' gives 'D:\Logs\Done
                // Jobs.txt'.
                StreamReader myReader = new StreamReader(pathServerSettings);

                string allparameters = "";

                allparameters = myReader.ReadToEnd();

                myReader.Close();

                int pos_diduepunti = 0;

                string valuestring = "";

                char[] separ2 = { '_' };
                string[] separs2 = allparameters.Split(separ2);

                foreach (string valore in separs2)
                {
                    pos_diduepunti = valore.IndexOf(":");

                    valuestring = valore.Remove(0, pos_diduepunti + 1);
                    valuestring = valuestring.Replace(" ", null);
                    valuestring = valuestring.Replace("\r", null);
                    valuestring = valuestring.Replace("\n", null);
                    valuestring = valuestring.Replace("%", " ");

                    // Keys are found with Contains on the whole entry. The ON/OFF switches are on
                    // when the value contains 'ON'.
                    if (valore.Contains("SHOW TCP/IP SERVER WINDOW"))
                    {
                        FormServerVisible = valuestring.Contains("ON");
                    }
                    else if (valore.Contains("SERVER IP"))
                    {
                        server_ip = valuestring;
                    }
                    else if (valore.Contains("SERVER PORT"))
                    {
                        // A non-numeric port throws here and ends parsing through the catch below,
                        // so later entries are not read.
                        server_port = Convert.ToInt32(valuestring);
                    }
                    else if (valore.Contains("ENABLE LOG"))
                    {
                        enable_log = valuestring.Contains("ON");
                    }
                    else if (valore.Contains("END JOB LOG PATH"))
                    {
                        pathJobCompleted = valuestring;
                    }
                    else if (valore.Contains("COMMUNICATION PROTOCOL"))
                    {
                        communication_protocol = valuestring;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure shows this message, not only a missing file. Settings read before
                // the failure keep their values and the rest keep the constructor's defaults.
                MessageBox.Show("Visible server form config file not found", "ERROR");
            }

            try
            {
                // Processes are looked up by this class's namespace, so only executables named
                // TaurusServer are found. If more than one is found, exactly one process that is
                // not the current one is killed; with three or more, the rest keep running.
                System.Diagnostics.Process[] ProcessArray = System.Diagnostics.Process.GetProcessesByName(this.GetType().Namespace);

                if (ProcessArray.Length > 1)
                {
                    // The other instance is killed, never this one.
                    ProcessArray[ProcessArray[0].Id == System.Diagnostics.Process.GetCurrentProcess().Id ? 1 : 0].Kill();
                }
            }
            catch (Exception exc)
            {
                AggiornaTextBoxProcessor("COULD NOT CLOSE THE SERVER" + "\r\n" + exc.Message + "\r\n", tbServerStatus);
            }

            bool server_creato = false;

            // Binding is retried every second for as long as it fails, for example while the
            // configured address is not assigned to the machine or the port is taken.
            while (!server_creato)
            {
                try
                {
                    // Crezione del codice per Tcp e socket

                    IPHostEntry ipHostInfo = Dns.Resolve(Dns.GetHostName());

                    IPAddress ipAddress = null;

                    // 'auto' or an empty setting takes the first address the host name resolves
                    // to. The socket below is IPv4, so Bind succeeds only if that first address is
                    // IPv4.
                    if ((server_ip != "auto") && (server_ip != ""))
                    {
                        ipAddress = IPAddress.Parse(server_ip);
                    }
                    else
                    {
                        foreach (IPAddress p_ipAddress in ipHostInfo.AddressList)
                        {
                            ipAddress = p_ipAddress;

                            break;
                        }
                    }

                    // Port 0 lets the system pick a free port.
                    IPEndPoint local_endPoint = new IPEndPoint(ipAddress, server_port);

                    lblServerIp.Text = "Server ip: " + ipAddress.ToString();

                    // Create TCP/IP Socket
                    serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    // Set flags
                    serverSocket.SendTimeout = 2000;
                    // These timeouts apply only to blocking calls. With Blocking set to false,
                    // Accept on this socket throws at once when no client is waiting.
                    serverSocket.ReceiveTimeout = 2000;
                    serverSocket.Blocking = false;

                    serverSocket.Bind(local_endPoint);

                    // Allows a backlog of 1000 pending connections; they are accepted one per
                    // worker round.
                    serverSocket.Listen(1000);

                    server_creato = true;
                }
                catch (Exception exc)
                {
                    string log_error = "\r\nCOULD NOT CREATE SERVER: " + exc.GetType() + "\r\n" + exc.Message;

                    LogErrorProcessor(log_error);

                    AggiornaTextBoxProcessor(log_error, tbServerStatus);

                    // The socket that could not bind is closed; the next try makes a new one
                    if (serverSocket != null)
                    {
                        serverSocket.Close();
                    }
                }

                System.Threading.Thread.Sleep(1000);

                // The window and the queued log messages go on while the server waits for its address
                Application.DoEvents();
            }

            // Run Virgo Queue after startup
            try
            {
                // Started unconditionally here. Later launches go through StartupQueueForm, which
                // checks this handle first.
                queueProcess = System.Diagnostics.Process.Start(pathVirgoQueue);
            }
            catch (Exception exc)
            {
                string log_error = "COULD NOT RUN QUEUE APPLICATION AT STARTUP: " + exc.GetType() + "\r\n" + exc.Message;

                LogErrorProcessor(log_error);

                AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
            }

            // Placeholder reply until a GET_STATUS request rebuilds it.
            statusBuffer = ascii_enc.GetBytes("CM STATUS: offline!");

            // Reads is the jobs queue is empty
            if (File.Exists(pathJobsQueue))
            {
                bool fileError = false;
                string dirError = "";
                string temp_readAllText = "";

                // A missing file ends the attempts at once, with fileError set and dirError empty.
                // Other IOExceptions, such as the file being locked, are retried up to three
                // times, 1.5 seconds apart.
                for (int fileAttemps = 0; fileAttemps < 3; fileAttemps++)
                {
                    bool ioError = false;

                    try
                    {
                        StreamReader streamReader = new StreamReader(pathJobsQueue);

                        temp_readAllText = streamReader.ReadToEnd();

                        streamReader.Close();

                        fileError = false;

                        break;
                    }
                    catch (FileNotFoundException)
                    {
                        fileError = true;
                    }
                    catch (IOException exc)
                    {
                        fileError = true;
                        ioError = true;
                        dirError = "Reading jobs queue file error: " + exc.GetType() + "\r\n" + exc.Message;
                    }

                    if (ioError)
                    {
                        System.Threading.Thread.Sleep(1500);
                    }
                    else
                    {
                        ioError = false;
                        break;
                    }
                }

                if (!fileError)
                {
                    // The file holds '!'-terminated job blocks as written by SendJobsToQueueForm.
                    // If the read fails, the queue stays empty.
                    if (temp_readAllText.Length > 0)
                    {
                        char[] separator = { '!' };
                        string[] stringaDividendo = temp_readAllText.Split(separator);
                        
                        JobsQueueList = ReturnJobsQueueList(stringaDividendo);
                    }
                }
                else
                {
                    LogErrorProcessor(dirError);
                }
            }

            // Starts the first worker round; bwServer_RunWorkerCompleted starts each later one.
            if (bwServer.IsBusy) 
            { 
                AggiornaTextBoxProcessor("\r\nBACKGROUND WORKER BUSY\r\n", tbServerStatus);
            }
            else 
            { 
                bwServer.RunWorkerAsync(); 
            }
        }

        // ADDS TEXT ON THE FORM FROM ANOTHER THREAD (bw thread)
        private delegate void AggiornaTextBoxDelegate(string text, TextBox tb);

        /// <summary>
        /// Posts a line to a text box on the UI thread with BeginInvoke, so the worker can call it.
        /// It returns at once and the line is appended later, in posting order. It does nothing
        /// when the window is set not to show.
        /// </summary>
        private void AggiornaTextBoxProcessor(string text, TextBox tb)
        {
            if (FormServerVisible)
            {
                var d = new AggiornaTextBoxDelegate(AggiornaTextBoxWorker);

                this.BeginInvoke(d, new object[] { text, tb });
            }
        }

        /// <summary>
        /// Runs on the UI thread and adds a line break after each message.
        /// </summary>
        private void AggiornaTextBoxWorker(string text, TextBox tb)
        {
            tb.AppendText(text + "\r\n");
        }
        // END ADDS TEXT ON THE FORM FROM ANOTHER THREAD (bw thread)

        // SAVE THREAD LOG FILE
        private delegate void LogErrorDelegate(string text);

        /// <summary>
        /// Posts the message to LogErrorWorker on the UI thread when logging is enabled. Log writes
        /// from the worker and from the UI thread therefore all run one at a time on that single
        /// thread.
        /// </summary>
        private void LogErrorProcessor(string text)
        {
            if (enable_log)
            {
                var d = new LogErrorDelegate(LogErrorWorker);

                this.BeginInvoke(d, new object[] { text });
            }
        }

        /// <summary>
        /// Appends a separator line, the time and the text to the day's log file. A write failure
        /// shows a message box, which blocks the UI thread until it is closed, and the error is
        /// echoed to the CM status box.
        /// </summary>
        private void LogErrorWorker(string text)
        {
            try
            {
                String whole_reportString = "";

                DateTime currentTime = DateTime.Now;

                whole_reportString = "==========================================================================================\r\n" + "LOG TIME: " + currentTime.ToString(CURRENT_DATE_AND_HOUR_PATTERN) + "\r\n" + text;

                StreamWriter streamWriter = new StreamWriter(pathLogError, true);

                streamWriter.WriteLine(whole_reportString);

                streamWriter.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.GetType() + "\r\n" + exc.Message);

                AggiornaTextBoxProcessor("COULD NOT ADD LOG REPORT: " + exc.GetType() + "\r\n" + exc.Message, tbTaurusStatus);
            }
        }
        // END SAVE THREAD LOG FILE

        private void bwServer_DoWork(object sender, DoWorkEventArgs e)
        {
            //startup the form
            if (!sto_chiudendo_server)
            {
                // Each round first makes sure the queue application is running, unless the form is
                // closing.
                StartupQueueForm();
            }


            AggiornaTextBoxProcessor("Searching pending client's connect request...", tbServerStatus);

            //check if exist any pending connection to the server. If exists then add it
            try
            {
                // On the non-blocking listening socket, this returns a waiting connection or
                // throws straight away. So at most one client is added per round, and a round with
                // no waiting client logs the exception below.
                Socket server_client = serverSocket.Accept();

                server_client.SendTimeout = 2000;
                server_client.ReceiveTimeout = 2000;
                // Clients are non-blocking too, so Receive and Send return or throw instead of
                // waiting; Available is checked before reading.
                server_client.Blocking = false;

                clientSocketList.Add(server_client);
            }
            catch (Exception exc)
            {
                AggiornaTextBoxProcessor("\r\nCOULD NOT ACCEPT PENDING CONNECTION REQUEST: " + exc.GetType() + "\r\n" + exc.Message, tbServerStatus);
            }

            // HTTP clients handled this round; they are removed and closed once the round's work
            // is done.
            List<Socket> cuttingProgramList = new List<Socket>();

            int z = 0;

            // Counts the sockets still open this round; the number is shown on the form through
            // ReportProgress.
            int n_clients_connected = 0;
            
            List<Socket> closedSocketList = new List<Socket>();

            //start operations one by one with each connected socket
            foreach( var clientSocket in clientSocketList)
            {
                // A client that closed its end is readable with nothing to read: its socket is closed
                // and taken out of the list after this round, as is one that a failed send left unconnected
                if ((!clientSocket.Connected) || (clientSocket.Poll(0, SelectMode.SelectRead) && (clientSocket.Available == 0)))
                {
                    clientSocket.Close();

                    closedSocketList.Add(clientSocket);
                }
                else
                {
                    n_clients_connected = n_clients_connected + 1;

                    AggiornaTextBoxProcessor("Reading socket " + z + "...", tbServerStatus);

                    //starts only if the client has sent something to the server
                    if (clientSocket.Available > 0)
                    {
                        // One Receive reads at most 65536 bytes; anything beyond that stays in the
                        // socket for the next round. A command split across two reads is handled
                        // as two segments, and each gets '!' appended below.
                        byte[] receiveBuffer = new byte[65536];
                        //receive the message from client
                        try
                        {
                            int length = clientSocket.Receive(receiveBuffer);

                            // Riduce le dimensioni del buffer utilizzato per comodita' di ritrattamento del messaggio successivamente
                            System.Array.Resize(ref receiveBuffer, length);

                            string tempReceived = ascii_enc.GetString(receiveBuffer);

                            char[] separator = { '!' };

                            // Segments are '!'-terminated commands, and the last element is empty
                            // when the data ends with '!'. Example: 'CHECK!GET_STATUS!' gives
                            // 'CHECK', 'GET_STATUS' and '', and the first two are handled in turn.
                            string[] stringaDividendo = tempReceived.Split(separator);

                            for (int k = 0; k < stringaDividendo.Length; k++)
                            {
                                string stringa = stringaDividendo[k];

                                if (stringa.Length > 0)
                                {
                                    // The '!' is restored so that ProcessHttpString and the
                                    // command branches see the terminated command.
                                    stringa = stringa + "!";

                                    AggiornaTextBoxProcessor("Socket" + z + " received->" + stringa, tbServerStatus);

                                    // Commands are tested with Contains in this fixed order, and
                                    // only the first match is acted on. In HTTP mode, GET_STATUS
                                    // is not answered here and falls through to the
                                    // unknown-command branch.
                                    if (stringa.Contains(GET_STATUS_String) && (communication_protocol != "HTTP"))
                                    {
                                        AggiornaTextBoxProcessor("Socket" + z + " received status request->" + stringa, tbDataReceived);

                                        // Gets the cm status (cutting, paused, not cutting)
                                        string queueString = "CM STATUS:";

                                        // The machine state is that of the first job found cutting
                                        // or paused, or 'not cutting' if there is none. Job states
                                        // here are the ones set by the previous round's
                                        // SetJobsStatus.
                                        string machine_status = "not cutting";

                                        foreach (ClassJob myClassJob in JobsQueueList)
                                        {
                                            if ((myClassJob.Status == "cutting") || (myClassJob.Status == "paused"))
                                            {
                                                machine_status = myClassJob.Status;

                                                break;
                                            }
                                        }

                                        // Reply layout: 'CM STATUS:' plus the state plus U+0017,
                                        // then every job block each ending in U+0017, then '!'.
                                        // Example with one cutting job: 'CM STATUS:cutting',
                                        // U+0017,
                                        // 'N:J1,STJ:cutting,FD:0,FTD:1,C:cust1,TS:...;F:a,...;',
                                        // U+0017, '!'.
                                        queueString = queueString + machine_status + "\u0017";

                                        queueString = queueString + ReturnJobsQueueString(JobsQueueList, true);

                                        queueString = queueString + "!";

                                        statusBuffer = ascii_enc.GetBytes(queueString);

                                        try
                                        {
                                            clientSocket.Send(statusBuffer);
                                        }
                                        catch (Exception exc)
                                        {
                                            string log_error = "";

                                            log_error = "\r\nSOCKET" + z + " STATUS ANSWER COULD NOT BE SENT: " + exc.GetType() + "\r\n" + exc.Message;

                                            LogErrorProcessor(log_error);

                                            AggiornaTextBoxProcessor(log_error, tbServerStatus);
                                        }
                                    }
                                    // connection check from a client
                                    else if (stringa.Contains(CHECK_String))
                                    {
                                        // A keep-alive: nothing is sent back, and the short pause
                                        // only slows the round.
                                        System.Threading.Thread.Sleep(100);
                                    }
                                    else if (stringa.Contains(QUEUE_WINDOW_String))
                                    {
                                        // The last socket to send QUEUE WINDOW becomes the queue
                                        // window's connection, replacing any earlier one.
                                        if (clientSocket != queueSocket)
                                        {
                                            queueSocket = clientSocket;
                                        }
                                    }
                                    else if (stringa.Contains(JOB_REPORT_String))
                                    {
                                        // A report updates one queued file from 'JOB
                                        // REPORT->F:name,ST:...,LD:...,...!'. The jobs file is
                                        // read first, and the update is made only if that read
                                        // succeeded and found text. A missing file skips the
                                        // update silently, while repeated IOExceptions are logged
                                        // after three attempts.
                                        AggiornaTextBoxProcessor("Socket" + z + " received new job report->" + stringa, tbDataReceived);

                                        AggiornaTextBoxProcessor(stringa, tbTaurusStatus);

                                        bool fileDaTesteMancanti = false;
                                        bool ioError = false;
                                        string dirError = "";
                                        string jobs_queue_data = "";
                                            
                                        for (int fileAttemps = 0; fileAttemps < 3; fileAttemps++)
                                        {
                                            ioError = false;
                                            try
                                            {
                                                StreamReader streamReader_2 = new StreamReader(pathJobsQueue);

                                                jobs_queue_data = streamReader_2.ReadToEnd();

                                                streamReader_2.Close();

                                                fileDaTesteMancanti = false;
                                            }
                                            catch (FileNotFoundException)
                                            {
                                                fileDaTesteMancanti = true;
                                            }
                                            catch (IOException exc)
                                            {
                                                fileDaTesteMancanti = true;

                                                ioError = true;

                                                dirError = "Reading jobs queue file error: " + exc.GetType() + "\r\n" + exc.Message;
                                            }

                                            if (ioError)
                                            {
                                                System.Threading.Thread.Sleep(1500);
                                            }
                                            else
                                            {
                                                ioError = false;
                                                break;
                                            }
                                        }

                                        if (!fileDaTesteMancanti)
                                        {
                                            if (jobs_queue_data.Length > 0)
                                            {
                                                string temp_header_report = "";

                                                temp_header_report = JOB_REPORT_String + "->";

                                                string temp_raw_jobs_string = "";

                                                // Replace removes the header and every '!', leaving
                                                // comma-separated tagged fields.
                                                temp_raw_jobs_string = stringa.Replace(temp_header_report, null);

                                                temp_raw_jobs_string = temp_raw_jobs_string.Replace("!", null);

                                                char[] separator_2 = { ',' };

                                                string[] nomeJobSeparator = temp_raw_jobs_string.Split(separator_2);

                                                // Fields absent from the report stay empty here,
                                                // unlike the '0' defaults used when parsing the
                                                // queue, so they are skipped when copying below.
                                                string temp_jobFile = "";
                                                string temp_jobStatus = "";
                                                string temp_jobMaterial = "";
                                                string temp_jobCutTestsDone = "";
                                                string temp_jobLayoutsDone = "";
                                                string temp_jobTotLabels = "";
                                                string temp_jobLayoutsToDo = "";
                                                string temp_jobTimeElapsed = "";
                                                string temp_jobMaterialSpeed = "";
                                                string temp_jobFileStartAt = "";

                                                JobFileData myJobFileData = new JobFileData();
                                                
                                                foreach (string jobValue in nomeJobSeparator)
                                                {
                                                    if (jobValue.Length > 0)
                                                    {
                                                        string temp_jobValue = "";

                                                        if (jobValue.Contains("F:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("F:", null);

                                                            temp_jobFile = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("ST:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("ST:", null);

                                                            temp_jobStatus = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("M:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("M:", null);

                                                            temp_jobMaterial = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("CT:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("CT:", null);

                                                            temp_jobCutTestsDone = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("LD:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("LD:", null);

                                                            temp_jobLayoutsDone = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("LTD:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("LTD:", null);

                                                            temp_jobLayoutsToDo = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("TL:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("TL:", null);

                                                            temp_jobTotLabels = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("TE:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("TE:", null);

                                                            temp_jobTimeElapsed = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("MS:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("MS:", null);

                                                            temp_jobMaterialSpeed = temp_jobValue;
                                                        }
                                                        else if (jobValue.Contains("FS:"))
                                                        {
                                                            temp_jobValue = jobValue.Replace("FS:", null);

                                                            temp_jobFileStartAt = temp_jobValue;
                                                        }

                                                        // Rebuilt after each field, so the last object holds
                                                        // every field parsed so far. Order is 0 because this
                                                        // object is used only for matching and copying.
                                                        myJobFileData = objJobFileData.GetJobFileData(0, temp_jobFile, temp_jobStatus, temp_jobMaterial, temp_jobCutTestsDone, temp_jobLayoutsDone, temp_jobLayoutsToDo, temp_jobTotLabels, temp_jobTimeElapsed, temp_jobMaterialSpeed, temp_jobFileStartAt);
                                                    }
                                                }

                                                bool fileTrovato = false;

                                                // The first file in the queue whose name matches
                                                // gets every non-empty reported field, and its
                                                // FileStartAt is set only if it was empty. Any other
                                                // file still 'cutting', in any job, becomes
                                                // 'suspended'. Example: with a.plt paused and b.plt
                                                // cutting, 'JOB REPORT->F:a.plt,ST:cutting,LD:4!'
                                                // makes a.plt cutting with 4 layouts done and b.plt
                                                // suspended.
                                                foreach (ClassJob myClassJob in JobsQueueList)
                                                {
                                                    foreach (JobFileData myInputJobFileData in myClassJob.Files)
                                                    {
                                                        if ((myInputJobFileData.File == myJobFileData.File) && !fileTrovato)
                                                        {
                                                            if (myJobFileData.Status != "")
                                                            {
                                                                myInputJobFileData.Status = myJobFileData.Status;
                                                            }

                                                            if (myJobFileData.Material != "")
                                                            {
                                                                myInputJobFileData.Material = myJobFileData.Material;
                                                            }

                                                            if (myJobFileData.CutTestsDone != "")
                                                            {
                                                                myInputJobFileData.CutTestsDone = myJobFileData.CutTestsDone;
                                                            }

                                                            if (myJobFileData.LayoutsDone != "")
                                                            {
                                                                myInputJobFileData.LayoutsDone = myJobFileData.LayoutsDone;
                                                            }

                                                            if (myJobFileData.LayoutsToDo != "")
                                                            {
                                                                myInputJobFileData.LayoutsToDo = myJobFileData.LayoutsToDo;
                                                            }

                                                            if (myJobFileData.TotLabels != "")
                                                            {
                                                                myInputJobFileData.TotLabels = myJobFileData.TotLabels;
                                                            }

                                                            if (myJobFileData.TimeElapsed != "")
                                                            {
                                                                myInputJobFileData.TimeElapsed = myJobFileData.TimeElapsed;
                                                            }

                                                            if (myJobFileData.MaterialSpeed != "")
                                                            {
                                                                myInputJobFileData.MaterialSpeed = myJobFileData.MaterialSpeed;
                                                            }

                                                            if ((myJobFileData.FileStartAt != "") && (myInputJobFileData.FileStartAt == ""))
                                                            {
                                                                myInputJobFileData.FileStartAt = myJobFileData.FileStartAt;
                                                            }
                                                            
                                                            fileTrovato = true;
                                                        }
                                                        else if ((myInputJobFileData.File != myJobFileData.File) && (myInputJobFileData.Status == "cutting"))
                                                        {
                                                            myInputJobFileData.Status = "suspended";
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (ioError)
                                        {
                                            LogErrorProcessor(dirError);
                                        }
                                    }
                                    //append cutting queue string
                                    else if (stringa.Contains(APPEND_String))
                                    {
                                        string syntax_alert = "";

                                        // Sent back to a non-HTTP client when the request fails
                                        // the checks below.
                                        syntax_alert = "The APPEND request syntax is not correct, it should be \"APPEND:N:job_code,C:customer;F:file_1,M:material,LTD:layouts_to_do(number or \"u\" for unlimited);F:file_2,M:material,LTD:layouts_to_do(number or \"u\" for unlimited);...(terminator)\"!";
                                        
                                        AggiornaTextBoxProcessor("Socket" + z + " received new append to queue request->" + stringa, tbDataReceived);
                                        
                                        try
                                        {
                                            // In HTTP mode, every client other than the queue
                                            // window is closed at the end of the round. A command
                                            // identical to the last one handled is reduced to
                                            // empty and ignored.
                                            if ((communication_protocol == "HTTP") && (clientSocket != queueSocket))
                                            {
                                                cuttingProgramList.Add(clientSocket);

                                                stringa = ProcessHttpString(stringa, APPEND_String);
                                            }

                                            if (stringa.Length > 0)
                                            {
                                                // The tag is stripped and the text split on '!' so
                                                // it can go through the same parser as the jobs
                                                // file. The trailing '!' only adds an empty element,
                                                // which the parser skips.
                                                string append_string = stringa.Replace(APPEND_String, null);

                                                char[] separatorChar;

                                                separatorChar = new char[1];

                                                separatorChar[0] = '!';

                                                string[] stringaDividendo_2 = append_string.Split(separatorChar);

                                                //TEST THE STRING
                                                bool goodAppendString = false;

                                                goodAppendString = true;

                                                List<ClassJob> tempJobsQueueList = null;

                                                try
                                                {
                                                    // Parsing also runs SetJobsStatus on the new jobs,
                                                    // so their files get states computed the same way as
                                                    // queued ones.
                                                    tempJobsQueueList = ReturnJobsQueueList(stringaDividendo_2);
                                                    
                                                    // Checks: at least one job; each job needs a code
                                                    // and a customer; each file needs a name, a
                                                    // material, and an LTD that is non-empty, not '0',
                                                    // and either 'u' or an integer. Convert.ToInt32 is
                                                    // called only so it throws on a non-number, which
                                                    // the catch turns into a rejection. Example:
                                                    // 'APPEND:N:J7,C:cust1;F:a,M:vinyl,LTD:2;F:b,M:vinyl,LTD:u!'
                                                    // passes, while 'LTD:two' fails.
                                                    if (tempJobsQueueList.Count < 1)
                                                    {
                                                        goodAppendString = false;
                                                    }
                                                    else
                                                    {
                                                        foreach (ClassJob tempJob in tempJobsQueueList)
                                                        {
                                                            goodAppendString = (goodAppendString) && (tempJob.Code.Length >= 1);

                                                            goodAppendString = (goodAppendString) && (tempJob.Customer.Length >= 1);

                                                            if (!goodAppendString) { break; }

                                                            goodAppendString = (goodAppendString) && (tempJob.Files.Count >= 1);

                                                            foreach (JobFileData tempFile in tempJob.Files)
                                                            {
                                                                goodAppendString = (goodAppendString) && (tempFile.File.Length >= 1);

                                                                goodAppendString = (goodAppendString) && (tempFile.Material.Length >= 1);

                                                                goodAppendString = (goodAppendString) && ((tempFile.LayoutsToDo.Length >= 1) && (tempFile.LayoutsToDo != "0"));

                                                                if (tempFile.LayoutsToDo != "u")
                                                                {
                                                                    Convert.ToInt32(tempFile.LayoutsToDo);
                                                                }

                                                                if (!goodAppendString) { break; }
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    goodAppendString = false;
                                                }

                                                if (goodAppendString)
                                                {
                                                    // Accepted jobs join the queue. A known code gets
                                                    // the new files appended to its file list, keeping
                                                    // the Order and Row values they had in the parsed
                                                    // list; a new code is added at the end.
                                                    foreach (ClassJob tempJob in tempJobsQueueList)
                                                    {
                                                        bool OLD_CODE = false;

                                                        foreach (ClassJob job_list_job in JobsQueueList)
                                                        {
                                                            if (tempJob.Code == job_list_job.Code)
                                                            {
                                                                foreach (JobFileData tempFile in tempJob.Files)
                                                                {
                                                                    job_list_job.Files.Add(tempFile);
                                                                }

                                                                OLD_CODE = true;

                                                                break;
                                                            }
                                                        }

                                                        if (!OLD_CODE)
                                                        {
                                                            JobsQueueList.Add(tempJob);
                                                        }
                                                    }
                                                    
                                                    if (communication_protocol != "HTTP")
                                                    {
                                                        try
                                                        {
                                                            clientSocket.Send(ascii_enc.GetBytes("Job appended to queue with success!"));
                                                        }
                                                        catch (Exception exc)
                                                        {
                                                            string log_error = "\r\nSOCKET" + z + " JOB APPENDED FEEDBACK COULD NOT BE SENT: " + exc.GetType() + "\r\n" + exc.Message;

                                                            LogErrorProcessor(log_error);

                                                            AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                                                        }
                                                    }

                                                    // Makes sure the queue application is running
                                                    if (!sto_chiudendo_server)
                                                    {
                                                        StartupQueueForm();
                                                    }
                                                }
                                                else
                                                {
                                                    AggiornaTextBoxProcessor("Socket" + z + " received APPEND command is not acceptable->" + stringa, tbDataReceived);

                                                    if (communication_protocol != "HTTP")
                                                    {
                                                        try
                                                        {
                                                            clientSocket.Send(ascii_enc.GetBytes(syntax_alert));
                                                        }
                                                        catch (Exception exc)
                                                        {
                                                            string log_error = "\r\nSOCKET" + z + " CORRECT APPEND SYNTAX ALERT COULD NOT BE SENT: " + exc.GetType() + "\r\n" + exc.Message;

                                                            LogErrorProcessor(log_error);

                                                            AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            string log_error = "";

                                            log_error = "\r\nSOCKET" + z + " COULD NOT APPEND FILE TO QUEUE: " + exc.GetType() + "\r\n" + exc.Message;

                                            LogErrorProcessor(log_error);

                                            AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                                        }
                                    }
                                    else if (stringa.Contains(REMOVE_String))
                                    {
                                        // The REMOVE forms are listed below. The text after
                                        // REMOVE: is split on ';' into the job part and the file
                                        // part.
                                        AggiornaTextBoxProcessor("Socket" + z + " received remove request->" + stringa, tbDataReceived);
                                        
                                        try
                                        {
                                            if ((communication_protocol == "HTTP") && (clientSocket != queueSocket))
                                            {
                                                cuttingProgramList.Add(clientSocket);

                                                stringa = ProcessHttpString(stringa, REMOVE_String);
                                            }

                                            if (stringa.Length > 0)
                                            {
                                                string remove_string = stringa.Replace(REMOVE_String, null);

                                                remove_string = remove_string.Replace("!", null);

                                                char[] separatorChar;

                                                separatorChar = new char[1];

                                                separatorChar[0] = ';';

                                                //N:all
                                                //N:JOBCODE;F:all
                                                //N:JOBCODE;F:FILE1
                                                //N:JOBCODE;F:FILE1,FILE2
                                                
                                                string[] removeCommandsArray = remove_string.Split(separatorChar);
                                                
                                                string feedback_send_client = "";

                                                string jobString = "";

                                                // A request other than N:all must contain ';' and a
                                                // file part. Without them the index below throws,
                                                // and the outer catch logs the failure.
                                                jobString = removeCommandsArray[0].Replace("N:", null);

                                                // 'N:all' empties the whole queue and ignores any
                                                // file part.
                                                if (jobString == "all")
                                                {
                                                    JobsQueueList.Clear();
                                                }
                                                else
                                                {
                                                    string fileString = "";

                                                    fileString = removeCommandsArray[1].Replace("F:", null);

                                                    char[] separator_2 = { ',' };
                                                    string[] fileStringArray = fileString.Split(separator_2);

                                                    // 'F:all' removes the named job with all its files;
                                                    // an unknown code is reported back to the client.
                                                    if (fileStringArray[0] == "all")
                                                    {
                                                        ClassJob tempClassJob = null;

                                                        foreach (ClassJob myClassJob in JobsQueueList)
                                                        {
                                                            if (myClassJob.Code == jobString)
                                                            {
                                                                tempClassJob = myClassJob;

                                                                break;
                                                            }
                                                        }

                                                        if (tempClassJob == null)
                                                        {
                                                            feedback_send_client = feedback_send_client + " could not find job N:" + jobString;
                                                        }
                                                        else
                                                        {
                                                            JobsQueueList.Remove(tempClassJob);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Listed files are removed from the named job one by
                                                        // one, and each name not found is reported. Example:
                                                        // 'REMOVE:N:J1;F:a,b!' with J1 holding a and c
                                                        // removes a, reports 'could not find file F:b', and
                                                        // keeps J1 with c.
                                                        List<ClassJob> deleteJobsList = new List<ClassJob>();

                                                        bool flagClassJobMissing = false;

                                                        flagClassJobMissing = true;

                                                        foreach (ClassJob myClassJob in JobsQueueList)
                                                        {
                                                            if (myClassJob.Code == jobString)
                                                            {
                                                                flagClassJobMissing = false;

                                                                foreach (string fileName in fileStringArray)
                                                                {
                                                                    JobFileData tempJobFileData = null;

                                                                    foreach (JobFileData myInputJobFileData in myClassJob.Files)
                                                                    {
                                                                        if (myInputJobFileData.File == fileName)
                                                                        {
                                                                            tempJobFileData = myInputJobFileData;

                                                                            break;
                                                                        }
                                                                    }

                                                                    if (tempJobFileData == null)
                                                                    {
                                                                        feedback_send_client = feedback_send_client + " could not find file F:" + fileName;
                                                                    }
                                                                    else
                                                                    {
                                                                        myClassJob.Files.Remove(tempJobFileData);
                                                                    }
                                                                }
                                                            }

                                                            // This check runs for every job in the loop, not
                                                            // only the named one, so any job left with no files
                                                            // is dropped from the queue here.
                                                            if (myClassJob.Files.Count < 1)
                                                            {
                                                                deleteJobsList.Add(myClassJob);
                                                            }
                                                        }

                                                        if (flagClassJobMissing)
                                                        {
                                                            feedback_send_client = feedback_send_client + " could not find job N:" + jobString;
                                                        }

                                                        foreach (ClassJob deleteClassJob in deleteJobsList)
                                                        {
                                                            JobsQueueList.Remove(deleteClassJob);
                                                        }
                                                    }
                                                }
                                                
                                                // Sends the feedback that the file was deleted
                                                try
                                                {
                                                    // Any miss sends 'Remove didn't go properly:'
                                                    // followed by the misses and '!'; removals that did
                                                    // succeed stay applied either way. A run with no
                                                    // misses records the command as the last one handled
                                                    // and sends a success message. No replies are sent
                                                    // in HTTP mode.
                                                    if (feedback_send_client.Length > 0)
                                                    {
                                                        feedback_send_client = "Remove didn't go properly:" + feedback_send_client;

                                                        feedback_send_client = feedback_send_client + "!";

                                                        if (communication_protocol != "HTTP")
                                                        {
                                                            clientSocket.Send(ascii_enc.GetBytes(feedback_send_client));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        comando_precedente_inviato = stringa;

                                                        if (communication_protocol != "HTTP")
                                                        {
                                                            clientSocket.Send(ascii_enc.GetBytes("Files removed with success!"));
                                                        }
                                                    }
                                                }
                                                catch (Exception exc)
                                                {
                                                    string log_error = "";

                                                    log_error = "\r\nSOCKET" + z + " FILES REMOVED FEEDBACK COULD NOT BE SENT: " + exc.GetType() + "\r\n" + exc.Message;

                                                    LogErrorProcessor(log_error);

                                                    AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                                                }
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            string log_error = "";

                                            log_error = "\r\nSOCKET" + z + " COULD NOT REMOVE FILE FROM QUEUE: " + exc.GetType() + "\r\n" + exc.Message;

                                            LogErrorProcessor(log_error);

                                            AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                                        }
                                    }
                                    else if (stringa.Contains(CHANGE_LANGUAGE_String))
                                    {
                                        try
                                        {
                                            AggiornaTextBoxProcessor("Socket" + z + " received change language request->" + stringa, tbDataReceived);
                                            
                                            // The request is forwarded to the queue window as
                                            // 'CHANGE LANGUAGE!'. With no queue window registered,
                                            // nothing is sent and no reply is given.
                                            if (queueSocket != null)
                                            {
                                                string changeLanguageString = "";

                                                changeLanguageString = CHANGE_LANGUAGE_String + "!";

                                                queueSocket.Send(ascii_enc.GetBytes(changeLanguageString));

                                                AggiornaTextBoxProcessor("Socket" + z + " sent change language request->" + stringa, tbDataReceived);
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            string log_error = "";

                                            log_error = "\r\nSOCKET" + z + " COULD NOT CHANGE LANGUAGE: " + exc.GetType() + "\r\n" + exc.Message;

                                            LogErrorProcessor(log_error);

                                            AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                                        }
                                    }
                                    else
                                    {
                                        AggiornaTextBoxProcessor("Socket" + z + " received an unknown command->" + stringa, tbDataReceived);
                                        
                                        // In HTTP mode, an unrecognised request from any client
                                        // but the queue window gets no reply, and its connection
                                        // is closed at the end of the round. Otherwise the client
                                        // is told the command is unknown.
                                        if ((communication_protocol == "HTTP") && (clientSocket != queueSocket))
                                        {
                                            cuttingProgramList.Add(clientSocket);
                                        }
                                        else
                                        {
                                            try
                                            {
                                                clientSocket.Send(ascii_enc.GetBytes("Unknown command sent!"));
                                            }
                                            catch (Exception exc)
                                            {
                                                string log_error = "";

                                                log_error = "\r\nSOCKET" + z + " UNKNOWN COMMAND ALERT COULD NOT BE SENT: " + exc.GetType() + "\r\n" + exc.Message;

                                                LogErrorProcessor(log_error);

                                                AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                                            }
                                        }
                                    }
                                }

                                // A 50 ms pause follows each segment, including empty ones.
                                System.Threading.Thread.Sleep(50);
                            }
                        }
                        catch (Exception exc)
                        {
                            // Catches Receive failures and any exception from a branch without its
                            // own catch, such as GET_STATUS building or JOB REPORT parsing. The
                            // remaining segments of this read are then lost.
                            string log_error = "\r\nSOCKET" + z + " DATA COULD NOT BE READ: " + exc.GetType() + "\r\n" + exc.Message;

                            LogErrorProcessor(log_error);

                            AggiornaTextBoxProcessor(log_error, tbTaurusStatus);
                        }
                    }
                }

                // Counts every socket, including closed ones, so z is the socket's index in this
                // round's list.
                z = z + 1;
            }

            // Closed sockets are removed only after the foreach, because changing clientSocketList
            // during it would make the enumerator throw.
            foreach (Socket closedSocket in closedSocketList)
            {
                clientSocketList.Remove(closedSocket);
            }

            // Passes the open-socket count as the progress value; bwServer_ProgressChanged shows
            // it on the UI thread.
            bwServer.ReportProgress(n_clients_connected);

            // The round ends in this order: states are recomputed, completed jobs are reported and
            // dropped, then the remaining queue is written for the queue window. So jobs completed
            // in this round are not written to the jobs file.
            SetJobsStatus(JobsQueueList);

            SendJobCompletedReport();
            
            // Sends to the queue the jobs
            if (queueSocket != null)
            {
                SendJobsToQueueForm();
            }

            if (communication_protocol == "HTTP")
            {
                // cuttingProgramList can hold a socket more than once when it sent several
                // segments; Remove on a socket already removed just returns false.
                foreach (Socket myTempSocket in cuttingProgramList)
                {
                    clientSocketList.Remove(myTempSocket);

                    myTempSocket.Close();
                }
            }
            
            // Sets the pace of the polling loop, together with the 50 ms wait in
            // bwServer_RunWorkerCompleted.
            System.Threading.Thread.Sleep(500);
        }

        //to update the form with the new value of connected client
        private void bwServer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. ProgressPercentage carries a client count here, not a
            // percentage.
            lblServerStatus.Text = "Server status: clients connected " + e.ProgressPercentage;
        }

        /// <summary>
        /// Starts the next round as soon as one ends, which makes DoWork a repeating loop. The
        /// worker is no longer busy when this event runs, so RunWorkerAsync is accepted. The 50 ms
        /// wait runs on the UI thread.
        /// </summary>
        private void bwServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Threading.Thread.Sleep(50);

            bwServer.RunWorkerAsync();
        }

        /// <summary>
        /// Stops the queue application from being relaunched, then shuts down and closes each
        /// connected client, and after that the listening socket. Shutdown failures are ignored,
        /// and Close runs regardless through finally.
        /// </summary>
        private void FormServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            sto_chiudendo_server = true;

            foreach (var clientSocket in clientSocketList)
            {
                if (clientSocket != null)
                {
                    if (clientSocket.Connected)
                    {
                        try
                        {
                            clientSocket.Shutdown(SocketShutdown.Both);
                        }
                        catch (Exception)
                        {
                            ;
                        }
                        finally
                        {
                            clientSocket.Close();
                        }
                    }
                }
            }

            // The listening socket is never connected: it is shut down and closed all the same
            if (serverSocket != null)
            {

                try
                {
                    serverSocket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                    ;
                }
                finally
                {
                    serverSocket.Close();
                }
            }
        }

        /// <summary>
        /// Writes each of the three text boxes to its own file in the Data folder, replacing
        /// earlier saves. Each write fails independently, and failures reach the log only when
        /// logging is enabled.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string pathSaveFile = homePath + "Data\\";

            // Saves the text in tbTaurusStatus
            try
            {
                StreamWriter streamWriter_1 = new StreamWriter(pathSaveFile + "CM status" + ".txt", false);

                streamWriter_1.Write(tbTaurusStatus.Text);

                streamWriter_1.Close();
            }
            catch (Exception exc)
            {
                string log_error = "COULD NOT WRITE CUTTING MANAGER STATUS: " + exc.GetType() + "\r\n" + exc.Message;

                LogErrorProcessor(log_error);
            }

            // Saves the text in tbserver status
            try
            {
                StreamWriter streamWriter_1 = new StreamWriter(pathSaveFile + "Server status" + ".txt", false);

                streamWriter_1.Write(tbServerStatus.Text);

                streamWriter_1.Close();
            }
            catch (Exception exc)
            {
                string log_error = "COULD NOT WRITE SERVER STATUS: " + exc.GetType() + "\r\n" + exc.Message;

                LogErrorProcessor(log_error);
                
            }

            // Saves the text in tbDataReceived
            try
            {
                StreamWriter streamWriter_1 = new StreamWriter(pathSaveFile + "Data received" + ".txt", false);

                streamWriter_1.Write(tbDataReceived.Text);

                streamWriter_1.Close();
            }
            catch (Exception exc)
            {
                string log_error = "COULD NOT WRITE DATA RECEIVED: " + exc.GetType() + "\r\n" + exc.Message;

                LogErrorProcessor(log_error);
                
            }

        }

        /// <summary>
        /// One file of a job, with its counters kept as text; LayoutsToDo may hold 'u'.
        /// ReturnJobsQueueList sets Order, the file's position in its job counted from 1, and Row,
        /// its position across the whole queue counted from 0.
        /// </summary>
        public class JobFileData
        {
            public string Status;
            public int Order;

            public string File;
            public string Material;
            public string CutTestsDone;
            public string LayoutsDone;
            public string LayoutsToDo;
            public string TotLabels;

            public string TimeElapsed;
            public string MaterialSpeed;
            public string FileStartAt;

            public int Row;

            /// <summary>
            /// Builds a new instance from the arguments and returns it. The instance it is called
            /// on is neither read nor changed, so the shared objJobFileData works as a factory.
            /// </summary>
            public JobFileData GetJobFileData(int file_order, string file_name, string file_status, string material, string cut_tests_done, string layouts_done, string layouts_to_do, string tot_labels, string time_elapsed, string material_speed, string file_start_at)
            {
                JobFileData myJobFileData = new JobFileData();

                myJobFileData.Order = file_order;
                myJobFileData.File = file_name;
                myJobFileData.Status = file_status;
                myJobFileData.Material = material;
                myJobFileData.CutTestsDone = cut_tests_done;
                myJobFileData.LayoutsDone = layouts_done;
                myJobFileData.LayoutsToDo = layouts_to_do;
                myJobFileData.TotLabels = tot_labels;
                myJobFileData.TimeElapsed = time_elapsed;
                myJobFileData.MaterialSpeed = material_speed;
                myJobFileData.FileStartAt = file_start_at;

                return myJobFileData;
            }

            /// <summary>
            /// Defaults: status 'not cutting', name and material empty, the five counters '0',
            /// speed and start time empty. ReturnJobsQueueList uses these as the values for tags a
            /// file part leaves out.
            /// </summary>
            public JobFileData()
            {
                Status = "not cutting";

                Order = 0;

                string temp = "";

                File = temp;
                Material = temp;
                
                temp = "0";

                CutTestsDone = temp;
                LayoutsDone = temp;
                LayoutsToDo = temp;
                TotLabels = temp;
                TimeElapsed = temp;

                MaterialSpeed = "";
                FileStartAt = "";

                Row = 0;
            }
        }

        /// <summary>
        /// A queued job: its code, customer, state, start time and files. SetJobsStatus recomputes
        /// NumberOfFilesCompleted and Status; code and customer start empty and the state starts as
        /// 'not cutting'.
        /// </summary>
        public class ClassJob
        {
            public string Code;
            public string Customer;
            public int NumberOfFilesCompleted;
            public string Status;
            public string JobStartAt;

            public List<JobFileData> Files;
            
            public ClassJob()
            {
                string temp = "";

                Code = temp;
                Customer = temp;

                NumberOfFilesCompleted = 0;
                
                Status = "not cutting";
                JobStartAt = temp;

                Files = new List<JobFileData>();
            }
        }
    }
}
