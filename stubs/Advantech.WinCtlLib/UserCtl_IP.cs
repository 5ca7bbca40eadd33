// Stand-in for the IP address box of the control library: one text box whose text is the address.
using System.Windows.Forms;

namespace Advantech.WinCtlLib
{
    public class UserCtl_IP : UserControl
    {
        private readonly TextBox txtIP = new TextBox();

        public UserCtl_IP()
        {
            txtIP.Dock = DockStyle.Fill;
            txtIP.MaxLength = 15;
            txtIP.TextChanged += delegate { OnTextChanged(System.EventArgs.Empty); };
            Controls.Add(txtIP);
            Height = txtIP.Height;
        }

        public string IP
        {
            get { return txtIP.Text; }
            set { txtIP.Text = value; }
        }
    }
}
