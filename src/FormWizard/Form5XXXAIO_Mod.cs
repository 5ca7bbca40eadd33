/*
 * Shows and edits the 4X register layout of one module slot in m_WD, chosen by the slot index
 * m_iIdx. When the form loads, or when RefreshConfiguration(int) is called, it counts the module's
 * AI, AO and counter channels. It then rebuilds the list with one row per channel, showing name,
 * area, data type, address and conversion. The conversion text comes from the Conversions branch
 * of treeView. Each Apply button writes back into m_WD: the slot name (also written to the
 * selected node of treeView5kSlot), the starting address (which recomputes the Address column), or
 * the conversion index of every checked row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
    public class Form5XXXAIO_Mod : System.Windows.Forms.Form
    {
        #region controls 

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxInfo;
        private System.Windows.Forms.ListView listViewInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.GroupBox gbxConv;
        private System.Windows.Forms.Button btnConfChecked;
        private System.Windows.Forms.CheckBox chkBoxAll;
        private System.Windows.Forms.ComboBox cbxConv;
        private System.Windows.Forms.GroupBox gbxAddr;
        private System.Windows.Forms.NumericUpDown numUpDownAddr;
        private System.Windows.Forms.Button btnAddr;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnConfName;
        #endregion
        #region Global Variables

        /// <summary>
        /// Every read and edit goes through this object's per-slot arrays, indexed by m_iIdx.
        /// </summary>
        private WizardData m_WD;
        /// <summary>
        /// Slot index used for the module-type arrays and the m_Slot_* arrays. The rename check
        /// compares it against each slot node's Tag.
        /// </summary>
        private int m_iIdx;
        /// <summary>
        /// Channel counts are set by RefreshConfiguration. m_iChTotal is the sum of the three
        /// counts, and btnAddr_Click uses it as its row count.
        /// </summary>
        private int m_iChTotal_AI;
        private int m_iChTotal_AO;
        private int m_iChTotal_CNT;
        private int m_iChTotal;
        #endregion
				/// <summary>
				/// The selected node of treeView5kSlot is the slot node that gets renamed. The
				/// Conversions branch of treeView supplies the conversion names for the combo box
				/// and the list.
				/// </summary>
				private System.Windows.Forms.TreeView treeView5kSlot;
				private System.Windows.Forms.TreeView treeView;
				
#region constructors 
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
	
        /// <summary>
        /// Designer layout that also wires the event handlers. numUpDownAddr only accepts 1 to
        /// 65535, so a starting address entered here is always in that range.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxInfo = new System.Windows.Forms.GroupBox();
            this.listViewInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.gbxConv = new System.Windows.Forms.GroupBox();
            this.btnConfChecked = new System.Windows.Forms.Button();
            this.chkBoxAll = new System.Windows.Forms.CheckBox();
            this.cbxConv = new System.Windows.Forms.ComboBox();
            this.gbxAddr = new System.Windows.Forms.GroupBox();
            this.numUpDownAddr = new System.Windows.Forms.NumericUpDown();
            this.btnAddr = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnConfName = new System.Windows.Forms.Button();
            this.gbxInfo.SuspendLayout();
            this.gbxConv.SuspendLayout();
            this.gbxAddr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAddr)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxInfo
            // 
            this.gbxInfo.Controls.Add(this.listViewInfo);
            this.gbxInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbxInfo.Location = new System.Drawing.Point(0, 106);
            this.gbxInfo.Name = "gbxInfo";
            this.gbxInfo.Size = new System.Drawing.Size(480, 254);
            this.gbxInfo.TabIndex = 34;
            this.gbxInfo.TabStop = false;
            this.gbxInfo.Text = "DataItems Configuration";
            // 
            // listViewInfo
            // 
            this.listViewInfo.CheckBoxes = true;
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
            this.listViewInfo.Size = new System.Drawing.Size(474, 233);
            this.listViewInfo.TabIndex = 57;
            this.listViewInfo.UseCompatibleStateImageBehavior = false;
            this.listViewInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Channel";
            this.columnHeader1.Width = 80;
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
            this.columnHeader5.Width = 200;
            // 
            // gbxConv
            // 
            this.gbxConv.Controls.Add(this.btnConfChecked);
            this.gbxConv.Controls.Add(this.chkBoxAll);
            this.gbxConv.Controls.Add(this.cbxConv);
            this.gbxConv.Location = new System.Drawing.Point(150, 42);
            this.gbxConv.Name = "gbxConv";
            this.gbxConv.Size = new System.Drawing.Size(327, 58);
            this.gbxConv.TabIndex = 35;
            this.gbxConv.TabStop = false;
            this.gbxConv.Text = "Channel Conversions";
            // 
            // btnConfChecked
            // 
            this.btnConfChecked.Location = new System.Drawing.Point(257, 21);
            this.btnConfChecked.Name = "btnConfChecked";
            this.btnConfChecked.Size = new System.Drawing.Size(64, 24);
            this.btnConfChecked.TabIndex = 58;
            this.btnConfChecked.Text = "Apply";
            this.btnConfChecked.UseVisualStyleBackColor = true;
            this.btnConfChecked.Click += new System.EventHandler(this.btnConfChecked_Click);
            // 
            // chkBoxAll
            // 
            this.chkBoxAll.AutoSize = true;
            this.chkBoxAll.Location = new System.Drawing.Point(6, 26);
            this.chkBoxAll.Name = "chkBoxAll";
            this.chkBoxAll.Size = new System.Drawing.Size(65, 16);
            this.chkBoxAll.TabIndex = 55;
            this.chkBoxAll.Text = "Select all";
            this.chkBoxAll.UseVisualStyleBackColor = true;
            this.chkBoxAll.CheckedChanged += new System.EventHandler(this.chkBoxAll_CheckedChanged);
            // 
            // cbxConv
            // 
            this.cbxConv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxConv.FormattingEnabled = true;
            this.cbxConv.Location = new System.Drawing.Point(77, 21);
            this.cbxConv.Name = "cbxConv";
            this.cbxConv.Size = new System.Drawing.Size(174, 20);
            this.cbxConv.TabIndex = 56;
            // 
            // gbxAddr
            // 
            this.gbxAddr.Controls.Add(this.numUpDownAddr);
            this.gbxAddr.Controls.Add(this.btnAddr);
            this.gbxAddr.Location = new System.Drawing.Point(0, 42);
            this.gbxAddr.Name = "gbxAddr";
            this.gbxAddr.Size = new System.Drawing.Size(144, 58);
            this.gbxAddr.TabIndex = 36;
            this.gbxAddr.TabStop = false;
            this.gbxAddr.Text = "Starting Address";
            // 
            // numUpDownAddr
            // 
            this.numUpDownAddr.Location = new System.Drawing.Point(6, 21);
            this.numUpDownAddr.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDownAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownAddr.Name = "numUpDownAddr";
            this.numUpDownAddr.Size = new System.Drawing.Size(61, 22);
            this.numUpDownAddr.TabIndex = 53;
            this.numUpDownAddr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnAddr
            // 
            this.btnAddr.Location = new System.Drawing.Point(73, 21);
            this.btnAddr.Name = "btnAddr";
            this.btnAddr.Size = new System.Drawing.Size(64, 24);
            this.btnAddr.TabIndex = 54;
            this.btnAddr.Text = "Apply";
            this.btnAddr.UseVisualStyleBackColor = true;
            this.btnAddr.Click += new System.EventHandler(this.btnAddr_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(53, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(137, 22);
            this.txtName.TabIndex = 51;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "Name:";
            // 
            // btnConfName
            // 
            this.btnConfName.Location = new System.Drawing.Point(196, 12);
            this.btnConfName.Name = "btnConfName";
            this.btnConfName.Size = new System.Drawing.Size(64, 24);
            this.btnConfName.TabIndex = 52;
            this.btnConfName.Text = "Apply";
            this.btnConfName.UseVisualStyleBackColor = true;
            this.btnConfName.Click += new System.EventHandler(this.btnConfName_Click);
            // 
            // Form5XXXAIO_Mod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnConfName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.gbxAddr);
            this.Controls.Add(this.gbxConv);
            this.Controls.Add(this.gbxInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form5XXXAIO_Mod";
            this.Text = "Form5XXXAIO_Mod";
            this.Load += new System.EventHandler(this.Form5XXXAIO_Mod_Load);
            this.gbxInfo.ResumeLayout(false);
            this.gbxConv.ResumeLayout(false);
            this.gbxConv.PerformLayout();
            this.gbxAddr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownAddr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Order matters here. InitializeComponent must create cbxConv, and treeView must be
        /// assigned, before InitialControl reads the tree. The list itself is not filled until the
        /// Load event runs.
        /// </summary>
        public Form5XXXAIO_Mod( ref WizardData i_WizardData , int i_iIdx , ref TreeView i_treeView5kSlot , ref TreeView i_treeView )
        {
            InitializeComponent();
            m_WD = i_WizardData;
            m_iIdx = i_iIdx;
	    treeView5kSlot = i_treeView5kSlot;
	    treeView = i_treeView;
            InitialControl();
	}	
        /// <summary>
        /// Builds the combo box so that index 0 is "&lt;Not Assigned&gt;" and index n is
        /// Conversions node n-1. Stored conversion indices use this same numbering. In the shown
        /// code this runs only from the constructor.
        /// </summary>
        private void InitialControl()
        {
            cbxConv.Items.Add("<Not Assigned>");
            for (int i = 0; i < treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes.Count; i++)
            {
                cbxConv.Items.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[i].Text);
            }
            cbxConv.SelectedIndex = 0;
        }
#endregion

#region methods

        private void Form5XXXAIO_Mod_Load(object sender, System.EventArgs e)
        {
            RefreshConfiguration();
        }

        /// <summary>
        /// Picks the channel-count helpers by device family and fills the list with one row per
        /// channel. Only one channel kind gets rows, depending on the module type.
        /// </summary>
        private void RefreshConfiguration()
        {
            if( m_WD.AdamDeviceType == AdamType.Apax5000 )
            {
                m_iChTotal_AI = WizardData.AnalogInput_GetChannelTotal( m_WD.Apax5000ModuleTypes[ m_iIdx ] );
                m_iChTotal_AO = WizardData.AnalogOutput_GetChannelTotal( m_WD.Apax5000ModuleTypes[ m_iIdx ] );
                m_iChTotal_CNT = WizardData.Counter_GetChannelTotal( m_WD.Apax5000ModuleTypes[ m_iIdx ] );
            }
            else
            {
                m_iChTotal_AI = AnalogInput.GetChannelTotal( m_WD.Adam5000ModuleTypes[ m_iIdx ] );
                m_iChTotal_AO = AnalogOutput.GetChannelTotal( m_WD.Adam5000ModuleTypes[ m_iIdx ] );
                m_iChTotal_CNT = Counter.GetChannelTotal( m_WD.Adam5000ModuleTypes[ m_iIdx ] );
            }
            m_iChTotal = m_iChTotal_AI + m_iChTotal_AO + m_iChTotal_CNT;

            // The list must start empty, because row i is reached as Items[i] right after it is
            // added.
            listViewInfo.Items.Clear();

            if( m_WD.AdamDeviceType == AdamType.Apax5000 )
            {
                // AO module: one UINT register per channel, so the addresses run consecutively
                // from the slot's starting address.
                if( m_WD.Apax5000ModuleTypes[ m_iIdx ] == Apax5000Type.Apax5028 )
                {
                    for (int i = 0; i < m_iChTotal_AO; i++)
                    {
                        int iAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + i;                        
                        listViewInfo.Items.Add("AO_" + i);
                        listViewInfo.Items[i].SubItems.Add("4X");
                        listViewInfo.Items[i].SubItems.Add("UINT");
                        listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
                        // A stored 0 means no conversion. Any other value n shows the text of
                        // Conversions node n-1; for example, a stored 2 shows the second
                        // conversion.
                        if (m_WD.m_Slot_IdxConv[m_iIdx][i] == 0)
                        {
                            listViewInfo.Items[i].SubItems.Add("<Not Assigned>");
                        }
                        else
                        {
                            listViewInfo.Items[i].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][i] - 1].Text);                            
                        }
                    }
                }
                else if( m_WD.Apax5000ModuleTypes[ m_iIdx ] == Apax5000Type.Apax5080 )
                {
                    // Counter module: each UDINT channel takes two registers. With a start of 100,
                    // Cnt_0, Cnt_1 and Cnt_2 get 100, 102 and 104.
                    for (int i = 0; i < m_iChTotal_CNT; i++)
                    {
                        int iAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + ( i * 2 );                        
                        listViewInfo.Items.Add("Cnt_" + i);
                        listViewInfo.Items[i].SubItems.Add("4X");
                        listViewInfo.Items[i].SubItems.Add("UDINT");
                        listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
                        if (m_WD.m_Slot_IdxConv[m_iIdx][i] == 0)
                        {
                            listViewInfo.Items[i].SubItems.Add("<Not Assigned>");
                        }
                        else
                        {
                            listViewInfo.Items[i].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][i] - 1].Text);                            
                        }
                    }
                }
                else
                {
                    // Every other Apax module type is listed as AI channels, one UINT register
                    // each.
                    for (int i = 0; i < m_iChTotal_AI; i++)
                    {
                        int iAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + i;                        
                        listViewInfo.Items.Add("AI_" + i);
                        listViewInfo.Items[i].SubItems.Add("4X");
                        listViewInfo.Items[i].SubItems.Add("UINT");
                        listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
                        if (m_WD.m_Slot_IdxConv[m_iIdx][i] == 0)
                        {
                            listViewInfo.Items[i].SubItems.Add("<Not Assigned>");
                        }
                        else
                        {
                            listViewInfo.Items[i].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][i] - 1].Text);                            
                        }
                    }
                }
            }
            else
            {
                // Same row layout as the Apax branch, with channel counts taken from the library's
                // AnalogInput, AnalogOutput and Counter classes.
                if( m_WD.Adam5000ModuleTypes[ m_iIdx ] == Adam5000Type.Adam5024 )
                {
                    for (int i = 0; i < m_iChTotal_AO; i++)
                    {
                        int iAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + i;
                        listViewInfo.Items.Add("AO_" + i);                        
                        listViewInfo.Items[i].SubItems.Add("4X");
                        listViewInfo.Items[i].SubItems.Add("UINT");
                        listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
                        if (m_WD.m_Slot_IdxConv[m_iIdx][i] == 0)
                        {
                            listViewInfo.Items[i].SubItems.Add("<Not Assigned>");
                        }
                        else
                        {
                            listViewInfo.Items[i].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][i] - 1].Text);
                        }
                    }
                }
                else if( ( m_WD.Adam5000ModuleTypes[ m_iIdx ] == Adam5000Type.Adam5080 ) || ( m_WD.Adam5000ModuleTypes[ m_iIdx ] == Adam5000Type.Adam5081 ) )
                {
                    for (int i = 0; i < m_iChTotal_CNT; i++)
                    {
                        int iAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + (i * 2);
                        listViewInfo.Items.Add("Cnt_" + i);                        
                        listViewInfo.Items[i].SubItems.Add("4X");
                        listViewInfo.Items[i].SubItems.Add("UDINT");
                        listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
                        if (m_WD.m_Slot_IdxConv[m_iIdx][i] == 0)
                        {
                            listViewInfo.Items[i].SubItems.Add("<Not Assigned>");
                        }
                        else
                        {
                            listViewInfo.Items[i].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][i] - 1].Text);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_iChTotal_AI; i++)
                    {
                        int iAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + i;
                        listViewInfo.Items.Add("AI_" + i);                        
                        listViewInfo.Items[i].SubItems.Add("4X");
                        listViewInfo.Items[i].SubItems.Add("UINT");
                        listViewInfo.Items[i].SubItems.Add(iAddr.ToString());
                        if (m_WD.m_Slot_IdxConv[m_iIdx][i] == 0)
                        {
                            listViewInfo.Items[i].SubItems.Add("<Not Assigned>");
                        }
                        else
                        {
                            listViewInfo.Items[i].SubItems.Add(treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes[m_WD.m_Slot_IdxConv[m_iIdx][i] - 1].Text);
                        }
                    }
                }
            }

            // Clears the check-all box and the combo selection, so choices made for the previous
            // slot do not carry over.
            chkBoxAll.Checked = false;
            cbxConv.SelectedIndex = 0;
            // NumericUpDown throws if the stored address lies outside 1 to 65535.
            numUpDownAddr.Value = m_WD.m_Slot_Addrs4X[m_iIdx];
            txtName.Text = m_WD.m_Slot_Names[m_iIdx];
        }

        /// <summary>
        /// Lets one form instance switch to another slot and reload its rows.
        /// </summary>
        public void RefreshConfiguration( int i_iIdx )
        {
            m_iIdx = i_iIdx;
            RefreshConfiguration();
        }
#endregion
        /// <summary>
        /// Rejects a name that any other slot under the same parent node already uses. Each
        /// sibling's Tag is cast to int and taken as its slot index. The current slot is skipped,
        /// so reapplying its own name is allowed. This assumes the selected node has a parent.
        /// </summary>
        private void btnConfName_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < treeView5kSlot.SelectedNode.Parent.Nodes.Count; i++)
            {
                if ( ( (int)treeView5kSlot.SelectedNode.Parent.Nodes[ i ].Tag != m_iIdx ) && ( txtName.Text == treeView5kSlot.SelectedNode.Parent.Nodes[ i ].Text ) )
                {
                    string msg = "The name you specified already exists. Specify a different name.";
                    string title = "Exception";
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }                
            }
            // The tree text and the stored name are updated together.
            treeView5kSlot.SelectedNode.Text = txtName.Text;
            m_WD.m_Slot_Names[ m_iIdx ] = txtName.Text;
        }

        /// <summary>
        /// Saves the new starting address, then rewrites the Address column for rows 0 to
        /// m_iChTotal-1.
        /// </summary>
        private void btnAddr_Click(object sender, System.EventArgs e)
        {
            m_WD.m_Slot_Addrs4X[m_iIdx] = (int)numUpDownAddr.Value;


            int iAddr;
            for (int i = 0; i < m_iChTotal; i++)
            {
                // The stride is 2 whenever the module reports any counter channels, otherwise 1.
                // For example, a start of 40 gives 40, 42, 44 for counters and 40, 41, 42
                // otherwise.
                if (m_iChTotal_CNT > 0)
                {
                    iAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + (i * 2);
                }
                else
                {
                    iAddr = m_WD.m_Slot_Addrs4X[m_iIdx] + i;
                }
                // Sub-item 3 is the Address column (Channel, Location, Type, Address, Conversion).
                listViewInfo.Items[i].SubItems[3].Text = iAddr.ToString();
            }
        }

        /// <summary>
        /// Mirrors the check-all box onto every row, so unchecking it also clears rows that were
        /// checked by hand.
        /// </summary>
        private void chkBoxAll_CheckedChanged(object sender, System.EventArgs e)
        {
            for (int i = 0; i < listViewInfo.Items.Count; i++)
            {
                listViewInfo.Items[i].Checked = chkBoxAll.Checked;
            }
        }

        private void btnConfChecked_Click(object sender, System.EventArgs e)
        {
            // Asks for a selection only when no row is checked and the check-all box is off.
            if (listViewInfo.CheckedItems.Count == 0 && (chkBoxAll.Checked == false))
            {
                MessageBox.Show("Please select at least one channel below!", "Information");
                return;
            }

            for (int i = 0; i < listViewInfo.Items.Count; i++)
            {
                if (listViewInfo.Items[i].Checked == true)
                {
                    // Saves the combo index using the 0 = none, n = node n-1 rule that
                    // RefreshConfiguration reads. The row's Conversion column (sub-item 4) is
                    // updated in place without a full reload.
                    m_WD.m_Slot_IdxConv[m_iIdx][i] = cbxConv.SelectedIndex;
                    listViewInfo.Items[i].SubItems[4].Text = cbxConv.Text;
                }
            }
        }
    }

}
