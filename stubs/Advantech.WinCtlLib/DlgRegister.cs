// Stand-in for the control library's registration dialog: a registration-key box, OK (taken only
// for a key Crypto.IsValidKey accepts, which no key is here), Cancel, and a demo button that asks
// the caller to start or show the trial.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Advantech.WinCtlLib
{
    public class DlgRegister : Form
    {
        public delegate void ApplyDemoClick_EventHandler(bool actionStatus);
        public event ApplyDemoClick_EventHandler ApplyDemoClick;

        private string m_strPhrase;
        private Label labKey = new Label();
        private TextBox txtKey = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private Button btnDemo = new Button();

        public DlgRegister(string i_strProjName, string i_strPhrase)
        {
            m_strPhrase = i_strPhrase;
            Text = "Register " + i_strProjName;
            ClientSize = new Size(400, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            labKey.Text = "Registration key:";
            labKey.SetBounds(12, 15, 376, 16);
            txtKey.SetBounds(12, 35, 376, 20);
            btnDemo.Text = "Demo";
            btnDemo.SetBounds(12, 72, 80, 26);
            btnDemo.Click += new EventHandler(btnDemo_Click);
            btnOK.Text = "OK";
            btnOK.SetBounds(222, 72, 80, 26);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(308, 72, 80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { labKey, txtKey, btnDemo, btnOK, btnCancel });
        }

        /// <summary>
        /// Whether the demo button may be used (the trial is not started or still valid).
        /// </summary>
        public bool DemoFunction
        {
            set { btnDemo.Enabled = value; }
        }

        public string Registration
        {
            get { return txtKey.Text; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            byte[] key;
            if (Crypto.IsValidKey(m_strPhrase, txtKey.Text, out key))
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show("The registration key is not valid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Hands the demo request to the caller, then closes as Cancel (no key was registered).
        /// </summary>
        private void btnDemo_Click(object sender, EventArgs e)
        {
            if (ApplyDemoClick != null)
                ApplyDemoClick(true);
            DialogResult = DialogResult.Cancel;
        }
    }
}
