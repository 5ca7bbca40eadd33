/*
 * A borderless embedded form holds the name and simulate flag of one template folder, backed by
 * the table that the node's image selects. Edits raise change events that enable Apply and Reset
 * through IsModifiedState, except while m_bRefreshConfiguration is set during filling in code.
 * Apply updates the row found by m_ID through ApplyDataSet, or for a placeholder inserts a row and
 * turns the node into a saved one through NewOne. Closing while still in new mode offers to save
 * when edited, then removes the unsaved placeholder from the tree.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AdamOPC
{
	/// <summary>
	/// Settings panel for one folder of a simple (Template1Folders) or parameterized
	/// (Template2Folders) template, directly under the template root or inside another template
	/// folder. It can edit an existing row by ID, or fill in a new placeholder tree node that is
	/// inserted into the table when applied.
	/// </summary>
	public class FormTemplateFolders : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.CheckBox chbxSimulate;
		private System.Windows.Forms.PictureBox pictureBox2;

		/// <summary>
		/// Stays -1 while the folder has no row yet; NewOne replaces it with the inserted row's ID.
		/// </summary>
		private int m_ID = -1;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelInfo;
		private Advantech.CompOPC.CompMDB m_compMDB;
		/// <summary>
		/// While true, IsModifiedState ignores calls, so filling the controls in code does not
		/// count as an edit.
		/// </summary>
		private bool m_bRefreshConfiguration;

		private bool m_bIsTemplate1Folders;
		/// <summary>
		/// True until NewOne succeeds; it decides whether Apply, Enter and Reset insert and discard
		/// or update and reload.
		/// </summary>
		private bool m_IsNew;
		private System.Windows.Forms.TreeNode m_inTreeNode;

		/// <summary>
		/// Set only by a real edit and cleared by a reload or a fresh start; ConfirmApply asks to
		/// save only when it is true.
		/// </summary>
		private bool m_bIsModified;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTemplateFolders));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chbxSimulate = new System.Windows.Forms.CheckBox();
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
            label2.Location = new System.Drawing.Point(56, 60);
            label2.Name = "labSimulate";
            label2.Size = new System.Drawing.Size(48, 12);
            label2.TabIndex = 45;
            label2.Text = "Simulate:";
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
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.ctl_Changed);
            // 
            // chbxSimulate
            // 
            this.chbxSimulate.Location = new System.Drawing.Point(110, 55);
            this.chbxSimulate.Name = "chbxSimulate";
            this.chbxSimulate.Size = new System.Drawing.Size(103, 24);
            this.chbxSimulate.TabIndex = 44;
            this.chbxSimulate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_KeyPress);
            this.chbxSimulate.CheckedChanged += new System.EventHandler(this.ctl_Changed);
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
            // FormTemplateFolders
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(576, 430);
            this.Controls.Add(this.chbxSimulate);
            this.Controls.Add(label2);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(label1);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormTemplateFolders";
            this.ShowIcon = false;
            this.Text = "FormTemplateFolders";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTemplateFolders_FormClosed);
            this.Load += new System.EventHandler(this.FormTemplateFolders_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public FormTemplateFolders(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
		{
			// existing TemplateFolders
			InitializeComponent();

			this.m_compMDB = i_compMDB;
			this.treeView = i_treeView;
			this.StatusLabelInfo = i_StatusLabelInfo;
			this.m_ID = i_ID;
			this.m_inTreeNode = this.treeView.SelectedNode;
			this.m_IsNew = false;
			this.m_bIsModified = false;
			// SelectTable runs here so the table choice is known before Load reads a row.
			SelectTable();
		}
		// Parameter : new
		public FormTemplateFolders(ref Advantech.CompOPC.CompMDB i_compMDB, ref TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
		{
			// new TemplateFolders
			InitializeComponent();

			this.m_compMDB = i_compMDB;
			this.treeView = i_treeView;
			this.StatusLabelInfo = i_StatusLabelInfo;

			this.m_ID = -1;
			this.m_inTreeNode = this.treeView.SelectedNode;
			this.m_IsNew = true;
			this.m_bIsModified = false;
			SelectTable();
		}

		/// <summary>
		/// The node's image decides the table: 17 (saved) or 29 (new) is a simple template folder,
		/// 19 or 30 a parameterized one.
		/// </summary>
		private void SelectTable()
		{
			// Both picture boxes sit at the same spot, so only the matching icon shows.
			this.m_bIsTemplate1Folders = (this.m_inTreeNode.ImageIndex == (int)TreeNodeImageIndex.templateFolder1 || this.m_inTreeNode.ImageIndex == (int)ImgList_TreeView.NewTemplate1Folder);
			this.pictureBox1.Visible = this.m_bIsTemplate1Folders;
			this.pictureBox2.Visible = !this.m_bIsTemplate1Folders;
		}

		private DataTable GetTable()
		{
			if (this.m_bIsTemplate1Folders)
				return this.m_compMDB.dataSet.Template1Folders;
			return this.m_compMDB.dataSet.Template2Folders;
		}

		private bool UpdateData()
		{
			if (this.m_bIsTemplate1Folders)
				return this.m_compMDB.UpdateData_Template1Folders();
			return this.m_compMDB.UpdateData_Template2Folders();
		}

		private void FormTemplateFolders_Load(object sender, System.EventArgs e)
		{
			// Any exception while filling is shown in a message box, leaving the controls with
			// whatever they held.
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

		private void RefreshConfiguration()
		{
			this.m_bIsModified = false;
			// Set before the controls are filled so their change events do not enable Apply and
			// Reset.
			this.m_bRefreshConfiguration = true;
			// Rows.Find looks the ID up by the table's primary key; a missing row leaves the
			// controls as they were and is reported only in the status bar.
			DataRow row = GetTable().Rows.Find(this.m_ID);
			if (row != null)
			{
				this.txtName.Text = (string)row["Name"];
				this.chbxSimulate.Checked = (bool)row["Simulate"];
			}
			else
				this.StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";

			this.m_bRefreshConfiguration = false;
			// Called after the flag is cleared so it takes effect: Apply and Reset end up disabled
			// after every reload.
			IsModifiedState(false);
		}

		public void SetCurrencyManagerPos(int i_ID)
		{
			// Lets the same panel show another saved folder: the selected node is re-read and the
			// table chosen again before loading, since the new node may use the other table.
			this.m_ID = i_ID;
			this.m_inTreeNode = this.treeView.SelectedNode;
			SelectTable();
			RefreshConfiguration();
		}

		private void IsModifiedState(bool i_bModified)
		{
			// Passing false disables both buttons but never clears m_bIsModified; only
			// RefreshConfiguration and InitialConfiguration do that.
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
		/// Returns false when the name is empty, duplicated among the folders with the same
		/// parent, the row is not found, the save fails or an exception occurs.
		/// </summary>
		private bool ApplyDataSet()
		{
			try
			{
				if (!CheckInputName())
				{
					return false;
				}
				DataRow row = GetTable().Rows.Find(this.m_ID);
				if (row == null)
				{
					string message = "Failed to apply setting. Can not get the information of database!";
					string caption = "Error";
					MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				// The row being edited is passed here, whereas NewOne passes null because no row
				// exists yet.
				if (FormDevices.IsNameTaken(this.m_inTreeNode, "Template Folder", row, this.txtName.Text))
				{
					return false;
				}
				row.BeginEdit();
				row["Name"] = this.txtName.Text;
				row["Simulate"] = this.chbxSimulate.Checked;
				row.EndEdit();
				// The sequence counter is bumped and saved only after a successful table save;
				// then the tree node takes the new name and the form reloads from the row.
				if (UpdateData())
				{
					this.m_compMDB.AddSequenceNum("$" + GetTable().TableName);
					this.m_compMDB.UpdateData_IDSequences();
					IsModifiedState(false);
					this.m_inTreeNode.Text = this.txtName.Text;
					RefreshConfiguration();
				}
				else
				{
					string message = "Failed to apply setting.";
					string caption = "Error";
					MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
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

		private bool CheckInputName()
		{
			// Only emptiness is checked here; duplicate names are checked separately through
			// FormDevices.IsNameTaken.
			if (this.txtName.Text.Length == 0)
			{
				string message = "Can't update Template Folder '\\\\" + this.m_inTreeNode.Parent.FullPath + "\\<empty>'. Value in field 'Name' is require.";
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
				// The selection moves to the parent first, then the placeholder node is detached.
				this.treeView.SelectedNode = this.m_inTreeNode.Parent;
				// A node with no parent is left in place.
				if (this.m_inTreeNode.Parent != null)
					this.m_inTreeNode.Remove();
			}
			else
			{
				RefreshConfiguration();
			}
		}

		// Apply current data setting.
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			if (this.m_IsNew)
			{
				NewOne();
			}
			else
			{
				ApplyDataSet();
			}
		}

		private void ctl_Changed(object sender, System.EventArgs e)
		{
			// Accept the data;
			IsModifiedState(true);
		}

		// Apply the setting when Enter is pressed.
		private void ctl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter applies only while Apply is enabled, so an unchanged saved folder is not
			// written again.
			if (e.KeyChar == (char)Keys.Enter && btnApply.Enabled)
			{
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

		private void InitialConfiguration()
		{
			// Fills the default name without marking the form modified.
			this.m_bRefreshConfiguration = true;
			this.txtName.Text = "NewFolder";
			this.chbxSimulate.Checked = false;
			this.m_bRefreshConfiguration = false;

			// Apply and Reset start enabled so a new folder can be saved under the default name
			// without any edit; m_bIsModified stays false, so closing without edits removes the
			// placeholder without asking.
			this.btnApply.Enabled = true;
			this.btnReset.Enabled = true;

			this.m_bIsModified = false;
		}

		public void Focus_txtName()
		{
			this.txtName.Focus();
		}

		private void FormTemplateFolders_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (this.m_IsNew)
			{
				ConfirmApply();
			}

			// m_IsNew is read again after ConfirmApply, because a successful NewOne there clears
			// it and the now-saved node must stay in the tree.
			if (this.m_IsNew)
			{
				// BeginUpdate and EndUpdate wrap the removal so the tree redraws once.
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
			// Only FormClosed calls this, and only while m_IsNew is true, so the Yes branch runs
			// NewOne.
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
		}

		/// <summary>
		/// Inserts a new folder row and turns the placeholder node into a real one. ParentID is the
		/// Tag of the template root above; RecursiveParentID is the parent folder's Tag when the
		/// folder is nested, else null. Returns false on an empty or duplicate name, a failed save
		/// or an exception.
		/// </summary>
		private bool NewOne()
		{
			try
			{
				if (!CheckInputName())
				{
					return false;
				}
				if (FormDevices.IsNameTaken(this.m_inTreeNode, "Template Folder", null, this.txtName.Text))
				{
					return false;
				}

				DataTable tab = GetTable();
				DataRow row = tab.NewRow();
				row["Name"] = this.txtName.Text;
				row["Simulate"] = this.chbxSimulate.Checked;
				// GetTemplateRootID starts from the placeholder itself, so a folder nested several
				// levels deep still gets the root's Tag.
				row["ParentID"] = GetTemplateRootID(this.m_inTreeNode);
				TreeNode parent = this.m_inTreeNode.Parent;
				// The parent's ImageIndex is compared with the closed-folder images only; a parent
				// showing any other image leaves RecursiveParentID unset.
				if (parent.ImageIndex == (int)TreeNodeImageIndex.templateFolder1 || parent.ImageIndex == (int)TreeNodeImageIndex.templateFolder2)
					row["RecursiveParentID"] = (int)parent.Tag;
				// NewIDs runs before Rows.Add, and the ID read after the save comes from this row.
				FormDevices.NewIDs(this.m_compMDB, row);
				tab.Rows.Add(row);
				if (UpdateData())
				{
					IsModifiedState(false);
					// m_ID is set before SetSavedNode and RefreshConfiguration, which reloads the
					// row by this ID.
					this.m_ID = (int)row["ID"];
					if (this.m_bIsTemplate1Folders)
						FormDevices.SetSavedNode(this.m_inTreeNode, this.txtName.Text, this.m_ID, (int)TreeNodeImageIndex.templateFolder1, (int)TreeNodeImageIndex.templateFolder1Open);
					else
						FormDevices.SetSavedNode(this.m_inTreeNode, this.txtName.Text, this.m_ID, (int)TreeNodeImageIndex.templateFolder2, (int)TreeNodeImageIndex.templateFolder2Open);
					// Clearing m_IsNew switches Apply, Enter and Reset to update mode and stops
					// FormClosed from removing the node.
					this.m_IsNew = false;
					RefreshConfiguration();
				}
				else
				{
					string message = "Failed to add new template folder.";
					string caption = "Error";
					MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				return true;
			}
			catch (System.Exception ex)
			{
				string message = ex.Message;
				string caption = "Exception";
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Walks up from tNode to the template root (image 15 or 16) and returns its Tag.
		/// </summary>
		private int GetTemplateRootID(TreeNode tNode)
		{
			// Precondition: a template root lies above; otherwise the walk reaches a null parent
			// and throws, which NewOne's catch reports in a message box.
			if (tNode.ImageIndex == (int)TreeNodeImageIndex.templateFloderRoot1 || tNode.ImageIndex == (int)TreeNodeImageIndex.templateFolderRoot2)
			{
				return (int)tNode.Tag;
			}
			return GetTemplateRootID(tNode.Parent);
		}
	}
}
