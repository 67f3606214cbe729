using System;
using System.Windows.Forms;


namespace CalviVex.SchemaUtility
{
    public partial class Form1 : Form
    {
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chk_5year = new System.Windows.Forms.CheckBox();
            this.chk_Op = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chk_CustomTables = new System.Windows.Forms.CheckBox();
            this.chk_CompanyFields = new System.Windows.Forms.CheckBox();
            this.chk_ContactFields = new System.Windows.Forms.CheckBox();
            this.lbl_status = new System.Windows.Forms.Label();
            this.filePathTextBox = new System.Windows.Forms.TextBox();
            this.filePathLabel = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.buildButton = new System.Windows.Forms.Button();
            this.connectButton = new System.Windows.Forms.Button();
            this.browseButton = new System.Windows.Forms.Button();
            this.chkQuotingFields = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkQuotingFields);
            this.groupBox1.Controls.Add(this.chk_5year);
            this.groupBox1.Controls.Add(this.chk_Op);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chk_CustomTables);
            this.groupBox1.Controls.Add(this.chk_CompanyFields);
            this.groupBox1.Controls.Add(this.chk_ContactFields);
            this.groupBox1.Location = new System.Drawing.Point(15, 98);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(373, 134);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // chk_5year
            // 
            this.chk_5year.AutoSize = true;
            this.chk_5year.Checked = true;
            this.chk_5year.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_5year.Location = new System.Drawing.Point(6, 110);
            this.chk_5year.Name = "chk_5year";
            this.chk_5year.Size = new System.Drawing.Size(106, 17);
            this.chk_5year.TabIndex = 13;
            this.chk_5year.Text = "";
            this.chk_5year.UseVisualStyleBackColor = true;
            // 
            // chk_Op
            // 
            this.chk_Op.AutoSize = true;
            this.chk_Op.Checked = true;
            this.chk_Op.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Op.Location = new System.Drawing.Point(145, 87);
            this.chk_Op.Name = "chk_Op";
            this.chk_Op.Size = new System.Drawing.Size(110, 17);
            this.chk_Op.TabIndex = 12;
            this.chk_Op.Text = "";
            this.chk_Op.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 44);
            this.label1.TabIndex = 11;
            this.label1.Text = "";
            // 
            // chk_CustomTables
            // 
            this.chk_CustomTables.AutoSize = true;
            this.chk_CustomTables.Checked = true;
            this.chk_CustomTables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_CustomTables.Location = new System.Drawing.Point(6, 87);
            this.chk_CustomTables.Name = "chk_CustomTables";
            this.chk_CustomTables.Size = new System.Drawing.Size(91, 17);
            this.chk_CustomTables.TabIndex = 2;
            this.chk_CustomTables.Text = "";
            this.chk_CustomTables.UseVisualStyleBackColor = true;
            // 
            // chk_CompanyFields
            // 
            this.chk_CompanyFields.AutoSize = true;
            this.chk_CompanyFields.Checked = true;
            this.chk_CompanyFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_CompanyFields.Location = new System.Drawing.Point(145, 64);
            this.chk_CompanyFields.Name = "chk_CompanyFields";
            this.chk_CompanyFields.Size = new System.Drawing.Size(100, 17);
            this.chk_CompanyFields.TabIndex = 1;
            this.chk_CompanyFields.Text = "";
            this.chk_CompanyFields.UseVisualStyleBackColor = true;
            // 
            // chk_ContactFields
            // 
            this.chk_ContactFields.AutoSize = true;
            this.chk_ContactFields.Checked = true;
            this.chk_ContactFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_ContactFields.Location = new System.Drawing.Point(6, 64);
            this.chk_ContactFields.Name = "chk_ContactFields";
            this.chk_ContactFields.Size = new System.Drawing.Size(93, 17);
            this.chk_ContactFields.TabIndex = 0;
            this.chk_ContactFields.Text = "";
            this.chk_ContactFields.UseVisualStyleBackColor = true;
            // 
            // lbl_status
            // 
            this.lbl_status.Location = new System.Drawing.Point(18, 251);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(262, 17);
            this.lbl_status.TabIndex = 8;
            this.lbl_status.Text = "";
            // 
            // filePathTextBox
            // 
            this.filePathTextBox.Location = new System.Drawing.Point(82, 12);
            this.filePathTextBox.Name = "filePathTextBox";
            this.filePathTextBox.Size = new System.Drawing.Size(269, 20);
            this.filePathTextBox.TabIndex = 9;
            // 
            // filePathLabel
            // 
            this.filePathLabel.AutoSize = true;
            this.filePathLabel.Location = new System.Drawing.Point(12, 15);
            this.filePathLabel.Name = "filePathLabel";
            this.filePathLabel.Size = new System.Drawing.Size(53, 13);
            this.filePathLabel.TabIndex = 10;
            this.filePathLabel.Text = "";
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(82, 38);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(269, 20);
            this.userNameTextBox.TabIndex = 9;
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(12, 41);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(55, 13);
            this.userNameLabel.TabIndex = 10;
            this.userNameLabel.Text = "";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(82, 64);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(269, 20);
            this.passwordTextBox.TabIndex = 9;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 67);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(53, 13);
            this.passwordLabel.TabIndex = 10;
            this.passwordLabel.Text = "";
            // 
            // buildButton
            // 
            this.buildButton.Location = new System.Drawing.Point(232, 303);
            this.buildButton.Name = "buildButton";
            this.buildButton.Size = new System.Drawing.Size(75, 23);
            this.buildButton.TabIndex = 11;
            this.buildButton.Text = "";
            this.buildButton.UseVisualStyleBackColor = true;
            this.buildButton.Click += new System.EventHandler(this.buildButton_Click);
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(313, 303);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(75, 23);
            this.connectButton.TabIndex = 11;
            this.connectButton.Text = "";
            this.connectButton.UseVisualStyleBackColor = true;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(357, 12);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(31, 23);
            this.browseButton.TabIndex = 11;
            this.browseButton.Text = "";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.BrowseFileClick);
            // 
            // chkQuotingFields
            // 
            this.chkQuotingFields.AutoSize = true;
            this.chkQuotingFields.Checked = true;
            this.chkQuotingFields.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuotingFields.Location = new System.Drawing.Point(145, 110);
            this.chkQuotingFields.Name = "chkQuotingFields";
            this.chkQuotingFields.Size = new System.Drawing.Size(93, 17);
            this.chkQuotingFields.TabIndex = 15;
            this.chkQuotingFields.Text = "";
            this.chkQuotingFields.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 338);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.buildButton);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.filePathLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.filePathTextBox);
            this.Controls.Add(this.lbl_status);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
