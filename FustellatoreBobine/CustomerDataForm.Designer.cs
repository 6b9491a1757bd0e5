namespace FustellatoreBobine
{
    partial class CustomerDataForm
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerDataForm));
            this.tabCustomerData = new System.Windows.Forms.TableLayoutPanel();
            this.cbDataConsent = new System.Windows.Forms.CheckBox();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.tbCompanyName = new System.Windows.Forms.TextBox();
            this.btnCustomerDataOK = new System.Windows.Forms.Button();
            this.tabCustomerData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCustomerData
            // 
            this.tabCustomerData.ColumnCount = 2;
            this.tabCustomerData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.73809F));
            this.tabCustomerData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67.26191F));
            this.tabCustomerData.Controls.Add(this.cbDataConsent, 0, 0);
            this.tabCustomerData.Controls.Add(this.lblCompanyName, 0, 1);
            this.tabCustomerData.Controls.Add(this.tbCompanyName, 1, 1);
            this.tabCustomerData.Controls.Add(this.btnCustomerDataOK, 0, 2);
            this.tabCustomerData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCustomerData.Location = new System.Drawing.Point(0, 0);
            this.tabCustomerData.Name = "tabCustomerData";
            this.tabCustomerData.RowCount = 3;
            this.tabCustomerData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.35461F));
            this.tabCustomerData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.82269F));
            this.tabCustomerData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.82269F));
            this.tabCustomerData.Size = new System.Drawing.Size(397, 163);
            this.tabCustomerData.TabIndex = 0;
            // 
            // cbDataConsent
            // 
            this.cbDataConsent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDataConsent.AutoSize = true;
            this.tabCustomerData.SetColumnSpan(this.cbDataConsent, 2);
            this.cbDataConsent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDataConsent.Location = new System.Drawing.Point(3, 9);
            this.cbDataConsent.Name = "cbDataConsent";
            this.cbDataConsent.Size = new System.Drawing.Size(387, 64);
            this.cbDataConsent.TabIndex = 0;
            this.cbDataConsent.Text = resources.GetString("cbDataConsent.Text");
            this.cbDataConsent.UseVisualStyleBackColor = true;
            this.cbDataConsent.CheckedChanged += new System.EventHandler(this.cbDataConsent_CheckedChanged);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Enabled = false;
            this.lblCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyName.Location = new System.Drawing.Point(3, 94);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(97, 15);
            this.lblCompanyName.TabIndex = 1;
            this.lblCompanyName.Text = "Company name:";
            // 
            // tbCompanyName
            // 
            this.tbCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCompanyName.Enabled = false;
            this.tbCompanyName.Location = new System.Drawing.Point(132, 92);
            this.tbCompanyName.Name = "tbCompanyName";
            this.tbCompanyName.Size = new System.Drawing.Size(262, 20);
            this.tbCompanyName.TabIndex = 2;
            this.tbCompanyName.TextChanged += new System.EventHandler(this.cbDataConsent_CheckedChanged);
            this.tbCompanyName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCompanyName_KeyPress);
            // 
            // btnCustomerDataOK
            // 
            this.btnCustomerDataOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tabCustomerData.SetColumnSpan(this.btnCustomerDataOK, 2);
            this.btnCustomerDataOK.Enabled = false;
            this.btnCustomerDataOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustomerDataOK.Location = new System.Drawing.Point(121, 127);
            this.btnCustomerDataOK.Name = "btnCustomerDataOK";
            this.btnCustomerDataOK.Size = new System.Drawing.Size(154, 30);
            this.btnCustomerDataOK.TabIndex = 3;
            this.btnCustomerDataOK.Text = "OK";
            this.btnCustomerDataOK.UseVisualStyleBackColor = true;
            this.btnCustomerDataOK.Click += new System.EventHandler(this.btnCustomerDataOK_Click);
            // 
            // CustomerDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 163);
            this.Controls.Add(this.tabCustomerData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.CustomerDataForm_Load);
            this.tabCustomerData.ResumeLayout(false);
            this.tabCustomerData.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tabCustomerData;
        private System.Windows.Forms.CheckBox cbDataConsent;
        private System.Windows.Forms.Label lblCompanyName;
        public System.Windows.Forms.TextBox tbCompanyName;
        private System.Windows.Forms.Button btnCustomerDataOK;
    }
}
