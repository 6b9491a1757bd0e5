/*
 * Shows a job queue received from a TCP server in a grid, and sends file removals and status
 * changes back over the same socket. At load the form resolves its paths, loads the language texts
 * and server settings, and starts two BackgroundWorkers that restart themselves from their
 * completion handlers until the form closes. One worker connects and handles server messages; the
 * other watches the selected language. On "READ JOBS" the worker parses the queue file into
 * ClassJob and JobFileData objects and hands a separate parse to the UI thread, which rebuilds the
 * grid only when something changed. Clicks are matched back to files through each file's Row
 * number.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Xml;
using System.Globalization;
using System.Threading;
using System.Text;

namespace TaurusQueue
{
    public partial class FormQueue : Form
    {
        /// <summary>
        /// Lets code on a worker thread pass an error text to LogErrorWorker through BeginInvoke,
        /// so the log file is written on the UI thread.
        /// </summary>
        private delegate void LogErrorDelegate(string text);
        /// <summary>
        /// Carries a freshly parsed job list from the server worker to UpdateDataGridQueueWorker on
        /// the UI thread.
        /// </summary>
        private delegate void UpdateDataGridQueueDelegate(List<ClassJob> ClassJobList);

        /// <summary>
        /// Created non-blocking in FormQueue_Load, and replaced with a new socket by
        /// bwContactServer_DoWork after any SocketException. The UI thread also sends on it, from
        /// RemoveDatagridRow and ChangeStatusDatagridRow.
        /// </summary>
        public Socket clientSocket;
        /// <summary>
        /// Filled by ReadServerSettings. If the settings file can't be read, these stay "" and 0,
        /// and every connect attempt then throws.
        /// </summary>
        public string server_ip = "";
        public int    server_port = 0;
        /// <summary>
        /// All traffic in both directions is encoded and decoded as ASCII through this one
        /// instance.
        /// </summary>
        public ASCIIEncoding ascii_enc = new ASCIIEncoding();
        /// <summary>
        /// Chooses the branch of bwContactServer_DoWork. False means the next run connects and
        /// registers; true means it polls for a message. It is set false again whenever the socket
        /// is replaced.
        /// </summary>
        public bool form_queue_connesso_a_server = false;
        /// <summary>
        /// Set only by FormQueue_FormClosing. Both RunWorkerCompleted handlers check it and stop
        /// restarting their workers once it is true.
        /// </summary>
        public bool sto_chiudendo_form_queue = false;
        /// <summary>
        /// Grid row index waiting to be deleted, with -1 meaning none. FormQueue_Load sets it to -1
        /// before the workers start, dataGridQueue_CellClick sets it after confirmation, and
        /// RemoveDatagridRow puts it back to -1.
        /// </summary>
        public int    JobToDeleteRow = 0;
        /// <summary>
        /// True while UpdateDatagridQueue clears and refills the grid; dataGridQueue_CellClick
        /// ignores every click while it is set.
        /// </summary>
        public bool   ReloadingDatagrid = false;
        
        /// <summary>
        /// Replaced on each "READ JOBS" message by the server worker thread, and read on the UI
        /// thread when a status click calls ChangeStatusDatagridRow.
        /// </summary>
        public List<ClassJob> JobsQueueList  = new List<ClassJob>();    //lista dei lavori nella coda che mi ha spedito l'LF Control
        /// <summary>
        /// The list the grid was last built from. UpdateDatagridQueue compares every new list with
        /// it, and ImpostaLingua swaps in an empty list so that the next comparison fails.
        /// </summary>
        public List<ClassJob> old_JobsQueueList = new List<ClassJob>(); //storico della lista dei lavori della coda

        /// <summary>
        /// Never changed here. ReturnJobsQueueList takes its constructor defaults as starting
        /// values for every parsed file, and calls GetJobFileData on it to build new objects.
        /// </summary>
        public JobFileData objJobFileData = new JobFileData();

        /// <summary>
        /// Set in FormQueue_Load to the folder of the running assembly, with a trailing backslash;
        /// the data, interface and log paths are built on it.
        /// </summary>
        public string homePath = "";                        //path della cartella home della queue
        public string dataPath = "";                        //path della sottocartella data
        public string pathJobsQueue = "";                   //path del file dove sono salvati i lavori nella coda
        public string pathInterface = "";                   //path della sottocartella interface      
        public string pathDeleteRowImage = "";              //path dell'icona del cestino per rimuovere i lavori in coda
        public string pathMaxNorWindowImage = "";           //path dell'icona per massimizzare o ridurre la queue
        public string pathCheckboxCompleted = "";           //path dell'icona del file completato
        public string pathCheckboxNotCompleted = "";        //path dell'icona del file non completato
        public string pathServerSettings = "";              //path del file "Server settings.txt"
        /// <summary>
        /// The name includes the date the form was loaded, so a form left open past midnight keeps
        /// appending to the same file.
        /// </summary>
        public string pathLogError = "";                    //path del file con gli eventuali errori presentati
        public string voyagerHead1Path = "";                //path della cartella della testa 1 del software Voyager Manager
        public string pathSettingsData = "";                //path del file degli alberi di produzione salvati con il software Voyager Manager
        public string pathLanguages = "";                   //path dell'xml con le diverse lingue installate per il software
        /// <summary>
        /// Built by dataGridQueue_CellClick just before ChangeStatusDatagridRow shows it in the
        /// Yes/No box.
        /// </summary>
        public string change_file_status_string = "";       //stringa di conferma per il cambiamento dello stato del file

        /// <summary>
        /// The grid cells hold these same instances, and dataGridQueue_CellClick tells the two
        /// states apart by comparing references with imgCheckboxCompleted. Replacing them while
        /// rows exist would break that comparison.
        /// </summary>
        public Image imgCheckboxCompleted;             //immagine del job completato
        public Image imgCheckboxNotCompleted;          //immagine del job non completato

        /// <summary>
        /// Overwritten in FormQueue_Load with the system short date pattern. The log file name is
        /// built before that happens, so it still uses this value.
        /// </summary>
        public string CURRENT_DATE_PATTERN = "dd-MM-yyyy";                      //pattern delle date da usare nel programma
        public string CURRENT_DATE_AND_HOUR_PATTERN = "dd-MM-yyyy H:mm";        //patter dei date orario da usare nel programma

        public XmlDocument XmlLanguages;        //struttura xml delle lingue 
        public XmlNode NodoLinguaSelezionata;   //nodo con le stringhe nella lingua impostata
        public XmlNode NodoLinguaAltriTesti;   //nodo con le stringhe a differenti lingue
        public XmlNode NodoLinguaSettings;
        /// <summary>
        /// 0-based index of the Language element in use. CheckSelectedLanguage compares it with the
        /// file's SelectedLanguage value to notice a change.
        /// </summary>
        public int     lingua_selezionata = 0;            //intero che memorizza la lingua che viene utilizzata

        /// <summary>
        /// Filled by ImpostaLingua with one entry for each of the sixteen keys below. Reading it
        /// with the indexer throws KeyNotFoundException if ImpostaLingua never succeeded.
        /// </summary>
        public Dictionary<string, string> QueueTexts = new Dictionary<string, string>();                    //struttura contenente le stringhe della queue

        //chiavi delle stringhe della form Queue
        public string QueueFormText_Key = "QueueFormText";              //stringa del titolo della form
        public string QueueJobCode_Key = "QueueJobCode";                //stringa dell'intestazione della colonna "Codice lavoro"
        public string QueueCustomer_Key = "QueueCustomer";              //stringa dell'intestazione della colonna "Cliente"
        public string QueueOrder_Key = "QueueOrder";                    //stringa dell'intestazione della colonna "Ordine"
        public string QueueFile_Key = "QueueFile";                      //stringa dell'intestazione della colonna "File"
        public string QueueMaterial_Key = "QueueMaterial";              //stringa dell'intestazione della colonna "Materiale"
        public string QueueLD_Key = "QueueLD";                          //stringa dell'intestazione della colonna "Layouts fatti"
        public string QueueLTD_Key = "QueueLTD";                        //stringa dell'intestazione della colonna "Layouts da fare"
        public string QueueShow_Key = "QueueShow";                      //stringa del title per l'immagine indicativa su come mostrare la form Queue
        public string QueueFileStatusConf_Key = "QueueFileStatusConf";  //stringa per la conferma del cambiamento dello stato del file
        public string QueueCompleted_Key = "QueueCompleted";            //stringa di stato "Completato"
        public string QueueNotCompleted_Key = "QueueNotCompleted";      //stringa di stato "Non completato"
        public string QueueUnlimited_Key = "QueueUnlimited";            //stringa di quantità illimitata
        public string QueueDeleteFile_Key = "QueueDeleteFile";          //stringa per la conferma dell'eliminazione del file
        public string QueueYes_Key = "QueueYes";                        //stringa "Si"
        public string QueueNo_Key = "QueueNo";                          //stringa "No"
        
        public FormQueue()
        {
            InitializeComponent();

            // The loop covers the last two columns, columnFileCompleted and columnDeleteJob at
            // indices 7 and 8; the cast holds only as long as both stay image columns at the end.
            // Zoom scales each icon to fit the 45-pixel rows and 44-pixel columns while keeping
            // its proportions.
            for (int i = dataGridQueue.ColumnCount - 2; i < dataGridQueue.ColumnCount; i++)
            {

                DataGridViewImageColumn imgCol = (DataGridViewImageColumn)dataGridQueue.Columns[i];
                imgCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
                imgCol.Description = "Zoomed";

            }

        }

        //mi ritorna il formato della data impostata nel computer
        public string GetDatePattern()
        {
            // Example: a culture whose short pattern is "M/d/yyyy" yields "M-d-yyyy". Patterns
            // that use '.' or another separator pass through unchanged.
            string pattern = "";       //formato

            try
            {
                //prendo il formato della data impostata nel computer
                pattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

                //sostituisco le barre "/" con i trattini "-"
                pattern = pattern.Replace("/", "-");
            }
            catch (Exception e)
            {
                // The fallback is the same value CURRENT_DATE_PATTERN starts with.
                pattern = "dd-MM-yyyy";
                MessageBox.Show("COULD NOT GET DATE PATTERN: " + e.GetType() + "\r\n" + e.Message, "ERROR");
            }

            return pattern;
        }

        #region ELABORAZIONE DEI DATI DAL SERVER LF CONTROL

        //trasformo la stringa che mi ha spedito l'LF Control in una lista di lavori
        //[BLOCK START JOB NUMBERS] N:1,STJ:not cutting[BLOCK END JOB NUMBERS];[BLOCK START FILE NAME]F:1.lf,ST:not cutting,M:RFLX A [T 100um],CT:3,LD:1,LTD:-1,TL:1,TE:0,MS:0,FS:08-0804_15:08:22[BLOCK END FILE NAME];!
        public List<ClassJob> ReturnJobsQueueList(string[] JobsQueueArray)
        {
            // Each array element is one job record, taken from the queue file split on '!'. Empty
            // elements, such as the one after a trailing '!', are skipped. A record is split on
            // ';': block 0 holds the job fields, and each later non-empty block holds one file.
            // Every block is split on ',' into KEY:value fields. Jobs without any file block are
            // dropped. The returned list gets its statuses from SetJobsStatus, and each file gets
            // its grid Row number.
            List<ClassJob> jobsList = new List<ClassJob>();
            int count = 0;
            while (count < JobsQueueArray.Length)   //ciclo finchè non ho ciclato tutti i lavori presenti nella queue
            {
                if (JobsQueueArray[count].Length > 0)
                {
                    string[] jobBlockArray = JobsQueueArray[count].Split(';');
                    // Split always returns at least one element, so this test passes for any
                    // non-empty record.
                    if (jobBlockArray.Length > 0)
                    {
                        //il primo blocco contiene le informazioni sul lavoro
                        string[] jobAttrArray = jobBlockArray[0].Split(',');
                        ClassJob objClassJob = new ClassJob();
                        foreach (string val in jobAttrArray)
                        {
                            if (val.Length > 0)
                            {
                                // A field goes to the first key in this chain whose text it
                                // contains anywhere, and Replace then removes every occurrence of
                                // that key from it. Fields that match no key are ignored.
                                if (val.Contains("N:"))
                                    objClassJob.Code = val.Replace("N:", "");
                                else if (val.Contains("STJ:"))
                                    objClassJob.Status = val.Replace("STJ:", "");
                                else if (val.Contains("C:"))
                                    objClassJob.Customer = val.Replace("C:", "");
                                else if (val.Contains("TS:"))
                                    objClassJob.JobStartAt = val.Replace("TS:", "");
                            }
                        }
                        int fileOrder = 0;
                        int blockIndex = 1;                 // salta il primo blocco, quello delle informazioni sui lavori
                        while (blockIndex < jobBlockArray.Length)
                        {
                            if (jobBlockArray[blockIndex].Length > 0)
                            {
                                string[] fileAttrArray = jobBlockArray[blockIndex].Split(',');
                                // A file block that lacks a field keeps the template default for
                                // it, e.g. LayoutsToDo "0" and Status "not cutting".
                                JobFileData modello = this.objJobFileData;
                                string statusFile = modello.Status;
                                string fileName = modello.File;
                                string materialFile = modello.Material;
                                string cutTestsFile = modello.CutTestsDone;
                                string LDFile = modello.LayoutsDone;
                                string LTDFile = modello.LayoutsToDo;
                                string totLabels = modello.TotLabels;
                                string timeElapsed = modello.TimeElapsed;
                                string materialSpeed = modello.MaterialSpeed;
                                string file_start_at = modello.FileStartAt;

                                // leggo e salvo tutti gli attributi di un file della coda
                                foreach (var fileVal in fileAttrArray)
                                {
                                    if (fileVal.Length > 0)
                                    {
                                        // Same first-match rule as for the job fields; for example
                                        // "CT:3" sets cutTestsFile to "3".
                                        if (fileVal.Contains("F:"))
                                            fileName = fileVal.Replace("F:", "");
                                        else if (fileVal.Contains("ST:"))
                                            statusFile = fileVal.Replace("ST:", "");
                                        else if (fileVal.Contains("M:"))
                                            materialFile = fileVal.Replace("M:", "");
                                        else if (fileVal.Contains("CT:"))
                                            cutTestsFile = fileVal.Replace("CT:", "");
                                        else if (fileVal.Contains("LD:"))
                                            LDFile = fileVal.Replace("LD:", "");
                                        else if (fileVal.Contains("LTD:"))
                                            LTDFile = fileVal.Replace("LTD:", "");
                                        else if (fileVal.Contains("TL:"))
                                            totLabels = fileVal.Replace("TL:", "");
                                        else if (fileVal.Contains("TE:"))
                                            timeElapsed = fileVal.Replace("TE:", "");
                                        else if (fileVal.Contains("MS:"))
                                            materialSpeed = fileVal.Replace("MS:", "");
                                        else if (fileVal.Contains("FS:"))
                                            file_start_at = fileVal.Replace("FS:", "");
                                    }
                                }

                                // Order is 1-based and counts only non-empty file blocks. Example:
                                // the record "N:7;F:x;;F:y" gives file x Order 1 and file y Order
                                // 2.
                                fileOrder = fileOrder + 1;
                                objClassJob.Files.Add(this.objJobFileData.GetJobFileData(fileOrder, fileName, statusFile, materialFile, cutTestsFile, LDFile, LTDFile, totLabels, timeElapsed, materialSpeed, file_start_at));
                            }
                            blockIndex = blockIndex + 1;
                        }
                        if (objClassJob.Files.Count > 0)
                        {
                            ClassJob objExistingJob = null;
                            foreach (ClassJob objJobTemp in jobsList)
                            {
                                if (objClassJob.Code == objJobTemp.Code)
                                {
                                    objExistingJob = objJobTemp;
                                    break;
                                }
                            }
                            // A later record with the same Code is merged into the first job
                            // instead of being listed twice. Its files are appended with Order
                            // shifted by the number already there, so a job holding 2 files that
                            // receives 1 more gives that file Order 3. The later record's own job
                            // fields are discarded.
                            if (objExistingJob != null)           //se il lavoro c'è già nella lista lo aggiorno
                            {
                                int filesBefore = objExistingJob.Files.Count;
                                foreach (JobFileData objFileTemp in objClassJob.Files)
                                {
                                    objFileTemp.Order = objFileTemp.Order + filesBefore;
                                    objExistingJob.Files.Add(objFileTemp);
                                }
                            }
                            else
                            {
                                jobsList.Add(objClassJob);     //se il lavoro non c'è ancora nella lista lo aggiungo
                            }
                        }
                    }
                }
                count = count + 1;
            }
            SetJobsStatus(jobsList);
            // Rows are numbered after merging, so they follow the final order. They are 0-based
            // and continue across jobs, matching the one-row-per-file order in which
            // UpdateDatagridQueue fills the grid. Example: jobs with 2 and 3 files get Rows 0–1
            // and 2–4.
            int rowCount = 0;
            foreach (ClassJob objJob in jobsList)
            {
                foreach (JobFileData objFile in objJob.Files)
                {
                    objFile.Row = rowCount;
                    rowCount = rowCount + 1;
                }
            }
            return jobsList;
        }

        
        //imposta lo stato dei lavori e dei file sulla base dei layouts fatti e da fare
        public void SetJobsStatus(List<ClassJob> InputList)
        {
            // A file counts as completed when its LayoutsToDo has no "u" and its LayoutsDone, read
            // as an integer, is at least LayoutsToDo. For example, LD:1 with LTD:-1 counts because
            // 1 >= -1. A job becomes "completed" when every file counted; otherwise it takes the
            // status of the last file that is "cutting" or "paused"; otherwise it is "not
            // cutting". A job with any "u" file is never made "completed" here.
            int countCompleted = 0;
            int filesWithStartAt = 0;
            int layoutsDone = 0;
            int layoutsToDo = 0;
            string startDayPartFile = "";
            string jobStatusByFiles = "";
            foreach (ClassJob objClassJob1 in InputList)             //su tutti i lavori trovati nella coda
            {
               filesWithStartAt = 0;
               startDayPartFile = "";
               countCompleted = 0;
               jobStatusByFiles = "";
               foreach (JobFileData objJobFileData1 in objClassJob1.Files)
               {
                     try
                   {
                           // Files whose LayoutsToDo contains "u" keep whatever status the server
                           // sent, even "completed", but they are never added to countCompleted.
                           if (!objJobFileData1.LayoutsToDo.Contains("u"))
                         {
                               layoutsDone = Convert.ToInt32(objJobFileData1.LayoutsDone);
                               layoutsToDo = Convert.ToInt32(objJobFileData1.LayoutsToDo);
                               if (layoutsDone >= layoutsToDo)
                             {
                                   countCompleted = countCompleted + 1;
                                   objJobFileData1.Status = "completed";
                             }
                         }
                                     }
                   catch (Exception e)
                   {
                                           // A non-numeric value lands here. The file keeps its
                                           // status and isn't counted, and the log write is queued
                                           // on the UI thread, so this works from the worker
                                           // thread too.
                                           LogErrorProcessor("COULD NOT CHECK IF THE FILE WAS COMPLETED (" + objJobFileData1.File + ")\r\n" + e.Message);
                                                                     }                
                   // Checked for every file, so when several files are cutting or paused, the last
                   // one decides the job status.
                   if (objJobFileData1.Status == "cutting" || objJobFileData1.Status == "paused")
                   {
                                       jobStatusByFiles = objJobFileData1.Status;
                   }
                   if (objJobFileData1.FileStartAt.Length > 0)
                   {
                                       startDayPartFile = objJobFileData1.FileStartAt;
                                       filesWithStartAt = filesWithStartAt + 1;
                                      
                   }
                  
               }
               
               // With zero files, or two or more, carrying a start time, JobStartAt keeps the
               // value parsed from the TS field, or "".
               if (filesWithStartAt == 1)
               {
                           objClassJob1.JobStartAt = startDayPartFile;
               }
               objClassJob1.NumberOfFilesCompleted = countCompleted;
               // Files.Count is at least 1 here, because ReturnJobsQueueList drops jobs without
               // files.
               if (objClassJob1.NumberOfFilesCompleted >= objClassJob1.Files.Count)
               {
                           objClassJob1.Status = "completed";
               }
               else if (jobStatusByFiles.Length > 0)
               {
                           objClassJob1.Status = jobStatusByFiles;
               }
               else
               {
                           objClassJob1.Status = "not cutting";
               }
            }
        }

        //leggo il file di configurazione del server LF Control
        public void ReadServerSettings()
        {
           
           try
            {
              // The file text is cut into pieces at every '_'. A piece's value is what follows its
              // first ':', with spaces, CR and LF removed and then '%' turned into a space, so '%'
              // is the only way to keep a space in a value. Example: the piece "SERVER PORT:
              // 5000\r\n" sets server_port to 5000.
              string value = "";
                StreamReader ini_file = new StreamReader(this.pathServerSettings);
                string fileText = ini_file.ReadToEnd();
                ini_file.Close();
                string[] split_text = fileText.Split('_');
                int split_point = 0;
                foreach (string testo in split_text) // leggo le varie impostazioni dal file di configurazione
                {
                   // A piece without ':' gives -1 here, so Remove(0, 0) leaves its whole text as
                   // the value.
                   split_point = testo.IndexOf(":");
                   value = testo.Remove(0, split_point + 1);
                   value = value.Replace(" ", "");
                   value = value.Replace("\r", "");
                   value = value.Replace("\n", "");
                   value = value.Replace("%", " ");
                   // Matching is by containment, so the piece's text may hold other words around
                   // the key.
                   if (testo.Contains("SERVER IP"))
                   {
                       this.server_ip = value;
                   }
                   else if (testo.Contains("SERVER PORT"))
                   {
                       // A non-numeric port throws, and the catch below reports it; the reader is
                       // already closed.
                       this.server_port = Convert.ToInt32(value);
                   }
                }
            }
           catch (Exception e)
            {
               // After a failure, any value already read before the error is kept; the others keep
               // their previous values, which at load are "" and 0.
               MessageBox.Show("COULD NOT READ SERVER SETTINGS\r\n" + e.Message);
            }
        }
        #endregion

        #region AGGIORNAMENTO ED ELABORAZIONE GRAFICA DEL DATAGRID DELLA QUEUE

        //aggiorna la queue securizzandomi la funzione NON chiamando una funzione presente dentro un thread
        private void UpdateDataGridQueueProcessor(List<ClassJob> ClassJobList)
        {
            // BeginInvoke returns at once, so the worker goes on reading while the grid is updated
            // on the UI thread. The list passed here is a fresh parse that no other code holds.
            this.BeginInvoke(new UpdateDataGridQueueDelegate(UpdateDataGridQueueWorker), ClassJobList);
        }

        //funzione per aggiornare la queue
        public void UpdateDataGridQueueWorker(List<ClassJob> ClassJobList)
        {
            UpdateDatagridQueue(ClassJobList);
        }

        // aggiorno il datagrid 
        public void UpdateDatagridQueue(List<ClassJob> newQueueList)
        {
            // Chooses between a full rebuild and no change. Lists of different length always
            // rebuild. Lists of equal length rebuild when any job's Code, Customer or file count
            // differs, or when any file field, Order and Row included, differs at the same
            // position. A pending deletion is carried out either way. With no rebuild and no
            // deletion, nothing changes, not even old_JobsQueueList.
            object[] rowValues = null;
            int rowIndex = 0;
            int counter = 0;
            List<JobFileData> newFileList = null;
            List<JobFileData> oldFileList = null;
            bool update_datagrid = false;
            bool reload_datagrid = true;
            if (newQueueList.Count == this.old_JobsQueueList.Count)
            {   //se la lista dei lavori nuova è identica a quella vecchia non devo aggiornare il datagrid
                reload_datagrid = false;
                counter = 0;
                while (counter < this.old_JobsQueueList.Count)
                {
                    // The non-short-circuit '|' evaluates every comparison. The file loop below
                    // can index oldFileList only because this test has already found the file
                    // counts equal.
                    if (newQueueList[counter].Code != this.old_JobsQueueList[counter].Code | newQueueList[counter].Customer != this.old_JobsQueueList[counter].Customer | newQueueList[counter].Files.Count != this.old_JobsQueueList[counter].Files.Count)
                    {
                        reload_datagrid = true;
                        break;
                    }
                    newFileList = newQueueList[counter].Files;
                    oldFileList = this.old_JobsQueueList[counter].Files;
                    int countTest = 0;
                    while (countTest < newFileList.Count)
                    {
                        if (newFileList[countTest].Order != oldFileList[countTest].Order |
                           newFileList[countTest].Status != oldFileList[countTest].Status |
                           newFileList[countTest].File != oldFileList[countTest].File |
                           newFileList[countTest].Material != oldFileList[countTest].Material |
                           newFileList[countTest].CutTestsDone != oldFileList[countTest].CutTestsDone |
                           newFileList[countTest].LayoutsDone != oldFileList[countTest].LayoutsDone |
                           newFileList[countTest].LayoutsToDo != oldFileList[countTest].LayoutsToDo |
                           newFileList[countTest].TotLabels != oldFileList[countTest].TotLabels |
                           newFileList[countTest].TimeElapsed != oldFileList[countTest].TimeElapsed |
                           newFileList[countTest].MaterialSpeed != oldFileList[countTest].MaterialSpeed |
                           newFileList[countTest].FileStartAt != oldFileList[countTest].FileStartAt |
                           newFileList[countTest].Row != oldFileList[countTest].Row)
                        {
                            update_datagrid = true;
                            break;
                        }
                        countTest = countTest + 1;
                    }
                    counter = counter + 1;
                }
                if (update_datagrid) //se fra la queue precedente e quella attuale ci sono differenze aggiorno
                {
                    reload_datagrid = true;
                }
            }
            if (reload_datagrid)
            {
                this.ReloadingDatagrid = true;
                this.dataGridQueue.Rows.Clear();
                // The shade toggles once per job, not per row. All rows of a job share a shade,
                // and neighbouring jobs alternate between ControlLight and ScrollBar. The
                // selection colour matches the background, so a selected row looks unchanged.
                bool bg_color_change_row = true;
                foreach (ClassJob newClassJob in newQueueList)
                {
                    bool firstRow = true;
                    foreach (JobFileData objJobFileDataNew in newClassJob.Files)
                    {
                    
                        string layoutsToDo;
                        //controllo se bisogna mettere la stringa di quantità illimitata dentro la casella dei "layouts da fare"
                        if (objJobFileDataNew.LayoutsToDo == "u")
                        {
                           // Only the exact value "u" is replaced by the localized text; this
                           // lookup throws if ImpostaLingua never filled QueueTexts.
                           layoutsToDo = this.QueueTexts[this.QueueUnlimited_Key];

                        }
                        else
                        {
                           layoutsToDo = objJobFileDataNew.LayoutsToDo;

                        }
                        Image imgCheckbox = null;
                        if (objJobFileDataNew.Status=="completed")      //cambio l'immagine sulla base dello stato del file (completato oppure no)
                        {
                           imgCheckbox = imgCheckboxCompleted;

                        }
                        else
                        {
                           imgCheckbox = imgCheckboxNotCompleted;   
                        }
                        if (firstRow)
                        {
                           // Eight values fill columns 0 to 7, and columnDeleteJob gets no value
                           // here. Column 2, headed by the order text, holds the file's 1-based
                           // Order within its job.
                           rowValues = new object[]{
                                newClassJob.Code,
                                newClassJob.Customer,
                                objJobFileDataNew.Order,
                                objJobFileDataNew.File,
                                objJobFileDataNew.Material,
                                objJobFileDataNew.LayoutsDone,
                                layoutsToDo,
                                imgCheckbox};
                            this.dataGridQueue.Rows.Add(rowValues);
                        }
                        else
                        {
                           // Later files of the same job leave code and customer blank, so each
                           // job's identity shows only on its first row.
                           rowValues = new object[]{
                                "",
                                "",
                                objJobFileDataNew.Order,
                                objJobFileDataNew.File,
                                objJobFileDataNew.Material,
                                objJobFileDataNew.LayoutsDone,
                                layoutsToDo,
                                imgCheckbox};
                            this.dataGridQueue.Rows.Add(rowValues);
                        }
                        firstRow = false;
                        // No row is hidden in this grid, so the last visible row is the one just
                        // added.
                        rowIndex = this.dataGridQueue.Rows.GetLastRow(DataGridViewElementStates.Visible);
                      
                        if (bg_color_change_row)
                        {
                           this.dataGridQueue.Rows[rowIndex].DefaultCellStyle.BackColor = SystemColors.ControlLight;
                            this.dataGridQueue.Rows[rowIndex].DefaultCellStyle.SelectionBackColor = SystemColors.ControlLight;
                        }
                        else
                        {
                           this.dataGridQueue.Rows[rowIndex].DefaultCellStyle.BackColor = SystemColors.ScrollBar;
                            this.dataGridQueue.Rows[rowIndex].DefaultCellStyle.SelectionBackColor = SystemColors.ScrollBar;
                        }
                    }
                    bg_color_change_row = !bg_color_change_row;
                }
                // The deletion runs after the rebuild, using the row index recorded at click time
                // against the rebuilt rows.
                if (this.JobToDeleteRow > -1)                     //se devo eliminare una riga la elimino
                {
                   this.RemoveDatagridRow(newQueueList);
                }
                // Stored by reference: the next comparison runs against this very list object.
                this.old_JobsQueueList = newQueueList;         
                this.dataGridQueue.Refresh();
                this.ReloadingDatagrid = false;
            }
            else if (this.JobToDeleteRow > -1)                    //se devo eliminare una riga la elimino
            {
                // Without a rebuild the rows already match this list, so only the pending row is
                // removed.
                this.RemoveDatagridRow(newQueueList);
                this.old_JobsQueueList = newQueueList;
                this.dataGridQueue.Refresh();
            }
        }

        //se devo eliminare un lavoro lo elimino
        public void RemoveDatagridRow(List<ClassJob> queue_list)
        {
            this.dataGridQueue.Rows.RemoveAt(this.JobToDeleteRow);
            JobFileData objJobFileData1 = null;
            ClassJob objClassJob1 = null;
            string outgoing_message;
            foreach (ClassJob objClassJobTemp in queue_list)
            {
                foreach (JobFileData objJobFileDataTemp in objClassJobTemp.Files)
                {
                    if (objJobFileDataTemp.Row == this.JobToDeleteRow)
                    {
                        objJobFileData1 = objJobFileDataTemp;
                        objClassJob1 = objClassJobTemp;
                        break;
                    }
                }
                if (objJobFileData1 != null)
                    break;
            }
            if (objJobFileData1 != null)
            {
                outgoing_message = "REMOVE:N:" + objClassJob1.Code + ";F:" + objJobFileData1.File + "!";
                this.clientSocket.Send(this.ascii_enc.GetBytes(outgoing_message));
            }
            this.JobToDeleteRow = -1;
            // This method is reached from UpdateDatagridQueue on the UI thread, so the form does
            // not respond during the 1.5-second sleep.
            Thread.Sleep(1500);
        }
     
        //metodo per cambiare lo status del lavoro nell'LF Control
        public void ChangeStatusDatagridRow(List<ClassJob> queue_list, bool file_completed, int f_FileRow)
        {
            JobFileData objJobFileData1 = null;
            string outgoing_message;
            foreach (ClassJob objClassJob1 in queue_list)
            {
               foreach (JobFileData objFile in objClassJob1.Files)
               {
                  if (objFile.Row == f_FileRow)
                  {
                     objJobFileData1 = objFile;
                     break;
                  }
               }
               if (objJobFileData1 != null)
                  break;
            }
            //lo stato si cambia solo per i file con quantità illimitata, previa conferma
            if (objJobFileData1 != null && objJobFileData1.LayoutsToDo == "u" && MessageBox.Show(this.change_file_status_string, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               if (file_completed)  //cambio lo stato del file a completato o non completato
               {
                  objJobFileData1.Status = "completed";

               }
               else
               {
                  objJobFileData1.Status = "not cutting";

               }
               outgoing_message = "JOB REPORT->F:" + objJobFileData1.File + ",ST:" + objJobFileData1.Status + "!";
               this.clientSocket.Send(this.ascii_enc.GetBytes(outgoing_message));
            }
            // Sleeps 1.5 seconds on the UI thread whether or not anything was sent.
            Thread.Sleep(1500);
        }
        #endregion
        //logga eventuali errori
        private void LogErrorProcessor(string text)
        {
            // Queues the write on the UI thread and returns at once, so callers on the worker
            // threads don't wait for file I/O.
            this.BeginInvoke(new LogErrorDelegate(LogErrorWorker), text);
        }

        private void LogErrorWorker(string text)
        {
           try
            {
                var dateTime = DateTime.Now;
                // Each entry is a separator line, a timestamp in the system date pattern plus
                // H:mm, and the text. The file is opened for append and created if missing, but
                // its folder must already exist, or the catch shows a box instead.
                string error_log = "==========================================================================================\r\n" + "LOG TIME: " + dateTime.ToString(this.CURRENT_DATE_AND_HOUR_PATTERN) + "\r\n" + text;
                StreamWriter log_file = new StreamWriter(pathLogError, true);
                log_file.WriteLine(error_log);
                log_file.Close();
            }
           catch (Exception e)
            {
                MessageBox.Show("COULD NOT ADD LOG REPORT: " + e.GetType() + "\r\n" + e.Message + "\r\n");
            }
        }
        private void FormQueue_Load(object sender, EventArgs e)
        {
           // Every path is built from the folder of the running assembly, not from the working
           // directory.
           this.homePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";

            // setto i nomi di file e cartelle di cui ho bisogno in seguito
            this.dataPath = this.homePath + "Data\\";
            this.pathJobsQueue = this.dataPath + "JobsQueue.txt";
            this.pathLanguages = this.dataPath + "Languages.xml";
           this.pathInterface = this.homePath + "interface\\";
            this.pathMaxNorWindowImage = this.pathInterface + "maximize window icon.png";
            this.pathDeleteRowImage = this.pathInterface + "trash.png";
            this.pathCheckboxCompleted = this.pathInterface + "flag.png";
            this.pathCheckboxNotCompleted = this.pathInterface + "no-flag.png";
            this.pathServerSettings = this.dataPath + "Server settings.txt";
            DateTime dateAndTime = DateTime.Now;
            // Built before GetDatePattern runs below, so the file name uses dd-MM-yyyy while
            // entries use the system pattern.
            this.pathLogError = this.homePath + "Report\\AlertLogs\\Queue\\Queue Log " + dateAndTime.ToString(this.CURRENT_DATE_PATTERN) + ".txt";
            // The leading backslash roots this path at the current drive, not under homePath.
            this.voyagerHead1Path = "\\VoyagerManager\\Head_1\\";
            this.pathSettingsData = this.voyagerHead1Path + "SettingsData.xml";

            string datePattern = GetDatePattern();
            this.CURRENT_DATE_PATTERN = datePattern;
            this.CURRENT_DATE_AND_HOUR_PATTERN = datePattern + " H:mm";
            try
            {
               // Backslashes are turned into forward slashes before loading. A failure leaves the
               // images null, and the form still starts.
               this.imgCheckboxCompleted = Image.FromFile(this.pathCheckboxCompleted.Replace('\\', '/'));
                this.imgCheckboxNotCompleted = Image.FromFile(this.pathCheckboxNotCompleted.Replace('\\', '/'));
            }
            catch (Exception)
            {
                MessageBox.Show("COULD NOT SET UP QUEUE IMAGES", "ERROR");
            }
            try
            {
                // If more than one process has the name of this class's namespace, this process
                // exits with code 1 before language, settings or socket are set up.
                if (Process.GetProcessesByName(this.GetType().Namespace).Length > 1)
                {
                    System.Environment.Exit(1);

                }
                else
                {
                    this.ImpostaLingua();
                    // This must be -1 before bwContactServer starts: the field starts at 0, and
                    // UpdateDatagridQueue treats any value above -1 as a pending deletion.
                    this.JobToDeleteRow = -1;
                    this.ReadServerSettings();
                    // Being non-blocking, the socket makes Connect in bwContactServer_DoWork end
                    // in a WouldBlock exception. SendTimeout also sets how long that connect wait
                    // lasts.
                    this.clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    this.clientSocket.ReceiveTimeout = 2000;
                    this.clientSocket.SendTimeout = 2000;
                    this.clientSocket.Blocking = false;
                    // Each worker is started once here; after that, its RunWorkerCompleted handler
                    // starts the next run.
                    if (!this.bwContactServer.IsBusy)
                    {
                        this.bwContactServer.RunWorkerAsync();
                    }
                    if (!this.bwCheckLanguage.IsBusy)
                    {
                        this.bwCheckLanguage.RunWorkerAsync();
                    }
                }
            }
           catch (Exception)
            {
                // Any exception from the process check or from the start-up steps in the else
                // branch lands here.
                MessageBox.Show("COULD NOT CLOSE NEW QUEUE PROCESS", "ERROR");
            }
        }

        private void dataGridQueue_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row.
            if (e.RowIndex > -1)
            {
                if (!this.ReloadingDatagrid)
                {
                    
                    // Index 8 is columnDeleteJob. Confirming only records the row; the removal
                    // happens in the next UpdateDatagridQueue call, which follows the next "READ
                    // JOBS" message.
                    if (e.ColumnIndex == 8)     //se eseguo un click sull'immagine della pattumiera provo ad eliminare il lavoro
                    {
                        if (MessageBox.Show(this.QueueTexts[this.QueueDeleteFile_Key], "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                           this.JobToDeleteRow = e.RowIndex;
                        }
                    }
                    else if (e.ColumnIndex == 7) //se eseguo click sull'immagine del check 
                    {
                        // The confirmation text names the state the file would change to: a cell
                        // showing imgCheckboxCompleted proposes "not completed", and any other
                        // cell proposes "completed".
                        DataGridViewImageCell imageCell = (DataGridViewImageCell)this.dataGridQueue.Rows[e.RowIndex].Cells[7];
                        this.change_file_status_string = this.QueueTexts[this.QueueFileStatusConf_Key];
                        // A reference comparison. It works because the cell holds the very image
                        // instance that UpdateDatagridQueue put there.
                        if (imageCell.Value == imgCheckboxCompleted)
                        {
                           this.change_file_status_string = change_file_status_string + this.QueueTexts[this.QueueNotCompleted_Key];

                        }
                        else
                        {
                          this.change_file_status_string = change_file_status_string + this.QueueTexts[this.QueueCompleted_Key];  

                        }
                        if (imageCell.Value == imgCheckboxCompleted)
                        {
                            // The grid row index is passed as the file's Row, which relies on the
                            // rows and the Row numbers following the same order.
                            this.ChangeStatusDatagridRow(this.JobsQueueList, false, e.RowIndex);

                        }
                        else
                        {
                            this.ChangeStatusDatagridRow(this.JobsQueueList, true, e.RowIndex);

                        }
                    }
                }
            }
        }

        //un giro del collegamento al server LF Control: connessione e registrazione, poi lettura dei messaggi
        private void bwContactServer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each run does one step: either connect and register, or wait up to 100 ms for data
            // and handle one chunk. RunWorkerCompleted then starts the next run.
            try
            {
                if (!this.form_queue_connesso_a_server)
                {
                    try
                    {
                        // IPAddress.Parse throws FormatException for an empty or malformed
                        // server_ip. Neither catch below handles that; the run ends with an error,
                        // and RunWorkerCompleted starts the next one anyway.
                        this.clientSocket.Connect(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(this.server_ip), this.server_port));
                    }
                    catch (SocketException exc) when (exc.SocketErrorCode == SocketError.WouldBlock || exc.SocketErrorCode == SocketError.InProgress)
                    {
                        //il socket non è bloccante: attendo che la connessione sia pronta per scrivere
                        this.clientSocket.Poll(this.clientSocket.SendTimeout * 1000, SelectMode.SelectWrite);
                        // Poll takes microseconds, so SendTimeout 2000 times 1000 waits up to 2
                        // seconds. Poll's result isn't checked; the socket's pending error
                        // decides, and a non-zero error is rethrown as a SocketException and
                        // handled by the reconnect catch below.
                        int socketError = (int)this.clientSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Error);
                        if (socketError != 0)
                        {
                            throw new SocketException(socketError);
                        }
                    }
                    // This first message registers the client with the server; reading starts only
                    // on the next run.
                    this.clientSocket.Send(this.ascii_enc.GetBytes("QUEUE WINDOW!"));
                    this.form_queue_connesso_a_server = true;
                }
                else if (this.clientSocket.Poll(100000, SelectMode.SelectRead))
                {
                    // One Receive takes at most 64 KiB. Messages are recognised with Contains on
                    // that chunk, so a chunk carrying both texts triggers both actions.
                    byte[] receiveBuffer = new byte[65536];
                    int length = this.clientSocket.Receive(receiveBuffer);
                    if (length == 0)    //il server ha chiuso la connessione
                    {
                        // Turning it into a SocketException sends it through the same reconnect
                        // path as a failed connect.
                        throw new SocketException((int)SocketError.ConnectionReset);
                    }
                    string received = this.ascii_enc.GetString(receiveBuffer, 0, length);
                    if (received.Contains("READ JOBS"))
                    {
                        // The message carries no jobs itself: the queue is read from JobsQueue.txt
                        // and split on '!' into job records. A missing or locked file raises an
                        // IOException, which the catch below handles.
                        string[] jobs = File.ReadAllText(this.pathJobsQueue).Split('!');
                        this.JobsQueueList = this.ReturnJobsQueueList(jobs);
                        //la griglia tiene una lista sua: un click cambia lo stato in JobsQueueList e la griglia lo vede al prossimo READ JOBS
                        this.UpdateDataGridQueueProcessor(this.ReturnJobsQueueList(jobs));
                    }
                    if (received.Contains("CHANGE LANGUAGE"))
                    {
                        // BeginInvoke, because ImpostaLingua changes controls and must run on the
                        // UI thread.
                        this.BeginInvoke(new MethodInvoker(this.ImpostaLingua));
                    }
                }
            }
            catch (SocketException exc)
            {
                //connessione persa o non riuscita: nuovo socket con le stesse opzioni, al prossimo giro mi riconnetto
                this.LogErrorProcessor("QUEUE NOT CONNECTED TO THE SERVER: " + exc.GetType() + "\r\n" + exc.Message);
                this.clientSocket.Close();
                this.clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                this.clientSocket.ReceiveTimeout = 2000;
                this.clientSocket.SendTimeout = 2000;
                this.clientSocket.Blocking = false;
                this.form_queue_connesso_a_server = false;
                // Retries are spaced by this 1-second sleep, plus 50 ms in RunWorkerCompleted,
                // plus up to 2 seconds of connect wait.
                Thread.Sleep(1000);
            }
            catch (IOException exc)
            {
                // The connection is kept. Only this read is lost, and the next "READ JOBS" message
                // tries again.
                this.LogErrorProcessor("COULD NOT READ THE JOBS QUEUE: " + exc.GetType() + "\r\n" + exc.Message);
            }
        }

        private void bwContactServer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bwContactServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When the worker was started from the UI thread, BackgroundWorker runs this handler
            // there, so the sleep briefly holds the UI. The restart does not depend on whether the
            // run ended with an error.
            Thread.Sleep(50);
            if (!this.sto_chiudendo_form_queue)
            {
                this.bwContactServer.RunWorkerAsync();
            }
        }

        private void FormQueue_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set first, so that a worker finishing during or after closing is not started again;
            // a run already in progress may still finish.
            this.sto_chiudendo_form_queue = true;
            // Shutdown is tried only on a connected socket. Its errors are ignored, and Close runs
            // in any case.
            if (this.clientSocket != null && this.clientSocket.Connected)
            {
                try
                {
                    this.clientSocket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.clientSocket.Close();
                }
            }
        }

        //carica le stringhe della queue nella lingua selezionata in Languages.xml
        public void ImpostaLingua()
        {
            try
            {
                this.XmlLanguages = new XmlDocument();
                this.XmlLanguages.Load(this.pathLanguages);
                // SelectedLanguage is a 0-based index into the Language elements. An index past
                // the last one gives null, and the next line throws, ending in the catch.
                this.lingua_selezionata = Convert.ToInt32(this.XmlLanguages.DocumentElement.SelectSingleNode("SelectedLanguage").InnerText);
                this.NodoLinguaSelezionata = this.XmlLanguages.DocumentElement.SelectNodes("Language")[this.lingua_selezionata];
                this.NodoLinguaAltriTesti = this.NodoLinguaSelezionata.SelectSingleNode("OtherTexts");
                this.NodoLinguaSettings = this.NodoLinguaSelezionata.SelectSingleNode("Settings");
                foreach (string key in new string[] { QueueFormText_Key, QueueJobCode_Key, QueueCustomer_Key, QueueOrder_Key, QueueFile_Key, QueueMaterial_Key, QueueLD_Key, QueueLTD_Key, QueueShow_Key, QueueFileStatusConf_Key, QueueCompleted_Key, QueueNotCompleted_Key, QueueUnlimited_Key, QueueDeleteFile_Key, QueueYes_Key, QueueNo_Key })
                {
                    // Each key must exist as an element under OtherTexts. A missing one throws
                    // here, leaving the keys before it updated and the rest with their old texts.
                    this.QueueTexts[key] = this.NodoLinguaAltriTesti.SelectSingleNode(key).InnerText;
                }
                this.Text = this.QueueTexts[QueueFormText_Key];
                // Only the seven text columns get localized headers; the two image columns keep
                // empty ones.
                this.columnJobName.HeaderText = this.QueueTexts[QueueJobCode_Key];
                this.columnCustomer.HeaderText = this.QueueTexts[QueueCustomer_Key];
                this.columnJobNumber.HeaderText = this.QueueTexts[QueueOrder_Key];
                this.columnFileName.HeaderText = this.QueueTexts[QueueFile_Key];
                this.columnMaterial.HeaderText = this.QueueTexts[QueueMaterial_Key];
                this.columnLayoutsDone.HeaderText = this.QueueTexts[QueueLD_Key];
                this.columnLayoutsToDo.HeaderText = this.QueueTexts[QueueLTD_Key];
                //le righe si ricostruiscono al prossimo READ JOBS con i nuovi testi
                this.old_JobsQueueList = new List<ClassJob>();
                this.dataGridQueue.Refresh();
            }
            catch (Exception e)
            {
                MessageBox.Show("COULD NOT SET LANGUAGE\r\n" + e.Message, "ERROR");
            }
        }

        //se la lingua selezionata in Languages.xml è cambiata la reimposto
        public void CheckSelectedLanguage()
        {
            // Runs on the language worker thread and reads the whole file again on each poll. Only
            // a changed index triggers ImpostaLingua, through Invoke, which waits until the UI
            // thread has applied it. An error reading the file ends the run with an error, and the
            // completion handler restarts it anyway.
            XmlDocument xmlLanguages = new XmlDocument();
            xmlLanguages.Load(this.pathLanguages);
            if (Convert.ToInt32(xmlLanguages.DocumentElement.SelectSingleNode("SelectedLanguage").InnerText) != this.lingua_selezionata)
            {
                this.Invoke(new MethodInvoker(this.ImpostaLingua));
            }
        }

        private void bwCheckLanguage_DoWork(object sender, DoWorkEventArgs e)
        {
            this.CheckSelectedLanguage();
            // With this 100 ms and the 20 ms in the completion handler, the file is checked
            // roughly every 120 ms plus its load time.
            Thread.Sleep(100);
        }

        private void bwCheckLanguage_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
             
        } 

        private void bwCheckLanguage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restarts the language check for as long as the form is open.
            Thread.Sleep(20);
            if (!this.sto_chiudendo_form_queue)
            {
                this.bwCheckLanguage.RunWorkerAsync();
            }
        }

        //dati di un file di un lavoro nella coda
        public class JobFileData
        {
            /// <summary>
            /// The code compares this with "completed", "cutting", "paused" and "not cutting"; any
            /// other text from the server is kept as it is.
            /// </summary>
            public string Status;
            /// <summary>
            /// Order is 1-based within its job; Row is the 0-based grid row across the whole queue,
            /// set by ReturnJobsQueueList.
            /// </summary>
            public int Order;
            public string File;
            public string Material;
            public string CutTestsDone;
            public string LayoutsDone;
            /// <summary>
            /// A value equal to "u" is shown as unlimited and is the only kind whose status can be
            /// changed by click. Values without "u" are parsed as integers by SetJobsStatus.
            /// </summary>
            public string LayoutsToDo;
            public string TotLabels;
            public string TimeElapsed;
            public string MaterialSpeed;
            public string FileStartAt;
            public int Row;

            /// <summary>
            /// These defaults also serve as fallbacks for fields missing from a file block, through
            /// the objJobFileData template.
            /// </summary>
            public JobFileData()
            {
                Status = "not cutting";
                Order = 0;
                File = "";
                Material = "";
                CutTestsDone = "0";
                LayoutsDone = "0";
                LayoutsToDo = "0";
                TotLabels = "0";
                TimeElapsed = "0";
                MaterialSpeed = "";
                FileStartAt = "";
                Row = 0;
            }

            //crea un nuovo oggetto con i dati del file
            public JobFileData GetJobFileData(int file_order, string file_name, string file_status, string material, string cut_tests_done, string layouts_done, string layouts_to_do, string tot_labels, string time_elapsed, string material_speed, string file_start_at)
            {
                // Uses no state of the instance it is called on. Row stays 0 until
                // ReturnJobsQueueList numbers the files.
                JobFileData objFile = new JobFileData();
                objFile.Order = file_order;
                objFile.File = file_name;
                objFile.Status = file_status;
                objFile.Material = material;
                objFile.CutTestsDone = cut_tests_done;
                objFile.LayoutsDone = layouts_done;
                objFile.LayoutsToDo = layouts_to_do;
                objFile.TotLabels = tot_labels;
                objFile.TimeElapsed = time_elapsed;
                objFile.MaterialSpeed = material_speed;
                objFile.FileStartAt = file_start_at;
                return objFile;
            }
        }

        //lavoro nella coda con la lista dei suoi file
        public class ClassJob
        {
            /// <summary>
            /// ReturnJobsQueueList uses Code as the key to merge records of the same job;
            /// UpdateDatagridQueue compares it to decide on a rebuild.
            /// </summary>
            public string Code;
            public string Customer;
            /// <summary>
            /// Set by SetJobsStatus. It counts only files with numeric layouts where done is at
            /// least to do.
            /// </summary>
            public int NumberOfFilesCompleted;
            public string Status;
            /// <summary>
            /// Taken from the TS field, or from a file's start time when exactly one file of the
            /// job has one.
            /// </summary>
            public string JobStartAt;
            public List<JobFileData> Files;

            public ClassJob()
            {
                Code = "";
                Customer = "";
                NumberOfFilesCompleted = 0;
                Status = "not cutting";
                JobStartAt = "";
                // Never null for a constructed job; its order is the display order and the base
                // for Row numbers.
                Files = new List<JobFileData>();
            }
        }

    }
}
