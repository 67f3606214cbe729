namespace CalviVex.Schema
{
    partial class FieldBuilderForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldBuilderForm));
            this.chkQuotingFields = new System.Windows.Forms.CheckBox();
            this.chk_5year = new System.Windows.Forms.CheckBox();
            this.chk_Op = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chk_CustomTables = new System.Windows.Forms.CheckBox();
            this.chk_CompanyFields = new System.Windows.Forms.CheckBox();
            this.chk_ContactFields = new System.Windows.Forms.CheckBox();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tbLog = new DevExpress.XtraEditors.MemoEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkQuotingFields
            // 
            this.chkQuotingFields.AutoSize = true;
            this.chkQuotingFields.Checked = true;
            this.chkQuotingFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuotingFields.Location = new System.Drawing.Point(18, 93);
            this.chkQuotingFields.Name = "chkQuotingFields";
            this.chkQuotingFields.Size = new System.Drawing.Size(94, 17);
            this.chkQuotingFields.TabIndex = 14;
            this.chkQuotingFields.Text = "Quoting Fields";
            this.chkQuotingFields.UseVisualStyleBackColor = true;
            // 
            // chk_5year
            // 
            this.chk_5year.AutoSize = true;
            this.chk_5year.Checked = true;
            this.chk_5year.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_5year.Location = new System.Drawing.Point(504, 67);
            this.chk_5year.Name = "chk_5year";
            this.chk_5year.Size = new System.Drawing.Size(105, 17);
            this.chk_5year.TabIndex = 13;
            this.chk_5year.Text = "4 / 5 Year Totals";
            this.chk_5year.UseVisualStyleBackColor = true;
            // 
            // chk_Op
            // 
            this.chk_Op.AutoSize = true;
            this.chk_Op.Checked = true;
            this.chk_Op.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Op.Location = new System.Drawing.Point(370, 67);
            this.chk_Op.Name = "chk_Op";
            this.chk_Op.Size = new System.Drawing.Size(114, 17);
            this.chk_Op.TabIndex = 12;
            this.chk_Op.Text = "Opportunity Fields";
            this.chk_Op.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(15, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(618, 21);
            this.label1.TabIndex = 11;
            this.label1.Text = "Contact and Custom Table fields are mandatory for CalviVexData to work properly.  C" +
    "ompany fields are optional";
            // 
            // chk_CustomTables
            // 
            this.chk_CustomTables.AutoSize = true;
            this.chk_CustomTables.Checked = true;
            this.chk_CustomTables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_CustomTables.Location = new System.Drawing.Point(18, 65);
            this.chk_CustomTables.Name = "chk_CustomTables";
            this.chk_CustomTables.Size = new System.Drawing.Size(91, 17);
            this.chk_CustomTables.TabIndex = 2;
            this.chk_CustomTables.Text = "Custom Table";
            this.chk_CustomTables.UseVisualStyleBackColor = true;
            // 
            // chk_CompanyFields
            // 
            this.chk_CompanyFields.AutoSize = true;
            this.chk_CompanyFields.Checked = true;
            this.chk_CompanyFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_CompanyFields.Location = new System.Drawing.Point(246, 67);
            this.chk_CompanyFields.Name = "chk_CompanyFields";
            this.chk_CompanyFields.Size = new System.Drawing.Size(101, 17);
            this.chk_CompanyFields.TabIndex = 1;
            this.chk_CompanyFields.Text = "Company Fields";
            this.chk_CompanyFields.UseVisualStyleBackColor = true;
            // 
            // chk_ContactFields
            // 
            this.chk_ContactFields.AutoSize = true;
            this.chk_ContactFields.Checked = true;
            this.chk_ContactFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_ContactFields.Location = new System.Drawing.Point(126, 67);
            this.chk_ContactFields.Name = "chk_ContactFields";
            this.chk_ContactFields.Size = new System.Drawing.Size(94, 17);
            this.chk_ContactFields.TabIndex = 0;
            this.chk_ContactFields.Text = "Contact Fields";
            this.chk_ContactFields.UseVisualStyleBackColor = true;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chkQuotingFields);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.chk_5year);
            this.groupControl1.Controls.Add(this.chk_ContactFields);
            this.groupControl1.Controls.Add(this.chk_Op);
            this.groupControl1.Controls.Add(this.chk_CompanyFields);
            this.groupControl1.Controls.Add(this.chk_CustomTables);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(642, 134);
            this.groupControl1.TabIndex = 8;
            this.groupControl1.Text = "Choose fields to build";
            // 
            // tbLog
            // 
            this.tbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLog.Location = new System.Drawing.Point(2, 23);
            this.tbLog.Name = "tbLog";
            this.tbLog.Properties.ReadOnly = true;
            this.tbLog.Properties.UseReadOnlyAppearance = false;
            this.tbLog.Size = new System.Drawing.Size(638, 187);
            this.tbLog.TabIndex = 9;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.tbLog);
            this.groupControl2.Location = new System.Drawing.Point(12, 152);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(642, 212);
            this.groupControl2.TabIndex = 10;
            this.groupControl2.Text = "Import Log";
            // 
            // btnImport
            // 
            this.btnImport.Appearance.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnImport.Appearance.Options.UseBackColor = true;
            this.btnImport.Location = new System.Drawing.Point(485, 372);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(88, 23);
            this.btnImport.TabIndex = 11;
            this.btnImport.Text = "&Import Fields";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(579, 372);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FieldBuilderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 408);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FieldBuilderForm.IconOptions.Icon")));
            this.MaximizeBox = false;
            this.Name = "FieldBuilderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Schema";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FieldBuilderForm_FormClosing);
            this.Load += new System.EventHandler(this.FieldBuilderForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.CheckBox chkQuotingFields;
        public System.Windows.Forms.CheckBox chk_5year;
        public System.Windows.Forms.CheckBox chk_Op;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox chk_CustomTables;
        public System.Windows.Forms.CheckBox chk_CompanyFields;
        public System.Windows.Forms.CheckBox chk_ContactFields;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.MemoEdit tbLog;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
