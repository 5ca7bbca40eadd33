/*
 * Builds a borderless form without an icon whose only control is a label that fills it, centred,
 * saying the module has no settings.
 */
using System.Windows.Forms;

namespace AdamOPC.FormWizard
{
    /// <summary>
    /// Wizard page shown for a slot whose module has no settings.
    /// </summary>
    public class FormSlotNone : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labInfo;

        public FormSlotNone()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labInfo.Name = "labInfo";
            this.labInfo.Text = "This module has no settings.";
            this.labInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormSlotNone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.labInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSlotNone";
            this.ShowIcon = false;
            this.Text = "FormSlotNone";
            this.ResumeLayout(false);
        }
    }
}
