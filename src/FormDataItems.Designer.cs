namespace AdamOPC
{
    partial class FormDataItems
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
            System.Windows.Forms.Label labName;
            System.Windows.Forms.Label labSimulate;
            System.Windows.Forms.Label labLocationType;
            System.Windows.Forms.Label labModbusType;
            System.Windows.Forms.Label labLimitAlarm;
            System.Windows.Forms.Label labDigitalAlarm;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataItems));
            this.gbxAddress = new System.Windows.Forms.GroupBox();
            this.labStartAddr = new System.Windows.Forms.Label();
            this.cbxLocationType = new System.Windows.Forms.ComboBox();
            this.txtStartAddr = new System.Windows.Forms.TextBox();
            this.cbxModbusType = new System.Windows.Forms.ComboBox();
            this.alarmGroupBox = new System.Windows.Forms.GroupBox();
            this.cbxLimitAlarm = new System.Windows.Forms.ComboBox();
            this.cbxDigitalAlarm = new System.Windows.Forms.ComboBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chbxSimulate = new System.Windows.Forms.CheckBox();
            this.cbxSimulation = new System.Windows.Forms.ComboBox();
            this.chbxUseConversion = new System.Windows.Forms.CheckBox();
            this.cbxConversion = new System.Windows.Forms.ComboBox();
            this.chbxGenerateAlarms = new System.Windows.Forms.CheckBox();
            labName = new System.Windows.Forms.Label();
            labSimulate = new System.Windows.Forms.Label();
            labLocationType = new System.Windows.Forms.Label();
            labModbusType = new System.Windows.Forms.Label();
            labLimitAlarm = new System.Windows.Forms.Label();
            labDigitalAlarm = new System.Windows.Forms.Label();
            this.gbxAddress.SuspendLayout();
            this.alarmGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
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
            // labLocationType
            // 
            labLocationType.AutoSize = true;
            labLocationType.Location = new System.Drawing.Point(16, 24);
            labLocationType.Name = "labLocationType";
            labLocationType.Size = new System.Drawing.Size(73, 12);
            labLocationType.TabIndex = 0;
            labLocationType.Text = "Location type:";
            // 
            // labModbusType
            // 
            labModbusType.AutoSize = true;
            labModbusType.Location = new System.Drawing.Point(210, 24);
            labModbusType.Name = "labModbusType";
            labModbusType.Size = new System.Drawing.Size(69, 12);
            labModbusType.TabIndex = 2;
            labModbusType.Text = "Modbus type:";
            // 
            // labLimitAlarm
            // 
            labLimitAlarm.AutoSize = true;
            labLimitAlarm.Location = new System.Drawing.Point(16, 24);
            labLimitAlarm.Name = "labLimitAlarm";
            labLimitAlarm.Size = new System.Drawing.Size(61, 12);
            labLimitAlarm.TabIndex = 0;
            labLimitAlarm.Text = "Limit alarm:";
            // 
            // labDigitalAlarm
            // 
            labDigitalAlarm.AutoSize = true;
            labDigitalAlarm.Location = new System.Drawing.Point(16, 52);
            labDigitalAlarm.Name = "labDigitalAlarm";
            labDigitalAlarm.Size = new System.Drawing.Size(67, 12);
            labDigitalAlarm.TabIndex = 2;
            labDigitalAlarm.Text = "Digital alarm:";
            // 
            // gbxAddress
            // 
            this.gbxAddress.Controls.Add(labLocationType);
            this.gbxAddress.Controls.Add(this.cbxLocationType);
            this.gbxAddress.Controls.Add(labModbusType);
            this.gbxAddress.Controls.Add(this.cbxModbusType);
            this.gbxAddress.Controls.Add(this.labStartAddr);
            this.gbxAddress.Controls.Add(this.txtStartAddr);
            this.gbxAddress.Location = new System.Drawing.Point(15, 85);
            this.gbxAddress.Name = "gbxAddress";
            this.gbxAddress.Size = new System.Drawing.Size(395, 80);
            this.gbxAddress.TabIndex = 36;
            this.gbxAddress.TabStop = false;
            this.gbxAddress.Text = "Address";
            // 
            // cbxLocationType
            // 
            this.cbxLocationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLocationType.FormattingEnabled = true;
            this.cbxLocationType.Location = new System.Drawing.Point(110, 21);
            this.cbxLocationType.Name = "cbxLocationType";
            this.cbxLocationType.Size = new System.Drawing.Size(87, 20);
            this.cbxLocationType.TabIndex = 1;
            this.cbxLocationType.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxLocationType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // cbxModbusType
            // 
            this.cbxModbusType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxModbusType.FormattingEnabled = true;
            this.cbxModbusType.Location = new System.Drawing.Point(287, 21);
            this.cbxModbusType.Name = "cbxModbusType";
            this.cbxModbusType.Size = new System.Drawing.Size(87, 20);
            this.cbxModbusType.TabIndex = 3;
            this.cbxModbusType.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxModbusType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // labStartAddr
            // 
            this.labStartAddr.AutoSize = true;
            this.labStartAddr.Location = new System.Drawing.Point(16, 52);
            this.labStartAddr.Name = "labStartAddr";
            this.labStartAddr.Size = new System.Drawing.Size(89, 12);
            this.labStartAddr.TabIndex = 4;
            this.labStartAddr.Text = "Start address:";
            // 
            // txtStartAddr
            // 
            this.txtStartAddr.Location = new System.Drawing.Point(287, 49);
            this.txtStartAddr.MaxLength = 5;
            this.txtStartAddr.Name = "txtStartAddr";
            this.txtStartAddr.Size = new System.Drawing.Size(87, 22);
            this.txtStartAddr.TabIndex = 5;
            this.txtStartAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.txtStartAddr.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // alarmGroupBox
            // 
            this.alarmGroupBox.Controls.Add(labLimitAlarm);
            this.alarmGroupBox.Controls.Add(this.cbxLimitAlarm);
            this.alarmGroupBox.Controls.Add(labDigitalAlarm);
            this.alarmGroupBox.Controls.Add(this.cbxDigitalAlarm);
            this.alarmGroupBox.Location = new System.Drawing.Point(15, 203);
            this.alarmGroupBox.Name = "alarmGroupBox";
            this.alarmGroupBox.Size = new System.Drawing.Size(395, 80);
            this.alarmGroupBox.TabIndex = 40;
            this.alarmGroupBox.TabStop = false;
            this.alarmGroupBox.Text = "Alarms";
            // 
            // cbxLimitAlarm
            // 
            this.cbxLimitAlarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLimitAlarm.FormattingEnabled = true;
            this.cbxLimitAlarm.Location = new System.Drawing.Point(110, 21);
            this.cbxLimitAlarm.Name = "cbxLimitAlarm";
            this.cbxLimitAlarm.Size = new System.Drawing.Size(264, 20);
            this.cbxLimitAlarm.TabIndex = 1;
            this.cbxLimitAlarm.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxLimitAlarm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // cbxDigitalAlarm
            // 
            this.cbxDigitalAlarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDigitalAlarm.FormattingEnabled = true;
            this.cbxDigitalAlarm.Location = new System.Drawing.Point(110, 49);
            this.cbxDigitalAlarm.Name = "cbxDigitalAlarm";
            this.cbxDigitalAlarm.Size = new System.Drawing.Size(264, 20);
            this.cbxDigitalAlarm.TabIndex = 3;
            this.cbxDigitalAlarm.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxDigitalAlarm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 41;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 42;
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
            this.chbxSimulate.Size = new System.Drawing.Size(24, 24);
            this.chbxSimulate.TabIndex = 35;
            this.chbxSimulate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.chbxSimulate.CheckedChanged += new System.EventHandler(this.chbx_CheckedChanged);
            // 
            // cbxSimulation
            // 
            this.cbxSimulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSimulation.FormattingEnabled = true;
            this.cbxSimulation.Location = new System.Drawing.Point(146, 57);
            this.cbxSimulation.Name = "cbxSimulation";
            this.cbxSimulation.Size = new System.Drawing.Size(264, 20);
            this.cbxSimulation.TabIndex = 35;
            this.cbxSimulation.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxSimulation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // chbxUseConversion
            // 
            this.chbxUseConversion.AutoSize = true;
            this.chbxUseConversion.Location = new System.Drawing.Point(15, 175);
            this.chbxUseConversion.Name = "chbxUseConversion";
            this.chbxUseConversion.Size = new System.Drawing.Size(95, 16);
            this.chbxUseConversion.TabIndex = 37;
            this.chbxUseConversion.Text = "Use conversion";
            this.chbxUseConversion.UseVisualStyleBackColor = true;
            this.chbxUseConversion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.chbxUseConversion.CheckedChanged += new System.EventHandler(this.chbx_CheckedChanged);
            // 
            // cbxConversion
            // 
            this.cbxConversion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxConversion.FormattingEnabled = true;
            this.cbxConversion.Location = new System.Drawing.Point(146, 173);
            this.cbxConversion.Name = "cbxConversion";
            this.cbxConversion.Size = new System.Drawing.Size(264, 20);
            this.cbxConversion.TabIndex = 38;
            this.cbxConversion.SelectedIndexChanged += new System.EventHandler(this.ctl_Changed);
            this.cbxConversion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            // 
            // chbxGenerateAlarms
            // 
            this.chbxGenerateAlarms.AutoSize = true;
            this.chbxGenerateAlarms.Location = new System.Drawing.Point(15, 201);
            this.chbxGenerateAlarms.Name = "chbxGenerateAlarms";
            this.chbxGenerateAlarms.Size = new System.Drawing.Size(101, 16);
            this.chbxGenerateAlarms.TabIndex = 39;
            this.chbxGenerateAlarms.Text = "Generate alarms";
            this.chbxGenerateAlarms.UseVisualStyleBackColor = true;
            this.chbxGenerateAlarms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.chbxGenerateAlarms.CheckedChanged += new System.EventHandler(this.chbx_CheckedChanged);
            // 
            // FormDataItems
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(576, 430);
            this.Controls.Add(this.chbxGenerateAlarms);
            this.Controls.Add(this.alarmGroupBox);
            this.Controls.Add(this.chbxUseConversion);
            this.Controls.Add(this.cbxConversion);
            this.Controls.Add(this.gbxAddress);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(labName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(labSimulate);
            this.Controls.Add(this.chbxSimulate);
            this.Controls.Add(this.cbxSimulation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDataItems";
            this.ShowIcon = false;
            this.Text = "FormDataItems";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDataItems_FormClosed);
            this.Load += new System.EventHandler(this.FormDataItems_Load);
            this.gbxAddress.ResumeLayout(false);
            this.gbxAddress.PerformLayout();
            this.alarmGroupBox.ResumeLayout(false);
            this.alarmGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxAddress;
        private System.Windows.Forms.Label labStartAddr;
        private System.Windows.Forms.ComboBox cbxLocationType;
        private System.Windows.Forms.TextBox txtStartAddr;
        private System.Windows.Forms.ComboBox cbxModbusType;
        private System.Windows.Forms.GroupBox alarmGroupBox;
        private System.Windows.Forms.ComboBox cbxLimitAlarm;
        private System.Windows.Forms.ComboBox cbxDigitalAlarm;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chbxSimulate;
        private System.Windows.Forms.ComboBox cbxSimulation;
        private System.Windows.Forms.CheckBox chbxUseConversion;
        private System.Windows.Forms.ComboBox cbxConversion;
        private System.Windows.Forms.CheckBox chbxGenerateAlarms;
    }
}
