/*
 * Shows a read-only summary of a configured ADAM-5000 or APAX-5000 device as the final wizard
 * page. It lists every channel of each installed slot module in a details list, giving the area,
 * data type, address and conversion of each. It also writes the device settings into a text box.
 * The constructor stores the shared wizard data and tree view and sets the slot count. The Load
 * handler then calls RefreshConfiguration, which walks the slots and builds both views from the
 * per-slot arrays in the wizard data.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Advantech.Adam;
using System.Resources;
using System.Reflection;

namespace AdamOPC.FormWizard
{
	/// <summary>
	/// Summary description for Form5kSlotsFinish.
	/// </summary>
	public class Form5kSlotsFinish : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared wizard state. It supplies the device type, per-slot module types, names, 0X and
		/// 4X base addresses and conversion indexes, plus the device settings printed on this page.
		/// </summary>
		WizardData		m_WD;
		/// <summary>
		/// Not created by InitializeComponent: the constructor sets it to the caller's tree.
		/// Conversion names are read from that tree's Conversions folder, so it must be populated
		/// before the form loads.
		/// </summary>
		private System.Windows.Forms.TreeView treeView;
		/// <summary>
		/// Number of slots scanned. Every per-slot array in m_WD is indexed from 0 to this value
		/// minus one, so each must hold at least this many entries.
		/// </summary>
		int				m_iSlotNum;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ListView listViewInfo;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.GroupBox gbxInfo;
		private System.Windows.Forms.GroupBox gbxDeviceSetting;
		private System.Windows.Forms.PictureBox pic4k;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.RichTextBox txtDvzInfo;
		private System.Windows.Forms.PictureBox pic5kX;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// The ref parameters are only read and stored, so the caller's variables are never
		/// reassigned here. InitializeComponent runs first so the controls exist before any data is
		/// used.
		/// </summary>
		public Form5kSlotsFinish( ref WizardData i_WizardData, 
								  ref TreeView i_treeView )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_WD			= i_WizardData ;
			treeView		= i_treeView;

			// The APAX test comes first, so for APAX devices the ADAM sub-type is never consulted.
			// For example, an ADAM-5000L gives 4 slots, any other ADAM gives 8, and APAX gives 32.
			if( m_WD.AdamDeviceType == AdamType.Apax5000 )
			{
				m_iSlotNum		= 32 ;
			}
			else if( m_WD.Adam5000ModuleType == Adam5000Type.Adam5000L )
			{
				m_iSlotNum		= 4;
			}
			else
			{
				m_iSlotNum		= 8 ;
			}
		}

		/// <summary>
		/// The list and text box are filled once, when the form first loads. RefreshConfiguration
		/// has no other caller in this class.
		/// </summary>
		private void Form5kSlotsFinish_Load(object sender, System.EventArgs e)
		{
			RefreshConfiguration();
		}

		/// <summary>
		/// Builds one list row per channel. The row text is the slot name, and the sub-items follow
		/// the column order set in InitializeComponent: channel label, location area, type,
		/// address, conversion. iItem counts rows added so far, so Items[iItem] is always the row
		/// just added.
		/// </summary>
		private void RefreshConfiguration()
		{
			int						i, tmp;
			int						iItem				= 0;

			// Clearing is needed because iItem restarts at 0. Leftover rows would make
			// Items[iItem] point at an older row and misplace every sub-item.
			listViewInfo.Items.Clear() ;
			
			// For APAX-5000
			if( m_WD.AdamDeviceType == AdamType.Apax5000 )
			{
				// pic4k and pic5kX sit at the same spot, and pic4k was added to the panel first,
				// so it is in front. Hiding it here shows pic5kX for APAX devices, and the ADAM
				// branch shows it again.
				pic4k.Visible	= false;
				tmp				= 0;
				for(tmp = 0 ; tmp < m_iSlotNum ; tmp++)
				{
					Apax5000Type	type = m_WD.Apax5000ModuleTypes[tmp] ;

					switch( type )
					{
					// APAX digital modules list inputs first, and the outputs continue the 0X
					// addresses after them. For example, with base 16 and 8 inputs, DI_0 to DI_7
					// take 16 to 23 and DO_0 starts at 24.
					case Apax5000Type.Apax5040:
					case Apax5000Type.Apax5045:
					case Apax5000Type.Apax5046:
					case Apax5000Type.Apax5060:
						{
							int		mod;
							int		Total_DI	= WizardData.DigitalInput_GetChannelTotal( type );
							int		Total_DO	= WizardData.DigitalOutput_GetChannelTotal( type );

							for(mod = 0 ; mod < Total_DI ; mod++)
							{
								int		addr0X	= m_WD.m_Slot_Addrs0X[tmp] + mod ;
								
								listViewInfo.Items.Add( m_WD.m_Slot_Names[tmp] ) ;
								listViewInfo.Items[iItem].SubItems.Add( "DI_"+mod ) ;
								listViewInfo.Items[iItem].SubItems.Add( "0X" ) ;
								listViewInfo.Items[iItem].SubItems.Add( "BOOL" ) ;
								listViewInfo.Items[iItem].SubItems.Add( addr0X.ToString() ) ;
								// Digital channels carry no conversion, so this fixed placeholder
								// fills the Conversion column.
								listViewInfo.Items[iItem].SubItems.Add( "******" ) ;
								
								iItem++ ;
							}

							for(mod = 0 ; mod < Total_DO ; mod++)
							{
								int		addr0X	= m_WD.m_Slot_Addrs0X[tmp] + Total_DI + mod ;

								listViewInfo.Items.Add( m_WD.m_Slot_Names[tmp] ) ;
								listViewInfo.Items[iItem].SubItems.Add( "DO_"+mod ) ;
								listViewInfo.Items[iItem].SubItems.Add( "0X" ) ;
								listViewInfo.Items[iItem].SubItems.Add( "BOOL" ) ;
								listViewInfo.Items[iItem].SubItems.Add( addr0X.ToString() ) ;
								listViewInfo.Items[iItem].SubItems.Add( "******" ) ;
								
								iItem++ ;
							}
						}
						break;
					case Apax5000Type.Apax5013:
					case Apax5000Type.Apax5017:
					case Apax5000Type.Apax5017H:
					case Apax5000Type.Apax5018:
					case Apax5000Type.Apax5028:
					case Apax5000Type.Apax5080:
						{
							int		mod;
							int		Total_AI	= WizardData.AnalogInput_GetChannelTotal( type );
							int		Total_AO	= WizardData.AnalogOutput_GetChannelTotal( type );

							// The 5028 lists only its analog outputs. The other analog types in
							// this case list only inputs, or counters for the 5080.
							if( type == Apax5000Type.Apax5028 )
							{	
								for(mod = 0 ; mod < Total_AO ; mod++)
								{
									int		addr4X	= m_WD.m_Slot_Addrs4X[tmp] + mod ;

									listViewInfo.Items.Add( m_WD.m_Slot_Names[tmp] ) ;
									listViewInfo.Items[iItem].SubItems.Add( "AO_"+mod ) ;
									listViewInfo.Items[iItem].SubItems.Add( "4X" ) ;
									listViewInfo.Items[iItem].SubItems.Add( "UINT" ) ;
									listViewInfo.Items[iItem].SubItems.Add( addr4X.ToString() ) ;
									// The stored index is one-based, and zero means no conversion.
									// A value of 3 shows the text of the third child, index 2, of
									// the Conversions folder.
									if( m_WD.m_Slot_IdxConv[tmp][mod] == 0 )
										listViewInfo.Items[iItem].SubItems.Add( "<Not Assigned>" ) ;
									else
										listViewInfo.Items[iItem].SubItems.Add( treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[tmp][mod]-1].Text ) ;
									iItem++ ;
								}
							}
							else if( type == Apax5000Type.Apax5080 )
							{
								// Counters replace the analog input count, and each one occupies
								// two 4X registers. For example, with base 40, Cnt_0 is at 40,
								// Cnt_1 at 42 and Cnt_2 at 44.
								Total_AI = WizardData.Counter_GetChannelTotal(type);
								for (mod = 0; mod < Total_AI; mod++)
								{
									int addr4X = m_WD.m_Slot_Addrs4X[tmp] + mod * 2;

									listViewInfo.Items.Add(m_WD.m_Slot_Names[tmp]);
									listViewInfo.Items[iItem].SubItems.Add("Cnt_" + mod);
									listViewInfo.Items[iItem].SubItems.Add("4X");
									listViewInfo.Items[iItem].SubItems.Add("UDINT");
									listViewInfo.Items[iItem].SubItems.Add(addr4X.ToString());
									if (m_WD.m_Slot_IdxConv[tmp][mod] == 0)
										listViewInfo.Items[iItem].SubItems.Add("<Not Assigned>");
									else
										listViewInfo.Items[iItem].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[tmp][mod] - 1].Text);
									iItem++;
								}
							}
							else
							{
								for(mod = 0 ; mod < Total_AI ; mod++)
								{
									int		addr4X	= m_WD.m_Slot_Addrs4X[tmp] + mod ;

									listViewInfo.Items.Add( m_WD.m_Slot_Names[tmp] ) ;
									listViewInfo.Items[iItem].SubItems.Add( "AI_"+mod ) ;
									listViewInfo.Items[iItem].SubItems.Add( "4X" ) ;
									listViewInfo.Items[iItem].SubItems.Add( "UINT" ) ;
									listViewInfo.Items[iItem].SubItems.Add( addr4X.ToString() ) ;
									if( m_WD.m_Slot_IdxConv[tmp][mod] == 0 )
										listViewInfo.Items[iItem].SubItems.Add( "<Not Assigned>" ) ;
									else
										listViewInfo.Items[iItem].SubItems.Add( treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[tmp][mod]-1].Text ) ;
									iItem++ ;
								}
							}
						}
						break;
					// Any other type, including an empty slot, adds no rows. Later slots still use
					// their own base addresses, so skipping leaves no gaps in the list numbering.
					default:
						break;
					}
				}

				// 建立 Device settings 表格內容
				ArrayList arrList1	= new ArrayList() ;
				// Each entry becomes one line of the read-only text box. Header lines are
				// unindented and their values are indented with spaces.
				arrList1.Add("Device Type:" );
				arrList1.Add("   APAX-5000" );

				arrList1.Add("Device setting:" );
				arrList1.Add("   Name    -- "+m_WD.m_strDvzName ) ;
				arrList1.Add("   Unit identifier -- "+m_WD.m_iAddr.ToString() ) ;
				arrList1.Add("   IP address -- "+m_WD.m_strIP.ToString() ) ;
				arrList1.Add("   TCP port -- "+m_WD.m_iTCPPort.ToString() ) ;
				arrList1.Add("Device timeout:" );
				arrList1.Add("   Read :"+m_WD.m_iTimeout_Read.ToString() ) ;
				arrList1.Add("   Write :"+m_WD.m_iTimeout_Write.ToString() ) ;
				arrList1.Add("   Timeouts to Suspend :"+m_WD.m_iTimeout_Suspend.ToString() ) ;
				arrList1.Add("   Suspend period :"+m_WD.m_iTimeout_Period.ToString() ) ;
				
				arrList1.Add("IO Modules:" );
				for(tmp = 0 ; tmp < m_iSlotNum ; tmp++)
				{
					// Only occupied slots appear, labelled by zero-based slot index and type, for
					// example "S3_Apax5017".
					if( m_WD.Apax5000ModuleTypes[tmp] != Apax5000Type.Non )
					{
						arrList1.Add("   S"+tmp.ToString()+"_"+m_WD.Apax5000ModuleTypes[tmp].ToString() ) ;
						arrList1.Add("       Name:"+m_WD.m_Slot_Names[tmp] ) ;
					}
				}
				// Lines takes a string array, so the ArrayList is copied into one of exactly its
				// size.
				string[] arr1	= new string[arrList1.Count];
				arrList1.CopyTo(arr1);
				txtDvzInfo.Lines	= arr1;
			}
			else
			{	// For common Adam5000 machines
				// Brings pic4k to the front again for ADAM devices.
				pic4k.Visible	= true;
				tmp				= 0;
				for(tmp = 0 ; tmp < m_iSlotNum ; tmp++)
				{
					Adam5000Type	type = m_WD.Adam5000ModuleTypes[tmp] ;

					switch( type )
					{
					case Adam5000Type.Adam5050:
					case Adam5000Type.Adam5051:
					case Adam5000Type.Adam5052:
					case Adam5000Type.Adam5055:
					case Adam5000Type.Adam5056:
					case Adam5000Type.Adam5060:
                    case Adam5000Type.Adam5068:
                    case Adam5000Type.Adam5069:
						{
							int		mod;
							int		Total_DI	= DigitalInput.GetChannelTotal( type );
							int		Total_DO	= DigitalOutput.GetChannelTotal( type );
							
							// Unlike the APAX branch, ADAM digital modules list outputs first, and
							// the inputs follow in the 0X area. For example, with base 0 and 8
							// outputs, DI_0 is at 8.
							for(mod = 0 ; mod < Total_DO ; mod++)
							{
								int		addr0X	= m_WD.m_Slot_Addrs0X[tmp] + mod ;
								
								listViewInfo.Items.Add( m_WD.m_Slot_Names[tmp] ) ;
								// The 5050 rows get "Ch_" labels in both loops rather than DO_ or
								// DI_.
								if( type == Adam5000Type.Adam5050 )
									listViewInfo.Items[iItem].SubItems.Add( "Ch_"+mod ) ;
								else
									listViewInfo.Items[iItem].SubItems.Add( "DO_"+mod ) ;
								listViewInfo.Items[iItem].SubItems.Add( "0X" ) ;
								listViewInfo.Items[iItem].SubItems.Add( "BOOL" ) ;
								listViewInfo.Items[iItem].SubItems.Add( addr0X.ToString() ) ;
								listViewInfo.Items[iItem].SubItems.Add( "******" ) ;
								
								iItem++ ;
							}

							for(mod = 0 ; mod < Total_DI ; mod++)
							{
								int		addr0X	= m_WD.m_Slot_Addrs0X[tmp] + Total_DO + mod ;

								listViewInfo.Items.Add( m_WD.m_Slot_Names[tmp] ) ;
								if( type == Adam5000Type.Adam5050 )
									listViewInfo.Items[iItem].SubItems.Add( "Ch_"+mod ) ;
								else
									listViewInfo.Items[iItem].SubItems.Add( "DI_"+mod ) ;
								listViewInfo.Items[iItem].SubItems.Add( "0X" ) ;
								listViewInfo.Items[iItem].SubItems.Add( "BOOL" ) ;
								listViewInfo.Items[iItem].SubItems.Add( addr0X.ToString() ) ;
								listViewInfo.Items[iItem].SubItems.Add( "******" ) ;
								
								iItem++ ;
							}
						}
						break;
					case Adam5000Type.Adam5013:
					case Adam5000Type.Adam5017:
                    case Adam5000Type.Adam5017H:
                    case Adam5000Type.Adam5017UH:
                    case Adam5000Type.Adam5017P:
                    case Adam5000Type.Adam5018:
                    case Adam5000Type.Adam5018P:
                    case Adam5000Type.Adam5024:
                    case Adam5000Type.Adam5080:
                    case Adam5000Type.Adam5081:
						{
							int		mod;
							int		Total_AI	= AnalogInput.GetChannelTotal( type );
							int		Total_AO	= AnalogOutput.GetChannelTotal( type );

							// The 5024 lists only its analog outputs, one 4X register each, with
							// the same one-based conversion lookup as the input case.
							if( type == Adam5000Type.Adam5024 )
							{	
								for(mod = 0 ; mod < Total_AO ; mod++)
								{
									int		addr4X	= m_WD.m_Slot_Addrs4X[tmp] + mod ;

									listViewInfo.Items.Add( m_WD.m_Slot_Names[tmp] ) ;
									listViewInfo.Items[iItem].SubItems.Add( "AO_"+mod ) ;
									listViewInfo.Items[iItem].SubItems.Add( "4X" ) ;
									listViewInfo.Items[iItem].SubItems.Add( "UINT" ) ;
									listViewInfo.Items[iItem].SubItems.Add( addr4X.ToString() ) ;
									if( m_WD.m_Slot_IdxConv[tmp][mod] == 0 )
										listViewInfo.Items[iItem].SubItems.Add( "<Not Assigned>" ) ;
									else
										listViewInfo.Items[iItem].SubItems.Add( treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[tmp][mod]-1].Text ) ;
									iItem++ ;
								}
							}
                            else if (type == Adam5000Type.Adam5080 || type == Adam5000Type.Adam5081)
                            {
                                // ADAM counters first list one UDINT row per counter, two 4X
                                // registers apart. Then each counter gets three 0X status bits.
                                Total_AI = Counter.GetChannelTotal(type);
                                for (mod = 0; mod < Total_AI; mod++)
                                {
                                    int addr4X = m_WD.m_Slot_Addrs4X[tmp] + mod*2;

                                    listViewInfo.Items.Add(m_WD.m_Slot_Names[tmp]);
                                    listViewInfo.Items[iItem].SubItems.Add("Cnt_" + mod);
                                    listViewInfo.Items[iItem].SubItems.Add("4X");
                                    listViewInfo.Items[iItem].SubItems.Add("UDINT");
                                    listViewInfo.Items[iItem].SubItems.Add(addr4X.ToString());
                                    if (m_WD.m_Slot_IdxConv[tmp][mod] == 0)
                                        listViewInfo.Items[iItem].SubItems.Add("<Not Assigned>");
                                    else
                                        listViewInfo.Items[iItem].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[tmp][mod] - 1].Text);
                                    iItem++;
                                }
                                // Each counter reserves four 0X addresses, and only the first
                                // three are listed. For example, with base 100, counter 1 gives
                                // Counting_1 at 104, ResetCnt_1 at 105 and Overflow_1 at 106, and
                                // 107 is not shown.
                                for( mod = 0 ; mod < Total_AI ; mod++ )
                                {
                                    for (int kk = 0; kk < 3; kk++)
                                    {
                                        int addr0X = m_WD.m_Slot_Addrs0X[tmp] + mod * 4 + kk;
                                        listViewInfo.Items.Add(m_WD.m_Slot_Names[tmp]);

                                        if (kk == 0)
                                            listViewInfo.Items[iItem].SubItems.Add("Counting_" + mod);
                                        else if (kk == 1)
                                            listViewInfo.Items[iItem].SubItems.Add("ResetCnt_" + mod);
                                        else
                                            listViewInfo.Items[iItem].SubItems.Add("Overflow_" + mod);
                                        listViewInfo.Items[iItem].SubItems.Add("0X");
                                        listViewInfo.Items[iItem].SubItems.Add("BOOL");
                                        listViewInfo.Items[iItem].SubItems.Add(addr0X.ToString());
                                        listViewInfo.Items[iItem].SubItems.Add("******");

                                        iItem++;
                                    }
                                }
                            }
							else
							{
								for(mod = 0 ; mod < Total_AI ; mod++)
								{
									int		addr4X	= m_WD.m_Slot_Addrs4X[tmp] + mod ;

									listViewInfo.Items.Add( m_WD.m_Slot_Names[tmp] ) ;
									listViewInfo.Items[iItem].SubItems.Add( "AI_"+mod ) ;
									listViewInfo.Items[iItem].SubItems.Add( "4X" ) ;
									listViewInfo.Items[iItem].SubItems.Add( "UINT" ) ;
									listViewInfo.Items[iItem].SubItems.Add( addr4X.ToString() ) ;
									if( m_WD.m_Slot_IdxConv[tmp][mod] == 0 )
										listViewInfo.Items[iItem].SubItems.Add( "<Not Assigned>" ) ;
									else
										listViewInfo.Items[iItem].SubItems.Add( treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[tmp][mod]-1].Text ) ;
									iItem++ ;
								}
							}
						}
						break;
					default:
						break;
					}
				}

				// 建立 Device settings 表格內容
				ArrayList arrList2	= new ArrayList() ;
				arrList2.Add("Device Type:" );
				// The sub-type chooses the label, matching the 4-slot versus 8-slot choice made in
				// the constructor.
				if( m_WD.Adam5000ModuleType == Adam5000Type.Adam5000L )
				{
					arrList2.Add("   ADAM-5000L/TCP" );
				}
				else
				{
					arrList2.Add("   ADAM-5000/TCP" );
				}

				arrList2.Add("Device setting:" );
				arrList2.Add("   Name    -- "+m_WD.m_strDvzName ) ;
				arrList2.Add("   Unit identifier -- "+m_WD.m_iAddr.ToString() ) ;
				arrList2.Add("   IP address -- "+m_WD.m_strIP.ToString() ) ;
				arrList2.Add("   TCP port -- "+m_WD.m_iTCPPort.ToString() ) ;
				arrList2.Add("Device timeout:" );
				arrList2.Add("   Read :"+m_WD.m_iTimeout_Read.ToString() ) ;
				arrList2.Add("   Write :"+m_WD.m_iTimeout_Write.ToString() ) ;
				arrList2.Add("   Timeouts to Suspend :"+m_WD.m_iTimeout_Suspend.ToString() ) ;
				arrList2.Add("   Suspend period :"+m_WD.m_iTimeout_Period.ToString() ) ;
				
				// Only occupied slots appear, each followed by its module name, the same way as in
				// the APAX branch.
				arrList2.Add("Slot Modules:" );
				for(tmp = 0 ; tmp < m_iSlotNum ; tmp++)
				{
					if( m_WD.Adam5000ModuleTypes[tmp] != Adam5000Type.Non )
					{
						arrList2.Add("   S"+tmp.ToString()+"_"+m_WD.Adam5000ModuleTypes[tmp].ToString() ) ;
						arrList2.Add("       Name:"+m_WD.m_Slot_Names[tmp] ) ;
					}
				}
				string[] arr2	= new string[arrList2.Count];
				arrList2.CopyTo(arr2);
				txtDvzInfo.Lines	= arr2;
			}

			// Runs after either branch has filled every row, so it works on the complete list.
			UIclass.AdjustColumns( ref listViewInfo ) ;
		}

		/// <summary>
		/// Releases the designer's component container, when it exists, along with the form's own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		#region Windows Form Designer generated code
		/// <summary>
		/// The list's columns are added in the order Module (Folder), Channel, Location, Type,
		/// Address, Conversion. RefreshConfiguration appends sub-items in that same order, so the
		/// two must change together. gbxInfo fills whatever space the left-docked device panel
		/// leaves.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form5kSlotsFinish));
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.listViewInfo = new System.Windows.Forms.ListView();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.gbxInfo = new System.Windows.Forms.GroupBox();
			this.gbxDeviceSetting = new System.Windows.Forms.GroupBox();
			this.txtDvzInfo = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pic4k = new System.Windows.Forms.PictureBox();
			this.pic5kX = new System.Windows.Forms.PictureBox();
			this.gbxInfo.SuspendLayout();
			this.gbxDeviceSetting.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic4k)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic5kX)).BeginInit();
			this.SuspendLayout();
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Channel";
			this.columnHeader1.Width = 56;
			// 
			// listViewInfo
			// 
			this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader6,
																							this.columnHeader1,
																							this.columnHeader2,
																							this.columnHeader3,
																							this.columnHeader4,
																							this.columnHeader5});
			this.listViewInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewInfo.FullRowSelect = true;
			this.listViewInfo.Location = new System.Drawing.Point(3, 18);
			this.listViewInfo.Name = "listViewInfo";
			this.listViewInfo.Size = new System.Drawing.Size(474, 339);
			this.listViewInfo.TabIndex = 0;
			this.listViewInfo.UseCompatibleStateImageBehavior = false;
			this.listViewInfo.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Module (Folder)";
			this.columnHeader6.Width = 96;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Location";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Type";
			this.columnHeader3.Width = 56;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Address";
			this.columnHeader4.Width = 72;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Conversion";
			this.columnHeader5.Width = 90;
			// 
			// gbxInfo
			// 
			this.gbxInfo.Controls.Add(this.listViewInfo);
			this.gbxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxInfo.Location = new System.Drawing.Point(180, 0);
			this.gbxInfo.Name = "gbxInfo";
			this.gbxInfo.Size = new System.Drawing.Size(480, 360);
			this.gbxInfo.TabIndex = 35;
			this.gbxInfo.TabStop = false;
			this.gbxInfo.Text = "DataItems Configuration";
			// 
			// gbxDeviceSetting
			// 
			this.gbxDeviceSetting.Controls.Add(this.txtDvzInfo);
			this.gbxDeviceSetting.Controls.Add(this.panel1);
			this.gbxDeviceSetting.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbxDeviceSetting.Location = new System.Drawing.Point(0, 0);
			this.gbxDeviceSetting.Name = "gbxDeviceSetting";
			this.gbxDeviceSetting.Size = new System.Drawing.Size(180, 360);
			this.gbxDeviceSetting.TabIndex = 36;
			this.gbxDeviceSetting.TabStop = false;
			this.gbxDeviceSetting.Text = "Device Information";
			// 
			// txtDvzInfo
			// 
			this.txtDvzInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDvzInfo.Location = new System.Drawing.Point(3, 58);
			this.txtDvzInfo.Name = "txtDvzInfo";
			this.txtDvzInfo.ReadOnly = true;
			this.txtDvzInfo.Size = new System.Drawing.Size(174, 299);
			this.txtDvzInfo.TabIndex = 4;
			this.txtDvzInfo.TabStop = false;
			this.txtDvzInfo.Text = "";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pic4k);
			this.panel1.Controls.Add(this.pic5kX);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 18);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(174, 40);
			this.panel1.TabIndex = 6;
			// 
			// pic4k
			// 
			this.pic4k.Image = ((System.Drawing.Image)(resources.GetObject("pic4k.Image")));
			this.pic4k.Location = new System.Drawing.Point(0, 0);
			this.pic4k.Name = "pic4k";
			this.pic4k.Size = new System.Drawing.Size(36, 40);
			this.pic4k.TabIndex = 3;
			this.pic4k.TabStop = false;
			// 
			// pic5kX
			// 
			this.pic5kX.Image = ((System.Drawing.Image)(resources.GetObject("pic5kX.Image")));
			this.pic5kX.Location = new System.Drawing.Point(0, 0);
			this.pic5kX.Name = "pic5kX";
			this.pic5kX.Size = new System.Drawing.Size(36, 40);
			this.pic5kX.TabIndex = 5;
			this.pic5kX.TabStop = false;
			// 
			// Form5kSlotsFinish
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(660, 360);
			this.Controls.Add(this.gbxInfo);
			this.Controls.Add(this.gbxDeviceSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form5kSlotsFinish";
			this.ShowIcon = false;
			this.Text = "Form5kSlotsFinish";
			this.Load += new System.EventHandler(this.Form5kSlotsFinish_Load);
			this.gbxInfo.ResumeLayout(false);
			this.gbxDeviceSetting.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pic4k)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic5kX)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
