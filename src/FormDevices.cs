using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    public partial class FormDevices : Form
    {
        #region Variables
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;
        private bool m_bRefreshConfiguration;
        private bool m_IsNew;
        private TreeNode m_inTreeNode;
        private bool m_bIsModified; // for new device function
        #endregion
        /// <summary>
        /// Opens an existing device by its ID. The other constructor opens a new device, whose ID
        /// stays -1 until it is saved.
        /// </summary>
        public FormDevices(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            // The node selected at construction is the device's node. For a new device, it is the
            // placeholder that Reset or closing without saving removes.
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = false;
            m_bIsModified = false;
        }
        public FormDevices(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = -1;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = true;
            m_bIsModified = false;
        }

        #region Load and Refresh
        private void FormDevices_Load(object sender, EventArgs e)
        {
            try
            {
                FillComboBox(cbxParameters, m_compMDB.dataSet.DeviceParameters);
                FillComboBox(cbxSimple, m_compMDB.dataSet.Template1FoldersRoot);
                FillComboBox(cbxParameterized, m_compMDB.dataSet.Template2FoldersRoot);
                if (m_IsNew)
                {
                    InitialConfiguration();
                }
                else
                {
                    RefreshConfiguration();
                }
            }
            catch (System.Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "Exception";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        private void RefreshConfiguration()
        {
            m_bIsModified = false; // for new function
            // While this flag is set, IsModifiedState ignores the change events raised by filling
            // the controls.
            m_bRefreshConfiguration = true;
            DataSetTCP.DevicesRow dRow = m_compMDB.dataSet.Devices.FindByID(m_ID);
            if (dRow != null)
            {
                txtName.Text = dRow.Name;
                chbxSimulate.Checked = dRow.Simulate;
                userCtl_IP.IP = dRow.IPAddress;
                numUD_Port.Value = dRow.TCPPort;
                numUpDownAddress.Value = dRow.Address;
                txtRead.Text = dRow.ReadTimeout.ToString();
                txtWrite.Text = dRow.WriteTimeout.ToString();
                txtTimeoutToSuspend.Text = dRow.TimeoutsToSuspend.ToString();
                txtSuspendPeriod.Text = dRow.SuspendPeriod.ToString();
                SelectComboBox(cbxParameters, m_compMDB.dataSet.DeviceParameters, dRow, (int)IdxCol_Devices.Parameters);
                txtStarAddrBase.Text = dRow.StartingAddressBase.ToString();
                chbxUseTemplate.Checked = dRow.UseTemplateSimple || dRow.UseTemplateParam;
                (dRow.UseTemplateParam ? radioParameterized : radioSimple).Checked = true;
                SelectComboBox(cbxSimple, m_compMDB.dataSet.Template1FoldersRoot, dRow, (int)IdxCol_Devices.TemplateIDSimple);
                SelectComboBox(cbxParameterized, m_compMDB.dataSet.Template2FoldersRoot, dRow, (int)IdxCol_Devices.TemplateIDParam);
                // Setting Checked to the value it already has raises no event, so the enabled
                // states are set here directly.
                ctlTemplate_Changed(null, null);
            }
            else
            {
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }
            m_bRefreshConfiguration = false;
            IsModifiedState(false);
        }
        /// <summary>
        /// Reuses the form for another device by setting the ID and reloading the controls from the
        /// data set.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            m_inTreeNode = treeView.SelectedNode;
            RefreshConfiguration();
        }
        /// <summary>
        /// Only this method sets m_bIsModified to true; RefreshConfiguration and
        /// InitialConfiguration clear it. The flag decides whether closing a new device asks to
        /// save.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!m_bRefreshConfiguration)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;
                if (i_bModified == true)
                {
                    m_bIsModified = true; // for new function
                }
            }
        }
        #endregion

        #region Operation
        #region Edit / Add
        /// <summary>
        /// Validates the input, checks the name against the other devices with the same parent,
        /// writes the controls into the device row and saves it. On any failure it shows a message
        /// and returns false.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (!CheckInputName()) return false;
                DataSetTCP.DevicesRow dRow = m_compMDB.dataSet.Devices.FindByID(m_ID);
                if (dRow == null)
                {
                    string strMessage = "Failed to apply setting. Can not get the information of database!";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (IsNameTaken(m_inTreeNode, "Device", dRow, txtName.Text)) return false;
                dRow.BeginEdit();
                WriteRow(dRow);
                dRow.EndEdit();
                if (m_compMDB.UpdateData_Devices() == true)
                {
                    m_compMDB.AddSequenceNum("$Devices");
                    m_compMDB.UpdateData_IDSequences();
                    //for new function
                    IsModifiedState(false);
                    m_inTreeNode.Text = txtName.Text;
                    RefreshConfiguration();
                }
                else
                {
                    string strMessage = "Failed to apply setting.";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Writes the controls into a device row. CheckInputName has already checked the numbers.
        /// </summary>
        private void WriteRow(DataSetTCP.DevicesRow dRow)
        {
            dRow.Name = txtName.Text;
            dRow.Simulate = chbxSimulate.Checked;
            dRow.IPAddress = userCtl_IP.IP;
            dRow.TCPPort = (int)numUD_Port.Value;
            dRow.Address = (int)numUpDownAddress.Value;
            dRow.ReadTimeout = Convert.ToInt32(txtRead.Text);
            dRow.WriteTimeout = Convert.ToInt32(txtWrite.Text);
            dRow.TimeoutsToSuspend = Convert.ToInt32(txtTimeoutToSuspend.Text);
            dRow.SuspendPeriod = Convert.ToInt32(txtSuspendPeriod.Text);
            SetComboBoxID(cbxParameters, m_compMDB.dataSet.DeviceParameters, dRow, (int)IdxCol_Devices.Parameters, true);
            dRow.StartingAddressBase = Convert.ToInt32(txtStarAddrBase.Text);
            dRow.UseTemplateSimple = chbxUseTemplate.Checked && radioSimple.Checked;
            dRow.UseTemplateParam = chbxUseTemplate.Checked && !radioSimple.Checked;
            SetComboBoxID(cbxSimple, m_compMDB.dataSet.Template1FoldersRoot, dRow, (int)IdxCol_Devices.TemplateIDSimple, dRow.UseTemplateSimple);
            SetComboBoxID(cbxParameterized, m_compMDB.dataSet.Template2FoldersRoot, dRow, (int)IdxCol_Devices.TemplateIDParam, dRow.UseTemplateParam);
        }
        #endregion
        /// <summary>
        /// Checks, in order: the name, the timeouts as the wizard's device settings check them, the
        /// start address base, and a template chosen when templates are on. It shows the first
        /// failure and returns false.
        /// </summary>
        private bool CheckInputName()
        {
            if (!CheckName(m_inTreeNode, "Device", txtName.Text)) return false;
            if (!CheckInteger(txtRead, 1, 60000) || !CheckInteger(txtWrite, 1, 60000)) return false;
            if (!CheckInteger(txtSuspendPeriod, 0, 3600000) || !CheckInteger(txtTimeoutToSuspend, 0, 100)) return false;
            if (!CheckInteger(txtStarAddrBase, 0, 65535)) return false;
            if (chbxUseTemplate.Checked && (radioSimple.Checked ? cbxSimple : cbxParameterized).SelectedIndex == 0)
            {
                string strMessage = "No template is selected. Please choose a template and try again.";
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            // Enter (char 13) saves only while Apply is enabled, that is, for a new device or
            // after a change.
            if (e.KeyChar == (char)Keys.Enter && btnApply.Enabled == true)
            {
                if (m_IsNew)  //for new function
                {
                    NewOne();
                }
                else
                {
                    ApplyDataSet();
                }
            }
        }
        #endregion

        #region Event
        private void ctl_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        private void ctl_Changed(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }
        /// <summary>
        /// The template group box is enabled only while "Use template" is checked, and the start
        /// address base only for a parameterized template, though its value is always saved.
        /// </summary>
        private void ctlTemplate_Changed(object sender, EventArgs e)
        {
            templateGroupBox.Enabled = chbxUseTemplate.Checked;
            cbxSimple.Enabled = radioSimple.Checked;
            cbxParameterized.Enabled = !radioSimple.Checked;
            txtStarAddrBase.Enabled = !radioSimple.Checked;
            IsModifiedState(true);
        }
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew)  //for new function
            {
                // For a new device, Reset discards the unsaved node and selects its parent.
                treeView.SelectedNode = m_inTreeNode.Parent;
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
            }
            else
            {
                RefreshConfiguration();
            }
        }
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (m_IsNew)  //for new function
            {
                NewOne();
            }
            else
            {
                ApplyDataSet();
            }
        }
        #endregion

        #region for new function
        private void InitialConfiguration()
        {
            // The defaults are those the wizard starts a device with.
            m_bRefreshConfiguration = true;
            txtName.Text = "NewDevice";
            chbxSimulate.Checked = false;
            userCtl_IP.IP = "10.0.0.1";
            numUD_Port.Value = 502;
            numUpDownAddress.Value = 1;
            txtRead.Text = "1000";
            txtWrite.Text = "1000";
            txtTimeoutToSuspend.Text = "3";
            txtSuspendPeriod.Text = "5000";
            cbxParameters.SelectedIndex = 0;
            chbxUseTemplate.Checked = false;
            radioSimple.Checked = true;
            cbxSimple.SelectedIndex = 0;
            cbxParameterized.SelectedIndex = 0;
            txtStarAddrBase.Text = "0";
            ctlTemplate_Changed(null, null);
            m_bRefreshConfiguration = false;
            // A new device can be saved without edits. m_bIsModified stays false, so closing an
            // unchanged new device asks nothing and discards the node.
            btnApply.Enabled = true;
            btnReset.Enabled = true;
            m_bIsModified = false;
        }
        public void Focus_txtName()
        {
            txtName.Focus();
        }
        private void FormDevices_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ConfirmApply can save the new device through NewOne, which clears m_IsNew on
            // success, so the node is removed only when the device was not created.
            if (m_IsNew) ConfirmApply();

            if (m_IsNew)
            {
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }
        private void ConfirmApply()
        {
            if (m_bIsModified == true)
            {
                string strMessage = "The data has been changed.\nDo you want to save the changes?";
                string strCaption = "Confirm";
                DialogResult dr = MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    if (m_IsNew)  //for new function
                    {
                        NewOne();
                    }
                    else
                    {
                        ApplyDataSet();
                    }
                }
            }
        }
        /// <summary>
        /// Creates the device row for the placeholder node under Address Space and saves it. It
        /// then turns the node into a device node tagged with the new ID and switches the form to
        /// edit mode.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!CheckInputName()) return false;
                if (IsNameTaken(m_inTreeNode, "Device", null, txtName.Text)) return false;

                DataSetTCP.DevicesDataTable tabDevices = m_compMDB.dataSet.Devices;
                DataSetTCP.DevicesRow dRow = tabDevices.NewDevicesRow();
                WriteRow(dRow);
                dRow.ParentID = (int)m_inTreeNode.Parent.Tag;
                NewIDs(m_compMDB, dRow);
                tabDevices.AddDevicesRow(dRow);
                // Update Database
                if (m_compMDB.UpdateData_Devices() == true)
                {
                    // for new function
                    IsModifiedState(false);
                    m_ID = dRow.ID;
                    SetSavedNode(m_inTreeNode, txtName.Text, m_ID, (int)TreeNodeImageIndex.device, (int)TreeNodeImageIndex.device);
                    m_IsNew = false;
                    RefreshConfiguration();
                }
                else
                {
                    string strMessage = "Failed to add new device.";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "Exception";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region Shared by the editors (FormDataItems, FormTemplateFolders and FormAlarmLimit use these too)
        /// <summary>
        /// Fills a list with "&lt;Not Assigned&gt;" and then the names of the table's rows, so that
        /// table row idx appears at index idx + 1.
        /// </summary>
        internal static void FillComboBox(ComboBox i_cbx, DataTable i_tab)
        {
            i_cbx.Items.Clear();
            i_cbx.Items.Add("<Not Assigned>");
            foreach (DataRow row in i_tab.Rows)
            {
                i_cbx.Items.Add(row["Name"]);
            }
        }
        /// <summary>
        /// Selects the table row whose ID the column i_iCol of i_row holds; a null reference, or
        /// an ID not in the table, selects "&lt;Not Assigned&gt;".
        /// </summary>
        internal static void SelectComboBox(ComboBox i_cbx, DataTable i_tab, DataRow i_row, int i_iCol)
        {
            i_cbx.SelectedIndex = 0;
            for (int idx = 0; idx < i_tab.Rows.Count && !i_row.IsNull(i_iCol); idx++)
            {
                if ((int)i_tab.Rows[idx]["ID"] == (int)i_row[i_iCol]) i_cbx.SelectedIndex = idx + 1;
            }
        }
        /// <summary>
        /// Writes the ID of the selected table row into the column i_iCol of i_row, or null when
        /// the reference is not in use or "&lt;Not Assigned&gt;" is selected.
        /// </summary>
        internal static void SetComboBoxID(ComboBox i_cbx, DataTable i_tab, DataRow i_row, int i_iCol, bool i_bUse)
        {
            if (i_bUse && i_cbx.SelectedIndex > 0)
                i_row[i_iCol] = i_tab.Rows[i_cbx.SelectedIndex - 1]["ID"];
            else
                i_row[i_iCol] = DBNull.Value;
        }
        /// <summary>
        /// The name rule of devices, folders and data items: not empty, an ASCII letter first, then
        /// letters, digits, underscore and space. For example, "Line_2" passes and "2Line" fails.
        /// i_node is the object's node, i_strKind names its kind in the message.
        /// </summary>
        internal static bool CheckName(TreeNode i_node, string i_strKind, string i_strName)
        {
            string strCaption = "Error";
            if (i_strName.Length == 0)
            {
                string strMessage = "Can't update " + i_strKind + " '\\\\" + i_node.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Encoding.ASCII turns characters outside ASCII into '?', so they fail this test.
            byte[] byteName = System.Text.Encoding.ASCII.GetBytes(i_strName);
            for (int ii = 0; ii < byteName.Length; ii++)
            {
                char ch = (char)byteName[ii];
                if (!Char.IsLetter(ch) && (ii == 0 || !(Char.IsDigit(ch) || ch == '_' || ch == ' ')))
                {
                    string strMessage = "Can't update " + i_strKind + " '\\\\" + i_node.Parent.FullPath + "\\" + i_strName + "'. " + i_strKind + " name contain invalid character(s).";
                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Says so and returns true when a sibling already has the name. A new object (i_row null)
        /// is compared with the texts of its sibling nodes, placeholders of its kind left out. A
        /// row is compared with the other rows of its table under the same parent (the same
        /// ParentID and, where the table has one, the same RecursiveParentID).
        /// </summary>
        internal static bool IsNameTaken(TreeNode i_node, string i_strKind, DataRow i_row, string i_strName)
        {
            bool bTaken = false;
            if (i_row == null)
            {
                foreach (TreeNode node in i_node.Parent.Nodes)
                {
                    bTaken |= node.ImageIndex != i_node.ImageIndex && node.Text == i_strName;
                }
            }
            else
            {
                bool bRecursive = i_row.Table.Columns.Contains("RecursiveParentID");
                foreach (DataRow row in i_row.Table.Rows)
                {
                    bTaken |= row != i_row && i_strName == (string)row["Name"] && row["ParentID"].Equals(i_row["ParentID"])
                        && (!bRecursive || row["RecursiveParentID"].Equals(i_row["RecursiveParentID"]));
                }
            }
            if (bTaken)
            {
                string strMessage = "Can't " + (i_row == null || i_row.RowState == DataRowState.Detached ? "insert " : "update ") + i_strKind + " '\\\\" + i_node.Parent.FullPath + "\\" + i_strName + "'. " + i_strKind + " with the name you specified already exists. Specify a different " + i_strKind + " name.";
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bTaken;
        }
        /// <summary>
        /// Checks that a box holds a whole number from i_iMin to i_iMax. Text that is not a whole
        /// number makes Convert.ToInt32 throw, and the callers' catch blocks show that message.
        /// </summary>
        internal static bool CheckInteger(TextBox i_txt, int i_iMin, int i_iMax)
        {
            string strMessage = null;
            if (i_txt.Text.Length == 0)
                strMessage = "Please enter an integer.";
            else if (Convert.ToInt32(i_txt.Text) < i_iMin || Convert.ToInt32(i_txt.Text) > i_iMax)
                strMessage = "Please enter an integer between " + i_iMin + " and " + i_iMax + ".";
            if (strMessage == null) return true;
            string strCaption = "Error";
            MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            i_txt.Focus();
            return false;
        }
        /// <summary>
        /// Gives a new row its ID and Sequence from the IDSequences rows named after its table,
        /// "T" and "$T", and advances both counters, which are saved at once. For example, a
        /// stored 17 gives the row ID 17 and leaves 18 for the next.
        /// </summary>
        internal static void NewIDs(CompMDB i_compMDB, DataRow i_row)
        {
            TakeIDs(i_compMDB, i_row);
            i_compMDB.UpdateData_IDSequences();
        }
        /// <summary>
        /// As NewIDs, but leaves saving the counters to the caller.
        /// </summary>
        internal static void TakeIDs(CompMDB i_compMDB, DataRow i_row)
        {
            string strTable = i_row.Table.TableName;
            i_row["ID"] = i_compMDB.GetSequenceNum(strTable);
            i_compMDB.AddSequenceNum(strTable);
            i_row["Sequence"] = i_compMDB.GetSequenceNum("$" + strTable);
            i_compMDB.AddSequenceNum("$" + strTable);
        }
        /// <summary>
        /// Turns a bold placeholder into the node of the saved row: its name, regular font, the
        /// images of its kind and the row's ID as Tag.
        /// </summary>
        internal static void SetSavedNode(TreeNode i_node, string i_strName, int i_iID, int i_iImage, int i_iSelectedImage)
        {
            i_node.Text = i_strName;
            i_node.NodeFont = new Font(i_node.TreeView.Font, FontStyle.Regular);
            i_node.ImageIndex = i_iImage;
            i_node.SelectedImageIndex = i_iSelectedImage;
            i_node.Tag = i_iID;
        }
        #endregion
    }
}
