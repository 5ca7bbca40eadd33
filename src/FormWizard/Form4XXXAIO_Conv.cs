/*
 * Lists one row per entry of the wizard data's conversion index table, names each row as an analog
 * input, analog output or counter channel from the module's channel totals, and shows the
 * conversion each entry points at. The constructor fills the conversion combo from the tree before
 * Load runs, because Load reads the combo's items to show each row's current conversion. Apply
 * writes the combo's selected index into the table for every checked row and updates that row's
 * text.
 */
using System;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
    /// <summary>
    /// Wizard page for an ADAM-4000/6000 module's conversions: one row per entry of m_IdxConv4k
    /// (its analog inputs, then analog outputs, or its counters), each given a conversion from
    /// the tree's conversion list.
    /// </summary>
    public class Form4XXXAIO_Conv : System.Windows.Forms.Form
    {
        private WizardData m_WD;
        private TreeView treeView;

        private System.Windows.Forms.GroupBox gbxConv;
        private System.Windows.Forms.CheckBox chkBoxAll;
        private System.Windows.Forms.ComboBox cbxConv;
        private System.Windows.Forms.Button btnConfChecked;
        private System.Windows.Forms.GroupBox gbxInfo;
        private System.Windows.Forms.ListView listViewInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        public Form4XXXAIO_Conv(ref WizardData i_WizardData, ref TreeView i_treeView)
        {
            InitializeComponent();
            m_WD = i_WizardData;
            treeView = i_treeView;
            // Entry 0 is "<Not Assigned>", so combo index k refers to conversion node k-1, the
            // value m_IdxConv4k keeps.
            cbxConv.Items.Add("<Not Assigned>");
            foreach (TreeNode node in treeView.Nodes[(int)Idx_TreeView.Conversions].Nodes)
                cbxConv.Items.Add(node.Text);
            cbxConv.SelectedIndex = 0;
        }

        private void Form4XXXAIO_Conv_Load(object sender, EventArgs e)
        {
            int iAI, iAO;
            // The channel totals come from the module type that matches the device type, and rows
            // past both totals are named as counters.
            if (m_WD.AdamDeviceType == AdamType.Adam6000)
            {
                iAI = AnalogInput.GetChannelTotal(m_WD.Adam6000ModuleType);
                iAO = AnalogOutput.GetChannelTotal(m_WD.Adam6000ModuleType);
            }
            else
            {
                iAI = AnalogInput.GetChannelTotal(m_WD.Adam4000ModuleType);
                iAO = AnalogOutput.GetChannelTotal(m_WD.Adam4000ModuleType);
            }
            for (int i = 0; i < m_WD.m_IdxConv4k.Length; i++)
            {
                // For example, with 4 inputs and 2 outputs, i = 5 gives AO_1 and i = 6 gives
                // Cnt_0.
                string strName = (i < iAI) ? "AI_" + i : (i < iAI + iAO) ? "AO_" + (i - iAI) : "Cnt_" + (i - iAI - iAO);
                listViewInfo.Items.Add(strName);
                // Each stored value is used directly as a combo index, so it must lie between 0
                // and the number of conversion nodes.
                listViewInfo.Items[i].SubItems.Add(cbxConv.Items[m_WD.m_IdxConv4k[i]].ToString());
            }
        }

        private void chkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewInfo.Items)
                item.Checked = chkBoxAll.Checked;
        }

        private void btnConfChecked_Click(object sender, EventArgs e)
        {
            if (listViewInfo.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please select at least one channel below!", "Information");
                return;
            }
            foreach (ListViewItem item in listViewInfo.CheckedItems)
            {
                // Rows are added in table order and are not re-sorted, so a row's Index is its
                // position in m_IdxConv4k.
                m_WD.m_IdxConv4k[item.Index] = cbxConv.SelectedIndex;
                item.SubItems[1].Text = cbxConv.Text;
            }
        }

        private void InitializeComponent()
        {
            this.gbxConv = new System.Windows.Forms.GroupBox();
            this.chkBoxAll = new System.Windows.Forms.CheckBox();
            this.cbxConv = new System.Windows.Forms.ComboBox();
            this.btnConfChecked = new System.Windows.Forms.Button();
            this.gbxInfo = new System.Windows.Forms.GroupBox();
            this.listViewInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.gbxConv.SuspendLayout();
            this.gbxInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxConv
            // 
            this.gbxConv.Controls.Add(this.chkBoxAll);
            this.gbxConv.Controls.Add(this.cbxConv);
            this.gbxConv.Controls.Add(this.btnConfChecked);
            this.gbxConv.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxConv.Name = "gbxConv";
            this.gbxConv.Size = new System.Drawing.Size(660, 58);
            this.gbxConv.TabIndex = 35;
            this.gbxConv.TabStop = false;
            this.gbxConv.Text = "Channel Conversions";
            // 
            // chkBoxAll
            // 
            this.chkBoxAll.AutoSize = true;
            this.chkBoxAll.Location = new System.Drawing.Point(6, 26);
            this.chkBoxAll.Name = "chkBoxAll";
            this.chkBoxAll.TabIndex = 55;
            this.chkBoxAll.Text = "Select all";
            this.chkBoxAll.UseVisualStyleBackColor = true;
            this.chkBoxAll.CheckedChanged += new System.EventHandler(this.chkBoxAll_CheckedChanged);
            // 
            // cbxConv
            // 
            this.cbxConv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxConv.Location = new System.Drawing.Point(100, 21);
            this.cbxConv.Name = "cbxConv";
            this.cbxConv.Size = new System.Drawing.Size(174, 20);
            this.cbxConv.TabIndex = 56;
            // 
            // btnConfChecked
            // 
            this.btnConfChecked.Location = new System.Drawing.Point(280, 19);
            this.btnConfChecked.Name = "btnConfChecked";
            this.btnConfChecked.Size = new System.Drawing.Size(64, 24);
            this.btnConfChecked.TabIndex = 58;
            this.btnConfChecked.Text = "Apply";
            this.btnConfChecked.UseVisualStyleBackColor = true;
            this.btnConfChecked.Click += new System.EventHandler(this.btnConfChecked_Click);
            // 
            // gbxInfo
            // 
            this.gbxInfo.Controls.Add(this.listViewInfo);
            this.gbxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxInfo.Name = "gbxInfo";
            this.gbxInfo.TabIndex = 34;
            this.gbxInfo.TabStop = false;
            this.gbxInfo.Text = "DataItems Configuration";
            // 
            // listViewInfo
            // 
            this.listViewInfo.CheckBoxes = true;
            this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewInfo.FullRowSelect = true;
            this.listViewInfo.Name = "listViewInfo";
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
            this.columnHeader2.Text = "Conversion";
            this.columnHeader2.Width = 200;
            // 
            // Form4XXXAIO_Conv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 360);
            this.Controls.Add(this.gbxInfo);
            this.Controls.Add(this.gbxConv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form4XXXAIO_Conv";
            this.ShowIcon = false;
            this.Text = "Form4XXXAIO_Conv";
            this.Load += new System.EventHandler(this.Form4XXXAIO_Conv_Load);
            this.gbxConv.ResumeLayout(false);
            this.gbxConv.PerformLayout();
            this.gbxInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
