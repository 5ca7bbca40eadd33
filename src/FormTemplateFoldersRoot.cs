/*
 * Edits one root-level template folder row held in the typed dataset behind m_compMDB, and keeps
 * the selected tree node's text in step with it. The rows live in either the Template1FoldersRoot
 * table or the Template2FoldersRoot table. The constructor picks new or existing mode, and which
 * table to use, from the selected node's image index. On load the text boxes are filled with
 * defaults or from the stored row. After that, any edit enables Apply and Reset, and Apply or
 * Enter routes to NewOne for an insert or ApplyDataSet for an update. When a form for an unsaved
 * new folder is closed, it offers to save and then removes the placeholder node if the folder is
 * still unsaved. Programmatic fills set m_bRefreshConfiguration so that their TextChanged events
 * do not count as user edits.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace AdamOPC
{
	/// <summary>
	/// Both constructors read treeView.SelectedNode right away, so a node must be selected before
	/// the form is created, or a NullReferenceException is thrown.
	/// </summary>
	public class FormTemplateFoldersRoot : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.PictureBox pictureBox2;

		/// <summary>
		/// Key of the row being edited; -1 means no row exists yet, which is the state of a new
		/// folder until NewOne stores it.
		/// </summary>
		private int m_ID = -1;			
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelInfo;
		private Advantech.CompOPC.CompMDB m_compMDB;
		/// <summary>
		/// While true, IsModifiedState ignores calls, so text set by RefreshConfiguration or
		/// InitialConfiguration does not enable the buttons or mark the form modified.
		/// </summary>
		private bool m_bRefreshConfiguration;

        /// <summary>
        /// True selects the Template1FoldersRoot table and pictureBox1, false selects
        /// Template2FoldersRoot and pictureBox2, in every read and write below.
        /// </summary>
        private bool m_bIsTemplate1Folders;
		private bool m_IsNew;
		/// <summary>
		/// The node selected when the form was built: for a new folder it is the placeholder that
		/// NewOne renames and retags, or that Reset and closing remove.
		/// </summary>
		private System.Windows.Forms.TreeNode m_inTreeNode;

		/// <summary>
		/// Set only by IsModifiedState(true) and cleared by reloads; ConfirmApply reads it to
		/// decide whether to ask about saving.
		/// </summary>
		private bool m_bIsModified;

		/// <summary>
		/// Standard disposal of designer components; the shared tree view, status label and
		/// database object passed in are not disposed here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTemplateFoldersRoot));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(56, 21);
            label1.Name = "labName";
            label1.Size = new System.Drawing.Size(35, 12);
            label1.TabIndex = 39;
            label1.Text = "Name:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(30, 60);
            label2.Name = "label1";
            label2.Size = new System.Drawing.Size(61, 12);
            label2.TabIndex = 45;
            label2.Text = "Description:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 42;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 43;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 45);
            this.pictureBox1.TabIndex = 41;
            this.pictureBox1.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 40;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(110, 57);
            this.txtDescription.MaxLength = 50;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(300, 22);
            this.txtDescription.TabIndex = 44;
            this.txtDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtDescription.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(15, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(35, 45);
            this.pictureBox2.TabIndex = 41;
            this.pictureBox2.TabStop = false;
            // 
            // FormTemplateFoldersRoot
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(576, 430);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(label2);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(label1);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormTemplateFoldersRoot";
            this.ShowIcon = false;
            this.Text = "FormTemplateFoldersRoot";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTemplateFoldersRoot_FormClosed);
            this.Load += new System.EventHandler(this.FormTemplateFoldersRoot_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Existing-folder mode: the table is chosen by comparing the selected node's image with
		/// TreeNodeImageIndex.templateFloderRoot1, the same index NewOne gives to saved Template1
		/// folders.
		/// </summary>
		public FormTemplateFoldersRoot(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView,ref ToolStripStatusLabel i_StatusLabelInfo,int i_ID)
		{
            // existing TemplateFoldersRoot
			InitializeComponent();

			this.m_compMDB = i_compMDB;
			this.treeView = i_treeView;
			this.StatusLabelInfo = i_StatusLabelInfo;
			this.m_ID = i_ID;
			// Stored so later code can still reach this node if the tree's selection changes.
			this.m_inTreeNode = this.treeView.SelectedNode;
			this.m_IsNew = false;
			this.m_bIsModified = false;
            
            // Any other image index falls into the Template2 branch.
            if (this.treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.templateFloderRoot1)
            {
                this.m_bIsTemplate1Folders = true;
                this.pictureBox1.Visible = true;
                this.pictureBox2.Visible = false;
            }
            else
            {
                this.m_bIsTemplate1Folders = false;
                this.pictureBox1.Visible = false;
                this.pictureBox2.Visible = true;
            }
		}
		// Parameter : new
		public FormTemplateFoldersRoot(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
		{
            // new TemplateFoldersRoot
			InitializeComponent();

			// Only the references are stored, so status text and node changes made here show up in
			// the caller's controls.
			this.m_compMDB = i_compMDB;
			this.treeView = i_treeView;
			this.StatusLabelInfo = i_StatusLabelInfo;
			
			// No row exists yet; NewOne replaces this with the key it allocates.
			this.m_ID = -1;
			this.m_inTreeNode = this.treeView.SelectedNode;
			this.m_IsNew = true;
			this.m_bIsModified = false;

            // New-folder mode tests a different enum, ImgList_TreeView.NewTemplate1Root, because
            // the placeholder node carries a "new" image until NewOne swaps it for the
            // saved-folder image.
            if (this.treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.NewTemplate1Root)
            {
                this.m_bIsTemplate1Folders = true;
                this.pictureBox1.Visible = true;
                this.pictureBox2.Visible = false;
            }
            else
            {
                this.m_bIsTemplate1Folders = false;
                this.pictureBox1.Visible = false;
                this.pictureBox2.Visible = true;
            }
		}

		/// <summary>
		/// Exceptions from the initial fill are shown in a message box instead of propagating, so
		/// the form still opens.
		/// </summary>
		private void FormTemplateFoldersRoot_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (this.m_IsNew)
				{
					InitialConfiguration();
				}
				else
				{
					RefreshConfiguration();
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				string caption = "Exception";
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}			
		}

		/// <summary>
		/// Reloads both text boxes from the stored row for m_ID and leaves Apply and Reset
		/// disabled.
		/// </summary>
		private void RefreshConfiguration()
		{
			// Discards any pending edit state, because the fields are about to match the database
			// row again.
			this.m_bIsModified = false;
			this.m_bRefreshConfiguration = true;
            System.Data.DataRow[] rowFind;

            if (this.m_bIsTemplate1Folders)
            {
                // Select uses m_ID as a filter string; anything other than exactly one match
                // leaves the boxes unchanged and writes a failure note to the shared status label.
                rowFind = this.m_compMDB.dataSet.Template1FoldersRoot.Select("ID = '" + this.m_ID.ToString() + "'");
                if (rowFind.Length == 1)
                {
                    Advantech.CompOPC.DataSetTCP.Template1FoldersRootRow rowTemplate1Folders = (Advantech.CompOPC.DataSetTCP.Template1FoldersRootRow)rowFind[0];
                    this.txtName.Text = rowTemplate1Folders.Name;
                    // A null Description is shown as an empty box, which mirrors ApplyDataSet
                    // storing an empty box as null.
                    if (!rowTemplate1Folders.IsDescriptionNull())
                        this.txtDescription.Text = rowTemplate1Folders.Description;
                    else
                        this.txtDescription.Text = "";
                }
                else
                    this.StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }
            else
            {
                rowFind = this.m_compMDB.dataSet.Template2FoldersRoot.Select("ID = '" + this.m_ID.ToString() + "'");
                if (rowFind.Length == 1)
                {
                    Advantech.CompOPC.DataSetTCP.Template2FoldersRootRow rowTemplate2Folders = (Advantech.CompOPC.DataSetTCP.Template2FoldersRootRow)rowFind[0];
                    this.txtName.Text = rowTemplate2Folders.Name;
                    if (!rowTemplate2Folders.IsDescriptionNull())
                        this.txtDescription.Text = rowTemplate2Folders.Description;
                    else
                        this.txtDescription.Text = "";
                }
                else
                    this.StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }

			// The flag must be cleared before IsModifiedState(false), otherwise that call would be
			// ignored and the buttons would stay enabled.
			this.m_bRefreshConfiguration = false;
			IsModifiedState(false);
		}

		/// <summary>
		/// Lets the caller point this open form at another existing row: it re-reads the table
		/// choice from the currently selected node and reloads, while m_IsNew and m_inTreeNode keep
		/// their values.
		/// </summary>
		public void SetCurrencyManagerPos(int i_ID)
		{
			this.m_ID = i_ID;

            if (this.treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.templateFloderRoot1)
            {
                this.m_bIsTemplate1Folders = true;
                this.pictureBox1.Visible = true;
                this.pictureBox2.Visible = false;
            }
            else
            {
                this.m_bIsTemplate1Folders = false;
                this.pictureBox1.Visible = false;
                this.pictureBox2.Visible = true;
            }

			RefreshConfiguration();
		}

		/// <summary>
		/// Enables or disables both buttons together. A false argument never clears m_bIsModified;
		/// only reloads and InitialConfiguration reset it.
		/// </summary>
		private void IsModifiedState(bool i_bModified)
		{
			if (!m_bRefreshConfiguration)
			{
				btnApply.Enabled = i_bModified; 
				btnReset.Enabled = i_bModified;
				if (i_bModified)
				{
					this.m_bIsModified = true;
				}
			}
		}

		/// <summary>
		/// Validates the name, checks that it is unique, writes it into the existing row and saves
		/// the table through m_compMDB; returns false on every failure path after showing a
		/// message.
		/// </summary>
		private bool ApplyDataSet()
		{
			try
			{   
				if (!CheckInputName())
				{
					return false;
				}
				System.Data.DataRow[] rowFind;
                if (this.m_bIsTemplate1Folders)
                {
                    // The row is looked up again on each Apply, so a row deleted elsewhere ends up
                    // in the "Can not get the information" branch.
                    rowFind = this.m_compMDB.dataSet.Template1FoldersRoot.Select("ID = '" + this.m_ID.ToString() + "'");
                    if (rowFind.Length == 1)
                    {
                        Advantech.CompOPC.DataSetTCP.Template1FoldersRootRow rowTempalte1Folders = (Advantech.CompOPC.DataSetTCP.Template1FoldersRootRow)rowFind[0];

                        // names must be unique among folders with the same parent
                        for (int i = 0; i < this.m_compMDB.dataSet.Template1FoldersRoot.Rows.Count; i++)
                        {
                            // Uniqueness is case-sensitive and scoped to siblings with the same
                            // ParentID, skipping the row itself. Example: with rows {ID 3, Parent
                            // 1, "A"} and {ID 5, Parent 1, "B"}, renaming row 5 to "A" is
                            // rejected, while keeping row 5 as "B" passes because its own ID is
                            // skipped.
                            if (this.m_compMDB.dataSet.Template1FoldersRoot[i].ID != this.m_ID && this.m_compMDB.dataSet.Template1FoldersRoot[i].ParentID == rowTempalte1Folders.ParentID && this.txtName.Text == this.m_compMDB.dataSet.Template1FoldersRoot[i].Name)
                            {
                                string message = "Can't update Template Folder '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\" + this.txtName.Text + "'. Template Folder with the name you specified already exists. Specify a different Template Folder name.";
                                string caption = "Error";
                                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                                return false;
                            }
                        }

                        // BeginEdit and EndEdit group the name and description changes into one
                        // row edit before the table is saved.
                        rowTempalte1Folders.BeginEdit();
                        rowTempalte1Folders.Name = this.txtName.Text;
                        // An empty description box is stored as DB null rather than as an empty
                        // string.
                        if (this.txtDescription.Text.Length != 0)
                        {
                            rowTempalte1Folders.Description = this.txtDescription.Text;
                        }
                        else
                        {
                            rowTempalte1Folders.SetDescriptionNull();
                        }
                        rowTempalte1Folders.EndEdit();
                        // Only after the row save succeeds does it call AddSequenceNum with the
                        // "$" key, save IDSequences, disable the buttons and rename the tree node.
                        if (this.m_compMDB.UpdateData_Template1FoldersRoot())
                        {
                            this.m_compMDB.AddSequenceNum("$Template1FoldersRoot");
                            this.m_compMDB.UpdateData_IDSequences();
                            IsModifiedState(false);
                            this.treeView.SelectedNode.Text = this.txtName.Text;
                            // Reloads from the saved row so the boxes and modified flags match
                            // what was stored.
                            RefreshConfiguration();
                        }
                        else
                        {
                            string message = "Failed to apply setting.";
                            string caption = "Error";
                            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                    else
                    {
                        string message = "Failed to apply setting. Can not get the information of database!";
                        string caption = "Error";
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                else
                {
                    // Mirrors the Template1 branch against Template2FoldersRoot, with the same
                    // sibling-scoped name check and null-description rule.
                    rowFind = this.m_compMDB.dataSet.Template2FoldersRoot.Select("ID = '" + this.m_ID.ToString() + "'");
                    if (rowFind.Length == 1)
                    {
                        Advantech.CompOPC.DataSetTCP.Template2FoldersRootRow rowTemplate2Folders = (Advantech.CompOPC.DataSetTCP.Template2FoldersRootRow)rowFind[0];

                        // names must be unique among folders with the same parent
                        for (int i = 0; i < this.m_compMDB.dataSet.Template2FoldersRoot.Rows.Count; i++)
                        {
                            if (this.m_compMDB.dataSet.Template2FoldersRoot[i].ID != this.m_ID && this.m_compMDB.dataSet.Template2FoldersRoot[i].ParentID == rowTemplate2Folders.ParentID && this.txtName.Text == this.m_compMDB.dataSet.Template2FoldersRoot[i].Name)
                            {
                                string message = "Can't update Template Folder '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\" + this.txtName.Text + "'. Template Folder with the name you specified already exists. Specify a different Template Folder name.";
                                string caption = "Error";
                                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                                return false;
                            }
                        }

                        rowTemplate2Folders.BeginEdit();
                        rowTemplate2Folders.Name = this.txtName.Text;
                        if (this.txtDescription.Text.Length != 0)
                        {
                            rowTemplate2Folders.Description = this.txtDescription.Text;
                        }
                        else
                        {
                            rowTemplate2Folders.SetDescriptionNull();
                        }
                        rowTemplate2Folders.EndEdit();
                        if (this.m_compMDB.UpdateData_Template2FoldersRoot())
                        {
                            this.m_compMDB.AddSequenceNum("$Template2FoldersRoot");
                            this.m_compMDB.UpdateData_IDSequences();
                            IsModifiedState(false);
                            // This branch updates the buttons and the node text but does not call
                            // RefreshConfiguration afterwards.
                            this.treeView.SelectedNode.Text = this.txtName.Text;
                        }
                        else
                        {
                            string message = "Failed to apply setting.";
                            string caption = "Error";
                            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                    else
                    {
                        string message = "Failed to apply setting. Can not get the information of database!";
                        string caption = "Error";
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                return true;

            }
            catch (System.Exception ex)
			{
				string message = ex.Message;
				string caption = "Error";
								MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;

			}
		}

		/// <summary>
		/// Only an empty name is rejected; the designer limits the length to 50, and
		/// whitespace-only names pass this check.
		/// </summary>
		private bool CheckInputName()
		{
			if (this.txtName.Text.Length == 0)
			{
				// Builds the path from the selected node's parent, so the selected node must have
				// a parent when this message is built.
				string message = "Can't update Template Folders Root '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
				string caption = "Error";
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

            return true;
		}
		
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Reset and cancel of modified contents. 
			if (this.m_IsNew)
			{
				// For an unsaved folder, selection moves to the parent first, then the placeholder
				// is detached; a node with no parent is left in place.
				this.treeView.SelectedNode = this.m_inTreeNode.Parent;
				if (this.m_inTreeNode.Parent != null)
					this.m_inTreeNode.Remove();
			}
			else
			{
				// For an existing folder, Reset just reloads the stored values and disables both
				// buttons again.
				RefreshConfiguration();
			}
		}

		// Apply current data setting.
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// m_IsNew becomes false once NewOne succeeds, so later Apply clicks update the row
			// instead of inserting another one.
			if (this.m_IsNew)
			{
				NewOne();
			}
			else
			{
				ApplyDataSet();
			}
		}
		
		// TextBox's TextChanged event handler.
		private void txt_TextChanged(object sender, System.EventArgs e)
		{
			// Accept the data;
			IsModifiedState(true);
		}
		
		// Apply the setting when Enter is pressed.
		private void ctlKeyPressEnterApply(KeyPressEventArgs e)
		{
			// key press enter and btnApply button is enable
			if (e.KeyChar == (char)Keys.Enter && btnApply.Enabled)
			{
				// Enter only acts while Apply is enabled, so pressing it right after a save, when
				// the buttons are disabled, does nothing.
				if (this.m_IsNew)
				{
					NewOne();
				}
				else
				{
					ApplyDataSet();
				}
			}
		}
		
		// TextBox's KeyPress event handler.
		private void txt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Both text boxes share this handler, so Enter in either box applies.
			ctlKeyPressEnterApply(e);
		}
		
		/// <summary>
		/// Fills the default name for the chosen table and enables both buttons directly, so a new
		/// folder can be saved without any edit. m_bIsModified stays false, so closing without
		/// editing gives no save prompt.
		/// </summary>
		private void InitialConfiguration()
		{
			this.m_bRefreshConfiguration = true;
            if (m_bIsTemplate1Folders)
            {
                this.txtName.Text = "NewSimpleTemplate";
            }
            else
            {
                this.txtName.Text = "NewParameterizedTemplate";
            }
            this.txtDescription.Text = "";

			// Cleared before the buttons are set; those assignments do not go through
			// IsModifiedState in any case.
			this.m_bRefreshConfiguration = false;

			this.btnApply.Enabled = true;
			this.btnReset.Enabled = true;

			this.m_bIsModified = false;
		}

		/// <summary>
		/// Public so the caller can move keyboard focus to the name box after showing the form.
		/// </summary>
		public void Focus_txtName()
		{
			this.txtName.Focus();
		}

		private void FormTemplateFoldersRoot_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// A successful save inside ConfirmApply sets m_IsNew to false, which is why the same
			// flag is tested again below instead of once.
			if (this.m_IsNew)
			{
				ConfirmApply();
			}

			if (this.m_IsNew)
			{
				// BeginUpdate and EndUpdate wrap the removal of the still-unsaved placeholder so
				// the tree redraws once.
				this.treeView.BeginUpdate();
				if (this.m_inTreeNode.Parent != null)
				{
					this.m_inTreeNode.Remove();
				}
				this.treeView.EndUpdate();
			}
		}

		// Confirm the correct action.
		private void ConfirmApply()
		{
			// Prompts only after a user edit; answering No closes without saving.
			if (this.m_bIsModified)
			{
				string message = "The data has been changed.\nDo you want to save the changes?";
				string caption = "Confirm";
				
				if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (m_IsNew)
					{
						NewOne();
					}
					else
					{
						ApplyDataSet();
					}
				}
			}
			return;
		}

		/// <summary>
		/// Inserts a new root folder row, allocating its ID and Sequence from IDSequences, then
		/// turns the placeholder node into a saved folder node. Returns false after showing a
		/// message on any failure.
		/// </summary>
		private bool NewOne()
		{
			try
			{
				if (!CheckInputName())
				{
					return false;
				}
				
                if (this.m_bIsTemplate1Folders)
                {
                    // uniqueness of name
                    for (int i = 0; i < this.m_compMDB.dataSet.Template1FoldersRoot.Rows.Count; i++)
                    {
                        // Unlike ApplyDataSet, this check compares the name against every row in
                        // the table, whatever its ParentID, and is case-sensitive.
                        if (this.txtName.Text == this.m_compMDB.dataSet.Template1FoldersRoot[i].Name)
                        {
                            string message = "Can't insert Simple Template Folder '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\" + this.txtName.Text + "'. Template Folder with the name you specified already exists. Specify a different Template Folder name.";
                            string caption = "Error";
							MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
                    }

                    Advantech.CompOPC.DataSetTCP.IDSequencesDataTable dtIDSequences = this.m_compMDB.dataSet.IDSequences;
                    Advantech.CompOPC.DataSetTCP.Template1FoldersRootDataTable dtTemplate1FoldersRoot = this.m_compMDB.dataSet.Template1FoldersRoot;

                    // NewTemplate1FoldersRootRow creates a detached row; it joins the table only
                    // at AddTemplate1FoldersRootRow below.
                    Advantech.CompOPC.DataSetTCP.Template1FoldersRootRow rowTemplate1Folders = dtTemplate1FoldersRoot.NewTemplate1FoldersRootRow();

					rowTemplate1Folders.BeginEdit();
                    rowTemplate1Folders.Name = this.txtName.Text;
                    if (this.txtDescription.Text.Length != 0)
                    {
                        rowTemplate1Folders.Description = this.txtDescription.Text;
                    }
                    else
                    {
                        rowTemplate1Folders.SetDescriptionNull();
                    }
                    // ID
                    Advantech.CompOPC.DataSetTCP.IDSequencesRow rowIDSequences1;
                    // The sequence row stores the next free key: if its ID is 7, the folder gets
                    // ID 7 and the counter becomes 8. A missing sequence row gives null here and
                    // ends in the outer catch.
                    rowIDSequences1 = dtIDSequences.FindBySeqName("Template1FoldersRoot");
                    rowTemplate1Folders.ID = rowIDSequences1.ID;
                    rowIDSequences1.ID = (rowIDSequences1.ID + 1);
                    // ParentID
                    rowTemplate1Folders.ParentID = 1;
                    // Sequence
                    Advantech.CompOPC.DataSetTCP.IDSequencesRow rowIDSequences2;
                    rowIDSequences2 = dtIDSequences.FindBySeqName("$Template1FoldersRoot");
                    rowTemplate1Folders.Sequence = rowIDSequences2.ID;
                    rowIDSequences2.ID = (rowIDSequences2.ID + 1);
                    // IDSequences is saved before the folder row is added and saved, so both
                    // counters stay advanced even if the later UpdateData_Template1FoldersRoot
                    // call fails.
                    this.m_compMDB.UpdateData_IDSequences();

					rowTemplate1Folders.EndEdit();
                    // The row is added after EndEdit, so the table receives it with all columns
                    // set.
                    dtTemplate1FoldersRoot.AddTemplate1FoldersRootRow(rowTemplate1Folders);
                    if (this.m_compMDB.UpdateData_Template1FoldersRoot())
                    {
                        IsModifiedState(false);
                        // Adopting the allocated key lets later Apply and Reset calls find this
                        // row through m_ID.
                        this.m_ID = rowTemplate1Folders.ID;
                        this.m_inTreeNode.Text = this.txtName.Text;
                        this.m_inTreeNode.NodeFont = new System.Drawing.Font(this.treeView.Font, FontStyle.Regular);
                        // The image switches to templateFloderRoot1, the index the existing-folder
                        // constructor and SetCurrencyManagerPos test, so reopening this node
                        // selects Template1FoldersRoot.
                        this.m_inTreeNode.ImageIndex = (int)TreeNodeImageIndex.templateFloderRoot1;
                        this.m_inTreeNode.SelectedImageIndex = (int)TreeNodeImageIndex.templateFloderRoot1;
                        // The node's Tag carries the new row's ID for code that reads it from the
                        // tree.
                        this.m_inTreeNode.Tag = this.m_ID;
                        // Clearing m_IsNew before the reload keeps FormClosed and Reset from
                        // removing a node that now has a saved row.
                        this.m_IsNew = false;
                        RefreshConfiguration();
                    }
                    else
                    {
                        string message = "Failed to add new simple template root folder.";
                        string caption = "Error";
						MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
                    }
                }
                else
                {
                    // uniqueness of name
                    for (int i = 0; i < this.m_compMDB.dataSet.Template2FoldersRoot.Rows.Count; i++)
                    {
                        // Same table-wide, case-sensitive duplicate test, applied to
                        // Template2FoldersRoot.
                        if (this.txtName.Text == this.m_compMDB.dataSet.Template2FoldersRoot[i].Name)
                        {
                            string message = "Can't insert Parameterized Template Folder '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\" + this.txtName.Text + "'. Template Folder with the name you specified already exists. Specify a different Template Folder name.";
                            string caption = "Error";
                            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                    }

                    Advantech.CompOPC.DataSetTCP.IDSequencesDataTable dtIDSequences = this.m_compMDB.dataSet.IDSequences;
                    Advantech.CompOPC.DataSetTCP.Template2FoldersRootDataTable dtTemplate2FoldersRoot = this.m_compMDB.dataSet.Template2FoldersRoot;

                    Advantech.CompOPC.DataSetTCP.Template2FoldersRootRow rowTemplate2Folders = dtTemplate2FoldersRoot.NewTemplate2FoldersRootRow();

                    rowTemplate2Folders.BeginEdit();
                    rowTemplate2Folders.Name = this.txtName.Text;
                    if (this.txtDescription.Text.Length != 0)
                    {
                        rowTemplate2Folders.Description = this.txtDescription.Text;
                    }
                    else
                    {
                        rowTemplate2Folders.SetDescriptionNull();
                    }
                    // ID
                    Advantech.CompOPC.DataSetTCP.IDSequencesRow rowIDSequences1;
                    // Keys come from the "Template2FoldersRoot" and "$Template2FoldersRoot"
                    // counters, following the same take-then-increment order as the Template1
                    // branch.
                    rowIDSequences1 = dtIDSequences.FindBySeqName("Template2FoldersRoot");
                    rowTemplate2Folders.ID = rowIDSequences1.ID;
                    rowIDSequences1.ID = (rowIDSequences1.ID + 1);
                    // ParentID
                    rowTemplate2Folders.ParentID = 1;
                    // Sequence
                    Advantech.CompOPC.DataSetTCP.IDSequencesRow rowIDSequences2;
                    rowIDSequences2 = dtIDSequences.FindBySeqName("$Template2FoldersRoot");
                    rowTemplate2Folders.Sequence = rowIDSequences2.ID;
                    rowIDSequences2.ID = (rowIDSequences2.ID + 1);
                    this.m_compMDB.UpdateData_IDSequences();

                    rowTemplate2Folders.EndEdit();
                    dtTemplate2FoldersRoot.AddTemplate2FoldersRootRow(rowTemplate2Folders);
                    if (this.m_compMDB.UpdateData_Template2FoldersRoot())
                    {
                        IsModifiedState(false);
                        this.m_ID = rowTemplate2Folders.ID;
                        this.m_inTreeNode.Text = this.txtName.Text;
                        this.m_inTreeNode.NodeFont = new System.Drawing.Font(this.treeView.Font, FontStyle.Regular);
                        // templateFolderRoot2 does not equal templateFloderRoot1, so the
                        // existing-folder constructor later picks the Template2 table for this
                        // node.
                        this.m_inTreeNode.ImageIndex = (int)TreeNodeImageIndex.templateFolderRoot2;
                        this.m_inTreeNode.SelectedImageIndex = (int)TreeNodeImageIndex.templateFolderRoot2;
                        this.m_inTreeNode.Tag = this.m_ID;
                        this.m_IsNew = false;
                        RefreshConfiguration();
                    }
                    else
                    {
                        string message = "Failed to add new simple template root folder.";
                        string caption = "Error";
						MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
                    }
                }
				return true;
			} 
			catch (System.Exception ex)
			{
				// Any exception from validation, key allocation or the saves is reported in a
				// message box and turns into a false return, with no rollback of changes already
				// made.
				string message = ex.Message;
				string caption = "Exception";
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}
	}
}
