namespace TaurusServer
{
    partial class FormServer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTaurusStatus;
        private System.Windows.Forms.TextBox tbTaurusStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox tbServerStatus;
        private System.Windows.Forms.Label lblServerStatus;
        private System.Windows.Forms.Label lblDataReceived;
        private System.Windows.Forms.TextBox tbDataReceived;
        private System.ComponentModel.BackgroundWorker bwServer;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblServerIp;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServer));
            this.lblTaurusStatus = new System.Windows.Forms.Label();
            this.tbTaurusStatus = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbDataReceived = new System.Windows.Forms.TextBox();
            this.lblDataReceived = new System.Windows.Forms.Label();
            this.tbServerStatus = new System.Windows.Forms.TextBox();
            this.lblServerStatus = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblServerIp = new System.Windows.Forms.Label();
            this.bwServer = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTaurusStatus
            // 
            this.lblTaurusStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTaurusStatus.AutoSize = true;
            this.lblTaurusStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaurusStatus.Location = new System.Drawing.Point(3, 5);
            this.lblTaurusStatus.Name = "lblTaurusStatus";
            this.lblTaurusStatus.Size = new System.Drawing.Size(85, 20);
            this.lblTaurusStatus.TabIndex = 0;
            this.lblTaurusStatus.Text = "CM status:";
            this.lblTaurusStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbTaurusStatus
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tbTaurusStatus, 3);
            this.tbTaurusStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbTaurusStatus.Location = new System.Drawing.Point(3, 33);
            this.tbTaurusStatus.Multiline = true;
            this.tbTaurusStatus.Name = "tbTaurusStatus";
            this.tbTaurusStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbTaurusStatus.Size = new System.Drawing.Size(678, 120);
            this.tbTaurusStatus.TabIndex = 1;
            this.tbTaurusStatus.Text = "CM STATUS: not received yet\r\n";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.1831F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.8169F));
            this.tableLayoutPanel1.Controls.Add(this.tbDataReceived, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblDataReceived, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbServerStatus, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblServerStatus, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTaurusStatus, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbTaurusStatus, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblServerIp, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(684, 470);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // tbDataReceived
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tbDataReceived, 3);
            this.tbDataReceived.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDataReceived.Location = new System.Drawing.Point(3, 345);
            this.tbDataReceived.Multiline = true;
            this.tbDataReceived.Name = "tbDataReceived";
            this.tbDataReceived.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbDataReceived.Size = new System.Drawing.Size(678, 122);
            this.tbDataReceived.TabIndex = 5;
            // 
            // lblDataReceived
            // 
            this.lblDataReceived.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDataReceived.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblDataReceived, 3);
            this.lblDataReceived.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataReceived.Location = new System.Drawing.Point(3, 317);
            this.lblDataReceived.Name = "lblDataReceived";
            this.lblDataReceived.Size = new System.Drawing.Size(111, 20);
            this.lblDataReceived.TabIndex = 4;
            this.lblDataReceived.Text = "Data received:";
            this.lblDataReceived.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbServerStatus
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tbServerStatus, 3);
            this.tbServerStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbServerStatus.Location = new System.Drawing.Point(3, 189);
            this.tbServerStatus.Multiline = true;
            this.tbServerStatus.Name = "tbServerStatus";
            this.tbServerStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbServerStatus.Size = new System.Drawing.Size(678, 120);
            this.tbServerStatus.TabIndex = 3;
            // 
            // lblServerStatus
            // 
            this.lblServerStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblServerStatus.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblServerStatus, 3);
            this.lblServerStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerStatus.Location = new System.Drawing.Point(3, 161);
            this.lblServerStatus.Name = "lblServerStatus";
            this.lblServerStatus.Size = new System.Drawing.Size(248, 20);
            this.lblServerStatus.TabIndex = 2;
            this.lblServerStatus.Text = "Server status: clients connected 0";
            this.lblServerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.Location = new System.Drawing.Point(94, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(125, 24);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "SAVE";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblServerIp
            // 
            this.lblServerIp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblServerIp.AutoSize = true;
            this.lblServerIp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblServerIp.Location = new System.Drawing.Point(606, 5);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(75, 20);
            this.lblServerIp.TabIndex = 7;
            this.lblServerIp.Text = "Server ip:";
            // 
            // bwServer
            // 
            this.bwServer.WorkerReportsProgress = true;
            this.bwServer.WorkerSupportsCancellation = true;
            this.bwServer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwServer_DoWork);
            this.bwServer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwServer_ProgressChanged);
            this.bwServer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwServer_RunWorkerCompleted);
            // 
            // FormServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 470);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormServer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LfSeriesServer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormServer_FormClosing);
            this.Load += new System.EventHandler(this.FormServer_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
