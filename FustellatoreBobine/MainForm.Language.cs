using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FustellatoreBobine
{
    /// <summary>
    /// Language menu. Data\Languages.xml, shared with the queue, keeps the selected language (index in the
    /// menu's order) and per language: Controls (texts of the main window, one element per control or menu
    /// item name), OtherTexts (the CM's other texts, keys chiavi_altri_testi, beside the queue's), Settings
    /// (texts of the settings form, per control name). A text missing from the file keeps the designer's.
    /// </summary>
    public partial class MainForm
    {
        // Keys of lista_altri_testi in OtherTexts, and the English texts used when the file lacks one.
        static readonly string[] chiavi_altri_testi = {
            "CmStart", "CmStop", "CmPause", "CmResume", "CmNoCameraFrame", "CmQrNotRead", "CmUnknownCode", "CmLeverUp",
            "CmNoPlotterStatus", "CmLeverDown", "CmJobCompleted", "CmLayouts", "CmCutTestDone", "CmStoppedByOperator",
            "CmPaperMissing", "CmDancerAlarm", "CmPrinterStopped", "CmBlackMarkNotFound", "CmPaused", "CmCutting", "CmCutTest",
            "CmNoLastJob", "CmFile", "CmLastJob", "CmFigures", "CmServerDisconnected" };
        static readonly string[] testi_altri_inglese = {
            "Start", "Stop", "Pause", "Resume", "NO CAMERA FRAME", "QR CODE NOT READ", "UNKNOWN CODE: ",
            "MEDIA LEVER UP: LOWER THE LEVER TO START", "NO PLOTTER STATUS", "MEDIA LEVER DOWN", "JOB COMPLETED: ", " LAYOUTS",
            "CUT TEST DONE", "JOB STOPPED BY THE OPERATOR", "JOB STOPPED: PAPER MISSING", "JOB STOPPED: DANCER ALARM",
            "JOB STOPPED: PRINTER STOPPED", "JOB STOPPED: BLACK MARK NOT FOUND", "PAUSED", "CUTTING ", "CUT TEST ",
            "NO LAST JOB TO OPEN", "FILE: ", "LAST JOB: ", " - FIGURES: ", "SERVER DISCONNECTED" };
        // The designer's text of every control (main window and settings form) and menu item that follows
        // the language; the texts the program sets while running (status, counter, Start/Stop,
        // Pause/Resume, boxes) are not among them.
        readonly Dictionary<object, string> testi_designer = new Dictionary<object, string>();
        ToolStripMenuItem[] voci_lingua;
        List<ToolStripItem> voci_menu;

        /// <summary>
        /// Called by AvvioCM once the settings form exists: wires the six language items, keeps the
        /// designer's texts and applies the stored language.
        /// </summary>
        void AvvioLingua()
        {
            this.voci_lingua = new ToolStripMenuItem[] { englishToolStripMenuItem, italianToolStripMenuItem, japaneseToolStripMenuItem, germanToolStripMenuItem, polishToolStripMenuItem, spanishToolStripMenuItem };
            foreach (ToolStripMenuItem voce in this.voci_lingua)
                voce.Click += new EventHandler(this.linguaToolStripMenuItem_Click);
            this.lista_controlli = new List<Control>();
            RaccogliControlli(this);
            RaccogliControlli(this.objSettingsForm);
            foreach (Control c in this.lista_controlli)
                this.testi_designer[c] = c.Text;
            this.voci_menu = VociMenu(this.toolStrip1.Items).FindAll(voce => voce.Name.Length > 0);
            foreach (ToolStripItem voce in this.voci_menu)
                this.testi_designer[voce] = voce.Text;
            this.lista_altri_testi = (string[])testi_altri_inglese.Clone();
            ImpostaLingua();
        }

        void RaccogliControlli(Control f_control)
        {
            if (f_control.Name.Length > 0 && (f_control is Form || f_control is Label || f_control is ButtonBase || f_control is GroupBox)
                && Array.IndexOf(new Control[] { lblStatus, lblCuttingCounter, btnPrint, btnPauseResume }, f_control) < 0)
                this.lista_controlli.Add(f_control);
            foreach (Control c in f_control.Controls)
                RaccogliControlli(c);
        }

        static List<ToolStripItem> VociMenu(ToolStripItemCollection f_voci)
        {
            List<ToolStripItem> lista = new List<ToolStripItem>();
            foreach (ToolStripItem voce in f_voci)
            {
                lista.Add(voce);
                if (voce is ToolStripDropDownItem)
                    lista.AddRange(VociMenu(((ToolStripDropDownItem)voce).DropDownItems));
            }
            return lista;
        }

        /// <summary>
        /// A language item: the language is stored as the selected one, applied, and the server told
        /// (CHANGE LANGUAGE!) so that the queue follows.
        /// </summary>
        private void linguaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.XmlLanguages = new XmlDocument();
                this.XmlLanguages.Load(this.pathLanguages);
                this.XmlLanguages.DocumentElement.SelectSingleNode("SelectedLanguage").InnerText = Array.IndexOf(this.voci_lingua, sender).ToString();
                this.XmlLanguages.Save(this.pathLanguages);
            }
            catch (Exception ex)
            {
                WriteLog("COULD NOT SAVE THE SELECTED LANGUAGE: " + ex.GetType().ToString() + "\r\n" + ex.Message);
            }
            ImpostaLingua();
            InviaCambioLingua();
        }

        /// <summary>
        /// Reads Languages.xml and sets every text to the selected language; a missing or broken file
        /// leaves English (the designer's texts) and is logged.
        /// </summary>
        public void ImpostaLingua()
        {
            try
            {
                this.XmlLanguages = new XmlDocument();
                this.XmlLanguages.Load(this.pathLanguages);
                this.lingua_selezionata = Convert.ToInt32(this.XmlLanguages.DocumentElement.SelectSingleNode("SelectedLanguage").InnerText);
                this.NodoLinguaSelezionata = this.XmlLanguages.DocumentElement.SelectNodes("Language")[this.lingua_selezionata];
                this.NodoLinguaControlli = this.NodoLinguaSelezionata.SelectSingleNode("Controls");
                this.NodoLinguaAltriTesti = this.NodoLinguaSelezionata.SelectSingleNode("OtherTexts");
                this.NodoLinguaSettings = this.NodoLinguaSelezionata.SelectSingleNode("Settings");
            }
            catch (Exception e)
            {
                WriteLog("COULD NOT SET LANGUAGE: " + e.GetType().ToString() + "\r\n" + e.Message);
                this.lingua_selezionata = 0;
                this.NodoLinguaSelezionata = this.NodoLinguaControlli = this.NodoLinguaAltriTesti = this.NodoLinguaSettings = null;
            }
            foreach (Control c in this.lista_controlli)
                c.Text = TestoLingua(c.FindForm() == this.objSettingsForm ? this.NodoLinguaSettings : this.NodoLinguaControlli, c.Name, this.testi_designer[c]);
            foreach (ToolStripItem voce in this.voci_menu)
                voce.Text = TestoLingua(this.NodoLinguaControlli, voce.Name, this.testi_designer[voce]);
            string[] vecchi_testi = this.lista_altri_testi;
            this.lista_altri_testi = new string[chiavi_altri_testi.Length];
            for (int i = 0; i < chiavi_altri_testi.Length; i++)
                this.lista_altri_testi[i] = TestoLingua(this.NodoLinguaAltriTesti, chiavi_altri_testi[i], testi_altri_inglese[i]);
            // Start/Stop and Pause/Resume keep their state in the new language.
            foreach (Button b in new Button[] { btnPrint, btnPauseResume })
            {
                int i = Array.IndexOf(vecchi_testi, b.Text);
                if (i < 0)
                    i = Array.IndexOf(testi_altri_inglese, b.Text);
                if (i >= 0)
                    b.Text = this.lista_altri_testi[i];
            }
            this.Start_String = this.lista_altri_testi[0];
            this.objSettingsForm.OldOffsets_lingua_scelta = (short)this.lingua_selezionata;
            for (int i = 0; i < this.voci_lingua.Length; i++)
                this.voci_lingua[i].Checked = i == this.lingua_selezionata;
        }

        /// <summary>
        /// One of the CM's other texts (f_inglese, a text of testi_altri_inglese) in the selected language.
        /// </summary>
        public string Testo(string f_inglese)
        {
            int i = Array.IndexOf(testi_altri_inglese, f_inglese);
            return i < 0 || this.lista_altri_testi == null ? f_inglese : this.lista_altri_testi[i];
        }

        static string TestoLingua(XmlNode f_nodo, string f_nome, string f_testo_designer)
        {
            XmlNode n = f_nodo == null ? null : f_nodo.SelectSingleNode(f_nome);
            return n == null ? f_testo_designer : n.InnerText;
        }

        /// <summary>
        /// CHANGE LANGUAGE! to the server: on the CM's connection when it is up, otherwise on a short
        /// connection to SERVER IP/SERVER PORT of the server settings file (LeggiServerSettings).
        /// </summary>
        void InviaCambioLingua()
        {
            byte[] messaggio = Encoding.ASCII.GetBytes("CHANGE LANGUAGE!");
            try
            {
                if (this.clientSocket != null && this.clientSocket.Connected)
                {
                    this.clientSocket.Send(messaggio);
                    return;
                }
                using (TcpClient client = new TcpClient())
                {
                    client.SendTimeout = 2000;
                    client.Connect(LeggiServerSettings());
                    client.GetStream().Write(messaggio, 0, messaggio.Length);
                }
            }
            catch (Exception e)
            {
                WriteLog("COULD NOT SEND CHANGE LANGUAGE TO THE SERVER: " + e.GetType().ToString() + "\r\n" + e.Message);
            }
        }
    }
}
