/*
 * Edits rows of the in-memory LimitAlarmDefinitions table held by the shared CompMDB. Each save
 * goes straight through UpdateData_LimitAlarmDefinitions, which either writes the change into the
 * database file or rejects the table's pending changes. The tree node selected at construction, or
 * in SetCurrencyManagerPos, is the node this form renames, fills or removes. Every input control's
 * change event goes through ctl_Changed to IsModifiedState, except while m_bRefreshConfiguration
 * is set during fills done by the code. Apply and the Enter key both lead to NewOne in new mode
 * and to ApplyDataSet in edit mode.
 */
namespace AdamOPC
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Editor for one limit alarm definition: the four limits and one set of alarm settings, the
    /// same that FormAlarmDigital edits for its value. It works in two modes: new, where m_ID is -1
    /// and the selected tree node is a placeholder, and edit, where m_ID names an existing row.
    /// NewOne switches it from new to edit after a successful insert.
    /// </summary>
    public class FormAlarmLimit : Form
    {
        private IContainer components;
        private Button btnReset;
        private Button btnApply;
        private PictureBox pictureBox1;
        private TextBox txtName;
        private Label labUpdateRate;
        private NumericUpDown numUD_UpdateRate;
        private GroupBox gbxLimit;
        private TextBox txtHiHi;
        private TextBox txtHi;
        private TextBox txtLo;
        private TextBox txtLoLo;
        private NumericUpDown numUD_Severity;
        private CheckBox chbxReturnNormal;
        private CheckBox chbxAck;
        private CheckBox chbxEnable;
        private Label labHiHi;
        private Label labHi;
        private Label labLo;
        private Label labLoLo;
        private Label labSeverity;
        private Label labMessageBody;
        private TextBox txtMessageBody;
        private TextBox txtReturnNormal;
        private Label labAck;
        private Panel panelLimit;
        /// <summary>
        /// Primary key of the row being edited, or -1 in new mode. Every lookup uses FindByID with
        /// this value, so -1 finds no row.
        /// </summary>
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private Advantech.CompOPC.CompMDB m_compMDB;
        /// <summary>
        /// Set while the code itself writes the controls, so the change events those writes raise
        /// are not counted as user edits.
        /// </summary>
        private bool m_bRefreshConfiguration;
        private bool m_IsNew;
        /// <summary>
        /// Taken from treeView.SelectedNode. Renaming after a save, SetSavedNode and placeholder
        /// removal all act on this node.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Apart from the constructors, only IsModifiedState sets this to true, and only
        /// RefreshConfiguration and InitialConfiguration clear it. ConfirmApply asks to save only
        /// when it is true.
        /// </summary>
        private bool m_bIsModified;
        /// <summary>
        /// Edit mode. The node selected now is the one renamed on later saves, so it has to be the
        /// node of row i_ID.
        /// </summary>
        public FormAlarmLimit(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            this.InitializeComponent();
            this.m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            this.m_ID = i_ID;
            this.m_inTreeNode = this.treeView.SelectedNode;
            this.m_IsNew = false;
            this.m_bIsModified = false;
        }

        /// <summary>
        /// New mode. The selected node is the placeholder that NewOne turns into a saved node, and
        /// that Reset or closing removes while the form is still new.
        /// </summary>
        public FormAlarmLimit(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            this.InitializeComponent();
            this.m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            this.m_ID = -1;
            this.m_inTreeNode = this.treeView.SelectedNode;
            this.m_IsNew = true;
            this.m_bIsModified = false;
        }

        /// <summary>
        /// Saves edits to the existing row in this order: input check, name check, writing the
        /// controls into the row, then the file write. When the file refuses the change, the
        /// table's pending changes are rejected, so the row goes back to its last saved values
        /// before the error is shown.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (!this.CheckInputName())
                {
                    return false;
                }
                Advantech.CompOPC.DataSetTCP.LimitAlarmDefinitionsRow row = this.m_compMDB.dataSet.LimitAlarmDefinitions.FindByID(this.m_ID);
                if (row == null)
                {
                    string text = "Failed to apply setting. Can not get the information of database!";
                    string caption = "Error";
                    MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // An edited name only has to differ from other rows under the same ParentID.
                if (FormDevices.IsNameTaken(this.m_inTreeNode, "LimitAlarmDefinitions", row, this.txtName.Text))
                {
                    return false;
                }
                // EndEdit commits the written values so the row counts as Modified. Update then
                // finds the file's row by the original key and copies the whole ItemArray over it.
                row.BeginEdit();
                this.WriteRow(row);
                row.EndEdit();
                if (this.m_compMDB.UpdateData_LimitAlarmDefinitions())
                {
                    this.m_compMDB.AddSequenceNum("$LimitAlarmDefinitions");
                    this.m_compMDB.UpdateData_IDSequences();
                    this.IsModifiedState(false);
                    // The node is renamed only after the file accepted the change, so a refused
                    // save leaves the tree showing the saved name.
                    this.m_inTreeNode.Text = this.txtName.Text;
                    this.RefreshConfiguration();
                }
                else
                {
                    string text = "Failed to apply setting.";
                    string caption = "Error";
                    MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                string text = exception.Message;
                string caption = "Error";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Writes the controls into a definition row. The control shows the update rate in
        /// milliseconds, but the row stores seconds: 5000 ms is stored as 5.0.
        /// </summary>
        private void WriteRow(Advantech.CompOPC.DataSetTCP.LimitAlarmDefinitionsRow row)
        {
            row.Name = this.txtName.Text;
            row.HiHiValue = Convert.ToDouble(this.txtHiHi.Text);
            row.HiValue = Convert.ToDouble(this.txtHi.Text);
            row.LoValue = Convert.ToDouble(this.txtLo.Text);
            row.LoLoValue = Convert.ToDouble(this.txtLoLo.Text);
            // With the control's range of 50 to 100000000 ms, the stored value runs from 0.05 to
            // 100000 seconds.
            row.UpdateRate = (double) (this.numUD_UpdateRate.Value / 1000M);
            row.Enable = this.chbxEnable.Checked;
            row.MessageBody = this.txtMessageBody.Text;
            // The control limits Severity to 1..1000, so the cast from decimal fits an int.
            row.Severity = (int) this.numUD_Severity.Value;
            row.AckRequired = this.chbxAck.Checked;
            row.ReturnToNormalEnable = this.chbxReturnNormal.Checked;
            row.ReturnToNormalMessageBody = this.txtReturnNormal.Text;
        }

        /// <summary>
        /// After a successful insert m_IsNew is false, so a later click updates that same row
        /// instead of inserting again.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (this.m_IsNew)
            {
                this.NewOne();
            }
            else
            {
                this.ApplyDataSet();
            }
        }

        /// <summary>
        /// In new mode, Reset discards the placeholder: the parent is selected first, then the node
        /// is removed; a node without a parent stays. In edit mode, the controls are reloaded from
        /// the in-memory row.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (this.m_IsNew)
            {
                this.treeView.SelectedNode = this.m_inTreeNode.Parent;
                if (this.m_inTreeNode.Parent != null)
                {
                    this.m_inTreeNode.Remove();
                }
            }
            else
            {
                this.RefreshConfiguration();
            }
        }

        /// <summary>
        /// The name must not be empty and each limit must hold a value. A value that is not a
        /// number makes Convert.ToDouble throw, and the callers' catch blocks show that message.
        /// </summary>
        private bool CheckInputName()
        {
            if (this.txtName.Text.Length == 0)
            {
                string text = "Can't update LimitAlarmDefinitions '\\\\" + this.m_inTreeNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string caption = "Error";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (this.txtHiHi.Text.Length == 0 || this.txtHi.Text.Length == 0 || this.txtLo.Text.Length == 0 || this.txtLoLo.Text.Length == 0)
            {
                string text = "Please enter a double value.";
                string caption = "Error";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks only when something changed since the last fill. A Yes runs the same save as Apply,
        /// and that save reports its own failure.
        /// </summary>
        private void ConfirmApply()
        {
            if (this.m_bIsModified)
            {
                string text = "The data has been changed.\nDo you want to save the changes?";
                string caption = "Confirm";
                if (MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (this.m_IsNew)
                    {
                        this.NewOne();
                    }
                    else
                    {
                        this.ApplyDataSet();
                    }
                }
            }
        }

        /// <summary>
        /// Enter acts as Apply only while Apply is enabled: after an edit, or in new mode right
        /// after InitialConfiguration.
        /// </summary>
        private void ctl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') && this.btnApply.Enabled)
            {
                if (this.m_IsNew)
                {
                    this.NewOne();
                }
                else
                {
                    this.ApplyDataSet();
                }
            }
        }

        /// <summary>
        /// The two checks are separate because ConfirmApply can run NewOne, which clears m_IsNew,
        /// and then the saved node must stay. If the user declines or the save fails, the
        /// placeholder is removed unless it has no parent.
        /// </summary>
        private void FormAlarmLimit_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.m_IsNew)
            {
                this.ConfirmApply();
            }
            if (this.m_IsNew)
            {
                this.treeView.BeginUpdate();
                if (this.m_inTreeNode.Parent != null)
                {
                    this.m_inTreeNode.Remove();
                }
                this.treeView.EndUpdate();
            }
        }

        /// <summary>
        /// An exception from a fill, such as a stored update rate outside the control's range, is
        /// shown in a message box.
        /// </summary>
        private void FormAlarmLimit_Load(object sender, EventArgs e)
        {
            try
            {
                if (this.m_IsNew)
                {
                    this.InitialConfiguration();
                }
                else
                {
                    this.RefreshConfiguration();
                }
            }
            catch (Exception exception)
            {
                string text = exception.Message;
                string caption = "Exception";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void Focus_txtName()
        {
            this.txtName.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Defaults for a new definition; the 5000 ms here is saved as 5.0 seconds. Apply and Reset
        /// are enabled so the defaults can be saved unchanged, while m_bIsModified stays false, so
        /// closing without an edit asks nothing.
        /// </summary>
        private void InitialConfiguration()
        {
            this.m_bRefreshConfiguration = true;
            this.txtName.Text = "NewLimitAlarmDefinition";
            this.numUD_UpdateRate.Value = 5000M;
            this.chbxEnable.Checked = true;
            this.txtHiHi.Text = "90";
            this.txtHi.Text = "80";
            this.txtLo.Text = "20";
            this.txtLoLo.Text = "10";
            this.txtMessageBody.Text = "Limit Alarm";
            this.numUD_Severity.Value = 500M;
            this.chbxAck.Checked = true;
            this.chbxReturnNormal.Checked = false;
            this.txtReturnNormal.Text = "Return to Normal";
            this.m_bRefreshConfiguration = false;
            this.btnApply.Enabled = true;
            this.btnReset.Enabled = true;
            this.m_bIsModified = false;
        }

        /// <summary>
        /// Each input control's change event is wired to ctl_Changed and its KeyPress to
        /// ctl_KeyPress. The Enable and Return to normal boxes also switch panelLimit and
        /// txtReturnNormal on or off. The name field holds at most 50 characters.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormAlarmLimit));
            System.Windows.Forms.Label labName = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.labUpdateRate = new System.Windows.Forms.Label();
            this.numUD_UpdateRate = new System.Windows.Forms.NumericUpDown();
            this.gbxLimit = new System.Windows.Forms.GroupBox();
            this.panelLimit = new System.Windows.Forms.Panel();
            this.labHiHi = new System.Windows.Forms.Label();
            this.labHi = new System.Windows.Forms.Label();
            this.labLo = new System.Windows.Forms.Label();
            this.labLoLo = new System.Windows.Forms.Label();
            this.txtHiHi = new System.Windows.Forms.TextBox();
            this.txtHi = new System.Windows.Forms.TextBox();
            this.txtLo = new System.Windows.Forms.TextBox();
            this.txtLoLo = new System.Windows.Forms.TextBox();
            this.txtReturnNormal = new System.Windows.Forms.TextBox();
            this.numUD_Severity = new System.Windows.Forms.NumericUpDown();
            this.txtMessageBody = new System.Windows.Forms.TextBox();
            this.chbxReturnNormal = new System.Windows.Forms.CheckBox();
            this.labMessageBody = new System.Windows.Forms.Label();
            this.chbxAck = new System.Windows.Forms.CheckBox();
            this.labSeverity = new System.Windows.Forms.Label();
            this.labAck = new System.Windows.Forms.Label();
            this.chbxEnable = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize) this.pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.numUD_UpdateRate).BeginInit();
            this.gbxLimit.SuspendLayout();
            this.panelLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.numUD_Severity).BeginInit();
            base.SuspendLayout();
            labName.AutoSize = true;
            labName.Location = new System.Drawing.Point(56, 21);
            labName.Name = "labName";
            labName.Size = new System.Drawing.Size(35, 12);
            labName.TabIndex = 56;
            labName.Text = "Name:";
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 59;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 60;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.pictureBox1.Image = (Image) manager.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 42);
            this.pictureBox1.TabIndex = 58;
            this.pictureBox1.TabStop = false;
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 57;
            this.txtName.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.txtName.TextChanged += new EventHandler(this.ctl_Changed);
            this.labUpdateRate.AutoSize = true;
            this.labUpdateRate.Location = new System.Drawing.Point(13, 69);
            this.labUpdateRate.Name = "labUpdateRate";
            this.labUpdateRate.Size = new System.Drawing.Size(82, 12);
            this.labUpdateRate.TabIndex = 61;
            this.labUpdateRate.Text = "Update rate(ms):";
            this.numUD_UpdateRate.Location = new System.Drawing.Point(110, 67);
            this.numUD_UpdateRate.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numUD_UpdateRate.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numUD_UpdateRate.Name = "numUD_UpdateRate";
            this.numUD_UpdateRate.Size = new System.Drawing.Size(106, 22);
            this.numUD_UpdateRate.TabIndex = 62;
            this.numUD_UpdateRate.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.numUD_UpdateRate.ValueChanged += new EventHandler(this.ctl_Changed);
            this.numUD_UpdateRate.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.gbxLimit.Controls.Add(this.panelLimit);
            this.gbxLimit.Controls.Add(this.chbxEnable);
            this.gbxLimit.Location = new System.Drawing.Point(15, 95);
            this.gbxLimit.Name = "gbxLimit";
            this.gbxLimit.Size = new System.Drawing.Size(394, 200);
            this.gbxLimit.TabIndex = 63;
            this.gbxLimit.TabStop = false;
            this.gbxLimit.Text = "Limit alarm definition";
            this.panelLimit.Controls.Add(this.labHiHi);
            this.panelLimit.Controls.Add(this.labHi);
            this.panelLimit.Controls.Add(this.labLo);
            this.panelLimit.Controls.Add(this.labLoLo);
            this.panelLimit.Controls.Add(this.txtHiHi);
            this.panelLimit.Controls.Add(this.txtHi);
            this.panelLimit.Controls.Add(this.txtLo);
            this.panelLimit.Controls.Add(this.txtLoLo);
            this.panelLimit.Controls.Add(this.txtReturnNormal);
            this.panelLimit.Controls.Add(this.numUD_Severity);
            this.panelLimit.Controls.Add(this.txtMessageBody);
            this.panelLimit.Controls.Add(this.chbxReturnNormal);
            this.panelLimit.Controls.Add(this.labMessageBody);
            this.panelLimit.Controls.Add(this.chbxAck);
            this.panelLimit.Controls.Add(this.labSeverity);
            this.panelLimit.Controls.Add(this.labAck);
            this.panelLimit.Location = new System.Drawing.Point(3, 43);
            this.panelLimit.Name = "panelLimit";
            this.panelLimit.Size = new System.Drawing.Size(385, 151);
            this.panelLimit.TabIndex = 63;
            this.labHiHi.AutoSize = true;
            this.labHiHi.Location = new System.Drawing.Point(1, 6);
            this.labHiHi.Name = "labHiHi";
            this.labHiHi.Size = new System.Drawing.Size(31, 12);
            this.labHiHi.TabIndex = 61;
            this.labHiHi.Text = "HiHi:";
            this.labHi.AutoSize = true;
            this.labHi.Location = new System.Drawing.Point(97, 6);
            this.labHi.Name = "labHi";
            this.labHi.Size = new System.Drawing.Size(19, 12);
            this.labHi.TabIndex = 61;
            this.labHi.Text = "Hi:";
            this.labLo.AutoSize = true;
            this.labLo.Location = new System.Drawing.Point(193, 6);
            this.labLo.Name = "labLo";
            this.labLo.Size = new System.Drawing.Size(21, 12);
            this.labLo.TabIndex = 61;
            this.labLo.Text = "Lo:";
            this.labLoLo.AutoSize = true;
            this.labLoLo.Location = new System.Drawing.Point(289, 6);
            this.labLoLo.Name = "labLoLo";
            this.labLoLo.Size = new System.Drawing.Size(33, 12);
            this.labLoLo.TabIndex = 61;
            this.labLoLo.Text = "LoLo:";
            this.txtHiHi.Location = new System.Drawing.Point(1, 31);
            this.txtHiHi.Name = "txtHiHi";
            this.txtHiHi.Size = new System.Drawing.Size(88, 22);
            this.txtHiHi.TabIndex = 57;
            this.txtHiHi.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.txtHiHi.TextChanged += new EventHandler(this.ctl_Changed);
            this.txtHi.Location = new System.Drawing.Point(97, 31);
            this.txtHi.Name = "txtHi";
            this.txtHi.Size = new System.Drawing.Size(88, 22);
            this.txtHi.TabIndex = 57;
            this.txtHi.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.txtHi.TextChanged += new EventHandler(this.ctl_Changed);
            this.txtLo.Location = new System.Drawing.Point(193, 31);
            this.txtLo.Name = "txtLo";
            this.txtLo.Size = new System.Drawing.Size(88, 22);
            this.txtLo.TabIndex = 57;
            this.txtLo.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.txtLo.TextChanged += new EventHandler(this.ctl_Changed);
            this.txtLoLo.Location = new System.Drawing.Point(289, 31);
            this.txtLoLo.Name = "txtLoLo";
            this.txtLoLo.Size = new System.Drawing.Size(88, 22);
            this.txtLoLo.TabIndex = 57;
            this.txtLoLo.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.txtLoLo.TextChanged += new EventHandler(this.ctl_Changed);
            this.labMessageBody.AutoSize = true;
            this.labMessageBody.Location = new System.Drawing.Point(1, 63);
            this.labMessageBody.Name = "labMessageBody";
            this.labMessageBody.Size = new System.Drawing.Size(74, 12);
            this.labMessageBody.TabIndex = 61;
            this.labMessageBody.Text = "Message body:";
            this.txtMessageBody.Location = new System.Drawing.Point(1, 88);
            this.txtMessageBody.MaxLength = 50;
            this.txtMessageBody.Name = "txtMessageBody";
            this.txtMessageBody.Size = new System.Drawing.Size(232, 22);
            this.txtMessageBody.TabIndex = 57;
            this.txtMessageBody.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.txtMessageBody.TextChanged += new EventHandler(this.ctl_Changed);
            this.labSeverity.AutoSize = true;
            this.labSeverity.Location = new System.Drawing.Point(250, 63);
            this.labSeverity.Name = "labSeverity";
            this.labSeverity.Size = new System.Drawing.Size(46, 12);
            this.labSeverity.TabIndex = 61;
            this.labSeverity.Text = "Severity:";
            this.numUD_Severity.Location = new System.Drawing.Point(252, 86);
            this.numUD_Severity.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numUD_Severity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD_Severity.Name = "numUD_Severity";
            this.numUD_Severity.Size = new System.Drawing.Size(63, 22);
            this.numUD_Severity.TabIndex = 62;
            this.numUD_Severity.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.numUD_Severity.ValueChanged += new EventHandler(this.ctl_Changed);
            this.numUD_Severity.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.labAck.AutoSize = true;
            this.labAck.Location = new System.Drawing.Point(328, 63);
            this.labAck.Name = "labAck";
            this.labAck.Size = new System.Drawing.Size(55, 12);
            this.labAck.TabIndex = 61;
            this.labAck.Text = "Req. Ack.:";
            this.chbxAck.AutoSize = true;
            this.chbxAck.Location = new System.Drawing.Point(330, 90);
            this.chbxAck.Name = "chbxAck";
            this.chbxAck.Size = new System.Drawing.Size(33, 16);
            this.chbxAck.TabIndex = 0;
            this.chbxAck.Text = "   ";
            this.chbxAck.UseVisualStyleBackColor = true;
            this.chbxAck.CheckStateChanged += new EventHandler(this.ctl_Changed);
            this.chbxReturnNormal.AutoSize = true;
            this.chbxReturnNormal.Location = new System.Drawing.Point(1, 124);
            this.chbxReturnNormal.Name = "chbxReturnNormal";
            this.chbxReturnNormal.Size = new System.Drawing.Size(107, 16);
            this.chbxReturnNormal.TabIndex = 0;
            this.chbxReturnNormal.Text = "Return to normal:";
            this.chbxReturnNormal.UseVisualStyleBackColor = true;
            this.chbxReturnNormal.CheckedChanged += new EventHandler(this.chbxReturnNormal_CheckedChanged);
            this.chbxReturnNormal.CheckStateChanged += new EventHandler(this.ctl_Changed);
            this.txtReturnNormal.Location = new System.Drawing.Point(114, 122);
            this.txtReturnNormal.MaxLength = 50;
            this.txtReturnNormal.Name = "txtReturnNormal";
            this.txtReturnNormal.Size = new System.Drawing.Size(201, 22);
            this.txtReturnNormal.TabIndex = 57;
            this.txtReturnNormal.KeyPress += new KeyPressEventHandler(this.ctl_KeyPress);
            this.txtReturnNormal.TextChanged += new EventHandler(this.ctl_Changed);
            this.chbxEnable.AutoSize = true;
            this.chbxEnable.Location = new System.Drawing.Point(6, 21);
            this.chbxEnable.Name = "chbxEnable";
            this.chbxEnable.Size = new System.Drawing.Size(56, 16);
            this.chbxEnable.TabIndex = 0;
            this.chbxEnable.Text = "Enable";
            this.chbxEnable.UseVisualStyleBackColor = true;
            this.chbxEnable.CheckedChanged += new EventHandler(this.chbxEnable_CheckedChanged);
            this.chbxEnable.CheckStateChanged += new EventHandler(this.ctl_Changed);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            base.ClientSize = new System.Drawing.Size(568, 396);
            base.Controls.Add(this.gbxLimit);
            base.Controls.Add(this.numUD_UpdateRate);
            base.Controls.Add(this.labUpdateRate);
            base.Controls.Add(this.btnReset);
            base.Controls.Add(this.btnApply);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(labName);
            base.Controls.Add(this.txtName);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FormAlarmLimit";
            this.Text = "FormAlarmLimit";
            base.FormClosed += new FormClosedEventHandler(this.FormAlarmLimit_FormClosed);
            base.Load += new EventHandler(this.FormAlarmLimit_Load);
            ((System.ComponentModel.ISupportInitialize) this.pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.numUD_UpdateRate).EndInit();
            this.gbxLimit.ResumeLayout(false);
            this.gbxLimit.PerformLayout();
            this.panelLimit.ResumeLayout(false);
            this.panelLimit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.numUD_Severity).EndInit();
            base.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Enables or disables Apply and Reset together. A call with false leaves m_bIsModified
        /// unchanged, and any call while m_bRefreshConfiguration is set does nothing.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!this.m_bRefreshConfiguration)
            {
                this.btnApply.Enabled = i_bModified;
                this.btnReset.Enabled = i_bModified;
                if (i_bModified)
                {
                    this.m_bIsModified = true;
                }
            }
        }

        /// <summary>
        /// Builds a detached row from the controls, adds it to the in-memory table and saves it.
        /// When the file refuses the insert, rejecting changes removes the Added row from the table
        /// again, so another attempt starts from an unchanged table.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!this.CheckInputName())
                {
                    return false;
                }
                Advantech.CompOPC.DataSetTCP.LimitAlarmDefinitionsDataTable limitAlarmDefinitions = this.m_compMDB.dataSet.LimitAlarmDefinitions;
                Advantech.CompOPC.DataSetTCP.LimitAlarmDefinitionsRow row = limitAlarmDefinitions.NewLimitAlarmDefinitionsRow();
                this.WriteRow(row);
                // New definitions are always placed under ParentID 1, so a new name must be unique
                // across the whole table.
                row.ParentID = 1;
                if (FormDevices.IsNameTaken(this.m_inTreeNode, "LimitAlarmDefinitions", row, this.txtName.Text))
                {
                    return false;
                }
                FormDevices.NewIDs(this.m_compMDB, row);
                // Adding marks the row Added. Update imports it into the file and refuses it when
                // the file already has a row with its key.
                limitAlarmDefinitions.AddLimitAlarmDefinitionsRow(row);
                if (this.m_compMDB.UpdateData_LimitAlarmDefinitions())
                {
                    this.IsModifiedState(false);
                    this.m_ID = row.ID;
                    FormDevices.SetSavedNode(this.m_inTreeNode, this.txtName.Text, this.m_ID, (int)TreeNodeImageIndex.alarmLimit, (int)TreeNodeImageIndex.alarmLimit);
                    // This leaves new mode, so closing the form no longer removes the node.
                    this.m_IsNew = false;
                    this.RefreshConfiguration();
                }
                else
                {
                    string text = "Failed to add new limitAlarmDefinitions.";
                    string caption = "Error";
                    MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                string text = exception.Message;
                string caption = "Exception";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Reloads all controls from the in-memory row for m_ID, which a refused save has already
        /// reverted. The flag is cleared before the final IsModifiedState(false), which disables
        /// Apply and Reset, because that call does nothing while the flag is set. A missing row
        /// leaves the controls as they were and only reports on the status label.
        /// </summary>
        private void RefreshConfiguration()
        {
            this.m_bIsModified = false;
            this.m_bRefreshConfiguration = true;
            Advantech.CompOPC.DataSetTCP.LimitAlarmDefinitionsRow row = this.m_compMDB.dataSet.LimitAlarmDefinitions.FindByID(this.m_ID);
            if (row != null)
            {
                this.txtName.Text = row.Name;
                this.txtHiHi.Text = row.HiHiValue.ToString();
                this.txtHi.Text = row.HiValue.ToString();
                this.txtLo.Text = row.LoValue.ToString();
                this.txtLoLo.Text = row.LoLoValue.ToString();
                // Seconds back to milliseconds. A stored value outside the control's range makes
                // the Value setter throw.
                this.numUD_UpdateRate.Value = (int) Math.Round(row.UpdateRate * 1000.0);
                this.chbxEnable.Checked = row.Enable;
                this.txtMessageBody.Text = row.MessageBody;
                // A stored severity outside 1..1000 makes this setter throw, as the update rate
                // does.
                this.numUD_Severity.Value = row.Severity;
                this.chbxAck.Checked = row.AckRequired;
                this.chbxReturnNormal.Checked = row.ReturnToNormalEnable;
                this.txtReturnNormal.Text = row.ReturnToNormalMessageBody;
            }
            else
            {
                this.StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }
            this.m_bRefreshConfiguration = false;
            this.IsModifiedState(false);
        }

        /// <summary>
        /// Points the form at another row and at whatever node is selected now, then fills the
        /// controls. It does not change m_IsNew.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            this.m_ID = i_ID;
            this.m_inTreeNode = this.treeView.SelectedNode;
            this.RefreshConfiguration();
        }

        /// <summary>
        /// Unchecking Enable disables the whole panel of limits and messages, but WriteRow still
        /// writes their values.
        /// </summary>
        private void chbxEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.panelLimit.Enabled = this.chbxEnable.Checked;
        }

        /// <summary>
        /// The return-to-normal text is kept and saved even while its box is disabled.
        /// </summary>
        private void chbxReturnNormal_CheckedChanged(object sender, EventArgs e)
        {
            this.txtReturnNormal.Enabled = this.chbxReturnNormal.Checked;
        }

        private void ctl_Changed(object sender, EventArgs e)
        {
            this.IsModifiedState(true);
        }
    }
}
