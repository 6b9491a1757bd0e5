using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ClassJob = TaurusServer.FormServer.ClassJob;
using JobFileData = TaurusServer.FormServer.JobFileData;

namespace FustellatoreBobine
{
    /// <summary>
    /// The CM as the server's client: TaurusServer started beside the CM, bwContactServer asking GET_STATUS!
    /// (one round per run, restarted until the CM closes), the jobs queue it answers, the JOB REPORTs.
    /// </summary>
    public partial class MainForm
    {
        public List<ClassJob> JobsQueueList = new List<ClassJob>();
        // The opened file whose queue layouts to do became the copies, so they are set once per opening.
        ClassPdfProc pdf_copie_da_coda;
        const string SERVER_DISCONNESSO = "SERVER DISCONNECTED";

        /// <summary>
        /// Starts the server unless the CM started it and it still runs (under Mono every managed process is
        /// "mono-sgen": only the Process kept from Start tells), then the link to it.
        /// </summary>
        void AvvioServer()
        {
            bool in_esecuzione;
            try
            {
                in_esecuzione = !this.serverProcess.HasExited;
            }
            catch (InvalidOperationException)
            {
                in_esecuzione = false;  // never started
            }
            try
            {
                if (!in_esecuzione)
                {
                    this.serverProcessStartInfo.FileName = this.path_VirgoServer;
                    this.serverProcessStartInfo.WorkingDirectory = this.path_HOME;
                    this.serverProcessStartInfo.UseShellExecute = false;
                    this.serverProcess = Process.Start(this.serverProcessStartInfo);
                }
            }
            catch (Exception e)
            {
                WriteLog("COULD NOT START " + this.nome_processo_virgo_server + ": " + e.GetType().ToString() + "\r\n" + e.Message);
            }
            if (!this.bwContactServer.IsBusy)
                this.bwContactServer.RunWorkerAsync();
        }

        /// <summary>
        /// On close: the server the CM started is stopped, and with it (under Mono, where /proc names each
        /// process's parent) the queue window it started.
        /// </summary>
        void FermaServer()
        {
            try
            {
                if (this.serverProcess.HasExited)
                    return;
                foreach (string d in Directory.Exists("/proc") ? Directory.GetDirectories("/proc") : new string[0])
                {
                    try
                    {
                        string stat = File.ReadAllText(d + "/stat");
                        if (stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1] == this.serverProcess.Id.ToString())
                            Process.GetProcessById(Convert.ToInt32(Path.GetFileName(d))).Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
                this.serverProcess.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// SERVER IP and SERVER PORT of Data\Server settings.txt ("auto" or empty: this computer's address, as the server does).
        /// </summary>
        IPEndPoint LeggiServerSettings()
        {
            string ip = "";
            int porta = 0;
            foreach (string valore in File.ReadAllText(this.path_ServerSettings).Split('_'))
            {
                string valuestring = valore.Remove(0, valore.IndexOf(":") + 1).Replace(" ", null).Replace("\r", null).Replace("\n", null).Replace("%", " ");
                if (valore.Contains("SERVER IP"))
                    ip = valuestring;
                else if (valore.Contains("SERVER PORT"))
                    porta = Convert.ToInt32(valuestring);
            }
            return new IPEndPoint(ip != "auto" && ip != "" ? IPAddress.Parse(ip) : Dns.Resolve(Dns.GetHostName()).AddressList[0], porta);
        }

        /// <summary>
        /// Reads clientSocket until the server's "CM STATUS:...!" answer is whole (it may come in more reads);
        /// what else the server sends (completed jobs) is skipped. Returns the answer without its '!'.
        /// </summary>
        public string RispostaServer()
        {
            string ricevuto = "";
            while (true)
            {
                int letti = this.clientSocket.Receive(this.clientData);
                if (letti == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                ricevuto += this.ascii_enc.GetString(this.clientData, 0, letti);
                int inizio = ricevuto.IndexOf("CM STATUS:");
                if (inizio >= 0 && ricevuto.IndexOf('!', inizio) > 0)
                    return ricevuto.Substring(inizio, ricevuto.IndexOf('!', inizio) - inizio);
            }
        }

        // One round: connect if needed, GET_STATUS!, its job blocks to ProgressChanged. An error closes the socket
        // and the next round connects again.
        private void bwContactServer_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!this.virgo_connesso_a_server)
                {
                    IPEndPoint server = LeggiServerSettings();
                    this.clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    this.clientSocket.ReceiveTimeout = 2000;
                    this.clientSocket.SendTimeout = 2000;
                    this.clientSocket.Connect(server);
                    this.clientData = new byte[65536];
                    this.virgo_connesso_a_server = true;
                    this.bwContactServer.ReportProgress(1, "CONNECTED TO THE SERVER " + server);
                }
                this.clientSocket.Send(this.ascii_enc.GetBytes("GET_STATUS!"));
                // Blocks: "CM STATUS:<status>", then one per job.
                this.bwContactServer.ReportProgress(100, RispostaServer().Split('\u0017').Skip(1).ToArray());
            }
            catch (Exception ex)
            {
                if (this.clientSocket != null)
                    this.clientSocket.Close();
                if (this.virgo_connesso_a_server)
                {
                    this.virgo_connesso_a_server = false;
                    this.bwContactServer.ReportProgress(0, SERVER_DISCONNESSO + ": " + ex.GetType().ToString() + "\r\n" + ex.Message);
                }
            }
            System.Threading.Thread.Sleep(1000);
        }

        private void bwContactServer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // 0 disconnected, 1 connected (the status line says so again after a disconnection), 100 the job blocks.
            if (e.ProgressPercentage < 100)
            {
                WriteLog((string)e.UserState);
                if (e.ProgressPercentage == 0)
                    this.lblStatus.Text = Testo(SERVER_DISCONNESSO);
                else if (this.lblStatus.Text == Testo(SERVER_DISCONNESSO))
                    this.lblStatus.Text = (string)e.UserState;
                return;
            }
            this.JobsQueueList = ReturnJobsQueueList(this.primaryPlotter, (string[])e.UserState);
            // A file of the queue opened in the CM: its layouts to do are the copies; "u" (unlimited): no copy count.
            ClassPdfProc pdf = this.selected_plotters[0].PdfFile;
            if (pdf == null || pdf == this.pdf_copie_da_coda || this.status_cut != 0)
                return;
            foreach (JobFileData file in this.JobsQueueList.SelectMany(j => j.Files))
            {
                if (file.File == pdf.nome_senza_percorso)
                {
                    this.pdf_copie_da_coda = pdf;
                    this.cbDeterminedCutsONOFF.Checked = !file.LayoutsToDo.Contains("u");
                    if (this.cbDeterminedCutsONOFF.Checked)
                        this.tbCopies.Text = file.LayoutsToDo;
                    break;
                }
            }
        }

        private void bwContactServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!this.sto_chiudendo_virgo)
                this.bwContactServer.RunWorkerAsync();
        }
    }
}
