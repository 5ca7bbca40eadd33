/*
 * Backs an embedded editor for one serial port entry in a tree of configuration nodes. Its two
 * constructors store the caller's database object, tree view and status label, then fill the
 * dropdowns. On load, the form either puts defaults into a new entry or reloads an existing one.
 * Control events pass through IsModifiedState, which enables Apply and Reset and records unsaved
 * edits, except while the form is filling its own fields. For a new entry, Reset and closing the
 * form both detach the tree node that was selected when the form was built; closing first offers
 * to save edits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    public class FormPorts : System.Windows.Forms.Form
    {
        /// <summary>
        /// Record id being edited; the constructor for a new entry sets it to -1.
        /// </summary>
        int m_ID;
        TreeView treeView;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;
        /// <summary>
        /// While true, IsModifiedState ignores change events, so values set by code neither enable
        /// the buttons nor mark the form as modified.
        /// </summary>
        private bool m_bRefreshConfiguration;
        private bool m_IsNew;
        /// <summary>
        /// Tree node selected when the form was built; for a new entry it is the node removed on
        /// Reset or on close.
        /// </summary>
        private System.Windows.Forms.TreeNode m_inTreeNode;
        /// <summary>
        /// Set only by real user edits and cleared after defaults are loaded; ConfirmApply prompts
        /// only when it is true.
        /// </summary>
        private bool m_bIsModified;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox simulateCheckBox;
        private System.Windows.Forms.ComboBox fileNameComboBox;
        private System.Windows.Forms.ComboBox baudRateComboBox;
        private System.Windows.Forms.CheckBox parityCheckingCheckBox;
        private System.Windows.Forms.ComboBox paritySchemeComboBox;
        private System.Windows.Forms.ComboBox stopBitsComboBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.GroupBox settingGroupBox;
        private System.Windows.Forms.GroupBox gbxTransmissionMode;
        private System.Windows.Forms.RadioButton rBtnRTU;
        private System.Windows.Forms.RadioButton rBtnASCII;

        /// <summary>
        /// Opens an existing entry. The tree and status label are kept as fields, so later changes
        /// to them show in the caller's controls.
        /// </summary>
        public FormPorts(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            m_bIsModified = false;
            m_inTreeNode = treeView.SelectedNode;

            m_IsNew = false;
            InitialControl();
        }

        /// <summary>
        /// Opens a new entry. m_IsNew is set after InitialControl, which only fills the lists and
        /// does not read the flag.
        /// </summary>
        public FormPorts(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)//new
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = -1;
            m_inTreeNode = treeView.SelectedNode;
            InitialControl();
            m_IsNew = true;
        }

        /// <summary>
        /// Runs once the controls exist, so the defaults set for a new entry fire their change
        /// events while suppression is on. Any exception is shown in a message box and does not
        /// reach the caller.
        /// </summary>
        private void FormPorts_Load(object sender, EventArgs e)
        {
            try
            {
                if (m_IsNew)
                    InitialConfiguration();
                else
                    RefreshConfiguration();
            }
            catch (Exception ex)
            {
                string text = ex.Message;
                string caption = "Exception";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the fixed choices. Index order matters: InitialConfiguration picks entries by
        /// position, such as baud index 3 giving "9600" and parity index 0 giving "None".
        /// </summary>
        private void InitialControl()
        {
            // Adds 255 device paths, from \\.\COM1 to \\.\COM255, so index 0 is COM1.
            for (int i = 1; i < 256; i++)
                this.fileNameComboBox.Items.Add("\\\\.\\COM" + i.ToString());
            this.baudRateComboBox.Items.Add("1200");
            this.baudRateComboBox.Items.Add("2400");
            this.baudRateComboBox.Items.Add("4800");
            this.baudRateComboBox.Items.Add("9600");
            this.baudRateComboBox.Items.Add("19200");
            this.baudRateComboBox.Items.Add("38400");
            this.baudRateComboBox.Items.Add("57600");
            this.baudRateComboBox.Items.Add("115200");
            this.baudRateComboBox.Items.Add("230400");
            this.paritySchemeComboBox.Items.Add("None");
            this.paritySchemeComboBox.Items.Add("Odd");
            this.paritySchemeComboBox.Items.Add("Even");
            this.stopBitsComboBox.Items.Add("1");
            this.stopBitsComboBox.Items.Add("1,5");
            this.stopBitsComboBox.Items.Add("2");

            this.gbxTransmissionMode.Visible = false;
        }

        private void RefreshConfiguration()
        {
         }

        /// <summary>
        /// Points the form at another record id and reloads it without building a new form.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }

        private bool ApplyDataSet()
        {
            return true;
        }

        /// <summary>
        /// Returns false after showing an error if the name is empty, starts with a non-letter, or
        /// contains any character other than an ASCII letter, digit, underscore or space.
        /// </summary>
        private bool CheckInputName()
        {
            if (txtName.Text.Length == 0)
            {
                string text = "Can't update Port '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string caption = "Error";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Encoding.ASCII turns non-ASCII characters into '?', so they fail the letter and
            // digit ranges below.
            Byte[] strASCIIBytes = System.Text.Encoding.ASCII.GetBytes(txtName.Text);
            // First character must be A–Z (65–90) or a–z (97–122). For example, "1Port" fails
            // here, while "Port_1" passes both checks.
            if (!((strASCIIBytes[0] >= Convert.ToByte(65) && strASCIIBytes[0] <= Convert.ToByte(90))
                || (strASCIIBytes[0] >= Convert.ToByte(97) && strASCIIBytes[0] <= Convert.ToByte(122))))
            {
                string text = "Can't update Port '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Port name contain invalid character(s).";
                string caption = "Error";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Checks each character alone. 48–57 are digits and 95 is the underscore.
            for (int i = 0; i < txtName.Text.Length; i++)
            {
                Byte[] charByte = System.Text.Encoding.ASCII.GetBytes(txtName.Text.Substring(i, 1));
                if (!((charByte[0] >= Convert.ToByte(65) && charByte[0] <= Convert.ToByte(90))
                || (charByte[0] >= Convert.ToByte(97) && charByte[0] <= Convert.ToByte(122)
                || (charByte[0] >= Convert.ToByte(48) && charByte[0] <= Convert.ToByte(57))
                || charByte[0] == Convert.ToByte(95)
                || charByte[0] == Convert.ToByte(' '))))
                {
                    string text = "Can't update Port '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Port name contain invalid character(s).";
                    string caption = "Error";
                    MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Both buttons follow the flag, but m_bIsModified is only ever set here, never cleared, so
        /// a later false call leaves pending edits recorded.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!m_bRefreshConfiguration)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;
                if(i_bModified) 
                    m_bIsModified = true;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (m_IsNew)
                NewOne();
            else
                ApplyDataSet();
        }

        /// <summary>
        /// For a new entry, Reset drops the unsaved node; otherwise it reloads the stored values.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew)
            {
                // Selection moves to the parent before removal, so the removed node is not left
                // selected. A root node has no parent and is kept.
                treeView.SelectedNode = m_inTreeNode.Parent;
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
            }
            else
                RefreshConfiguration();
        }
        /// <summary>
        /// Index 0 is "None", so parity checking is disabled when there is no parity scheme.
        /// </summary>
        private void paritySchemeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
            if (paritySchemeComboBox.SelectedIndex == 0)
                this.parityCheckingCheckBox.Enabled = false;
            else
                this.parityCheckingCheckBox.Enabled = true;

        }

        private void fileNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }


        private void baudRateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        private void stopBitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        private void parityCheckingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        private void simulateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void cbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void chbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        /// <summary>
        /// Shared by the text box, combo box and check box key handlers. Enter (character 13) saves
        /// only while Apply is enabled, the same rule as clicking the button.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(13) && btnApply.Enabled)
            {
                if (m_IsNew)
                    NewOne();
                else
                    ApplyDataSet();
            }
        }

        /// <summary>
        /// Loads default values with events suppressed, then enables both buttons so a new entry
        /// can be applied at once, and clears the modified flag so closing without edits gives no
        /// prompt.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;
            txtName.Text = "NewPort";
            simulateCheckBox.Checked = false;
            fileNameComboBox.SelectedIndex = 0;
            baudRateComboBox.SelectedIndex = 3;
            stopBitsComboBox.SelectedIndex = 0;
            paritySchemeComboBox.SelectedIndex = 0;
            parityCheckingCheckBox.Checked = false;
            m_bRefreshConfiguration = false;
            btnApply.Enabled = true;
            btnReset.Enabled = true;
            m_bIsModified = false;
        }

        public void Focus_txtName() { txtName.Focus(); }

        /// <summary>
        /// For a new entry, the save prompt comes first and the node is removed afterwards in
        /// either case. BeginUpdate and EndUpdate keep the tree from repainting during the removal.
        /// </summary>
        private void FormPorts_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_IsNew)
                ConfirmApply();
            if (m_IsNew)
            {
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Asks only when the user has edited something, and saves through the same path as Apply.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified)
            {
                string text = "The data has been changed.\nDo you want to save the changes?";
                string caption = "Confirm";
                if (MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (m_IsNew)
                        NewOne();
                        else
                        ApplyDataSet();
                    }
                }
        }

        private bool NewOne()
        {
            return true;
        }
        /// <summary>
        /// The transmission mode group is hidden, but a change to this button still marks the form
        /// as modified.
        /// </summary>
        private void rBtnRTU_CheckedChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees designer-created components only on explicit disposal, not during
            // finalization.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPorts));
            this.txtName = new System.Windows.Forms.TextBox();
            this.simulateCheckBox = new System.Windows.Forms.CheckBox();
            this.fileNameComboBox = new System.Windows.Forms.ComboBox();
            this.baudRateComboBox = new System.Windows.Forms.ComboBox();
            this.parityCheckingCheckBox = new System.Windows.Forms.CheckBox();
            this.paritySchemeComboBox = new System.Windows.Forms.ComboBox();
            this.stopBitsComboBox = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.settingGroupBox = new System.Windows.Forms.GroupBox();
            this.gbxTransmissionMode = new System.Windows.Forms.GroupBox();
            this.rBtnASCII = new System.Windows.Forms.RadioButton();
            this.rBtnRTU = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.Label nameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fileNameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label baudRateLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label parityCheckingLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label paritySchemeLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label stopBitsLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label simulateLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.settingGroupBox.SuspendLayout();
            this.gbxTransmissionMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(56, 21);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(35, 12);
            nameLabel.TabIndex = 1;
            nameLabel.Text = "Name:";
            // 
            // fileNameLabel
            // 
            fileNameLabel.AutoSize = true;
            fileNameLabel.Location = new System.Drawing.Point(19, 27);
            fileNameLabel.Name = "fileNameLabel";
            fileNameLabel.Size = new System.Drawing.Size(55, 12);
            fileNameLabel.TabIndex = 5;
            fileNameLabel.Text = "File Name:";
            // 
            // baudRateLabel
            // 
            baudRateLabel.AutoSize = true;
            baudRateLabel.Location = new System.Drawing.Point(19, 60);
            baudRateLabel.Name = "baudRateLabel";
            baudRateLabel.Size = new System.Drawing.Size(57, 12);
            baudRateLabel.TabIndex = 7;
            baudRateLabel.Text = "Baud Rate:";
            // 
            // parityCheckingLabel
            // 
            parityCheckingLabel.AutoSize = true;
            parityCheckingLabel.Location = new System.Drawing.Point(19, 160);
            parityCheckingLabel.Name = "parityCheckingLabel";
            parityCheckingLabel.Size = new System.Drawing.Size(83, 12);
            parityCheckingLabel.TabIndex = 11;
            parityCheckingLabel.Text = "Parity Checking:";
            // 
            // paritySchemeLabel
            // 
            paritySchemeLabel.AutoSize = true;
            paritySchemeLabel.Location = new System.Drawing.Point(19, 125);
            paritySchemeLabel.Name = "paritySchemeLabel";
            paritySchemeLabel.Size = new System.Drawing.Size(74, 12);
            paritySchemeLabel.TabIndex = 13;
            paritySchemeLabel.Text = "Parity Scheme:";
            // 
            // stopBitsLabel
            // 
            stopBitsLabel.AutoSize = true;
            stopBitsLabel.Location = new System.Drawing.Point(19, 93);
            stopBitsLabel.Name = "stopBitsLabel";
            stopBitsLabel.Size = new System.Drawing.Size(50, 12);
            stopBitsLabel.TabIndex = 17;
            stopBitsLabel.Text = "Stop Bits:";
            // 
            // simulateLabel
            // 
            simulateLabel.AutoSize = true;
            simulateLabel.Location = new System.Drawing.Point(56, 60);
            simulateLabel.Name = "simulateLabel";
            simulateLabel.Size = new System.Drawing.Size(48, 12);
            simulateLabel.TabIndex = 3;
            simulateLabel.Text = "Simulate:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 2;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // simulateCheckBox
            // 
            this.simulateCheckBox.Location = new System.Drawing.Point(110, 55);
            this.simulateCheckBox.Name = "simulateCheckBox";
            this.simulateCheckBox.Size = new System.Drawing.Size(104, 24);
            this.simulateCheckBox.TabIndex = 4;
            this.simulateCheckBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.simulateCheckBox.CheckedChanged += new System.EventHandler(this.simulateCheckBox_CheckedChanged);
            // 
            // fileNameComboBox
            // 
            this.fileNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fileNameComboBox.FormattingEnabled = true;
            this.fileNameComboBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fileNameComboBox.Location = new System.Drawing.Point(123, 27);
            this.fileNameComboBox.Name = "fileNameComboBox";
            this.fileNameComboBox.Size = new System.Drawing.Size(252, 20);
            this.fileNameComboBox.TabIndex = 6;
            this.fileNameComboBox.SelectedIndexChanged += new System.EventHandler(this.fileNameComboBox_SelectedIndexChanged);
            this.fileNameComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // baudRateComboBox
            // 
            this.baudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRateComboBox.FormattingEnabled = true;
            this.baudRateComboBox.Location = new System.Drawing.Point(123, 60);
            this.baudRateComboBox.Name = "baudRateComboBox";
            this.baudRateComboBox.Size = new System.Drawing.Size(252, 20);
            this.baudRateComboBox.TabIndex = 8;
            this.baudRateComboBox.SelectedIndexChanged += new System.EventHandler(this.baudRateComboBox_SelectedIndexChanged);
            this.baudRateComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // parityCheckingCheckBox
            // 
            this.parityCheckingCheckBox.Location = new System.Drawing.Point(123, 155);
            this.parityCheckingCheckBox.Name = "parityCheckingCheckBox";
            this.parityCheckingCheckBox.Size = new System.Drawing.Size(252, 24);
            this.parityCheckingCheckBox.TabIndex = 12;
            this.parityCheckingCheckBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chbx_KeyPress);
            this.parityCheckingCheckBox.CheckedChanged += new System.EventHandler(this.parityCheckingCheckBox_CheckedChanged);
            // 
            // paritySchemeComboBox
            // 
            this.paritySchemeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paritySchemeComboBox.FormattingEnabled = true;
            this.paritySchemeComboBox.Location = new System.Drawing.Point(123, 125);
            this.paritySchemeComboBox.Name = "paritySchemeComboBox";
            this.paritySchemeComboBox.Size = new System.Drawing.Size(252, 20);
            this.paritySchemeComboBox.TabIndex = 14;
            this.paritySchemeComboBox.SelectedIndexChanged += new System.EventHandler(this.paritySchemeComboBox_SelectedIndexChanged);
            this.paritySchemeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // stopBitsComboBox
            // 
            this.stopBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopBitsComboBox.FormattingEnabled = true;
            this.stopBitsComboBox.Location = new System.Drawing.Point(123, 93);
            this.stopBitsComboBox.Name = "stopBitsComboBox";
            this.stopBitsComboBox.Size = new System.Drawing.Size(252, 20);
            this.stopBitsComboBox.TabIndex = 18;
            this.stopBitsComboBox.SelectedIndexChanged += new System.EventHandler(this.stopBitsComboBox_SelectedIndexChanged);
            this.stopBitsComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbx_KeyPress);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 30);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 20;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 20;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // settingGroupBox
            // 
            this.settingGroupBox.Controls.Add(this.stopBitsComboBox);
            this.settingGroupBox.Controls.Add(stopBitsLabel);
            this.settingGroupBox.Controls.Add(this.paritySchemeComboBox);
            this.settingGroupBox.Controls.Add(paritySchemeLabel);
            this.settingGroupBox.Controls.Add(this.parityCheckingCheckBox);
            this.settingGroupBox.Controls.Add(parityCheckingLabel);
            this.settingGroupBox.Controls.Add(this.baudRateComboBox);
            this.settingGroupBox.Controls.Add(baudRateLabel);
            this.settingGroupBox.Controls.Add(fileNameLabel);
            this.settingGroupBox.Controls.Add(this.fileNameComboBox);
            this.settingGroupBox.Location = new System.Drawing.Point(15, 90);
            this.settingGroupBox.Name = "settingGroupBox";
            this.settingGroupBox.Size = new System.Drawing.Size(395, 190);
            this.settingGroupBox.TabIndex = 21;
            this.settingGroupBox.TabStop = false;
            this.settingGroupBox.Text = "Setting";
            // 
            // gbxTransmissionMode
            // 
            this.gbxTransmissionMode.Controls.Add(this.rBtnRTU);
            this.gbxTransmissionMode.Controls.Add(this.rBtnASCII);
            this.gbxTransmissionMode.Location = new System.Drawing.Point(246, 46);
            this.gbxTransmissionMode.Name = "gbxTransmissionMode";
            this.gbxTransmissionMode.Size = new System.Drawing.Size(164, 44);
            this.gbxTransmissionMode.TabIndex = 19;
            this.gbxTransmissionMode.TabStop = false;
            this.gbxTransmissionMode.Text = "Transmission mode";
            this.gbxTransmissionMode.Visible = false;
            // 
            // rBtnASCII
            // 
            this.rBtnASCII.AutoSize = true;
            this.rBtnASCII.Location = new System.Drawing.Point(10, 17);
            this.rBtnASCII.Name = "rBtnASCII";
            this.rBtnASCII.Size = new System.Drawing.Size(53, 16);
            this.rBtnASCII.TabIndex = 0;
            this.rBtnASCII.TabStop = true;
            this.rBtnASCII.Text = "ASCII";
            this.rBtnASCII.UseVisualStyleBackColor = true;
            // 
            // rBtnRTU
            // 
            this.rBtnRTU.AutoSize = true;
            this.rBtnRTU.Checked = true;
            this.rBtnRTU.Location = new System.Drawing.Point(110, 17);
            this.rBtnRTU.Name = "rBtnRTU";
            this.rBtnRTU.Size = new System.Drawing.Size(46, 16);
            this.rBtnRTU.TabIndex = 0;
            this.rBtnRTU.TabStop = true;
            this.rBtnRTU.Text = "RTU";
            this.rBtnRTU.UseVisualStyleBackColor = true;
            this.rBtnRTU.CheckedChanged += new System.EventHandler(this.rBtnRTU_CheckedChanged);
            // 
            // FormPorts
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(576, 430);
            this.Controls.Add(this.gbxTransmissionMode);
            this.Controls.Add(this.settingGroupBox);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.txtName);
            this.Controls.Add(simulateLabel);
            this.Controls.Add(this.simulateCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPorts";
            this.ShowIcon = false;
            this.Text = "FormPorts";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPorts_FormClosed);
            this.Load += new System.EventHandler(this.FormPorts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.settingGroupBox.ResumeLayout(false);
            this.settingGroupBox.PerformLayout();
            this.gbxTransmissionMode.ResumeLayout(false);
            this.gbxTransmissionMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
