/*
 * Edits one simulation-signal record of the shared DataSetTCP, either loading an existing row by
 * ID or creating a new row behind a placeholder tree node. On load, InitialConfiguration fills
 * defaults for a new record and RefreshConfiguration fills values for an existing one. Both fill
 * the controls while m_bRefreshConfiguration suppresses the change tracking that the text and
 * radio handlers otherwise trigger. Apply, Enter or the close prompt go to NewOne for a new record
 * and to ApplyDataSet for an existing one; each validates with CheckInputName, writes the row and
 * saves through CompMDB. A successful NewOne turns the placeholder node into a real one and
 * switches the form to edit mode; otherwise Reset or closing removes the placeholder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    /// <summary>
    /// Works on the caller's CompMDB, tree view and status label, which it receives in the
    /// constructor and writes to directly.
    /// </summary>
    public class FormSimulations : Form
    {
        /// <summary>
        /// Primary key of the edited SimulationSignals row; it is -1 until NewOne stores a new row
        /// and copies the assigned ID here.
        /// </summary>
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        /// <summary>
        /// Data access object holding dataSet and the save methods; every read and write of signal
        /// rows and ID-sequence rows goes through it.
        /// </summary>
        private CompMDB m_compMDB;
        /// <summary>
        /// While true, IsModifiedState ignores its calls, so controls can be filled from code
        /// without enabling Apply and Reset or marking the form dirty.
        /// </summary>
        private bool m_bRefreshConfiguration;
        /// <summary>
        /// True while the form represents a row not yet in the table; it decides whether Apply,
        /// Enter, Reset and closing create, update or discard.
        /// </summary>
        private bool m_IsNew;
        /// <summary>
        /// Tree node selected when the form was built; for a new record it is the placeholder that
        /// NewOne renames, or that Reset and closing remove.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Set to true by any user edit through IsModifiedState and cleared only by
        /// RefreshConfiguration and InitialConfiguration; ConfirmApply prompts only when it is
        /// true.
        /// </summary>
        private bool m_bIsModified;

        #region public override or UserInitialConfig function
        /// <summary>
        /// Opens an existing record: i_ID must match exactly one SimulationSignals row, otherwise
        /// RefreshConfiguration reports the failure in the status label. The selected tree node is
        /// read here, so the caller must select it before constructing the form.
        /// </summary>
        public FormSimulations(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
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
        /// Opens a blank record with ID -1; the node selected at this moment becomes the
        /// placeholder that a successful NewOne converts and that is otherwise removed.
        /// </summary>
        public FormSimulations(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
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

        /// <summary>
        /// Fills the controls with defaults for a new record or from the database for an existing
        /// one. Any exception is shown in a message box instead of aborting the load.
        /// </summary>
        private void FormSimulations_Load(object sender, EventArgs e)
        {
            try
            {
                if (m_IsNew == true)
                {
                    // new one
                    InitialConfiguration();
                }
                else
                {
                    RefreshConfiguration();
                }
            }
            catch (Exception exp)
            {
                string StrMessage = exp.Message;
                string StrTitle = "Exception";
                MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Reloads all controls from the row whose ID equals m_ID, leaving the form unmodified with
        /// Apply and Reset disabled. Setting text and radio buttons fires their change handlers;
        /// the flag raised first stops those handlers from marking the form dirty, so it may be
        /// cleared only at the end.
        /// </summary>
        private void RefreshConfiguration()
        {
            m_bIsModified = false;
            m_bRefreshConfiguration = true;

            DataRow[] dataRowsSelect;
            DataSetTCP.SimulationSignalsRow dataRowSimulationSignals;

            // The filter compares ID with a quoted string, so m_ID 5 gives ID = '5'. Zero or
            // several matches leave the controls as they were and only report in the status label.
            dataRowsSelect = m_compMDB.dataSet.SimulationSignals.Select("ID = '" + m_ID.ToString() + "'");
            if (dataRowsSelect.Length == 1)
            {
                dataRowSimulationSignals = (DataSetTCP.SimulationSignalsRow)dataRowsSelect[0];

                txtName.Text = dataRowSimulationSignals.Name;

                // Stored Type codes map to radio buttons as 0 Read Count, 1 Write Count, 2 Random,
                // 3 Ramp, 4 Sine, 5 Square, 6 Triangle and 7 Step; ApplyDataSet and NewOne use the
                // same table in reverse. An unknown code such as 9 shows as Read Count, so saving
                // the row writes 0.
                if (dataRowSimulationSignals.Type == 0)
                {
                    radioReadCount.Checked = true;
                }
                else if (dataRowSimulationSignals.Type == 1)
                {
                    radioWriteCount.Checked = true;
                }
                else if (dataRowSimulationSignals.Type == 2)
                {
                    radioRandom.Checked = true;
                }
                else if (dataRowSimulationSignals.Type == 3)
                {
                    radioRamp.Checked = true;
                }
                else if (dataRowSimulationSignals.Type == 4)
                {
                    radioSine.Checked = true;
                }
                else if (dataRowSimulationSignals.Type == 5)
                {
                    radioSquare.Checked = true;
                }
                else if (dataRowSimulationSignals.Type == 6)
                {
                    radioTriangle.Checked = true;
                }
                else if (dataRowSimulationSignals.Type == 7)
                {
                    radioStep.Checked = true;
                }
                else
                {
                    radioReadCount.Checked = true;
                }

                txtPosition.Text = dataRowSimulationSignals.Position.ToString();
                txtAmplitude.Text = dataRowSimulationSignals.Amplitude.ToString();
                txtPeriod.Text = dataRowSimulationSignals.Period.ToString();
                txtPhase.Text = dataRowSimulationSignals.Phase.ToString();
                txtRatio.Text = dataRowSimulationSignals.Ratio.ToString();
                txtStep.Text = dataRowSimulationSignals.NumSteps.ToString();
            }
            else
            {
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }

            // The flag is cleared before IsModifiedState is called, so the call is not ignored and
            // really disables Apply and Reset.
            m_bRefreshConfiguration = false;
            IsModifiedState(false);

        }

        /// <summary>
        /// Lets the owner switch this open form to another existing record without recreating it.
        /// m_IsNew is not touched, so a form still in new mode keeps creating rows on Apply.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }

        #endregion

        #region IsModifiedState & TextBox_TextChanged & ApplyDataSet interface handling
        /// <summary>
        /// Enables or disables Apply and Reset together and sets m_bIsModified to true on a
        /// modification. Passing false never clears m_bIsModified. Every call is ignored while a
        /// refresh is filling the controls.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (m_bRefreshConfiguration == false)
            {
                btnApply.Enabled = i_bModified;
                btnReset.Enabled = i_bModified;
                if (i_bModified == true)
                {
                    m_bIsModified = i_bModified;
                }
            }
        }

        /// <summary>
        /// Writes the controls into the existing row with ID m_ID and saves it. The steps run in
        /// this order: check for empty fields, parse all numbers, find the row, reject a name
        /// already used by a sibling, edit the row, then save. On any failure it shows a message
        /// and returns false. On success it resets the modified state, renames the selected tree
        /// node and reloads the controls from the saved row.
        /// </summary>
        private bool ApplyDataSet()
        {
            string StrMessage;
            string StrTitle;
            double dPosition;
            double dAmplitude;
            double dPeriod;
            double dPhase;
            double dRatio;
            int iStep;
            DataRow[] dataRowsSelect;
            DataSetTCP.SimulationSignalsRow dataRowSimulationSignals;

            try
            {
                // Empty fields are rejected before parsing. Non-numeric text passes
                // CheckInputName, fails in Convert below and lands in the catch block, which shows
                // the exception message.
                if (!CheckInputName())
                {
                    return false;
                }

                dPosition = Convert.ToDouble(txtPosition.Text);
                dAmplitude = Convert.ToDouble(txtAmplitude.Text);
                dPeriod = Convert.ToDouble(txtPeriod.Text);
                dPhase = Convert.ToDouble(txtPhase.Text);
                dRatio = Convert.ToDouble(txtRatio.Text);
                // Every box is parsed even when it is disabled for the chosen type, so a disabled
                // box still holding invalid text blocks saving.
                iStep = Convert.ToInt32(txtStep.Text);

                dataRowsSelect = m_compMDB.dataSet.SimulationSignals.Select("ID = '" + m_ID.ToString() + "'");
                if (dataRowsSelect.Length == 1)
                {
                    dataRowSimulationSignals = (DataSetTCP.SimulationSignalsRow)dataRowsSelect[0];

                    // Name uniqueness is limited to rows with the same ParentID and skips the row
                    // being edited, so keeping a row's current name is allowed.
                    for (int i = 0; i < m_compMDB.dataSet.SimulationSignals.Rows.Count; i++)
                    {
                        if (m_compMDB.dataSet.SimulationSignals[i].ID == m_ID)
                        {
                            continue;
                        }
                        if (m_compMDB.dataSet.SimulationSignals[i].ParentID != dataRowSimulationSignals.ParentID)
                        {
                            continue;
                        }
                        if (txtName.Text == m_compMDB.dataSet.SimulationSignals[i].Name)
                        {
                            // The message path is built from the selected node's parent, so the
                            // selected node must have a parent when this branch runs.
                            StrMessage = "Can't update SimulationSignal '\\\\" +
                                      treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text +
                                      "'. SimulationSignal with the name you specified already exists. Specify a different " +
                                      "SimulationSignal name.";
                            StrTitle = "Error";
                            MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }
                    }

                    // BeginEdit and EndEdit apply all the column changes as a single edit of the
                    // row.
                    dataRowSimulationSignals.BeginEdit();

                    dataRowSimulationSignals.Name = txtName.Text;
                    // Reverses the Type mapping in RefreshConfiguration; with no radio button
                    // checked the type falls back to 0.
                    if (radioReadCount.Checked == true)
                    {
                        dataRowSimulationSignals.Type = 0;
                    }
                    else if (radioWriteCount.Checked == true)
                    {
                        dataRowSimulationSignals.Type = 1;
                    }
                    else if (radioRandom.Checked == true)
                    {
                        dataRowSimulationSignals.Type = 2;
                    }
                    else if (radioRamp.Checked == true)
                    {
                        dataRowSimulationSignals.Type = 3;
                    }
                    else if (radioSine.Checked == true)
                    {
                        dataRowSimulationSignals.Type = 4;
                    }
                    else if (radioSquare.Checked == true)
                    {
                        dataRowSimulationSignals.Type = 5;
                    }
                    else if (radioTriangle.Checked == true)
                    {
                        dataRowSimulationSignals.Type = 6;
                    }
                    else if (radioStep.Checked == true)
                    {
                        dataRowSimulationSignals.Type = 7;
                    }
                    else
                    {
                        dataRowSimulationSignals.Type = 0;
                    }
                    dataRowSimulationSignals.Position = dPosition;
                    dataRowSimulationSignals.Amplitude = dAmplitude;
                    dataRowSimulationSignals.Period = dPeriod;
                    dataRowSimulationSignals.Phase = dPhase;
                    dataRowSimulationSignals.Ratio = dRatio;
                    dataRowSimulationSignals.NumSteps = iStep;

                    dataRowSimulationSignals.EndEdit();

                    // The "$SimulationSignals" counter is advanced and saved only after the signal
                    // row itself has been stored.
                    if (m_compMDB.UpdateData_SimulatoinSignals())
                    {
                        m_compMDB.AddSequenceNum("$SimulationSignals");
                        m_compMDB.UpdateData_IDSequences();

                        IsModifiedState(false);
                        // Renames the currently selected node, not m_inTreeNode, so the edited
                        // record's node must still be selected when Apply runs.
                        treeView.SelectedNode.Text = txtName.Text;
                        // Reloading from the stored row replaces the typed text with its formatted
                        // value, for example 1.50 becomes 1.5, and disables Apply and Reset again.
                        RefreshConfiguration();
                    }
                    else
                    {
                        StrMessage = "Failed to apply setting.";
                        StrTitle = "Error";
                        MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                else
                {
                    StrMessage = "Failed to apply setting. Can not get the information of database!";
                    StrTitle = "Error";
                    MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                return true;
            }
            catch (Exception exp)
            {
                StrMessage = exp.Message;
                StrTitle = "Error";
                MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /// <summary>
        /// Checks presence only: the name and all six parameter boxes must be non-empty, tested in
        /// that order, with one message box for the first failure. It does not check that the text
        /// is numeric, so 12a passes here and fails later in Convert.
        /// </summary>
        private bool CheckInputName()
        {
            if (txtName.Text.Length == 0)
            {
                // Like the duplicate-name message in ApplyDataSet, this needs the selected node to
                // have a parent.
                string StrMessage = "Can't update Simulation Signals '\\\\" +
                                     treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string StrTitle = "Error";
                MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (txtPosition.Text.Length == 0 ||
                txtAmplitude.Text.Length == 0 ||
                txtPeriod.Text.Length == 0 ||
                txtPhase.Text.Length == 0 ||
                txtRatio.Text.Length == 0)
            {
                string StrMessage = "Please enter a double value.";
                string StrTitle = "Error";
                MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (txtStep.Text.Length == 0)
            {
                string StrMessage = "Please enter an integer.";
                string StrTitle = "Error";
                MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
        #endregion

        #region TextBox & RadioButton Event handling

        /// <summary>
        /// Shared TextChanged handler for the name box and all parameter boxes; any edit enables
        /// Apply and Reset unless a refresh is in progress.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }

        /// <summary>
        /// Each type handler enables only the parameter boxes its type uses. Read Count and Write
        /// Count use none, and Random uses Position and Amplitude. Ramp and Sine add Period and
        /// Phase, Square and Triangle also add Ratio, and Step adds the step count instead of
        /// Ratio. The handlers do not read Checked, so they also run when their button is
        /// unchecked.
        /// </summary>
        private void radioReadCount_CheckedChanged(object sender, EventArgs e)
        {
            txtPosition.Enabled = false;
            txtAmplitude.Enabled = false;
            txtPeriod.Enabled = false;
            txtPhase.Enabled = false;
            txtRatio.Enabled = false;
            txtStep.Enabled = false;

            IsModifiedState(true);
        }

        private void radioWriteCount_CheckedChanged(object sender, EventArgs e)
        {
            txtPosition.Enabled = false;
            txtAmplitude.Enabled = false;
            txtPeriod.Enabled = false;
            txtPhase.Enabled = false;
            txtRatio.Enabled = false;
            txtStep.Enabled = false;

            IsModifiedState(true);

        }

        private void radioRandom_CheckedChanged(object sender, EventArgs e)
        {
            txtPosition.Enabled = true;
            txtAmplitude.Enabled = true;
            txtPeriod.Enabled = false;
            txtPhase.Enabled = false;
            txtRatio.Enabled = false;
            txtStep.Enabled = false;

            IsModifiedState(true);
        }

        private void radioRamp_CheckedChanged(object sender, EventArgs e)
        {
            txtPosition.Enabled = true;
            txtAmplitude.Enabled = true;
            txtPeriod.Enabled = true;
            txtPhase.Enabled = true;
            txtRatio.Enabled = false;
            txtStep.Enabled = false;

            IsModifiedState(true);
        }

        private void radioSine_CheckedChanged(object sender, EventArgs e)
        {
            txtPosition.Enabled = true;
            txtAmplitude.Enabled = true;
            txtPeriod.Enabled = true;
            txtPhase.Enabled = true;
            txtRatio.Enabled = false;
            txtStep.Enabled = false;

            IsModifiedState(true);
        }

        private void radioSquare_CheckedChanged(object sender, EventArgs e)
        {
            txtPosition.Enabled = true;
            txtAmplitude.Enabled = true;
            txtPeriod.Enabled = true;
            txtPhase.Enabled = true;
            txtRatio.Enabled = true;
            txtStep.Enabled = false;

            IsModifiedState(true);
        }

        private void radioTriangle_CheckedChanged(object sender, EventArgs e)
        {
            txtPosition.Enabled = true;
            txtAmplitude.Enabled = true;
            txtPeriod.Enabled = true;
            txtPhase.Enabled = true;
            txtRatio.Enabled = true;
            txtStep.Enabled = false;

            IsModifiedState(true);
        }

        private void radioStep_CheckedChanged(object sender, EventArgs e)
        {
            txtPosition.Enabled = true;
            txtAmplitude.Enabled = true;
            txtPeriod.Enabled = true;
            txtPhase.Enabled = true;
            txtRatio.Enabled = false;
            txtStep.Enabled = true;

            IsModifiedState(true);
        }

        /// <summary>
        /// Enter (KeyChar '\r') saves the same way as the Apply button, but only while Apply is
        /// enabled, so pressing Enter on an unchanged existing record does nothing.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') && (btnApply.Enabled == true))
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

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void radio_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        /// <summary>
        /// For a new record, Reset discards the placeholder: the selection moves to its parent
        /// first, then the node is removed if it has a parent. For an existing record, Reset
        /// reloads the stored values and drops unsaved edits.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew == true)
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                if (m_inTreeNode.Parent != null)
                {
                    m_inTreeNode.Remove();
                }
            }
            else
            {
                RefreshConfiguration();
            }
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
        /// Fills default values for a new record; checking Sine also runs its handler, which
        /// enables Position, Amplitude, Period and Phase. Change tracking is suppressed while
        /// filling. Apply and Reset are then enabled directly, so the defaults can be saved without
        /// any edit. m_bIsModified stays false, so closing without edits asks nothing.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;

            txtName.Text = "NewSignal";
            radioSine.Checked = true;
            txtPosition.Text = "0";
            txtAmplitude.Text = "1";
            txtPeriod.Text = "1000";
            txtPhase.Text = "0";
            txtRatio.Text = "0.333333333333333";
            txtStep.Text = "3";

            m_bRefreshConfiguration = false;
            btnApply.Enabled = true;
            btnReset.Enabled = true;
            m_bIsModified = false;
        }
        #endregion

        /// <summary>
        /// Public hook that moves keyboard focus to the name box.
        /// </summary>
        public void Focus_txtName()
        {
            txtName.Focus();
        }

        /// <summary>
        /// On close, a record that is still new may first be saved through ConfirmApply. If that
        /// save succeeds, NewOne clears m_IsNew, so the second check skips the removal and the node
        /// stays; otherwise the placeholder node is removed. Unsaved edits to an existing record
        /// get no prompt here.
        /// </summary>
        private void FormSimulations_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_IsNew == true)
            {
                ConfirmApply();
            }

            if (m_IsNew == true)
            {
                // BeginUpdate and EndUpdate stop the tree from redrawing during the removal.
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null)
                {
                    m_inTreeNode.Remove();
                }
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Asks Yes/No only when the user changed something, and on Yes runs the same
        /// create-or-update path as Apply. The result is ignored, so a failed save leaves only the
        /// message shown by NewOne or ApplyDataSet.
        /// </summary>
        private void ConfirmApply()
        {
            string strMessage;
            string strTitle;

            if (m_bIsModified == true)
            {
                strMessage = "The data has been changed.\n" + "Do you want to save the changes?";
                strTitle = "Confirm";
                if (DialogResult.Yes == MessageBox.Show(strMessage, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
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
        /// Creates a new SimulationSignals row from the controls and saves it. The steps are: check
        /// for empty fields, reject a name used anywhere in the table, parse the numbers, fill a
        /// detached row, take its ID and Sequence from the ID counters, then attach and save. On
        /// success the placeholder node becomes the record's node and the form switches to edit
        /// mode for that ID.
        /// </summary>
        private bool NewOne()
        {
            string strMessage;
            string strTitle;
            double dPosition;
            double dAmplitude;
            double dPeriod;
            double dPhase;
            double dRatio;
            int iStep;
            DataSetTCP.IDSequencesDataTable sequencesDataTable;
            DataSetTCP.IDSequencesRow sequencesDataRow, sequencesDataRowExtra;
            DataSetTCP.SimulationSignalsDataTable simulationSignalsDataTable;
            DataSetTCP.SimulationSignalsRow simulationSignalsDataRow;

            try
            {
                if (!CheckInputName())
                {
                    return false;
                }

                // Unlike ApplyDataSet, this compares the name against every row regardless of
                // ParentID.
                for (int i = 0; i < m_compMDB.dataSet.SimulationSignals.Rows.Count; i++)
                {
                    if (txtName.Text == m_compMDB.dataSet.SimulationSignals[i].Name)
                    {
                        strMessage = "Can't insert SimulationSignal '\\\\" +
                                  treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text +
                                  "'. SimulationSignal with the name you specified already exists. Specify a different " +
                                  "SimulationSignal name.";
                        strTitle = "Error";
                        MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }

                dPosition = Convert.ToDouble(txtPosition.Text);
                dAmplitude = Convert.ToDouble(txtAmplitude.Text);
                dPeriod = Convert.ToDouble(txtPeriod.Text);
                dPhase = Convert.ToDouble(txtPhase.Text);
                dRatio = Convert.ToDouble(txtRatio.Text);
                iStep = Convert.ToInt32(txtStep.Text);

                sequencesDataTable = m_compMDB.dataSet.IDSequences;

                simulationSignalsDataTable = m_compMDB.dataSet.SimulationSignals;
                // The row stays detached until AddSimulationSignalsRow, so any failure before that
                // point leaves the table without it.
                simulationSignalsDataRow = simulationSignalsDataTable.NewSimulationSignalsRow();

                simulationSignalsDataRow.BeginEdit();

                simulationSignalsDataRow.Name = txtName.Text;
                if (radioReadCount.Checked == true)
                {
                    simulationSignalsDataRow.Type = 0;
                }
                else if (radioWriteCount.Checked == true)
                {
                    simulationSignalsDataRow.Type = 1;
                }
                else if (radioRandom.Checked == true)
                {
                    simulationSignalsDataRow.Type = 2;
                }
                else if (radioRamp.Checked == true)
                {
                    simulationSignalsDataRow.Type = 3;
                }
                else if (radioSine.Checked == true)
                {
                    simulationSignalsDataRow.Type = 4;
                }
                else if (radioSquare.Checked == true)
                {
                    simulationSignalsDataRow.Type = 5;
                }
                else if (radioTriangle.Checked == true)
                {
                    simulationSignalsDataRow.Type = 6;
                }
                else if (radioStep.Checked == true)
                {
                    simulationSignalsDataRow.Type = 7;
                }
                else
                {
                    simulationSignalsDataRow.Type = 0;
                }
                simulationSignalsDataRow.Position = dPosition;
                simulationSignalsDataRow.Amplitude = dAmplitude;
                simulationSignalsDataRow.Period = dPeriod;
                simulationSignalsDataRow.Phase = dPhase;
                simulationSignalsDataRow.Ratio = dRatio;
                simulationSignalsDataRow.NumSteps = iStep;

                // Both counters hand out their current value and then advance. If the
                // SimulationSignals counter holds 12, the new row gets ID 12 and the counter
                // becomes 13; $SimulationSignals supplies Sequence the same way. If FindBySeqName
                // finds no row, the property access throws and the catch block reports it.
                sequencesDataRow = sequencesDataTable.FindBySeqName("SimulationSignals");
                simulationSignalsDataRow.ID = sequencesDataRow.ID;
                sequencesDataRow.ID = sequencesDataRow.ID + 1;
                // Every new signal is attached to ParentID 1.
                simulationSignalsDataRow.ParentID = 1;
                sequencesDataRowExtra = sequencesDataTable.FindBySeqName("$SimulationSignals");
                simulationSignalsDataRow.Sequence = sequencesDataRowExtra.ID;
                sequencesDataRowExtra.ID = sequencesDataRowExtra.ID + 1;
                // The advanced counters are saved here, before the signal row is added and saved,
                // so they stay advanced even if the signal save below fails.
                m_compMDB.UpdateData_IDSequences();

                simulationSignalsDataRow.EndEdit();

                simulationSignalsDataTable.AddSimulationSignalsRow(simulationSignalsDataRow);

                if (m_compMDB.UpdateData_SimulatoinSignals())
                {
                    IsModifiedState(false);
                    // Copies the assigned ID back and converts the placeholder node: its name, a
                    // regular font, the simulation icon, and a Tag holding the ID. Clearing
                    // m_IsNew sends later Apply presses to the edit path and keeps the node when
                    // the form closes.
                    m_ID = simulationSignalsDataRow.ID;
                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new Font(treeView.Font, FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)TreeNodeImageIndex.simulation;
                    m_inTreeNode.SelectedImageIndex = (int)TreeNodeImageIndex.simulation;
                    m_inTreeNode.Tag = m_ID;
                    m_IsNew = false;
                    RefreshConfiguration();
                }
                else
                {
                    strMessage = "Failed to add new simulation signal.";
                    strTitle = "Error";
                    MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                return true;
            }
            catch (Exception exp)
            {
                string StrMessage = exp.Message;
                string StrTitle = "Exception";
                MessageBox.Show(StrMessage, StrTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These two buttons are enabled and disabled together, only through IsModifiedState or
        /// InitialConfiguration.
        /// </summary>
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// The designer limits the name to 50 characters.
        /// </summary>
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.GroupBox gbxType;
        /// <summary>
        /// All eight type buttons sit in gbxType, which makes them mutually exclusive. They share
        /// radio_KeyPress, so pressing Enter on any of them applies.
        /// </summary>
        private System.Windows.Forms.RadioButton radioStep;
        private System.Windows.Forms.RadioButton radioTriangle;
        private System.Windows.Forms.RadioButton radioSquare;
        private System.Windows.Forms.RadioButton radioSine;
        private System.Windows.Forms.RadioButton radioRamp;
        private System.Windows.Forms.RadioButton radioRandom;
        private System.Windows.Forms.RadioButton radioWriteCount;
        private System.Windows.Forms.RadioButton radioReadCount;
        private System.Windows.Forms.GroupBox gbxParameters;
        /// <summary>
        /// Each parameter box is wired to txt_TextChanged and txt_KeyPress in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TextBox txtStep;
        private System.Windows.Forms.TextBox txtRatio;
        private System.Windows.Forms.TextBox txtPhase;
        private System.Windows.Forms.TextBox txtPeriod;
        private System.Windows.Forms.TextBox txtAmplitude;
        private System.Windows.Forms.TextBox txtPosition;
        private System.Windows.Forms.Label labStep;
        private System.Windows.Forms.Label labRatio;
        private System.Windows.Forms.Label labPhase;
        private System.Windows.Forms.Label labPeriod;
        private System.Windows.Forms.Label labAmplitude;
        private System.Windows.Forms.Label labPosition;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components only when called from Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSimulations));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.gbxType = new System.Windows.Forms.GroupBox();
            this.radioStep = new System.Windows.Forms.RadioButton();
            this.radioTriangle = new System.Windows.Forms.RadioButton();
            this.radioSquare = new System.Windows.Forms.RadioButton();
            this.radioSine = new System.Windows.Forms.RadioButton();
            this.radioRamp = new System.Windows.Forms.RadioButton();
            this.radioRandom = new System.Windows.Forms.RadioButton();
            this.radioWriteCount = new System.Windows.Forms.RadioButton();
            this.radioReadCount = new System.Windows.Forms.RadioButton();
            this.gbxParameters = new System.Windows.Forms.GroupBox();
            this.txtStep = new System.Windows.Forms.TextBox();
            this.txtRatio = new System.Windows.Forms.TextBox();
            this.txtPhase = new System.Windows.Forms.TextBox();
            this.txtPeriod = new System.Windows.Forms.TextBox();
            this.txtAmplitude = new System.Windows.Forms.TextBox();
            this.txtPosition = new System.Windows.Forms.TextBox();
            this.labStep = new System.Windows.Forms.Label();
            this.labRatio = new System.Windows.Forms.Label();
            this.labPhase = new System.Windows.Forms.Label();
            this.labPeriod = new System.Windows.Forms.Label();
            this.labAmplitude = new System.Windows.Forms.Label();
            this.labPosition = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbxType.SuspendLayout();
            this.gbxParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(56, 21);
            label1.Name = "labName";
            label1.Size = new System.Drawing.Size(35, 12);
            label1.TabIndex = 46;
            label1.Text = "Name:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 49;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 50;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 42);
            this.pictureBox1.TabIndex = 48;
            this.pictureBox1.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 47;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // gbxType
            // 
            this.gbxType.Controls.Add(this.radioStep);
            this.gbxType.Controls.Add(this.radioTriangle);
            this.gbxType.Controls.Add(this.radioSquare);
            this.gbxType.Controls.Add(this.radioSine);
            this.gbxType.Controls.Add(this.radioRamp);
            this.gbxType.Controls.Add(this.radioRandom);
            this.gbxType.Controls.Add(this.radioWriteCount);
            this.gbxType.Controls.Add(this.radioReadCount);
            this.gbxType.Location = new System.Drawing.Point(15, 60);
            this.gbxType.Name = "gbxType";
            this.gbxType.Size = new System.Drawing.Size(96, 220);
            this.gbxType.TabIndex = 51;
            this.gbxType.TabStop = false;
            this.gbxType.Text = "Type";
            // 
            // radioStep
            // 
            this.radioStep.AutoSize = true;
            this.radioStep.Location = new System.Drawing.Point(11, 180);
            this.radioStep.Name = "radioStep";
            this.radioStep.Size = new System.Drawing.Size(43, 16);
            this.radioStep.TabIndex = 0;
            this.radioStep.Text = "Step";
            this.radioStep.UseVisualStyleBackColor = true;
            this.radioStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioStep.CheckedChanged += new System.EventHandler(this.radioStep_CheckedChanged);
            // 
            // radioTriangle
            // 
            this.radioTriangle.AutoSize = true;
            this.radioTriangle.Location = new System.Drawing.Point(11, 158);
            this.radioTriangle.Name = "radioTriangle";
            this.radioTriangle.Size = new System.Drawing.Size(62, 16);
            this.radioTriangle.TabIndex = 0;
            this.radioTriangle.Text = "Triangle";
            this.radioTriangle.UseVisualStyleBackColor = true;
            this.radioTriangle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioTriangle.CheckedChanged += new System.EventHandler(this.radioTriangle_CheckedChanged);
            // 
            // radioSquare
            // 
            this.radioSquare.AutoSize = true;
            this.radioSquare.Location = new System.Drawing.Point(11, 136);
            this.radioSquare.Name = "radioSquare";
            this.radioSquare.Size = new System.Drawing.Size(55, 16);
            this.radioSquare.TabIndex = 0;
            this.radioSquare.Text = "Square";
            this.radioSquare.UseVisualStyleBackColor = true;
            this.radioSquare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioSquare.CheckedChanged += new System.EventHandler(this.radioSquare_CheckedChanged);
            // 
            // radioSine
            // 
            this.radioSine.AutoSize = true;
            this.radioSine.Location = new System.Drawing.Point(11, 114);
            this.radioSine.Name = "radioSine";
            this.radioSine.Size = new System.Drawing.Size(43, 16);
            this.radioSine.TabIndex = 0;
            this.radioSine.Text = "Sine";
            this.radioSine.UseVisualStyleBackColor = true;
            this.radioSine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioSine.CheckedChanged += new System.EventHandler(this.radioSine_CheckedChanged);
            // 
            // radioRamp
            // 
            this.radioRamp.AutoSize = true;
            this.radioRamp.Location = new System.Drawing.Point(11, 92);
            this.radioRamp.Name = "radioRamp";
            this.radioRamp.Size = new System.Drawing.Size(51, 16);
            this.radioRamp.TabIndex = 0;
            this.radioRamp.Text = "Ramp";
            this.radioRamp.UseVisualStyleBackColor = true;
            this.radioRamp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioRamp.CheckedChanged += new System.EventHandler(this.radioRamp_CheckedChanged);
            // 
            // radioRandom
            // 
            this.radioRandom.AutoSize = true;
            this.radioRandom.Location = new System.Drawing.Point(11, 70);
            this.radioRandom.Name = "radioRandom";
            this.radioRandom.Size = new System.Drawing.Size(63, 16);
            this.radioRandom.TabIndex = 0;
            this.radioRandom.Text = "Random";
            this.radioRandom.UseVisualStyleBackColor = true;
            this.radioRandom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioRandom.CheckedChanged += new System.EventHandler(this.radioRandom_CheckedChanged);
            // 
            // radioWriteCount
            // 
            this.radioWriteCount.AutoSize = true;
            this.radioWriteCount.Location = new System.Drawing.Point(11, 48);
            this.radioWriteCount.Name = "radioWriteCount";
            this.radioWriteCount.Size = new System.Drawing.Size(81, 16);
            this.radioWriteCount.TabIndex = 0;
            this.radioWriteCount.Text = "Write Count";
            this.radioWriteCount.UseVisualStyleBackColor = true;
            this.radioWriteCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioWriteCount.CheckedChanged += new System.EventHandler(this.radioWriteCount_CheckedChanged);
            // 
            // radioReadCount
            // 
            this.radioReadCount.AutoSize = true;
            this.radioReadCount.Location = new System.Drawing.Point(11, 26);
            this.radioReadCount.Name = "radioReadCount";
            this.radioReadCount.Size = new System.Drawing.Size(79, 16);
            this.radioReadCount.TabIndex = 0;
            this.radioReadCount.Text = "Read Count";
            this.radioReadCount.UseVisualStyleBackColor = true;
            this.radioReadCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioReadCount.CheckedChanged += new System.EventHandler(this.radioReadCount_CheckedChanged);
            // 
            // gbxParameters
            // 
            this.gbxParameters.Controls.Add(this.txtStep);
            this.gbxParameters.Controls.Add(this.txtRatio);
            this.gbxParameters.Controls.Add(this.txtPhase);
            this.gbxParameters.Controls.Add(this.txtPeriod);
            this.gbxParameters.Controls.Add(this.txtAmplitude);
            this.gbxParameters.Controls.Add(this.txtPosition);
            this.gbxParameters.Controls.Add(this.labStep);
            this.gbxParameters.Controls.Add(this.labRatio);
            this.gbxParameters.Controls.Add(this.labPhase);
            this.gbxParameters.Controls.Add(this.labPeriod);
            this.gbxParameters.Controls.Add(this.labAmplitude);
            this.gbxParameters.Controls.Add(this.labPosition);
            this.gbxParameters.Location = new System.Drawing.Point(117, 60);
            this.gbxParameters.Name = "gbxParameters";
            this.gbxParameters.Size = new System.Drawing.Size(293, 220);
            this.gbxParameters.TabIndex = 51;
            this.gbxParameters.TabStop = false;
            this.gbxParameters.Text = "Parameters";
            // 
            // txtStep
            // 
            this.txtStep.Location = new System.Drawing.Point(86, 178);
            this.txtStep.Name = "txtStep";
            this.txtStep.Size = new System.Drawing.Size(171, 22);
            this.txtStep.TabIndex = 1;
            this.txtStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtStep.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtRatio
            // 
            this.txtRatio.Location = new System.Drawing.Point(87, 147);
            this.txtRatio.Name = "txtRatio";
            this.txtRatio.Size = new System.Drawing.Size(171, 22);
            this.txtRatio.TabIndex = 1;
            this.txtRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtRatio.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPhase
            // 
            this.txtPhase.Location = new System.Drawing.Point(87, 116);
            this.txtPhase.Name = "txtPhase";
            this.txtPhase.Size = new System.Drawing.Size(171, 22);
            this.txtPhase.TabIndex = 1;
            this.txtPhase.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtPhase.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPeriod
            // 
            this.txtPeriod.Location = new System.Drawing.Point(87, 85);
            this.txtPeriod.Name = "txtPeriod";
            this.txtPeriod.Size = new System.Drawing.Size(171, 22);
            this.txtPeriod.TabIndex = 1;
            this.txtPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtPeriod.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtAmplitude
            // 
            this.txtAmplitude.Location = new System.Drawing.Point(86, 54);
            this.txtAmplitude.Name = "txtAmplitude";
            this.txtAmplitude.Size = new System.Drawing.Size(171, 22);
            this.txtAmplitude.TabIndex = 1;
            this.txtAmplitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtAmplitude.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtPosition
            // 
            this.txtPosition.Location = new System.Drawing.Point(86, 23);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(171, 22);
            this.txtPosition.TabIndex = 1;
            this.txtPosition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtPosition.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labStep
            // 
            this.labStep.AutoSize = true;
            this.labStep.Location = new System.Drawing.Point(15, 180);
            this.labStep.Name = "labStep";
            this.labStep.Size = new System.Drawing.Size(48, 12);
            this.labStep.TabIndex = 0;
            this.labStep.Text = "# of step:";
            // 
            // labRatio
            // 
            this.labRatio.AutoSize = true;
            this.labRatio.Location = new System.Drawing.Point(16, 149);
            this.labRatio.Name = "labRatio";
            this.labRatio.Size = new System.Drawing.Size(33, 12);
            this.labRatio.TabIndex = 0;
            this.labRatio.Text = "Ratio:";
            // 
            // labPhase
            // 
            this.labPhase.AutoSize = true;
            this.labPhase.Location = new System.Drawing.Point(16, 118);
            this.labPhase.Name = "labPhase";
            this.labPhase.Size = new System.Drawing.Size(62, 12);
            this.labPhase.TabIndex = 0;
            this.labPhase.Text = "Phase (deg):";
            // 
            // labPeriod
            // 
            this.labPeriod.AutoSize = true;
            this.labPeriod.Location = new System.Drawing.Point(16, 87);
            this.labPeriod.Name = "labPeriod";
            this.labPeriod.Size = new System.Drawing.Size(38, 12);
            this.labPeriod.TabIndex = 0;
            this.labPeriod.Text = "Period:";
            // 
            // labAmplitude
            // 
            this.labAmplitude.AutoSize = true;
            this.labAmplitude.Location = new System.Drawing.Point(15, 56);
            this.labAmplitude.Name = "labAmplitude";
            this.labAmplitude.Size = new System.Drawing.Size(57, 12);
            this.labAmplitude.TabIndex = 0;
            this.labAmplitude.Text = "Amplitude:";
            // 
            // labPosition
            // 
            this.labPosition.AutoSize = true;
            this.labPosition.Location = new System.Drawing.Point(15, 25);
            this.labPosition.Name = "labPosition";
            this.labPosition.Size = new System.Drawing.Size(45, 12);
            this.labPosition.TabIndex = 0;
            this.labPosition.Text = "Position:";
            // 
            // FormSimulations
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(568, 396);
            this.Controls.Add(this.gbxParameters);
            this.Controls.Add(this.gbxType);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(label1);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSimulations";
            this.ShowIcon = false;
            this.Text = "FormSimulations";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSimulations_FormClosed);
            this.Load += new System.EventHandler(this.FormSimulations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbxType.ResumeLayout(false);
            this.gbxType.PerformLayout();
            this.gbxParameters.ResumeLayout(false);
            this.gbxParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
