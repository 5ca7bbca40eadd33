/*
 * Shows a fixed-size About dialog. After the designer code builds its controls, the dialog fills
 * the title and four labels from UtInfo. The single OK button is both the accept and the cancel
 * button, so Enter and Escape both close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdamOPC
{
	/// <summary>
	/// Shows the product's name, product, version and company from UtInfo.
	/// </summary>
	public class FormAboutApplication : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labName;
		private System.Windows.Forms.Label labProduct;
		private System.Windows.Forms.Label labVersion;
		private System.Windows.Forms.Label labCompany;
		private System.Windows.Forms.Button btnOK;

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
			this.labName = new System.Windows.Forms.Label();
			this.labProduct = new System.Windows.Forms.Label();
			this.labVersion = new System.Windows.Forms.Label();
			this.labCompany = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labName
			// 
			this.labName.AutoSize = true;
			this.labName.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this.labName.Location = new System.Drawing.Point(20, 18);
			this.labName.Name = "labName";
			// 
			// labProduct
			// 
			this.labProduct.AutoSize = true;
			this.labProduct.Location = new System.Drawing.Point(20, 44);
			this.labProduct.Name = "labProduct";
			// 
			// labVersion
			// 
			this.labVersion.AutoSize = true;
			this.labVersion.Location = new System.Drawing.Point(20, 66);
			this.labVersion.Name = "labVersion";
			// 
			// labCompany
			// 
			this.labCompany.AutoSize = true;
			this.labCompany.Location = new System.Drawing.Point(20, 88);
			this.labCompany.Name = "labCompany";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(190, 118);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(70, 29);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// FormAboutApplication
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(274, 159);
			this.Controls.Add(this.labName);
			this.Controls.Add(this.labProduct);
			this.Controls.Add(this.labVersion);
			this.Controls.Add(this.labCompany);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAboutApplication";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// InitializeComponent must run first because it creates the labels written below. The bold
		/// name label joins Company and UtName with one space.
		/// </summary>
		public FormAboutApplication()
		{
			InitializeComponent();
			this.Text			= "About " + UtInfo.UtName;
			labName.Text		= UtInfo.Company + " " + UtInfo.UtName;
			labProduct.Text		= "Product: " + UtInfo.Product;
			labVersion.Text		= "Version " + UtInfo.Version;
			labCompany.Text		= "Company: " + UtInfo.Company;
		}
	}
}
