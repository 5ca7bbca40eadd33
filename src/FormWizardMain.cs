/*
 * Runs the device-adding dialog as a set of forms embedded in one panel and switched by Back and
 * Next. Next asks the current page to validate into the shared WizardData. It picks the following
 * step from the device family and from whether the module has conversions, then pushes the old
 * step on a history stack; Back pops that stack and reshows the kept page. Pages are stored per
 * step so they can be returned to, and the last step shown tells Finish which summary layout to
 * read. Finish turns the summary list into device, folder and item rows, saves them, and only if
 * every save succeeds hangs the new device node under the Address Space.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Advantech.Adam;
using Advantech.CompOPC;
using AdamOPC.FormWizard;

namespace AdamOPC
{
    /// <summary>
    /// The device wizard: shows its pages one at a time (ADAM-4000/6000: type, device settings,
    /// conversions for analog modules, summary; ADAM-5000/APAX: type, slots, summary) and on
    /// Finish writes the device with the folders and data items its summary page lists.
    /// </summary>
    public class FormWizardMain : Form
    {
        #region Variables
        private CompMDB m_compMDB;
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        /// <summary>
        /// Given by reference to every page; the branches in btnNext_Click read it back after a
        /// page's UpdateParameters, and AddDevice takes the device settings from it.
        /// </summary>
        private WizardData m_WD;
        /// <summary>
        /// The step now shown; AddDevice checks it to tell the rack summary from the others.
        /// </summary>
        private Step_ActiveForm m_Step;
        /// <summary>
        /// Steps left by Next, newest on top. ShowStep enables Back only while this is non-empty,
        /// so the Pop in btnBack_Click never meets an empty stack.
        /// </summary>
        private Stack<Step_ActiveForm> m_History = new Stack<Step_ActiveForm>();
        /// <summary>
        /// One page per step value, sized from f5kSlotsFinish, so that must stay the highest step
        /// used as an index; a page stays here after Back so it can be reshown.
        /// </summary>
        private Form[] m_Pages = new Form[(int)Step_ActiveForm.f5kSlotsFinish + 1];

        private System.Windows.Forms.Panel panelPage;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnCancel;
        #endregion

        /// <summary>
        /// AddDevice adds rows to this database component and nodes to this tree, and several pages
        /// are handed the same tree.
        /// </summary>
        public FormWizardMain(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();
            m_compMDB = i_compMDB;
            treeView = i_treeView;
            StatusLabelInfo = i_StatusLabelInfo;
            m_WD = new WizardData();
            this.Text = UtInfo.Product + " Wizard";
        }

        /// <summary>
        /// The first page is embedded when the dialog is shown: under Mono, ShowDialog disables
        /// every form opened before it, embedded pages included.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            ShowStep(Step_ActiveForm.fChooseType, new FormChooseType(ref m_WD));
            base.OnLoad(e);
        }

        /// <summary>
        /// Embeds the step's page (closing the one it replaces) and enables the buttons: Finish
        /// on the summary pages, Next elsewhere.
        /// </summary>
        private void ShowStep(Step_ActiveForm i_step, Form i_frm)
        {
            // On Back the same page is passed in and must not be closed. On Next, a new page for a
            // step already visited closes the earlier one: type, slots, Back, Next closes the
            // first slots page.
            Form old = m_Pages[(int)i_step];
            if (old != null && old != i_frm)
                old.Close();
            m_Pages[(int)i_step] = i_frm;
            // A top-level form cannot be given a parent control, so this must precede setting
            // Parent.
            i_frm.TopLevel = false;
            i_frm.Parent = panelPage;
            i_frm.Dock = DockStyle.Fill;
            i_frm.Show();
            // Pages left by Back or Next stay in the panel underneath, so bringing this one to the
            // front is what makes it visible.
            i_frm.BringToFront();
            m_Step = i_step;

            bool bSummary = (i_step == Step_ActiveForm.f4XXXDIO_Mod || i_step == Step_ActiveForm.f4XXXAIO_Mod || i_step == Step_ActiveForm.f5kSlotsFinish);
            btnBack.Enabled = m_History.Count > 0;
            btnNext.Enabled = !bSummary;
            btnFinish.Enabled = bSummary;
        }

        #region Handle Event ...
        /// <summary>
        /// Each case validates the current page and returns with nothing changed when
        /// UpdateParameters refuses. The step is pushed only after the switch, so a refused page
        /// leaves the history as it was.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            Step_ActiveForm next;
            Form frm;
            switch (m_Step)
            {
                case Step_ActiveForm.fChooseType:
                    if (!((FormChooseType)m_Pages[(int)m_Step]).UpdateParameters())
                        return;
                    // Rack families go to the slot page; every other type goes to device settings.
                    if (m_WD.AdamDeviceType == AdamType.Adam5000 || m_WD.AdamDeviceType == AdamType.Apax5000)
                    {
                        next = Step_ActiveForm.f5kSlots;
                        frm = new Form5kSlots(ref m_WD, ref treeView);
                    }
                    else
                    {
                        next = Step_ActiveForm.fDeviceSetting;
                        // The only page reused rather than rebuilt, so its entries survive a trip
                        // back to the type page; SetupDevNameByChooseType is called on each
                        // arrival from the type page, whether the page is reused or new.
                        FormDeviceSetting formDeviceSetting = (FormDeviceSetting)m_Pages[(int)next] ?? new FormDeviceSetting(ref m_WD);
                        formDeviceSetting.SetupDevNameByChooseType();
                        frm = formDeviceSetting;
                    }
                    break;
                case Step_ActiveForm.fDeviceSetting:
                    if (!((FormDeviceSetting)m_Pages[(int)m_Step]).UpdateParameters())
                        return;
                    // A module with analog or counter channels has a conversion table.
                    if (m_WD.m_IdxConv4k.Length > 0)
                    {
                        next = Step_ActiveForm.f4XXXAIO_Conv;
                        frm = new Form4XXXAIO_Conv(ref m_WD, ref treeView);
                    }
                    else
                    {
                        next = Step_ActiveForm.f4XXXDIO_Mod;
                        frm = new Form4XXXDIO_Mod(ref m_WD);
                    }
                    break;
                // The conversion page has no check; Next moves straight on.
                case Step_ActiveForm.f4XXXAIO_Conv:
                    next = Step_ActiveForm.f4XXXAIO_Mod;
                    frm = new Form4XXXAIO_Mod(ref m_WD, ref treeView);
                    break;
                case Step_ActiveForm.f5kSlots:
                    if (!((Form5kSlots)m_Pages[(int)m_Step]).UpdateParameters())
                        return;
                    next = Step_ActiveForm.f5kSlotsFinish;
                    frm = new Form5kSlotsFinish(ref m_WD, ref treeView);
                    break;
                // Summary steps end here; their Next button is disabled anyway.
                default:
                    return;
            }
            m_History.Push(m_Step);
            ShowStep(next, frm);
        }

        /// <summary>
        /// The popped page was kept, so it returns with its entries; the page being left stays in
        /// its slot until a later Next replaces it.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            Step_ActiveForm prev = m_History.Pop();
            ShowStep(prev, m_Pages[(int)prev]);
        }

        /// <summary>
        /// Closes with OK only when AddDevice returns true. On false (a duplicate name or a failed
        /// save, both already reported) the wizard stays open for changes. Any exception, such as a
        /// non-numeric address, is shown and also leaves it open.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            try
            {
                if (AddDevice())
                {
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (System.Exception ex)
            {
                StatusLabelInfo.Text = "Fail:Finish.";
                MessageBox.Show(ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closing a modal dialog without setting DialogResult returns Cancel to the caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Finish
        /// <summary>
        /// Writes the device under the Address Space with one row per line of the summary page:
        /// ADAM-4000/6000 lines become DataItemsRoot rows under the device; rack lines become
        /// DataItems rows in a folder per slot. Saves them, then adds their tree nodes.
        /// </summary>
        private bool AddDevice()
        {
            // The root's Tag holds its row ID, used below as ParentID. The name check covers only
            // its direct children and is case-sensitive.
            TreeNode tRoot = treeView.Nodes[(int)Idx_TreeView.AddrSpace];
            foreach (TreeNode node in tRoot.Nodes)
            {
                if (node.Text == m_WD.m_strDvzName)
                {
                    string strMessage = "Can't insert Device '\\\\" + tRoot.FullPath + "\\" + m_WD.m_strDvzName + "'. Device with the name you specified already exists. Specify a different Device name.";
                    MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Rows go into the in-memory dataset first; nothing reaches the database until the
            // saves at the end.
            DataSetTCP.DevicesRow dRow = m_compMDB.dataSet.Devices.NewDevicesRow();
            // dRow.ID is read after this call, for folder ParentID and node Tags, so this must
            // come before those reads.
            FormDevices.TakeIDs(m_compMDB, dRow);
            dRow.ParentID = (int)tRoot.Tag;
            dRow.Name = m_WD.m_strDvzName;
            dRow.Type = (int)m_WD.AdamDeviceType;
            dRow.Address = m_WD.m_iAddr;
            dRow.ReadTimeout = m_WD.m_iTimeout_Read;
            dRow.WriteTimeout = m_WD.m_iTimeout_Write;
            dRow.TimeoutsToSuspend = m_WD.m_iTimeout_Suspend;
            dRow.SuspendPeriod = m_WD.m_iTimeout_Period;
            dRow.IPAddress = m_WD.m_strIP;
            dRow.TCPPort = m_WD.m_iTCPPort;
            dRow.SetParametersNull();
            dRow.UseTemplateSimple = false;
            dRow.SetTemplateIDSimpleNull();
            dRow.UseTemplateParam = false;
            dRow.SetTemplateIDParamNull();
            m_compMDB.dataSet.Devices.AddDevicesRow(dRow);
            TreeNode tDevice = NewNode(dRow.Name, dRow.ID, (int)TreeNodeImageIndex.device, (int)TreeNodeImageIndex.device);

            // The rack summary has the slot's name first; then come channel, location, type,
            // address and, for analog lines, the conversion.
            bool bRack = (m_Step == Step_ActiveForm.f5kSlotsFinish);
            // With iCol = 1, a rack line's name is SubItems[1] and its conversion SubItems[5];
            // otherwise they are SubItems[0] and SubItems[4].
            int iCol = bRack ? 1 : 0;
            // Rows are filled by column name below, so one loop serves both tables.
            DataTable tabItems = bRack ? (DataTable)m_compMDB.dataSet.DataItems : m_compMDB.dataSet.DataItemsRoot;
            TreeNode tParent = tDevice;
            // Searched by name under the whole summary page; if none is found, the [0] throws and
            // btnFinish_Click reports it.
            ListView listViewInfo = (ListView)m_Pages[(int)m_Step].Controls.Find("listViewInfo", true)[0];
            foreach (ListViewItem item in listViewInfo.Items)
            {
                // A folder opens on the first line and whenever the slot name changes, so lines
                // must arrive grouped by slot: A, A, B gives two folders, while A, B, A gives a
                // second folder named A.
                if (bRack && (tParent == tDevice || tParent.Text != item.Text))
                {
                    DataSetTCP.FoldersRow fRow = m_compMDB.dataSet.Folders.NewFoldersRow();
                    FormDevices.TakeIDs(m_compMDB, fRow);
                    fRow.ParentID = dRow.ID;
                    fRow.SetRecursiveParentIDNull();
                    fRow.Name = item.Text;
                    fRow.UseTemplateSimple = false;
                    fRow.SetTemplateIDSimpleNull();
                    fRow.UseTemplateParam = false;
                    fRow.SetTemplateIDParamNull();
                    m_compMDB.dataSet.Folders.AddFoldersRow(fRow);
                    tParent = NewNode(fRow.Name, fRow.ID, (int)TreeNodeImageIndex.folder, (int)TreeNodeImageIndex.folderOpen);
                    tDevice.Nodes.Add(tParent);
                }

                // A non-rack line needs more than 4 sub-items to carry a conversion, a rack line
                // more than 5. Text matching no conversion node gives null, stored as
                // UseConversion false.
                object conversion = (item.SubItems.Count > iCol + 4) ? ConversionID(item.SubItems[iCol + 4].Text) : null;
                DataRow iRow = tabItems.NewRow();
                FormDevices.TakeIDs(m_compMDB, iRow);
                // For non-rack lines this is the device's ID; for rack lines it is the current
                // slot folder's ID, both taken from the Tag that NewNode set.
                iRow["ParentID"] = tParent.Tag;
                iRow["Name"] = item.SubItems[iCol].Text;
                // Array.IndexOf gives -1 for text not in the list.
                iRow["LocationType"] = Array.IndexOf(CompMDB.LocationTypes, item.SubItems[iCol + 1].Text);
                iRow["ModbusType"] = Array.IndexOf(CompMDB.ModbusTypes, item.SubItems[iCol + 2].Text);
                // Non-numeric text throws FormatException, caught in btnFinish_Click.
                iRow["StartingAddress"] = Convert.ToInt32(item.SubItems[iCol + 3].Text);
                iRow["UseConversion"] = (conversion != null);
                iRow["Conversion"] = conversion ?? DBNull.Value;
                iRow["SimulationSignal"] = DBNull.Value;
                iRow["DigitalAlarmDefinition"] = DBNull.Value;
                iRow["LimitAlarmDefinition"] = DBNull.Value;
                tabItems.Rows.Add(iRow);
                tParent.Nodes.Add(NewNode((string)iRow["Name"], (int)iRow["ID"], (int)TreeNodeImageIndex.dataitem, (int)TreeNodeImageIndex.dataitemRoot));
            }

            // The counters are saved first, so the numbers are used up even if a save fails.
            m_compMDB.UpdateData_IDSequences();
            // The && stops at the first failed save, so later tables are not written. Folders is
            // saved on every path.
            if (m_compMDB.UpdateData_Devices() && m_compMDB.UpdateData_Folders()
                && (bRack ? m_compMDB.UpdateData_DataItems() : m_compMDB.UpdateData_DataItemsRoot()))
            {
                tRoot.Nodes.Add(tDevice);
                return true;
            }
            MessageBox.Show("Failed to add new device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// The ID of the conversion the summary names, or null for "&lt;Not Assigned&gt;" and the
        /// digital lines' placeholder.
        /// </summary>
        private object ConversionID(string i_strText)
        {
            // Only top-level nodes under Conversions are searched, and the first exact text match
            // wins.
            foreach (TreeNode node in treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes)
                if (node.Text == i_strText)
                    return node.Tag;
            return null;
        }

        /// <summary>
        /// The Tag carries the row ID boxed as int, which AddDevice reads back as ParentID.
        /// </summary>
        private static TreeNode NewNode(string i_strName, int i_ID, int i_iImage, int i_iSelectedImage)
        {
            TreeNode node = new TreeNode(i_strName, i_iImage, i_iSelectedImage);
            node.Tag = i_ID;
            return node;
        }
        #endregion

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The pages are embedded, so they close with the wizard.
            foreach (Form frm in m_Pages)
                if (frm != null)
                    frm.Close();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The Escape key triggers btnCancel through CancelButton; pages dock into the 660×360
        /// panel above the button row.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPage = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelPage
            // 
            this.panelPage.Location = new System.Drawing.Point(0, 0);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(660, 360);
            this.panelPage.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(333, 370);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(414, 370);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(495, 370);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(576, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormWizardMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(660, 402);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWizardMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormWizardMain";
            this.ResumeLayout(false);
        }
    }
}
