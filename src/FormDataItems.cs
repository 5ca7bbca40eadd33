using System;
using System.Data;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    /// <summary>
    /// Editor of one data item. The six data item tables have the same columns in the same order
    /// (IdxCol_DataItems; column 27 is StartingAddressOffset in the Template2 tables), so the row
    /// is read and written by column index in the table that the parent node's image selects.
    /// </summary>
    public partial class FormDataItems : Form
    {
        #region Variables
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;
        private bool m_bRefreshConfiguration;
        private bool m_IsNew;
        private TreeNode m_inTreeNode;
        private bool m_bIsModified; // for new data item function
        private DataItemsType m_Type;
        private int m_iAddrMin;
        /// <summary>
        /// The parent node's image for each DataItemsType: device, folder, simple template root,
        /// simple template folder, parameterized template root, parameterized template folder.
        /// </summary>
        private static readonly int[] ParentImages = { (int)TreeNodeImageIndex.device, (int)TreeNodeImageIndex.folder,
            (int)TreeNodeImageIndex.templateFloderRoot1, (int)TreeNodeImageIndex.templateFolder1,
            (int)TreeNodeImageIndex.templateFolderRoot2, (int)TreeNodeImageIndex.templateFolder2 };
        #endregion
        /// <summary>
        /// Opens an existing data item by its ID. The other constructor opens a new data item,
        /// whose ID stays -1 until it is saved.
        /// </summary>
        public FormDataItems(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = false;
            m_bIsModified = false;
            SelectTable();
        }
        public FormDataItems(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = -1;
            // The placeholder that Reset or closing without saving removes.
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = true;
            m_bIsModified = false;
            SelectTable();
        }
        /// <summary>
        /// Chooses the table by the image of the data item node's parent. Items of parameterized
        /// templates hold an address offset from 0, the others a Modbus address from 1.
        /// </summary>
        private void SelectTable()
        {
            m_Type = (DataItemsType)Array.IndexOf(ParentImages, m_inTreeNode.Parent.ImageIndex);
            bool bOffset = m_Type == DataItemsType.Template2DataItemsRoot || m_Type == DataItemsType.Template2DataItems;
            m_iAddrMin = bOffset ? 0 : 1;
            labStartAddr.Text = bOffset ? "Start address offset:" : "Start address:";
        }
        private DataTable GetTable()
        {
            // The enum names are the table names.
            return m_compMDB.dataSet.Tables[m_Type.ToString()];
        }
        private bool UpdateData()
        {
            switch (m_Type)
            {
                case DataItemsType.DataItemsRoot: return m_compMDB.UpdateData_DataItemsRoot();
                case DataItemsType.DataItems: return m_compMDB.UpdateData_DataItems();
                case DataItemsType.Template1DataItemsRoot: return m_compMDB.UpdateData_Template1DataItemsRoot();
                case DataItemsType.Template1DataItems: return m_compMDB.UpdateData_Template1DataItems();
                case DataItemsType.Template2DataItemsRoot: return m_compMDB.UpdateData_Template2DataItemsRoot();
                default: return m_compMDB.UpdateData_Template2DataItems();
            }
        }

        #region Load and Refresh
        private void FormDataItems_Load(object sender, EventArgs e)
        {
            try
            {
                // Codes are list indexes; the referenced rows follow "<Not Assigned>".
                cbxLocationType.Items.AddRange(CompMDB.LocationTypes);
                cbxModbusType.Items.AddRange(CompMDB.ModbusTypes);
                FormDevices.FillComboBox(cbxSimulation, m_compMDB.dataSet.SimulationSignals);
                FormDevices.FillComboBox(cbxConversion, m_compMDB.dataSet.Conversions);
                FormDevices.FillComboBox(cbxLimitAlarm, m_compMDB.dataSet.LimitAlarmDefinitions);
                FormDevices.FillComboBox(cbxDigitalAlarm, m_compMDB.dataSet.DigitalAlarmDefinitions);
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
            DataRow row = GetTable().Rows.Find(m_ID);
            if (row != null)
            {
                txtName.Text = (string)row[(int)IdxCol_DataItems.Name];
                chbxSimulate.Checked = (bool)row[(int)IdxCol_DataItems.Simulate];
                FormDevices.SelectComboBox(cbxSimulation, m_compMDB.dataSet.SimulationSignals, row, (int)IdxCol_DataItems.SimulationSignal);
                cbxLocationType.SelectedIndex = (int)row[(int)IdxCol_DataItems.LocationType];
                txtStartAddr.Text = row[(int)IdxCol_DataItems.StartingAddress].ToString();
                cbxModbusType.SelectedIndex = (int)row[(int)IdxCol_DataItems.ModbusType];
                chbxUseConversion.Checked = (bool)row[(int)IdxCol_DataItems.UseConversion];
                FormDevices.SelectComboBox(cbxConversion, m_compMDB.dataSet.Conversions, row, (int)IdxCol_DataItems.Conversion);
                chbxGenerateAlarms.Checked = (bool)row[(int)IdxCol_DataItems.GenerateAlarms];
                FormDevices.SelectComboBox(cbxLimitAlarm, m_compMDB.dataSet.LimitAlarmDefinitions, row, (int)IdxCol_DataItems.LimitAlarmDefinition);
                FormDevices.SelectComboBox(cbxDigitalAlarm, m_compMDB.dataSet.DigitalAlarmDefinitions, row, (int)IdxCol_DataItems.DigitalAlarmDefinition);
                // Setting Checked to the value it already has raises no event, so the enabled
                // states are set here directly.
                chbx_CheckedChanged(null, null);
            }
            else
            {
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }
            m_bRefreshConfiguration = false;
            IsModifiedState(false);
        }
        /// <summary>
        /// Reuses the form for another data item, which may be in another of the six tables, so
        /// the table is chosen again from the selected node's parent before reloading.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            m_inTreeNode = treeView.SelectedNode;
            SelectTable();
            RefreshConfiguration();
        }
        /// <summary>
        /// Only this method sets m_bIsModified to true; RefreshConfiguration and
        /// InitialConfiguration clear it. The flag decides whether closing a new data item asks to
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
        /// Validates the input, checks the name against the other data items with the same parent,
        /// writes the controls into the row and saves it. On any failure it shows a message and
        /// returns false.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (!CheckInputName()) return false;
                DataRow row = GetTable().Rows.Find(m_ID);
                if (row == null)
                {
                    string strMessage = "Failed to apply setting. Can not get the information of database!";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (FormDevices.IsNameTaken(m_inTreeNode, "Data Item", row, txtName.Text)) return false;
                row.BeginEdit();
                WriteRow(row);
                row.EndEdit();
                if (UpdateData() == true)
                {
                    m_compMDB.AddSequenceNum("$" + m_Type.ToString());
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
        /// Writes the controls into a data item row; the other columns keep their values. A
        /// reference whose check box is off is stored as null.
        /// </summary>
        private void WriteRow(DataRow row)
        {
            row[(int)IdxCol_DataItems.Name] = txtName.Text;
            row[(int)IdxCol_DataItems.Simulate] = chbxSimulate.Checked;
            FormDevices.SetComboBoxID(cbxSimulation, m_compMDB.dataSet.SimulationSignals, row, (int)IdxCol_DataItems.SimulationSignal, chbxSimulate.Checked);
            row[(int)IdxCol_DataItems.LocationType] = cbxLocationType.SelectedIndex;
            row[(int)IdxCol_DataItems.StartingAddress] = Convert.ToInt32(txtStartAddr.Text);
            row[(int)IdxCol_DataItems.ModbusType] = cbxModbusType.SelectedIndex;
            row[(int)IdxCol_DataItems.UseConversion] = chbxUseConversion.Checked;
            FormDevices.SetComboBoxID(cbxConversion, m_compMDB.dataSet.Conversions, row, (int)IdxCol_DataItems.Conversion, chbxUseConversion.Checked);
            row[(int)IdxCol_DataItems.GenerateAlarms] = chbxGenerateAlarms.Checked;
            FormDevices.SetComboBoxID(cbxLimitAlarm, m_compMDB.dataSet.LimitAlarmDefinitions, row, (int)IdxCol_DataItems.LimitAlarmDefinition, chbxGenerateAlarms.Checked);
            FormDevices.SetComboBoxID(cbxDigitalAlarm, m_compMDB.dataSet.DigitalAlarmDefinitions, row, (int)IdxCol_DataItems.DigitalAlarmDefinition, chbxGenerateAlarms.Checked);
        }
        #endregion
        /// <summary>
        /// Checks the name and the start address (0 to 65535 for an offset, 1 to 65535 for an
        /// address). It shows the first failure and returns false.
        /// </summary>
        private bool CheckInputName()
        {
            return FormDevices.CheckName(m_inTreeNode, "Data Item", txtName.Text)
                && FormDevices.CheckInteger(txtStartAddr, m_iAddrMin, 65535);
        }
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            // Enter (char 13) saves only while Apply is enabled, that is, for a new data item or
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
        /// Each reference list is enabled only while its check box is checked.
        /// </summary>
        private void chbx_CheckedChanged(object sender, EventArgs e)
        {
            cbxSimulation.Enabled = chbxSimulate.Checked;
            cbxConversion.Enabled = chbxUseConversion.Checked;
            alarmGroupBox.Enabled = chbxGenerateAlarms.Checked;
            IsModifiedState(true);
        }
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew)  //for new function
            {
                // For a new data item, Reset discards the unsaved node and selects its parent.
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
            m_bRefreshConfiguration = true;
            txtName.Text = "NewDataItem";
            chbxSimulate.Checked = false;
            cbxSimulation.SelectedIndex = 0;
            cbxLocationType.SelectedIndex = 0;
            txtStartAddr.Text = m_iAddrMin.ToString();
            cbxModbusType.SelectedIndex = 0;
            chbxUseConversion.Checked = false;
            cbxConversion.SelectedIndex = 0;
            chbxGenerateAlarms.Checked = false;
            cbxLimitAlarm.SelectedIndex = 0;
            cbxDigitalAlarm.SelectedIndex = 0;
            chbx_CheckedChanged(null, null);
            m_bRefreshConfiguration = false;
            // A new data item can be saved without edits. m_bIsModified stays false, so closing an
            // unchanged new data item asks nothing and discards the node.
            btnApply.Enabled = true;
            btnReset.Enabled = true;
            m_bIsModified = false;
        }
        public void Focus_txtName()
        {
            txtName.Focus();
        }
        private void FormDataItems_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ConfirmApply can save the new data item through NewOne, which clears m_IsNew on
            // success, so the node is removed only when the data item was not created.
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
        /// Creates the data item row under the placeholder's parent and saves it. It then turns the
        /// node into a data item node tagged with the new ID and switches the form to edit mode.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!CheckInputName()) return false;
                if (FormDevices.IsNameTaken(m_inTreeNode, "Data Item", null, txtName.Text)) return false;

                DataTable tab = GetTable();
                DataRow row = tab.NewRow();
                WriteRow(row);
                row[(int)IdxCol_DataItems.ParentID] = (int)m_inTreeNode.Parent.Tag;
                FormDevices.NewIDs(m_compMDB, row);
                tab.Rows.Add(row);
                // Update Database
                if (UpdateData() == true)
                {
                    // for new function
                    IsModifiedState(false);
                    m_ID = (int)row[(int)IdxCol_DataItems.ID];
                    FormDevices.SetSavedNode(m_inTreeNode, txtName.Text, m_ID, (int)TreeNodeImageIndex.dataitem, (int)TreeNodeImageIndex.dataitemRoot);
                    m_IsNew = false;
                    RefreshConfiguration();
                }
                else
                {
                    string strMessage = "Failed to add new data item.";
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
    }
}
