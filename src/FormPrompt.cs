/*
 * Shows a small fixed-size progress dialog with one progress bar. It opens centered on screen with
 * no control box. The two-argument constructor sets the bar's range. Callers then push values with
 * IncreaseBar, or jump to the end with SetBarFinish. Each of these repaints the form at once, so
 * the bar keeps moving while the calling thread is still busy.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AdamOPC
{
	/// <summary>
	/// FormPrompt 的摘要描述。
	/// </summary>
	public class FormPrompt : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ProgressBar progressBar1;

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrompt));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(31, 23);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(293, 28);
			this.progressBar1.TabIndex = 0;
			// 
			// FormPrompt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 88);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPrompt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Configuration";
			this.ResumeLayout(false);

		}
		#endregion

		public FormPrompt()
		{
			//
			// Windows Form Designer 支援的必要項
			//
			InitializeComponent();
		}

		public FormPrompt(int i_iMin, int i_iMax)
		{
			//
			// Windows Form Designer 支援的必要項
			//
			InitializeComponent();

			// Maximum is assigned before Minimum. ProgressBar moves the other bound when a new
			// bound would cross it, so with this order the caller's maximum is in place before the
			// minimum is checked against it.
			progressBar1.Maximum = i_iMax;
			progressBar1.Minimum = i_iMin;
		}

		//=========================================================================
		//=========================================================================
		//=========================================================================
		public void IncreaseBar(int i_iValue)
		{
			// Only the upper end is clamped. A value below Minimum is passed to the Value setter
			// unchanged.
			if (i_iValue > progressBar1.Maximum)
			{
				progressBar1.Value = progressBar1.Maximum;
			}
			else
			{
				progressBar1.Value = i_iValue;
			}

			// Update repaints the invalidated area synchronously instead of waiting for the
			// message loop, so the new value shows during long work on the UI thread.
			this.Update();
		}

		//-------------------------------------------
		public void SetBarFinish()
		{
			// Fills the bar to its maximum, whatever value was last set.
			progressBar1.Value = progressBar1.Maximum;
			this.Update();
		}
		
	}
}
