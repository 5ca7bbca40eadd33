/*
 * Edits one row of the device-parameters table in the shared data set, or creates a new one, on a
 * borderless form shown beside a tree view. The constructor picks the mode: edit an existing ID,
 * or new with ID -1. Load fills the controls through RefreshConfiguration or InitialConfiguration,
 * and both set m_bRefreshConfiguration so that the change events raised by that filling do not
 * count as user edits. User edits enable Apply and Reset through IsModifiedState, and Apply or
 * Enter runs NewOne or ApplyDataSet; each checks the name, writes the row, saves it through
 * CompMDB and updates the tree node. When a new entry is closed, the user may be asked to save it,
 * and its tree node is removed if it is still unsaved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    public partial class FormDeviceParameters : Form
    {
        /// <summary>
        /// ID of the row being edited; -1 while a new entry is unsaved, then set to the inserted
        /// row's ID by NewOne.
        /// </summary>
        int m_ID;
        TreeView treeView;
        ToolStripStatusLabel StatusLabelInfo;
        Advantech.CompOPC.CompMDB m_compMDB;
        /// <summary>
        /// True while the code itself writes control values; IsModifiedState ignores every call in
        /// that window so the resulting ValueChanged/TextChanged events do not enable the buttons.
        /// </summary>
        bool m_bRefreshConfiguration;
        /// <summary>
        /// Chooses NewOne over ApplyDataSet and decides what Reset and closing do; it stays true
        /// until NewOne saves successfully.
        /// </summary>
        bool m_IsNew;
        /// <summary>
        /// Tree node selected when the form was built; in new mode it is the placeholder that
        /// NewOne relabels or that Reset and closing remove.
        /// </summary>
        TreeNode m_inTreeNode;
        /// <summary>
        /// Set by the first user edit and read only by ConfirmApply; IsModifiedState(false) leaves
        /// it set, so only RefreshConfiguration and InitialConfiguration clear it.
        /// </summary>
        bool m_bIsModified;

        /// <summary>
        /// Edit mode for the row with i_ID; the tree selection must already be on that row's node,
        /// because it is captured here.
        /// </summary>
        public FormDeviceParameters(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = false;
            m_bIsModified = false;
        }

        /// <summary>
        /// New mode: no row exists yet, so m_ID is -1 until NewOne inserts one.
        /// </summary>
        public FormDeviceParameters(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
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

        private void FormDeviceParameters_Load(object sender, EventArgs e)
        {
            // Any failure while filling the controls is shown in a message box, so the form still
            // opens with whatever values were set.
            try
            {
                if (m_IsNew)
                    InitialConfiguration();
                else
                    RefreshConfiguration();
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
                String caption = "Exception";
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the controls from the row with ID m_ID; for ID 5 the filter is "ID = '5'". If no
        /// row or more than one row matches, the controls keep their current values and only the
        /// status label reports the failure.
        /// </summary>
        private void RefreshConfiguration()
        {
            m_bIsModified = false;
            m_bRefreshConfiguration = true;

            DataRow[] dr = m_compMDB.dataSet.DeviceParameters.Select(
                    "ID = '" + m_ID.ToString() + "'");
            if (dr.Length == 1)
            {
                DataSetTCP.DeviceParametersRow row = (DataSetTCP.DeviceParametersRow)dr[0];
                txtName.Text = row.Name;
                // NumericUpDown.Value throws if the stored number is outside the control's range
                // (0 to 2040 for coils and inputs, 0 to 127 for registers); the exception reaches
                // the caller.
                numUD_ReadCoil.Value = row.ReadCoilStatus_MaxCoils;
                numUD_ReadInput.Value = row.ReadInputStatus_MaxInputs;
                numUD_ReadHoldingRegisters.Value = row.ReadHoldingRegisters_MaxRegisters;
                numUD_ReadInputRegisters.Value = row.ReadInputRegisters_MaxRegisters;
                numUD_WriteCoil.Value = row.ForceMultipleCoils_MaxCoils;
                numUD_WriteHoldingRegisters.Value = row.LoadMultipleRegisters_MaxRegisters;
                chbxWordSwap.Checked = row.WordSwap;
                chbxSwapBits.Checked = row.SwapBits;
            }
            else
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";

            // The flag must be cleared before IsModifiedState(false), or that call would be
            // ignored and Apply and Reset would stay enabled.
            m_bRefreshConfiguration = false;

            IsModifiedState(false);
        }

        /// <summary>
        /// Lets the owner point the same form at another row; unsaved edits are discarded without
        /// asking.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }

        /// <summary>
        /// Enables or disables Apply and Reset together; passing true also records that the user
        /// changed something.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!m_bRefreshConfiguration)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;
                if (i_bModified == true)
                    m_bIsModified = true;
            }
        }

        /// <summary>
        /// Writes the controls back to the existing row and saves it; it returns true only when the
        /// save succeeds, and every failure shows a message box and returns false.
        /// </summary>
        private bool ApplyDataSet()
        {
            try
            {
                if (!CheckInputName())
                    return false;

                DataRow[] dr = m_compMDB.dataSet.DeviceParameters.Select(
                    "ID = '" + m_ID.ToString() + "'");
                if (dr.Length == 1)
                {
                    //check that is there another parameters with the same name
                    DataSetTCP.DeviceParametersRow row = (DataSetTCP.DeviceParametersRow)dr[0];
                    // Names only have to be unique among rows with the same ParentID, and the
                    // current row is skipped; the comparison is case-sensitive.
                    for (int i = 0; i < m_compMDB.dataSet.DeviceParameters.Rows.Count; i++)
                        if ((m_compMDB.dataSet.DeviceParameters[i].ID != m_ID) && 
                            (m_compMDB.dataSet.DeviceParameters[i].ParentID == row.ParentID) && 
                                (txtName.Text == m_compMDB.dataSet.DeviceParameters[i].Name))
                        {
                            // The message path is built from the parent of the selected tree node.
                            String msg = "Can't update DeviceParameters '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. DeviceParameters with the name you specified already exists. Specify a different DeviceParameters name.";
                            String caption = "Error";
                            MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                    // BeginEdit/EndEdit groups the field writes so the row is changed as a single
                    // edit.
                    row.BeginEdit();
                    row.Name = txtName.Text;
                    // The decimal casts lose nothing, because the controls have no decimal places
                    // and their values lie within 0 to 2040.
                    row.ReadCoilStatus_MaxCoils = (int)numUD_ReadCoil.Value;
                    row.ReadInputStatus_MaxInputs = (int)numUD_ReadInput.Value;
                    row.ReadHoldingRegisters_MaxRegisters = (int)numUD_ReadHoldingRegisters.Value;
                    row.ReadInputRegisters_MaxRegisters = (int)numUD_ReadInputRegisters.Value;
                    row.ForceMultipleCoils_MaxCoils = (int)numUD_WriteCoil.Value;
                    row.LoadMultipleRegisters_MaxRegisters = (int)numUD_WriteHoldingRegisters.Value;
                    row.WordSwap = chbxWordSwap.Checked;
                    row.SwapBits = chbxSwapBits.Checked;
                    row.EndEdit();

                    // Only after the row is saved is AddSequenceNum called for "$DeviceParameters"
                    // (the sequence NewOne takes Sequence values from), and the sequence table
                    // saved.
                    if (m_compMDB.UpdateData_DeviceParameters())
                    {
                        m_compMDB.AddSequenceNum("$DeviceParameters");
                        m_compMDB.UpdateData_IDSequences();

                        IsModifiedState(false);

                        // Keeps the tree label in step with the saved name.
                        treeView.SelectedNode.Text = txtName.Text;

                        // Reloads from the stored row, which also clears m_bIsModified and
                        // disables the buttons.
                        RefreshConfiguration();
                    }
                    else
                    {
                        String msg = "Failed to apply setting.";
                        String caption = "Error";
                        MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    String msg = "Failed to apply setting. Can not get the information of database!";
                    String caption = "Error";
                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
                String caption = "Error";
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Only rejects an empty name; a name of spaces passes.
        /// </summary>
        private bool CheckInputName()
        {
            if (txtName.Text.Length == 0)
            {
                String msg = "Can't update DeviceParameters '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                String caption = "Error";
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        #region Control Event Handler

        /// <summary>
        /// Any user edit to the name, a number or a check box enables Apply and Reset; while the
        /// form fills itself, the call is ignored.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        private void numUD_ValueChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        private void chbx_CheckStateChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        #endregion

        /// <summary>
        /// Enter ('\r') acts as Apply, but only while Apply is enabled, so pressing Enter with
        /// nothing changed in edit mode does nothing.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') && btnApply.Enabled == true)
            {
                if (m_IsNew)
                    NewOne();
                else
                    ApplyDataSet();
            }
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void numUD_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void chbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        /// <summary>
        /// In new mode Reset abandons the entry: selection moves to the parent first, then the
        /// placeholder node is removed if it still sits in the tree. In edit mode Reset reloads the
        /// stored values.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew == true)
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();                    
            }
            else
                RefreshConfiguration();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (m_IsNew == true)
            {
                NewOne();               
            }
            else
            {
                ApplyDataSet();             
            }
        }

        /// <summary>
        /// Defaults for a new entry: every maximum is 0, which per the form's note means single
        /// read/write only.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;

            txtName.Text = "NewDeviceParameters";
            numUD_ReadCoil.Value = 0;
            numUD_ReadInput.Value = 0;
            numUD_ReadHoldingRegisters.Value = 0;
            numUD_ReadInputRegisters.Value = 0;
            numUD_WriteCoil.Value = 0;
            numUD_WriteHoldingRegisters.Value = 0;
            chbxWordSwap.Checked = false;
            chbxSwapBits.Checked = false;

            // The flag is cleared only after all values are set, so the events they raise are
            // ignored.
            m_bRefreshConfiguration = false;

            // The buttons are enabled even without edits, so a new entry can be saved with its
            // defaults; m_bIsModified stays false, so closing untouched does not prompt.
            btnApply.Enabled = true;
            btnReset.Enabled = true;

            m_bIsModified = false;
        }

        public void Focus_txtName()
        {
            txtName.Focus();
        }

        private void FormDeviceParameters_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ConfirmApply may save the entry, and a successful NewOne sets m_IsNew to false.
            if (m_IsNew)
                ConfirmApply();

            // m_IsNew is checked again because it may have changed; the node is removed only if
            // the entry is still unsaved (the prompt was declined, or the save failed).
            if (m_IsNew)
            {
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null)
                    m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Asks to save only when the user changed something, and Yes runs the same save path as
        /// Apply.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified)
            {
                String msg = "The data has been changed.\nDo you want to save the changes?";
                String caption = "Confirm";
                if (MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (m_IsNew == true)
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
        /// Inserts a new row from the controls and saves it, then turns the form into edit mode for
        /// that row; it returns false after showing a message for an empty or duplicate name, a
        /// failed save, or any exception.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!CheckInputName())
                    return false;

                // Unlike ApplyDataSet, this check covers all rows, whatever their ParentID.
                for (int i = 0; i < m_compMDB.dataSet.DeviceParameters.Rows.Count; i++)
                    if (txtName.Text == m_compMDB.dataSet.DeviceParameters[i].Name)
                    {
                        String msg = "Can't insert DeviceParameters '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. DeviceParameters with the name you specified already exists. Specify a different DeviceParameters name.";
                        String caption = "Error";
                        MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                
                DataSetTCP.IDSequencesDataTable idSequences = m_compMDB.dataSet.IDSequences;
                DataSetTCP.DeviceParametersDataTable dtab = m_compMDB.dataSet.DeviceParameters;
                DataSetTCP.DeviceParametersRow row = dtab.NewDeviceParametersRow();
                row.BeginEdit();
                row.Name = txtName.Text;
                row.ReadCoilStatus_MaxCoils = (int)numUD_ReadCoil.Value;
                row.ReadInputStatus_MaxInputs = (int)numUD_ReadInput.Value;
                row.ReadHoldingRegisters_MaxRegisters = (int)numUD_ReadHoldingRegisters.Value;
                row.ReadInputRegisters_MaxRegisters = (int)numUD_ReadInputRegisters.Value;
                row.ForceMultipleCoils_MaxCoils = (int)numUD_WriteCoil.Value;
                row.LoadMultipleRegisters_MaxRegisters = (int)numUD_WriteHoldingRegisters.Value;
                row.WordSwap = chbxWordSwap.Checked;
                row.SwapBits = chbxSwapBits.Checked;
                // Columns this form does not show get fixed zero/false values, so the new row has
                // every field set.
                row.Program_BufferSize = 0;
                row.ExtendedMemorySize = 0;
                row.Program484_Supported = false;
                row.Poll484_Supported = false;
                row.ProgramGeneral_Supported = false;
                row.PollGeneral_Supported = false;
                row.DiagnosticCode00 = false;
                row.DiagnosticCode01 = false;
                row.DiagnosticCode02 = false;
                row.DiagnosticCode03 = false;
                row.DiagnosticCode04 = false;
                row.DiagnosticCode05 = false;
                row.DiagnosticCode06 = false;
                row.DiagnosticCode07 = false;
                row.DiagnosticCode08 = false;
                row.DiagnosticCode09 = false;
                row.DiagnosticCode10 = false;
                row.DiagnosticCode11 = false;
                row.DiagnosticCode12 = false;
                row.DiagnosticCode13 = false;
                row.DiagnosticCode14 = false;
                row.DiagnosticCode15 = false;
                row.DiagnosticCode16 = false;
                row.DiagnosticCode17 = false;
                row.DiagnosticCode18 = false;
                row.DiagnosticCode19 = false;
                row.DiagnosticCode20 = false;

                // Takes the next ID from the "DeviceParameters" sequence row and advances it; if
                // that row holds 7, the new row gets ID 7 and the sequence becomes 8. A missing
                // sequence row ends in the exception handler below.
                DataSetTCP.IDSequencesRow idSequences_DeviceParameters = idSequences.FindBySeqName("DeviceParameters");
                row.ID = idSequences_DeviceParameters.ID;
                idSequences_DeviceParameters.ID += 1;

                // Every new entry gets ParentID 1.
                row.ParentID = 1;

                // The Sequence column is drawn from "$DeviceParameters" the same way.
                DataSetTCP.IDSequencesRow idSequences_SeqDeviceParameters = idSequences.FindBySeqName("$DeviceParameters");
                row.Sequence = idSequences_SeqDeviceParameters.ID;
                idSequences_SeqDeviceParameters.ID += 1;
                // The advanced sequences are saved before the row itself, so they stay advanced
                // even if saving the row fails below.
                m_compMDB.UpdateData_IDSequences();

                row.EndEdit();
                dtab.AddDeviceParametersRow(row);
                if (m_compMDB.UpdateData_DeviceParameters())
                {
                    IsModifiedState(false);
                    // From here on Apply edits this row: the node's Tag holds the new ID, the node
                    // gets the device-parameter icon and a regular font, and m_IsNew is cleared.
                    m_ID = row.ID;

                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new System.Drawing.Font(treeView.Font, FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)TreeNodeImageIndex.deviceParam;
                    m_inTreeNode.SelectedImageIndex = (int)TreeNodeImageIndex.deviceParam;
                    m_inTreeNode.Tag = m_ID;
                    m_IsNew = false;

                    // Reloads from the saved row and leaves the buttons disabled.
                    RefreshConfiguration();
                }
                else
                {
                    String msg = "Failed to add new device parameter.";
                    String caption = "Error";
                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
                String caption = "Exception";
                MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
