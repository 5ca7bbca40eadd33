/*
 * Shows a read-only summary page for one configured ADAM device. When the form loads,
 * RefreshConfiguration gets the channel counts for the selected module type from the
 * Advantech.Adam library. It fills listViewInfo with one row per data item: name, area, data type,
 * address and conversion name. It then writes the device settings as text lines into txtDvzInfo.
 * Conversion names are looked up through m_WD.m_IdxConv4k, whose entries are 1-based positions
 * under the Conversions node of the tree view passed in.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
	public class Form4XXXAIO_Mod : System.Windows.Forms.Form
	{
		private WizardData m_WD;	//--- Used to store all configuration in program
		/// <summary>
		/// Supplies the conversion names. Its Conversions node's children are indexed by the values
		/// in m_WD.m_IdxConv4k.
		/// </summary>
		private TreeView treeView;

		/// <summary>
		/// Channel totals set by RefreshConfiguration. They decide how many rows each group gets
		/// and feed the address arithmetic of later groups.
		/// </summary>
		private int m_iChTotal_AI, m_iChTotal_AO, m_iChTotal_CNT;
		private int m_iChTotal_DI, m_iChTotal_DO;
		/// ---------------------------------------
		private IContainer components;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.GroupBox gbxDeviceSetting;
		private System.Windows.Forms.TextBox txtDvzInfo;
		private System.Windows.Forms.PictureBox pic4k;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ListView listViewInfo;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.GroupBox gbxInfo;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		

		//-----------------------------------------------------------------
		public Form4XXXAIO_Mod(ref WizardData i_WizardData, 
							ref System.Windows.Forms.TreeView i_treeView)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Both references are kept as given and read later when the form loads.
			m_WD = i_WizardData;
			treeView = i_treeView;
		}
		

		//---------------------------------------------------	
		private void Form4XXXAIO_Mod_Load(object sender, System.EventArgs e)
		{
			// RefreshConfiguration adds rows and does not clear listViewInfo first, so it runs
			// once here per Load.
			this.RefreshConfiguration();
		} 


	//=================================================================
	//=================================================================
		
		private void RefreshConfiguration()
		{
			//--------------------------------------------------
			//--- Get channel's number
			if (m_WD.AdamDeviceType == AdamType.Adam6000)
			{
				// For ADAM-6000, every total comes straight from the library for the module type,
				// and a module lacking a kind of channel is expected to report 0 for it.
				m_iChTotal_AI = AnalogInput.GetChannelTotal(m_WD.Adam6000ModuleType);
				m_iChTotal_AO = AnalogOutput.GetChannelTotal(m_WD.Adam6000ModuleType);
				m_iChTotal_DI = DigitalInput.GetChannelTotal(m_WD.Adam6000ModuleType);
				m_iChTotal_DO = DigitalOutput.GetChannelTotal(m_WD.Adam6000ModuleType);
				m_iChTotal_CNT = Counter.GetChannelTotal(m_WD.Adam6000ModuleType);
			}
			else
			{	//--- ADAM4000
				//- Channel number of AI
				if (m_WD.Adam4000ModuleType == Adam4000Type.Adam4080
					||
					m_WD.Adam4000ModuleType == Adam4000Type.Adam4080D)
				{
					// For ADAM-4080 and 4080D the AI total is the counter count, so their counter
					// channels are listed later as AI_ rows.
					m_iChTotal_AI = Counter.GetChannelTotal(m_WD.Adam4000ModuleType);
				}
				else
				{
					m_iChTotal_AI = AnalogInput.GetChannelTotal(m_WD.Adam4000ModuleType);
				}

				m_iChTotal_AO = AnalogOutput.GetChannelTotal(m_WD.Adam4000ModuleType);
				m_iChTotal_DI = DigitalInput.GetChannelTotal(m_WD.Adam4000ModuleType);
				//- Channel number of DO
				if (m_WD.Adam4000ModuleType == Adam4000Type.Adam4080
					||
					m_WD.Adam4000ModuleType == Adam4000Type.Adam4080D)
				{	//--- ADAM4080
					// The 4080 variants also take their DO total from the counter count.
					m_iChTotal_DO = Counter.GetChannelTotal(m_WD.Adam4000ModuleType);
				}
				else
				{
					m_iChTotal_DO = DigitalOutput.GetChannelTotal(m_WD.Adam4000ModuleType);
				}
			}


			//----------------------------------------------------------
			int i = 0;
			// The 1-based address shown in the Location column.
			int iLocationValue = 0;
			// Running row offset: the number of rows added by earlier groups. With an empty list
			// at the start, Items[i+m] is the row just added, and m_IdxConv4k is indexed by that
			// same row position.
			int m = 0;

			if (m_WD.AdamDeviceType == AdamType.Adam6000)
			{	
				//--- Input registers - AI part
				for (i=0; i<m_iChTotal_AI; i++)
				{
					//--- Location
					iLocationValue = 1 + i;

					listViewInfo.Items.Add("AI_" + i.ToString());
					listViewInfo.Items[i+m].SubItems.Add("4X");
					listViewInfo.Items[i+m].SubItems.Add("UINT");
					listViewInfo.Items[i+m].SubItems.Add(iLocationValue.ToString());
					// A stored 0 means no conversion is assigned. A value k shows child k-1 of the
					// Conversions node, so 3 shows Nodes[2].
					if (m_WD.m_IdxConv4k[i+m] == 0)
					{
						listViewInfo.Items[i+m].SubItems.Add(@"<Not Assigned>");
					}
					else
					{
						listViewInfo.Items[i+m].SubItems.Add(
							treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_IdxConv4k[i+m]-1].Text);
					}
				}
	
				// AO rows follow the AI rows, so the offset moves past all AI channels.
				m += m_iChTotal_AI;

				//--- Holding registers - AO part
				for (i=0; i<m_iChTotal_AO; i++)
				{
					// If the module has any AI, AO addresses start at 11 because the first 10 are
					// kept for AI. Otherwise they start at 1. With 4 AI and 2 AO, AO_0 is at 11
					// and AO_1 at 12.
					if (m_iChTotal_AI > 0)
					{
						//--- Reserved 10 space for AI
						iLocationValue = 11 + i;
					}
					else
					{
						iLocationValue = 1 + i;
					}

					listViewInfo.Items.Add("AO_" + i.ToString());
					listViewInfo.Items[i+m].SubItems.Add("4X");
					listViewInfo.Items[i+m].SubItems.Add("UINT");
					listViewInfo.Items[i+m].SubItems.Add(iLocationValue.ToString());
					if (m_WD.m_IdxConv4k[i+m] == 0)
					{
						listViewInfo.Items[i+m].SubItems.Add(@"<Not Assigned>");
					}
					else
					{
						listViewInfo.Items[i+m].SubItems.Add(
							treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_IdxConv4k[i+m]-1].Text);
					}
				}
	
				m += m_iChTotal_AO;

				//--- Holding registers - Counter part
				for (i=0; i<m_iChTotal_CNT; i++)
				{
					//--- Location
					iLocationValue = 1 + m_iChTotal_DI*2 + i*2;
						
					// Each counter takes two registers, as UDINT, placed after two registers per
					// DI channel. With 6 DI, CNT_0 is at 1+12+0=13 and CNT_1 at 15.
					listViewInfo.Items.Add("CNT_" + i.ToString());
					listViewInfo.Items[i+m].SubItems.Add("4X");
					listViewInfo.Items[i+m].SubItems.Add("UDINT");
					listViewInfo.Items[i+m].SubItems.Add(iLocationValue.ToString());
					if (m_WD.m_IdxConv4k[i+m] == 0)
					{	//--- Note - CNT maps in 4X area too
						listViewInfo.Items[i+m].SubItems.Add(@"<Not Assigned>");
					}
					else
					{
						listViewInfo.Items[i+m].SubItems.Add(
							treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_IdxConv4k[i+m]-1].Text);
					}
				}
		
				// After this, m has passed every row with a conversion. Later groups only show a
				// placeholder and never read m_IdxConv4k.
				m += m_iChTotal_CNT;
	
				//--- Discrete inputs part
				for (i=0; i<m_iChTotal_DI; i++)
				{
					// DI coils are numbered from 1 in the 0X area.
					iLocationValue = 1 + i;

					listViewInfo.Items.Add("DI_" + i.ToString());
					listViewInfo.Items[i+m].SubItems.Add("0X");
					listViewInfo.Items[i+m].SubItems.Add("BOOL");
					listViewInfo.Items[i+m].SubItems.Add(iLocationValue.ToString());
					listViewInfo.Items[i+m].SubItems.Add(@"*****");
				}
	
				m += m_iChTotal_DI;

				//--- DO fixed digital value part
				for (i=0; i<m_iChTotal_DO; i++)
				{
					//--- Reserved 16 space for DI
					iLocationValue = 17 + i;

					// DO coils always start at 17 whatever the DI count, because 16 are kept for
					// DI. DO_0 is at 17.
					listViewInfo.Items.Add("DO_" + i.ToString());
					listViewInfo.Items[i+m].SubItems.Add("0X");
					listViewInfo.Items[i+m].SubItems.Add("BOOL");
					listViewInfo.Items[i+m].SubItems.Add(iLocationValue.ToString());
					listViewInfo.Items[i+m].SubItems.Add(@"*****");
				}
	
				m += m_iChTotal_DO;
	
				//--- Counter status part
				for (i=0; i<m_iChTotal_CNT; i++)
				{
					// Four status rows per counter, added in the order named in the comment below.
					for (int j=0; j<4; j++)
					{
						//--- Counter status items name, order is: Counting, Reset, Overflow, DI latch
						//- Counting status
						if (j == 0) 
						{ 
							listViewInfo.Items.Add("Counting_" + i.ToString()); 
						}
						//- Reset counter
						else if (j == 1)
						{
							listViewInfo.Items.Add("ResetCnt_" + i.ToString());
						}
						//- Overflow flag
						else if (j == 2)
						{
							listViewInfo.Items.Add("Overflow_" + i.ToString());
						}
						//- DI latch flag
						else
						{
							listViewInfo.Items.Add("DILatch_" + i.ToString());
						}
		
						// Status coils start at 33, after four per DI channel and four per earlier
						// counter. With 6 DI, counter 1's Overflow (j=2) is at 33+24+4+2=63.
						iLocationValue = 33 + m_iChTotal_DI*4 + i*4 + j;

						// The row index here is m itself, which moves on by one per status row
						// instead of per group.
						listViewInfo.Items[m].SubItems.Add("0X");
						listViewInfo.Items[m].SubItems.Add("BOOL");
						listViewInfo.Items[m].SubItems.Add(iLocationValue.ToString());
						listViewInfo.Items[m].SubItems.Add(@"*****");
						m += 1;
					} //--- TYPE_COUNTERSTATUS
				}
			} //--- is ADAM_6000
			else
			{
				//--- Analog output
				if (m_WD.Adam4000ModuleType == Adam4000Type.Adam4024)
				{
					// For the 4024, AO is the only group, so rows are indexed by i with no offset.
					for (i=0; i<m_iChTotal_AO; i++)
					{
						//--- Location
						iLocationValue = 1 + i;

						listViewInfo.Items.Add("AO_" + i.ToString());
						listViewInfo.Items[i].SubItems.Add("4X");
						listViewInfo.Items[i].SubItems.Add("UINT");
						listViewInfo.Items[i].SubItems.Add(iLocationValue.ToString());
						if (m_WD.m_IdxConv4k[i] == 0)
						{
							listViewInfo.Items[i].SubItems.Add(@"<Not Assigned>");
						}
						else
						{
							listViewInfo.Items[i].SubItems.Add(
								treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_IdxConv4k[i]-1].Text);
						}
					}
				}
				else
				{	//--- ADAM4080
					//- Counter value
					for (i=0; i<m_iChTotal_AI; i++)
					{
						// This branch covers every ADAM-4000 module other than the 4024, using the
						// AI total worked out above.
						iLocationValue = 1 + i;

						listViewInfo.Items.Add("AI_" + i.ToString());
						listViewInfo.Items[i].SubItems.Add("4X");
						listViewInfo.Items[i].SubItems.Add("UINT");
						listViewInfo.Items[i].SubItems.Add(iLocationValue.ToString());
						if (m_WD.m_IdxConv4k[i] == 0)
						{
							listViewInfo.Items[i].SubItems.Add(@"<Not Assigned>");
						}
						else
						{
							listViewInfo.Items[i].SubItems.Add(
								treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_IdxConv4k[i]-1].Text);
						}
					}
				}
			} //--- Adam4000 inputregister

			//---
			ArrayList arrayItems = new ArrayList();

			// Builds the summary one line per entry. ADAM-6000 adds unit identifier, IP address
			// and TCP port; ADAM-4000 shows only its address.
			arrayItems.Add("Device Type:");
			if (m_WD.AdamDeviceType == AdamType.Adam6000)
			{
				arrayItems.Add("   ADAM-6000");
				arrayItems.Add("Module:");
				arrayItems.Add("   " + m_WD.Adam6000ModuleType.ToString());

				arrayItems.Add("Device setting:");
				arrayItems.Add("   Name    -- " + m_WD.m_strDvzName);
				arrayItems.Add("   Unit identifier -- " + m_WD.m_iAddr.ToString());
				arrayItems.Add("   IP address -- " + m_WD.m_strIP.ToString());
				arrayItems.Add("   TCP port -- " + m_WD.m_iTCPPort.ToString());
				arrayItems.Add("Device timeout:");
				arrayItems.Add("   Read :" + m_WD.m_iTimeout_Read.ToString());
				arrayItems.Add("   Write :" + m_WD.m_iTimeout_Write.ToString());
				arrayItems.Add("   Timeouts to Suspend :" + m_WD.m_iTimeout_Suspend.ToString());
				arrayItems.Add("   Suspend period :" + m_WD.m_iTimeout_Period.ToString());
			}
			else
			{
				arrayItems.Add("   ADAM-4000");
				arrayItems.Add("Module:");
				arrayItems.Add("   " + m_WD.Adam4000ModuleType.ToString());

				arrayItems.Add("Device setting:");
				arrayItems.Add("   Name    -- " + m_WD.m_strDvzName);
				arrayItems.Add("   Address -- " + m_WD.m_iAddr.ToString());
				arrayItems.Add("Device timeout:");
				arrayItems.Add("   Read :" + m_WD.m_iTimeout_Read.ToString());
				arrayItems.Add("   Write :" + m_WD.m_iTimeout_Write.ToString());
				arrayItems.Add("   Timeouts to Suspend :" + m_WD.m_iTimeout_Suspend.ToString());
				arrayItems.Add("   Suspend period :" + m_WD.m_iTimeout_Period.ToString());
			}

			// TextBox.Lines takes a string array, so the ArrayList is copied into one of matching
			// length.
			String[] arrayString = new String[arrayItems.Count];
			arrayItems.CopyTo(arrayString);
			txtDvzInfo.Lines = arrayString;

			//---
			UIclass.AdjustColumns(ref listViewInfo);

		}	//--- RefreshConfiguration()

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components in the container are disposed only on an explicit Dispose, not from the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		//---------------------------------------
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form4XXXAIO_Mod));
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.gbxDeviceSetting = new System.Windows.Forms.GroupBox();
			this.txtDvzInfo = new System.Windows.Forms.TextBox();
			this.pic4k = new System.Windows.Forms.PictureBox();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.listViewInfo = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.gbxInfo = new System.Windows.Forms.GroupBox();
			this.gbxDeviceSetting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic4k)).BeginInit();
			this.gbxInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Address";
			this.columnHeader4.Width = 72;
			// 
			// gbxDeviceSetting
			// 
			this.gbxDeviceSetting.Controls.Add(this.txtDvzInfo);
			this.gbxDeviceSetting.Controls.Add(this.pic4k);
			this.gbxDeviceSetting.Dock = System.Windows.Forms.DockStyle.Left;
			this.gbxDeviceSetting.Location = new System.Drawing.Point(0, 0);
			this.gbxDeviceSetting.Name = "gbxDeviceSetting";
			this.gbxDeviceSetting.Size = new System.Drawing.Size(180, 360);
			this.gbxDeviceSetting.TabIndex = 34;
			this.gbxDeviceSetting.TabStop = false;
			this.gbxDeviceSetting.Text = "Device Information";
			// 
			// txtDvzInfo
			// 
			this.txtDvzInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDvzInfo.Location = new System.Drawing.Point(3, 58);
			this.txtDvzInfo.Multiline = true;
			this.txtDvzInfo.Name = "txtDvzInfo";
			this.txtDvzInfo.ReadOnly = true;
			this.txtDvzInfo.Size = new System.Drawing.Size(174, 299);
			this.txtDvzInfo.TabIndex = 4;
			this.txtDvzInfo.TabStop = false;
			// 
			// pic4k
			// 
			this.pic4k.Dock = System.Windows.Forms.DockStyle.Top;
			this.pic4k.Image = ((System.Drawing.Image)(resources.GetObject("pic4k.Image")));
			this.pic4k.Location = new System.Drawing.Point(3, 18);
			this.pic4k.Name = "pic4k";
			this.pic4k.Size = new System.Drawing.Size(174, 40);
			this.pic4k.TabIndex = 3;
			this.pic4k.TabStop = false;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Type";
			this.columnHeader3.Width = 56;
			// 
			// listViewInfo
			// 
			this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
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
			// columnHeader1
			// 
			this.columnHeader1.Text = "Channel";
			this.columnHeader1.Width = 56;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Location";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Conversion";
			this.columnHeader5.Width = 200;
			// 
			// gbxInfo
			// 
			this.gbxInfo.Controls.Add(this.listViewInfo);
			this.gbxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxInfo.Location = new System.Drawing.Point(180, 0);
			this.gbxInfo.Name = "gbxInfo";
			this.gbxInfo.Size = new System.Drawing.Size(480, 360);
			this.gbxInfo.TabIndex = 33;
			this.gbxInfo.TabStop = false;
			this.gbxInfo.Text = "DataItems Configuration";
			// 
			// Form4XXXAIO_Mod
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(660, 360);
			this.Controls.Add(this.gbxInfo);
			this.Controls.Add(this.gbxDeviceSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form4XXXAIO_Mod";
			this.ShowIcon = false;
			this.Text = "Form4XXXAIO_Mod";
			this.Load += new System.EventHandler(this.Form4XXXAIO_Mod_Load);
			this.gbxDeviceSetting.ResumeLayout(false);
			this.gbxDeviceSetting.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic4k)).EndInit();
			this.gbxInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		
	}
}
