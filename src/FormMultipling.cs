/*
 * Makes a numbered series of copies of the node selected in the caller's TreeView. Each copy is
 * written as new rows into the shared typed data set, and matching tree nodes are added as the
 * copies are made. On load a 10 ms timer starts. Each tick builds one name and address, and
 * CopyProcessSingle dispatches on the selected node's image index to a Copy_ method. The timer
 * keeps ticking until NumItems copies exist. Each Copy_ method clones one source row by ID,
 * assigns it new ID and Sequence values from CompMDB counters, saves the table and adds a node
 * whose Tag holds the new ID. Device, folder and root copies can recurse into their children when
 * bSubTree is set. Every Copy_ call advances m_cntProcessIdx, which drives the progress bar and
 * the final count.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
	public class FormMultipling : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar pgBar;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Runs the copy loop on the UI thread, one item per tick. It is created with the
		/// components container, so Dispose releases it.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds the typed data set and the per-table ID and Sequence counters. Every Copy_ method
		/// reads its source row from here and writes its new row back through one of the
		/// UpdateData_ calls.
		/// </summary>
		private CompMDB m_compMDB;
		/// <summary>
		/// The caller's tree. SelectedNode is the source of every copy and is read again on each
		/// tick rather than cached.
		/// </summary>
		private TreeView treeView;
		private ToolStripStatusLabel StatusLabelInfo;
		/// <summary>
		/// Run settings read by CopyProcessSingle and the Copy_ methods: name parts, first number,
		/// digit count, first address, address step, item count and the bSubTree switch.
		/// </summary>
		private DataMultiply m_DataMultiply;
		/// <summary>
		/// Number of Copy_ calls made so far in this run, nested calls included. It is the progress
		/// bar position and the number reported by Finish.
		/// </summary>
		private int m_cntProcessIdx;
		/// <summary>
		/// Size of the selected subtree: the selected node plus all its descendants. It is used
		/// only to size the progress bar.
		/// </summary>
		private int m_cntTreeNodeNum;
		/// <summary>
		/// Index of the next copy to make. It runs from 0 up to NumItems and is both the item index
		/// passed to CopyProcessSingle and the loop guard in timer1_Tick.
		/// </summary>
		private int m_cntAdd;

		protected override void Dispose( bool disposing )
		{
			// The components container is released only on explicit disposal. On the finalizer
			// path (disposing false), only the base class cleanup runs.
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
			this.components = new System.ComponentModel.Container();
			this.pgBar = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// pgBar
			// 
			this.pgBar.Location = new System.Drawing.Point(12, 12);
			this.pgBar.Name = "pgBar";
			this.pgBar.Size = new System.Drawing.Size(331, 33);
			this.pgBar.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(362, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 29);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 10;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormMultipling
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(437, 62);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pgBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMultipling";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Multiplying...";
			this.Load += new System.EventHandler(this.FormMultipling_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMultipling_FormClosed);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Keeps the caller's own TreeView, status label, data set and settings objects, so rows
		/// and nodes added here appear directly in the caller's view. The tree must already have a
		/// selected node, because its subtree is counted during construction.
		/// </summary>
		public FormMultipling(
			ref CompMDB i_compMDB,
			ref System.Windows.Forms.TreeView i_treeView,
			ref ToolStripStatusLabel i_StatusLabelInfo,
			ref DataMultiply i_DataMultiply)
		{
			// Must run first, because pgBar is created here and configured a few lines below.
			InitializeComponent();
			m_compMDB		= i_compMDB;
			treeView		= i_treeView;
			StatusLabelInfo = i_StatusLabelInfo;
			m_DataMultiply = i_DataMultiply;
			m_cntProcessIdx = 0;
			// The count from CountAllTreeViewNodeChildNum excludes the node it starts from, so 1
			// is added for the selected node itself.
			m_cntTreeNodeNum = CountAllTreeViewNodeChildNum(treeView.SelectedNode)+1;
			pgBar.Minimum		= 0;
			// The bar is sized for one Copy_ call per node of the selected subtree, per item, plus
			// one. Example: a selected folder with 2 children, one of which has 3 children, gives
			// m_cntTreeNodeNum 6. With NumItems 4, Maximum is 6*4+1 = 25. IncreaseBar clamps any
			// count beyond that.
			pgBar.Maximum		= m_cntTreeNodeNum*i_DataMultiply.NumItems+1;
			// Starting at 0 makes the first tick produce item index 0, which is named with
			// FirstNum and placed at FirstAddr.
			m_cntAdd = 0;
		}

		/// <summary>
		/// The loop begins only once the form loads, so constructing the form starts no copying.
		/// </summary>
		private void FormMultipling_Load(object sender, System.EventArgs e)
		{
			timer1.Enabled=true;
		}
		/// <summary>
		/// Stops further ticks once the form has closed, whichever path closed it: Finish, a
		/// failure or an exception.
		/// </summary>
		private void FormMultipling_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			timer1.Enabled=false;
		}

		/// <summary>
		/// Returns how many nodes lie below tNode at every depth, not counting tNode. For each
		/// child, the child's own descendants are added by recursion, then 1 for the child itself,
		/// so a leaf returns 0. Example: child A with 3 leaf children, plus leaf child B, gives
		/// (3+1) + 1 = 5.
		/// </summary>
		private int CountAllTreeViewNodeChildNum(TreeNode tNode)
		{
			int cntNode = 0;
			for( int i =0; i< tNode.Nodes.Count; i++)
			{
				// Recursion is skipped for leaf children; it would return 0 for them anyway.
				if( tNode.Nodes[i].Nodes.Count > 0 )
				{	cntNode +=CountAllTreeViewNodeChildNum(tNode.Nodes[i]);		}
				
				cntNode++;
			}
			return cntNode;
		}

		/// <summary>
		/// Sets the bar to an absolute position rather than stepping it. Values above Maximum are
		/// clamped, because ProgressBar.Value throws ArgumentOutOfRangeException outside
		/// Minimum..Maximum. Update repaints at once, since the UI thread stays busy until the
		/// current tick returns.
		/// </summary>
		public void IncreaseBar(int i_iValue)
		{
			if( i_iValue> pgBar.Maximum  )
				pgBar.Value = pgBar.Maximum;
			else
				pgBar.Value = i_iValue;

			pgBar.Update();
		}
		/// <summary>
		/// Fills the bar regardless of how far m_cntProcessIdx got, so a cancelled or short run
		/// still ends on a full bar before the summary box appears.
		/// </summary>
		public void SetBarFinish()
		{
			pgBar.Value 				  = pgBar.Maximum;
			pgBar.Update();
		}
		/// <summary>
		/// Shaped as an EventHandler so it can be passed to Control.Invoke. It shows the current
		/// m_cntProcessIdx.
		/// </summary>
		public void pgBar_ThreadUpdate(object sender, EventArgs e)
		{
			IncreaseBar(m_cntProcessIdx);
		}
		/// <summary>
		/// EventHandler-shaped wrapper around SetBarFinish, for use with Control.Invoke from
		/// Finish.
		/// </summary>
		public void pgBarFinish_ThreadUpdate(object sender, EventArgs e)
		{
			SetBarFinish();
		}

		/// <summary>
		/// Copies the device row with ID i_iSourceID as a new device under i_tBaseNose, whose Tag
		/// becomes the new row's ParentID, and appends its node. With bSubTree set, it then copies
		/// the source device's top-level folders and data item roots under the new device node.
		/// Returns false when the ID matches no row or several rows, when a save fails, or when any
		/// nested copy fails. Rows and nodes already added by then are left in place.
		/// </summary>
		private bool Copy_Devices(string i_strName , TreeNode i_tBaseNose, int i_iSourceID)
		{
			// Blocks the UI thread for 1 ms before every copy, nested copies included, so a deep
			// subtree adds one pause per node.
			System.Threading.Thread.Sleep(1);
			// Counted on entry, before the source row is even looked up, so each call adds one to
			// the bar position and to the total shown by Finish.
			m_cntProcessIdx++;
			// The timer tick already runs on the bar's thread, so Invoke executes the update
			// synchronously before copying continues.
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "Devices";
			Advantech.CompOPC.DataSetTCP.DevicesDataTable srcTable		= m_compMDB.dataSet.Devices;		

			DataRow[] aryrows;
			DataRow   rowBase;

			// Exactly one matching row is required. Zero or several matches end the copy with
			// false before anything is written.
			aryrows							= m_compMDB.dataSet.Devices.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.DevicesRow dstRow		= srcTable.NewDevicesRow();
			dstRow.BeginEdit();		
			// Copies every column by position, including ID, Sequence and Name, which are
			// overwritten below. Both rows belong to the same table, so their column counts match.
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			// The ID is the "Devices" counter value read before AddSequenceNum is called on that
			// counter. Sequence comes from the separate "$Devices" counter, taken the same way.
			// UpdateData_IDSequences runs once both values are taken, before the row itself is
			// saved.
			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			// Tag holds the parent's ID as a boxed int. Any other content makes this cast throw,
			// which CopyProcessSingle catches and reports.
			dstRow.ParentID					= (int)i_tBaseNose.Tag;				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			// The row joins the in-memory table before UpdateData_Devices is called. Only a true
			// result from that call adds the tree node and lets the copy continue.
			srcTable.AddDevicesRow(dstRow);
			if( m_compMDB.UpdateData_Devices() )
			{
				// BeginUpdate and EndUpdate suppress redrawing while the node is added. Every
				// Copy_ method brackets its tree change this way.
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				// Nested copies read this Tag back as the parent key for their own rows, and the
				// FindFolders helpers read it when they climb the tree.
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ADAMDEVICE_240;
				aNewNode.SelectedImageIndex	= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ADAMDEVICE_240;
				// Nodes.Add appends, so the new device is i_tBaseNose.LastNode. The nested calls
				// below pass LastNode as the base for that reason.
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
		
			if( m_DataMultiply.bSubTree == true )
			{
				// Top-level folders are the Folders rows whose ParentID is the device and whose
				// RecursiveParentID is null. Nested folders share the same ParentID but name their
				// parent folder in RecursiveParentID, and Copy_Folders reaches them. Copies made
				// here carry the new device's ID, so this filter never selects them.
				aryrows							= m_compMDB.dataSet.Folders.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull() )
					{	if(Copy_Folders(dataRowFolder.Name, i_tBaseNose.LastNode,  dataRowFolder.ID, i_iSourceID)==false	)	return false;		}
				}
				// Data item roots hang directly on the device. Each copy keeps its source
				// StartingAddress and goes under the new device node.
				aryrows							= m_compMDB.dataSet.DataItemsRoot.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.DataItemsRootRow dataRow				= (Advantech.CompOPC.DataSetTCP.DataItemsRootRow)rowBase;
					if(Copy_DataItemsRoot(dataRow.Name, i_tBaseNose.LastNode,  dataRow.ID, dataRow.StartingAddress)==false	)	return false;		
				}				
			}			
			return true;
		}

		/// <summary>
		/// Copies a top-level folder under i_tBaseNose, which is a device node or a node somewhere
		/// below one. i_SourceDeviceParentID is the device owning the source folder. It is needed
		/// because the nested folders are stored with that device as ParentID, not with the
		/// folder's ID.
		/// </summary>
		private bool Copy_Folders(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_SourceDeviceParentID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "Folders";
			Advantech.CompOPC.DataSetTCP.FoldersDataTable srcTable		= m_compMDB.dataSet.Folders;		

			DataRow[] aryrows;
			DataRow   rowBase;


			aryrows							= m_compMDB.dataSet.Folders.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.FoldersRow dstRow		= srcTable.NewFoldersRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			// ParentID is not the base node's Tag. It is the ID of the nearest device node at or
			// above i_tBaseNose, found by climbing the tree.
			dstRow.ParentID					= FindFoldersParentDeviceID(i_tBaseNose);	
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddFoldersRow(dstRow);
			// The default position is the end of the child list. This is kept when every existing
			// child is a folder or there are none.
			int iIdxInstertPosition			= i_tBaseNose.Nodes.Count;
			if( m_compMDB.UpdateData_Folders() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_FOLDER;			
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_FOLDER_SELECTED;

				// Places the new folder just before the first child whose image is not a folder.
				// Example: children [Folder, Folder, DataRoot, DataRoot] give index 2, right after
				// the existing folders. Children [DataRoot, Folder] give index 0.
				for( int i=0; i< i_tBaseNose.Nodes.Count; i++)
				{
					if( aNewNode.ImageIndex!=i_tBaseNose.Nodes[i].ImageIndex )
					{
						iIdxInstertPosition	= i;
						break;
					}
				}

				i_tBaseNose.Nodes.Insert(iIdxInstertPosition,aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}

			if( m_DataMultiply.bSubTree == true )
			{
				// Scans all folders of the source device and keeps those whose RecursiveParentID
				// is this source folder. Nodes[iIdxInstertPosition] is the folder node just
				// inserted. Nested copies add children under it, not beside it, so that index
				// stays valid throughout.
				aryrows							= m_compMDB.dataSet.Folders.Select("ParentID = '"+i_SourceDeviceParentID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull()==false && dataRowFolder.RecursiveParentID==i_iSourceID)
					{	if(Copy_Folders_Recursive(dataRowFolder.Name, i_tBaseNose.Nodes[iIdxInstertPosition],  dataRowFolder.ID, i_SourceDeviceParentID, dstRow.ParentID)==false	)	return false;		}
				}
				// Data items whose ParentID is the source folder are copied under the new folder
				// with their own StartingAddress unchanged.
				aryrows							= m_compMDB.dataSet.DataItems.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.DataItemsRow dataRow				= (Advantech.CompOPC.DataSetTCP.DataItemsRow)rowBase;
					if(Copy_DataItems(dataRow.Name, i_tBaseNose.Nodes[iIdxInstertPosition],  dataRow.ID, dataRow.StartingAddress)==false	)	return false;		
				}				
			}			
			return true;
		}
		/// <summary>
		/// Climbs Parent links from tNode to the nearest node with the device image, tNode
		/// included, and returns that node's Tag as the device ID. A chain with no device node
		/// reaches a null Parent and throws NullReferenceException.
		/// </summary>
		private int FindFoldersParentDeviceID(TreeNode tNode)
		{
			if( tNode.ImageIndex == (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ADAMDEVICE_240 )
			{	return (int)tNode.Tag;		}
			else
			{	return FindFoldersParentDeviceID(tNode.Parent);	}
		}
		/// <summary>
		/// Copies a nested folder under the already-copied parent folder node i_tBaseNose. Source
		/// and target device IDs are passed unchanged through every depth. At each level, all
		/// folders of the source device are scanned for those whose RecursiveParentID is the
		/// current source folder.
		/// </summary>
		private bool Copy_Folders_Recursive(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_SourceDeviceParentID, int i_TargetDeviceParentID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

			string strTable					= "Folders";
			Advantech.CompOPC.DataSetTCP.FoldersDataTable srcTable		= m_compMDB.dataSet.Folders;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Folders.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.FoldersRow dstRow		= srcTable.NewFoldersRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			// The flat Folders table keys every folder, nested or not, to its owning device. The
			// copy therefore gets the target device ID passed down from Copy_Folders.
			dstRow.ParentID					= i_TargetDeviceParentID;	
			// Links the copy to its new parent folder through that node's Tag, the new parent
			// row's ID.
			dstRow.RecursiveParentID		= (int)i_tBaseNose.Tag;
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;
			dstRow.EndEdit();
			srcTable.AddFoldersRow(dstRow);
			if( m_compMDB.UpdateData_Folders() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_FOLDER;			
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_FOLDER_SELECTED;			
				// Appended, so the new node is i_tBaseNose.LastNode, which the recursive calls
				// below use as their base.
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}

			if( m_DataMultiply.bSubTree == true )
			{
				// Selected by the source device's ID and filtered to children of this source
				// folder. Copies carry the target folder IDs in RecursiveParentID, so they never
				// match the source folder's ID.
				aryrows							= m_compMDB.dataSet.Folders.Select("ParentID = '"+i_SourceDeviceParentID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull()==false && dataRowFolder.RecursiveParentID==i_iSourceID)
					{	if(Copy_Folders_Recursive(dataRowFolder.Name, i_tBaseNose.LastNode,  dataRowFolder.ID, i_SourceDeviceParentID, i_TargetDeviceParentID)==false	)	return false;		}
				}
				// Data items of this source folder go under the copied folder node with their
				// source addresses.
				aryrows							= m_compMDB.dataSet.DataItems.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.DataItemsRow dataRow				= (Advantech.CompOPC.DataSetTCP.DataItemsRow)rowBase;
					if(Copy_DataItems(dataRow.Name, i_tBaseNose.LastNode,  dataRow.ID, dataRow.StartingAddress)==false	)	return false;		
				}				
			}			
			return true;
		}

		/// <summary>
		/// Copies a conversion row and appends its node under i_tBaseNose. No parent key is
		/// written, so apart from ID, Sequence and Name the copy keeps every column of the source.
		/// There is no subtree step, so one call adds exactly one row and one node.
		/// </summary>
		private bool Copy_Conversions(string i_strName , TreeNode i_tBaseNose, int i_iSourceID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "Conversions";
			Advantech.CompOPC.DataSetTCP.ConversionsDataTable srcTable		= m_compMDB.dataSet.Conversions;		

			DataRow[] aryrows;
			DataRow   rowBase;

			// A missing or duplicated source ID returns false here without touching the counters
			// or the table.
			aryrows							= m_compMDB.dataSet.Conversions.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.ConversionsRow dstRow		= srcTable.NewConversionsRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddConversionsRow(dstRow);
			if( m_compMDB.UpdateData_Conversions() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_UNITS;
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_UNITS;
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}
		/// <summary>
		/// Same single-row pattern as Copy_Conversions, applied to the simulation signal table and
		/// its image. It is saved through UpdateData_SimulatoinSignals, as that member is named.
		/// </summary>
		private bool Copy_SimulationSignals(string i_strName , TreeNode i_tBaseNose, int i_iSourceID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "SimulationSignals";
			Advantech.CompOPC.DataSetTCP.SimulationSignalsDataTable srcTable		= m_compMDB.dataSet.SimulationSignals;		

			DataRow[] aryrows;
			DataRow   rowBase;

			// Exactly one row must match the source ID, or the copy fails before any counter is
			// read.
			aryrows							= m_compMDB.dataSet.SimulationSignals.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.SimulationSignalsRow dstRow		= srcTable.NewSimulationSignalsRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddSimulationSignalsRow(dstRow);
			if( m_compMDB.UpdateData_SimulatoinSignals() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_SIMULATION_SIGNAL;				
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_SIMULATION_SIGNAL;
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}
		/// <summary>
		/// Copies a template-1 root under i_tBaseNose without changing its parent columns. The node
		/// is inserted after any existing template-1 roots rather than appended. With bSubTree set,
		/// its top-level template-1 folders and data item roots are copied under the new root node.
		/// </summary>
		private bool Copy_Template1FoldersRoot(string i_strName , TreeNode i_tBaseNose, int i_iSourceID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "Template1FoldersRoot";
			Advantech.CompOPC.DataSetTCP.Template1FoldersRootDataTable srcTable		= m_compMDB.dataSet.Template1FoldersRoot;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Template1FoldersRoot.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template1FoldersRootRow dstRow		= srcTable.NewTemplate1FoldersRootRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddTemplate1FoldersRootRow(dstRow);
			// Defaults to appending. The loop below moves the position to the first child that is
			// not a template-1 root.
			int iIdxInstertPosition			= i_tBaseNose.Nodes.Count;
			if( m_compMDB.UpdateData_Template1FoldersRoot() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_ROOT;			
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_ROOT;			

				for( int i=0; i< i_tBaseNose.Nodes.Count; i++)
				{
					if( aNewNode.ImageIndex!=i_tBaseNose.Nodes[i].ImageIndex )
					{
						iIdxInstertPosition	= i;
						break;
					}
				}

				i_tBaseNose.Nodes.Insert(iIdxInstertPosition,aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}


			if( m_DataMultiply.bSubTree == true )
			{
				// Top-level template-1 folders have this root as ParentID and a null
				// RecursiveParentID. The new root sits at Nodes[iIdxInstertPosition], since it was
				// inserted rather than appended.
				aryrows							= m_compMDB.dataSet.Template1Folders.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template1FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.Template1FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull() )
					{	if(Copy_Template1Folders(dataRowFolder.Name, i_tBaseNose.Nodes[iIdxInstertPosition],  dataRowFolder.ID, i_iSourceID)==false	)	return false;		}
				}
				// Data item roots of the source template root are copied under the new root node,
				// keeping their StartingAddress.
				aryrows							= m_compMDB.dataSet.Template1DataItemsRoot.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template1DataItemsRootRow dataRow	= (Advantech.CompOPC.DataSetTCP.Template1DataItemsRootRow)rowBase;
					if(Copy_Template1DataItemsRoot(dataRow.Name, i_tBaseNose.Nodes[iIdxInstertPosition],  dataRow.ID, dataRow.StartingAddress)==false	)	return false;		
				}				
			}			
			return true;
		}

		/// <summary>
		/// Copies a template-2 root like Copy_Template1FoldersRoot, but appends its node. The
		/// subtree calls therefore find it as i_tBaseNose.LastNode.
		/// </summary>
		private bool Copy_Template2FoldersRoot(string i_strName , TreeNode i_tBaseNose, int i_iSourceID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));			

			string strTable					= "Template2FoldersRoot";
			Advantech.CompOPC.DataSetTCP.Template2FoldersRootDataTable srcTable		= m_compMDB.dataSet.Template2FoldersRoot;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Template2FoldersRoot.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template2FoldersRootRow dstRow		= srcTable.NewTemplate2FoldersRootRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddTemplate2FoldersRootRow(dstRow);
			if( m_compMDB.UpdateData_Template2FoldersRoot() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_ROOT;			
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_ROOT;			
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}

			if( m_DataMultiply.bSubTree == true )
			{
				// Top-level template-2 folders are those with this root as ParentID and no
				// RecursiveParentID.
				aryrows							= m_compMDB.dataSet.Template2Folders.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template2FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.Template2FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull() )
					{	if(Copy_Template2Folders(dataRowFolder.Name, i_tBaseNose.LastNode,  dataRowFolder.ID, i_iSourceID)==false	)	return false;		}
				}
				// Template-2 data item roots carry StartingAddressOffset instead of
				// StartingAddress, and the source offset is passed through unchanged.
				aryrows							= m_compMDB.dataSet.Template2DataItemsRoot.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template2DataItemsRootRow dataRow	= (Advantech.CompOPC.DataSetTCP.Template2DataItemsRootRow)rowBase;
					if(Copy_Template2DataItemsRoot(dataRow.Name, i_tBaseNose.LastNode,  dataRow.ID, dataRow.StartingAddressOffset)==false	)	return false;		
				}				
			}			
			return true;
		}

		/// <summary>
		/// Template-1 counterpart of Copy_Folders. ParentID is the nearest template-1 root above
		/// the base node. The node is inserted after existing template-1 folders, and nested
		/// folders are found through i_SourceDeviceParentID, which here is the source root's ID.
		/// </summary>
		private bool Copy_Template1Folders(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_SourceDeviceParentID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

			string strTable					= "Template1Folders";
			Advantech.CompOPC.DataSetTCP.Template1FoldersDataTable srcTable		= m_compMDB.dataSet.Template1Folders;		

			DataRow[] aryrows;
			DataRow   rowBase;


			aryrows							= m_compMDB.dataSet.Template1Folders.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template1FoldersRow dstRow		= srcTable.NewTemplate1FoldersRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);			
			// Climbs from the base node to the nearest template-1 root and uses that root's Tag as
			// ParentID.
			dstRow.ParentID					= FindFoldersParentTemplate1RootID(i_tBaseNose);	
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddTemplate1FoldersRow(dstRow);
			// Defaults to appending when every child already shows the template-1 folder image or
			// there are no children.
			int iIdxInstertPosition			= i_tBaseNose.Nodes.Count;
			if( m_compMDB.UpdateData_Template1Folders() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_1_VIRTUAL;
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_1_ACTUAL;

				for( int i=0; i< i_tBaseNose.Nodes.Count; i++)
				{
					if( aNewNode.ImageIndex!=i_tBaseNose.Nodes[i].ImageIndex )
					{
						iIdxInstertPosition	= i;
						break;
					}
				}

				i_tBaseNose.Nodes.Insert(iIdxInstertPosition,aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}


			if( m_DataMultiply.bSubTree == true )
			{
				// Scans all folders of the source root and keeps those whose RecursiveParentID is
				// this source folder. They are copied under the new folder at
				// Nodes[iIdxInstertPosition].
				aryrows							= m_compMDB.dataSet.Template1Folders.Select("ParentID = '"+i_SourceDeviceParentID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template1FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.Template1FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull()==false && dataRowFolder.RecursiveParentID==i_iSourceID)
					{	if(Copy_Template1Folders_Recursive(dataRowFolder.Name, i_tBaseNose.Nodes[iIdxInstertPosition], dataRowFolder.ID, i_SourceDeviceParentID, dstRow.ParentID)==false	)	return false;		}
				}
				// Template-1 data items of the source folder keep their StartingAddress in the
				// copy.
				aryrows							= m_compMDB.dataSet.Template1DataItems.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template1DataItemsRow dataRow		= (Advantech.CompOPC.DataSetTCP.Template1DataItemsRow)rowBase;
					if(Copy_Template1DataItems(dataRow.Name, i_tBaseNose.Nodes[iIdxInstertPosition],  dataRow.ID, dataRow.StartingAddress)==false	)	return false;		
				}				
			}			
			return true;
		}
		/// <summary>
		/// Same climb as FindFoldersParentDeviceID, but it stops at a template-1 root image. With
		/// no such ancestor, a null Parent is reached and NullReferenceException is thrown.
		/// </summary>
		private int FindFoldersParentTemplate1RootID(TreeNode tNode)
		{
			if( tNode.ImageIndex == (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_ROOT )
			{	return (int)tNode.Tag;		}
			else
			{	return FindFoldersParentTemplate1RootID(tNode.Parent);	}
		}
		/// <summary>
		/// Nested template-1 folder copy. ParentID is the target root passed down, and
		/// RecursiveParentID is the Tag of the copied parent folder node. It recurses through every
		/// depth with the same source and target root IDs.
		/// </summary>
		private bool Copy_Template1Folders_Recursive(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_SourceDeviceParentID, int i_TargetDeviceParentID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

			string strTable					= "Template1Folders";
			Advantech.CompOPC.DataSetTCP.Template1FoldersDataTable srcTable		= m_compMDB.dataSet.Template1Folders;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Template1Folders.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template1FoldersRow dstRow		= srcTable.NewTemplate1FoldersRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			dstRow.ParentID					= i_TargetDeviceParentID;
			// The parent folder is identified by the node under which the copy is appended, not by
			// any column of the source row.
			dstRow.RecursiveParentID		= (int)i_tBaseNose.Tag;
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;
			dstRow.EndEdit();
			srcTable.AddTemplate1FoldersRow(dstRow);
			if( m_compMDB.UpdateData_Template1Folders() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_1_VIRTUAL;	
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_1_ACTUAL;	
				// Appended, so the recursive calls and the data item loop below find this node as
				// i_tBaseNose.LastNode.
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}


			if( m_DataMultiply.bSubTree == true )
			{
				// Every folder of the source root is scanned at each level. This costs one Select
				// over the whole root per nested folder.
				aryrows							= m_compMDB.dataSet.Template1Folders.Select("ParentID = '"+i_SourceDeviceParentID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template1FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.Template1FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull()==false && dataRowFolder.RecursiveParentID==i_iSourceID)
					{	if(Copy_Template1Folders_Recursive(dataRowFolder.Name, i_tBaseNose.LastNode, dataRowFolder.ID, i_SourceDeviceParentID, i_TargetDeviceParentID)==false	)	return false;		}
				}
				aryrows							= m_compMDB.dataSet.Template1DataItems.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template1DataItemsRow dataRow		= (Advantech.CompOPC.DataSetTCP.Template1DataItemsRow)rowBase;
					if(Copy_Template1DataItems(dataRow.Name, i_tBaseNose.LastNode,  dataRow.ID, dataRow.StartingAddress)==false	)	return false;		
				}				
			}			
			return true;
		}

		/// <summary>
		/// Template-2 counterpart of Copy_Folders. ParentID is the nearest template-2 root above
		/// the base node, the node is inserted after existing template-2 folders, and data items
		/// carry StartingAddressOffset.
		/// </summary>
		private bool Copy_Template2Folders(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_SourceDeviceParentID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

			string strTable					= "Template2Folders";
			Advantech.CompOPC.DataSetTCP.Template2FoldersDataTable srcTable		= m_compMDB.dataSet.Template2Folders;		

			DataRow[] aryrows;
			DataRow   rowBase;


			aryrows							= m_compMDB.dataSet.Template2Folders.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template2FoldersRow dstRow		= srcTable.NewTemplate2FoldersRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);			
			// Resolved by climbing to the nearest template-2 root rather than from the base node's
			// Tag.
			dstRow.ParentID					= FindFoldersParentTemplate2RootID(i_tBaseNose);	
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddTemplate2FoldersRow(dstRow);
			// Remains the append position unless the loop below finds a child that is not a
			// template-2 folder.
			int iIdxInstertPosition			= i_tBaseNose.Nodes.Count;
			if( m_compMDB.UpdateData_Template2Folders() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_1_VIRTUAL;			
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_1_ACTUAL;			

				for( int i=0; i< i_tBaseNose.Nodes.Count; i++)
				{
					if( aNewNode.ImageIndex!=i_tBaseNose.Nodes[i].ImageIndex )
					{
						iIdxInstertPosition	= i;
						break;
					}
				}

				i_tBaseNose.Nodes.Insert(iIdxInstertPosition,aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}


			if( m_DataMultiply.bSubTree == true )
			{
				// Nested template-2 folders are found under the source root's ID and filtered by
				// RecursiveParentID equal to this source folder.
				aryrows							= m_compMDB.dataSet.Template2Folders.Select("ParentID = '"+i_SourceDeviceParentID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template2FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.Template2FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull()==false && dataRowFolder.RecursiveParentID==i_iSourceID)
					{	if(Copy_Template2Folders_Recursive(dataRowFolder.Name, i_tBaseNose.Nodes[iIdxInstertPosition], dataRowFolder.ID, i_SourceDeviceParentID, dstRow.ParentID)==false	)	return false;		}
				}
				// The source item's StartingAddressOffset is passed unchanged to the copy.
				aryrows							= m_compMDB.dataSet.Template2DataItems.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template2DataItemsRow dataRow		= (Advantech.CompOPC.DataSetTCP.Template2DataItemsRow)rowBase;
					if(Copy_Template2DataItems(dataRow.Name, i_tBaseNose.Nodes[iIdxInstertPosition],  dataRow.ID, dataRow.StartingAddressOffset)==false	)	return false;		
				}				
			}			
			return true;
		}
		/// <summary>
		/// Climbs to the nearest template-2 root image and returns its Tag. It throws
		/// NullReferenceException when the root of the tree is passed without finding one.
		/// </summary>
		private int FindFoldersParentTemplate2RootID(TreeNode tNode)
		{
			if( tNode.ImageIndex == (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_ROOT )
			{	return (int)tNode.Tag;		}
			else
			{	return FindFoldersParentTemplate2RootID(tNode.Parent);	}
		}
		/// <summary>
		/// Nested template-2 folder copy, mirroring Copy_Template1Folders_Recursive, with the
		/// template-2 tables and save call.
		/// </summary>
		private bool Copy_Template2Folders_Recursive(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_SourceDeviceParentID, int i_TargetDeviceParentID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));

			string strTable					= "Template2Folders";
			Advantech.CompOPC.DataSetTCP.Template2FoldersDataTable srcTable		= m_compMDB.dataSet.Template2Folders;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Template2Folders.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template2FoldersRow dstRow		= srcTable.NewTemplate2FoldersRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			dstRow.ParentID					= i_TargetDeviceParentID;
			// Points the copy at the new parent folder through that node's Tag.
			dstRow.RecursiveParentID		= (int)i_tBaseNose.Tag;
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;
			dstRow.EndEdit();
			srcTable.AddTemplate2FoldersRow(dstRow);
			if( m_compMDB.UpdateData_Template2Folders() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_1_VIRTUAL;	
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_1_ACTUAL;	
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}


			if( m_DataMultiply.bSubTree == true )
			{
				// At each depth, only folders naming this source folder in RecursiveParentID are
				// recursed into, so the walk follows the source hierarchy exactly.
				aryrows							= m_compMDB.dataSet.Template2Folders.Select("ParentID = '"+i_SourceDeviceParentID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template2FoldersRow dataRowFolder = (Advantech.CompOPC.DataSetTCP.Template2FoldersRow)rowBase;
					if( dataRowFolder.IsRecursiveParentIDNull()==false && dataRowFolder.RecursiveParentID==i_iSourceID)
					{	if(Copy_Template2Folders_Recursive(dataRowFolder.Name, i_tBaseNose.LastNode, dataRowFolder.ID, i_SourceDeviceParentID, i_TargetDeviceParentID)==false	)	return false;		}
				}
				aryrows							= m_compMDB.dataSet.Template2DataItems.Select("ParentID = '"+i_iSourceID.ToString()+"'");
				for( int i=0; i< aryrows.Length; i++)
				{
					rowBase						= aryrows[i];
					Advantech.CompOPC.DataSetTCP.Template2DataItemsRow dataRow		= (Advantech.CompOPC.DataSetTCP.Template2DataItemsRow)rowBase;
					if(Copy_Template2DataItems(dataRow.Name, i_tBaseNose.LastNode,  dataRow.ID, dataRow.StartingAddressOffset)==false	)	return false;		
				}				
			}			
			return true;
		}

		/// <summary>
		/// Copies one data item root under the device node i_tBaseNose, using its Tag as ParentID.
		/// StartingAddress is replaced by i_iStartAddr: CopyProcessSingle passes the computed
		/// address for the series, while Copy_Devices passes the source row's own address.
		/// </summary>
		private bool Copy_DataItemsRoot(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_iStartAddr)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "DataItemsRoot";
			Advantech.CompOPC.DataSetTCP.DataItemsRootDataTable srcTable		= m_compMDB.dataSet.DataItemsRoot;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.DataItemsRoot.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.DataItemsRootRow dstRow		= srcTable.NewDataItemsRootRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			dstRow.ParentID					= (int)i_tBaseNose.Tag;				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			// Set after the column copy, so the passed address always wins over the cloned one.
			dstRow.StartingAddress			= i_iStartAddr;		
			dstRow.EndEdit();
			srcTable.AddDataItemsRootRow(dstRow);
			if( m_compMDB.UpdateData_DataItemsRoot() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT;			
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT_SELECTED;			
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}
		/// <summary>
		/// Copies one data item under the folder node i_tBaseNose, using its Tag as ParentID. The
		/// address comes from i_iStartAddr as in Copy_DataItemsRoot. Its node reuses the
		/// data-items-root images, so CopyProcessSingle tells item kinds apart by the parent node's
		/// image.
		/// </summary>
		private bool Copy_DataItems(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_iStartAddr)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "DataItems";
			Advantech.CompOPC.DataSetTCP.DataItemsDataTable srcTable		= m_compMDB.dataSet.DataItems;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.DataItems.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.DataItemsRow dstRow		= srcTable.NewDataItemsRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			dstRow.ParentID					= (int)i_tBaseNose.Tag;				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.StartingAddress			= i_iStartAddr;		
			dstRow.EndEdit();
			srcTable.AddDataItemsRow(dstRow);
			// Only a successful save adds the node. A false result ends the copy and propagates up
			// through any folder or device copy that called it.
			if( m_compMDB.UpdateData_DataItems() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT;		
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT_SELECTED;		
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}

		/// <summary>
		/// Template-1 data item root under a template-1 root node. It follows the
		/// Copy_DataItemsRoot pattern, with its own table, counters and save call.
		/// </summary>
		private bool Copy_Template1DataItemsRoot(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_iStartAddr)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "Template1DataItemsRoot";
			Advantech.CompOPC.DataSetTCP.Template1DataItemsRootDataTable srcTable		= m_compMDB.dataSet.Template1DataItemsRoot;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Template1DataItemsRoot.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template1DataItemsRootRow dstRow		= srcTable.NewTemplate1DataItemsRootRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			dstRow.ParentID					= (int)i_tBaseNose.Tag;				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			// The series address or the source address replaces the cloned StartingAddress.
			dstRow.StartingAddress			= i_iStartAddr;		
			dstRow.EndEdit();
			srcTable.AddTemplate1DataItemsRootRow(dstRow);
			if( m_compMDB.UpdateData_Template1DataItemsRoot() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT;		
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT_SELECTED;		
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}
		/// <summary>
		/// Template-1 data item under a template-1 folder node. It uses that node's Tag as ParentID
		/// and i_iStartAddr as StartingAddress.
		/// </summary>
		private bool Copy_Template1DataItems(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_iStartAddr)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "Template1DataItems";
			Advantech.CompOPC.DataSetTCP.Template1DataItemsDataTable srcTable		= m_compMDB.dataSet.Template1DataItems;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Template1DataItems.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template1DataItemsRow dstRow		= srcTable.NewTemplate1DataItemsRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			dstRow.ParentID					= (int)i_tBaseNose.Tag;				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.StartingAddress			= i_iStartAddr;		
			dstRow.EndEdit();
			srcTable.AddTemplate1DataItemsRow(dstRow);
			if( m_compMDB.UpdateData_Template1DataItems() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT;		
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT_SELECTED;		
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}

		/// <summary>
		/// Template-2 data item root. The address argument is written to StartingAddressOffset, the
		/// column this table uses instead of StartingAddress.
		/// </summary>
		private bool Copy_Template2DataItemsRoot(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_iStartAddr)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "Template2DataItemsRoot";
			Advantech.CompOPC.DataSetTCP.Template2DataItemsRootDataTable srcTable		= m_compMDB.dataSet.Template2DataItemsRoot;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Template2DataItemsRoot.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template2DataItemsRootRow dstRow		= srcTable.NewTemplate2DataItemsRootRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			dstRow.ParentID					= (int)i_tBaseNose.Tag;				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			// The CopyProcessSingle address series, FirstAddr plus i times AddrIncrement, lands in
			// the offset column here.
			dstRow.StartingAddressOffset	= i_iStartAddr;		
			dstRow.EndEdit();
			srcTable.AddTemplate2DataItemsRootRow(dstRow);
			if( m_compMDB.UpdateData_Template2DataItemsRoot() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT;		
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT_SELECTED;		
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}
		/// <summary>
		/// Template-2 data item under a template-2 folder node. The address argument goes to
		/// StartingAddressOffset.
		/// </summary>
		private bool Copy_Template2DataItems(string i_strName , TreeNode i_tBaseNose, int i_iSourceID, int i_iStartAddr)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "Template2DataItems";
			Advantech.CompOPC.DataSetTCP.Template2DataItemsDataTable srcTable		= m_compMDB.dataSet.Template2DataItems;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.Template2DataItems.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.Template2DataItemsRow dstRow		= srcTable.NewTemplate2DataItemsRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			dstRow.ParentID					= (int)i_tBaseNose.Tag;				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.StartingAddressOffset	= i_iStartAddr;		
			dstRow.EndEdit();
			srcTable.AddTemplate2DataItemsRow(dstRow);
			if( m_compMDB.UpdateData_Template2DataItems() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT;		
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT_SELECTED;		
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}

		/// <summary>
		/// Single-row copy of a device parameter set, appended under i_tBaseNose. The parent
		/// columns are kept from the source and there is no subtree step.
		/// </summary>
		private bool Copy_DeviceParameters(string i_strName , TreeNode i_tBaseNose, int i_iSourceID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "DeviceParameters";
			Advantech.CompOPC.DataSetTCP.DeviceParametersDataTable srcTable		= m_compMDB.dataSet.DeviceParameters;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.DeviceParameters.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.DeviceParametersRow dstRow		= srcTable.NewDeviceParametersRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddDeviceParametersRow(dstRow);
			if( m_compMDB.UpdateData_DeviceParameters() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DEVICE_PARAMETER;			
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DEVICE_PARAMETER;
				i_tBaseNose.Nodes.Add(aNewNode);			
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}

			return true;
		}
		/// <summary>
		/// Single-row copy of a limit alarm definition. Unlike the digital variant, its node is
		/// inserted after any existing limit alarm nodes rather than appended.
		/// </summary>
		private bool Copy_LimitAlarmDefinitions(string i_strName , TreeNode i_tBaseNose, int i_iSourceID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "LimitAlarmDefinitions";
			Advantech.CompOPC.DataSetTCP.LimitAlarmDefinitionsDataTable srcTable		= m_compMDB.dataSet.LimitAlarmDefinitions;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.LimitAlarmDefinitions.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.LimitAlarmDefinitionsRow dstRow		= srcTable.NewLimitAlarmDefinitionsRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddLimitAlarmDefinitionsRow(dstRow);
			// Starts as the append position. The loop below moves it to the first child that is
			// not a limit alarm.
			int iIdxInstertPosition			= i_tBaseNose.Nodes.Count;
			if( m_compMDB.UpdateData_LimitAlarmDefinitions() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ALARM_DEFINITION_LIMIT;
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ALARM_DEFINITION_LIMIT;


				// Example: children [Limit, Limit, Digital] give index 2, so the new limit alarm
				// follows the existing limit alarms and comes before the digital one.
				for( int i=0; i< i_tBaseNose.Nodes.Count; i++)
				{
					if( aNewNode.ImageIndex!=i_tBaseNose.Nodes[i].ImageIndex )
					{
						iIdxInstertPosition	= i;
						break;
					}
				}

				i_tBaseNose.Nodes.Insert(iIdxInstertPosition,aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}

			return true;
		}
		/// <summary>
		/// Single-row copy of a digital alarm definition, appended at the end of i_tBaseNose's
		/// children.
		/// </summary>
		private bool Copy_DigitalAlarmDefinitions(string i_strName , TreeNode i_tBaseNose, int i_iSourceID)
		{
			System.Threading.Thread.Sleep(1);
			m_cntProcessIdx++;
			pgBar.Invoke(new EventHandler(pgBar_ThreadUpdate));


			string strTable					= "DigitalAlarmDefinitions";
			Advantech.CompOPC.DataSetTCP.DigitalAlarmDefinitionsDataTable srcTable		= m_compMDB.dataSet.DigitalAlarmDefinitions;		

			DataRow[] aryrows;
			DataRow   rowBase;

			aryrows							= m_compMDB.dataSet.DigitalAlarmDefinitions.Select("ID = '"+i_iSourceID.ToString()+"'");
			if( aryrows.Length!=1 )			return false;
			rowBase							= aryrows[0];

			Advantech.CompOPC.DataSetTCP.DigitalAlarmDefinitionsRow dstRow		= srcTable.NewDigitalAlarmDefinitionsRow();
			dstRow.BeginEdit();		
			for(int i=0; i<dstRow.ItemArray.Length;i++)
			{		dstRow[i]					= rowBase[i];					}		

			dstRow.ID						= m_compMDB.GetSequenceNum(strTable);				
			m_compMDB.AddSequenceNum(strTable);
			dstRow.Sequence					= m_compMDB.GetSequenceNum("$"+strTable);				
			m_compMDB.AddSequenceNum("$"+strTable);	
			m_compMDB.UpdateData_IDSequences();
			dstRow.Name						= i_strName;		
			dstRow.EndEdit();
			srcTable.AddDigitalAlarmDefinitionsRow(dstRow);
			if( m_compMDB.UpdateData_DigitalAlarmDefinitions() )
			{
				treeView.BeginUpdate();
				TreeNode aNewNode			= new TreeNode(dstRow.Name);
				aNewNode.Tag				= dstRow.ID;
				aNewNode.ImageIndex			= (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ALARM_DEFINITION_DIGITAL;
				aNewNode.SelectedImageIndex = (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ALARM_DEFINITION_DIGITAL;				
				i_tBaseNose.Nodes.Add(aNewNode);	
				treeView.EndUpdate();
			}
			else
			{
				string message				= "Failed to add new " + strTable + ".";	
				string caption				= "Error";
				System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				return false;
			}
			return true;
		}

		/// <summary>
		/// Cancel stops the loop between items and shows the same summary as a completed run. Rows
		/// and nodes already created are kept.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Finish();
		}

		/// <summary>
		/// Processes exactly one item per tick and re-arms the timer only after that item is done.
		/// This keeps the work on the UI thread and between ticks, so the bar and tree redraw as
		/// the run proceeds.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Disabled before any work, so no further tick can start while a copy is in progress,
			// including while an error box is open.
			timer1.Enabled = false;
			// Stops after NumItems items. A NumItems of 0 or less goes straight to Finish on the
			// first tick.
			if( m_cntAdd < m_DataMultiply.NumItems )
			{
				// Post-increment passes the current index, so items are numbered 0 to NumItems-1
				// while m_cntAdd moves ahead for the next tick.
				CopyProcessSingle(m_cntAdd++);
				timer1.Enabled=true;
			}
			else
			{
				Finish();
			}	
		}
		/// <summary>
		/// Ends a run, whether completed or cancelled: stops the timer, fills the bar, reports the
		/// count and closes the form.
		/// </summary>
		private void Finish()
		{
			timer1.Enabled=false;
			pgBar.Invoke(new EventHandler(pgBarFinish_ThreadUpdate));
			// The figure is m_cntProcessIdx, which counts every Copy_ call in the run, nested ones
			// included, rather than the number of top-level items.
			string message			= m_cntProcessIdx.ToString() + " items have successfully inserted!";	
			string caption			= "Multiply Information";
			System.Windows.Forms.MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Information);	
			// Closing raises FormClosed, which disables the timer again.
			Close();
		}



		/// <summary>
		/// Makes copy number i of the selected node. It builds the name from strBasicText plus
		/// FirstNum+i padded to NumPlace digits, and the address from FirstAddr plus i times
		/// AddrIncrement. Then it picks a Copy_ method by the selected node's image index. The copy
		/// is placed under the selected node's parent, so every copy becomes a sibling of the
		/// source. A false result or any exception shows an error and closes the form.
		/// </summary>
		private void CopyProcessSingle(int i)
		{
			string message;
			string caption;
			bool bRet										= false;
			string strForamt;

			// Kept outside the try block so the name exists even if an exception occurs before it
			// is built.
			string strItemName								= "Unknown";
			try
			{

				// Blocks the UI thread 5 ms before each item, in addition to the 1 ms pause inside
				// every Copy_ call.
				System.Threading.Thread.Sleep(5);

				strForamt									= "";
				int iNameNum								= m_DataMultiply.FirstNum+i;
				// Builds a custom numeric format of NumPlace zeros, which pads the number with
				// leading zeros to at least that many digits.
				for( int j=0; j<m_DataMultiply.NumPlace; j++)
				{	strForamt+="0";		}
				// Example: strBasicText "Dev", FirstNum 7, NumPlace 3, i 2 give iNameNum 9, format
				// "000" and the name "Dev009". A number with more digits than NumPlace is written
				// in full.
				strItemName									= m_DataMultiply.strBasicText+iNameNum.ToString(strForamt);

				// Example: FirstAddr 100, AddrIncrement 2 and i 3 give 106. Only the data item
				// branches use this value; other kinds ignore it.
				int iAddress								= m_DataMultiply.FirstAddr+i*m_DataMultiply.AddrIncrement;
				// The image indices act as type tags for the nodes. The first match decides the
				// Copy_ method. A selected node whose image matches no branch leaves bRet false,
				// which reports a failure.
				if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ADAMDEVICE_240 )
				{	bRet=Copy_Devices(strItemName			, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);		}
				else 	if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_UNITS )
				{	bRet=Copy_Conversions(strItemName			, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);		}
				else 	if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_SIMULATION_SIGNAL )
				{	bRet=Copy_SimulationSignals(strItemName		, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);	}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_FOLDER )
				{	
					// The source folder row supplies its ParentID, the owning device, which
					// Copy_Folders needs to find the folder's nested folders. If FindByID returns
					// null, reading ParentID throws and the catch block reports it.
					Advantech.CompOPC.DataSetTCP.FoldersRow foldersRow		= m_compMDB.dataSet.Folders.FindByID( (int)treeView.SelectedNode.Tag );
					bRet=Copy_Folders(strItemName				, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, foldersRow.ParentID);
				}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_ROOT)
				{	bRet=Copy_Template1FoldersRoot(strItemName	, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);		}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_ROOT)
				{	bRet=Copy_Template2FoldersRoot(strItemName	, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);		}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_1_VIRTUAL)
				{	
					// Same lookup for a template-1 folder. Its ParentID is the owning template-1
					// root.
					Advantech.CompOPC.DataSetTCP.Template1FoldersRow foldersRow		= m_compMDB.dataSet.Template1Folders.FindByID( (int)treeView.SelectedNode.Tag );
					bRet=Copy_Template1Folders(strItemName		, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, foldersRow.ParentID);
				}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_1_VIRTUAL)
				{	
					// Same lookup for a template-2 folder. Its ParentID is the owning template-2
					// root.
					Advantech.CompOPC.DataSetTCP.Template2FoldersRow foldersRow		= m_compMDB.dataSet.Template2Folders.FindByID( (int)treeView.SelectedNode.Tag );
					bRet=Copy_Template2Folders(strItemName		, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, foldersRow.ParentID);
				}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DATAITEMS_ROOT)
				{	
					// All data item kinds share one image, so the parent's image decides the
					// table. Device means DataItemsRoot, folder means DataItems, and the template
					// roots and folders map to their template tables. A parent of any other kind
					// leaves bRet false.
					if( treeView.SelectedNode.Parent.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ADAMDEVICE_240 )
					{	bRet=Copy_DataItemsRoot(strItemName			, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, iAddress);}
					else if( treeView.SelectedNode.Parent.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_FOLDER )
					{	bRet=Copy_DataItems(strItemName			, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, iAddress);}
					else if( treeView.SelectedNode.Parent.ImageIndex== (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_ROOT)
					{	bRet=Copy_Template1DataItemsRoot(strItemName		, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, iAddress);}
					else if( treeView.SelectedNode.Parent.ImageIndex== (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE1_1_VIRTUAL)
					{	bRet=Copy_Template1DataItems(strItemName		, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, iAddress);}
					else if( treeView.SelectedNode.Parent.ImageIndex== (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_ROOT)
					{	bRet=Copy_Template2DataItemsRoot(strItemName	, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, iAddress);}
					else if( treeView.SelectedNode.Parent.ImageIndex== (int)Advantech.Adam.AdamImageID.IMAGE_INDEX_TEMPLATE2_1_VIRTUAL)
					{	bRet=Copy_Template2DataItems(strItemName	, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag, iAddress);}
				}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_DEVICE_PARAMETER)
				{	bRet=Copy_DeviceParameters(strItemName		, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);	}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ALARM_DEFINITION_LIMIT)
				{	bRet=Copy_LimitAlarmDefinitions(strItemName	, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);	}
				else if( treeView.SelectedNode.ImageIndex==(int)Advantech.Adam.AdamImageID.IMAGE_INDEX_ALARM_DEFINITION_DIGITAL)
				{	bRet=Copy_DigitalAlarmDefinitions(strItemName	, treeView.SelectedNode.Parent, (int)treeView.SelectedNode.Tag);}
				
				// Any failure, including a source row not found or a save returning false, stops
				// the run here after the error box. Copies made in earlier ticks stay in the data
				// set and the tree.
				if( bRet==false )
				{	
					timer1.Enabled=false;
					message			= "Failed to multiply the items.";
					caption			= "Error";
					MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
					Close();
				}
			}
			catch(Exception ex)
			{
				// Covers failures the Copy_ methods do not turn into false, such as a bad Tag
				// cast, a null parent during a climb, or an exception from a save. The timer is
				// stopped and the form closes after the message.
				timer1.Enabled=false;
				message				= ex.Message;
				caption				= "Error";
				MessageBox.Show(message,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				Close();
			}
		}

	}
}
