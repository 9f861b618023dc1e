namespace NetIUpdater
{
    partial class FormNetISetup
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNetISetup));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.ButtonNetI = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonSave = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grpServer = new System.Windows.Forms.GroupBox();
            this.rdoFTPIP = new System.Windows.Forms.RadioButton();
            this.rdoDomain = new System.Windows.Forms.RadioButton();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ipAddress = new System.Windows.Forms.TextBox();
            this.ButtonConnect = new System.Windows.Forms.Button();
            this.txtClientPW = new System.Windows.Forms.TextBox();
            this.txtClientID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.grpCycle = new System.Windows.Forms.GroupBox();
            this.checkBoxUse = new System.Windows.Forms.CheckBox();
            this.groupBoxTime = new System.Windows.Forms.GroupBox();
            this.comboBoxValue = new System.Windows.Forms.ComboBox();
            this.labelDay = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.dateTimeValue = new System.Windows.Forms.DateTimePicker();
            this.groupBoxCycle = new System.Windows.Forms.GroupBox();
            this.radioButtonCycle3 = new System.Windows.Forms.RadioButton();
            this.radioButtonCycle2 = new System.Windows.Forms.RadioButton();
            this.radioButtonCycle1 = new System.Windows.Forms.RadioButton();
            this.toolTipSetup = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpServer.SuspendLayout();
            this.grpCycle.SuspendLayout();
            this.groupBoxTime.SuspendLayout();
            this.groupBoxCycle.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "RefreshDocViewHS.png");
            this.imageList1.Images.SetKeyName(1, "AddTableHS.png");
            this.imageList1.Images.SetKeyName(2, "SaveAsWebPageHS.png");
            this.imageList1.Images.SetKeyName(3, "HighlightHS.png");
            this.imageList1.Images.SetKeyName(4, "AddToFavoritesHS.png");
            this.imageList1.Images.SetKeyName(5, "EditInformationHS.png");
            this.imageList1.Images.SetKeyName(6, "DeleteFolderHS.png");
            this.imageList1.Images.SetKeyName(7, "folderopen.ico");
            this.imageList1.Images.SetKeyName(8, "openHS.png");
            this.imageList1.Images.SetKeyName(9, "Cancel.png");
            this.imageList1.Images.SetKeyName(10, "PrintPreviewHS.png");
            this.imageList1.Images.SetKeyName(11, "delete_16x.ico");
            this.imageList1.Images.SetKeyName(12, "SaveInfo.png");
            this.imageList1.Images.SetKeyName(13, "servers.ico");
            this.imageList1.Images.SetKeyName(14, "SetupTool.ico");
            this.imageList1.Images.SetKeyName(15, "Upgrade Server.ico");
            this.imageList1.Images.SetKeyName(16, "ConnectTest.png");
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.ButtonNetI);
            this.panel1.Controls.Add(this.ButtonCancel);
            this.panel1.Controls.Add(this.ButtonSave);
            this.panel1.Location = new System.Drawing.Point(12, 222);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(427, 34);
            this.panel1.TabIndex = 1;
            // 
            // ButtonNetI
            // 
            this.ButtonNetI.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonNetI.ImageIndex = 14;
            this.ButtonNetI.ImageList = this.imageList1;
            this.ButtonNetI.Location = new System.Drawing.Point(8, 3);
            this.ButtonNetI.Name = "ButtonNetI";
            this.ButtonNetI.Size = new System.Drawing.Size(94, 25);
            this.ButtonNetI.TabIndex = 17;
            this.ButtonNetI.Text = "  NET-i Setup Tool";
            this.ButtonNetI.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonNetI.UseVisualStyleBackColor = true;
            this.ButtonNetI.Visible = false;
            this.ButtonNetI.Click += new System.EventHandler(this.ButtonNetI_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonCancel.ImageIndex = 11;
            this.ButtonCancel.ImageList = this.imageList1;
            this.ButtonCancel.Location = new System.Drawing.Point(214, 1);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(125, 25);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = " 취소";
            this.ButtonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonSave
            // 
            this.ButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonSave.Enabled = false;
            this.ButtonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonSave.ImageIndex = 12;
            this.ButtonSave.ImageList = this.imageList1;
            this.ButtonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ButtonSave.Location = new System.Drawing.Point(83, 2);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(125, 25);
            this.ButtonSave.TabIndex = 0;
            this.ButtonSave.Text = " 저장";
            this.ButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonSave.UseVisualStyleBackColor = true;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.grpServer);
            this.panel2.Controls.Add(this.grpCycle);
            this.panel2.Location = new System.Drawing.Point(12, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(427, 203);
            this.panel2.TabIndex = 2;
            // 
            // grpServer
            // 
            this.grpServer.Controls.Add(this.rdoFTPIP);
            this.grpServer.Controls.Add(this.rdoDomain);
            this.grpServer.Controls.Add(this.txtDomain);
            this.grpServer.Controls.Add(this.label3);
            this.grpServer.Controls.Add(this.ipAddress);
            this.grpServer.Controls.Add(this.ButtonConnect);
            this.grpServer.Controls.Add(this.txtClientPW);
            this.grpServer.Controls.Add(this.txtClientID);
            this.grpServer.Controls.Add(this.label1);
            this.grpServer.Controls.Add(this.label9);
            this.grpServer.Location = new System.Drawing.Point(12, 195);
            this.grpServer.Name = "grpServer";
            this.grpServer.Size = new System.Drawing.Size(367, 125);
            this.grpServer.TabIndex = 10;
            this.grpServer.TabStop = false;
            this.grpServer.Text = " 접속정보관리 ";
            this.grpServer.Visible = false;
            // 
            // rdoFTPIP
            // 
            this.rdoFTPIP.AutoSize = true;
            this.rdoFTPIP.Checked = true;
            this.rdoFTPIP.Location = new System.Drawing.Point(20, 48);
            this.rdoFTPIP.Name = "rdoFTPIP";
            this.rdoFTPIP.Size = new System.Drawing.Size(14, 13);
            this.rdoFTPIP.TabIndex = 12;
            this.rdoFTPIP.TabStop = true;
            this.rdoFTPIP.UseVisualStyleBackColor = true;
            this.rdoFTPIP.CheckedChanged += new System.EventHandler(this.rdoFTPIP_CheckedChanged);
            // 
            // rdoDomain
            // 
            this.rdoDomain.AutoSize = true;
            this.rdoDomain.Location = new System.Drawing.Point(20, 25);
            this.rdoDomain.Name = "rdoDomain";
            this.rdoDomain.Size = new System.Drawing.Size(14, 13);
            this.rdoDomain.TabIndex = 11;
            this.rdoDomain.UseVisualStyleBackColor = true;
            this.rdoDomain.CheckedChanged += new System.EventHandler(this.rdoFTPIP_CheckedChanged);
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(113, 20);
            this.txtDomain.MaxLength = 128;
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(239, 21);
            this.txtDomain.TabIndex = 13;
            this.txtDomain.TextChanged += new System.EventHandler(this.txtClientID_TextChanged);
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("Gulim", 9F);
            this.label3.Location = new System.Drawing.Point(15, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 20);
            this.label3.TabIndex = 69;
            this.label3.Text = "   URL";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ipAddress
            // 
            this.ipAddress.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddress.Location = new System.Drawing.Point(113, 43);
            this.ipAddress.MinimumSize = new System.Drawing.Size(90, 21);
            this.ipAddress.Name = "ipAddress";
            this.ipAddress.ReadOnly = false;
            this.ipAddress.Size = new System.Drawing.Size(158, 21);
            this.ipAddress.TabIndex = 14;
            this.ipAddress.Text = "...";
            this.ipAddress.TextChanged += new System.EventHandler(this.txtClientID_TextChanged);
            // 
            // ButtonConnect
            // 
            this.ButtonConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonConnect.ImageIndex = 16;
            this.ButtonConnect.ImageList = this.imageList1;
            this.ButtonConnect.Location = new System.Drawing.Point(124, 93);
            this.ButtonConnect.Name = "ButtonConnect";
            this.ButtonConnect.Size = new System.Drawing.Size(120, 25);
            this.ButtonConnect.TabIndex = 16;
            this.ButtonConnect.Text = " 연결테스트";
            this.ButtonConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonConnect.UseVisualStyleBackColor = true;
            this.ButtonConnect.Click += new System.EventHandler(this.ButtonConnect_Click);
            // 
            // txtClientPW
            // 
            this.txtClientPW.Location = new System.Drawing.Point(277, 66);
            this.txtClientPW.MaxLength = 128;
            this.txtClientPW.Name = "txtClientPW";
            this.txtClientPW.Size = new System.Drawing.Size(56, 21);
            this.txtClientPW.TabIndex = 62;
            this.txtClientPW.UseSystemPasswordChar = true;
            this.txtClientPW.Visible = false;
            this.txtClientPW.TextChanged += new System.EventHandler(this.txtClientID_TextChanged);
            // 
            // txtClientID
            // 
            this.txtClientID.Location = new System.Drawing.Point(113, 66);
            this.txtClientID.MaxLength = 128;
            this.txtClientID.Name = "txtClientID";
            this.txtClientID.Size = new System.Drawing.Size(158, 21);
            this.txtClientID.TabIndex = 15;
            this.txtClientID.TextChanged += new System.EventHandler(this.txtClientID_TextChanged);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Gulim", 9F);
            this.label1.Location = new System.Drawing.Point(15, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 64;
            this.label1.Text = "ID";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Font = new System.Drawing.Font("Gulim", 9F);
            this.label9.Location = new System.Drawing.Point(15, 44);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 20);
            this.label9.TabIndex = 63;
            this.label9.Text = "   FTP IP";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpCycle
            // 
            this.grpCycle.Controls.Add(this.checkBoxUse);
            this.grpCycle.Controls.Add(this.groupBoxTime);
            this.grpCycle.Controls.Add(this.groupBoxCycle);
            this.grpCycle.Location = new System.Drawing.Point(12, 9);
            this.grpCycle.Name = "grpCycle";
            this.grpCycle.Size = new System.Drawing.Size(402, 180);
            this.grpCycle.TabIndex = 1;
            this.grpCycle.TabStop = false;
            this.grpCycle.Text = " 자동확인 주기설정 ";
            // 
            // checkBoxUse
            // 
            this.checkBoxUse.AutoSize = true;
            this.checkBoxUse.Checked = true;
            this.checkBoxUse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUse.Location = new System.Drawing.Point(11, 20);
            this.checkBoxUse.Name = "checkBoxUse";
            this.checkBoxUse.Size = new System.Drawing.Size(124, 16);
            this.checkBoxUse.TabIndex = 3;
            this.checkBoxUse.Text = "자동확인 사용여부";
            this.checkBoxUse.UseVisualStyleBackColor = true;
            this.checkBoxUse.CheckedChanged += new System.EventHandler(this.checkBoxUse_CheckedChanged);
            // 
            // groupBoxTime
            // 
            this.groupBoxTime.Controls.Add(this.comboBoxValue);
            this.groupBoxTime.Controls.Add(this.labelDay);
            this.groupBoxTime.Controls.Add(this.labelTime);
            this.groupBoxTime.Controls.Add(this.dateTimeValue);
            this.groupBoxTime.Location = new System.Drawing.Point(15, 97);
            this.groupBoxTime.Name = "groupBoxTime";
            this.groupBoxTime.Size = new System.Drawing.Size(372, 73);
            this.groupBoxTime.TabIndex = 7;
            this.groupBoxTime.TabStop = false;
            this.groupBoxTime.Text = " 일자시간설정 ";
            // 
            // comboBoxValue
            // 
            this.comboBoxValue.FormattingEnabled = true;
            this.comboBoxValue.Items.AddRange(new object[] {
            "월요일",
            "화요일",
            "수요일",
            "목요일",
            "금요일",
            "토요일",
            "일요일"});
            this.comboBoxValue.Location = new System.Drawing.Point(170, 20);
            this.comboBoxValue.Name = "comboBoxValue";
            this.comboBoxValue.Size = new System.Drawing.Size(137, 20);
            this.comboBoxValue.TabIndex = 8;
            this.comboBoxValue.SelectedIndexChanged += new System.EventHandler(this.comboBoxValue_SelectedIndexChanged);
            // 
            // labelDay
            // 
            this.labelDay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDay.Font = new System.Drawing.Font("Gulim", 9F);
            this.labelDay.Location = new System.Drawing.Point(44, 20);
            this.labelDay.Name = "labelDay";
            this.labelDay.Size = new System.Drawing.Size(120, 20);
            this.labelDay.TabIndex = 60;
            this.labelDay.Text = "요일, 일자설정";
            this.labelDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTime
            // 
            this.labelTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTime.Font = new System.Drawing.Font("Gulim", 9F);
            this.labelTime.Location = new System.Drawing.Point(44, 43);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(120, 20);
            this.labelTime.TabIndex = 59;
            this.labelTime.Text = "확인시간설정";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimeValue
            // 
            this.dateTimeValue.CustomFormat = "HH:mm:ss";
            this.dateTimeValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeValue.Location = new System.Drawing.Point(170, 42);
            this.dateTimeValue.Name = "dateTimeValue";
            this.dateTimeValue.ShowUpDown = true;
            this.dateTimeValue.Size = new System.Drawing.Size(137, 21);
            this.dateTimeValue.TabIndex = 9;
            this.dateTimeValue.Value = new System.DateTime(2008, 4, 11, 23, 0, 0, 0);
            this.dateTimeValue.ValueChanged += new System.EventHandler(this.txtClientID_TextChanged);
            // 
            // groupBoxCycle
            // 
            this.groupBoxCycle.Controls.Add(this.radioButtonCycle3);
            this.groupBoxCycle.Controls.Add(this.radioButtonCycle2);
            this.groupBoxCycle.Controls.Add(this.radioButtonCycle1);
            this.groupBoxCycle.Location = new System.Drawing.Point(15, 42);
            this.groupBoxCycle.Name = "groupBoxCycle";
            this.groupBoxCycle.Size = new System.Drawing.Size(372, 49);
            this.groupBoxCycle.TabIndex = 3;
            this.groupBoxCycle.TabStop = false;
            this.groupBoxCycle.Text = " 주기설정 ";
            // 
            // radioButtonCycle3
            // 
            this.radioButtonCycle3.AutoSize = true;
            this.radioButtonCycle3.Checked = true;
            this.radioButtonCycle3.Location = new System.Drawing.Point(260, 20);
            this.radioButtonCycle3.Name = "radioButtonCycle3";
            this.radioButtonCycle3.Size = new System.Drawing.Size(47, 16);
            this.radioButtonCycle3.TabIndex = 6;
            this.radioButtonCycle3.TabStop = true;
            this.radioButtonCycle3.Text = "매월";
            this.radioButtonCycle3.UseVisualStyleBackColor = true;
            this.radioButtonCycle3.CheckedChanged += new System.EventHandler(this.radioButtonCycle_CheckedChanged);
            // 
            // radioButtonCycle2
            // 
            this.radioButtonCycle2.AutoSize = true;
            this.radioButtonCycle2.Location = new System.Drawing.Point(134, 20);
            this.radioButtonCycle2.Name = "radioButtonCycle2";
            this.radioButtonCycle2.Size = new System.Drawing.Size(47, 16);
            this.radioButtonCycle2.TabIndex = 5;
            this.radioButtonCycle2.Text = "매주";
            this.radioButtonCycle2.UseVisualStyleBackColor = true;
            this.radioButtonCycle2.CheckedChanged += new System.EventHandler(this.radioButtonCycle_CheckedChanged);
            // 
            // radioButtonCycle1
            // 
            this.radioButtonCycle1.AutoSize = true;
            this.radioButtonCycle1.Location = new System.Drawing.Point(11, 20);
            this.radioButtonCycle1.Name = "radioButtonCycle1";
            this.radioButtonCycle1.Size = new System.Drawing.Size(47, 16);
            this.radioButtonCycle1.TabIndex = 4;
            this.radioButtonCycle1.Text = "매일";
            this.radioButtonCycle1.UseVisualStyleBackColor = true;
            this.radioButtonCycle1.CheckedChanged += new System.EventHandler(this.radioButtonCycle_CheckedChanged);
            // 
            // FormNetISetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 268);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNetISetup";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NET-i Pro Update Manager Setup";
            this.Load += new System.EventHandler(this.FormNetISetup_Load);
            this.Activated += new System.EventHandler(this.FormNetISetup_Activated);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.grpServer.ResumeLayout(false);
            this.grpServer.PerformLayout();
            this.grpCycle.ResumeLayout(false);
            this.grpCycle.PerformLayout();
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxCycle.ResumeLayout(false);
            this.groupBoxCycle.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button ButtonSave;
        public System.Windows.Forms.Button ButtonCancel;
        public System.Windows.Forms.ImageList imageList1;
        public System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.GroupBox grpCycle;
        public System.Windows.Forms.GroupBox grpServer;
        public System.Windows.Forms.Button ButtonConnect;
        public System.Windows.Forms.TextBox txtClientPW;
        public System.Windows.Forms.TextBox txtClientID;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.CheckBox checkBoxUse;
        public System.Windows.Forms.GroupBox groupBoxTime;
        public System.Windows.Forms.ComboBox comboBoxValue;
        public System.Windows.Forms.Label labelDay;
        public System.Windows.Forms.Label labelTime;
        public System.Windows.Forms.DateTimePicker dateTimeValue;
        public System.Windows.Forms.GroupBox groupBoxCycle;
        public System.Windows.Forms.RadioButton radioButtonCycle3;
        public System.Windows.Forms.RadioButton radioButtonCycle2;
        public System.Windows.Forms.RadioButton radioButtonCycle1;
        private System.Windows.Forms.TextBox ipAddress;
        public System.Windows.Forms.TextBox txtDomain;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdoFTPIP;
        private System.Windows.Forms.RadioButton rdoDomain;
        public System.Windows.Forms.Button ButtonNetI;
        private System.Windows.Forms.ToolTip toolTipSetup;
    }
}
