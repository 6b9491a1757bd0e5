#pragma warning disable 1591

namespace TaurusQueue
{
    partial class FormQueue
    {
        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">Vero se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Only the managed disposal path releases the designer components; the finalizer path
            // goes straight to the base class.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    // In a finally block so the base form is disposed even if a component throws
                    // while disposing.
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Column order here fixes the indexes used elsewhere: 7 is the completion flag and 8 the
        /// trash icon, and the last two columns must be image columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQueue));
            this.dataGridQueue = new System.Windows.Forms.DataGridView();
            this.columnJobName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCustomer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnJobNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMaterial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLayoutsDone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLayoutsToDo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnFileCompleted = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnDeleteJob = new System.Windows.Forms.DataGridViewImageColumn();
            this.bwContactServer = new System.ComponentModel.BackgroundWorker();
            this.bwCheckLanguage = new System.ComponentModel.BackgroundWorker();
            this.tabQueue = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridQueue)).BeginInit();
            this.tabQueue.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridQueue
            // 
            this.dataGridQueue.AllowUserToAddRows = false;
            this.dataGridQueue.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dataGridQueue.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridQueue.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            this.dataGridQueue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridQueue.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridQueue.ColumnHeadersHeight = 45;
            this.dataGridQueue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridQueue.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnJobName,
            this.columnCustomer,
            this.columnJobNumber,
            this.columnFileName,
            this.columnMaterial,
            this.columnLayoutsDone,
            this.columnLayoutsToDo,
            this.columnFileCompleted,
            this.columnDeleteJob});
            this.tabQueue.SetColumnSpan(this.dataGridQueue, 3);
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridQueue.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridQueue.Location = new System.Drawing.Point(0, 0);
            this.dataGridQueue.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridQueue.MultiSelect = false;
            this.dataGridQueue.Name = "dataGridQueue";
            this.dataGridQueue.ReadOnly = true;
            this.dataGridQueue.RowHeadersVisible = false;
            this.dataGridQueue.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridQueue.RowTemplate.Height = 45;
            this.dataGridQueue.RowTemplate.ReadOnly = true;
            this.dataGridQueue.Size = new System.Drawing.Size(642, 208);
            this.dataGridQueue.TabIndex = 0;
            this.dataGridQueue.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridQueue_CellClick);
            // 
            // columnJobName
            // 
            this.columnJobName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnJobName.Frozen = true;
            this.columnJobName.HeaderText = "Job code";
            this.columnJobName.Name = "columnJobName";
            this.columnJobName.ReadOnly = true;
            this.columnJobName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnJobName.Width = 59;
            // 
            // columnCustomer
            // 
            this.columnCustomer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnCustomer.Frozen = true;
            this.columnCustomer.HeaderText = "Customer";
            this.columnCustomer.Name = "columnCustomer";
            this.columnCustomer.ReadOnly = true;
            this.columnCustomer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnCustomer.Width = 65;
            // 
            // columnJobNumber
            // 
            this.columnJobNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnJobNumber.Frozen = true;
            this.columnJobNumber.HeaderText = "Order";
            this.columnJobNumber.Name = "columnJobNumber";
            this.columnJobNumber.ReadOnly = true;
            this.columnJobNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnJobNumber.Width = 44;
            // 
            // columnFileName
            // 
            this.columnFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnFileName.HeaderText = "File";
            this.columnFileName.Name = "columnFileName";
            this.columnFileName.ReadOnly = true;
            this.columnFileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnMaterial
            // 
            this.columnMaterial.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnMaterial.HeaderText = "Material";
            this.columnMaterial.Name = "columnMaterial";
            this.columnMaterial.ReadOnly = true;
            this.columnMaterial.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnMaterial.Width = 58;
            // 
            // columnLayoutsDone
            // 
            this.columnLayoutsDone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnLayoutsDone.HeaderText = "Layouts done";
            this.columnLayoutsDone.Name = "columnLayoutsDone";
            this.columnLayoutsDone.ReadOnly = true;
            this.columnLayoutsDone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnLayoutsDone.Width = 80;
            // 
            // columnLayoutsToDo
            // 
            this.columnLayoutsToDo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnLayoutsToDo.HeaderText = "Layouts to do";
            this.columnLayoutsToDo.Name = "columnLayoutsToDo";
            this.columnLayoutsToDo.ReadOnly = true;
            this.columnLayoutsToDo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnLayoutsToDo.Width = 68;
            // 
            // columnFileCompleted
            // 
            this.columnFileCompleted.HeaderText = "";
            this.columnFileCompleted.Image = ((System.Drawing.Image)(resources.GetObject("columnFileCompleted.Image")));
            this.columnFileCompleted.Name = "columnFileCompleted";
            this.columnFileCompleted.ReadOnly = true;
            this.columnFileCompleted.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnFileCompleted.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.columnFileCompleted.Width = 44;
            // 
            // columnDeleteJob
            // 
            this.columnDeleteJob.HeaderText = "";
            this.columnDeleteJob.Image = ((System.Drawing.Image)(resources.GetObject("columnDeleteJob.Image")));
            this.columnDeleteJob.Name = "columnDeleteJob";
            this.columnDeleteJob.ReadOnly = true;
            this.columnDeleteJob.Width = 44;
            // 
            // bwContactServer
            // 
            this.bwContactServer.WorkerReportsProgress = true;
            this.bwContactServer.WorkerSupportsCancellation = true;
            this.bwContactServer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwContactServer_DoWork);
            this.bwContactServer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwContactServer_ProgressChanged);
            this.bwContactServer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwContactServer_RunWorkerCompleted);
            // 
            // bwCheckLanguage
            // 
            this.bwCheckLanguage.WorkerReportsProgress = true;
            this.bwCheckLanguage.WorkerSupportsCancellation = true;
            this.bwCheckLanguage.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCheckLanguage_DoWork);
            this.bwCheckLanguage.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwCheckLanguage_ProgressChanged);
            this.bwCheckLanguage.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCheckLanguage_RunWorkerCompleted);
            // 
            // tabQueue
            // 
            this.tabQueue.ColumnCount = 3;
            this.tabQueue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabQueue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tabQueue.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tabQueue.Controls.Add(this.dataGridQueue, 0, 0);
            this.tabQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabQueue.Location = new System.Drawing.Point(0, 0);
            this.tabQueue.Margin = new System.Windows.Forms.Padding(0);
            this.tabQueue.Name = "tabQueue";
            this.tabQueue.RowCount = 1;
            this.tabQueue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabQueue.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 373F));
            this.tabQueue.Size = new System.Drawing.Size(642, 208);
            this.tabQueue.TabIndex = 133;
            // 
            // FormQueue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(642, 208);
            this.Controls.Add(this.tabQueue);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormQueue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormQueue_FormClosing);
            this.Load += new System.EventHandler(this.FormQueue_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridQueue)).EndInit();
            this.tabQueue.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The grid is filled by hand, one row per file, and is not data-bound.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridQueue;
        private System.ComponentModel.BackgroundWorker bwContactServer;
        private System.ComponentModel.BackgroundWorker bwCheckLanguage;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnJobName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnCustomer;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnJobNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMaterial;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnLayoutsDone;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnLayoutsToDo;
        private System.Windows.Forms.DataGridViewImageColumn columnFileCompleted;
        private System.Windows.Forms.DataGridViewImageColumn columnDeleteJob;
        private System.Windows.Forms.TableLayoutPanel tabQueue;
        private System.ComponentModel.IContainer components;

        }


}
