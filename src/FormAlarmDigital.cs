/*
 * Edits one digital alarm definition row in a shared data set, either an existing row chosen by ID
 * or a new row tied to a placeholder tree node. On load the form either fills its controls from
 * the row or puts in default values, and a refresh flag keeps those programmatic changes from
 * counting as user edits. User edits enable Apply and Reset. Apply, or Enter in a field, writes
 * the controls back to the row and saves it through the data component. Saving a new row takes its
 * ID and sequence number from the ID sequence table and turns the placeholder tree node into a
 * real one. Closing an unsaved new form offers to save and otherwise removes the placeholder node.
 */
namespace AdamOPC
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormAlarmDigital : Form
    {
        private IContainer components;
        private Button btnReset;
        private Button btnApply;
        private PictureBox pictureBox1;
        private TextBox txtName;
        private Label labUpdateRate;
        private NumericUpDown numUD_UpdateRate;
        private GroupBox gbxDigital;
        private ComboBox cbxValue;
        private NumericUpDown numUD_Severity;
        private CheckBox chbxReturnNormal;
        private CheckBox chbxAck;
        private CheckBox chbxEnable;
        private Label labSeverity;
        private Label labMessageBody;
        private Label labValue;
        private TextBox txtMessageBody;
        private TextBox txtReturnNormal;
        private Label labAck;
        private Panel panelDigital;
        /// <summary>
        /// ID of the edited row, or -1 until a new row is saved. It is used in every Select filter
        /// and stored in the tree node's Tag once the row exists.
        /// </summary>
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        /// <summary>
        /// Shared data component: holds the typed data set and the save methods this form calls.
        /// </summary>
        private Advantech.CompOPC.CompMDB m_compMDB;
        /// <summary>
        /// True while code fills the controls; IsModifiedState ignores change events while it is
        /// set.
        /// </summary>
        private bool m_bRefreshConfiguration;
        /// <summary>
        /// True for a row not yet saved. NewOne clears it after a successful save, so later applies
        /// edit the stored row.
        /// </summary>
        private bool m_IsNew;
        /// <summary>
        /// Tree node that was selected when the form was made; for a new row it is the placeholder
        /// that is renamed on save or removed on discard.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Set by user edits and read by ConfirmApply; RefreshConfiguration and
        /// InitialConfiguration clear it directly, because IsModifiedState only sets it.
        /// </summary>
        private bool m_bIsModified;
        /// <summary>
        /// Opens an existing row by ID. The combo items are added in this order so that index 0
        /// means false and index 1 means true, the mapping used by every read and write of
        /// AlarmValue.
        /// </summary>
        public FormAlarmDigital(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            this.InitializeComponent();
            this.m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            this.m_ID = i_ID;
            this.m_inTreeNode = this.treeView.SelectedNode;
            this.m_IsNew = false;
            this.m_bIsModified = false;
            this.cbxValue.Items.Add("False (0)");
            this.cbxValue.Items.Add("True (1)");
            this.cbxValue.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens a form for a new row. m_ID stays -1 until NewOne assigns the real ID.
        /// </summary>
        public FormAlarmDigital(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            this.InitializeComponent();
            this.m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            this.m_ID = -1;
            this.m_inTreeNode = this.treeView.SelectedNode;
            this.m_IsNew = true;
            this.m_bIsModified = false;
            this.cbxValue.Items.Add("False (0)");
            this.cbxValue.Items.Add("True (1)");
            this.cbxValue.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the controls into the existing row and saves it. It returns false after showing
        /// an error for an empty name, a missing row, a duplicate name, a failed save or any
        /// exception.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (!this.CheckInputName())
                {
                    return false;
                }
                // The filter text is built from the ID, for example "ID = '7'", and exactly one
                // match is required.
                DataRow[] rows = this.m_compMDB.dataSet.DigitalAlarmDefinitions.Select("ID = '" + this.m_ID.ToString() + "'");
                if (rows.Length == 1)
                {
                    Advantech.CompOPC.DataSetTCP.DigitalAlarmDefinitionsRow row = (Advantech.CompOPC.DataSetTCP.DigitalAlarmDefinitionsRow) rows[0];
                    // Names only have to be unique among rows with the same ParentID as this row,
                    // and this row itself is skipped. So renaming a row to its own current name
                    // passes.
                    for (int i = 0; i < this.m_compMDB.dataSet.DigitalAlarmDefinitions.Rows.Count; i++)
                    {
                        if ((this.m_compMDB.dataSet.DigitalAlarmDefinitions[i].ID != this.m_ID) && (row.ParentID == this.m_compMDB.dataSet.DigitalAlarmDefinitions[i].ParentID))
                        {
                            if (this.txtName.Text == this.m_compMDB.dataSet.DigitalAlarmDefinitions[i].Name)
                            {
                                string text = "Can't update DigitalAlarmDefinitions '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\" + this.txtName.Text + @"'. DigitalAlarmDefinitions with the name you specified already exists. Specify a different DigitalAlarmDefinitions name.";
                                string caption = "Error";
                                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }
                    row.BeginEdit();
                    row.Name = this.txtName.Text;
                    // The control holds milliseconds and the row holds seconds: 5000 becomes 5.0
                    // and the minimum of 50 becomes 0.05.
                    row.UpdateRate = (double) (this.numUD_UpdateRate.Value / 1000M);
                    row.Enable = this.chbxEnable.Checked;
                    if (this.cbxValue.SelectedIndex == 1)
                    {
                        row.AlarmValue = true;
                    }
                    else
                    {
                        row.AlarmValue = false;
                    }
                    row.MessageBody = this.txtMessageBody.Text;
                    row.Severity = (int) this.numUD_Severity.Value;
                    row.AckRequired = this.chbxAck.Checked;
                    row.ReturnToNormalEnable = this.chbxReturnNormal.Checked;
                    row.ReturnToNormalMessageBody = this.txtReturnNormal.Text;
                    row.EndEdit();
                    // The follow-up steps run only after the definitions table saved without
                    // error. The last step reloads the controls from the row, which also clears
                    // the modified flag and disables the buttons.
                    if (this.m_compMDB.UpdateData_DigitalAlarmDefinitions())
                    {
                        this.m_compMDB.AddSequenceNum("$DigitalAlarmDefinitions");
                        this.m_compMDB.UpdateData_IDSequences();
                        this.IsModifiedState(false);
                        this.treeView.SelectedNode.Text = this.txtName.Text;
                        this.RefreshConfiguration();
                    }
                    else
                    {
                        string text = "Failed to apply setting.";
                        string caption = "Error";
                        MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                else
                {
                    string text = "Failed to apply setting. Can not get the information of database!";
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
        /// Apply inserts or updates depending on whether the row has been saved yet.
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
        /// For a new row, Reset discards it: selection moves to the parent node, and the
        /// placeholder node is removed if it has a parent. For an existing row it reloads the
        /// stored values, which drops the user's edits.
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
        /// Rejects only an empty name; the text box's MaxLength of 50 caps the other end.
        /// </summary>
        private bool CheckInputName()
        {
            if (this.txtName.Text.Length == 0)
            {
                string text = "Can't update DigitalAlarmDefinitions '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string caption = "Error";
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks only when the user has edited something. Answering No leaves the data untouched.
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
        /// Enter ('\r') saves only while Apply is enabled, that is, after an edit or right after
        /// defaults are loaded for a new row.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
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
        /// If the user saves here, NewOne clears m_IsNew and the second check skips the removal. If
        /// they decline, the save fails, or there were no edits, the placeholder node is removed.
        /// </summary>
        private void FormAlarmDigital_FormClosed(object sender, FormClosedEventArgs e)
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
        /// Errors from filling the controls, such as a stored value outside a control's range, are
        /// shown in a message box instead of stopping the load.
        /// </summary>
        private void FormAlarmDigital_Load(object sender, EventArgs e)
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
        /// Defaults for a new row. Apply and Reset are enabled on purpose so the defaults can be
        /// saved as they are, while m_bIsModified stays false. Closing without edits therefore
        /// removes the node without asking. An update rate of 5000 ms is stored as 5 s.
        /// </summary>
        private void InitialConfiguration()
        {
            this.m_bRefreshConfiguration = true;
            this.txtName.Text = "NewDigitalAlarmDefinition";
            this.numUD_UpdateRate.Value = 5000M;
            this.chbxEnable.Checked = true;
            this.cbxValue.SelectedIndex = 1;
            this.txtMessageBody.Text = "Digital Alarm";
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
        /// Builds and places the controls and wires their events. The update rate allows 50 to
        /// 100000000 ms, severity allows 1 to 1000, and the text boxes take at most 50 characters.
        /// The value combo is a drop-down list, so only its two items can be chosen. Text, combo
        /// and severity controls send Enter to the apply handler; the update rate control only
        /// reports value changes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormAlarmDigital));
            System.Windows.Forms.Label labName = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.labUpdateRate = new System.Windows.Forms.Label();
            this.numUD_UpdateRate = new System.Windows.Forms.NumericUpDown();
            this.gbxDigital = new System.Windows.Forms.GroupBox();
            this.panelDigital = new System.Windows.Forms.Panel();
            this.labValue = new System.Windows.Forms.Label();
            this.cbxValue = new System.Windows.Forms.ComboBox();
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
            this.gbxDigital.SuspendLayout();
            this.panelDigital.SuspendLayout();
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
            this.txtName.KeyPress += new KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new EventHandler(this.txt_TextChanged);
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
            this.numUD_UpdateRate.ValueChanged += new EventHandler(this.numUD_ValueChanged);
            this.gbxDigital.Controls.Add(this.panelDigital);
            this.gbxDigital.Controls.Add(this.chbxEnable);
            this.gbxDigital.Location = new System.Drawing.Point(15, 95);
            this.gbxDigital.Name = "gbxDigital";
            this.gbxDigital.Size = new System.Drawing.Size(394, 152);
            this.gbxDigital.TabIndex = 63;
            this.gbxDigital.TabStop = false;
            this.gbxDigital.Text = "Digital alarm definition";
            this.panelDigital.Controls.Add(this.labValue);
            this.panelDigital.Controls.Add(this.cbxValue);
            this.panelDigital.Controls.Add(this.txtReturnNormal);
            this.panelDigital.Controls.Add(this.numUD_Severity);
            this.panelDigital.Controls.Add(this.txtMessageBody);
            this.panelDigital.Controls.Add(this.chbxReturnNormal);
            this.panelDigital.Controls.Add(this.labMessageBody);
            this.panelDigital.Controls.Add(this.chbxAck);
            this.panelDigital.Controls.Add(this.labSeverity);
            this.panelDigital.Controls.Add(this.labAck);
            this.panelDigital.Location = new System.Drawing.Point(3, 43);
            this.panelDigital.Name = "panelDigital";
            this.panelDigital.Size = new System.Drawing.Size(385, 103);
            this.panelDigital.TabIndex = 63;
            this.labValue.AutoSize = true;
            this.labValue.Location = new System.Drawing.Point(1, 6);
            this.labValue.Name = "labValue";
            this.labValue.Size = new System.Drawing.Size(35, 12);
            this.labValue.TabIndex = 61;
            this.labValue.Text = "Value:";
            this.cbxValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxValue.FormattingEnabled = true;
            this.cbxValue.Location = new System.Drawing.Point(1, 31);
            this.cbxValue.Name = "cbxValue";
            this.cbxValue.Size = new System.Drawing.Size(107, 20);
            this.cbxValue.TabIndex = 62;
            this.cbxValue.SelectedIndexChanged += new EventHandler(this.cbx_SelectedIndexChanged);
            this.cbxValue.KeyPress += new KeyPressEventHandler(this.cbx_KeyPress);
            this.txtReturnNormal.Location = new System.Drawing.Point(114, 71);
            this.txtReturnNormal.MaxLength = 50;
            this.txtReturnNormal.Name = "txtReturnNormal";
            this.txtReturnNormal.Size = new System.Drawing.Size(201, 22);
            this.txtReturnNormal.TabIndex = 57;
            this.txtReturnNormal.KeyPress += new KeyPressEventHandler(this.txt_KeyPress);
            this.txtReturnNormal.TextChanged += new EventHandler(this.txt_TextChanged);
            this.numUD_Severity.Location = new System.Drawing.Point(252, 29);
            this.numUD_Severity.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numUD_Severity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD_Severity.Name = "numUD_Severity";
            this.numUD_Severity.Size = new System.Drawing.Size(63, 22);
            this.numUD_Severity.TabIndex = 62;
            this.numUD_Severity.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.numUD_Severity.ValueChanged += new EventHandler(this.numUD_ValueChanged);
            this.numUD_Severity.KeyPress += new KeyPressEventHandler(this.numUD_KeyPress);
            this.txtMessageBody.Location = new System.Drawing.Point(114, 31);
            this.txtMessageBody.MaxLength = 50;
            this.txtMessageBody.Name = "txtMessageBody";
            this.txtMessageBody.Size = new System.Drawing.Size(128, 22);
            this.txtMessageBody.TabIndex = 57;
            this.txtMessageBody.KeyPress += new KeyPressEventHandler(this.txt_KeyPress);
            this.txtMessageBody.TextChanged += new EventHandler(this.txt_TextChanged);
            this.chbxReturnNormal.AutoSize = true;
            this.chbxReturnNormal.Location = new System.Drawing.Point(1, 73);
            this.chbxReturnNormal.Name = "chbxReturnNormal";
            this.chbxReturnNormal.Size = new System.Drawing.Size(107, 16);
            this.chbxReturnNormal.TabIndex = 0;
            this.chbxReturnNormal.Text = "Return to normal:";
            this.chbxReturnNormal.UseVisualStyleBackColor = true;
            this.chbxReturnNormal.CheckedChanged += new EventHandler(this.chbxReturnNormal_CheckedChanged);
            this.chbxReturnNormal.CheckStateChanged += new EventHandler(this.chbx_CheckStateChanged);
            this.labMessageBody.AutoSize = true;
            this.labMessageBody.Location = new System.Drawing.Point(112, 6);
            this.labMessageBody.Name = "labMessageBody";
            this.labMessageBody.Size = new System.Drawing.Size(74, 12);
            this.labMessageBody.TabIndex = 61;
            this.labMessageBody.Text = "Message body:";
            this.chbxAck.AutoSize = true;
            this.chbxAck.Location = new System.Drawing.Point(330, 33);
            this.chbxAck.Name = "chbxAck";
            this.chbxAck.Size = new System.Drawing.Size(33, 16);
            this.chbxAck.TabIndex = 0;
            this.chbxAck.Text = "   ";
            this.chbxAck.UseVisualStyleBackColor = true;
            this.chbxAck.CheckStateChanged += new EventHandler(this.chbx_CheckStateChanged);
            this.labSeverity.AutoSize = true;
            this.labSeverity.Location = new System.Drawing.Point(250, 6);
            this.labSeverity.Name = "labSeverity";
            this.labSeverity.Size = new System.Drawing.Size(46, 12);
            this.labSeverity.TabIndex = 61;
            this.labSeverity.Text = "Severity:";
            this.labAck.AutoSize = true;
            this.labAck.Location = new System.Drawing.Point(328, 6);
            this.labAck.Name = "labAck";
            this.labAck.Size = new System.Drawing.Size(55, 12);
            this.labAck.TabIndex = 61;
            this.labAck.Text = "Req. Ack.:";
            this.chbxEnable.AutoSize = true;
            this.chbxEnable.Location = new System.Drawing.Point(6, 21);
            this.chbxEnable.Name = "chbxEnable";
            this.chbxEnable.Size = new System.Drawing.Size(56, 16);
            this.chbxEnable.TabIndex = 0;
            this.chbxEnable.Text = "Enable";
            this.chbxEnable.UseVisualStyleBackColor = true;
            this.chbxEnable.CheckedChanged += new EventHandler(this.chbxEnable_CheckedChanged);
            this.chbxEnable.CheckStateChanged += new EventHandler(this.chbx_CheckStateChanged);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            base.ClientSize = new System.Drawing.Size(568, 396);
            base.Controls.Add(this.gbxDigital);
            base.Controls.Add(this.numUD_UpdateRate);
            base.Controls.Add(this.labUpdateRate);
            base.Controls.Add(this.btnReset);
            base.Controls.Add(this.btnApply);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(labName);
            base.Controls.Add(this.txtName);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FormAlarmDigital";
            this.Text = "FormAlarmDigital";
            base.FormClosed += new FormClosedEventHandler(this.FormAlarmDigital_FormClosed);
            base.Load += new EventHandler(this.FormAlarmDigital_Load);
            ((System.ComponentModel.ISupportInitialize) this.pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.numUD_UpdateRate).EndInit();
            this.gbxDigital.ResumeLayout(false);
            this.gbxDigital.PerformLayout();
            this.panelDigital.ResumeLayout(false);
            this.panelDigital.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.numUD_Severity).EndInit();
            base.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Has no effect while the controls are being filled. Otherwise it sets both buttons to the
        /// given state. Passing false does not clear m_bIsModified; the refresh and default paths
        /// clear it themselves.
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
        /// Inserts a new row from the controls and, on success, turns the placeholder node into a
        /// normal node whose Tag is the new ID. It returns false after showing an error, as
        /// ApplyDataSet does.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!this.CheckInputName())
                {
                    return false;
                }
                // Unlike ApplyDataSet, this duplicate check compares against every row, whatever
                // its ParentID.
                for (int i = 0; i < this.m_compMDB.dataSet.DigitalAlarmDefinitions.Rows.Count; i++)
                {
                    if (this.txtName.Text == this.m_compMDB.dataSet.DigitalAlarmDefinitions[i].Name)
                    {
                        string text = "Can't insert DigitalAlarmDefinitions '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\" + this.txtName.Text + @"'. DigitalAlarmDefinitions with the name you specified already exists. Specify a different DigitalAlarmDefinitions name.";
                        string caption = "Error";
                        MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                Advantech.CompOPC.DataSetTCP.IDSequencesDataTable idSequences = this.m_compMDB.dataSet.IDSequences;
                Advantech.CompOPC.DataSetTCP.DigitalAlarmDefinitionsDataTable digitalAlarmDefinitions = this.m_compMDB.dataSet.DigitalAlarmDefinitions;
                Advantech.CompOPC.DataSetTCP.DigitalAlarmDefinitionsRow row = digitalAlarmDefinitions.NewDigitalAlarmDefinitionsRow();
                row.BeginEdit();
                row.Name = this.txtName.Text;
                row.UpdateRate = (double) (this.numUD_UpdateRate.Value / 1000M);
                row.Enable = this.chbxEnable.Checked;
                if (this.cbxValue.SelectedIndex == 1)
                {
                    row.AlarmValue = true;
                }
                else
                {
                    row.AlarmValue = false;
                }
                row.MessageBody = this.txtMessageBody.Text;
                row.Severity = (int) this.numUD_Severity.Value;
                row.AckRequired = this.chbxAck.Checked;
                row.ReturnToNormalEnable = this.chbxReturnNormal.Checked;
                row.ReturnToNormalMessageBody = this.txtReturnNormal.Text;
                // The ID comes from the "DigitalAlarmDefinitions" counter and the Sequence from
                // the "$DigitalAlarmDefinitions" counter, and both are then incremented. For
                // example, counters at 12 and 40 give ID 12 and Sequence 40 and become 13 and 41.
                Advantech.CompOPC.DataSetTCP.IDSequencesRow idSequences_DigitalAlarmDefinitions = idSequences.FindBySeqName("DigitalAlarmDefinitions");
                row.ID = idSequences_DigitalAlarmDefinitions.ID;
                idSequences_DigitalAlarmDefinitions.ID++;
                // New rows are always placed under ParentID 1.
                row.ParentID = 1;
                Advantech.CompOPC.DataSetTCP.IDSequencesRow idSequences_SeqDigitalAlarmDefinitions = idSequences.FindBySeqName("$DigitalAlarmDefinitions");
                row.Sequence = idSequences_SeqDigitalAlarmDefinitions.ID;
                idSequences_SeqDigitalAlarmDefinitions.ID++;
                // The counters are saved before the row is added. So they have advanced even if
                // saving the definitions fails below.
                this.m_compMDB.UpdateData_IDSequences();
                row.EndEdit();
                digitalAlarmDefinitions.AddDigitalAlarmDefinitionsRow(row);
                if (this.m_compMDB.UpdateData_DigitalAlarmDefinitions())
                {
                    this.IsModifiedState(false);
                    this.m_ID = row.ID;
                    this.m_inTreeNode.Text = this.txtName.Text;
                    this.m_inTreeNode.NodeFont = new System.Drawing.Font(this.treeView.Font, FontStyle.Regular);
                    this.m_inTreeNode.ImageIndex = (int)TreeNodeImageIndex.alarmDigital;
                    this.m_inTreeNode.SelectedImageIndex = (int)TreeNodeImageIndex.alarmDigital;
                    // The tree node's Tag carries the row ID.
                    this.m_inTreeNode.Tag = this.m_ID;
                    // From here on the form behaves as an editor of an existing row, so Reset and
                    // close no longer remove the node.
                    this.m_IsNew = false;
                    this.RefreshConfiguration();
                }
                else
                {
                    string text = "Failed to add new digitalAlarmDefinitions.";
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

        private void numUD_ValueChanged(object sender, EventArgs e)
        {
            this.IsModifiedState(true);
        }

        /// <summary>
        /// Reloads every control from the row with the current m_ID, with the refresh flag set so
        /// the change events do not mark edits. It then clears the modified state. If no single row
        /// matches, the controls keep their old values and the status label reports the failure.
        /// </summary>
        private void RefreshConfiguration()
        {
            this.m_bIsModified = false;
            this.m_bRefreshConfiguration = true;
            DataRow[] rows = this.m_compMDB.dataSet.DigitalAlarmDefinitions.Select("ID = '" + this.m_ID.ToString() + "'");
            if (rows.Length == 1)
            {
                Advantech.CompOPC.DataSetTCP.DigitalAlarmDefinitionsRow row = (Advantech.CompOPC.DataSetTCP.DigitalAlarmDefinitionsRow) rows[0];
                this.txtName.Text = row.Name;
                // This converts seconds back to milliseconds, rounded to the nearest one, so
                // 1.001 s reads as 1001. A stored value outside the control's Minimum/Maximum
                // makes the Value setter throw.
                this.numUD_UpdateRate.Value = (int) Math.Round(row.UpdateRate * 1000.0);
                this.chbxEnable.Checked = row.Enable;
                if (row.AlarmValue)
                {
                    this.cbxValue.SelectedIndex = 1;
                }
                else
                {
                    this.cbxValue.SelectedIndex = 0;
                }
                this.txtMessageBody.Text = row.MessageBody;
                // Severity, like the update rate, throws if the stored value is outside the
                // control's 1 to 1000 range.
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
        /// Points the form at another row ID and reloads it; any unsaved edits are dropped without
        /// a prompt.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            this.m_ID = i_ID;
            this.RefreshConfiguration();
        }

        private void chbx_CheckStateChanged(object sender, EventArgs e)
        {
            this.IsModifiedState(true);
        }

        /// <summary>
        /// Turning Enable off disables the whole panel of alarm settings. Their values stay and are
        /// still saved.
        /// </summary>
        private void chbxEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.panelDigital.Enabled = this.chbxEnable.Checked;
        }

        /// <summary>
        /// The return-to-normal message can be edited only while its check box is checked; the text
        /// is saved either way.
        /// </summary>
        private void chbxReturnNormal_CheckedChanged(object sender, EventArgs e)
        {
            this.txtReturnNormal.Enabled = this.chbxReturnNormal.Checked;
        }

        private void cbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.ctlKeyPressEnterApply(e);
        }

        private void cbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.IsModifiedState(true);
        }

        private void numUD_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.ctlKeyPressEnterApply(e);
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.ctlKeyPressEnterApply(e);
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            this.IsModifiedState(true);
        }
    }
}
