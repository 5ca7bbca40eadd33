/*
 * Main window of an editor for the MS Access configuration database used by an OPC DA server. On
 * load it reads the registration key and the active-database path from the registry, connects the
 * shared CompMDB, and RefreshTreeView builds a tree from the typed DataSet tables: devices with
 * their folders and data items, conversions, device parameters, simulation signals, alarm
 * definitions and templates. Every node's ImageIndex is the sole discriminator of its kind, and
 * its Tag carries the row ID. treeViewAfterSelect switches on that index to fill the list pane and
 * to dock one editor form per kind, while NewObject adds a bold placeholder node whose selection
 * opens a blank editor. A monitor pane connects to a local OPC DA server, subscribes to the data
 * items under the selected device or folder and shows their values. Without a valid key, counts of
 * devices, folders and data items are capped.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using Advantech.Adam;
using Advantech.CompOPC;
using Advantech.WinCtlLib;
using Opc.Da;

namespace AdamOPC
{
	/// <summary>
	/// All editor forms, the wizard and the delete and multiply dialogs receive the same CompMDB,
	/// tree and status label by reference, so they all work on one DataSet and one tree.
	/// </summary>
	public class FormMain : Form
	{    
		/// <summary>
		/// Prepended to the window title when no valid key is present. ShowRegister removes exactly
		/// DEMO_STR.Length characters from the start of the title, which works because
		/// FormMain_Load puts the prefix at position 0.
		/// </summary>
		private static string DEMO_STR = "[Demo] ";
		/// <summary>
		/// Limits for unregistered use. CheckDemoFcn refuses when a count is already &gt;= its
		/// limit, so at most 31 devices can be created: with 31 rows the next request is refused.
		/// </summary>
		internal static int DEMO_NUM_DEVICE = 31;
		internal static int DEMO_NUM_FOLDER = 301;
		/// <summary>
		/// Data items are counted across DataItems and DataItemsRoot together. For example, 300
		/// folder items plus 201 root items make 501, which blocks any further data item.
		/// </summary>
		internal static int DEMO_NUM_DATAITEM = 501;
		
		/// <summary>
		/// At most one editor of each kind exists at a time. Null means none is open.
		/// ReleaseAllFormResource closes every editor and resets these fields to null, and
		/// treeViewAfterSelect either creates a new editor or repositions the existing one.
		/// </summary>
		private FormPorts				formPorts			= null;
		private FormDevices				formDevices			= null;
		private FormFolders				formFolders			= null;
		private FormDataItems			formDataItems		= null;
		private FormConversions			formConversions		= null;
		private FormSimulations			formSimulations		= null;
		private FormTemplateFoldersRoot	formTemplateFoldersRoot	= null;
		private FormTemplateFolders		formTemplateFolders	= null;
		private FormDeviceParameters    formDeviceParameters= null;
		private FormAlarmDigital        formAlarmDigital    = null;
		private FormAlarmLimit          formAlarmLimit      = null;

		/// <summary>
		/// ImageIndex of the previously selected node. It starts at -1, which matches no kind, so
		/// the first selection always clears the list and builds its columns.
		/// </summary>
		private int						m_preTreeNodeImageIndex	= -1;
		/// <summary>
		/// The database component shared with every child form. Its dataSet holds all tables, and
		/// PathDatabase is the file currently connected.
		/// </summary>
		private CompMDB					m_compMDB	= null;
		/// <summary>
		/// Width in pixels of every list column. The Templates root list uses three times this
		/// width for its single column.
		/// </summary>
		private	int						m_ListColumnLen		= 100;
		/// <summary>
		/// Holds the node that was selected before a right-click moved the selection to the clicked
		/// node.
		/// </summary>
		private TreeNode				m_OldSelectNode		= null;
		/// <summary>
		/// Parameters of a multiply run. FormMultiplyItems fills them, MultiplyProcess reads them
		/// to check names, and FormMultipling uses them to create the copies.
		/// </summary>
		private DataMultiply			m_DataMultiply		= null;
        private string                  m_MainTitle         = null;
        /// <summary>
        /// Path that the registry records as the server's active database. It is loaded in the
        /// constructor and updated only by CheckActiveDatabase.
        /// </summary>
        private string                  m_strOPC_ActiveDbCurrent = "";
        /// <summary>
        /// Path of the database open in this editor. It is empty until a connection succeeds.
        /// CheckActiveDatabase offers to make it the active database when it differs from
        /// m_strOPC_ActiveDbCurrent.
        /// </summary>
        private string                  m_strOPC_ActiveDbEdit = "";
        /// <summary>
        /// The registration string read from or written to the registry. m_bWithKey is true only
        /// after Crypto.IsValidKey accepts it or the register dialog returns OK.
        /// </summary>
        private string                  m_szRegistration	= null;
		private bool					m_bWithKey			= false;     
        /// <summary>
        /// Index in imgList_OPCtype of the image used for both the window icon and the About menu
        /// entry.
        /// </summary>
        private static readonly int IMAGE_OPC_MainICO = 1;

		/// <summary>
		/// Maps each subscription's client handle to an ArrayList. OnDataChange looks a list up by
		/// the handle it receives and ignores callbacks whose handle is not in the table.
		/// </summary>
		private Hashtable m_subscriptions = new Hashtable();
		private Hashtable m_items_H = new Hashtable();
		private AdvantechDemoExperienceControl DemoControl;

		/// <summary>
		/// Raised by OnDataChange with the value array, or by OnKeepAlive with a text line,
		/// whenever a handler is attached.
		/// </summary>
		public event UpdateEvent_EventHandler UpdateEvent;
		public delegate void UpdateEvent_EventHandler(object subscriptionHandle, object args);
		
		/// <summary>
		/// Monitor connection state. MonitorStart creates the server, the subscription and the
		/// items in that order, and MonitorStop removes them in reverse order and sets them to
		/// null.
		/// </summary>
		private Opc.Da.Server m_Server		= null;   
		private Opc.Da.Subscription m_subscription = null;   
		private Opc.Da.Item[] m_Items		= null;
		/// <summary>
		/// Dotted item names of the data items being monitored. Entry i matches row i of
		/// listViewMointor and item i of m_Items, and ReadMointorTag relies on that alignment.
		/// </summary>
		private string[] m_strTreeTags		= null;
		/// <summary>
		/// Subscription update rate in milliseconds. DoCreate uses it for each new subscription,
		/// and the Options dialog changes it.
		/// </summary>
		private int	m_iMonitorUpdateRate	= 1000;  

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuMain;
		private System.Windows.Forms.StatusStrip statusbar;
		private System.Windows.Forms.ToolStrip toolbar;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelInfo;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ImageList imgListTreeView;
		private System.Windows.Forms.SplitContainer splitContainerLR;
		private System.Windows.Forms.SplitContainer splitContainerUD;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelObjNum;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolWizard;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip ctxtMenu_TreeView;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem portToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nothingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem folderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dataItemToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem conversionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem simulationSignalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem simpleTemplateFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem parameterizedTemplateFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem template1FolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem template2FolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem multiplyItemsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ContextMenuStrip ctxtMenu_ListView;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem adamWizardToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolOpen;
		private System.Windows.Forms.ToolStripMenuItem multiplyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolSaveAs;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem1;
		private System.Windows.Forms.ToolStripButton toolNewFile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem deviceParametersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem limitAlarmDefinitionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem digitalAlarmDefinitionToolStripMenuItem;
		private System.Windows.Forms.SplitContainer splitContainerMainMonitor;
		private System.Windows.Forms.ListView listViewMointor;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ToolStripButton toolMonitor;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutApplicationToolStripMenuItem;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ImageList imgList_OPCtype;
		private System.Windows.Forms.ToolStripMenuItem adjustListviewToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setActiveDatabaseToolStripMenuItem;

        /// <summary>
        /// InitializeComponent must run first because the icon is taken from imgList_OPCtype, which
        /// it creates. After that the constructor resets the state fields and reads the
        /// active-database path before FormMain_Load uses it.
        /// </summary>
        public FormMain()
		{
			InitializeComponent();
			// The window icon is built from image IMAGE_OPC_MainICO of imgList_OPCtype. This
			// replaces the icon the designer set from resources.
			this.Icon		= Icon.FromHandle(new Bitmap(imgList_OPCtype.Images[IMAGE_OPC_MainICO]).GetHicon());
			this.aboutApplicationToolStripMenuItem.Image = imgList_OPCtype.Images[IMAGE_OPC_MainICO];
            m_DataMultiply	= new DataMultiply();
            m_preTreeNodeImageIndex	= -1;
            m_strOPC_ActiveDbCurrent= "";
            m_strOPC_ActiveDbEdit	= "";
			m_bWithKey			= false;			
            // Loads the server's active database path into m_strOPC_ActiveDbCurrent. FormMain_Load
            // connects to it only when it is not empty.
            Crypto.GetRegistryKey(UtInfo.rk_ActiveDbKeyName, UtInfo.rk_ActiveDbValueName, out this.m_strOPC_ActiveDbCurrent);
            m_compMDB			= new CompMDB();
            m_ListColumnLen		= 100;
            // The monitor pane stays hidden until SetMonitor(true) succeeds. treeViewAfterSelect
            // also uses its collapsed state to decide whether to restart monitoring.
            this.splitContainerMainMonitor.Panel2Collapsed	= true;
			m_iMonitorUpdateRate= 1000;
			// Demo licensing state. FormMain_Load, ShowRegister and EnableDemoVersion use its
			// IsValidDemoTravel and IsFirstTimeTravel flags.
			this.DemoControl	= new AdvantechDemoExperienceControl(14, UtInfo.rk_ConfiguratorCommonPath, UtInfo.rk_DemoLicense);
		}
		
		/// <summary>
		/// Startup sequence: read the registration, build the title, open the active database if
		/// one is recorded, then decide on the registration prompt and on which advanced functions
		/// are enabled.
		/// </summary>
		private void FormMain_Load(object sender, EventArgs e)
		{
			string strMessage, strMsgBoxTitle;
			try
			{
				// Must come before the title is built, because it sets m_bWithKey, which decides
				// the demo prefix.
				LoadRegistry();
                // The title is the company, the tool name and the version from UtInfo.
                // RefreshTreeView later appends the database path in brackets.
                this.m_MainTitle	= UtInfo.Company +" "+ UtInfo.UtName +" "+ UtInfo.Version;
				if(!m_bWithKey)
					m_MainTitle = DEMO_STR + m_MainTitle;
				this.toolWizard.ToolTipText					= UtInfo.Product +" Wizard";
				this.adamWizardToolStripMenuItem.Text		= UtInfo.Product +" Wizard";
				
                // connect to active database
                if(this.m_strOPC_ActiveDbCurrent != "")
                {
                    // If the recorded database cannot be opened, the tree stays empty, and
                    // monitoring and Save As stay disabled. On success the opened file also
                    // becomes the edited database.
                    if(m_compMDB.SetConnection(this.m_strOPC_ActiveDbCurrent, UtInfo.DataBaseGUID, UtInfo.ServerGUID, UtInfo.DatabasePassword) == false)
                    {
                        this.toolMonitor.Enabled	= false;
                        this.toolSaveAs.Enabled		= false;
                        this.saveAsToolStripMenuItem.Enabled = toolSaveAs.Enabled;
                    }
                    else
                    {
                        // Both paths are now equal, so CheckActiveDatabase will not ask anything
                        // until another file is opened or saved.
                        m_strOPC_ActiveDbEdit = this.m_strOPC_ActiveDbCurrent;
                        RefreshTreeView();
                        this.toolMonitor.Enabled	= true;
                        this.toolSaveAs.Enabled		= true;
                        this.saveAsToolStripMenuItem.Enabled = toolSaveAs.Enabled;
                    }
                }
				else
				{
					this.toolMonitor.Enabled	= false;
					this.toolSaveAs.Enabled		= false;
					this.saveAsToolStripMenuItem.Enabled = toolSaveAs.Enabled;
				}
                // Without a key, the register dialog opens when the demo is not valid or is being
                // used for the first time.
                if(!DemoControl.IsValidDemoTravel || DemoControl.IsFirstTimeTravel)
					if(!m_bWithKey)
                        ShowRegister();
				// Wizard and Multiply are enabled with a valid key, or with a valid demo that is
				// past its first run. For example, on a first demo run without a key they stay
				// disabled until ShowRegister or EnableDemoVersion turns them on.
				SetAdvancedFunctionEnable(m_bWithKey || (DemoControl.IsValidDemoTravel && !DemoControl.IsFirstTimeTravel));
                // An unregistered user on a running demo sees the demo information once at
                // startup.
                if(!m_bWithKey && DemoControl.IsValidDemoTravel && !DemoControl.IsFirstTimeTravel)
					DemoControl.ShowDemoInformation();
				// Neither key nor demo: show the demo information and warn that the advanced
				// functions are off.
				if(!m_bWithKey && !DemoControl.IsValidDemoTravel)
				{
					DemoControl.ShowDemoInformation();
					MessageBox.Show("The registration key was not found! The advanced function will be disable!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
				}              
			}
			catch(Exception ex)
			{
                // Any startup exception disables the whole window, so nothing can be edited, and
                // shows the message.
                this.Enabled = false;
				strMessage = ex.Message;
				strMsgBoxTitle = "Exception";
				MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}// try-catch
		}

		/// <summary>
		/// Switches the three entry points that are restricted without a key: the wizard menu item,
		/// the wizard toolbar button and the Tools &gt; Multiply item.
		/// </summary>
		private void SetAdvancedFunctionEnable(bool isEnable)
		{
			this.adamWizardToolStripMenuItem.Enabled	= isEnable;
			this.toolWizard.Enabled						= isEnable;
			this.multiplyToolStripMenuItem.Enabled		= isEnable;
		}

        /// <summary>
        /// Order on close: monitor stopped first, then the docked editors closed, the references
        /// dropped, and finally the user is asked whether to make the edited database active. The
        /// return value of that question is not used.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
				this.MonitorStop();
                this.ReleaseAllFormResource();
                // Drops the reference only. Nothing is closed or disposed on CompMDB here.
                if (m_compMDB != null)
                    m_compMDB = null;
				if(this.m_DataMultiply != null)
					this.m_DataMultiply = null;
                // The active-database question comes last, after monitoring and every editor have
                // been released.
                CheckActiveDatabase();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

		/// <summary>
		/// Reads the stored registration string and checks it with Crypto.IsValidKey against
		/// UtInfo.rk_RegistrationPhrase. The Register menu entry stays enabled only while no valid
		/// key is found.
		/// </summary>
		private void LoadRegistry()
		{
			string	strValue;
            byte[]	key;

            if (Crypto.GetRegistryKey(UtInfo.rk_ConfigDbKeyName, UtInfo.rk_Registration, out strValue) == true)
            {
                m_szRegistration = strValue;
                m_bWithKey = Crypto.IsValidKey(UtInfo.rk_RegistrationPhrase, m_szRegistration, out key);
                // A valid key greys out the Register menu entry.
                this.registerToolStripMenuItem.Enabled = !m_bWithKey;
            }
            else
                this.Registration = "";
		}// LoadRegistry

        /// <summary>
        /// Returns true when there is nothing to change: no edited database, or the edited one is
        /// already active. It also returns true after the user agrees and the registry write
        /// succeeds. It returns false when the user declines, the write fails, or an exception
        /// occurs. For example, with current "A.mdb" and edited "B.mdb", answering Yes stores
        /// "B.mdb" and returns true. SetMonitor starts monitoring only on true.
        /// </summary>
        private bool CheckActiveDatabase()
        {
            string strMessage, strMsgBoxTitle;
            try
            {
                if (m_strOPC_ActiveDbEdit != "" && m_strOPC_ActiveDbEdit != m_strOPC_ActiveDbCurrent)
                {
                    strMessage = "Current active database is: " + m_strOPC_ActiveDbCurrent + ".\nActive database is the database that the server will load when started.\n\nCurrently edited database is: " + m_strOPC_ActiveDbEdit + ".\n\nDo you want to set edited database as active database?";
                    strMsgBoxTitle = "Active database confirm dialog";
                    if (MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (Crypto.SetRegistryKey(UtInfo.rk_ActiveDbKeyName, UtInfo.rk_ActiveDbValueName, m_strOPC_ActiveDbEdit) == false)
                        {
                            strMessage = "Failed to set registry key!";
                            strMsgBoxTitle = "Error";
                            MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        // Keeps the field in step with the registry, so the next call returns true
                        // without asking.
                        m_strOPC_ActiveDbCurrent = m_strOPC_ActiveDbEdit;
                        return true;
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds six top-level nodes in a fixed order: Address Space, Conversions, Device
        /// Parameters, Simulation Signals, Alarm Definitions, Templates. The code reads each root
        /// back through Idx_TreeView, so that enum must follow this order, and the tree must be
        /// empty on entry, which callers ensure with Nodes.Clear(). Every record node gets its row
        /// ID as Tag, and treeViewAfterSelect casts that Tag to int.
        /// </summary>
        private void RefreshTreeView()
		{
            // The title shows the connected file, for example "<title> - [C:\cfg.mdb]".
            Text = m_MainTitle +" - ["+ m_compMDB.PathDatabase +"]";
			
			int i, j;
			DataSetTCP.DevicesDataTable					devDataTable	= m_compMDB.dataSet.Devices;
            DataSetTCP.DataItemsRootDataTable			dataitemsRootDataTable = m_compMDB.dataSet.DataItemsRoot;
			DataSetTCP.FoldersDataTable					foldersDataTable= m_compMDB.dataSet.Folders;
			DataSetTCP.ConversionsDataTable				conDataTable	= m_compMDB.dataSet.Conversions;
			DataSetTCP.SimulationSignalsDataTable		simuDataTable	= m_compMDB.dataSet.SimulationSignals;
			DataSetTCP.Template1FoldersRootDataTable	temp1RootDataTable= m_compMDB.dataSet.Template1FoldersRoot;
			DataSetTCP.Template2FoldersRootDataTable	temp2RootDataTable= m_compMDB.dataSet.Template2FoldersRoot;
			DataSetTCP.Template1FoldersDataTable		temp1FolderDataTable= m_compMDB.dataSet.Template1Folders;
            DataSetTCP.Template2FoldersDataTable		temp2FolderDataTable= m_compMDB.dataSet.Template2Folders;
			DataSetTCP.Template1DataItemsRootDataTable	temp1DataTable	= m_compMDB.dataSet.Template1DataItemsRoot;
            DataSetTCP.Template2DataItemsRootDataTable	temp2DataTable	= m_compMDB.dataSet.Template2DataItemsRoot;
            DataSetTCP.DeviceParametersDataTable        devParamDataTable= m_compMDB.dataSet.DeviceParameters;
            DataSetTCP.LimitAlarmDefinitionsDataTable   AlarmLimitDataTable = m_compMDB.dataSet.LimitAlarmDefinitions;
            DataSetTCP.DigitalAlarmDefinitionsDataTable AlarmDigitalDataTable = m_compMDB.dataSet.DigitalAlarmDefinitions;

			// BeginUpdate and EndUpdate suppress repainting while hundreds of nodes are added. The
			// recursive helpers nest further Begin/End pairs inside this one.
			this.treeView.BeginUpdate();
				// Root tree node      
				TreeNode childNode, rootNode;
				childNode			= new TreeNode("Address Space");
				// The Address Space node's Tag is 1. treeViewAfterSelect uses it as the ParentID
				// filter, so only devices whose ParentID is 1 are listed in the device list.
				childNode.Tag		= 1;
				childNode.ImageIndex		= (int)TreeNodeImageIndex.address;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.address;
				this.treeView.Nodes.Add(childNode);
				// Reading the node back by index yields the node just added, but only because the
				// tree was empty and Address Space is the first root.
				rootNode			= this.treeView.Nodes[(int)Idx_TreeView.AddrSpace];
	
				// Address Space  
				for(i=0; i < devDataTable.Rows.Count; i++)
				{
					// One device node is added per row, in row order, so rootNode.Nodes[i] below
					// is this device's node.
					DataSetTCP.DevicesRow devRow	= (DataSetTCP.DevicesRow)devDataTable.Rows[i];
					
					childNode			= new TreeNode(devRow.Name.ToString());
					childNode.Tag		= devRow.ID;
					childNode.ImageIndex		= (int)TreeNodeImageIndex.device;
					childNode.SelectedImageIndex= (int)TreeNodeImageIndex.device;
					rootNode.Nodes.Add(childNode);

		            // All folders carrying this device's ID in ParentID are returned. Only those
		            // with a null RecursiveParentID sit directly under the device, and deeper ones
		            // are reached by recursion through RecursiveParentID. For example, folder 7
		            // with RecursiveParentID 5 appears under folder 5, not under the device.
		            DataRow[] rowFolders = foldersDataTable.Select("ParentID = '" + devRow.ID.ToString() + "'");
					foreach(DataSetTCP.FoldersRow foldersRow in rowFolders)
					{
						if(foldersRow.IsRecursiveParentIDNull() == true)
						{
							childNode			= new TreeNode(foldersRow.Name.ToString());
							childNode.Tag		= foldersRow.ID;
							childNode.ImageIndex		= (int)TreeNodeImageIndex.folder;
							childNode.SelectedImageIndex= (int)TreeNodeImageIndex.folderOpen;
							rootNode.Nodes[i].Nodes.Add(childNode);

							// The folder just added is the last child of the device node, so
							// Count-1 finds it. Data items are added only after all folders.
							TreeNode rootChildNode = rootNode.Nodes[i].Nodes[rootNode.Nodes[i].Nodes.Count-1];
							RecursiveFoldersTreeNode(ref rootChildNode, foldersRow.ID.ToString());
						}// if
					}// foreach
					
                    // Data items placed directly under a device live in DataItemsRoot. Items
                    // inside folders come from DataItems in RecursiveFoldersTreeNode.
                    DataRow[] rowDataItemsRoot = dataitemsRootDataTable.Select("ParentID = '" + devRow.ID.ToString() + "'");
                    foreach (DataSetTCP.DataItemsRootRow dataitemRow in rowDataItemsRoot)
					{
                        childNode = new TreeNode(dataitemRow.Name.ToString());
                        childNode.Tag = dataitemRow.ID;
						childNode.ImageIndex		= (int)TreeNodeImageIndex.dataitem;
						// The selected image differs from the normal one, which lets a selected
						// data item show another icon. Dispatch always uses ImageIndex, never
						// SelectedImageIndex.
						childNode.SelectedImageIndex= (int)TreeNodeImageIndex.dataitemRoot;
						rootNode.Nodes[i].Nodes.Add(childNode);
					}// foreRach
				}// for

				// Conversions node
				childNode			= new TreeNode("Conversions");
				childNode.ImageIndex		= (int)TreeNodeImageIndex.conversionRoot;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.conversionRoot;
				this.treeView.Nodes.Add(childNode);
				rootNode			= this.treeView.Nodes[(int)Idx_TreeView.Conversions];

				// Conversions
				for(i=0; i < conDataTable.Rows.Count; i++)
				{
					DataSetTCP.ConversionsRow conRow	= (DataSetTCP.ConversionsRow)conDataTable.Rows[i];
					
					childNode			= new TreeNode(conRow.Name.ToString());
					childNode.Tag		= conRow.ID;
					childNode.ImageIndex		= (int)TreeNodeImageIndex.conversion;
					childNode.SelectedImageIndex= (int)TreeNodeImageIndex.conversion;
					rootNode.Nodes.Add(childNode);
				}// for
                //===========================================
				// device paramters node
				childNode			= new TreeNode("Device Parameters");
				childNode.ImageIndex		= (int)TreeNodeImageIndex.deviceParamRoot;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.deviceParamRoot;
				this.treeView.Nodes.Add(childNode);
				rootNode			= this.treeView.Nodes[(int)Idx_TreeView.DeviceParameters];

				// Device Parameters
				for(i=0; i < devParamDataTable.Rows.Count; i++)
				{
					DataSetTCP.DeviceParametersRow devParamRow	= (DataSetTCP.DeviceParametersRow)devParamDataTable.Rows[i];
					
					childNode			= new TreeNode(devParamRow.Name.ToString());
					childNode.Tag		= devParamRow.ID;
					childNode.ImageIndex		= (int)TreeNodeImageIndex.deviceParam;
					childNode.SelectedImageIndex= (int)TreeNodeImageIndex.deviceParam;
					rootNode.Nodes.Add(childNode);
				}// for
				//===========================================
				// Simulation node
				childNode			= new TreeNode("Simulation Signals");
				childNode.ImageIndex		= (int)TreeNodeImageIndex.simulationRoot;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.simulationRoot;
				this.treeView.Nodes.Add(childNode);
				rootNode			= this.treeView.Nodes[(int)Idx_TreeView.SimulationSingals];

				// Simulation signals
				for(i=0; i < simuDataTable.Rows.Count; i++)
				{
					DataSetTCP.SimulationSignalsRow simuRow	= (DataSetTCP.SimulationSignalsRow)simuDataTable.Rows[i];
					
					childNode			= new TreeNode(simuRow.Name.ToString());
					childNode.Tag		= simuRow.ID;
					childNode.ImageIndex		= (int)TreeNodeImageIndex.simulation;
					childNode.SelectedImageIndex= (int)TreeNodeImageIndex.simulation;
					rootNode.Nodes.Add(childNode);
				}// for
				//===========================================
				// Alarm Definition node
				childNode			= new TreeNode("Alarm Definitions");
				childNode.ImageIndex		= (int)TreeNodeImageIndex.alarmDefinitionRoot;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.alarmDefinitionRoot;
				this.treeView.Nodes.Add(childNode);
				rootNode			= this.treeView.Nodes[(int)Idx_TreeView.AlarmDefinitions];

				// Limit alarm definitions
				for(i=0; i < AlarmLimitDataTable.Rows.Count; i++)
				{
					DataSetTCP.LimitAlarmDefinitionsRow limitAlarmRow	= (DataSetTCP.LimitAlarmDefinitionsRow)AlarmLimitDataTable.Rows[i];
					
					childNode			= new TreeNode(limitAlarmRow.Name.ToString());
					childNode.Tag		= limitAlarmRow.ID;
					childNode.ImageIndex		= (int)TreeNodeImageIndex.alarmLimit;
					childNode.SelectedImageIndex= (int)TreeNodeImageIndex.alarmLimit;
					rootNode.Nodes.Add(childNode);
				}// for

				for(i=0; i < AlarmDigitalDataTable.Rows.Count; i++)
				{
					DataSetTCP.DigitalAlarmDefinitionsRow alarmDigitalRow	= (DataSetTCP.DigitalAlarmDefinitionsRow)AlarmDigitalDataTable.Rows[i];
					
					childNode			= new TreeNode(alarmDigitalRow.Name.ToString());
					childNode.Tag		= alarmDigitalRow.ID;
					childNode.ImageIndex		= (int)TreeNodeImageIndex.alarmDigital;
					childNode.SelectedImageIndex= (int)TreeNodeImageIndex.alarmDigital;
					rootNode.Nodes.Add(childNode);
				}// for    

				//===========================================
				// Templates node
				childNode			= new TreeNode("Templates");
				childNode.ImageIndex		= (int)TreeNodeImageIndex.templateRoot;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.templateRoot;
				this.treeView.Nodes.Add(childNode);
				rootNode			= this.treeView.Nodes[(int)Idx_TreeView.Templates];

				// Simple
				for(i=0; i < temp1RootDataTable.Rows.Count; i++)
				{
					DataSetTCP.Template1FoldersRootRow temp1RootRow	= (DataSetTCP.Template1FoldersRootRow)temp1RootDataTable.Rows[i];
					
					childNode			= new TreeNode(temp1RootRow.Name.ToString());
					childNode.Tag		= temp1RootRow.ID;
					childNode.ImageIndex		= (int)TreeNodeImageIndex.templateFloderRoot1;
					childNode.SelectedImageIndex= (int)TreeNodeImageIndex.templateFloderRoot1;
					rootNode.Nodes.Add(childNode);

                    // As for devices, only folders with a null RecursiveParentID are placed
                    // directly under the template root.
                    DataRow[] rowTemp1Folder = temp1FolderDataTable.Select("ParentID = '" + temp1RootRow.ID.ToString() + "'");
		            foreach(DataSetTCP.Template1FoldersRow temp1FolderRow in rowTemp1Folder)
					{
						if(temp1FolderRow.IsRecursiveParentIDNull() == true)
						{
							childNode			= new TreeNode(temp1FolderRow.Name.ToString());
							childNode.Tag		= temp1FolderRow.ID;
							childNode.ImageIndex		= (int)TreeNodeImageIndex.templateFolder1;
							childNode.SelectedImageIndex= (int)TreeNodeImageIndex.templateFolder1Open;
							rootNode.Nodes[i].Nodes.Add(childNode);

							TreeNode rootChildNode = rootNode.Nodes[i].Nodes[rootNode.Nodes[i].Nodes.Count-1];
							RecursiveTemplate1FoldersTreeNode(ref rootChildNode, temp1FolderRow.ID.ToString());
						}// if
					}// foreach

                    DataRow[] rowTemp1DataItem = temp1DataTable.Select("ParentID = '" + temp1RootRow.ID.ToString() + "'");
                    foreach (DataSetTCP.Template1DataItemsRootRow temp1DataItemRow in rowTemp1DataItem)
					{
                        childNode = new TreeNode(temp1DataItemRow.Name.ToString());
                        childNode.Tag = temp1DataItemRow.ID;
						childNode.ImageIndex		= (int)TreeNodeImageIndex.dataitem;
						childNode.SelectedImageIndex= (int)TreeNodeImageIndex.dataitemRoot;
						rootNode.Nodes[i].Nodes.Add(childNode);
					}// foreRach
				}// for

				// Parameterized
				rootNode = this.treeView.Nodes[(int)Idx_TreeView.Templates];
				for(i=0; i < temp2RootDataTable.Rows.Count; i++)
				{
					DataSetTCP.Template2FoldersRootRow temp2RootRow	= (DataSetTCP.Template2FoldersRootRow)temp2RootDataTable.Rows[i];
					
					childNode			= new TreeNode(temp2RootRow.Name.ToString());
					childNode.Tag		= temp2RootRow.ID;
					childNode.ImageIndex		= (int)TreeNodeImageIndex.templateFolderRoot2;
					childNode.SelectedImageIndex= (int)TreeNodeImageIndex.templateFolderRoot2;
					rootNode.Nodes.Add(childNode);

                    DataRow[] rowTemp2Folder = temp2FolderDataTable.Select("ParentID = '" + temp2RootRow.ID.ToString() + "'");
		            foreach(DataSetTCP.Template2FoldersRow temp2FolderRow in rowTemp2Folder)
					{
						if(temp2FolderRow.IsRecursiveParentIDNull() == true)
						{
							childNode			= new TreeNode(temp2FolderRow.Name.ToString());
							childNode.Tag		= temp2FolderRow.ID;
							childNode.ImageIndex		= (int)TreeNodeImageIndex.templateFolder2;
							childNode.SelectedImageIndex= (int)TreeNodeImageIndex.templateFolder2Open;
							// This offset is required here. Using i alone would attach the folder
							// to a simple template root.
							rootNode.Nodes[i+temp1RootDataTable.Rows.Count].Nodes.Add(childNode);

							TreeNode rootChildNode = rootNode.Nodes[i+temp1RootDataTable.Rows.Count].Nodes[rootNode.Nodes[i+temp1RootDataTable.Rows.Count].Nodes.Count-1];
							RecursiveTemplate2FoldersTreeNode(ref rootChildNode, temp2FolderRow.ID.ToString());
						}// if
					}// foreach

                    DataRow[] rowTemp2DataItem = temp2DataTable.Select("ParentID = '" + temp2RootRow.ID.ToString() + "'");
                    foreach (DataSetTCP.Template2DataItemsRootRow temp2DataItemRow in rowTemp2DataItem)
					{
                        childNode = new TreeNode(temp2DataItemRow.Name.ToString());
                        childNode.Tag = temp2DataItemRow.ID;
						childNode.ImageIndex		= (int)TreeNodeImageIndex.dataitem;
						childNode.SelectedImageIndex= (int)TreeNodeImageIndex.dataitemRoot;
						rootNode.Nodes[i+temp1RootDataTable.Rows.Count].Nodes.Add(childNode);
					}// foreRach
				}// for
				//===========================================
			this.treeView.EndUpdate();
			// Selecting the Address Space node raises AfterSelect, which fills the device list
			// straight away.
			this.treeView.SelectedNode = this.treeView.Nodes[(int)Idx_TreeView.AddrSpace];
		}
        
		/// <summary>
		/// Depth-first build beneath a folder. First come the child folders whose RecursiveParentID
		/// equals strParentID, each expanded recursively, then the data items whose ParentID equals
		/// strParentID. Recursion stops at a folder without subfolders.
		/// </summary>
		private void RecursiveFoldersTreeNode(ref TreeNode rootNode, string strParentID)
		{
			int i;
			DataSetTCP.DataItemsDataTable	dataitemsDataTable	= m_compMDB.dataSet.DataItems;
			DataSetTCP.FoldersDataTable		foldersDataTable	= m_compMDB.dataSet.Folders;

			this.treeView.BeginUpdate();			
			DataRow[] rowFolders = foldersDataTable.Select("RecursiveParentID = '" + strParentID + "'");
			// Folders
			for(i=0; i < rowFolders.Length; i++)
			{
				DataSetTCP.FoldersRow foldersRow	= (DataSetTCP.FoldersRow)rowFolders[i];

				TreeNode childNode			= new TreeNode(foldersRow.Name.ToString());
				childNode.Tag		= foldersRow.ID;
				childNode.ImageIndex		= (int)TreeNodeImageIndex.folder;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.folderOpen;
				rootNode.Nodes.Add(childNode);

				// Child folders are added in loop order before any data item, so index i is the
				// folder created in this iteration.
				TreeNode rootChildNode = rootNode.Nodes[i];
				RecursiveFoldersTreeNode(ref rootChildNode, foldersRow.ID.ToString());
			}// foreach

            // DataItems rows use the folder ID as ParentID. Root-level items are in the separate
            // DataItemsRoot table.
            DataRow[] rowDataItem = dataitemsDataTable.Select("ParentID = '" + strParentID + "'");
			// DataItems
            foreach (DataSetTCP.DataItemsRow dataitemsRow in rowDataItem)
			{
                TreeNode childNode = new TreeNode(dataitemsRow.Name.ToString());
                childNode.Tag = dataitemsRow.ID;
				childNode.ImageIndex		= (int)TreeNodeImageIndex.dataitem;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.dataitemRoot;
				rootNode.Nodes.Add(childNode);
			}// foreRach
			this.treeView.EndUpdate();
		}// RecursiveFoldersTreeNode
		/// <summary>
		/// The same two-pass build as RecursiveFoldersTreeNode, over Template1Folders and
		/// Template1DataItems, with the simple-template folder images.
		/// </summary>
		private void RecursiveTemplate1FoldersTreeNode(ref TreeNode rootNode, string strParentID)
		{
			int i;
			DataSetTCP.Template1DataItemsDataTable		template1DataItemsDataTable	= m_compMDB.dataSet.Template1DataItems;
			DataSetTCP.Template1FoldersDataTable		template1FoldersDataTable	= m_compMDB.dataSet.Template1Folders;

			this.treeView.BeginUpdate();			
			DataRow[] rowFolders = template1FoldersDataTable.Select("RecursiveParentID = '" + strParentID + "'");
			// Folders
			for(i=0; i < rowFolders.Length; i++)
			{
				DataSetTCP.Template1FoldersRow template1FoldersRow	= (DataSetTCP.Template1FoldersRow)rowFolders[i];

				TreeNode childNode			= new TreeNode(template1FoldersRow.Name.ToString());
				childNode.Tag		= template1FoldersRow.ID;
				childNode.ImageIndex		= (int)TreeNodeImageIndex.templateFolder1;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.templateFolder1Open;
				rootNode.Nodes.Add(childNode);

				TreeNode rootChildNode = rootNode.Nodes[i];
				RecursiveTemplate1FoldersTreeNode(ref rootChildNode, template1FoldersRow.ID.ToString());
			}// foreach

            DataRow[] rowDataItem = template1DataItemsDataTable.Select("ParentID = '" + strParentID + "'");
			// DataItems
            foreach (DataSetTCP.Template1DataItemsRow template1DataItemsRow in rowDataItem)
			{
                TreeNode childNode = new TreeNode(template1DataItemsRow.Name.ToString());
                childNode.Tag = template1DataItemsRow.ID;
				childNode.ImageIndex		= (int)TreeNodeImageIndex.dataitem;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.dataitemRoot;
				rootNode.Nodes.Add(childNode);
			}// foreRach
			this.treeView.EndUpdate();
		}// RecursiveTemplate1FoldersTreeNode
		/// <summary>
		/// The same two-pass build for parameterized templates, over Template2Folders and
		/// Template2DataItems.
		/// </summary>
		private void RecursiveTemplate2FoldersTreeNode(ref TreeNode rootNode, string strParentID)
		{
			int i;
			DataSetTCP.Template2DataItemsDataTable		template2DataItemsDataTable	= m_compMDB.dataSet.Template2DataItems;
            DataSetTCP.Template2FoldersDataTable		template2FoldersDataTable	= m_compMDB.dataSet.Template2Folders;

			this.treeView.BeginUpdate();			
			DataRow[] rowFolders = template2FoldersDataTable.Select("RecursiveParentID = '" + strParentID + "'");
			// Folders
			for(i=0; i < rowFolders.Length; i++)
			{
                DataSetTCP.Template2FoldersRow template2FoldersRow = (DataSetTCP.Template2FoldersRow)rowFolders[i];

				TreeNode childNode			= new TreeNode(template2FoldersRow.Name.ToString());
				childNode.Tag		= template2FoldersRow.ID;
				childNode.ImageIndex		= (int)TreeNodeImageIndex.templateFolder2;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.templateFolder2Open;
				rootNode.Nodes.Add(childNode);

				TreeNode rootChildNode = rootNode.Nodes[i];
				RecursiveTemplate2FoldersTreeNode(ref rootChildNode, template2FoldersRow.ID.ToString());
			}// foreach

            DataRow[] rowDataItem = template2DataItemsDataTable.Select("ParentID = '" + strParentID + "'");
			// DataItems
            foreach (DataSetTCP.Template2DataItemsRow template2DataItemsRow in rowDataItem)
			{
                TreeNode childNode = new TreeNode(template2DataItemsRow.Name.ToString());
                childNode.Tag = template2DataItemsRow.ID;
				childNode.ImageIndex		= (int)TreeNodeImageIndex.dataitem;
				childNode.SelectedImageIndex= (int)TreeNodeImageIndex.dataitemRoot;
				rootNode.Nodes.Add(childNode);
			}// foreRach
			this.treeView.EndUpdate();
		}// RecursiveTemplate2FoldersTreeNode

		/// <summary>
		/// Closes each open editor and sets its field to null, so the next selection of that kind
		/// constructs a fresh form bound to the current CompMDB. OpenFile and SaveFile call it
		/// before switching databases.
		/// </summary>
		private void ReleaseAllFormResource()
		{
			if(formPorts!=null)					{formPorts.Close();					formPorts=null;					}
			if(formDevices!=null)				{formDevices.Close();				formDevices=null;				}
			if(formFolders!=null)				{formFolders.Close();				formFolders=null;				}
			if(formDataItems!=null)				{formDataItems.Close();				formDataItems=null;				}
			if(formConversions!=null)			{formConversions.Close();			formConversions=null;			}
			if(formSimulations!=null)			{formSimulations.Close();			formSimulations=null;			}
			if(formTemplateFoldersRoot!=null)	{formTemplateFoldersRoot.Close();	formTemplateFoldersRoot=null;	}
			if(formTemplateFolders!=null)		{formTemplateFolders.Close();		formTemplateFolders=null;		}
			if(formDeviceParameters!=null)		{formDeviceParameters.Close();		formDeviceParameters=null;		}
			if(formAlarmDigital!=null)			{formAlarmDigital.Close();			formAlarmDigital=null;			}
			if(formAlarmLimit != null)			{formAlarmLimit.Close();			formAlarmLimit=null;			}

		}// ReleaseAllFormResource

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Forwarded so that code can rebuild the views for a node without a real selection
			// event, as DeleteOne_ListView does.
			treeViewAfterSelect(e.Node);
		}

		/// <summary>
		/// Central dispatcher. The node's ImageIndex picks a branch that collapses or shows the
		/// list pane (Panel1) and the editor pane (Panel2), fills listView with the node's
		/// children, and docks the matching editor. Placeholder images created by NewObject open
		/// editors in new-record mode.
		/// </summary>
		private void treeViewAfterSelect(TreeNode e)
		{
			// The status bar shows how many child nodes the selected node has.
			this.StatusLabelObjNum.Text	= e.Nodes.Count.ToString() +" Object(s)";
			this.StatusLabelInfo.Text	= "Ready";

			// When the node kind changes, the list is cleared (columns included) and every editor
			// is closed. For the same kind, the columns stay (a collection root sets its own again)
			// and the existing editor is moved to the new record with SetCurrencyManagerPos.
			if(e.ImageIndex != m_preTreeNodeImageIndex)	// clear all forms
			{
				this.listView.Clear();
				this.ReleaseAllFormResource();
			}
			// While the monitor pane is open, monitoring is restarted for every selection, so it
			// always shows the data items under the current node. MonitorStart stops the old
			// subscription first.
			if(splitContainerMainMonitor.Panel2Collapsed == false)
				MonitorStart();
			// Address Space shows a device table with no editor.
			if(e.ImageIndex == (int)TreeNodeImageIndex.address)   // Address Space
			{
				this.splitContainerUD.Panel1Collapsed = false;
				this.splitContainerUD.Panel2Collapsed = true;

				DataSetTCP.DevicesDataTable	dt			= m_compMDB.dataSet.Devices;
				this.listView.Columns.Clear();
				this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Simulate", m_ListColumnLen);
				this.listView.Columns.Add("IP", m_ListColumnLen); 
				this.listView.Columns.Add("Port", m_ListColumnLen);
				this.listView.Columns.Add("Address", m_ListColumnLen);           
				this.listView.Columns.Add("Read Timeout", m_ListColumnLen);      
				this.listView.Columns.Add("Write Timeout", m_ListColumnLen);     
				this.listView.Columns.Add("Timeouts to Suspend", m_ListColumnLen);          
				this.listView.Columns.Add("Suspend Period", m_ListColumnLen);    
				this.listView.Columns.Add("Simple Template", m_ListColumnLen);    
				this.listView.Columns.Add("Parameterized Template", m_ListColumnLen);    
				this.listView.Items.Clear();

				// Filters devices by the root node's Tag, which RefreshTreeView set to 1.
				DataRow[] rowDevices = dt.Select("ParentID = '" + e.Tag.ToString() + "'");

				for(int i=0; i < rowDevices.Length; i++)
				{
					DataSetTCP.DevicesRow dr = (DataSetTCP.DevicesRow)rowDevices[i];
					
					// The list was cleared just before, so item i is the one just added and can be
					// indexed directly.
					this.listView.Items.Add(dr.Name, (int)TreeNodeImageIndex.device);
					this.listView.Items[i].Tag = dr.ID;
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_YesNo(dr.Simulate));
					this.listView.Items[i].SubItems.Add(dr.IPAddress);
					this.listView.Items[i].SubItems.Add(dr.TCPPort.ToString());
					this.listView.Items[i].SubItems.Add(dr.Address.ToString());
					this.listView.Items[i].SubItems.Add(dr.ReadTimeout.ToString());
					this.listView.Items[i].SubItems.Add(dr.WriteTimeout.ToString());
					this.listView.Items[i].SubItems.Add(dr.TimeoutsToSuspend.ToString());
					this.listView.Items[i].SubItems.Add(dr.SuspendPeriod.ToString());
					// A simple template fills the Simple Template column and leaves the
					// Parameterized column blank. A parameterized template does the reverse. If
					// neither flag is set, or the template row is not found, no sub-items are
					// added and both cells stay empty.
					if(dr.UseTemplateSimple == true)
					{
						DataSetTCP.Template1FoldersRootDataTable	dtTemplate1FolderRoot	= m_compMDB.dataSet.Template1FoldersRoot;
						DataRow[] rowTemplate1FolderRoot = dtTemplate1FolderRoot.Select("ID = '" + dr.TemplateIDSimple.ToString() + "'");

						if(rowTemplate1FolderRoot.Length > 0)
						{
							DataSetTCP.Template1FoldersRootRow	trTemplate1FolderRoot	= (DataSetTCP.Template1FoldersRootRow)rowTemplate1FolderRoot[0];
							this.listView.Items[i].SubItems.Add(trTemplate1FolderRoot.Name);
							this.listView.Items[i].SubItems.Add("");
						}// if
					}
					else if(dr.UseTemplateParam == true)
					{
						DataSetTCP.Template2FoldersRootDataTable	dtTemplate2FolderRoot	= m_compMDB.dataSet.Template2FoldersRoot;
						DataRow[] rowTemplate2FolderRoot = dtTemplate2FolderRoot.Select("ID = '" + dr.TemplateIDParam.ToString() + "'");

						if(rowTemplate2FolderRoot.Length > 0)
						{
							DataSetTCP.Template2FoldersRootRow	trTemplate2FolderRoot	= (DataSetTCP.Template2FoldersRootRow)rowTemplate2FolderRoot[0];
							this.listView.Items[i].SubItems.Add("");
							this.listView.Items[i].SubItems.Add(trTemplate2FolderRoot.Name);
						}// if
					}// if
				}// for
			}
			else if(e.ImageIndex == (int)ImgList_TreeView.Ports)
			{}
			else if(e.ImageIndex == (int)TreeNodeImageIndex.device)  // Device
			{
                this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

				// Columns are added only when the previous node was of another kind. The list was
				// cleared in that case, which also removed the columns. For the same kind the old
				// columns are kept, and adding them again would duplicate them.
				if(e.ImageIndex != m_preTreeNodeImageIndex)
				{
					this.listView.Columns.Add("Name", m_ListColumnLen);
					this.listView.Columns.Add("Simulate", m_ListColumnLen);
                    this.listView.Columns.Add("Simple Template", m_ListColumnLen);
                    this.listView.Columns.Add("Parameterized Template", m_ListColumnLen);
					this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
					this.listView.Columns.Add("Starting Address", m_ListColumnLen);
					this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				}// if
				this.listView.Items.Clear();

				DataSetTCP.FoldersDataTable		foldersDataTable	= m_compMDB.dataSet.Folders;
				DataRow[] rowFolders	= foldersDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");
				// cnt counts only the folders actually listed (those with a null
				// RecursiveParentID), and data items are placed from index cnt on. For example, 4
				// matching folder rows with 1 nested gives cnt 3, so the first data item is item
				// 3.
				int cnt = 0;
				for(int i=0; i < rowFolders.Length; i++)
				{
					DataSetTCP.FoldersRow fr = (DataSetTCP.FoldersRow)rowFolders[i];
					
					if(fr.IsRecursiveParentIDNull() == true)
					{
						this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.folder);
						this.listView.Items[cnt].Tag = fr.ID;
						this.listView.Items[cnt].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
						if(fr.UseTemplateSimple == true)
						{
							DataSetTCP.Template1FoldersRootDataTable	dtTemplate1FolderRoot	= m_compMDB.dataSet.Template1FoldersRoot;
							DataRow[] rowTemplate1FolderRoot = dtTemplate1FolderRoot.Select("ID = '" + fr.TemplateIDSimple.ToString() + "'");

							if(rowTemplate1FolderRoot.Length > 0)
							{
								DataSetTCP.Template1FoldersRootRow	trTemplate1FolderRoot	= (DataSetTCP.Template1FoldersRootRow)rowTemplate1FolderRoot[0];
								this.listView.Items[cnt].SubItems.Add(trTemplate1FolderRoot.Name);
								this.listView.Items[cnt].SubItems.Add("");
							}// if
						}
						else if(fr.UseTemplateParam == true)
						{
							DataSetTCP.Template2FoldersRootDataTable	dtTemplate2FolderRoot	= m_compMDB.dataSet.Template2FoldersRoot;
							DataRow[] rowTemplate2FolderRoot = dtTemplate2FolderRoot.Select("ID = '" + fr.TemplateIDParam.ToString() + "'");

							if(rowTemplate2FolderRoot.Length > 0)
							{
								DataSetTCP.Template2FoldersRootRow	trTemplate2FolderRoot	= (DataSetTCP.Template2FoldersRootRow)rowTemplate2FolderRoot[0];
								this.listView.Items[cnt].SubItems.Add("");
								this.listView.Items[cnt].SubItems.Add(trTemplate2FolderRoot.Name);
							}// if
						}// if
						// Folders have no location, address or Modbus type, so those three cells
						// are blank.
						this.listView.Items[cnt].SubItems.Add("");
						this.listView.Items[cnt].SubItems.Add("");
						this.listView.Items[cnt].SubItems.Add("");
						cnt++;
					}// if
				}// for
				DataSetTCP.DataItemsRootDataTable	dataitemsRootDataTable	= m_compMDB.dataSet.DataItemsRoot;
				rowFolders	= dataitemsRootDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");
				for(int i=0; i < rowFolders.Length; i++)
				{
					DataSetTCP.DataItemsRootRow fr = (DataSetTCP.DataItemsRootRow)rowFolders[i];

                    this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.dataitem);
                    this.listView.Items[i + cnt].Tag = fr.ID;
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					this.listView.Items[i + cnt].SubItems.Add("");
					this.listView.Items[i + cnt].SubItems.Add("");
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_LocationType(fr.LocationType));
					this.listView.Items[i + cnt].SubItems.Add(fr.StartingAddress.ToString());
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_ModbusType(fr.ModbusType));
				}// for

				// The first device selected after a kind change creates the editor. Later devices
				// only move its binding to the row with this ID.
				if(this.formDevices == null)
				{
					this.formDevices = new FormDevices(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formDevices;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formDevices.SetCurrencyManagerPos((int)e.Tag);
				}
                UIclass.AdjustColumns(ref this.listView);
            }
			else
			if(e.ImageIndex == (int)TreeNodeImageIndex.folder)   // Folder
			{
                this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

				if(e.ImageIndex != m_preTreeNodeImageIndex)
				{
					this.listView.Columns.Add("Name", m_ListColumnLen);
					this.listView.Columns.Add("Simulate", m_ListColumnLen);
                    this.listView.Columns.Add("Simple Template", m_ListColumnLen);
                    this.listView.Columns.Add("Parameterized Template", m_ListColumnLen);
					this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
					this.listView.Columns.Add("Starting Address", m_ListColumnLen);
					this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				}// if
				this.listView.Items.Clear();
				
				DataSetTCP.FoldersDataTable		foldersDataTable	= m_compMDB.dataSet.Folders;
				// A folder lists every folder whose RecursiveParentID is this folder. No null
				// filter is needed here. cnt2 is their count, and data items follow from index
				// cnt2.
				DataRow[] rowFolders	= foldersDataTable.Select("RecursiveParentID = '" + e.Tag.ToString() + "'");
				int cnt2 = rowFolders.Length;
				for(int i=0; i < rowFolders.Length; i++)
				{
					DataSetTCP.FoldersRow fr = (DataSetTCP.FoldersRow)rowFolders[i];
					
                    this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.folder);
                    this.listView.Items[i].Tag = fr.ID;
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					if(fr.UseTemplateSimple == true)
					{
						DataSetTCP.Template1FoldersRootDataTable	dtTemplate1FolderRoot	= m_compMDB.dataSet.Template1FoldersRoot;
						DataRow[] rowTemplate1FolderRoot = dtTemplate1FolderRoot.Select("ID = '" + fr.TemplateIDSimple.ToString() + "'");

						if(rowTemplate1FolderRoot.Length > 0)
						{
							DataSetTCP.Template1FoldersRootRow	trTemplate1FolderRoot	= (DataSetTCP.Template1FoldersRootRow)rowTemplate1FolderRoot[0];
							this.listView.Items[i].SubItems.Add(trTemplate1FolderRoot.Name);
							this.listView.Items[i].SubItems.Add("");
						}// if
					}
					else if(fr.UseTemplateParam == true)
					{
						DataSetTCP.Template2FoldersRootDataTable	dtTemplate2FolderRoot	= m_compMDB.dataSet.Template2FoldersRoot;
						DataRow[] rowTemplate2FolderRoot = dtTemplate2FolderRoot.Select("ID = '" + fr.TemplateIDParam.ToString() + "'");

						if(rowTemplate2FolderRoot.Length > 0)
						{
							DataSetTCP.Template2FoldersRootRow	trTemplate2FolderRoot	= (DataSetTCP.Template2FoldersRootRow)rowTemplate2FolderRoot[0];
							this.listView.Items[i].SubItems.Add("");
							this.listView.Items[i].SubItems.Add(trTemplate2FolderRoot.Name);
						}// if
					}// if
					this.listView.Items[i].SubItems.Add("");
					this.listView.Items[i].SubItems.Add("");
					this.listView.Items[i].SubItems.Add("");
				}// for
                DataSetTCP.DataItemsDataTable dataitemsDataTable = m_compMDB.dataSet.DataItems;
				// Data items inside a folder come from DataItems, filtered by the folder ID in
				// ParentID.
				rowFolders	= dataitemsDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");
				for(int i=0; i < rowFolders.Length; i++)
				{
                    DataSetTCP.DataItemsRow fr = (DataSetTCP.DataItemsRow)rowFolders[i];

                    this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.dataitem);
                    this.listView.Items[i + cnt2].Tag = fr.ID;
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					this.listView.Items[i + cnt2].SubItems.Add("");
					this.listView.Items[i + cnt2].SubItems.Add("");
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_LocationType(fr.LocationType));
					this.listView.Items[i + cnt2].SubItems.Add(fr.StartingAddress.ToString());
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_ModbusType(fr.ModbusType));
				}// for

				if(this.formFolders == null)
				{
					this.formFolders = new FormFolders(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formFolders;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formFolders.SetCurrencyManagerPos((int)e.Tag);
				}
                UIclass.AdjustColumns(ref this.listView);
            }
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.dataitem || e.ImageIndex == (int)ImgList_TreeView.DIOChOff) // Dataitem
			{
				this.splitContainerUD.Panel1Collapsed = true;
				this.splitContainerUD.Panel2Collapsed = false;

				if(this.formDataItems == null)
				{
					this.formDataItems = new FormDataItems(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formDataItems;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formDataItems.SetCurrencyManagerPos((int)e.Tag);
				}
			}
			else
			if(e.ImageIndex == (int)TreeNodeImageIndex.conversionRoot)  // Conversions
			{
				this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = true;

                // Conversions are listed from the whole table, unfiltered, in row order. The same
                // order is used for the tree.
                DataSetTCP.ConversionsDataTable conversionsDataTable = m_compMDB.dataSet.Conversions;      
                this.listView.Columns.Clear();
                this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Type", m_ListColumnLen); 
				this.listView.Columns.Add("Low EU", m_ListColumnLen);
				this.listView.Columns.Add("High EU", m_ListColumnLen);
				this.listView.Columns.Add("Low IR", m_ListColumnLen);                          
				this.listView.Columns.Add("High IR", m_ListColumnLen);                         
				this.listView.Columns.Add("Clamping", m_ListColumnLen);                            
				this.listView.Columns.Add("Low Clamp", m_ListColumnLen);                   
				this.listView.Columns.Add("High Clamp", m_ListColumnLen);                  
				this.listView.Items.Clear();

				for(int i=0; i < conversionsDataTable.Rows.Count; i++)
				{
                    DataSetTCP.ConversionsRow conversionsRow = (DataSetTCP.ConversionsRow)conversionsDataTable.Rows[i];

                    this.listView.Items.Add(conversionsRow.Name, (int)TreeNodeImageIndex.conversion);
					this.listView.Items[i].Tag = conversionsRow.ID;
					// The CompMDB helpers turn stored codes into display text for the type and
					// clamping columns.
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_ConversionsType(conversionsRow.Type));
					this.listView.Items[i].SubItems.Add(conversionsRow.LowEU.ToString());
					this.listView.Items[i].SubItems.Add(conversionsRow.HighEU.ToString());
					this.listView.Items[i].SubItems.Add(conversionsRow.LowIR.ToString());
					this.listView.Items[i].SubItems.Add(conversionsRow.HighIR.ToString());
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_ConversionsClamp(conversionsRow.Clamping));
					this.listView.Items[i].SubItems.Add(conversionsRow.LowClamp.ToString());
					this.listView.Items[i].SubItems.Add(conversionsRow.HighClamp.ToString());
				}// for
			}
			else
			if(e.ImageIndex == (int)TreeNodeImageIndex.conversion)  // Conversion
			{
				this.splitContainerUD.Panel1Collapsed = true;
				this.splitContainerUD.Panel2Collapsed = false;

				if(this.formConversions == null)
				{
					this.formConversions = new FormConversions(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formConversions;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formConversions.SetCurrencyManagerPos((int)e.Tag);
				}
			}
			else
			if(e.ImageIndex == (int)TreeNodeImageIndex.simulationRoot)  // Simulation signals
			{
				this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = true;

                DataSetTCP.SimulationSignalsDataTable simulationSignalsDataTable = m_compMDB.dataSet.SimulationSignals;      
                this.listView.Columns.Clear();
                this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Type", m_ListColumnLen); 
				this.listView.Columns.Add("Amplitude", m_ListColumnLen);
				this.listView.Columns.Add("Number of steps", m_ListColumnLen);
				this.listView.Columns.Add("Period", m_ListColumnLen);                          
				this.listView.Columns.Add("Phase", m_ListColumnLen);                         
				this.listView.Columns.Add("Position", m_ListColumnLen);                            
				this.listView.Columns.Add("Ratio", m_ListColumnLen);                   
				this.listView.Items.Clear();

				for(int i=0; i < simulationSignalsDataTable.Rows.Count; i++)
				{
					DataSetTCP.SimulationSignalsRow simulationSignalsRow = (DataSetTCP.SimulationSignalsRow)simulationSignalsDataTable.Rows[i];

					this.listView.Items.Add(simulationSignalsRow.Name, (int)TreeNodeImageIndex.simulation);
					this.listView.Items[i].Tag = simulationSignalsRow.ID;
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_SimulationType(simulationSignalsRow.Type));
					this.listView.Items[i].SubItems.Add(simulationSignalsRow.Amplitude.ToString());
					this.listView.Items[i].SubItems.Add(simulationSignalsRow.NumSteps.ToString());
					this.listView.Items[i].SubItems.Add(simulationSignalsRow.Period.ToString());
					this.listView.Items[i].SubItems.Add(simulationSignalsRow.Phase.ToString());
					this.listView.Items[i].SubItems.Add(simulationSignalsRow.Position.ToString());
					this.listView.Items[i].SubItems.Add(simulationSignalsRow.Ratio.ToString());
				}// for
			}
			else
			if(e.ImageIndex == (int)TreeNodeImageIndex.simulation)  // Simulation Signal
			{
                this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                if (this.formSimulations == null)
				{
					this.formSimulations = new FormSimulations(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formSimulations;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formSimulations.SetCurrencyManagerPos((int)e.Tag);
				}
			}
			else
			if(e.ImageIndex == (int)TreeNodeImageIndex.templateRoot)  // Templates root
			{
                this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = true;

                this.listView.Columns.Clear();
                this.listView.Columns.Add("Name", m_ListColumnLen * 3);
                DataSetTCP.Template1FoldersRootDataTable template1FolderDataTable = m_compMDB.dataSet.Template1FoldersRoot;
                DataSetTCP.Template2FoldersRootDataTable template2FolderDataTable = m_compMDB.dataSet.Template2FoldersRoot;      
                this.listView.Items.Clear();

				for(int i=0; i < template1FolderDataTable.Rows.Count; i++)
				{
                    DataSetTCP.Template1FoldersRootRow template1FolderRow = (DataSetTCP.Template1FoldersRootRow)template1FolderDataTable.Rows[i];

                    this.listView.Items.Add(template1FolderRow.Name, (int)TreeNodeImageIndex.templateFloderRoot1);
                    this.listView.Items[i].Tag = template1FolderRow.ID;
				}// for
				for(int i=0; i < template2FolderDataTable.Rows.Count; i++)
				{
                    DataSetTCP.Template2FoldersRootRow template2FolderRow = (DataSetTCP.Template2FoldersRootRow)template2FolderDataTable.Rows[i];

                    this.listView.Items.Add(template2FolderRow.Name, (int)TreeNodeImageIndex.templateFolderRoot2);
					this.listView.Items[i+template1FolderDataTable.Rows.Count].Tag = template2FolderRow.ID;
				}// for
			}
			else
			if(e.ImageIndex == (int)TreeNodeImageIndex.templateFloderRoot1)  // Not Parameterized folders root
			{
                this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

                if(e.ImageIndex != m_preTreeNodeImageIndex)
				{
					this.listView.Columns.Add("Name", m_ListColumnLen);
					this.listView.Columns.Add("Simulate", m_ListColumnLen);
					this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
					this.listView.Columns.Add("Starting Address", m_ListColumnLen);
					this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				}// if
				this.listView.Items.Clear();
				
				DataSetTCP.Template1FoldersDataTable		template1FoldersDataTable	= m_compMDB.dataSet.Template1Folders;
				DataRow[] rowFolders	= template1FoldersDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");
				int cnt = 0;
				for(int i=0; i < rowFolders.Length; i++)
				{
					DataSetTCP.Template1FoldersRow fr = (DataSetTCP.Template1FoldersRow)rowFolders[i];
					
					if(fr.IsRecursiveParentIDNull() == true)
					{
						this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.templateFolder1);
						this.listView.Items[cnt].Tag = fr.ID;
						this.listView.Items[cnt].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
						this.listView.Items[cnt].SubItems.Add("");
						this.listView.Items[cnt].SubItems.Add("");
						this.listView.Items[cnt].SubItems.Add("");
						cnt++;
					}// if
				}// for
				DataSetTCP.Template1DataItemsRootDataTable		template1DataItemsDataTable	= m_compMDB.dataSet.Template1DataItemsRoot;
				rowFolders	= template1DataItemsDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");

				for(int i=0; i < rowFolders.Length; i++)
				{
					DataSetTCP.Template1DataItemsRootRow fr = (DataSetTCP.Template1DataItemsRootRow)rowFolders[i];

                    this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.dataitem);
                    this.listView.Items[i + cnt].Tag = fr.ID;
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_LocationType(fr.LocationType));
					this.listView.Items[i + cnt].SubItems.Add(fr.StartingAddress.ToString());
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_ModbusType(fr.ModbusType));
				}// for

				if(this.formTemplateFoldersRoot == null)
				{
					// Simple and parameterized roots share formTemplateFoldersRoot. Moving between
					// the two kinds changes ImageIndex, so the old editor is released and a new
					// one created.
					this.formTemplateFoldersRoot = new FormTemplateFoldersRoot(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formTemplateFoldersRoot;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formTemplateFoldersRoot.SetCurrencyManagerPos((int)e.Tag);
				}
            }
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.templateFolderRoot2) // Parameterized folders root
			{
                this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

                if(e.ImageIndex != m_preTreeNodeImageIndex)
				{
					this.listView.Columns.Add("Name", m_ListColumnLen);
					this.listView.Columns.Add("Simulate", m_ListColumnLen);
					this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
					this.listView.Columns.Add("Starting Address Offset", m_ListColumnLen);
					this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				}// if
				this.listView.Items.Clear();

                DataSetTCP.Template2FoldersDataTable template2FoldersDataTable = m_compMDB.dataSet.Template2Folders;
				DataRow[] rowFolders	= template2FoldersDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");
				int cnt = 0;
				for(int i=0; i < rowFolders.Length; i++)
				{
                    DataSetTCP.Template2FoldersRow fr = (DataSetTCP.Template2FoldersRow)rowFolders[i];

					if(fr.IsRecursiveParentIDNull() == true)
					{
						this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.templateFolder2);
						this.listView.Items[cnt].Tag = fr.ID;
						this.listView.Items[cnt].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
						this.listView.Items[cnt].SubItems.Add("");
						this.listView.Items[cnt].SubItems.Add("");
						this.listView.Items[cnt].SubItems.Add("");
						cnt++;
					}// if
				}// for
				DataSetTCP.Template2DataItemsRootDataTable		template2DataItemsDataTable	= m_compMDB.dataSet.Template2DataItemsRoot;
				rowFolders	= template2DataItemsDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");

				for(int i=0; i < rowFolders.Length; i++)
				{
                    DataSetTCP.Template2DataItemsRootRow fr = (DataSetTCP.Template2DataItemsRootRow)rowFolders[i];
                    this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.dataitem);
                    this.listView.Items[i + cnt].Tag = fr.ID;
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_LocationType(fr.LocationType));
					this.listView.Items[i + cnt].SubItems.Add(fr.StartingAddressOffset.ToString());
					this.listView.Items[i + cnt].SubItems.Add(m_compMDB.GetString_ModbusType(fr.ModbusType));
				}// for

				if(this.formTemplateFoldersRoot == null)
				{
					this.formTemplateFoldersRoot = new FormTemplateFoldersRoot(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formTemplateFoldersRoot;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formTemplateFoldersRoot.SetCurrencyManagerPos((int)e.Tag);
				}
            }
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.templateFolder1) // Not Parameterized template folder
			{
                this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

                if(e.ImageIndex != m_preTreeNodeImageIndex)
				{
					this.listView.Columns.Add("Name", m_ListColumnLen);
					this.listView.Columns.Add("Simulate", m_ListColumnLen);
					this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
					this.listView.Columns.Add("Starting Address", m_ListColumnLen);
					this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				}// if
				this.listView.Items.Clear();
				
				DataSetTCP.Template1FoldersDataTable		template1FoldersDataTable	= m_compMDB.dataSet.Template1Folders;
				DataRow[] rowFolders	= template1FoldersDataTable.Select("RecursiveParentID = '" + e.Tag.ToString() + "'");
				int cnt2 = rowFolders.Length;
				for(int i=0; i < rowFolders.Length; i++)
				{
					DataSetTCP.Template1FoldersRow fr = (DataSetTCP.Template1FoldersRow)rowFolders[i];
					
					this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.templateFolder1);
					this.listView.Items[i].Tag = fr.ID;
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					this.listView.Items[i].SubItems.Add("");
					this.listView.Items[i].SubItems.Add("");
					this.listView.Items[i].SubItems.Add("");
				}// for
				DataSetTCP.Template1DataItemsDataTable		template1DataItemsDataTable	= m_compMDB.dataSet.Template1DataItems;
				rowFolders	= template1DataItemsDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");
				for(int i=0; i < rowFolders.Length; i++)
				{
                    DataSetTCP.Template1DataItemsRow fr = (DataSetTCP.Template1DataItemsRow)rowFolders[i];

                    this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.dataitem);
                    this.listView.Items[i + cnt2].Tag = fr.ID;
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_LocationType(fr.LocationType));
					this.listView.Items[i + cnt2].SubItems.Add(fr.StartingAddress.ToString());
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_ModbusType(fr.ModbusType));
				}// for

				if(this.formTemplateFolders == null)
				{
					this.formTemplateFolders = new FormTemplateFolders(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formTemplateFolders;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formTemplateFolders.SetCurrencyManagerPos((int)e.Tag);
				}
            }
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.templateFolder2) // Parameterized template folder
			{
                this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

                if(e.ImageIndex != m_preTreeNodeImageIndex)
				{
					this.listView.Columns.Add("Name", m_ListColumnLen);
					this.listView.Columns.Add("Simulate", m_ListColumnLen);
					this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
					this.listView.Columns.Add("Starting Address", m_ListColumnLen);
					this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				}// if
				this.listView.Items.Clear();
				
				DataSetTCP.Template2FoldersDataTable		template2FoldersDataTable	= m_compMDB.dataSet.Template2Folders;
				DataRow[] rowFolders	= template2FoldersDataTable.Select("RecursiveParentID = '" + e.Tag.ToString() + "'");
				int cnt2 = rowFolders.Length;
				for(int i=0; i < rowFolders.Length; i++)
				{
					DataSetTCP.Template2FoldersRow fr = (DataSetTCP.Template2FoldersRow)rowFolders[i];
					
					this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.templateFolder2);
					this.listView.Items[i].Tag = fr.ID;
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					this.listView.Items[i].SubItems.Add("");
					this.listView.Items[i].SubItems.Add("");
					this.listView.Items[i].SubItems.Add("");
				}// for
				DataSetTCP.Template2DataItemsDataTable		template2DataItemsDataTable	= m_compMDB.dataSet.Template2DataItems;
				rowFolders	= template2DataItemsDataTable.Select("ParentID = '" + e.Tag.ToString() + "'");
				for(int i=0; i < rowFolders.Length; i++)
				{
                    DataSetTCP.Template2DataItemsRow fr = (DataSetTCP.Template2DataItemsRow)rowFolders[i];

                    this.listView.Items.Add(fr.Name, (int)TreeNodeImageIndex.dataitem);
                    this.listView.Items[i + cnt2].Tag = fr.ID;
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_YesNo(fr.Simulate));
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_LocationType(fr.LocationType));
					this.listView.Items[i + cnt2].SubItems.Add(fr.StartingAddressOffset.ToString());
					this.listView.Items[i + cnt2].SubItems.Add(m_compMDB.GetString_ModbusType(fr.ModbusType));
				}// for

				if(this.formTemplateFolders == null)
				{
					this.formTemplateFolders = new FormTemplateFolders(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formTemplateFolders;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formTemplateFolders.SetCurrencyManagerPos((int)e.Tag);
				}
            }
			else
			if(e.ImageIndex == (int)ImgList_TreeView.NewPort) // NewPort
			{
				this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

                this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Simulate", m_ListColumnLen);
				this.listView.Columns.Add("Address", m_ListColumnLen);           
				this.listView.Columns.Add("Read Timeout", m_ListColumnLen);      
				this.listView.Columns.Add("Write Timeout", m_ListColumnLen);     
				this.listView.Columns.Add("Timeouts to Suspend", m_ListColumnLen);          
				this.listView.Columns.Add("Suspend Period", m_ListColumnLen);    
				this.listView.Columns.Add("Simple Template", m_ListColumnLen);    
				this.listView.Columns.Add("Parameterized Template", m_ListColumnLen);    
				this.listView.Items.Clear();

				// Without a row ID, FormPorts starts empty. Focus_txtName then puts the cursor in
				// its name box.
				this.formPorts = new FormPorts(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formPorts;
				SetOnActiveArea(ref frm);
				// focus to name textbox
				formPorts.Focus_txtName();
			}
			else
			if(e.ImageIndex == (int)ImgList_TreeView.NewDevice) // NewDevice
			{
				this.splitContainerUD.Panel1Collapsed = false;
				this.splitContainerUD.Panel2Collapsed = false;

				this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Simulate", m_ListColumnLen);
                this.listView.Columns.Add("Simple Template", m_ListColumnLen);
                this.listView.Columns.Add("Parameterized Template", m_ListColumnLen);
				this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
				this.listView.Columns.Add("Starting Address", m_ListColumnLen);
				this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				this.listView.Items.Clear();

				this.formDevices = new FormDevices(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formDevices;
				SetOnActiveArea(ref frm);

				// focus to name textbox
				formDevices.Focus_txtName();
				
			}
			else
			if(e.ImageIndex == (int)ImgList_TreeView.NewFolder) // NewFolder
			{
				this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

                this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Simulate", m_ListColumnLen);
                this.listView.Columns.Add("Simple Template", m_ListColumnLen);
                this.listView.Columns.Add("Parameterized Template", m_ListColumnLen);
				this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
				this.listView.Columns.Add("Starting Address", m_ListColumnLen);
				this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				this.listView.Items.Clear();

				this.formFolders = new FormFolders(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formFolders;
				SetOnActiveArea(ref frm);
				
				// focus to name textbox
				formFolders.Focus_txtName();
			}
			else
			if(e.ImageIndex == (int)ImgList_TreeView.NewDataItem) // NewDataItem
			{
                this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = false;

                this.formDataItems = new FormDataItems(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formDataItems;
				SetOnActiveArea(ref frm);

				// focus to name textbox
				formDataItems.Focus_txtName();
			}
			else
			if(e.ImageIndex == (int)ImgList_TreeView.NewConversion) // NewConversion
			{
                this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                this.formConversions = new FormConversions(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formConversions;
				SetOnActiveArea(ref frm);
				
				// focus to name textbox
				formConversions.Focus_txtName();
            }
			else
			if(e.ImageIndex == (int)ImgList_TreeView.NewSimulationSignal) // NewSignal
			{
                this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                this.formSimulations = new FormSimulations(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formSimulations;
				SetOnActiveArea(ref frm);
           
				// focus to name textbox
				formSimulations.Focus_txtName();
			}
			else
			if(e.ImageIndex == (int)ImgList_TreeView.NewTemplate1Root || e.ImageIndex == (int)ImgList_TreeView.NewTemplate2Root) // NewSimpleTemplate, NewParameterizedTemplate
			{
                this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Simulate", m_ListColumnLen);
				this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
				this.listView.Columns.Add("Starting Address", m_ListColumnLen);
				this.listView.Columns.Add("Modbus Type", m_ListColumnLen);

				this.formTemplateFoldersRoot = new FormTemplateFoldersRoot(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formTemplateFoldersRoot;
				SetOnActiveArea(ref frm);
				
				// focus to name textbox
				formTemplateFoldersRoot.Focus_txtName();
			}
			else
			if(e.ImageIndex == (int)ImgList_TreeView.NewTemplate1Folder || e.ImageIndex == (int)ImgList_TreeView.NewTemplate2Folder) // NewFolder in simple or parameterized template
			{
                this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;
                
				this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Simulate", m_ListColumnLen);
				this.listView.Columns.Add("Locatoin Type", m_ListColumnLen);
				this.listView.Columns.Add("Starting Address", m_ListColumnLen);
				this.listView.Columns.Add("Modbus Type", m_ListColumnLen);
				
				this.formTemplateFolders = new FormTemplateFolders(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formTemplateFolders;
				SetOnActiveArea(ref frm);
				// focus to name textbox
				formTemplateFolders.Focus_txtName();
            }
			else
			if(e.ImageIndex == (int)TreeNodeImageIndex.deviceParamRoot) // DeviceParamsRoot
			{
				this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = true;

                DataSetTCP.DeviceParametersDataTable deviceParametersDataTable = m_compMDB.dataSet.DeviceParameters;
				this.listView.Columns.Clear();
				this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("Write 0xxxx Max", m_ListColumnLen); 
				this.listView.Columns.Add("Write 4xxxx Max", m_ListColumnLen);
				this.listView.Columns.Add("Read 0xxxx Max", m_ListColumnLen); 
				this.listView.Columns.Add("Read 4xxxx Max", m_ListColumnLen);
				this.listView.Columns.Add("Read 3xxxx Max", m_ListColumnLen); 
				this.listView.Columns.Add("Read 2xxxx Max", m_ListColumnLen);
				this.listView.Columns.Add("Word Swap", m_ListColumnLen); 
				this.listView.Columns.Add("Swap Bits", m_ListColumnLen); 
				this.listView.Items.Clear();

				for(int i=0; i < deviceParametersDataTable.Rows.Count; i++)
				{
                    DataSetTCP.DeviceParametersRow deviceParametersRow = (DataSetTCP.DeviceParametersRow)deviceParametersDataTable.Rows[i];

                    this.listView.Items.Add(deviceParametersRow.Name, (int)TreeNodeImageIndex.deviceParam);
					this.listView.Items[i].Tag = deviceParametersRow.ID;
					this.listView.Items[i].SubItems.Add(deviceParametersRow.ForceMultipleCoils_MaxCoils.ToString());
					this.listView.Items[i].SubItems.Add(deviceParametersRow.LoadMultipleRegisters_MaxRegisters.ToString());
					this.listView.Items[i].SubItems.Add(deviceParametersRow.ReadCoilStatus_MaxCoils.ToString());
					this.listView.Items[i].SubItems.Add(deviceParametersRow.ReadHoldingRegisters_MaxRegisters.ToString());
					this.listView.Items[i].SubItems.Add(deviceParametersRow.ReadInputRegisters_MaxRegisters.ToString());
					this.listView.Items[i].SubItems.Add(deviceParametersRow.ReadInputStatus_MaxInputs.ToString());
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_YesNo(deviceParametersRow.WordSwap));
					this.listView.Items[i].SubItems.Add(m_compMDB.GetString_YesNo(deviceParametersRow.SwapBits));
				}// for
			}
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.alarmDefinitionRoot) // AlarmDefinitionsRoot
			{
				this.splitContainerUD.Panel1Collapsed = false;
                this.splitContainerUD.Panel2Collapsed = true;

                DataSetTCP.LimitAlarmDefinitionsDataTable alarmDefinitionsLimitDataTable	= m_compMDB.dataSet.LimitAlarmDefinitions;
				DataSetTCP.DigitalAlarmDefinitionsDataTable alarmDefinitionsDigitalDataTable = m_compMDB.dataSet.DigitalAlarmDefinitions;
				this.listView.Columns.Clear();
				this.listView.Columns.Add("Name", m_ListColumnLen);
				this.listView.Columns.Add("HiHi Val.", m_ListColumnLen); 
				this.listView.Columns.Add("Hi Val.", m_ListColumnLen);
				this.listView.Columns.Add("Lo Val.", m_ListColumnLen); 
				this.listView.Columns.Add("LoLo Val.", m_ListColumnLen);
				this.listView.Columns.Add("Dig. Value", m_ListColumnLen); 
				this.listView.Items.Clear();

				for(int i=0; i < alarmDefinitionsLimitDataTable.Rows.Count; i++)
				{
					DataSetTCP.LimitAlarmDefinitionsRow limitAlarmDefinitionsRow = (DataSetTCP.LimitAlarmDefinitionsRow)alarmDefinitionsLimitDataTable.Rows[i];

					this.listView.Items.Add(limitAlarmDefinitionsRow.Name, (int)TreeNodeImageIndex.alarmLimit);
					this.listView.Items[i].Tag = limitAlarmDefinitionsRow.ID;
					this.listView.Items[i].SubItems.Add(limitAlarmDefinitionsRow.HiHiValue.ToString());
					this.listView.Items[i].SubItems.Add(limitAlarmDefinitionsRow.HiValue.ToString());
					this.listView.Items[i].SubItems.Add(limitAlarmDefinitionsRow.LoValue.ToString());
					this.listView.Items[i].SubItems.Add(limitAlarmDefinitionsRow.LoLoValue.ToString());
					this.listView.Items[i].SubItems.Add("");
				}// for

				for(int i=0; i < alarmDefinitionsDigitalDataTable.Rows.Count; i++)
				{
					DataSetTCP.DigitalAlarmDefinitionsRow alarmDefinitionsDigitalRow = (DataSetTCP.DigitalAlarmDefinitionsRow)alarmDefinitionsDigitalDataTable.Rows[i];

					this.listView.Items.Add(alarmDefinitionsDigitalRow.Name, (int)TreeNodeImageIndex.alarmDigital);
					this.listView.Items[i+alarmDefinitionsLimitDataTable.Rows.Count].Tag = alarmDefinitionsDigitalRow.ID;
					this.listView.Items[i+alarmDefinitionsLimitDataTable.Rows.Count].SubItems.Add("");
					this.listView.Items[i+alarmDefinitionsLimitDataTable.Rows.Count].SubItems.Add("");
					this.listView.Items[i+alarmDefinitionsLimitDataTable.Rows.Count].SubItems.Add("");
					this.listView.Items[i+alarmDefinitionsLimitDataTable.Rows.Count].SubItems.Add("");
					this.listView.Items[i+alarmDefinitionsLimitDataTable.Rows.Count].SubItems.Add(m_compMDB.GetString_AlarmValue(alarmDefinitionsDigitalRow.AlarmValue));
				}// for
			}
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.deviceParam) // DeviceParams
			{
				this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                if (this.formDeviceParameters == null)
				{
					this.formDeviceParameters = new FormDeviceParameters(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formDeviceParameters;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formDeviceParameters.SetCurrencyManagerPos((int)e.Tag);
				}
			}
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.alarmDigital) // AlarmDigital
			{
				this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                if (this.formAlarmDigital == null)
				{
					this.formAlarmDigital = new FormAlarmDigital(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formAlarmDigital;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formAlarmDigital.SetCurrencyManagerPos((int)e.Tag);
				}
			}
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.alarmLimit) // AlarmLimit
			{
				this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                if(this.formAlarmLimit == null)
				{
					this.formAlarmLimit = new FormAlarmLimit(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, (int)e.Tag);

					Form frm = this.formAlarmLimit;
					SetOnActiveArea(ref frm);
				}// if
				else
				{
					this.formAlarmLimit.SetCurrencyManagerPos((int)e.Tag);
				}
			}
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.newDeviceParam) // New Device parameters
			{
				this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                this.formDeviceParameters = new FormDeviceParameters(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formDeviceParameters;
				SetOnActiveArea(ref frm);

				// focus to name textbox
				formDeviceParameters.Focus_txtName();
			}
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.newAlarmLimit) // New Alarm Limit Definitiona
			{
				this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                this.formAlarmLimit = new FormAlarmLimit(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formAlarmLimit;
				SetOnActiveArea(ref frm);

				// focus to name textbox
				formAlarmLimit.Focus_txtName();
			}
			else
            if (e.ImageIndex == (int)TreeNodeImageIndex.newAlarmDigital) // New Digital Alarm Definition
			{
				this.splitContainerUD.Panel1Collapsed = true;
                this.splitContainerUD.Panel2Collapsed = false;

                this.formAlarmDigital = new FormAlarmDigital(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);

				Form frm = this.formAlarmDigital;
				SetOnActiveArea(ref frm);

				// focus to name textbox
				formAlarmDigital.Focus_txtName();
			}

			// remember prevous image index
			if(e.ImageIndex != m_preTreeNodeImageIndex)
				this.m_preTreeNodeImageIndex = e.ImageIndex;
            // Columns are auto-fitted only for lists under 10 rows. Longer lists keep their widths
            // until Adjust Listview is chosen.
            if (this.listView.Items.Count < 10)
                UIclass.AdjustColumns(ref this.listView);

        }// treeNodeSelect

		/// <summary>
		/// Hosts a form inside the lower panel. Anything previously shown there is removed first.
		/// TopLevel must be false before Parent is set, because WinForms refuses to parent a
		/// top-level form. The form then fills the panel.
		/// </summary>
		private void SetOnActiveArea(ref Form frm)
		{
			this.splitContainerUD.Panel2.Controls.Clear();
			frm.TopLevel = false;
			frm.Parent = this.splitContainerUD.Panel2;
			frm.Dock = DockStyle.Fill;
			frm.Show();
		}// SetOnActiveArea

		private void listView_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				// Opens the tree child at the same position as the double-clicked row. This relies
				// on the list rows following the same order as the tree children. With no selected
				// row the index access throws, and the empty catch ignores it.
				this.treeView.SelectedNode = this.treeView.SelectedNode.Nodes[this.listView.SelectedIndices[0]];
			}
			catch
			{}
		}// double_clic
        
		private void treeView_MouseUp(object sender, MouseEventArgs e)
		{
			// A right-click first selects the node under the pointer, so the context menu and its
			// actions apply to that node. Clicks on empty space show no menu.
			if (e.Button == MouseButtons.Right)
			{                
				TreeNode tn = treeView.GetNodeAt(e.X, e.Y);
				if (tn != null)
				{ 
					m_OldSelectNode = treeView.SelectedNode;
					treeView.SelectedNode = tn;
					ctxtMenu_TreeView.Show(treeView, new System.Drawing.Point(e.X, e.Y));
				}// if
            }// if
		}// mouseup

		/// <summary>
		/// Every New entry is hidden first, then shown according to the selected node's kind. Roots
		/// also disable Multiply and Delete, and kinds not listed show only "(nothing)".
		/// </summary>
		private void ctxtMenu_TreeView_Opening(object sender, CancelEventArgs e)
		{
			nothingToolStripMenuItem.Visible							= false;
			portToolStripMenuItem.Visible								= false;
			deviceToolStripMenuItem.Visible								= false;
			folderToolStripMenuItem.Visible								= false;
			dataItemToolStripMenuItem.Visible							= false;
			conversionToolStripMenuItem.Visible							= false;
			simulationSignalToolStripMenuItem.Visible					= false;
			simpleTemplateFolderToolStripMenuItem.Visible				= false;
			parameterizedTemplateFolderToolStripMenuItem.Visible		= false;
			template1FolderToolStripMenuItem.Visible					= false;
			template2FolderToolStripMenuItem.Visible					= false;
			deviceParametersToolStripMenuItem.Visible					= false;
			limitAlarmDefinitionToolStripMenuItem.Visible				= false;
			digitalAlarmDefinitionToolStripMenuItem.Visible				= false;
			multiplyItemsToolStripMenuItem.Enabled						= true;
			deleteToolStripMenuItem.Enabled								= true;
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.address)
			{
				// Under Address Space only a new device can be created, and the root itself cannot
				// be multiplied or deleted.
				deviceToolStripMenuItem.Visible			= true;
				multiplyItemsToolStripMenuItem.Enabled	= false;
				deleteToolStripMenuItem.Enabled			= false;
			}
			else
			if(treeView.SelectedNode.ImageIndex == (int)ImgList_TreeView.Ports)
			{
				deviceToolStripMenuItem.Visible			= true;
			}
			else
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.device)
			{
				folderToolStripMenuItem.Visible			= true;			
				dataItemToolStripMenuItem.Visible		= true;
			}
			else
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.folder)
			{
				folderToolStripMenuItem.Visible			= true;			
				dataItemToolStripMenuItem.Visible		= true;
			}
			else
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.conversionRoot)
			{
				conversionToolStripMenuItem.Visible		= true;
				multiplyItemsToolStripMenuItem.Enabled	= false;
				deleteToolStripMenuItem.Enabled			= false;	
			}
			else
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.simulationRoot)
			{
				simulationSignalToolStripMenuItem.Visible = true;
				multiplyItemsToolStripMenuItem.Enabled	= false;
				deleteToolStripMenuItem.Enabled			= false;				
			}
			else
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.templateRoot)
			{
				simpleTemplateFolderToolStripMenuItem.Visible		= true;
				parameterizedTemplateFolderToolStripMenuItem.Visible= true;
				multiplyItemsToolStripMenuItem.Enabled	= false;
				deleteToolStripMenuItem.Enabled			= false;
			}
			else
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.templateFloderRoot1 || treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.templateFolder1) // Simple template folder
			{
				template1FolderToolStripMenuItem.Visible			= true;			
				dataItemToolStripMenuItem.Visible					= true;	
			}
			else
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.templateFolderRoot2 || treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.templateFolder2) // Parameterized template root
			{
				template2FolderToolStripMenuItem.Visible			= true;			
				dataItemToolStripMenuItem.Visible					= true;
			}
			//========================================================================
			else
			if(treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.deviceParamRoot)
			{
				deviceParametersToolStripMenuItem.Visible		= true;
				multiplyItemsToolStripMenuItem.Enabled	= false;
				deleteToolStripMenuItem.Enabled			= false;				
			}
			else
            if (treeView.SelectedNode.ImageIndex == (int)TreeNodeImageIndex.alarmDefinitionRoot)
			{
				limitAlarmDefinitionToolStripMenuItem.Visible		= true;
				digitalAlarmDefinitionToolStripMenuItem.Visible		= true;
				multiplyItemsToolStripMenuItem.Enabled	= false;
				deleteToolStripMenuItem.Enabled			= false;				
			}
			//========================================================================
			else
			{
				nothingToolStripMenuItem.Visible		= true;
			}
		}//ctxtMenu_TreeView_Popup


		/// <summary>
		/// Adds a bold placeholder node with a "new" image under the selected node and selects it.
		/// That raises treeViewAfterSelect, which opens a blank editor. Folders, template folders,
		/// simple template roots and limit alarms are inserted after the leading run of siblings of
		/// their own kind. Other kinds are appended.
		/// </summary>
		private void NewObject(string i_strName, int i_imgIndex)
		{
			TreeNode newNode;

			this.treeView.BeginUpdate();
			if(i_imgIndex == (int)ImgList_TreeView.NewFolder || i_imgIndex == (int)ImgList_TreeView.NewTemplate1Folder || i_imgIndex == (int)ImgList_TreeView.NewTemplate2Folder || i_imgIndex == (int)ImgList_TreeView.NewTemplate1Root || i_imgIndex == (int)TreeNodeImageIndex.newAlarmLimit)
			{
				int n;
				int i_imgIndex2;
				if(i_imgIndex == (int)ImgList_TreeView.NewFolder)
					i_imgIndex2 = (int)TreeNodeImageIndex.folder;
				else
				if(i_imgIndex == (int)ImgList_TreeView.NewTemplate1Folder)
					i_imgIndex2 = (int)TreeNodeImageIndex.templateFolder1;
				else
				if(i_imgIndex == (int)ImgList_TreeView.NewTemplate2Folder)
					i_imgIndex2 = (int)TreeNodeImageIndex.templateFolder2;
                else
                if (i_imgIndex == (int)TreeNodeImageIndex.newAlarmLimit)
                    i_imgIndex2 = (int)TreeNodeImageIndex.alarmLimit;
				else
					i_imgIndex2 = (int)TreeNodeImageIndex.templateFloderRoot1;

				// n defaults to Count, so an empty parent, or one whose children are all of this
				// kind, gets the new node at the end.
				n = treeView.SelectedNode.Nodes.Count;
				for(int i=0; i<treeView.SelectedNode.Nodes.Count; i++)
				{
					// Stops at the first sibling of another kind. For example, children [folder,
					// folder, item] give n = 2, so a new folder lands before the data items.
					if(i_imgIndex2 != treeView.SelectedNode.Nodes[i].ImageIndex)
					{
						n = i;
						break;
					}// if
				}// for
				newNode = treeView.SelectedNode.Nodes.Insert(n, i_strName);
			}
			else
				newNode = treeView.SelectedNode.Nodes.Add(i_strName);

			// Bold marks the node as not yet saved. Its image is the placeholder index that
			// treeViewAfterSelect dispatches on.
			newNode.NodeFont= new Font(treeView.Font, FontStyle.Bold);
			newNode.ImageIndex = i_imgIndex;
			newNode.SelectedImageIndex = i_imgIndex;

			// Selection triggers AfterSelect, so this must happen after the image index is set.
			treeView.SelectedNode = newNode;
			this.treeView.EndUpdate();
		}

		private void portToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// CheckDemoFcn has no limit for NewPort, so this check always passes.
			if(CheckDemoFcn(ImgList_TreeView.NewPort) == false)
			{
				MessageBox.Show("The setting has exceeded the demo version limitation.\nPlease contact with NORTHWIND (http://www.northwind.example/) to purchase.",
					"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
                NewObject("NewPort", (int)ImgList_TreeView.NewPort);
			}
		}

		private void deviceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Without a key, a new device is refused once 31 devices exist.
			if(CheckDemoFcn(ImgList_TreeView.NewDevice) == false)
			{
				MessageBox.Show("The setting has exceeded the demo version limitation.\nPlease contact with NORTHWIND (http://www.northwind.example/) to purchase.",
					"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
                NewObject("NewDevice", (int)ImgList_TreeView.NewDevice);
			}
		}

		private void folderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Counts every folder in the Folders table, across all devices.
			if(CheckDemoFcn(ImgList_TreeView.NewFolder) == false)
			{
				MessageBox.Show("The setting has exceeded the demo version limitation.\nPlease contact with NORTHWIND (http://www.northwind.example/) to purchase.",
					"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
                NewObject("NewFolder", (int)ImgList_TreeView.NewFolder);
			}
		}

		private void dataItemToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Data items are limited by their combined count in both data item tables.
			if(CheckDemoFcn(ImgList_TreeView.NewDataItem) == false)
			{
				MessageBox.Show("The setting has exceeded the demo version limitation.\nPlease contact with NORTHWIND (http://www.northwind.example/) to purchase.",
					"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				NewObject("NewDataItem", (int)ImgList_TreeView.NewDataItem);
			}
		}

		private void conversionToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // Conversions, signals, templates, device parameters and alarm definitions have no
            // demo limit.
            NewObject("NewConversion", (int)ImgList_TreeView.NewConversion);
        }

		private void simulationSignalToolStripMenuItem_Click(object sender, EventArgs e)
		{
            NewObject("NewSignal", (int)ImgList_TreeView.NewSimulationSignal);
        }

		private void simpleTemplateFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
            NewObject("NewSimpleTemplate", (int)ImgList_TreeView.NewTemplate1Root);
        }

		private void parameterizedTemplateFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NewObject("NewParameterizedTemplate", (int)ImgList_TreeView.NewTemplate2Root);
        }

		private void template1FolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			 NewObject("NewFolder", (int)ImgList_TreeView.NewTemplate1Folder);
		}

		private void template2FolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			 NewObject("NewFolder", (int)ImgList_TreeView.NewTemplate2Folder);
		}

		private void deviceParametersToolStripMenuItem_Click(object sender, EventArgs e)
		{
			NewObject("NewDeviceParameters", (int)TreeNodeImageIndex.newDeviceParam);
		}

        private void limitAlarmDefinitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewObject("NewLimitAlarmDefinition", (int)TreeNodeImageIndex.newAlarmLimit);
        }

        private void digitalAlarmDefinitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewObject("NewDigitalAlarmDefinition", (int)TreeNodeImageIndex.newAlarmDigital);
        }

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeleteOne_TreeView();
		}

        /// <summary>
        /// Marks one DataSet row deleted, choosing the table by node kind. For data items the table
        /// is chosen by the parent's kind, because data items in all six tables share one image
        /// index. For example, a data item under a parameterized template folder is looked up in
        /// Template2DataItems. Returns false for kinds it does not handle.
        /// </summary>
        private bool DeleteOne(int imgIdx, int iID, int imgIdx_Parent)
        {
            if (imgIdx == (int)TreeNodeImageIndex.device)    // device
            {
                DataSetTCP.DevicesRow row = m_compMDB.dataSet.Devices.FindByID(iID);
                row.Delete();
            }//if
            else
                if (imgIdx == (int)TreeNodeImageIndex.folder)    // folder
                {
                    DataSetTCP.FoldersRow row = m_compMDB.dataSet.Folders.FindByID(iID);
                    row.Delete();
                }//if
                else
                    if (imgIdx == (int)TreeNodeImageIndex.conversion)    // conversion
                    {
                        DataSetTCP.ConversionsRow row = m_compMDB.dataSet.Conversions.FindByID(iID);
                        row.Delete();
                    }//if
                    else
                        if (imgIdx == (int)TreeNodeImageIndex.simulation)    // simulation signals
                        {
                            DataSetTCP.SimulationSignalsRow row = m_compMDB.dataSet.SimulationSignals.FindByID(iID);
                            row.Delete();
                        }//if
                        else
                            if (imgIdx == (int)TreeNodeImageIndex.templateFloderRoot1)    // template1 folders root
                            {
                                DataSetTCP.Template1FoldersRootRow row = m_compMDB.dataSet.Template1FoldersRoot.FindByID(iID);
                                row.Delete();
                            }//if
                            else
                                if (imgIdx == (int)TreeNodeImageIndex.templateFolderRoot2)    // template2 folders root
                                {
                                    DataSetTCP.Template2FoldersRootRow row = m_compMDB.dataSet.Template2FoldersRoot.FindByID(iID);
                                    row.Delete();
                                }//if
                                else
                                    if (imgIdx == (int)TreeNodeImageIndex.templateFolder1)    // template1 folder
                                    {
                                        DataSetTCP.Template1FoldersRow row = m_compMDB.dataSet.Template1Folders.FindByID(iID);
                                        row.Delete();
                                    }//if
                                    else
                                        if (imgIdx == (int)TreeNodeImageIndex.templateFolder2)    // template2 folder
                                        {
                                            DataSetTCP.Template2FoldersRow row = m_compMDB.dataSet.Template2Folders.FindByID(iID);
                                            row.Delete();
                                        }//if
                                        else
                                            if (imgIdx == (int)TreeNodeImageIndex.dataitem)    // dataitem
                                            {
                                                // A root data item sits directly under a device,
                                                // while a folder's items come from DataItems.
                                                if (imgIdx_Parent == (int)TreeNodeImageIndex.device)
                                                {
                                                    DataSetTCP.DataItemsRootRow row = m_compMDB.dataSet.DataItemsRoot.FindByID(iID);
                                                    row.Delete();
                                                }// if
                                                else
                                                    if (imgIdx_Parent == (int)TreeNodeImageIndex.folder)
                                                    {
                                                        DataSetTCP.DataItemsRow row = m_compMDB.dataSet.DataItems.FindByID(iID);
                                                        row.Delete();
                                                    }// if
                                                    else
                                                        if (imgIdx_Parent == (int)TreeNodeImageIndex.templateFloderRoot1)
                                                        {
                                                            DataSetTCP.Template1DataItemsRootRow row = m_compMDB.dataSet.Template1DataItemsRoot.FindByID(iID);
                                                            row.Delete();
                                                        }// if
                                                        else
                                                            if (imgIdx_Parent == (int)TreeNodeImageIndex.templateFolder1)
                                                            {
                                                                DataSetTCP.Template1DataItemsRow row = m_compMDB.dataSet.Template1DataItems.FindByID(iID);
                                                                row.Delete();
                                                            }// if
                                                            else
                                                                if (imgIdx_Parent == (int)TreeNodeImageIndex.templateFolderRoot2)
                                                                {
                                                                    DataSetTCP.Template2DataItemsRootRow row = m_compMDB.dataSet.Template2DataItemsRoot.FindByID(iID);
                                                                    row.Delete();
                                                                }// if
                                                                else
                                                                    if (imgIdx_Parent == (int)TreeNodeImageIndex.templateFolder2)
                                                                    {
                                                                        DataSetTCP.Template2DataItemsRow row = m_compMDB.dataSet.Template2DataItems.FindByID(iID);
                                                                        row.Delete();
                                                                    }// if
                                                                    else
                                                                        return false;
                                            }//if
                                            else
                                                if (imgIdx == (int)TreeNodeImageIndex.deviceParam)    // device Paramters
                                                {
                                                    DataSetTCP.DeviceParametersRow row = m_compMDB.dataSet.DeviceParameters.FindByID(iID);
                                                    row.Delete();
                                                }//if
                                                else
                                                    if (imgIdx == (int)TreeNodeImageIndex.alarmLimit)    // alarm limit
                                                    {
                                                        DataSetTCP.LimitAlarmDefinitionsRow row = m_compMDB.dataSet.LimitAlarmDefinitions.FindByID(iID);
                                                        row.Delete();
                                                    }//if
                                                    else
                                                        if (imgIdx == (int)TreeNodeImageIndex.alarmDigital)    // alarm digital
                                                        {
                                                            DataSetTCP.DigitalAlarmDefinitionsRow row = m_compMDB.dataSet.DigitalAlarmDefinitions.FindByID(iID);
                                                            row.Delete();
                                                        }//if
                                                        else
                                                            return false;
            return true;
        }

		private void treeView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Only Delete with a selected node is handled. Other keys pass through.
			if(e.KeyValue == (int)Keys.Delete && treeView.SelectedNode != null)	// delete
			{
				// Top-level roots are never deleted from the keyboard,
				// nor anything while the tree is empty.
				if( (treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.address) &&
					(treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.conversionRoot) &&
					(treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.deviceParamRoot) &&
					(treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.simulationRoot) &&
					(treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.alarmDefinitionRoot) &&
					(treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.templateRoot))
				{
					DeleteOne_TreeView();
				}//if
			}// if
		}
		
		/// <summary>
		/// Asks for confirmation, then lets FormDeleting delete the selected node's record. The
		/// parent's ImageIndex decides which data item table applies. The tree node is removed only
		/// when both DeleteOne and DeleteOneSucceed return true. A top-level root has no Parent, so
		/// reading Parent.ImageIndex throws, and the catch shows the message.
		/// </summary>
		private void DeleteOne_TreeView()    
		{
            string strMessage, strMsgBoxTitle;
            try
			{
                // The same "is not empty" wording is used for every node, including leaf records.
                strMessage = "\\" + treeView.SelectedNode.FullPath + " is not empty.\nAre you sure you want to delete it?";
                strMsgBoxTitle = "Confirm";
                if (MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
				FormDeleting formDeleting = new FormDeleting(ref m_compMDB, ref treeView, ref StatusLabelInfo, ref listView);
				if(formDeleting.DeleteOne(treeView.SelectedNode.ImageIndex, (int)treeView.SelectedNode.Tag, treeView.SelectedNode.Parent.ImageIndex) == true
					&& formDeleting.DeleteOneSucceed(treeView.SelectedNode.ImageIndex, treeView.SelectedNode.Parent.ImageIndex) == true)
				{
					treeView.SelectedNode.Remove();	// delete succeed, remove node
				}			
                else
                {
                    strMessage = "Failed to delete. Can not set the configuration of database!\n Please check if any devices, folders, or dataitems use the selected items.";
                    strMsgBoxTitle = "Error";
                    MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }// else
				formDeleting = null;
			}// try
			catch(Exception ex)
			{
				strMessage = ex.Message;
                strMsgBoxTitle = "Error";
				MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
		}// DeleteOne_TreeView

		/// <summary>
		/// The wizard always starts from the Address Space root, selected first so the list and
		/// editor match. An empty tree means no database is open.
		/// </summary>
		private void toolWizard_Click(object sender, EventArgs e)
		{
			if(treeView.Nodes.Count > 0)
			{
				treeView.SelectedNode = treeView.Nodes[(int)Idx_TreeView.AddrSpace];
				AdamWizard();
			}
            else
            {
                string strMessage = "Please create or open a MS Access database first.";
                string strMsgBoxTitle = "Information";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

		private void AdamWizard()
		{
			// Uses the combined demo check: reaching any one of the three limits blocks the
			// wizard.
			if(CheckDemoFcn() == false)
			{
				MessageBox.Show("The setting has exceeded the demo version limitation.\nPlease contact with NORTHWIND (http://www.northwind.example/) to purchase.",
					"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
            // Needs both a built tree and an edited database path.
            if (this.treeView.Nodes.Count == 0 || m_strOPC_ActiveDbEdit=="")
            {
                string strMessage = "Please create or open a MS Access database first.";
                string strMsgBoxTitle = "Information";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
			try
			{
				// The wizard runs modally on the shared database, tree and status label.
				FormWizardMain fm = new FormWizardMain(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo);
				fm.ShowDialog();
				fm = null;
			}// try
			catch(Exception ex)
			{
				string strMessage = ex.Message;
				string strMsgBoxTitle = "Error";
				MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
		}// AdamWizard

		private void multiplyItemsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MultiplyProcess();
		}

		/// <summary>
		/// The dialog fills m_DataMultiply. Before anything is created, every generated name is
		/// compared with the selected node's siblings, and one clash aborts the run. Names are the
		/// base text followed by the number padded with NumPlace zeros. For example, base "AI",
		/// FirstNum 7, NumPlace 3, NumItems 2 give the format "000" and the names "AI007" and
		/// "AI008".
		/// </summary>
		private void MultiplyProcess()
		{
			try
			{
				if(CheckDemoFcn() == false)
				{
					MessageBox.Show("The setting has exceeded the demo version limitation.\nPlease contact with NORTHWIND (http://www.northwind.example/) to purchase.",
						"Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				FormMultiplyItems formMultiply = new FormMultiplyItems(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, ref m_DataMultiply, m_bWithKey);
				if(formMultiply.ShowDialog() == DialogResult.OK)
				{
					// check exist
					for(int i=0; i<m_DataMultiply.NumItems; i++)
					{
						string strItemName = "";
						int k = m_DataMultiply.FirstNum + i;
						// Builds a custom numeric format of NumPlace zeros, so ToString pads with
						// leading zeros. With NumPlace 0 the format is empty and the number is
						// written plainly.
						for(int j=0; j<m_DataMultiply.NumPlace; j++)
							strItemName += "0";
						string strNewName = m_DataMultiply.strBasicText + k.ToString(strItemName);
						// The siblings are the children of the selected node's parent. A root node
						// has no parent, so the access throws and the outer catch reports it.
						for(int j=0; j<treeView.SelectedNode.Parent.Nodes.Count; j++)
						{
							if(strNewName == treeView.SelectedNode.Parent.Nodes[j].Text)
							{
                                string strMessage = "The name '\\" + treeView.SelectedNode.Parent.Nodes[j].FullPath + "' you specified already exists. Specify a different name.";
                                string strMsgBoxTitle = "Error";
                                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}// if
						}// for
					}// for

					// Only after every name has passed does FormMultipling create the copies.
					FormMultipling formMultipling = new FormMultipling(ref m_compMDB, ref this.treeView, ref this.StatusLabelInfo, ref m_DataMultiply);
					formMultipling.ShowDialog();
					formMultipling = null;
				}// if
				formMultiply = null;
			}// try
			catch(Exception ex)
			{
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
		}// MultiplyProcess

		private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if(e.KeyValue == (int)Keys.Delete)	// delete
			{
				DeleteOne_ListView();
			}
		}
		
		/// <summary>
		/// Confirms with the item name or the item count, then FormDeleting, run modally, deletes
		/// the selected list rows. Re-running treeViewAfterSelect on the current node then rebuilds
		/// the list from the DataSet.
		/// </summary>
		private void DeleteOne_ListView()
		{
			if(listView.SelectedItems.Count > 0)
			{
                string strMessage = "";
                if (listView.SelectedItems.Count == 1)
                    strMessage = "Are you sure you want to delete " + listView.SelectedItems[0].Text + "?";
                else
                    strMessage = "Are you sure you want to delete these " + listView.SelectedItems.Count.ToString() + " items?";
                string strMsgBoxTitle = "Confirm";
                if (MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
				FormDeleting formDeleting = new FormDeleting(ref m_compMDB, ref treeView, ref StatusLabelInfo, ref listView);
				formDeleting.ShowDialog();
                formDeleting = null;

				this.treeViewAfterSelect(treeView.SelectedNode);
			}// if
		}

		private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			DeleteOne_ListView();
		}

		private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.listView.Focus();
			// Every row is selected; the list has the focus so the selection shows.
			foreach (ListViewItem item in this.listView.Items)
				item.Selected = true;

		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFile();
		}

		private void OpenFile()
		{
			OpenFileDialog openFileDialog		= new OpenFileDialog();
			openFileDialog.Filter				= "Microsoft Access Databases (*.mdb)|*.mdb";
			openFileDialog.RestoreDirectory		= true;

			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
                // Repaints the window after the dialog closes, before the wait cursor appears.
                this.Update();
                this.Cursor = Cursors.WaitCursor;
                // The editors close first, so an unsaved new entry is saved, if the user says so,
                // into the database it was made in.
                this.ReleaseAllFormResource();
                // On success the tree and list are rebuilt for the new file, it becomes the edited
                // database, and monitoring is switched off. On failure the old tree stays
                // displayed, though its editors are already closed.
                if (m_compMDB.SetConnection(openFileDialog.FileName, UtInfo.DataBaseGUID, UtInfo.ServerGUID, UtInfo.DatabasePassword) == true)
                {
                    this.treeView.Nodes.Clear();
                    this.listView.Clear();
                    RefreshTreeView();
                    m_strOPC_ActiveDbEdit = m_compMDB.PathDatabase;
                    this.toolMonitor.Enabled = true;
                    this.toolMonitor.Checked = false;
                    this.toolSaveAs.Enabled = true;
                    saveAsToolStripMenuItem.Enabled = toolSaveAs.Enabled;
                    SetMonitor(false);
                }
                this.Cursor = Cursors.Default;
			}// if
		}

		private void adamWizardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AdamWizard();
		}

		private void toolOpen_Click(object sender, EventArgs e)
		{
			OpenFile();
		}

		private void multiplyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MultiplyProcess();
		}

		private void toolsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// Tools > Multiply is disabled by default and enabled only when the selected node is
			// not Address Space, Conversions, Simulation Signals or Templates.
			multiplyToolStripMenuItem.Enabled	= false;
			if(treeView.SelectedNode != null)
			{
				if( treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.address && 
					treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.conversionRoot && 
					treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.simulationRoot && 
					treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.templateRoot)
				{
					multiplyToolStripMenuItem.Enabled	= true;
				}// if
			}// if
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFile(false);
		}

		private void toolSaveAs_Click(object sender, EventArgs e)
		{
			SaveFile(false);
		}

		/// <summary>
		/// Creates or copies a database file and switches to the copy. With bIsNew the source is a
		/// blank template whose path is stored in the registry. Otherwise the source is the open
		/// database. The copy replaces any existing target, CompMDB reconnects to it, and the tree
		/// is rebuilt. A target path equal to the source path is rejected.
		/// </summary>
		private void SaveFile(bool bIsNew)
		{
			try
			{
                string strMessage, strMsgBoxTitle;
                string strSourcePath = "", strDestPath;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
				if(bIsNew == true)	// save new
				{
					saveFileDialog.Title		= "Save As MS Access Database";
					// A missing registry value, an empty path and a missing template file each
					// stop New with a separate message.
					if(Crypto.GetRegistryKey(UtInfo.rk_ConfigDbKeyName, UtInfo.rk_NewDbValueName, out strSourcePath) == false)
                    {
                        strMessage = "Failed to get registry key!";
                        strMsgBoxTitle = "Error";
                        MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}// if
                    if (strSourcePath == "")
                    {
                        strMessage = "Failed to get registry key! The new file registry is null!";
                        strMsgBoxTitle = "Error";
                        MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }// if
                    FileInfo fi = new FileInfo(strSourcePath);
                    if (fi.Exists == false)
                    {
                        strMessage = "New file template does not exist!";
                        strMsgBoxTitle = "Error";
                        MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }// if
                }// if
				else	// save as
				{					
					// Save As needs an open database. An empty edited path means nothing has been
					// loaded.
					if(m_strOPC_ActiveDbEdit == "")
					{
                        strMessage = "The current database is empty.";
                        strMsgBoxTitle = "Information";
                        MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}// if
					strSourcePath	= m_compMDB.PathDatabase;			
				}// if

				// The dialog starts at the current file in both modes. Accepting it unchanged in
				// Save As hits the same-file check below.
				saveFileDialog.FileName				= m_compMDB.PathDatabase;
				saveFileDialog.Filter				= "Microsoft Access Databases (*.mdb)|*.mdb";
				saveFileDialog.RestoreDirectory		= true;

				if(saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					strDestPath = saveFileDialog.FileName;
                    // Plain string equality: the paths must be written identically to count as the
                    // same file.
                    if (strSourcePath != strDestPath)
                    {
                        try
                        {
                            this.Update();
                            // As in OpenFile, before the blank database replaces the edited one.
                            if (bIsNew)
                                this.ReleaseAllFormResource();
                            // The third argument overwrites an existing target file.
                            File.Copy(strSourcePath, strDestPath, true);
                            this.Cursor = Cursors.WaitCursor;
                            // After the copy, the copied file becomes the edited database, and
                            // monitoring is switched off as in OpenFile.
                            if (m_compMDB.SetConnection(strDestPath, UtInfo.DataBaseGUID, UtInfo.ServerGUID, UtInfo.DatabasePassword) == true)
                            {
                                this.treeView.Nodes.Clear();
                                this.listView.Clear();
                                this.RefreshTreeView();
                                m_strOPC_ActiveDbEdit = m_compMDB.PathDatabase;
                                this.toolMonitor.Enabled = true;
                                this.toolMonitor.Checked = false;
                                this.SetMonitor(false);
                                this.toolSaveAs.Enabled = true;
                                saveAsToolStripMenuItem.Enabled = toolSaveAs.Enabled;
                            }
                            this.Cursor = Cursors.Default;
                        }
                        catch (Exception ex)
                        {
                            this.Cursor = Cursors.Default;
                            strMessage = ex.Message;
                            strMsgBoxTitle = "Error";
                            MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }// if
                    else
                    {
                        strMessage = "Can't save file " + strDestPath + ": The destination flie is the same as the source file!";
                        strMsgBoxTitle = "Error";
                        MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }// if
			}// try
			catch(Exception ex)
			{
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
		}// SaveFile

		private void newToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SaveFile(true);
		}

		private void toolNewFile_Click(object sender, EventArgs e)
		{
			SaveFile(true);
		}

		private void splitContainerLR_MouseUp(object sender, MouseEventArgs e)
		{
			// Clicking the left/right splitter returns focus to the tree.
			if(this.treeView.Focused == false)
				this.treeView.Focus();
		}

		private void splitContainerUD_MouseUp(object sender, MouseEventArgs e)
		{
			// Clicking the up/down splitter gives focus to the editor panel.
			if(this.splitContainerUD.Panel2.Focused == false)
				this.splitContainerUD.Panel2.Focus();
		}

		private void toolMonitor_Click(object sender, EventArgs e)
		{
			// The button's Checked state reflects whether monitoring is running.
			if(this.toolMonitor.Checked == true)
				SetMonitor(false);
			else
				SetMonitor(true);
		}

		/// <summary>
		/// false stops monitoring, unchecks the button and hides the pane. true first calls
		/// CheckActiveDatabase, because the monitored server loads the active database. The pane
		/// opens only if that returns true and MonitorStart succeeds.
		/// </summary>
		private void SetMonitor(bool bSrtT_StopF)
		{
			try
			{
				if(bSrtT_StopF == false)
				{
					MonitorStop();
					this.toolMonitor.Checked			= false;
					this.splitContainerMainMonitor.Panel2Collapsed	= true;
				}
				else
				{
					if(CheckActiveDatabase() == true)	// active database is updated
					{
						if(MonitorStart() == true)
						{
							toolMonitor.Checked			= true;
							this.splitContainerMainMonitor.Panel2Collapsed	= false;
						}// if
					}// if
				}// else
   			}// try
			catch(Exception ex)
			{
				string strMessage = ex.Message;
				string strMsgBoxTitle = "Error";
				MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
		}// SetMonitor

		/// <summary>
		/// Always stops the previous session, then rebuilds the monitor rows for the selected node.
		/// A server connection is made only when there is at least one tag. With none, it returns
		/// true with the list empty and no connection.
		/// </summary>
		private bool MonitorStart()
		{
			try
			{
				MonitorStop();
				RefreshListViewMointor();
				if(m_strTreeTags != null && m_strTreeTags.Length > 0)
				{
					this.Cursor = Cursors.WaitCursor;
						// The URL names the server on the local machine. It is opened through the
						// COM factory with no credentials and no proxy.
						Opc.URL url = new Opc.URL ("opcda://localhost/" + UtInfo.MonitorServer);
						m_Server = new Opc.Da.Server(new OpcCom.Factory(), url);
						m_Server.Connect(new Opc.ConnectData((NetworkCredential)null, (WebProxy)null));
					this.Cursor = Cursors.Default;
					// The subscription must exist before items can be added to it.
					DoCreate();
					DoAddItems();
					if(m_subscription != null)
					{
						// Each start uses a new GUID as the client handle, so the key added to
						// m_items_H is new every time.
						m_subscription.DataChanged += new Opc.Da.DataChangedEventHandler(OnDataChange);
						m_items_H.Add(m_subscription.ClientHandle, new ArrayList());
					}// if
				}// if
				return true;
			}// try
			catch(Exception ex)
			{ 
				this.Cursor = Cursors.Default;
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}// try-catch
		}// MonitorStart

		/// <summary>
		/// Tear-down runs in reverse order of MonitorStart: items, subscription, connection, server
		/// object. It returns true when no server is open, and false only if an exception escapes.
		/// </summary>
		private bool MonitorStop()
		{
			try
			{
				if(m_Server != null)
				{
					this.UndoAddItems();
					this.UndoCreate();
					if(m_Server.IsConnected == true)
						m_Server.Disconnect();
					m_Server.Dispose();
					m_Server = null;
				}// if
				return true;
			}// try
			catch(Exception ex)
			{
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}// try-catch
		}// MonitorStop

		/// <summary>
		/// OPC callbacks can arrive on another thread. BeginInvoke queues this same method on the
		/// UI thread and returns at once, so every ListView update runs on the thread that owns the
		/// controls.
		/// </summary>
		private void OnDataChange(object subscriptionHandle, object requestHandle, Opc.Da.ItemValueResult[] values) 
		{
			if(InvokeRequired == true)
			{
				// queue the call for execution on the correct thread.
                Opc.Da.DataChangedEventHandler callback = new Opc.Da.DataChangedEventHandler(OnDataChange);
                BeginInvoke(callback, new object[] { subscriptionHandle, requestHandle, values });
				return;
			}
			try
			{	// display the results.
				// Callbacks for a handle that is not in m_items_H are ignored.
				ArrayList items = (ArrayList)m_items_H[subscriptionHandle];
				if(items == null) return;

                foreach (ListViewItem item in items)
                {
                    if (item.ForeColor != Color.Gray)   // items discarded will set to Gray color
                        item.ForeColor = Color.Gray;
                }// foreach
				// An empty value array is a keep-alive, passed on to OnKeepAlive without touching
				// any row.
				if (values == null || values.Length == 0)
				{
					OnKeepAlive(subscriptionHandle);
					return;
				}// if
				
				if (UpdateEvent != null)
				{
					UpdateEvent(subscriptionHandle, values);
				}// if

				foreach (Opc.Da.ItemValueResult result in values)
				{
					if (result.ClientHandle == null) continue;
                    // Each result is matched to the row whose first column equals its ItemName.
                    // Only the first matching row is updated.
                    foreach (ListViewItem item in this.listViewMointor.Items)
                    {
                        if (item.SubItems[0].Text != result.ItemName)
                            continue;

						string strValue, strTimestamp, strQuality, strSubQuality, strLimit;
						GetStrQuality(result, out strValue, out strTimestamp, out strQuality, out strSubQuality, out strLimit);
                        item.SubItems[1].Text = strValue;
                        item.SubItems[2].Text = strTimestamp;
                        item.SubItems[3].Text = strQuality;
                        item.SubItems[4].Text = strSubQuality;
                        item.SubItems[5].Text = strLimit;
						break;
                    }// foreach
				}// foreach
			}// try
			catch(Exception ex)
			{
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
        }// OnDataChange

		/// <summary>
		/// Turns an OPC value result into five display strings. The main quality comes from the
		/// group of the quality bits. The sub-quality is the enum member name without its group
		/// prefix: goodLocalOverride gives Substring(4) "LocalOverride", uncertainEUExceeded gives
		/// Substring(9) "EUExceeded", badCommFailure gives Substring(3) "CommFailure". Plain good,
		/// uncertain and bad give "Not-specific".
		/// </summary>
		private void GetStrQuality(Opc.Da.ItemValueResult value, out string strValue, out string strTimesamp, out string strQuality, out string strSubQuality, out string strLimit)
		{
            Opc.Da.qualityBits qualityBitstmp = value.Quality.QualityBits;
            Opc.Da.limitBits limitBitstmp = value.Quality.LimitBits;// [Bit 0-1]
            
			// A null value is shown as "???".
			if(value.Value != null)
				strValue = value.Value.ToString();
			else
				strValue = "???";

			strTimesamp		= value.Timestamp.ToString();
			strQuality		= "Good";
			strSubQuality	= "Not-specific";

			if(qualityBitstmp == Opc.Da.qualityBits.good || qualityBitstmp == Opc.Da.qualityBits.goodLocalOverride)
            {
                strQuality = "Good";
				string str;
                if (qualityBitstmp != Opc.Da.qualityBits.good)
				{
					str = qualityBitstmp.ToString();
					str = str.Substring(4);
				}
				else
					str = "Not-specific";
				strSubQuality = str;
            }// if
			else
			if(qualityBitstmp == Opc.Da.qualityBits.uncertain || qualityBitstmp == Opc.Da.qualityBits.uncertainLastUsableValue || qualityBitstmp == Opc.Da.qualityBits.uncertainSensorNotAccurate || qualityBitstmp == Opc.Da.qualityBits.uncertainEUExceeded || qualityBitstmp == Opc.Da.qualityBits.uncertainSubNormal)
            {
                strQuality = "Uncertain";
				string str;
                if (qualityBitstmp != Opc.Da.qualityBits.uncertain)
				{
					str = qualityBitstmp.ToString();
					str = str.Substring(9);
				}// if
				else
					str = "Not-specific";
				strSubQuality = str;
            }// if
			else
            if (qualityBitstmp == Opc.Da.qualityBits.bad || qualityBitstmp == Opc.Da.qualityBits.badConfigurationError || qualityBitstmp == Opc.Da.qualityBits.badNotConnected || qualityBitstmp == Opc.Da.qualityBits.badDeviceFailure || qualityBitstmp == Opc.Da.qualityBits.badSensorFailure || qualityBitstmp == Opc.Da.qualityBits.badLastKnownValue || qualityBitstmp == Opc.Da.qualityBits.badCommFailure || qualityBitstmp == Opc.Da.qualityBits.badOutOfService || qualityBitstmp == Opc.Da.qualityBits.badWaitingForInitialData)
            {
                strQuality = "Bad";
				string str;
                if (qualityBitstmp != Opc.Da.qualityBits.bad)
				{
					str = qualityBitstmp.ToString();
					str = str.Substring(3);
				}// if
				else
					str = "Not-specific";
				strSubQuality = str;
            }// if
            else
            {
                // Quality bits outside the three listed groups are shown as "???".
                strQuality = "???";
                strSubQuality = "Not-specific";
            }// else
			// Limit bits map to Constant, High or Low. Anything else, including none, is shown as
			// "Not Limited".
			if(limitBitstmp == Opc.Da.limitBits.constant) strLimit = "Constant";
			else
			if(limitBitstmp == Opc.Da.limitBits.high) strLimit = "High";
			else
            if (limitBitstmp == Opc.Da.limitBits.low) strLimit = "Low";
			else strLimit = "Not Limited";
        }// GetStrQuality

        /// <summary>
        /// Builds one text line, the current time, a tab, then a fixed message, and raises
        /// UpdateEvent with it. Nothing happens when no handler is attached.
        /// </summary>
        private void OnKeepAlive(object subscription)
		{
			if (UpdateEvent != null)
			{
				string values = "";

				values += Opc.Convert.ToString(DateTime.Now);
				values += "\t";
				values += "Keep alive callback received.";

				UpdateEvent(subscription, values);
			}// if
		}

		/// <summary>
		/// Creates an active subscription at the update rate chosen in Options, no keep-alive and zero
		/// deadband, so every change is reported. Its client handle is a new GUID each time.
		/// </summary>
		private void DoCreate()
		{
			try
			{
				Opc.Da.SubscriptionState state = new Opc.Da.SubscriptionState();
				
				state.ClientHandle = null;
				state.ServerHandle = null;
				state.Name			= UtInfo.UtName;
				state.Active		= true;
                state.UpdateRate	= m_iMonitorUpdateRate;
                state.KeepAlive		= 0;
                state.Deadband		= (float)0.0;
				state.Locale		= "";
                // This overwrites the null set above. The GUID is the key MonitorStart stores in
                // m_items_H, which OnDataChange looks up by the handle it receives.
                state.ClientHandle = System.Guid.NewGuid().ToString();
				
				// If creation throws, the message is shown and m_subscription stays null, since
				// MonitorStop cleared it. The later AddItems call then fails inside DoAddItems's
				// own catch.
				m_subscription = (Opc.Da.Subscription)m_Server.CreateSubscription(state);
			}// try
			catch(Exception ex)
			{
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
		}// DoCreate

		/// <summary>
		/// Cancels the subscription on the server if there is one. The finally block disposes and
		/// clears it even when cancelling throws.
		/// </summary>
		private void UndoCreate()
		{
			try
			{
				if(m_subscription != null)
				{
					this.m_Server.CancelSubscription(m_subscription);
				}// if
			}// try
			catch(Exception ex)
			{
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
			finally
			{
				if(m_subscription != null)
				{
					m_subscription.Dispose();
				}// if
				m_subscription = null;
			}// finally
		}// UndoCreate

		/// <summary>
		/// Gives every item a new GUID client handle and adds the items to the subscription.
		/// m_Items keeps the returned items, which ReadMointorTag indexes by monitor row.
		/// </summary>
		private void DoAddItems()
		{
			try
			{
				Opc.Da.Item[] items			= GetItems();

				foreach(Opc.Da.Item item in items)
				{
					item.ClientHandle = System.Guid.NewGuid().ToString();
				}// foreach
					
				m_Items = m_subscription.AddItems(items);
			}// try
			catch(Exception ex)
			{
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
        }// DoAddItems

        /// <summary>
        /// Removes the added items from the subscription. The finally block clears m_Items whether
        /// or not removal succeeds, so ReadMointorTag becomes inactive.
        /// </summary>
        private void UndoAddItems()
        {
			try
			{
				if(m_Items != null)
				{
					m_subscription.RemoveItems(m_Items);
				}// if
			}// try
			catch(Exception ex)
			{
                string strMessage = ex.Message;
                string strMsgBoxTitle = "Error";
                MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}// try-catch
			finally
			{
				m_Items = null;
			}// finally
		}// UndoAddItems

		/// <summary>
		/// Builds one item per entry of m_strTreeTags, in the same order. Every optional setting is
		/// marked unspecified. m_strTreeTags must not be null, which MonitorStart ensures before
		/// calling DoAddItems.
		/// </summary>
		public Opc.Da.Item[] GetItems()
		{ 
            ArrayList items = new ArrayList();
			for(int i=0; i<m_strTreeTags.Length; i++)
			{
				Opc.Da.Item item;
				item = new Opc.Da.Item();
				item.ItemName		= m_strTreeTags[i];
                item.ReqType        = null;
                item.MaxAge         = 0;
                item.MaxAgeSpecified = false;
                item.Active         = false;
                item.ActiveSpecified = false;
                item.Deadband       = (float)0.0;
                item.DeadbandSpecified = false;
                item.SamplingRate   = 0;
                item.SamplingRateSpecified = false;
                item.EnableBuffering = false;
                item.EnableBufferingSpecified = false;
                items.Add(item);
			}// for
			return (Opc.Da.Item[])items.ToArray(typeof(Opc.Da.Item));
        }

        /// <summary>
        /// Only device and folder nodes yield tags, and only their direct data item children count.
        /// Any other kind leaves strTreeTags null, so MonitorStart connects to nothing.
        /// </summary>
        private void GetTreeNodeTags(out string[] strTreeTags)
		{
			ArrayList strTreeTags_AL = new ArrayList();
			strTreeTags = null;
			if(treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.folder && treeView.SelectedNode.ImageIndex != (int)TreeNodeImageIndex.device)
			{
				return;
			}// if

			for(int i=0; i<treeView.SelectedNode.Nodes.Count; i++)
			{
				if(treeView.SelectedNode.Nodes[i].ImageIndex == (int)TreeNodeImageIndex.dataitem)
				{
					strTreeTags_AL.Add(GetTreeNodeTagString(treeView.SelectedNode.Nodes[i].FullPath));
				}// if
			}// for
						
			strTreeTags		= (string[])strTreeTags_AL.ToArray(typeof(string));
		}

		/// <summary>
		/// Drops the first path segment and joins the rest with dots. For example, "Address
		/// Space\Dev1\F1\AI0" becomes "Dev1.F1.AI0". A path without a backslash gives IndexOf -1,
		/// so Substring(0) keeps the whole text.
		/// </summary>
		private string GetTreeNodeTagString(string strPath)
		{
			string[] strTmps;
			string strTreeTag	= strPath.Substring(strPath.IndexOf("\\")+1);
			strTmps				= strTreeTag.Split('\\');
			strTreeTag			= "";
			for(int i=0; i<strTmps.Length; i++)
			{
				strTreeTag		= strTreeTag + strTmps[i];
				if(i != (strTmps.Length-1))
					strTreeTag	= strTreeTag + ".";
			}// for
			return strTreeTag;
		}// GetTreeNodeTagString

		/// <summary>
		/// Reloads the tags for the selected node and creates one unchecked row per tag, with "NA"
		/// in its five value columns. Row i therefore matches m_strTreeTags[i].
		/// </summary>
		private void RefreshListViewMointor()
		{
			GetTreeNodeTags(out m_strTreeTags);
			listViewMointor.Items.Clear();
			if(m_strTreeTags != null)
			{
				for(int i=0; i<m_strTreeTags.Length; i++)
				{
					listViewMointor.Items.Add(m_strTreeTags[i]);
					listViewMointor.Items[i].SubItems.Add("NA");
					listViewMointor.Items[i].SubItems.Add("NA");
					listViewMointor.Items[i].SubItems.Add("NA");
					listViewMointor.Items[i].SubItems.Add("NA");
					listViewMointor.Items[i].SubItems.Add("NA");
					listViewMointor.Items[i].Checked	= false;
				}// for
			}// if
		}// RefreshListViewMointor

		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string strMessage, strMsgBoxTitle;
            // A one-element array lets FormOptions write the new rate back through the reference
            // it receives.
            int[] iMR	= new int[1];
			iMR[0]		= m_iMonitorUpdateRate;
            FormOptions formOptions = new FormOptions(ref iMR);
			if(formOptions.ShowDialog() == DialogResult.OK)
			{
				// The new rate is applied to the live subscription first and stored only if that
				// succeeds. With no subscription the call returns true, so the next DoCreate uses
				// the value.
				if(ModifyMonitorUpdateRate(iMR[0]) == true)
				{
					m_iMonitorUpdateRate = iMR[0];
				}
				else
				{
                    strMessage = "Failed to modify monitor update rate!";
                    strMsgBoxTitle = "Error";
                    MessageBox.Show(strMessage, strMsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }// else
			}// if
            formOptions = null;
        }// optionsToolStripMenuItem_Click

		private bool ModifyMonitorUpdateRate(int i_iMonitorUpdateRate)
		{
			try
			{
				if(m_subscription != null)
				{
					// Clones the current state and changes only the rate. StateMask.All sends the
					// whole cloned state back.
					Opc.Da.SubscriptionState state	= (Opc.Da.SubscriptionState)m_subscription.State.Clone();
					state.UpdateRate				= i_iMonitorUpdateRate;
					m_subscription.ModifyState((int)Opc.Da.StateMask.All, state);
				}// if
				return true;
			}// try
			catch(Exception)
			{
				return false;
			}// try-catch
		}// ModifyMonitorUpdateRate

		private void aboutApplicationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FormAboutApplication	formAboutApplication = new FormAboutApplication();
			formAboutApplication.ShowDialog();
			formAboutApplication = null;
		}

		private void listViewMointor_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Checking or unchecking a monitor row triggers a one-time read or a reset for that
			// row.
			ReadMointorTag(e.Item.Index);
		}

		/// <summary>
		/// Works only while connected. A checked row reads its item synchronously and shows the
		/// result. An unchecked row is reset to "NA". idxTarget is a monitor row index and is used
		/// directly as the index into m_Items.
		/// </summary>
		private void ReadMointorTag(int idxTarget)
		{
			ItemValueResult[] results	= null;
			if(m_Items != null && m_Server != null)
			{
				if(this.listViewMointor.Items[idxTarget].Checked == true)
				{
					Opc.Da.Item[] items			= new Opc.Da.Item[1];
					items[0]					= m_Items[idxTarget];
					// The stored item's client handle is replaced with its item name before the
					// read.
					items[0].ClientHandle		= items[0].ItemName;
					results						= this.m_Server.Read(items);
                    string strValue, strTimestamp, strQuality, strSubQuality, strLimit;
                    GetStrQuality(results[0], out strValue, out strTimestamp, out strQuality, out strSubQuality, out strLimit);
                    listViewMointor.Items[idxTarget].SubItems[1].Text = strValue;
                    listViewMointor.Items[idxTarget].SubItems[2].Text = strTimestamp;
                    listViewMointor.Items[idxTarget].SubItems[3].Text = strQuality;
                    listViewMointor.Items[idxTarget].SubItems[4].Text = strSubQuality;
                    listViewMointor.Items[idxTarget].SubItems[5].Text = strLimit;
				}// if
				else
				{
					this.listViewMointor.Items[idxTarget].SubItems[1].Text = "NA";
					this.listViewMointor.Items[idxTarget].SubItems[2].Text = "NA";
					this.listViewMointor.Items[idxTarget].SubItems[3].Text = "NA";
					this.listViewMointor.Items[idxTarget].SubItems[4].Text = "NA";
					this.listViewMointor.Items[idxTarget].SubItems[5].Text = "NA";
				}// else
			}// if
		}// ReadMointorTag

        private void adjustListviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UIclass.AdjustColumns(ref this.listView);
        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// The dialog is offered only while no valid key is present. The warning follows if
			// neither a key nor a demo is valid afterwards.
			if(this.m_bWithKey == false)
				ShowRegister();
			if(!m_bWithKey && !DemoControl.IsValidDemoTravel)
				MessageBox.Show("The registration key was not found! The advanced function will be disable!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
        }

        /// <summary>
        /// Shows the registration dialog. Its Apply Demo button is wired to EnableDemoVersion. On
        /// OK the new key is stored through the Registration property, the key flag is set, the
        /// Register menu is disabled and the title loses its demo prefix. The advanced functions
        /// are re-evaluated either way before the dialog is disposed.
        /// </summary>
        private void ShowRegister()
        {
            DlgRegister dlg = new DlgRegister(UtInfo.ServerProjName, UtInfo.rk_RegistrationPhrase);
            dlg.DemoFunction = this.DemoControl.IsValidDemoTravel;
			dlg.ApplyDemoClick +=new DlgRegister.ApplyDemoClick_EventHandler(EnableDemoVersion);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Registration = dlg.Registration;
                m_bWithKey = true;
                registerToolStripMenuItem.Enabled = false;
                // The prefix was added at the start of the title, so removing DEMO_STR.Length
                // characters from index 0 strips it exactly.
                if (this.Text.IndexOf(DEMO_STR) != -1)
                    this.Text = this.Text.Remove(0, DEMO_STR.Length);
            }
            SetAdvancedFunctionEnable(m_bWithKey || (DemoControl.IsValidDemoTravel && !DemoControl.IsFirstTimeTravel));
			dlg.Dispose();
			dlg = null;
        }

		/// <summary>
		/// The setter writes the registry first and updates the field only if that write succeeds.
		/// The getter returns the last value that was stored successfully.
		/// </summary>
		private string Registration
		{
			get
			{
				return m_szRegistration;
			}
			set
			{
				if(Crypto.SetRegistryKey(UtInfo.rk_ConfigDbKeyName, UtInfo.rk_Registration, value) == true)
					m_szRegistration = value;
			}// set
		}

		/// <summary>
		/// Handler for the dialog's Apply Demo button. On the first demo run it tries to enable the
		/// demo and, if that works, enables the advanced functions when the demo is valid.
		/// Otherwise it shows the demo information.
		/// </summary>
		private void EnableDemoVersion(bool actionStatus)
		{
            if (this.DemoControl.IsFirstTimeTravel)
            {
                if (!this.DemoControl.EnableDemoVersion())
                    return;
                SetAdvancedFunctionEnable(DemoControl.IsValidDemoTravel);
                actionStatus = true;
            }
            else
            {
                actionStatus = DemoControl.IsValidDemoTravel;
                this.DemoControl.ShowDemoInformation();
            }
		}

		/// <summary>
		/// Per-kind limit check, used by the New menu entries. A valid key always passes. Kinds
		/// without a limit return true.
		/// </summary>
		private bool CheckDemoFcn(ImgList_TreeView iType)
		{
			if(m_bWithKey == false)
			{
				if(iType == ImgList_TreeView.NewDevice && m_compMDB.dataSet.Devices.Count >= DEMO_NUM_DEVICE)
					return false;
				if(iType == ImgList_TreeView.NewFolder && m_compMDB.dataSet.Folders.Count >= DEMO_NUM_FOLDER)
					return false;
				if(iType == ImgList_TreeView.NewDataItem && (m_compMDB.dataSet.DataItems.Count + m_compMDB.dataSet.DataItemsRoot.Count) >= DEMO_NUM_DATAITEM)
					return false;
				return true;
			}// if
			else
				return true;
		}

		/// <summary>
		/// Passes with a key. Without one, reaching any of the three limits fails, even if the
		/// requested action would add none of that kind.
		/// </summary>
		private bool CheckDemoFcn()
		{
			if(m_bWithKey == false)
			{
				if( m_compMDB.dataSet.Devices.Count >= DEMO_NUM_DEVICE ||
					m_compMDB.dataSet.Folders.Count >= DEMO_NUM_FOLDER ||
					(m_compMDB.dataSet.DataItems.Count + m_compMDB.dataSet.DataItemsRoot.Count) >= DEMO_NUM_DATAITEM)
					return false;
				return true;
			}// if
			else
				return true;
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        private void setActiveDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Lets the user make the edited database active without closing the window.
            CheckActiveDatabase();
        }

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container, which holds the image lists and context
			// menus, then the base form.
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout: splitContainerMainMonitor puts the editor area above the monitor list. Inside
		/// it, splitContainerLR puts the tree on the left and splitContainerUD on the right, with
		/// listView on top and the editor host panel below. imgListTreeView supplies the tree and
		/// list images, whose indices treeViewAfterSelect dispatches on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.menuMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.adamWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setActiveDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.multiplyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusbar = new System.Windows.Forms.StatusStrip();
			this.StatusLabelInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelObjNum = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolbar = new System.Windows.Forms.ToolStrip();
			this.toolNewFile = new System.Windows.Forms.ToolStripButton();
			this.toolOpen = new System.Windows.Forms.ToolStripButton();
			this.toolSaveAs = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolWizard = new System.Windows.Forms.ToolStripButton();
			this.toolMonitor = new System.Windows.Forms.ToolStripButton();
			this.treeView = new System.Windows.Forms.TreeView();
			this.imgListTreeView = new System.Windows.Forms.ImageList(this.components);
			this.splitContainerLR = new System.Windows.Forms.SplitContainer();
			this.splitContainerUD = new System.Windows.Forms.SplitContainer();
			this.listView = new System.Windows.Forms.ListView();
			this.ctxtMenu_ListView = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.adjustListviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxtMenu_TreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nothingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.portToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.folderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.template1FolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.template2FolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.conversionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simulationSignalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simpleTemplateFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.parameterizedTemplateFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.limitAlarmDefinitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.digitalAlarmDefinitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.multiplyItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainerMainMonitor = new System.Windows.Forms.SplitContainer();
			this.listViewMointor = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.imgList_OPCtype = new System.Windows.Forms.ImageList(this.components);
			this.menuMain.SuspendLayout();
			this.statusbar.SuspendLayout();
			this.toolbar.SuspendLayout();
			this.splitContainerLR.Panel1.SuspendLayout();
			this.splitContainerLR.Panel2.SuspendLayout();
			this.splitContainerLR.SuspendLayout();
			this.splitContainerUD.Panel1.SuspendLayout();
			this.splitContainerUD.SuspendLayout();
			this.ctxtMenu_ListView.SuspendLayout();
			this.ctxtMenu_TreeView.SuspendLayout();
			this.splitContainerMainMonitor.Panel1.SuspendLayout();
			this.splitContainerMainMonitor.Panel2.SuspendLayout();
			this.splitContainerMainMonitor.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.toolsToolStripMenuItem,
				this.aboutToolStripMenuItem});
			this.menuMain.Location = new System.Drawing.Point(0, 0);
			this.menuMain.Name = "menuMain";
			this.menuMain.Size = new System.Drawing.Size(851, 24);
			this.menuMain.TabIndex = 0;
			this.menuMain.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newToolStripMenuItem1,
				this.openToolStripMenuItem,
				this.saveAsToolStripMenuItem,
				this.toolStripSeparator7,
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// newToolStripMenuItem1
			// 
			this.newToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem1.Image")));
			this.newToolStripMenuItem1.Name = "newToolStripMenuItem1";
			this.newToolStripMenuItem1.Size = new System.Drawing.Size(119, 22);
			this.newToolStripMenuItem1.Text = "&New";
			this.newToolStripMenuItem1.Click += new System.EventHandler(this.newToolStripMenuItem1_Click);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
			this.openToolStripMenuItem.Text = "&Open";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripMenuItem.Image")));
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
			this.saveAsToolStripMenuItem.Text = "&Save As";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(116, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.adamWizardToolStripMenuItem,
				this.setActiveDatabaseToolStripMenuItem,
				this.toolStripSeparator6,
				this.multiplyToolStripMenuItem,
				this.optionsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
			this.toolsToolStripMenuItem.Text = "&Tools";
			this.toolsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.toolsToolStripMenuItem_DropDownOpening);
			// 
			// adamWizardToolStripMenuItem
			// 
			this.adamWizardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("adamWizardToolStripMenuItem.Image")));
			this.adamWizardToolStripMenuItem.Name = "adamWizardToolStripMenuItem";
			this.adamWizardToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.adamWizardToolStripMenuItem.Text = "Adam &Wizard";
			this.adamWizardToolStripMenuItem.Click += new System.EventHandler(this.adamWizardToolStripMenuItem_Click);
			// 
			// setActiveDatabaseToolStripMenuItem
			// 
			this.setActiveDatabaseToolStripMenuItem.Name = "setActiveDatabaseToolStripMenuItem";
			this.setActiveDatabaseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.setActiveDatabaseToolStripMenuItem.Text = "&Set Active Database";
			this.setActiveDatabaseToolStripMenuItem.Click += new System.EventHandler(this.setActiveDatabaseToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(185, 6);
			// 
			// multiplyToolStripMenuItem
			// 
			this.multiplyToolStripMenuItem.Name = "multiplyToolStripMenuItem";
			this.multiplyToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.multiplyToolStripMenuItem.Text = "&Multiply";
			this.multiplyToolStripMenuItem.Click += new System.EventHandler(this.multiplyToolStripMenuItem_Click);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.optionsToolStripMenuItem.Text = "&Options";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.registerToolStripMenuItem,
				this.toolStripSeparator5,
				this.aboutApplicationToolStripMenuItem});
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
			this.aboutToolStripMenuItem.Text = "&About";
			// 
			// registerToolStripMenuItem
			// 
			this.registerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("registerToolStripMenuItem.Image")));
			this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
			this.registerToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.registerToolStripMenuItem.Text = "&Register OPC Configurator";
			this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(222, 6);
			// 
			// aboutApplicationToolStripMenuItem
			// 
			this.aboutApplicationToolStripMenuItem.Name = "aboutApplicationToolStripMenuItem";
			this.aboutApplicationToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.aboutApplicationToolStripMenuItem.Text = "&About Application";
			this.aboutApplicationToolStripMenuItem.Click += new System.EventHandler(this.aboutApplicationToolStripMenuItem_Click);
			// 
			// statusbar
			// 
			this.statusbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.StatusLabelInfo,
				this.StatusLabelObjNum});
			this.statusbar.Location = new System.Drawing.Point(0, 679);
			this.statusbar.Name = "statusbar";
			this.statusbar.Size = new System.Drawing.Size(851, 22);
			this.statusbar.TabIndex = 1;
			// 
			// StatusLabelInfo
			// 
			this.StatusLabelInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.StatusLabelInfo.Name = "StatusLabelInfo";
			this.StatusLabelInfo.Size = new System.Drawing.Size(736, 17);
			this.StatusLabelInfo.Spring = true;
			this.StatusLabelInfo.Text = "Ready";
			this.StatusLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.StatusLabelInfo.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
			// 
			// StatusLabelObjNum
			// 
			this.StatusLabelObjNum.AutoSize = false;
			this.StatusLabelObjNum.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.StatusLabelObjNum.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.StatusLabelObjNum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.StatusLabelObjNum.Name = "StatusLabelObjNum";
			this.StatusLabelObjNum.Size = new System.Drawing.Size(100, 17);
			this.StatusLabelObjNum.Text = "Object(s)";
			this.StatusLabelObjNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolbar
			// 
			this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolNewFile,
				this.toolOpen,
				this.toolSaveAs,
				this.toolStripSeparator3,
				this.toolWizard,
				this.toolMonitor});
			this.toolbar.Location = new System.Drawing.Point(0, 24);
			this.toolbar.Name = "toolbar";
			this.toolbar.Size = new System.Drawing.Size(851, 25);
			this.toolbar.TabIndex = 2;
			this.toolbar.Text = "toolStrip1";
			// 
			// toolNewFile
			// 
			this.toolNewFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolNewFile.Image = ((System.Drawing.Image)(resources.GetObject("toolNewFile.Image")));
			this.toolNewFile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolNewFile.Name = "toolNewFile";
			this.toolNewFile.Size = new System.Drawing.Size(23, 22);
			this.toolNewFile.Text = "New file";
			this.toolNewFile.ToolTipText = "Create a new MS Access database";
			this.toolNewFile.Click += new System.EventHandler(this.toolNewFile_Click);
			// 
			// toolOpen
			// 
			this.toolOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolOpen.Image")));
			this.toolOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolOpen.Name = "toolOpen";
			this.toolOpen.Size = new System.Drawing.Size(23, 22);
			this.toolOpen.Text = "Open File";
			this.toolOpen.ToolTipText = "Open an existing database";
			this.toolOpen.Click += new System.EventHandler(this.toolOpen_Click);
			// 
			// toolSaveAs
			// 
			this.toolSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("toolSaveAs.Image")));
			this.toolSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolSaveAs.Name = "toolSaveAs";
			this.toolSaveAs.Size = new System.Drawing.Size(23, 22);
			this.toolSaveAs.Text = "Save As";
			this.toolSaveAs.ToolTipText = "Save current database under different name";
			this.toolSaveAs.Click += new System.EventHandler(this.toolSaveAs_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolWizard
			// 
			this.toolWizard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolWizard.Image = ((System.Drawing.Image)(resources.GetObject("toolWizard.Image")));
			this.toolWizard.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolWizard.Name = "toolWizard";
			this.toolWizard.Size = new System.Drawing.Size(23, 22);
			this.toolWizard.Text = "Wizard";
			this.toolWizard.ToolTipText = "Adam Wizard";
			this.toolWizard.Click += new System.EventHandler(this.toolWizard_Click);
			// 
			// toolMonitor
			// 
			this.toolMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolMonitor.Image = ((System.Drawing.Image)(resources.GetObject("toolMonitor.Image")));
			this.toolMonitor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolMonitor.Name = "toolMonitor";
			this.toolMonitor.Size = new System.Drawing.Size(23, 22);
			this.toolMonitor.Text = "Display monitor view";
			this.toolMonitor.Click += new System.EventHandler(this.toolMonitor_Click);
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.HotTracking = true;
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.imgListTreeView;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.SelectedImageIndex = 0;
			this.treeView.Size = new System.Drawing.Size(218, 465);
			this.treeView.TabIndex = 3;
			this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.treeView_PreviewKeyDown);
			// 
			// imgListTreeView
			// 
			this.imgListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListTreeView.ImageStream")));
			this.imgListTreeView.TransparentColor = System.Drawing.Color.Transparent;
			this.imgListTreeView.Images.SetKeyName(0, "");
			this.imgListTreeView.Images.SetKeyName(1, "");
			this.imgListTreeView.Images.SetKeyName(2, "");
			this.imgListTreeView.Images.SetKeyName(3, "Device.ico");
			this.imgListTreeView.Images.SetKeyName(4, "");
			this.imgListTreeView.Images.SetKeyName(5, "");
			this.imgListTreeView.Images.SetKeyName(6, "");
			this.imgListTreeView.Images.SetKeyName(7, "");
			this.imgListTreeView.Images.SetKeyName(8, "");
			this.imgListTreeView.Images.SetKeyName(9, "");
			this.imgListTreeView.Images.SetKeyName(10, "");
			this.imgListTreeView.Images.SetKeyName(11, "");
			this.imgListTreeView.Images.SetKeyName(12, "");
			this.imgListTreeView.Images.SetKeyName(13, "");
			this.imgListTreeView.Images.SetKeyName(14, "");
			this.imgListTreeView.Images.SetKeyName(15, "");
			this.imgListTreeView.Images.SetKeyName(16, "");
			this.imgListTreeView.Images.SetKeyName(17, "");
			this.imgListTreeView.Images.SetKeyName(18, "");
			this.imgListTreeView.Images.SetKeyName(19, "");
			this.imgListTreeView.Images.SetKeyName(20, "");
			this.imgListTreeView.Images.SetKeyName(21, "");
			this.imgListTreeView.Images.SetKeyName(22, "NewDevice2.ico");
			this.imgListTreeView.Images.SetKeyName(23, "");
			this.imgListTreeView.Images.SetKeyName(24, "");
			this.imgListTreeView.Images.SetKeyName(25, "");
			this.imgListTreeView.Images.SetKeyName(26, "");
			this.imgListTreeView.Images.SetKeyName(27, "");
			this.imgListTreeView.Images.SetKeyName(28, "");
			this.imgListTreeView.Images.SetKeyName(29, "");
			this.imgListTreeView.Images.SetKeyName(30, "");
			this.imgListTreeView.Images.SetKeyName(31, "DeviceParametersRoot.ico");
			this.imgListTreeView.Images.SetKeyName(32, "DeviceParameters.ico");
			this.imgListTreeView.Images.SetKeyName(33, "NewDeviceParameters.ico");
			this.imgListTreeView.Images.SetKeyName(34, "AlarmRoot_16.ico");
			this.imgListTreeView.Images.SetKeyName(35, "AlarmLimit.ico");
			this.imgListTreeView.Images.SetKeyName(36, "AlarmDigital.ico");
			this.imgListTreeView.Images.SetKeyName(37, "NewAlarmLimit.ico");
			this.imgListTreeView.Images.SetKeyName(38, "NewAlarmDigital.ico");
			// 
			// splitContainerLR
			// 
			this.splitContainerLR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainerLR.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerLR.Location = new System.Drawing.Point(0, 0);
			this.splitContainerLR.Name = "splitContainerLR";
			this.splitContainerLR.Panel1.Controls.Add(this.treeView);
			this.splitContainerLR.Panel2.Controls.Add(this.splitContainerUD);
			this.splitContainerLR.Size = new System.Drawing.Size(851, 467);
			this.splitContainerLR.SplitterDistance = 220;
			this.splitContainerLR.TabIndex = 4;
			this.splitContainerLR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitContainerLR_MouseUp);
			// 
			// splitContainerUD
			// 
			this.splitContainerUD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainerUD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerUD.Location = new System.Drawing.Point(0, 0);
			this.splitContainerUD.Name = "splitContainerUD";
			this.splitContainerUD.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerUD.Panel1.Controls.Add(this.listView);
			this.splitContainerUD.Size = new System.Drawing.Size(627, 467);
			this.splitContainerUD.SplitterDistance = 88;
			this.splitContainerUD.TabIndex = 0;
			this.splitContainerUD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitContainerUD_MouseUp);
			// 
			// listView
			// 
			this.listView.ContextMenuStrip = this.ctxtMenu_ListView;
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.HideSelection = false;
			this.listView.LargeImageList = this.imgListTreeView;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(625, 86);
			this.listView.SmallImageList = this.imgListTreeView;
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
			this.listView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView_PreviewKeyDown);
			// 
			// ctxtMenu_ListView
			// 
			this.ctxtMenu_ListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.selectAllToolStripMenuItem,
				this.deleteToolStripMenuItem1,
				this.toolStripSeparator4,
				this.adjustListviewToolStripMenuItem});
			this.ctxtMenu_ListView.Name = "ctxtMenu_ListView";
			this.ctxtMenu_ListView.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.ctxtMenu_ListView.Size = new System.Drawing.Size(158, 76);
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.selectAllToolStripMenuItem.Text = "Select All";
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem1
			// 
			this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
			this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
			this.deleteToolStripMenuItem1.Text = "Delete";
			this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(154, 6);
			// 
			// adjustListviewToolStripMenuItem
			// 
			this.adjustListviewToolStripMenuItem.Name = "adjustListviewToolStripMenuItem";
			this.adjustListviewToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.adjustListviewToolStripMenuItem.Text = "Adjust Listview";
			this.adjustListviewToolStripMenuItem.Click += new System.EventHandler(this.adjustListviewToolStripMenuItem_Click);
			// 
			// ctxtMenu_TreeView
			// 
			this.ctxtMenu_TreeView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ctxtMenu_TreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newToolStripMenuItem,
				this.toolStripSeparator1,
				this.multiplyItemsToolStripMenuItem,
				this.toolStripSeparator2,
				this.deleteToolStripMenuItem});
			this.ctxtMenu_TreeView.Name = "ctxtMenu_TreeView";
			this.ctxtMenu_TreeView.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.ctxtMenu_TreeView.Size = new System.Drawing.Size(123, 82);
			this.ctxtMenu_TreeView.Opening += new System.ComponentModel.CancelEventHandler(this.ctxtMenu_TreeView_Opening);
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.nothingToolStripMenuItem,
				this.portToolStripMenuItem,
				this.deviceToolStripMenuItem,
				this.folderToolStripMenuItem,
				this.template1FolderToolStripMenuItem,
				this.template2FolderToolStripMenuItem,
				this.dataItemToolStripMenuItem,
				this.conversionToolStripMenuItem,
				this.simulationSignalToolStripMenuItem,
				this.simpleTemplateFolderToolStripMenuItem,
				this.parameterizedTemplateFolderToolStripMenuItem,
				this.deviceParametersToolStripMenuItem,
				this.limitAlarmDefinitionToolStripMenuItem,
				this.digitalAlarmDefinitionToolStripMenuItem});
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
			this.newToolStripMenuItem.Text = "New";
			// 
			// nothingToolStripMenuItem
			// 
			this.nothingToolStripMenuItem.Name = "nothingToolStripMenuItem";
			this.nothingToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.nothingToolStripMenuItem.Text = "(nothing)";
			// 
			// portToolStripMenuItem
			// 
			this.portToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("portToolStripMenuItem.Image")));
			this.portToolStripMenuItem.Name = "portToolStripMenuItem";
			this.portToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.portToolStripMenuItem.Text = "Port";
			this.portToolStripMenuItem.Click += new System.EventHandler(this.portToolStripMenuItem_Click);
			// 
			// deviceToolStripMenuItem
			// 
			this.deviceToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deviceToolStripMenuItem.Image")));
			this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
			this.deviceToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.deviceToolStripMenuItem.Text = "Device";
			this.deviceToolStripMenuItem.Click += new System.EventHandler(this.deviceToolStripMenuItem_Click);
			// 
			// folderToolStripMenuItem
			// 
			this.folderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("folderToolStripMenuItem.Image")));
			this.folderToolStripMenuItem.Name = "folderToolStripMenuItem";
			this.folderToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.folderToolStripMenuItem.Text = "Folder";
			this.folderToolStripMenuItem.Click += new System.EventHandler(this.folderToolStripMenuItem_Click);
			// 
			// template1FolderToolStripMenuItem
			// 
			this.template1FolderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("template1FolderToolStripMenuItem.Image")));
			this.template1FolderToolStripMenuItem.Name = "template1FolderToolStripMenuItem";
			this.template1FolderToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.template1FolderToolStripMenuItem.Text = "Folder";
			this.template1FolderToolStripMenuItem.Click += new System.EventHandler(this.template1FolderToolStripMenuItem_Click);
			// 
			// template2FolderToolStripMenuItem
			// 
			this.template2FolderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("template2FolderToolStripMenuItem.Image")));
			this.template2FolderToolStripMenuItem.Name = "template2FolderToolStripMenuItem";
			this.template2FolderToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.template2FolderToolStripMenuItem.Text = "Folder";
			this.template2FolderToolStripMenuItem.Click += new System.EventHandler(this.template2FolderToolStripMenuItem_Click);
			// 
			// dataItemToolStripMenuItem
			// 
			this.dataItemToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dataItemToolStripMenuItem.Image")));
			this.dataItemToolStripMenuItem.Name = "dataItemToolStripMenuItem";
			this.dataItemToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.dataItemToolStripMenuItem.Text = "Data Item";
			this.dataItemToolStripMenuItem.Click += new System.EventHandler(this.dataItemToolStripMenuItem_Click);
			// 
			// conversionToolStripMenuItem
			// 
			this.conversionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("conversionToolStripMenuItem.Image")));
			this.conversionToolStripMenuItem.Name = "conversionToolStripMenuItem";
			this.conversionToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.conversionToolStripMenuItem.Text = "Conversion";
			this.conversionToolStripMenuItem.Click += new System.EventHandler(this.conversionToolStripMenuItem_Click);
			// 
			// simulationSignalToolStripMenuItem
			// 
			this.simulationSignalToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("simulationSignalToolStripMenuItem.Image")));
			this.simulationSignalToolStripMenuItem.Name = "simulationSignalToolStripMenuItem";
			this.simulationSignalToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.simulationSignalToolStripMenuItem.Text = "Simulation Signal";
			this.simulationSignalToolStripMenuItem.Click += new System.EventHandler(this.simulationSignalToolStripMenuItem_Click);
			// 
			// simpleTemplateFolderToolStripMenuItem
			// 
			this.simpleTemplateFolderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("simpleTemplateFolderToolStripMenuItem.Image")));
			this.simpleTemplateFolderToolStripMenuItem.Name = "simpleTemplateFolderToolStripMenuItem";
			this.simpleTemplateFolderToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.simpleTemplateFolderToolStripMenuItem.Text = "Simple Template Folder";
			this.simpleTemplateFolderToolStripMenuItem.Click += new System.EventHandler(this.simpleTemplateFolderToolStripMenuItem_Click);
			// 
			// parameterizedTemplateFolderToolStripMenuItem
			// 
			this.parameterizedTemplateFolderToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("parameterizedTemplateFolderToolStripMenuItem.Image")));
			this.parameterizedTemplateFolderToolStripMenuItem.Name = "parameterizedTemplateFolderToolStripMenuItem";
			this.parameterizedTemplateFolderToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.parameterizedTemplateFolderToolStripMenuItem.Text = "Parameterized Template Folder";
			this.parameterizedTemplateFolderToolStripMenuItem.Click += new System.EventHandler(this.parameterizedTemplateFolderToolStripMenuItem_Click);
			// 
			// deviceParametersToolStripMenuItem
			// 
			this.deviceParametersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deviceParametersToolStripMenuItem.Image")));
			this.deviceParametersToolStripMenuItem.Name = "deviceParametersToolStripMenuItem";
			this.deviceParametersToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.deviceParametersToolStripMenuItem.Text = "Device Parameters";
			this.deviceParametersToolStripMenuItem.Click += new System.EventHandler(this.deviceParametersToolStripMenuItem_Click);
			// 
			// limitAlarmDefinitionToolStripMenuItem
			// 
			this.limitAlarmDefinitionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("limitAlarmDefinitionToolStripMenuItem.Image")));
			this.limitAlarmDefinitionToolStripMenuItem.Name = "limitAlarmDefinitionToolStripMenuItem";
			this.limitAlarmDefinitionToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.limitAlarmDefinitionToolStripMenuItem.Text = "Limit Alarm Definition";
			this.limitAlarmDefinitionToolStripMenuItem.Click += new System.EventHandler(this.limitAlarmDefinitionToolStripMenuItem_Click);
			// 
			// digitalAlarmDefinitionToolStripMenuItem
			// 
			this.digitalAlarmDefinitionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("digitalAlarmDefinitionToolStripMenuItem.Image")));
			this.digitalAlarmDefinitionToolStripMenuItem.Name = "digitalAlarmDefinitionToolStripMenuItem";
			this.digitalAlarmDefinitionToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
			this.digitalAlarmDefinitionToolStripMenuItem.Text = "Digital Alarm Definition";
			this.digitalAlarmDefinitionToolStripMenuItem.Click += new System.EventHandler(this.digitalAlarmDefinitionToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(119, 6);
			// 
			// multiplyItemsToolStripMenuItem
			// 
			this.multiplyItemsToolStripMenuItem.Name = "multiplyItemsToolStripMenuItem";
			this.multiplyItemsToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
			this.multiplyItemsToolStripMenuItem.Text = "Multiply";
			this.multiplyItemsToolStripMenuItem.Click += new System.EventHandler(this.multiplyItemsToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(119, 6);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// splitContainerMainMonitor
			// 
			this.splitContainerMainMonitor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainerMainMonitor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMainMonitor.Location = new System.Drawing.Point(0, 49);
			this.splitContainerMainMonitor.Name = "splitContainerMainMonitor";
			this.splitContainerMainMonitor.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerMainMonitor.Panel1.Controls.Add(this.splitContainerLR);
			this.splitContainerMainMonitor.Panel2.Controls.Add(this.listViewMointor);
			this.splitContainerMainMonitor.Size = new System.Drawing.Size(851, 630);
			this.splitContainerMainMonitor.SplitterDistance = 467;
			this.splitContainerMainMonitor.TabIndex = 5;
			// 
			// listViewMointor
			// 
			this.listViewMointor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6});
			this.listViewMointor.CheckBoxes = true;
			this.listViewMointor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewMointor.GridLines = true;
			this.listViewMointor.Location = new System.Drawing.Point(0, 0);
			this.listViewMointor.Name = "listViewMointor";
			this.listViewMointor.Size = new System.Drawing.Size(849, 157);
			this.listViewMointor.TabIndex = 0;
			this.listViewMointor.UseCompatibleStateImageBehavior = false;
			this.listViewMointor.View = System.Windows.Forms.View.Details;
			this.listViewMointor.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewMointor_ItemChecked);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Item ID";
			this.columnHeader1.Width = 225;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Value";
			this.columnHeader2.Width = 100;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Timestamp";
			this.columnHeader3.Width = 148;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Quality";
			this.columnHeader4.Width = 85;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Subquality";
			this.columnHeader5.Width = 98;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Limit";
			this.columnHeader6.Width = 90;
			// 
			// imgList_OPCtype
			// 
			this.imgList_OPCtype.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList_OPCtype.ImageStream")));
			this.imgList_OPCtype.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList_OPCtype.Images.SetKeyName(0, "OPC16.ico");
			this.imgList_OPCtype.Images.SetKeyName(1, "OPCTCP16.ico");
			this.imgList_OPCtype.Images.SetKeyName(2, "OPCADAM16.ico");
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(851, 701);
			this.Controls.Add(this.splitContainerMainMonitor);
			this.Controls.Add(this.toolbar);
			this.Controls.Add(this.statusbar);
			this.Controls.Add(this.menuMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuMain;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Northwind AdamOPC";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			this.statusbar.ResumeLayout(false);
			this.statusbar.PerformLayout();
			this.toolbar.ResumeLayout(false);
			this.toolbar.PerformLayout();
			this.splitContainerLR.Panel1.ResumeLayout(false);
			this.splitContainerLR.Panel2.ResumeLayout(false);
			this.splitContainerLR.ResumeLayout(false);
			this.splitContainerUD.Panel1.ResumeLayout(false);
			this.splitContainerUD.ResumeLayout(false);
			this.ctxtMenu_ListView.ResumeLayout(false);
			this.ctxtMenu_TreeView.ResumeLayout(false);
			this.splitContainerMainMonitor.Panel1.ResumeLayout(false);
			this.splitContainerMainMonitor.Panel2.ResumeLayout(false);
			this.splitContainerMainMonitor.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }// class
}// AdamOPC
