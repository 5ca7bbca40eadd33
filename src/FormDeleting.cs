/*
 * Deletes the items selected in a list view from the CompMDB dataset while a small dialog shows
 * progress. A timer handles one item per tick. DeleteOne marks that item's dataset row deleted,
 * choosing the table from the item's icon index and, for data items, from the icon index of the
 * tree's selected node. When every item is handled or Cancel is pressed, Finish calls
 * DeleteOneSucceed once per run of same-kind items to save those tables. It then removes the
 * matching child nodes of the selected tree node and reports the count. The counter m_cntDel is
 * both the index of the next selected item and the number deleted, so the list view selection must
 * not change while the dialog runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    /// <summary>
    /// Holds the caller's own dataset, tree view, status label and list view objects, so the
    /// deletions and node removals here show up directly in the caller's window.
    /// </summary>
    public class FormDeleting : Form
    {
        /// <summary>
        /// Its SelectedNode is the parent of every listed item. That node's ImageIndex picks the
        /// data item table, and Finish removes from its child nodes.
        /// </summary>
        private TreeView treeView;
        private ToolStripStatusLabel StatusLabelInfo;
        private CompMDB m_compMDB;

        /// <summary>
        /// Its SelectedItems form the work list, read by index. Each item's ImageIndex gives its
        /// kind, and its Tag holds the row ID as a boxed Int32.
        /// </summary>
        private ListView listView;
        /// <summary>
        /// Index of the next selected item to process. Because a failure steps it back, it is also
        /// the count of rows deleted so far.
        /// </summary>
        private int m_cntDel;

        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        /// <summary>
        /// Ticks every 10 ms and handles a single item per tick, so the dialog repaints and the
        /// Cancel button is answered between deletions.
        /// </summary>
        private Timer timer1;
        private ProgressBar pgBar;


        /// <summary>
        /// Only stores the shared objects and sizes the bar. Deletion starts when Load enables the
        /// timer.
        /// </summary>
        public FormDeleting(ref CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, ref ListView i_listView)
        {
            InitializeComponent();

            this.m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            this.listView = i_listView;
            pgBar.Minimum = 0;
            // One more than the item count, so the bar stays short of full until Finish has saved.
            // With 4 items it stops at 4 of 5, and SetBarFinish fills it.
            pgBar.Maximum = this.listView.SelectedItems.Count + 1;
            m_cntDel = 0;
        }

        private void FormDeleting_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;            
        }

        private void FormDeleting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops any further tick once the dialog has closed, whether Finish closed it after
            // saving or after a failed save.
            timer1.Enabled = false;
        }

        /// <summary>
        /// Sets the bar to the given count, clamped to Maximum because ProgressBar.Value throws
        /// above it. Update repaints at once, since the deleting work also runs on the UI thread.
        /// </summary>
        public void IncreaseBar(int i_iValue)
        {
            if (i_iValue > pgBar.Maximum)
                pgBar.Value = pgBar.Maximum;
            else
                pgBar.Value = i_iValue;
            pgBar.Update();
        }

        public void SetBarFinish()
        {
            pgBar.Value = pgBar.Maximum;
            pgBar.Update();
        }

        /// <summary>
        /// These handlers have the EventHandler shape so they can be passed to pgBar.Invoke. This
        /// one shows m_cntDel, which already counts the item just deleted.
        /// </summary>
        public void pgBar_ThreadUpdate(object sender, System.EventArgs e)
        {
            this.IncreaseBar(m_cntDel);
        }

        public void pgBarFinish_ThreadUpdate(object sender, System.EventArgs e)
        {
            this.SetBarFinish();
        }

        /// <summary>
        /// Marks one row deleted in the in-memory dataset and writes nothing. Finish saves the
        /// change later through DeleteOneSucceed. imgIdx picks the table, and for a DataItem
        /// imgIdx_Parent picks it instead, since data items under devices, folders and template
        /// folders are kept in separate tables. Any icon kind not listed returns false and leaves
        /// the dataset unchanged.
        /// </summary>
        public bool DeleteOne(int imgIdx, int iID, int imgIdx_Parent)
        {
            if (imgIdx == (Int32)eVisualIcon.DeviceRoot)
            {
                DataSetTCP.DevicesRow devicesRow = 
                    this.m_compMDB.dataSet.Devices.FindByID(iID);
                devicesRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderRoot)
            {                
                DataSetTCP.FoldersRow foldersRow =
                    this.m_compMDB.dataSet.Folders.FindByID(iID);
                foldersRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.ConversionItems)
            {                
                DataSetTCP.ConversionsRow conversionsRow = 
                    this.m_compMDB.dataSet.Conversions.FindByID(iID);
                conversionsRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.ConversionSimulation)
            {
                DataSetTCP.SimulationSignalsRow simulationSignalsRow =
                                this.m_compMDB.dataSet.SimulationSignals.FindByID(iID);
                simulationSignalsRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderTemplates1Root)
            {
                DataSetTCP.Template1FoldersRootRow template1FolderRootRow = 
                    this.m_compMDB.dataSet.Template1FoldersRoot.FindByID(iID);
                template1FolderRootRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderTemplates2Root)
            {
                DataSetTCP.Template2FoldersRootRow template2FolderRootRow =
                    this.m_compMDB.dataSet.Template2FoldersRoot.FindByID(iID);
                template2FolderRootRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderTemplates1)
            {
                DataSetTCP.Template1FoldersRow template1FolderRow =
                    this.m_compMDB.dataSet.Template1Folders.FindByID(iID);
                template1FolderRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderTemplates2)
            {
                DataSetTCP.Template2FoldersRow template2FolderRow =
                    this.m_compMDB.dataSet.Template2Folders.FindByID(iID);
                template2FolderRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.DataItem)
            {
                // Example: a DataItem shown under a FolderRoot node is looked up in DataItems,
                // while one under a DeviceRoot node is looked up in DataItemsRoot.
                if (imgIdx_Parent == (Int32)eVisualIcon.DeviceRoot)
                {
                    DataSetTCP.DataItemsRootRow dataItemsRootRow = 
                    this.m_compMDB.dataSet.DataItemsRoot.FindByID(iID);
                    dataItemsRootRow.Delete();
                }
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderRoot)
                {
                    DataSetTCP.DataItemsRow dataItemsRow = 
                        this.m_compMDB.dataSet.DataItems.FindByID(iID);
                    dataItemsRow.Delete();
                }
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderTemplates1Root)
                {
                    DataSetTCP.Template1DataItemsRootRow template1DataItemsRootRow =
                    this.m_compMDB.dataSet.Template1DataItemsRoot.FindByID(iID);
                    template1DataItemsRootRow.Delete();
                }
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderTemplates1)
                {
                    DataSetTCP.Template1DataItemsRow template1DataItemsRow =
                                            this.m_compMDB.dataSet.Template1DataItems.FindByID(iID);
                    template1DataItemsRow.Delete();
                }
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderTemplates2Root)
                {
                    DataSetTCP.Template2DataItemsRootRow template2DataItemsRootRow =
                    this.m_compMDB.dataSet.Template2DataItemsRoot.FindByID(iID);
                    template2DataItemsRootRow.Delete();
                }
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderTemplates2)
                {
                    DataSetTCP.Template2DataItemsRow template2DataItemsRow =
                                            this.m_compMDB.dataSet.Template2DataItems.FindByID(iID);
                    template2DataItemsRow.Delete();
                }

                else
                    return false;
            }
            else if (imgIdx == (Int32)eVisualIcon.DeviceParameter)
            {
                DataSetTCP.DeviceParametersRow deviceParametersRow = 
                                        this.m_compMDB.dataSet.DeviceParameters.FindByID(iID);
                deviceParametersRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.AlarmSetting)
            {
                DataSetTCP.LimitAlarmDefinitionsRow limitAlarmDefinitionsRow = 
                                            this.m_compMDB.dataSet.LimitAlarmDefinitions.FindByID(iID);
                limitAlarmDefinitionsRow.Delete();
            }
            else if (imgIdx == (Int32)eVisualIcon.AlarmSettingDigital)
            {
                DataSetTCP.DigitalAlarmDefinitionsRow digitalAlarmDefinitionsRow =
                                            this.m_compMDB.dataSet.DigitalAlarmDefinitions.FindByID(iID);
                digitalAlarmDefinitionsRow.Delete();
            }

            else
                return false;

            return true;
        }

        /// <summary>
        /// Saves the table for one kind and returns whether the save succeeded. Kinds with no table
        /// here also return false. After saving, parent kinds reload the tables of the kinds nested
        /// under them, so those in-memory tables are refreshed from the store.
        /// </summary>
        public bool DeleteOneSucceed(int imgIdx, int imgIdx_Parent)
        {
            bool bUpdate = false;

            if (imgIdx == (Int32)eVisualIcon.PortRoot)
            {
                // A port reloads every level below it: both data item tables, folders and devices.
                bUpdate = this.m_compMDB.UpdateData_Ports();
                this.m_compMDB.LoadData_DataItems();
                this.m_compMDB.LoadData_DataItemsRoot();
                this.m_compMDB.LoadData_Folders();
                this.m_compMDB.LoadData_Devices();
            }
            else if (imgIdx == (Int32)eVisualIcon.DeviceRoot)
            {
                bUpdate = this.m_compMDB.UpdateData_Devices();
                this.m_compMDB.LoadData_DataItems();
                this.m_compMDB.LoadData_DataItemsRoot();
                this.m_compMDB.LoadData_Folders();
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderRoot)
            {
                bUpdate = this.m_compMDB.UpdateData_Folders();
                this.m_compMDB.LoadData_DataItems();
            }
            else if (imgIdx == (Int32)eVisualIcon.ConversionItems)
                bUpdate = this.m_compMDB.UpdateData_Conversions();
            else if (imgIdx == (Int32)eVisualIcon.ConversionSimulation)
                bUpdate = this.m_compMDB.UpdateData_SimulatoinSignals();
            else if (imgIdx == (Int32)eVisualIcon.FolderTemplates1Root)
            {
                bUpdate = this.m_compMDB.UpdateData_Template1FoldersRoot();                
                this.m_compMDB.LoadData_Template1DataItems();
                this.m_compMDB.LoadData_Template1DataItemsRoot();
                this.m_compMDB.LoadData_Template1Folders();                
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderTemplates2Root)
            {
                bUpdate = this.m_compMDB.UpdateData_Template2FoldersRoot();                
                this.m_compMDB.LoadData_Template2DataItems();
                this.m_compMDB.LoadData_Template2DataItemsRoot();
                this.m_compMDB.LoadData_Template2Folders();                
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderTemplates1)
            {
                bUpdate = this.m_compMDB.UpdateData_Template1Folders();                
                this.m_compMDB.LoadData_Template1DataItems();
            }
            else if (imgIdx == (Int32)eVisualIcon.FolderTemplates2)
            {
                bUpdate = this.m_compMDB.UpdateData_Template2Folders();                
                this.m_compMDB.LoadData_Template2DataItems();
            }
            else if (imgIdx == (Int32)eVisualIcon.DataItem)
            {
                if (imgIdx_Parent == (Int32)eVisualIcon.DeviceRoot)
                    bUpdate = this.m_compMDB.UpdateData_DataItemsRoot();
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderRoot)
                    bUpdate = this.m_compMDB.UpdateData_DataItems();
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderTemplates1Root)
                    bUpdate = this.m_compMDB.UpdateData_Template1DataItemsRoot();
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderTemplates1)
                    bUpdate = this.m_compMDB.UpdateData_Template1DataItems();
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderTemplates2Root)
                    bUpdate = this.m_compMDB.UpdateData_Template2DataItemsRoot();
                else if (imgIdx_Parent == (Int32)eVisualIcon.FolderTemplates2)
                    bUpdate = this.m_compMDB.UpdateData_Template2DataItems();


                else
                    return false;
            }
            else if (imgIdx == (Int32)eVisualIcon.DeviceParameter)
                bUpdate = this.m_compMDB.UpdateData_DeviceParameters();           
            else if (imgIdx == (Int32)eVisualIcon.AlarmSetting)
                bUpdate = this.m_compMDB.UpdateData_LimitAlarmDefinitions();            
            else if (imgIdx == (Int32)eVisualIcon.AlarmSettingDigital)
                bUpdate = this.m_compMDB.UpdateData_DigitalAlarmDefinitions();
            else
                return false;

            // The ID sequences are saved only after a successful table save. A failed save skips
            // them and returns false.
            if (bUpdate)
                this.m_compMDB.UpdateData_IDSequences();
            return bUpdate;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled on entry so no tick fires while this one runs, for example while the
            // MessageBox for a failed item pumps messages. It is re-enabled only when items
            // remain.
            timer1.Enabled = false;

            if (m_cntDel < this.listView.SelectedItems.Count)
            {
                // The counter advances past each item handled; a failed one is taken back below, so
                // Finish reports the number deleted.
                this.DeleteProcessSingle(m_cntDel++);
                timer1.Enabled = true;
                return;
            }

            // Reached once the counter passes the last selected item. This includes the case where
            // every item failed and was unselected, which leaves the counter at 0.
            this.Finish();
        }

        /// <summary>
        /// Deletes the selected item at index i, where m_cntDel has already been advanced past i.
        /// Example: with items A, B and C, if B fails at index 1, the counter drops from 2 back to
        /// 1 and C, now at index 1, is handled on the next tick.
        /// </summary>
        private void DeleteProcessSingle(int i)
        {
            if (!this.DeleteOne(this.listView.SelectedItems[i].ImageIndex,
                    (Int32)this.listView.SelectedItems[i].Tag, this.treeView.SelectedNode.ImageIndex))
            {
                string msg =
                        "Failed to delete " + this.listView.SelectedItems[i].Text + ". Can not set the configuration of database!";
                string title = "Error";
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unselected, so the next item takes its index and Finish keeps its node.
                this.listView.SelectedItems[i].Selected = false;
                m_cntDel--;
                return;
            }
            // Control.Invoke runs the handler synchronously here, because this code already runs
            // on the UI thread through the timer.
            this.pgBar.Invoke(new EventHandler(this.pgBar_ThreadUpdate));
        }

        /// <summary>
        /// Stops after the item in progress. Finish then saves and removes only the m_cntDel items
        /// already deleted, and the rest stay selected with their rows untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Finish();            
        }

        /// <summary>
        /// Saves the deletions, removes their tree nodes and closes the dialog. It reads the first
        /// m_cntDel selected items, which are exactly the ones DeleteOne marked, because failed
        /// items were unselected.
        /// </summary>
        private void Finish()
        {
            string msg;
            string title;

            // The table of each kind among the deleted items is saved, the last kind first, so the
            // data items listed after the folders are saved before the folders' save reloads them.
            bool bSaved = true;
            for (int i = m_cntDel - 1; i >= 0; i--)
                if (i == 0 || this.listView.SelectedItems[i].ImageIndex != this.listView.SelectedItems[i - 1].ImageIndex)
                    bSaved &= this.DeleteOneSucceed(this.listView.SelectedItems[i].ImageIndex, this.treeView.SelectedNode.ImageIndex);
            // If any save failed, the dialog closes here without touching the tree, so its nodes
            // still list every item.
            if (!bSaved)
            {
                msg =
                    "Failed to delete. Can not set the configuration of database!\n Please check if any devices, folders, or dataitems use the selected items.";
                title = "Error";
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            this.timer1.Enabled = false;
            // BeginUpdate holds tree repainting until EndUpdate, so all the removals draw at once.
            this.treeView.BeginUpdate();

            for (int i = 0; i < m_cntDel; i++)
            {
                // A child node is removed only when both its Tag ID and its icon index match the
                // item, so a node of another kind with the same ID stays.
                for (int j = 0; j < this.treeView.SelectedNode.Nodes.Count; j++)
                    if (((Int32)this.treeView.SelectedNode.Nodes[j].Tag == (Int32)this.listView.SelectedItems[i].Tag) &&
                        (this.treeView.SelectedNode.Nodes[j].ImageIndex == this.listView.SelectedItems[i].ImageIndex))
                    {                        
                        this.treeView.SelectedNode.Nodes[j].Remove();
                    }
            }

            this.treeView.EndUpdate();
            // Fills the bar's extra final step now that saving has succeeded.
            this.pgBar.Invoke(new EventHandler(this.pgBarFinish_ThreadUpdate));

            // Counts only successful deletions. Cancel before the first item finishes reports 0
            // items.
            msg = this.m_cntDel.ToString() + " items have successfully deleted!";
            title = "Delete Information";
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);

            Close();
        }

        /// <summary>
        /// The timer was created in components, so it is disposed with them here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the timer ticks every 10 ms, and with ControlBox off the title bar has
        /// no close button. The dialog is closed through Cancel or Finish.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pgBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 29);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pgBar
            // 
            this.pgBar.Location = new System.Drawing.Point(10, 8);
            this.pgBar.Name = "pgBar";
            this.pgBar.Size = new System.Drawing.Size(331, 33);
            this.pgBar.TabIndex = 2;
            // 
            // FormDeleting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 61);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pgBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeleting";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormDeleting";
            this.Load += new System.EventHandler(this.FormDeleting_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDeleting_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
