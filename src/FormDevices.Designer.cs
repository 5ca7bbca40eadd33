namespace AdamOPC
{
    partial class FormDevices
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
            System.Windows.Forms.Label labStartAddrBase;
            System.Windows.Forms.Label labName;
            System.Windows.Forms.Label labSimulate;
            System.Windows.Forms.Label labIP;
            System.Windows.Forms.Label labPort;
            System.Windows.Forms.Label labAddress;
            System.Windows.Forms.Label labParameters;
            System.Windows.Forms.Label labRead;
            System.Windows.Forms.Label labWrite;
            System.Windows.Forms.Label labTimeoutToSuspend;
            System.Windows.Forms.Label labSuspendPeriod;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDevices));
            this.templateGroupBox = new System.Windows.Forms.GroupBox();
            this.txtStarAddrBase = new System.Windows.Forms.TextBox();
            this.cbxParameterized = new System.Windows.Forms.ComboBox();
            this.cbxSimple = new System.Windows.Forms.ComboBox();
            this.radioParameterized = new System.Windows.Forms.RadioButton();
            this.radioSimple = new System.Windows.Forms.RadioButton();
            this.gbxDevice = new System.Windows.Forms.GroupBox();
            this.userCtl_IP = new Advantech.WinCtlLib.UserCtl_IP();
            this.numUD_Port = new System.Windows.Forms.NumericUpDown();
            this.numUpDownAddress = new System.Windows.Forms.NumericUpDown();
            this.cbxParameters = new System.Windows.Forms.ComboBox();
            this.timeoutGroupBox = new System.Windows.Forms.GroupBox();
            this.txtRead = new System.Windows.Forms.TextBox();
            this.txtWrite = new System.Windows.Forms.TextBox();
            this.txtTimeoutToSuspend = new System.Windows.Forms.TextBox();
            this.txtSuspendPeriod = new System.Windows.Forms.TextBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chbxUseTemplate = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chbxSimulate = new System.Windows.Forms.CheckBox();
            labStartAddrBase = new System.Windows.Forms.Label();
            labName = new System.Windows.Forms.Label();
            labSimulate = new System.Windows.Forms.Label();
            labIP = new System.Windows.Forms.Label();
            labPort = new System.Windows.Forms.Label();
            labAddress = new System.Windows.Forms.Label();
            labParameters = new System.Windows.Forms.Label();
            labRead = new System.Windows.Forms.Label();
            labWrite = new System.Windows.Forms.Label();
            labTimeoutToSuspend = new System.Windows.Forms.Label();
            labSuspendPeriod = new System.Windows.Forms.Label();
            this.templateGroupBox.SuspendLayout();
            this.gbxDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAddress)).BeginInit();
            this.timeoutGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labStartAddrBase
            // 
            labStartAddrBase.AutoSize = true;
            labStartAddrBase.Location = new System.Drawing.Point(178, 71);
            labStartAddrBase.Name = "labStartAddrBase";
            labStartAddrBase.Size = new System.Drawing.Size(89, 12);
            labStartAddrBase.TabIndex = 21;
            labStartAddrBase.Text = "Start address base:";
            // 
            // labName
            // 
            labName.AutoSize = true;
            labName.Location = new System.Drawing.Point(56, 21);
            labName.Name = "labName";
            labName.Size = new System.Drawing.Size(35, 12);
            labName.TabIndex = 32;
            labName.Text = "Name:";
            // 
            // labSimulate
            // 
            labSimulate.AutoSize = true;
            labSimulate.Location = new System.Drawing.Point(56, 60);
            labSimulate.Name = "labSimulate";
            labSimulate.Size = new System.Drawing.Size(48, 12);
            labSimulate.TabIndex = 34;
            labSimulate.Text = "Simulate:";
            // 
            // labIP
            // 
            labIP.AutoSize = true;
            labIP.Location = new System.Drawing.Point(16, 24);
            labIP.Name = "labIP";
            labIP.Size = new System.Drawing.Size(18, 12);
            labIP.TabIndex = 0;
            labIP.Text = "IP:";
            // 
            // labPort
            // 
            labPort.AutoSize = true;
            labPort.Location = new System.Drawing.Point(260, 24);
            labPort.Name = "labPort";
            labPort.Size = new System.Drawing.Size(27, 12);
            labPort.TabIndex = 2;
            labPort.Text = "Port:";
            // 
            // labAddress
            // 
            labAddress.AutoSize = true;
            labAddress.Location = new System.Drawing.Point(16, 52);
            labAddress.Name = "labAddress";
            labAddress.Size = new System.Drawing.Size(45, 12);
            labAddress.TabIndex = 4;
            labAddress.Text = "Address:";
            // 
            // labParameters
            // 
            labParameters.AutoSize = true;
            labParameters.Location = new System.Drawing.Point(16, 80);
            labParameters.Name = "labParameters";
            labParameters.Size = new System.Drawing.Size(60, 12);
            labParameters.TabIndex = 6;
            labParameters.Text = "Parameters:";
            // 
            // labRead
            // 
            labRead.AutoSize = true;
            labRead.Location = new System.Drawing.Point(16, 24);
            labRead.Name = "labRead";
            labRead.Size = new System.Drawing.Size(32, 12);
            labRead.TabIndex = 0;
            labRead.Text = "Read:";
            // 
            // labWrite
            // 
            labWrite.AutoSize = true;
            labWrite.Location = new System.Drawing.Point(16, 52);
            labWrite.Name = "labWrite";
            labWrite.Size = new System.Drawing.Size(34, 12);
            labWrite.TabIndex = 2;
            labWrite.Text = "Write:";
            // 
            // labTimeoutToSuspend
            // 
            labTimeoutToSuspend.AutoSize = true;
            labTimeoutToSuspend.Location = new System.Drawing.Point(160, 24);
            labTimeoutToSuspend.Name = "labTimeoutToSuspend";
            labTimeoutToSuspend.Size = new System.Drawing.Size(103, 12);
            labTimeoutToSuspend.TabIndex = 4;
            labTimeoutToSuspend.Text = "Timeouts to suspend:";
            // 
            // labSuspendPeriod
            // 
            labSuspendPeriod.AutoSize = true;
            labSuspendPeriod.Location = new System.Drawing.Point(160, 52);
            labSuspendPeriod.Name = "labSuspendPeriod";
            labSuspendPeriod.Size = new System.Drawing.Size(80, 12);
            labSuspendPeriod.TabIndex = 6;
            labSuspendPeriod.Text = "Suspend period:";
            // 
            // templateGroupBox
            // 
            this.templateGroupBox.Controls.Add(this.txtStarAddrBase);
            this.templateGroupBox.Controls.Add(this.cbxParameterized);
            this.templateGroupBox.Controls.Add(this.cbxSimple);
            this.templateGroupBox.Controls.Add(labStartAddrBase);
            this.templateGroupBox.Controls.Add(this.radioParameterized);
            this.templateGroupBox.Controls.Add(this.radioSimple);
            this.templateGroupBox.Location = new System.Drawing.Point(15, 290);
            this.templateGroupBox.Name = "templateGroupBox";
            this.templateGroupBox.Size = new System.Drawing.Size(395, 104);
            this.templateGroupBox.TabIndex = 39;
            this.templateGroupBox.TabStop = false;
            this.templateGroupBox.Text = "Templates";
            // 
            // txtStarAddrBase
            // 
            this.txtStarAddrBase.Location = new System.Drawing.Point(287, 71);
            this.txtStarAddrBase.MaxLength = 5;
            this.txtStarAddrBase.Name = "txtStarAddrBase";
            this.txtStarAddrBase.Size = new System.Drawing.Size(87, 22);
            this.txtStarAddrBase.TabIndex = 22;
            this.txtStarAddrBase.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.txtStarAddrBase.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // cbxParameterized
            // 
            this.cbxParameterized.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxParameterized.FormattingEnabled = true;
            this.cbxParameterized.Location = new System.Drawing.Point(180, 43);
            this.cbxParameterized.Name = "cbxParameterized";
            this.cbxParameterized.Size = new System.Drawing.Size(194, 20);
            this.cbxParameterized.TabIndex = 2;
            this.cbxParameterized.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxParameterized.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // cbxSimple
            // 
            this.cbxSimple.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSimple.FormattingEnabled = true;
            this.cbxSimple.Location = new System.Drawing.Point(180, 21);
            this.cbxSimple.Name = "cbxSimple";
            this.cbxSimple.Size = new System.Drawing.Size(194, 20);
            this.cbxSimple.TabIndex = 2;
            this.cbxSimple.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxSimple.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // radioParameterized
            // 
            this.radioParameterized.AutoSize = true;
            this.radioParameterized.Location = new System.Drawing.Point(16, 43);
            this.radioParameterized.Name = "radioParameterized";
            this.radioParameterized.Size = new System.Drawing.Size(130, 16);
            this.radioParameterized.TabIndex = 1;
            this.radioParameterized.Text = "Parameterized template";
            this.radioParameterized.UseVisualStyleBackColor = true;
            this.radioParameterized.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // radioSimple
            // 
            this.radioSimple.AutoSize = true;
            this.radioSimple.Checked = true;
            this.radioSimple.Location = new System.Drawing.Point(16, 21);
            this.radioSimple.Name = "radioSimple";
            this.radioSimple.Size = new System.Drawing.Size(97, 16);
            this.radioSimple.TabIndex = 1;
            this.radioSimple.TabStop = true;
            this.radioSimple.Text = "Simple template";
            this.radioSimple.UseVisualStyleBackColor = true;
            this.radioSimple.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.radioSimple.CheckedChanged += new System.EventHandler(this.ctlTemplate_Changed);
            // 
            // gbxDevice
            // 
            this.gbxDevice.Controls.Add(labIP);
            this.gbxDevice.Controls.Add(this.userCtl_IP);
            this.gbxDevice.Controls.Add(labPort);
            this.gbxDevice.Controls.Add(this.numUD_Port);
            this.gbxDevice.Controls.Add(labAddress);
            this.gbxDevice.Controls.Add(this.numUpDownAddress);
            this.gbxDevice.Controls.Add(labParameters);
            this.gbxDevice.Controls.Add(this.cbxParameters);
            this.gbxDevice.Location = new System.Drawing.Point(15, 85);
            this.gbxDevice.Name = "gbxDevice";
            this.gbxDevice.Size = new System.Drawing.Size(395, 108);
            this.gbxDevice.TabIndex = 36;
            this.gbxDevice.TabStop = false;
            this.gbxDevice.Text = "Device";
            // 
            // userCtl_IP
            // 
            this.userCtl_IP.BackColor = System.Drawing.SystemColors.Control;
            this.userCtl_IP.Location = new System.Drawing.Point(95, 21);
            this.userCtl_IP.Name = "userCtl_IP";
            this.userCtl_IP.Size = new System.Drawing.Size(148, 18);
            this.userCtl_IP.TabIndex = 1;
            this.userCtl_IP.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // numUD_Port
            // 
            this.numUD_Port.Location = new System.Drawing.Point(310, 21);
            this.numUD_Port.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numUD_Port.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD_Port.Name = "numUD_Port";
            this.numUD_Port.Size = new System.Drawing.Size(64, 22);
            this.numUD_Port.TabIndex = 3;
            this.numUD_Port.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD_Port.ValueChanged += new System.EventHandler(this.ctl_Changed);
            this.numUD_Port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // numUpDownAddress
            // 
            this.numUpDownAddress.Location = new System.Drawing.Point(95, 49);
            this.numUpDownAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numUpDownAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownAddress.Name = "numUpDownAddress";
            this.numUpDownAddress.Size = new System.Drawing.Size(87, 22);
            this.numUpDownAddress.TabIndex = 5;
            this.numUpDownAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownAddress.ValueChanged += new System.EventHandler(this.ctl_Changed);
            this.numUpDownAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // cbxParameters
            // 
            this.cbxParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxParameters.FormattingEnabled = true;
            this.cbxParameters.Location = new System.Drawing.Point(95, 77);
            this.cbxParameters.Name = "cbxParameters";
            this.cbxParameters.Size = new System.Drawing.Size(279, 20);
            this.cbxParameters.TabIndex = 7;
            this.cbxParameters.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxParameters.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // timeoutGroupBox
            // 
            this.timeoutGroupBox.Controls.Add(labRead);
            this.timeoutGroupBox.Controls.Add(this.txtRead);
            this.timeoutGroupBox.Controls.Add(labWrite);
            this.timeoutGroupBox.Controls.Add(this.txtWrite);
            this.timeoutGroupBox.Controls.Add(labTimeoutToSuspend);
            this.timeoutGroupBox.Controls.Add(this.txtTimeoutToSuspend);
            this.timeoutGroupBox.Controls.Add(labSuspendPeriod);
            this.timeoutGroupBox.Controls.Add(this.txtSuspendPeriod);
            this.timeoutGroupBox.Location = new System.Drawing.Point(15, 199);
            this.timeoutGroupBox.Name = "timeoutGroupBox";
            this.timeoutGroupBox.Size = new System.Drawing.Size(395, 80);
            this.timeoutGroupBox.TabIndex = 37;
            this.timeoutGroupBox.TabStop = false;
            this.timeoutGroupBox.Text = "Timeouts (ms)";
            // 
            // txtRead
            // 
            this.txtRead.Location = new System.Drawing.Point(65, 21);
            this.txtRead.MaxLength = 5;
            this.txtRead.Name = "txtRead";
            this.txtRead.Size = new System.Drawing.Size(87, 22);
            this.txtRead.TabIndex = 1;
            this.txtRead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.txtRead.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // txtWrite
            // 
            this.txtWrite.Location = new System.Drawing.Point(65, 49);
            this.txtWrite.MaxLength = 5;
            this.txtWrite.Name = "txtWrite";
            this.txtWrite.Size = new System.Drawing.Size(87, 22);
            this.txtWrite.TabIndex = 3;
            this.txtWrite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.txtWrite.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // txtTimeoutToSuspend
            // 
            this.txtTimeoutToSuspend.Location = new System.Drawing.Point(310, 21);
            this.txtTimeoutToSuspend.MaxLength = 3;
            this.txtTimeoutToSuspend.Name = "txtTimeoutToSuspend";
            this.txtTimeoutToSuspend.Size = new System.Drawing.Size(64, 22);
            this.txtTimeoutToSuspend.TabIndex = 5;
            this.txtTimeoutToSuspend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.txtTimeoutToSuspend.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // txtSuspendPeriod
            // 
            this.txtSuspendPeriod.Location = new System.Drawing.Point(310, 49);
            this.txtSuspendPeriod.MaxLength = 7;
            this.txtSuspendPeriod.Name = "txtSuspendPeriod";
            this.txtSuspendPeriod.Size = new System.Drawing.Size(64, 22);
            this.txtSuspendPeriod.TabIndex = 7;
            this.txtSuspendPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.txtSuspendPeriod.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 40;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 41;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 45);
            this.pictureBox1.TabIndex = 31;
            this.pictureBox1.TabStop = false;
            // 
            // chbxUseTemplate
            // 
            this.chbxUseTemplate.AutoSize = true;
            this.chbxUseTemplate.Location = new System.Drawing.Point(15, 288);
            this.chbxUseTemplate.Name = "chbxUseTemplate";
            this.chbxUseTemplate.Size = new System.Drawing.Size(83, 16);
            this.chbxUseTemplate.TabIndex = 38;
            this.chbxUseTemplate.Text = "Use template";
            this.chbxUseTemplate.UseVisualStyleBackColor = true;
            this.chbxUseTemplate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.chbxUseTemplate.CheckedChanged += new System.EventHandler(this.ctlTemplate_Changed);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 33;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // chbxSimulate
            // 
            this.chbxSimulate.Location = new System.Drawing.Point(110, 55);
            this.chbxSimulate.Name = "chbxSimulate";
            this.chbxSimulate.Size = new System.Drawing.Size(103, 24);
            this.chbxSimulate.TabIndex = 35;
            this.chbxSimulate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.chbxSimulate.CheckedChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // FormDevices
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(576, 430);
            this.Controls.Add(this.chbxUseTemplate);
            this.Controls.Add(this.templateGroupBox);
            this.Controls.Add(this.timeoutGroupBox);
            this.Controls.Add(this.gbxDevice);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(labName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(labSimulate);
            this.Controls.Add(this.chbxSimulate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDevices";
            this.ShowIcon = false;
            this.Text = "FormDevices";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDevices_FormClosed);
            this.Load += new System.EventHandler(this.FormDevices_Load);
            this.templateGroupBox.ResumeLayout(false);
            this.templateGroupBox.PerformLayout();
            this.gbxDevice.ResumeLayout(false);
            this.gbxDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_Port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAddress)).EndInit();
            this.timeoutGroupBox.ResumeLayout(false);
            this.timeoutGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox templateGroupBox;
        private System.Windows.Forms.TextBox txtStarAddrBase;
        private System.Windows.Forms.ComboBox cbxParameterized;
        private System.Windows.Forms.ComboBox cbxSimple;
        private System.Windows.Forms.RadioButton radioParameterized;
        private System.Windows.Forms.RadioButton radioSimple;
        private System.Windows.Forms.GroupBox gbxDevice;
        private Advantech.WinCtlLib.UserCtl_IP userCtl_IP;
        private System.Windows.Forms.NumericUpDown numUD_Port;
        private System.Windows.Forms.NumericUpDown numUpDownAddress;
        private System.Windows.Forms.ComboBox cbxParameters;
        private System.Windows.Forms.GroupBox timeoutGroupBox;
        private System.Windows.Forms.TextBox txtRead;
        private System.Windows.Forms.TextBox txtWrite;
        private System.Windows.Forms.TextBox txtTimeoutToSuspend;
        private System.Windows.Forms.TextBox txtSuspendPeriod;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox chbxUseTemplate;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chbxSimulate;
    }
}
