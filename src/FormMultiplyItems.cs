/*
 * Collects the settings for copying the selected tree node: a base name, a starting number and
 * digit count, the number of copies and, for data items, a first address and a step. The
 * constructor loads the node's name and the previous settings into the controls. btnOK_Click
 * re-reads the number boxes from their text and checks the name with CheckInputName. Without a key
 * it also checks the totals with CheckDemoLimit, and only then writes every value back to
 * m_DataMultiply and closes with OK. A failed check leaves the dialog open, and CountNodes follows
 * a node's children only when the sub-tree box is ticked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
	/// <summary>
	/// Asks how to multiply the node selected in treeView and fills DataMultiply with it. OK means
	/// go on; FormMultipling then makes the copies.
	/// </summary>
	public class FormMultiplyItems : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtBasicText;
		private System.Windows.Forms.NumericUpDown numFirstNum;
		private System.Windows.Forms.NumericUpDown numNumPlace;
		private System.Windows.Forms.NumericUpDown numNumItems;
		private System.Windows.Forms.NumericUpDown numFirstAddr;
		private System.Windows.Forms.NumericUpDown numAddrIncrement;
		private System.Windows.Forms.CheckBox chbxSubTree;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private CompMDB m_compMDB;
		private TreeView treeView;
		private ToolStripStatusLabel StatusLabelInfo;
		private DataMultiply m_DataMultiply;
		private bool m_bWithKey;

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
			System.Windows.Forms.Label labBasicText;
			System.Windows.Forms.Label labFirstNum;
			System.Windows.Forms.Label labNumPlace;
			System.Windows.Forms.Label labNumItems;
			System.Windows.Forms.Label labFirstAddr;
			System.Windows.Forms.Label labAddrIncrement;
			this.txtBasicText = new System.Windows.Forms.TextBox();
			this.numFirstNum = new System.Windows.Forms.NumericUpDown();
			this.numNumPlace = new System.Windows.Forms.NumericUpDown();
			this.numNumItems = new System.Windows.Forms.NumericUpDown();
			this.numFirstAddr = new System.Windows.Forms.NumericUpDown();
			this.numAddrIncrement = new System.Windows.Forms.NumericUpDown();
			this.chbxSubTree = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			labBasicText = new System.Windows.Forms.Label();
			labFirstNum = new System.Windows.Forms.Label();
			labNumPlace = new System.Windows.Forms.Label();
			labNumItems = new System.Windows.Forms.Label();
			labFirstAddr = new System.Windows.Forms.Label();
			labAddrIncrement = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numFirstNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numNumPlace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numNumItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFirstAddr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAddrIncrement)).BeginInit();
			this.SuspendLayout();
			// 
			// labBasicText
			// 
			labBasicText.AutoSize = true;
			labBasicText.Location = new System.Drawing.Point(12, 17);
			labBasicText.Name = "labBasicText";
			labBasicText.Text = "Basic text:";
			// 
			// txtBasicText
			// 
			this.txtBasicText.Location = new System.Drawing.Point(120, 14);
			this.txtBasicText.MaxLength = 64;
			this.txtBasicText.Name = "txtBasicText";
			this.txtBasicText.Size = new System.Drawing.Size(250, 19);
			this.txtBasicText.TabIndex = 0;
			// 
			// labFirstNum
			// 
			labFirstNum.AutoSize = true;
			labFirstNum.Location = new System.Drawing.Point(12, 47);
			labFirstNum.Name = "labFirstNum";
			labFirstNum.Text = "First number:";
			// 
			// numFirstNum
			// 
			this.numFirstNum.Location = new System.Drawing.Point(120, 44);
			this.numFirstNum.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.numFirstNum.Name = "numFirstNum";
			this.numFirstNum.Size = new System.Drawing.Size(80, 19);
			this.numFirstNum.TabIndex = 1;
			// 
			// labNumPlace
			// 
			labNumPlace.AutoSize = true;
			labNumPlace.Location = new System.Drawing.Point(215, 47);
			labNumPlace.Name = "labNumPlace";
			labNumPlace.Text = "Digits:";
			// 
			// numNumPlace
			// 
			this.numNumPlace.Location = new System.Drawing.Point(290, 44);
			this.numNumPlace.Maximum = new decimal(new int[] {10, 0, 0, 0});
			this.numNumPlace.Name = "numNumPlace";
			this.numNumPlace.Size = new System.Drawing.Size(80, 19);
			this.numNumPlace.TabIndex = 2;
			// 
			// labNumItems
			// 
			labNumItems.AutoSize = true;
			labNumItems.Location = new System.Drawing.Point(12, 77);
			labNumItems.Name = "labNumItems";
			labNumItems.Text = "Number of items:";
			// 
			// numNumItems
			// 
			this.numNumItems.Location = new System.Drawing.Point(120, 74);
			this.numNumItems.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.numNumItems.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numNumItems.Name = "numNumItems";
			this.numNumItems.Size = new System.Drawing.Size(80, 19);
			this.numNumItems.TabIndex = 3;
			this.numNumItems.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// labFirstAddr
			// 
			labFirstAddr.AutoSize = true;
			labFirstAddr.Location = new System.Drawing.Point(12, 107);
			labFirstAddr.Name = "labFirstAddr";
			labFirstAddr.Text = "First address:";
			// 
			// numFirstAddr
			// 
			this.numFirstAddr.Location = new System.Drawing.Point(120, 104);
			this.numFirstAddr.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.numFirstAddr.Name = "numFirstAddr";
			this.numFirstAddr.Size = new System.Drawing.Size(80, 19);
			this.numFirstAddr.TabIndex = 4;
			// 
			// labAddrIncrement
			// 
			labAddrIncrement.AutoSize = true;
			labAddrIncrement.Location = new System.Drawing.Point(215, 107);
			labAddrIncrement.Name = "labAddrIncrement";
			labAddrIncrement.Text = "Step:";
			// 
			// numAddrIncrement
			// 
			this.numAddrIncrement.Location = new System.Drawing.Point(290, 104);
			this.numAddrIncrement.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.numAddrIncrement.Name = "numAddrIncrement";
			this.numAddrIncrement.Size = new System.Drawing.Size(80, 19);
			this.numAddrIncrement.TabIndex = 5;
			// 
			// chbxSubTree
			// 
			this.chbxSubTree.AutoSize = true;
			this.chbxSubTree.Location = new System.Drawing.Point(14, 136);
			this.chbxSubTree.Name = "chbxSubTree";
			this.chbxSubTree.TabIndex = 6;
			this.chbxSubTree.Text = "With sub-tree";
			this.chbxSubTree.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(222, 166);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(70, 29);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(300, 166);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 29);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormMultiplyItems
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 207);
			this.Controls.Add(labBasicText);
			this.Controls.Add(this.txtBasicText);
			this.Controls.Add(labFirstNum);
			this.Controls.Add(this.numFirstNum);
			this.Controls.Add(labNumPlace);
			this.Controls.Add(this.numNumPlace);
			this.Controls.Add(labNumItems);
			this.Controls.Add(this.numNumItems);
			this.Controls.Add(labFirstAddr);
			this.Controls.Add(this.numFirstAddr);
			this.Controls.Add(labAddrIncrement);
			this.Controls.Add(this.numAddrIncrement);
			this.Controls.Add(this.chbxSubTree);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMultiplyItems";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Multiply";
			((System.ComponentModel.ISupportInitialize)(this.numFirstNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numNumPlace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numNumItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFirstAddr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAddrIncrement)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The basic text starts as the selected node's name and the numbers as last time. First
		/// address and step apply to a data item only, the sub-tree to a node that holds others.
		/// </summary>
		public FormMultiplyItems(
			ref CompMDB i_compMDB,
			ref System.Windows.Forms.TreeView i_treeView,
			ref ToolStripStatusLabel i_StatusLabelInfo,
			ref DataMultiply i_DataMultiply,
			bool i_bWithKey)
		{
			// The tree must have a selected node, and each stored value must lie within its box's
			// range, because assigning a NumericUpDown Value outside Minimum..Maximum throws;
			// NumItems in particular must be at least 1.
			InitializeComponent();
			m_compMDB		= i_compMDB;
			treeView		= i_treeView;
			StatusLabelInfo = i_StatusLabelInfo;
			m_DataMultiply	= i_DataMultiply;
			m_bWithKey		= i_bWithKey;

			txtBasicText.Text		= treeView.SelectedNode.Text;
			numFirstNum.Value		= m_DataMultiply.FirstNum;
			numNumPlace.Value		= m_DataMultiply.NumPlace;
			numNumItems.Value		= m_DataMultiply.NumItems;
			numFirstAddr.Value		= m_DataMultiply.FirstAddr;
			numAddrIncrement.Value	= m_DataMultiply.AddrIncrement;
			// A disabled box still has its value copied back on OK, so the stored address settings
			// survive multiplying a folder or device.
			numFirstAddr.Enabled	= treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.dataitem;
			numAddrIncrement.Enabled = numFirstAddr.Enabled;
			chbxSubTree.Enabled		= treeView.SelectedNode.Nodes.Count > 0;
			// A node without children can't have the box ticked even if the last run used the
			// sub-tree, so CountNodes then counts the node alone.
			chbxSubTree.Checked		= chbxSubTree.Enabled && m_DataMultiply.bSubTree;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Under Mono a number box can miss the first digit typed into it and keep its old
			// Value, so each box takes the number its text shows, within the box's range; text
			// that is no number leaves the Value as it is.
			foreach (NumericUpDown num in new NumericUpDown[] { numFirstNum, numNumPlace, numNumItems, numFirstAddr, numAddrIncrement })
			{
				decimal dValue;
				if (decimal.TryParse(num.Text, out dValue))
					num.Value = Math.Min(num.Maximum, Math.Max(num.Minimum, dValue));
			}
			if (!CheckInputName())
				return;
			// The limit check runs only when no key is present, and only after the name has
			// passed.
			if (!m_bWithKey && !CheckDemoLimit())
			{
				MessageBox.Show("The setting has exceeded the demo version limitation.\nPlease contact with NORTHWIND (http://www.northwind.example/) to purchase.",
					"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			m_DataMultiply.strBasicText	= txtBasicText.Text;
			m_DataMultiply.FirstNum		= (int)numFirstNum.Value;
			m_DataMultiply.NumPlace		= (int)numNumPlace.Value;
			m_DataMultiply.NumItems		= (int)numNumItems.Value;
			m_DataMultiply.FirstAddr	= (int)numFirstAddr.Value;
			m_DataMultiply.AddrIncrement = (int)numAddrIncrement.Value;
			m_DataMultiply.bSubTree		= chbxSubTree.Checked;
			// Setting DialogResult closes the modal dialog; each early return above leaves it open
			// with m_DataMultiply untouched.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The basic text starts every new name, so it follows the name rule: an ASCII letter
		/// first, then letters, digits, '_' and spaces.
		/// </summary>
		private bool CheckInputName()
		{
			string strMessage = null;
			if (txtBasicText.Text.Length == 0)
				strMessage = "Can't multiply '\\\\" + treeView.SelectedNode.FullPath + "'. Value in field 'Basic text' is require.";
			else
			{
				// ASCII encoding turns any non-ASCII character into '?', which fails the test
				// below, so such names are rejected.
				byte[] byteName = System.Text.Encoding.ASCII.GetBytes(txtBasicText.Text);
				for (int ii = 0; ii < byteName.Length; ii++)
				{
					bool bLetter = (byteName[ii] >= 65 && byteName[ii] <= 90) || (byteName[ii] >= 97 && byteName[ii] <= 122);
					// The byte ranges are A-Z, a-z and 0-9. For example "Tag_1 A" passes, "1Tag"
					// fails at index 0 and "Tag-1" fails on '-'; the loop keeps going, but every
					// bad character sets the same message.
					if (!bLetter && (ii == 0 || ((byteName[ii] < 48 || byteName[ii] > 57) && byteName[ii] != '_' && byteName[ii] != ' ')))
						strMessage = "Can't multiply '\\\\" + treeView.SelectedNode.Parent.FullPath + "\\" + txtBasicText.Text + "'. Basic text contain invalid character(s).";
				}
			}
			if (strMessage == null)
				return true;
			MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		/// <summary>
		/// Counts the devices, folders and data items the copies add to the address space (the
		/// selected node, with the sub-tree its contents, once per copy) and refuses going past
		/// FormMain's demo limits. Other roots' nodes are not limited.
		/// </summary>
		private bool CheckDemoLimit()
		{
			// The limit applies only when the selected node sits under a root whose image is
			// address; any other root returns true at once.
			TreeNode tRoot = treeView.SelectedNode;
			while (tRoot.Parent != null)
				tRoot = tRoot.Parent;
			if (tRoot.ImageIndex != (int)TreeNodeImageIndex.address)
				return true;
			int[] iCount = new int[3];
			CountNodes(treeView.SelectedNode, iCount);
			int iNum = (int)numNumItems.Value;
			// Example: three copies of a folder holding two data items, with the sub-tree, give
			// counts {0, 1, 2}, so 3 folders and 6 data items are added to the current totals;
			// root-level data items count toward the data item limit too.
			return m_compMDB.dataSet.Devices.Count + iNum * iCount[0] <= FormMain.DEMO_NUM_DEVICE &&
				m_compMDB.dataSet.Folders.Count + iNum * iCount[1] <= FormMain.DEMO_NUM_FOLDER &&
				m_compMDB.dataSet.DataItems.Count + m_compMDB.dataSet.DataItemsRoot.Count + iNum * iCount[2] <= FormMain.DEMO_NUM_DATAITEM;
		}

		private void CountNodes(TreeNode i_tNode, int[] io_iCount)
		{
			// Index 0 counts devices, 1 folders and 2 data items; nodes with other images add
			// nothing, but their children are still visited when the sub-tree is on.
			if (i_tNode.ImageIndex == (int)TreeNodeImageIndex.device)	io_iCount[0]++;
			if (i_tNode.ImageIndex == (int)TreeNodeImageIndex.folder)	io_iCount[1]++;
			if (i_tNode.ImageIndex == (int)TreeNodeImageIndex.dataitem)	io_iCount[2]++;
			if (chbxSubTree.Checked)
				foreach (TreeNode tNode in i_tNode.Nodes)
					CountNodes(tNode, io_iCount);
		}
	}
}
