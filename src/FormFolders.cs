/*
 * Edits one folder record in the Folders table of m_compMDB's dataset, or creates a new folder
 * record for a placeholder node already added to the shared TreeView. Load fills the two template
 * combo boxes and then fills the controls either from the stored row or with defaults for a new
 * folder. Control events mark the form modified, which enables Apply and Reset. Apply or Enter
 * validates the input through CheckInputName. It then writes an existing row with ApplyDataSet, or
 * inserts a new row with NewOne, which also turns the placeholder node into a real folder node.
 * Closing a new-folder form offers to save unsaved changes, and removes the placeholder node if
 * the folder was never saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    public partial class FormFolders : Form
    {
        #region Variables
        /// <summary>
        /// Key of the Folders row being edited; -1 while the form is in new-folder mode, until
        /// NewOne sets it to the inserted row's ID.
        /// </summary>
        private int m_ID;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;
        private bool m_bRefreshConfiguration;
        private bool m_IsNew;
        /// <summary>
        /// Tree node selected when the form was built; in new-folder mode it is the placeholder
        /// node that NewOne converts or that Reset and FormClosed remove.
        /// </summary>
        private TreeNode m_inTreeNode;
        /// <summary>
        /// Set by IsModifiedState(true) and cleared by RefreshConfiguration and
        /// InitialConfiguration; FormClosed checks it to decide whether to offer a save prompt.
        /// </summary>
        private bool m_bIsModified; // for new folder function
        #endregion
        /// <summary>
        /// Edit mode: the form loads and updates the existing Folders row whose ID is i_ID.
        /// </summary>
        public FormFolders(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = false;
            m_bIsModified = false;
            InitialControl();
        }
        /// <summary>
        /// New-folder mode: no row exists yet, so m_ID stays -1 and Apply inserts a new row through
        /// NewOne.
        /// </summary>
        public FormFolders(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_ID = -1;
            m_inTreeNode = treeView.SelectedNode;
            m_IsNew = true;
            m_bIsModified = false;
            InitialControl();
        }
        /// <summary>
        /// Moving each combo box from no selection to index 0 raises SelectedIndexChanged, which
        /// marks the form modified; the Load path later clears that through InitialConfiguration or
        /// RefreshConfiguration.
        /// </summary>
        private void InitialControl()
        {
            // Index 0 of each combo box is the "<Not Assigned>" entry, so template rows appended
            // later sit at combo index = table row index + 1.
            cbxSimple.Items.Add("<Not Assigned>");
            cbxParameterized.Items.Add("<Not Assigned>");
            cbxSimple.SelectedIndex = 0;
            cbxParameterized.SelectedIndex = 0;
            cbxSimple.Enabled = true;
            cbxParameterized.Enabled = false;
            txtStarAddrBase.Enabled = false;
            chbxUseTemplate.Checked = false;
            // Template controls can be used only while "Use template" is checked.
            templateGroupBox.Enabled = chbxUseTemplate.Checked;
            radioSimple.Checked = true;
        }

        #region Load and Refresh
        /// <summary>
        /// Combo items must exist before either configuration method runs, because both set
        /// SelectedIndex on them.
        /// </summary>
        private void FormFolders_Load(object sender, EventArgs e)
        {
            try
            {
                RefreshComboBox();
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
                // Any exception during loading is shown to the user and leaves the form with
                // whatever it had filled in so far.
                string strMessage = ex.Message;
                string strCaption = "Exception";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// Appends template names in table row order after "&lt;Not Assigned&gt;". The items are
        /// never cleared, so this runs once, from Load.
        /// </summary>
        private void RefreshComboBox()
        {
            int idx;
            DataSetTCP.Template1FoldersRootDataTable tab1 = m_compMDB.dataSet.Template1FoldersRoot;
            for (idx = 0; idx < tab1.Rows.Count; idx++)
            {
                DataSetTCP.Template1FoldersRootRow row = tab1[idx];
                cbxSimple.Items.Add(row.Name);
            }
            DataSetTCP.Template2FoldersRootDataTable tab2 = m_compMDB.dataSet.Template2FoldersRoot;
            for (idx = 0; idx < tab2.Rows.Count; idx++)
            {
                DataSetTCP.Template2FoldersRootRow row = tab2[idx];
                cbxParameterized.Items.Add(row.Name);
            }
        }
        /// <summary>
        /// Copies the Folders row for m_ID into the controls. m_bRefreshConfiguration is kept true
        /// throughout, so the change events it triggers do not count as user edits.
        /// </summary>
        private void RefreshConfiguration()
        {
            m_bIsModified = false; // for new function
            m_bRefreshConfiguration = true;
            int idx;
            // Filter text is built from the ID, e.g. "ID = '12'"; exactly one match is expected.
            DataRow[] dr = m_compMDB.dataSet.Folders.Select("ID = '" + m_ID.ToString() + "'");
            if (dr.Length == 1)
            {
                Advantech.CompOPC.DataSetTCP.FoldersRow fRow = (Advantech.CompOPC.DataSetTCP.FoldersRow)dr[0];
                chbxSimulate.Checked = fRow.Simulate;
                txtName.Text = fRow.Name;
                txtStarAddrBase.Text = fRow.StartingAddressBase.ToString();
                // A stored simple template wins over a parameterized one when both flags are set.
                if (fRow.UseTemplateSimple == true)
                {
                    // Setting Checked to true fires chbxUseTemplate_CheckedChanged when the value
                    // changes, and that handler enables the template group box.
                    chbxUseTemplate.Checked = true;
                    radioSimple.Checked = true;
                    radioParameterized.Checked = false;
                    DataSetTCP.Template1FoldersRootDataTable tab1 = m_compMDB.dataSet.Template1FoldersRoot;
                    // Finds the combo index of the stored template. For example, if the ID matches
                    // row 2, index 3 is selected. With no match, the last pass leaves index 0.
                    // With an empty table the selection is left unchanged.
                    for (idx = 0; idx < tab1.Rows.Count; idx++)
                    {
                        DataSetTCP.Template1FoldersRootRow row = tab1[idx];
                        if (fRow.TemplateIDSimple == row.ID)
                        {
                            cbxSimple.SelectedIndex = idx + 1;
                            break;
                        }
                        else
                        {
                            cbxSimple.SelectedIndex = 0;
                        }
                    }
                }
                else if (fRow.UseTemplateParam == true)
                {
                    chbxUseTemplate.Checked = true;
                    radioSimple.Checked = false;
                    radioParameterized.Checked = true;
                    DataSetTCP.Template2FoldersRootDataTable tab2 = m_compMDB.dataSet.Template2FoldersRoot;
                    for (idx = 0; idx < tab2.Rows.Count; idx++)
                    {
                        DataSetTCP.Template2FoldersRootRow row = tab2[idx];
                        if (fRow.TemplateIDParam == row.ID)
                        {
                            cbxParameterized.SelectedIndex = idx + 1;
                            break;
                        }
                        else
                        {
                            cbxParameterized.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    // The group box is set directly because CheckedChanged, and so the handler
                    // that updates it, does not fire when Checked already was false.
                    chbxUseTemplate.Checked = false;
                    templateGroupBox.Enabled = chbxUseTemplate.Checked;
                    radioSimple.Checked = true;
                    cbxSimple.SelectedIndex = 0;
                    cbxParameterized.SelectedIndex = 0;
                }
            }
            else
            {
                StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }
            // The guard is lifted before calling IsModifiedState(false), otherwise that call would
            // be ignored and Apply and Reset would stay in their old state.
            m_bRefreshConfiguration = false;
            IsModifiedState(false);
        }
        /// <summary>
        /// Public entry that points the form at another folder ID and reloads the controls from its
        /// row.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            RefreshConfiguration();
        }
        /// <summary>
        /// Ignored while controls are being filled by code. Otherwise it enables Apply and Reset to
        /// match i_bModified, and only ever sets m_bIsModified to true, never back to false.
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
        /// Saves the edited values into the existing Folders row for m_ID. It returns false, after
        /// showing a message box, on failed validation, a duplicate name, a missing row, a failed
        /// save or any exception.
        /// </summary>
        private bool ApplyDataSet()
        {
            DataRow[] dr;
            try
            {
                if (!CheckInputName()) return false;
                dr = m_compMDB.dataSet.Folders.Select("ID = '" + m_ID.ToString() + "'");
                if (dr.Length == 1) //for new folder function
                {
                    Advantech.CompOPC.DataSetTCP.FoldersRow fRow = (Advantech.CompOPC.DataSetTCP.FoldersRow)dr[0];

                    #region CheckRepeat
                    // Looks for another folder with the same name under the same parent. The
                    // comparison is case-sensitive and skips the row being edited.
                    for (int ii = 0; ii < m_compMDB.dataSet.Folders.Rows.Count; ii++)
                    {
                        bool IsSameParent = false;

                        // Two rows count as siblings when both have a RecursiveParentID and the
                        // values match, or when both lack one and their ParentID values match. If
                        // only one of them has a RecursiveParentID, they are never siblings.
                        if ((!(m_compMDB.dataSet.Folders[ii].IsRecursiveParentIDNull()))
                            && (!(fRow.IsRecursiveParentIDNull())))
                        {
                            if (m_compMDB.dataSet.Folders[ii].RecursiveParentID == fRow.RecursiveParentID)
                                IsSameParent = true;
                        }
                        else if ((m_compMDB.dataSet.Folders[ii].IsRecursiveParentIDNull())
                            && (fRow.IsRecursiveParentIDNull()))
                        {
                            if (m_compMDB.dataSet.Folders[ii].ParentID == fRow.ParentID)
                                IsSameParent = true;
                        }
                        else
                        {
                            IsSameParent = false;
                        }

                        if (m_compMDB.dataSet.Folders[ii].ID != m_ID)
                        {
                            if (IsSameParent)
                            {
                                if (txtName.Text == m_compMDB.dataSet.Folders[ii].Name)
                                {
                                    // The path in the message comes from the parent of the tree's
                                    // currently selected node.
                                    string strMessage = "Can't update Folder '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Folder with the name you specified already exists. Specify a different Folder name.";
                                    string strCaption = "Error";
                                    MessageBox.Show(strMessage, strCaption,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                    }

                    #endregion
                    fRow.BeginEdit();
                    fRow.Name = txtName.Text;
                    fRow.Simulate = chbxSimulate.Checked;
                    // CheckInputName has already confirmed the text converts and lies in 0..65535.
                    fRow.StartingAddressBase = Convert.ToInt32(txtStarAddrBase.Text);
                    if (chbxUseTemplate.Checked == true)
                    {
                        if (radioSimple.Checked == true)
                        {
                            fRow.UseTemplateSimple = true;
                            fRow.UseTemplateParam = false;
                            DataSetTCP.Template1FoldersRootDataTable tab1 = m_compMDB.dataSet.Template1FoldersRoot;
                            // Combo index minus 1 skips "<Not Assigned>". For example, index 2
                            // maps to table row 1. CheckInputName has already rejected index 0
                            // when a template is in use.
                            DataSetTCP.Template1FoldersRootRow row = tab1[cbxSimple.SelectedIndex - 1];
                            fRow.TemplateIDSimple = row.ID;
                            // At most one of the two template IDs is kept; the unused one is set
                            // to null.
                            fRow.SetTemplateIDParamNull();
                        }
                        else
                        {
                            fRow.UseTemplateSimple = false;
                            fRow.UseTemplateParam = true;
                            DataSetTCP.Template2FoldersRootDataTable tab2 = m_compMDB.dataSet.Template2FoldersRoot;
                            DataSetTCP.Template2FoldersRootRow row = tab2[cbxParameterized.SelectedIndex - 1];
                            fRow.TemplateIDParam = row.ID;
                            fRow.SetTemplateIDSimpleNull();
                        }
                    }
                    else
                    {
                        fRow.UseTemplateSimple = false;
                        fRow.UseTemplateParam = false;
                        fRow.SetTemplateIDSimpleNull();
                        fRow.SetTemplateIDParamNull();
                    }
                    fRow.EndEdit();
                    // Only after a successful save are the sequence counter and the tree node
                    // updated and the controls reloaded from the saved row.
                    if (m_compMDB.UpdateData_Folders() == true)
                    {
                        m_compMDB.AddSequenceNum("$Folders");
                        m_compMDB.UpdateData_IDSequences();
                        //for new function
                        IsModifiedState(false);
                        treeView.SelectedNode.Text = txtName.Text;
                        RefreshConfiguration();
                    }
                    else
                    {
                        string strMessage = "Failed to apply setting.";
                        string strCaption = "Error";
                        MessageBox.Show(strMessage, strCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    string strMessage = "Failed to apply setting. Can not get the information of database!";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion         
        /// <summary>
        /// Validates the form before any write. The name must be non-empty and must start with an
        /// ASCII letter, then contain only letters, digits, '_' or spaces. The address base must
        /// lie in 0..65535, and a used template must be chosen. Each failure shows its own message
        /// box and returns false.
        /// </summary>
        private bool CheckInputName()
        {
            if (txtName.Text.Length == 0)
            {
                // The message path comes from the parent of the selected tree node.
                string strMessage = "Can't update Folder '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtStarAddrBase.Text.Length == 0)
            {
                string strMessage = "Please enter an integer.";
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            #region Check Symbol Name
            byte[] byteName;
            // Encoding.ASCII turns any non-ASCII character into '?', so such characters fail the
            // checks below.
            byteName = System.Text.Encoding.ASCII.GetBytes(txtName.Text);
            // First character must be A-Z (65-90) or a-z (97-122). For example, "1Line" is
            // rejected here and "Line_1" passes.
            if ((byteName[0] < 65 || byteName[0] > 90) && (byteName[0] < 97 || byteName[0] > 122))
            {
                string strMessage = "Can't update Folder '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Folder name contain invalid character(s).";
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            for (int ii = 0; ii < txtName.Text.Length; ii++)
            {
                byteName = System.Text.Encoding.ASCII.GetBytes(txtName.Text.Substring(ii, 1));
                // Each character may be a letter, a digit (48-57), '_' or a space. For example,
                // "Tank-2" fails on '-'.
                if ((byteName[0] < 65 || byteName[0] > 90) && (byteName[0] < 97 || byteName[0] > 122) && (byteName[0] < 48 || byteName[0] > 57) && byteName[0] != '_' && byteName[0] != ' ')
                {
                    string strMessage = "Can't update Folder '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Folder name contain invalid character(s).";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            #endregion
            #region Starting Address
            // Convert.ToInt32 throws on non-numeric text such as "12a". Both callers catch the
            // exception and show its message. MaxLength 5 limits entry to values up to 99999
            // before this range check.
            int iStarAddrBase = Convert.ToInt32(txtStarAddrBase.Text);
            if ((iStarAddrBase < 0) || (iStarAddrBase > 65535))
            {
                string strMessage = "Please enter an integer between 0 and 65535.";
                string strCaption = "Error";
                MessageBox.Show(strMessage, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            #endregion
            // When a template is used, the radio button in use must have a real entry (index above
            // 0) selected; the other combo box is not checked.
            if (chbxUseTemplate.Checked == true)
            {
                if (radioSimple.Checked == true)
                {
                    if (cbxSimple.SelectedIndex == 0)
                    {
                        string strMessage = "No template is selected. Please choose a template and try again.";
                        string strCaption = "Error";
                        MessageBox.Show(strMessage, strCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (cbxParameterized.SelectedIndex == 0)
                    {
                        string strMessage = "No template is selected. Please choose a template and try again.";
                        string strCaption = "Error";
                        MessageBox.Show(strMessage, strCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Enter acts like the Apply button, but only while Apply is enabled, so Enter does nothing
        /// on an unmodified existing folder.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter && btnApply.Enabled == true)
            {
                if (m_IsNew)  //for new function
                {
                    #region New Folder
                    NewOne();
                    #endregion
                }
                else
                {
                    ApplyDataSet();
                }
            }
        }
        #endregion

        #region Event
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        private void chbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        private void radio_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        private void cbx_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }
        /// <summary>
        /// The group box follows the check box so template choices are only editable while
        /// templates are in use.
        /// </summary>
        private void chbxUseTemplate_CheckedChanged(object sender, EventArgs e)
        {
            templateGroupBox.Enabled = chbxUseTemplate.Checked;
            IsModifiedState(true);
        }
        private void chbxSimulate_CheckedChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }
        private void txt_TextChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }
        private void cbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }
        /// <summary>
        /// In new-folder mode, Reset abandons the new folder: it selects the parent and removes the
        /// placeholder node. In edit mode it reloads the stored values.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew)  //for new function
            {
                treeView.SelectedNode = m_inTreeNode.Parent;
                // A removed node has no parent, so this check also stops a second removal from the
                // later FormClosed handler.
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
            }
            else
            {
                RefreshConfiguration();
            }
        }
        /// <summary>
        /// m_IsNew turns false after a successful NewOne, so later clicks update the same row
        /// through ApplyDataSet.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (m_IsNew)  //for new function
            {
                #region New Folder
                NewOne();
                #endregion
            }
            else
            {
                ApplyDataSet();
            }
        }
        /// <summary>
        /// Also runs when radioParameterized is checked, because that unchecks radioSimple. The
        /// starting address base is editable only with a parameterized template.
        /// </summary>
        private void radioSimple_CheckedChanged(object sender, EventArgs e)
        {
            if (radioSimple.Checked == true)
            {
                cbxSimple.Enabled = true;
                cbxParameterized.Enabled = false;
                txtStarAddrBase.Enabled = false;
            }
            else
            {
                cbxSimple.Enabled = false;
                cbxParameterized.Enabled = true;
                txtStarAddrBase.Enabled = true;
            }
            IsModifiedState(true);
        }
        #endregion

        #region for new function
        /// <summary>
        /// Fills defaults for a new folder under the refresh guard, so these assignments are not
        /// counted as edits. Apply and Reset are then enabled, so the defaults can be saved at
        /// once, while m_bIsModified stays false so closing without edits shows no prompt.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;
            txtName.Text = "NewFolder";
            chbxSimulate.Checked = false;
            chbxUseTemplate.Checked = false;
            radioSimple.Checked = true;
            cbxSimple.SelectedIndex = 0;
            cbxParameterized.SelectedIndex = 0;
            txtStarAddrBase.Text = "0";
            m_bRefreshConfiguration = false;
            btnApply.Enabled = true;
            btnReset.Enabled = true;
            m_bIsModified = false;
        }
        /// <summary>
        /// Public so the owner can put the cursor in the name box.
        /// </summary>
        public void Focus_txtName()
        {
            txtName.Focus();
        }
        /// <summary>
        /// For a new folder, unsaved edits are first offered for saving. If NewOne succeeds it sets
        /// m_IsNew to false and the node stays. Otherwise the placeholder node is removed.
        /// </summary>
        private void FormFolders_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_IsNew) ConfirmApply();

            if (m_IsNew)
            {
                treeView.BeginUpdate();
                if (m_inTreeNode.Parent != null) m_inTreeNode.Remove();
                treeView.EndUpdate();
            }
        }
        /// <summary>
        /// Shows the prompt only when the user changed something. "No" simply returns, and a failed
        /// save is not retried.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified == true)
            {
                string strMessage = "The data has been changed.\nDo you want to save the changes?";
                string strCaption = "Confirm";
                DialogResult dr = MessageBox.Show(strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        if (m_IsNew)  //for new function
                        {
                            #region New Folder
                            NewOne();
                            #endregion
                        }
                        else
                        {
                            ApplyDataSet();
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Inserts a new Folders row from the form and turns the placeholder node into a folder
        /// node. It returns false, after showing a message box, on failed validation, a duplicate
        /// name, a failed save or any exception.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!CheckInputName()) return false;

                #region CheckRepeat
                // Duplicate check against sibling node texts of the selected node. Nodes still
                // showing the NewFolder image, such as the placeholder itself, are skipped.
                for (int ii = 0; ii < treeView.SelectedNode.Parent.Nodes.Count; ii++)
                {
                    if (treeView.SelectedNode.Parent.Nodes[ii].ImageIndex != (int)ImgList_TreeView.NewFolder)
                    {
                        if (txtName.Text == treeView.SelectedNode.Parent.Nodes[ii].Text)
                        {
                            string strMessage = "Can't insert Folder '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtName.Text + "'. Folder with the name you specified already exists. Specify a different Folder name.";
                            string strCaption = "Error";
                            MessageBox.Show(strMessage, strCaption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                #endregion

                DataSetTCP.IDSequencesDataTable tabSequences = m_compMDB.dataSet.IDSequences;
                DataSetTCP.FoldersDataTable tabFolders = m_compMDB.dataSet.Folders;
                // LoopType and LoopNumber are always 0 for folders created here.
                Advantech.CompOPC.DataSetTCP.FoldersRow fRow = tabFolders.NewFoldersRow();
                fRow.BeginEdit();
                fRow.LoopType = 0;
                fRow.LoopNumber = 0;
                fRow.Name = txtName.Text;
                fRow.Simulate = chbxSimulate.Checked;
                fRow.StartingAddressBase = Convert.ToInt32(txtStarAddrBase.Text);
                if (chbxUseTemplate.Checked == true)
                {
                    if (radioSimple.Checked == true)
                    {
                        fRow.UseTemplateSimple = true;
                        fRow.UseTemplateParam = false;
                        DataSetTCP.Template1FoldersRootDataTable tab1 = m_compMDB.dataSet.Template1FoldersRoot;
                        DataSetTCP.Template1FoldersRootRow row = tab1[cbxSimple.SelectedIndex - 1];
                        fRow.TemplateIDSimple = row.ID;
                        fRow.SetTemplateIDParamNull();
                    }
                    else
                    {
                        fRow.UseTemplateSimple = false;
                        fRow.UseTemplateParam = true;
                        DataSetTCP.Template2FoldersRootDataTable tab2 = m_compMDB.dataSet.Template2FoldersRoot;
                        DataSetTCP.Template2FoldersRootRow row = tab2[cbxParameterized.SelectedIndex - 1];
                        fRow.TemplateIDParam = row.ID;
                        fRow.SetTemplateIDSimpleNull();
                    }
                }
                else
                {
                    fRow.UseTemplateSimple = false;
                    fRow.UseTemplateParam = false;
                    fRow.SetTemplateIDSimpleNull();
                    fRow.SetTemplateIDParamNull();
                }

                // Takes the next ID from the "Folders" sequence and advances it. For example, a
                // sequence value of 41 gives the row ID 41 and leaves 42.
                DataSetTCP.IDSequencesRow IDseqRow = tabSequences.FindBySeqName("Folders");
                fRow.ID = IDseqRow.ID;
                IDseqRow.ID += 1;

                // ParentID is the Tag of the nearest ancestor node showing the device image, so
                // nested folders still point at their device.
                fRow.ParentID = GetFolderParentID(m_inTreeNode);

                // The "$Folders" sequence supplies the row's Sequence value the same way. Both
                // counters are saved before the folder row itself.
                DataSetTCP.IDSequencesRow TableseqRow = tabSequences.FindBySeqName("$Folders");
                fRow.Sequence = TableseqRow.ID;
                TableseqRow.ID += 1;
                m_compMDB.UpdateData_IDSequences();
                
                // When the placeholder's parent node is a folder, its Tag becomes
                // RecursiveParentID. For example, Device(Tag 3) > Folder(Tag 10) > new gives
                // ParentID 3 and RecursiveParentID 10. Directly under a device it stays null.
                if (m_inTreeNode.Parent.ImageIndex == (int)TreeNodeImageIndex.folder)
                {
                    fRow.RecursiveParentID = (int)m_inTreeNode.Parent.Tag;
                }
                else
                {
                    fRow.SetRecursiveParentIDNull();
                }
                fRow.EndEdit();
                tabFolders.AddFoldersRow(fRow);
                // Update Database
                if (m_compMDB.UpdateData_Folders() == true)
                {
                    // for new function
                    IsModifiedState(false);
                    // After a successful save the placeholder becomes an ordinary folder node:
                    // regular font, folder images and the new ID in Tag. The form switches to edit
                    // mode.
                    m_ID = fRow.ID;
                    m_inTreeNode.Text = txtName.Text;
                    m_inTreeNode.NodeFont = new Font(treeView.Font, FontStyle.Regular);
                    m_inTreeNode.ImageIndex = (int)TreeNodeImageIndex.folder; // Folder image
                    m_inTreeNode.SelectedImageIndex = (int)TreeNodeImageIndex.folderOpen;
                    m_inTreeNode.Tag = m_ID;
                    m_IsNew = false;
                    RefreshConfiguration();
                }
                else
                {
                    string strMessage = "Failed to add new folder.";
                    string strCaption = "Error";
                    MessageBox.Show(strMessage, strCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                string strMessage = ex.Message;
                string strCaption = "Exception";
                MessageBox.Show(strMessage, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Walks up the tree until a node with the device image is found and returns its Tag as an
        /// int. If no such ancestor exists, the walk reaches a null parent and throws, and NewOne's
        /// handler reports the exception.
        /// </summary>
        private int GetFolderParentID(TreeNode tNode)
        {
            if (tNode.ImageIndex == (int)TreeNodeImageIndex.device)
            {
                return (int)tNode.Tag;
            }
            else
            {
                return GetFolderParentID(tNode.Parent);
            }
        }
        #endregion
    }
}
