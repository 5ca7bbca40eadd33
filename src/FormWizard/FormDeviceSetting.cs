/*
 * A wizard page that edits one device's settings held in the WizardData object m_WD. The
 * constructor builds the controls and then loads them from m_WD. UpdateParameters checks the
 * entered values and copies them back to m_WD only if every check passes. The two name-box
 * handlers set m_WD.m_bIsModifiedDvzName once the user has typed, so that SetupDevNameByChooseType
 * stops replacing a name the user entered.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Advantech.Adam;


namespace AdamOPC.FormWizard
{
	public class FormDeviceSetting : System.Windows.Forms.Form
	{
		// method
		#region Construct and Destruct ...

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox timeoutGroupBox;		
		private System.Windows.Forms.TextBox txtSuspendPeriod;
		private System.Windows.Forms.TextBox txtWrite;
		private System.Windows.Forms.TextBox txtTimeoutToSuspend;
		private System.Windows.Forms.TextBox txtRead;
		private System.Windows.Forms.NumericUpDown numUpDownAddress;
		private System.Windows.Forms.PictureBox pic4k;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.GroupBox gbxDevice;
		private System.Windows.Forms.GroupBox gbxIP;
		private Advantech.WinCtlLib.UserCtl_IP userCtl_IP;
		private System.Windows.Forms.NumericUpDown numUD_Port;
		private System.Windows.Forms.TextBox txtDelay;
		private System.Windows.Forms.Label labAddress;
		private System.Windows.Forms.CheckBox chbxChecksum;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Settings read by InitialControl and SetupDevNameByChooseType. Written by
		/// UpdateParameters and txtName_TextChanged.
		/// </summary>
		private WizardData m_WD;
        /// <summary>
        /// Becomes true on the first key press in txtName and stays true. It separates typed edits
        /// from Text values set in code.
        /// </summary>
        private bool m_bIsNameKeyPress;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The four timeout boxes share txtTimeout_KeyPress. txtName wires both TextChanged and
		/// KeyPress for modified-name tracking.
		/// </summary>
		private void InitializeComponent()
		{
            Label labelSuspendPeriod, labelTimeoutToSuspend, labelWrite, labelRead, 
                labelName, labelPort, labelIP, labelDelay;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDeviceSetting));
            labAddress = new Label();
            timeoutGroupBox = new GroupBox();
            txtDelay = new TextBox();
            txtSuspendPeriod = new TextBox();
            txtWrite = new TextBox();
            txtTimeoutToSuspend = new TextBox();
            txtRead = new TextBox();
            numUpDownAddress = new NumericUpDown();
            pic4k = new PictureBox();
            txtName = new TextBox();
            gbxDevice = new GroupBox();
            chbxChecksum = new CheckBox();
            gbxIP = new GroupBox();
            userCtl_IP = new Advantech.WinCtlLib.UserCtl_IP();
            numUD_Port = new NumericUpDown();
            panel1 = new Panel();
            labelSuspendPeriod = new Label();
            labelTimeoutToSuspend = new Label();
            labelWrite = new Label();
            labelRead = new Label();
            labelName = new Label();
            labelPort = new Label();
            labelIP = new Label();
            labelDelay = new Label();
            timeoutGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.numUpDownAddress)).BeginInit();
            ((ISupportInitialize)(this.pic4k)).BeginInit();
            this.gbxDevice.SuspendLayout();
            this.gbxIP.SuspendLayout();
            ((ISupportInitialize)(this.numUD_Port)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labSuspendPeriod
            // 
            labelSuspendPeriod.AutoSize = true;
            labelSuspendPeriod.Location = new System.Drawing.Point(168, 54);
            labelSuspendPeriod.Name = "labSuspendPeriod";
            labelSuspendPeriod.Size = new System.Drawing.Size(80, 12);
            labelSuspendPeriod.TabIndex = 21;
            labelSuspendPeriod.Text = "Suspend period:";
            // 
            // labTimeoutToSuspend
            // 
            labelTimeoutToSuspend.AutoSize = true;
            labelTimeoutToSuspend.Location = new System.Drawing.Point(168, 24);
            labelTimeoutToSuspend.Name = "labTimeoutToSuspend";
            labelTimeoutToSuspend.Size = new System.Drawing.Size(103, 12);
            labelTimeoutToSuspend.TabIndex = 21;
            labelTimeoutToSuspend.Text = "Timeouts to suspend:";
            // 
            // labWrite
            // 
            labelWrite.AutoSize = true;
            labelWrite.Location = new System.Drawing.Point(18, 54);
            labelWrite.Name = "labWrite";
            labelWrite.Size = new System.Drawing.Size(34, 12);
            labelWrite.TabIndex = 21;
            labelWrite.Text = "Write:";
            // 
            // labRead
            // 
            labelRead.AutoSize = true;
            labelRead.Location = new System.Drawing.Point(18, 24);
            labelRead.Name = "labRead";
            labelRead.Size = new System.Drawing.Size(32, 12);
            labelRead.TabIndex = 21;
            labelRead.Text = "Read:";
            // 
            // labName
            // 
            labelName.AutoSize = true;
            labelName.Location = new System.Drawing.Point(18, 24);
            labelName.Name = "labName";
            labelName.Size = new System.Drawing.Size(35, 12);
            labelName.TabIndex = 31;
            labelName.Text = "Name:";
            // 
            // labPort
            // 
            labelPort.AutoSize = true;
            labelPort.Location = new System.Drawing.Point(216, 24);
            labelPort.Name = "labPort";
            labelPort.Size = new System.Drawing.Size(27, 12);
            labelPort.TabIndex = 21;
            labelPort.Text = "Port:";
            // 
            // labIP
            // 
            labelIP.AutoSize = true;
            labelIP.Location = new System.Drawing.Point(18, 24);
            labelIP.Name = "labIP";
            labelIP.Size = new System.Drawing.Size(18, 12);
            labelIP.TabIndex = 21;
            labelIP.Text = "IP:";
            // 
            // labDelay
            // 
            labelDelay.AutoSize = true;
            labelDelay.Enabled = false;
            labelDelay.Location = new System.Drawing.Point(387, 24);
            labelDelay.Name = "labDelay";
            labelDelay.Size = new System.Drawing.Size(35, 12);
            labelDelay.TabIndex = 23;
            labelDelay.Text = "Delay:";
            labelDelay.Visible = false;
            // 
            // labAddress
            // 
            this.labAddress.AutoSize = true;
            this.labAddress.Location = new System.Drawing.Point(18, 54);
            this.labAddress.Name = "labAddress";
            this.labAddress.Size = new System.Drawing.Size(45, 12);
            this.labAddress.TabIndex = 30;
            this.labAddress.Text = "Address:";
            // 
            // timeoutGroupBox
            // 
            this.timeoutGroupBox.Controls.Add(this.txtDelay);
            this.timeoutGroupBox.Controls.Add(labelDelay);
            this.timeoutGroupBox.Controls.Add(this.txtSuspendPeriod);
            this.timeoutGroupBox.Controls.Add(this.txtWrite);
            this.timeoutGroupBox.Controls.Add(this.txtTimeoutToSuspend);
            this.timeoutGroupBox.Controls.Add(labelSuspendPeriod);
            this.timeoutGroupBox.Controls.Add(this.txtRead);
            this.timeoutGroupBox.Controls.Add(labelTimeoutToSuspend);
            this.timeoutGroupBox.Controls.Add(labelWrite);
            this.timeoutGroupBox.Controls.Add(labelRead);
            this.timeoutGroupBox.Dock = DockStyle.Fill;
            this.timeoutGroupBox.Location = new System.Drawing.Point(180, 148);
            this.timeoutGroupBox.Name = "timeoutGroupBox";
            this.timeoutGroupBox.Size = new System.Drawing.Size(480, 212);
            this.timeoutGroupBox.TabIndex = 35;
            this.timeoutGroupBox.TabStop = false;
            this.timeoutGroupBox.Text = "Timeouts (ms)";
            // 
            // txtDelay
            // 
            this.txtDelay.Enabled = false;
            this.txtDelay.Location = new System.Drawing.Point(428, 21);
            this.txtDelay.MaxLength = 5;
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Size = new System.Drawing.Size(87, 22);
            this.txtDelay.TabIndex = 60;
            this.txtDelay.Visible = false;
            // 
            // txtSuspendPeriod
            // 
            this.txtSuspendPeriod.Location = new System.Drawing.Point(277, 51);
            this.txtSuspendPeriod.MaxLength = 7;
            this.txtSuspendPeriod.Name = "txtSuspendPeriod";
            this.txtSuspendPeriod.Size = new System.Drawing.Size(87, 22);
            this.txtSuspendPeriod.TabIndex = 59;
            this.txtSuspendPeriod.KeyPress += new KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // txtWrite
            // 
            this.txtWrite.Location = new System.Drawing.Point(65, 51);
            this.txtWrite.MaxLength = 5;
            this.txtWrite.Name = "txtWrite";
            this.txtWrite.Size = new System.Drawing.Size(87, 22);
            this.txtWrite.TabIndex = 57;
            this.txtWrite.KeyPress += new KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // txtTimeoutToSuspend
            // 
            this.txtTimeoutToSuspend.Location = new System.Drawing.Point(277, 21);
            this.txtTimeoutToSuspend.MaxLength = 3;
            this.txtTimeoutToSuspend.Name = "txtTimeoutToSuspend";
            this.txtTimeoutToSuspend.Size = new System.Drawing.Size(87, 22);
            this.txtTimeoutToSuspend.TabIndex = 58;
            this.txtTimeoutToSuspend.KeyPress += new KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // txtRead
            // 
            this.txtRead.Location = new System.Drawing.Point(65, 21);
            this.txtRead.MaxLength = 5;
            this.txtRead.Name = "txtRead";
            this.txtRead.Size = new System.Drawing.Size(87, 22);
            this.txtRead.TabIndex = 56;
            this.txtRead.KeyPress += new KeyPressEventHandler(this.txtTimeout_KeyPress);
            // 
            // numUpDownAddress
            // 
            this.numUpDownAddress.Location = new System.Drawing.Point(103, 52);
            this.numUpDownAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numUpDownAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownAddress.Name = "numUpDownAddress";
            this.numUpDownAddress.Size = new System.Drawing.Size(87, 22);
            this.numUpDownAddress.TabIndex = 52;
            this.numUpDownAddress.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // pic4k
            // 
            this.pic4k.Image = ((System.Drawing.Image)(resources.GetObject("pic4k.Image")));
            this.pic4k.Location = new System.Drawing.Point(12, 12);
            this.pic4k.Name = "pic4k";
            this.pic4k.Size = new System.Drawing.Size(36, 40);
            this.pic4k.TabIndex = 33;
            this.pic4k.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(103, 21);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(279, 22);
            this.txtName.TabIndex = 51;
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            this.txtName.KeyPress += new KeyPressEventHandler(this.txtName_KeyPress);
            // 
            // gbxDevice
            // 
            this.gbxDevice.Controls.Add(this.chbxChecksum);
            this.gbxDevice.Controls.Add(this.numUpDownAddress);
            this.gbxDevice.Controls.Add(this.txtName);
            this.gbxDevice.Controls.Add(labelName);
            this.gbxDevice.Controls.Add(this.labAddress);
            this.gbxDevice.Dock = DockStyle.Top;
            this.gbxDevice.Location = new System.Drawing.Point(180, 0);
            this.gbxDevice.Name = "gbxDevice";
            this.gbxDevice.Size = new System.Drawing.Size(480, 89);
            this.gbxDevice.TabIndex = 36;
            this.gbxDevice.TabStop = false;
            this.gbxDevice.Text = "Device setting";
            // 
            // chbxChecksum
            // 
            this.chbxChecksum.Location = new System.Drawing.Point(277, 53);
            this.chbxChecksum.Name = "chbxChecksum";
            this.chbxChecksum.Size = new System.Drawing.Size(104, 21);
            this.chbxChecksum.TabIndex = 53;
            this.chbxChecksum.Text = "Checksum";
            this.chbxChecksum.UseVisualStyleBackColor = true;
            this.chbxChecksum.Visible = false;
            // 
            // gbxIP
            // 
            this.gbxIP.Controls.Add(this.userCtl_IP);
            this.gbxIP.Controls.Add(labelPort);
            this.gbxIP.Controls.Add(labelIP);
            this.gbxIP.Controls.Add(this.numUD_Port);
            this.gbxIP.Dock = DockStyle.Top;
            this.gbxIP.Location = new System.Drawing.Point(180, 89);
            this.gbxIP.Name = "gbxIP";
            this.gbxIP.Size = new System.Drawing.Size(480, 59);
            this.gbxIP.TabIndex = 37;
            this.gbxIP.TabStop = false;
            this.gbxIP.Text = "IP Setting";
            // 
            // userCtl_IP
            // 
            this.userCtl_IP.BackColor = System.Drawing.SystemColors.Control;
            this.userCtl_IP.IP = "255.255.255.255";
            this.userCtl_IP.Location = new System.Drawing.Point(42, 21);
            this.userCtl_IP.Name = "userCtl_IP";
            this.userCtl_IP.Size = new System.Drawing.Size(148, 18);
            this.userCtl_IP.TabIndex = 54;
            // 
            // numUD_Port
            // 
            this.numUD_Port.Location = new System.Drawing.Point(249, 21);
            this.numUD_Port.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numUD_Port.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD_Port.Name = "numUD_Port";
            this.numUD_Port.Size = new System.Drawing.Size(64, 22);
            this.numUD_Port.TabIndex = 55;
            this.numUD_Port.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pic4k);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(180, 360);
            this.panel1.TabIndex = 39;
            // 
            // FormDeviceSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 360);
            this.Controls.Add(this.timeoutGroupBox);
            this.Controls.Add(this.gbxIP);
            this.Controls.Add(this.gbxDevice);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDeviceSetting";
            this.Text = "FormDeviceSetting";
            this.timeoutGroupBox.ResumeLayout(false);
            this.timeoutGroupBox.PerformLayout();
            ((ISupportInitialize)(this.numUpDownAddress)).EndInit();
            ((ISupportInitialize)(this.pic4k)).EndInit();
            this.gbxDevice.ResumeLayout(false);
            this.gbxDevice.PerformLayout();
            this.gbxIP.ResumeLayout(false);
            this.gbxIP.PerformLayout();
            ((ISupportInitialize)(this.numUD_Port)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// InitializeComponent must run first, because InitialControl writes to controls it
		/// creates. The TextChanged raised while InitialControl fills txtName sees
		/// m_bIsNameKeyPress still false, so the name is not marked as modified.
		/// </summary>
		public FormDeviceSetting(ref WizardData i_WizardData)
		{
			InitializeComponent();
		
			m_WD = i_WizardData;
			InitialControl();
            m_bIsNameKeyPress = false;
		}

		#endregion

		#region Initial Controls ...
		private void InitialControl()
		{
            gbxIP.Visible = true;
            gbxIP.Enabled = true;
            labAddress.Text = "Unit Identifier:";
            txtName.Text = m_WD.m_strDvzName;
            // NumericUpDown throws if the value is outside Minimum..Maximum, so m_iAddr must be
            // 1..255 here and m_iTCPPort must be 1..65535.
            numUpDownAddress.Value = m_WD.m_iAddr;

            txtRead.Text = m_WD.m_iTimeout_Read.ToString();
            txtWrite.Text = m_WD.m_iTimeout_Write.ToString();
            txtTimeoutToSuspend.Text = m_WD.m_iTimeout_Suspend.ToString();
            txtSuspendPeriod.Text = m_WD.m_iTimeout_Period.ToString();
            txtDelay.Text = m_WD.m_iTimeout_Delay.ToString();

            userCtl_IP.IP = m_WD.m_strIP;
            numUD_Port.Value = m_WD.m_iTCPPort;

            chbxChecksum.Visible = false;

            // panel1, which holds the picture, stays visible only for Adam4000 and Adam6000. Every
            // other type falls through and hides it.
            if (m_WD.AdamDeviceType == AdamType.Adam4000)
            {
                return;
            }

            if (m_WD.AdamDeviceType == AdamType.Adam6000)
            {
                return;
            }
            this.panel1.Visible = false;
		}

		/// <summary>
		/// Runs the checks in order. On the first failure it shows an error, focuses the field at
		/// fault where one is chosen, and returns false. Because m_WD is assigned only after every
		/// check passes, a rejected input leaves m_WD unchanged.
		/// </summary>
		public bool UpdateParameters()
		{
			try
			{
				// DevZ name.
				if (txtName.Text.Length == 0)
				{
					string message = "Value in field 'Name' is require.";
					string caption = "Error";
					MessageBox.Show(message, caption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					txtName.Focus();
					return false;
				}
				else
				{
					// First character must be a letter.
					byte[] bDvName = System.Text.Encoding.ASCII.GetBytes(txtName.Text);
					// Only the first ASCII byte is tested. "Dev1" passes and "1Dev" is rejected.
					// Encoding.ASCII turns a non-ASCII character into '?', so such a leading
					// character is rejected as well.
					if ( (bDvName[0] < 'A' || bDvName[0] > 'Z') &&
						 (bDvName[0] < 'a' || bDvName[0] > 'z') )
					{
						string message = "Device name contain invalid character(s).";
						string caption = "Error";
						MessageBox.Show(message, caption,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);

						txtName.Focus();
						return false;
					}
				}

				// Check timeout.
				if (txtRead.Text.Length == 0
					|| txtWrite.Text.Length == 0
					|| txtSuspendPeriod.Text.Length == 0
					|| txtTimeoutToSuspend.Text.Length == 0)
				{
					string message = "Please enter an integer.";
					string caption = "Error";
					MessageBox.Show(message, caption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					return false;
				}
				
				// Convert.ToInt32 exceptions fall to the catch below. MaxLength 5 caps typed
				// values at 99999, so "99999" reaches this range check and fails it.
				int intRead = Convert.ToInt32(txtRead.Text);
				int intWrite = Convert.ToInt32(txtWrite.Text);
				if (intRead < 1 || intRead > 60000 || intWrite < 1 || intWrite > 60000)
				{
					string message = "Please enter an integer between 1 and 60000.";
					string caption = "Error";
					MessageBox.Show(message, caption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					// If both values are out of range, focus goes to Read.
					if (intRead < 1 || intRead > 60000)
					{
						txtRead.Focus();
					}
					else
					{
						txtWrite.Focus();
					}

					return false;
				}

				// MaxLength 7 allows up to 9999999, which this check rejects because the limit is
				// 3600000.
				int intSuspendPeriod = Convert.ToInt32(txtSuspendPeriod.Text);
				if (intSuspendPeriod < 0 || intSuspendPeriod > 3600000)
				{
					string message = "Please enter an integer between 0 and 3600000.";
					string caption = "Error";
					MessageBox.Show(message, caption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					
					txtSuspendPeriod.Focus();
					return false;
				}

				int intTimeoutToSuspend = Convert.ToInt32(txtTimeoutToSuspend.Text);
				if (intTimeoutToSuspend < 0 || intTimeoutToSuspend > 100)
				{
					string message = "Please enter an integer between 0 and 100.";
					string caption = "Error";
					MessageBox.Show(message, caption,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					
					txtTimeoutToSuspend.Focus();
					return false;
				}

				// txtDelay is hidden and disabled, and the stored delay is always 0.
				int intDelay = 0;
				m_WD.m_strDvzName = txtName.Text;
				m_WD.m_iAddr = (int)numUpDownAddress.Value;
				m_WD.m_iTimeout_Read = intRead;
				m_WD.m_iTimeout_Write = intWrite;
				m_WD.m_iTimeout_Suspend = intTimeoutToSuspend;
				m_WD.m_iTimeout_Period = intSuspendPeriod;
				m_WD.m_iTimeout_Delay = intDelay;
				m_WD.m_strIP = userCtl_IP.IP;
                m_WD.m_iTCPPort = (int)numUD_Port.Value;
                m_WD.m_bCheckSum = chbxChecksum.Checked;
			}
			catch (System.Exception ex)
			{
				string message = ex.Message;
				string caption = "Error";
				MessageBox.Show(message, caption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				
				return false;
			}

			return true;
		}

		#endregion

		#region Handle Event ...

		/// <summary>
		/// Lets only digits and Backspace through, so a minus sign or a decimal point cannot be
		/// typed.
		/// </summary>
		private void txtTimeout_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( (e.KeyChar >= '0') && (e.KeyChar <= '9') )
			{
				e.Handled = false;
			}
			else if ( (e.KeyChar == (char)Keys.Back) )
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

        /// <summary>
        /// Called when the device type changes. It reloads the name from m_WD unless the user has
        /// typed one. The picture is hidden only for Adam4255.
        /// </summary>
        public void SetupDevNameByChooseType()
        {
            // if it is modified dvz name, the dvz name will not change when user switch type.
            if (m_WD.m_bIsModifiedDvzName == false)
            {
                txtName.Text = m_WD.m_strDvzName;
            }

            if (m_WD.AdamDeviceType == AdamType.Adam4255)
            {
                this.pic4k.Visible = false;
            }
            else
            {
                this.pic4k.Visible = true;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Text set in code before any key press does not count as a user edit.
            if (m_WD.m_bIsModifiedDvzName == false && m_bIsNameKeyPress)
            {
                m_WD.m_bIsModifiedDvzName = true;
            }
        }

        /// <summary>
        /// KeyPress fires before the text changes, so the first typed character is already flagged
        /// when TextChanged runs.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_bIsNameKeyPress = true;
        }
		#endregion
    }
}
