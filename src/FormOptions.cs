/*
 * Shows the stored monitor update rate, limited to 100–60000 ms in steps of 100, and writes a
 * changed value back into the caller's array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdamOPC
{
	/// <summary>
	/// Edits the monitor's update rate. The caller's one-element array carries the rate in ms in
	/// and out; OK means the rate was changed.
	/// </summary>
	public class FormOptions : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.NumericUpDown numUpdateRate;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private int[] m_iUpdateRate;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.Label labUpdateRate;
			this.numUpdateRate = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			labUpdateRate = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numUpdateRate)).BeginInit();
			this.SuspendLayout();
			// 
			// labUpdateRate
			// 
			labUpdateRate.AutoSize = true;
			labUpdateRate.Location = new System.Drawing.Point(12, 19);
			labUpdateRate.Name = "labUpdateRate";
			labUpdateRate.Text = "Monitor update rate (ms):";
			// 
			// numUpdateRate
			// 
			this.numUpdateRate.Increment = new decimal(new int[] {100, 0, 0, 0});
			this.numUpdateRate.Location = new System.Drawing.Point(170, 16);
			this.numUpdateRate.Maximum = new decimal(new int[] {60000, 0, 0, 0});
			this.numUpdateRate.Minimum = new decimal(new int[] {100, 0, 0, 0});
			this.numUpdateRate.Name = "numUpdateRate";
			this.numUpdateRate.Size = new System.Drawing.Size(90, 19);
			this.numUpdateRate.TabIndex = 0;
			this.numUpdateRate.Value = new decimal(new int[] {1000, 0, 0, 0});
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(112, 52);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(70, 29);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(190, 52);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 29);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(274, 93);
			this.Controls.Add(labUpdateRate);
			this.Controls.Add(this.numUpdateRate);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			((System.ComponentModel.ISupportInitialize)(this.numUpdateRate)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public FormOptions(ref int[] io_iUpdateRate)
		{
			InitializeComponent();
			m_iUpdateRate			= io_iUpdateRate;
			// Clamping avoids the exception an out-of-range Value throws; a stored 50 shows as
			// 100, so pressing OK without editing still writes 100 and returns OK.
			numUpdateRate.Value		= Math.Min(Math.Max(m_iUpdateRate[0], numUpdateRate.Minimum), numUpdateRate.Maximum);
		}

		/// <summary>
		/// An unchanged rate closes as Cancel, so the caller has nothing to change.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if ((int)numUpdateRate.Value == m_iUpdateRate[0])
			{
				DialogResult = DialogResult.Cancel;
				return;
			}
			// The array is the caller's own object, so writing element 0 is how the new rate
			// reaches the caller.
			m_iUpdateRate[0]	= (int)numUpdateRate.Value;
			DialogResult		= DialogResult.OK;
		}
	}
}
