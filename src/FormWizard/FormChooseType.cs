/*
 * Lets the user pick a device type and then a module, a chassis with per-slot modules, or per-slot
 * modules alone, and writes the choice into the shared wizard data. Changing the device type
 * refills both combo boxes, shows or hides the module combo and the slot group, and rebuilds the
 * slot list. Picking an ADAM-5000 chassis rebuilds the slot list again, because the chassis sets
 * the slot count. Slot modules are written to the wizard data as soon as Apply is pressed, while
 * the device type and module are written only when UpdateParameters is called.
 */
using System;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
    /// <summary>
    /// First wizard page: the device type, then its module (ADAM-4000/6000) or its chassis and
    /// each slot's module (ADAM-5000, APAX-5000). The lists are the cbxIdx_* lists, whose names
    /// are converted to the module types by name.
    /// </summary>
    public class FormChooseType : System.Windows.Forms.Form
    {
        /// <summary>
        /// Its order matches the names added to cbxDeviceType, so a combo index and an array index
        /// name the same type.
        /// </summary>
        private static readonly AdamType[] s_DeviceTypes = { AdamType.Adam4000, AdamType.Adam5000, AdamType.Adam6000, AdamType.Apax5000 };
        private static readonly string[] s_Chassis = { Adam5000Type.Adam5000L.ToString(), Adam5000Type.Adam5000.ToString() };

        private WizardData m_WD;

        private System.Windows.Forms.Label labType;
        private System.Windows.Forms.ComboBox cbxDeviceType;
        private System.Windows.Forms.Label labModule;
        private System.Windows.Forms.ComboBox cbxModule;
        private System.Windows.Forms.GroupBox gbxSlots;
        private System.Windows.Forms.ComboBox cbxSlotModule;
        private System.Windows.Forms.Button btnSlotApply;
        private System.Windows.Forms.ListView listViewSlots;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        public FormChooseType(ref WizardData i_WizardData)
        {
            InitializeComponent();
            // m_WD must be set before the selection below, because setting SelectedIndex raises
            // the change handler, which reads the slot tables through RefreshSlots.
            m_WD = i_WizardData;
            cbxDeviceType.Items.AddRange(new string[] { "ADAM-4000", "ADAM-5000", "ADAM-6000", "APAX-5000" });
            cbxDeviceType.SelectedIndex = Array.IndexOf(s_DeviceTypes, m_WD.AdamDeviceType);
        }

        private AdamType ChosenType
        {
            get { return s_DeviceTypes[cbxDeviceType.SelectedIndex]; }
        }

        private bool IsRack
        {
            get { return ChosenType == AdamType.Adam5000 || ChosenType == AdamType.Apax5000; }
        }

        #region Handle Event ...
        private void cbxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbxModule.Items.Clear();
            cbxSlotModule.Items.Clear();
            labModule.Text = "Module:";
            if (ChosenType == AdamType.Adam4000)
                cbxModule.Items.AddRange(Enum.GetNames(typeof(cbxIdx_4000_ADAMOPC)));
            else if (ChosenType == AdamType.Adam6000)
                cbxModule.Items.AddRange(Enum.GetNames(typeof(cbxIdx_6000)));
            else if (ChosenType == AdamType.Adam5000)
            {
                labModule.Text = "Chassis:";
                cbxModule.Items.AddRange(s_Chassis);
                cbxSlotModule.Items.AddRange(Enum.GetNames(typeof(cbxIdx_5000)));
            }
            else
                cbxSlotModule.Items.AddRange(Enum.GetNames(typeof(cbxIdx_ApaxAll)));

            // APAX-5000 has no chassis choice, so its module combo stays empty and is hidden.
            labModule.Visible = cbxModule.Visible = ChosenType != AdamType.Apax5000;
            gbxSlots.Visible = IsRack;
            // Setting the index here raises cbxModule_SelectedIndexChanged, which already rebuilds
            // the slot list for ADAM-5000; the call below covers the other types.
            if (cbxModule.Items.Count > 0)
                cbxModule.SelectedIndex = 0;
            if (cbxSlotModule.Items.Count > 0)
                cbxSlotModule.SelectedIndex = 0;
            RefreshSlots();
        }

        private void cbxModule_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ChosenType == AdamType.Adam5000)
                RefreshSlots();
        }

        /// <summary>
        /// Lists the slots of the chosen chassis (APAX: 32) with the module each holds.
        /// </summary>
        private void RefreshSlots()
        {
            listViewSlots.Items.Clear();
            if (!IsRack)
                return;
            // Index 0 of s_Chassis is Adam5000L with 4 slots, and any other chassis has 8; for
            // example, choosing the second chassis lists S0 to S7.
            int iSlotNum = (ChosenType == AdamType.Apax5000) ? 32 : (cbxModule.SelectedIndex == 0 ? 4 : 8);
            for (int i = 0; i < iSlotNum; i++)
            {
                listViewSlots.Items.Add("S" + i.ToString());
                if (ChosenType == AdamType.Apax5000)
                    listViewSlots.Items[i].SubItems.Add(m_WD.Apax5000ModuleTypes[i].ToString());
                else
                    listViewSlots.Items[i].SubItems.Add(m_WD.Adam5000ModuleTypes[i].ToString());
            }
        }

        /// <summary>
        /// Puts the chosen module into every selected slot.
        /// </summary>
        private void btnSlotApply_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewSlots.SelectedItems)
            {
                // Enum.Parse throws if the combo text is not a name in the module type enum, so
                // the cbxIdx lists and the type enums must share names.
                if (ChosenType == AdamType.Apax5000)
                    m_WD.Apax5000ModuleTypes[item.Index] = (Apax5000Type)Enum.Parse(typeof(Apax5000Type), cbxSlotModule.Text);
                else
                    m_WD.Adam5000ModuleTypes[item.Index] = (Adam5000Type)Enum.Parse(typeof(Adam5000Type), cbxSlotModule.Text);
                item.SubItems[1].Text = cbxSlotModule.Text;
            }
        }
        #endregion

        /// <summary>
        /// Writes the device type and its module or chassis; refuses an ADAM-4000/6000 device
        /// without a module.
        /// </summary>
        public bool UpdateParameters()
        {
            // Only ADAM-4000 and ADAM-6000 are checked, and the first name in their module list is
            // refused; for ADAM-5000, index 0 is the Adam5000L chassis, and APAX-5000 has no
            // module list.
            if (!IsRack && cbxModule.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a module.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbxModule.Focus();
                return false;
            }
            if (m_WD.AdamDeviceType != ChosenType)
            {
                // Back to no module, so the module chosen below names the device and sizes its
                // conversion table anew.
                m_WD.Adam4000ModuleType = Adam4000Type.Non;
                m_WD.Adam5000ModuleType = Adam5000Type.Non;
                m_WD.Adam6000ModuleType = Adam6000Type.Non;
                // A device name the user has edited is kept across a device type change.
                if (!m_WD.m_bIsModifiedDvzName)
                    m_WD.m_strDvzName = "NewDevice";
                m_WD.AdamDeviceType = ChosenType;
            }
            // The chassis names in s_Chassis come from Adam5000Type, so parsing them back gives
            // the same value.
            if (ChosenType == AdamType.Adam4000)
                m_WD.Adam4000ModuleType = (Adam4000Type)Enum.Parse(typeof(Adam4000Type), cbxModule.Text);
            else if (ChosenType == AdamType.Adam6000)
                m_WD.Adam6000ModuleType = (Adam6000Type)Enum.Parse(typeof(Adam6000Type), cbxModule.Text);
            else if (ChosenType == AdamType.Adam5000)
                m_WD.Adam5000ModuleType = (Adam5000Type)Enum.Parse(typeof(Adam5000Type), cbxModule.Text);
            // For APAX-5000, nothing besides the device type is written here, because its slot
            // modules were stored when Apply was pressed.
            return true;
        }

        private void InitializeComponent()
        {
            this.labType = new System.Windows.Forms.Label();
            this.cbxDeviceType = new System.Windows.Forms.ComboBox();
            this.labModule = new System.Windows.Forms.Label();
            this.cbxModule = new System.Windows.Forms.ComboBox();
            this.gbxSlots = new System.Windows.Forms.GroupBox();
            this.cbxSlotModule = new System.Windows.Forms.ComboBox();
            this.btnSlotApply = new System.Windows.Forms.Button();
            this.listViewSlots = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.gbxSlots.SuspendLayout();
            this.SuspendLayout();
            // 
            // labType
            // 
            this.labType.AutoSize = true;
            this.labType.Location = new System.Drawing.Point(12, 18);
            this.labType.Name = "labType";
            this.labType.Text = "Device type:";
            // 
            // cbxDeviceType
            // 
            this.cbxDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDeviceType.Location = new System.Drawing.Point(100, 15);
            this.cbxDeviceType.Name = "cbxDeviceType";
            this.cbxDeviceType.Size = new System.Drawing.Size(160, 20);
            this.cbxDeviceType.TabIndex = 51;
            this.cbxDeviceType.SelectedIndexChanged += new System.EventHandler(this.cbxDeviceType_SelectedIndexChanged);
            // 
            // labModule
            // 
            this.labModule.AutoSize = true;
            this.labModule.Location = new System.Drawing.Point(12, 48);
            this.labModule.Name = "labModule";
            this.labModule.Text = "Module:";
            // 
            // cbxModule
            // 
            this.cbxModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxModule.Location = new System.Drawing.Point(100, 45);
            this.cbxModule.Name = "cbxModule";
            this.cbxModule.Size = new System.Drawing.Size(160, 20);
            this.cbxModule.TabIndex = 52;
            this.cbxModule.SelectedIndexChanged += new System.EventHandler(this.cbxModule_SelectedIndexChanged);
            // 
            // gbxSlots
            // 
            this.gbxSlots.Controls.Add(this.cbxSlotModule);
            this.gbxSlots.Controls.Add(this.btnSlotApply);
            this.gbxSlots.Controls.Add(this.listViewSlots);
            this.gbxSlots.Location = new System.Drawing.Point(12, 78);
            this.gbxSlots.Name = "gbxSlots";
            this.gbxSlots.Size = new System.Drawing.Size(636, 272);
            this.gbxSlots.TabIndex = 53;
            this.gbxSlots.TabStop = false;
            this.gbxSlots.Text = "Slot Modules";
            // 
            // cbxSlotModule
            // 
            this.cbxSlotModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSlotModule.Location = new System.Drawing.Point(6, 21);
            this.cbxSlotModule.Name = "cbxSlotModule";
            this.cbxSlotModule.Size = new System.Drawing.Size(160, 20);
            this.cbxSlotModule.TabIndex = 54;
            // 
            // btnSlotApply
            // 
            this.btnSlotApply.Location = new System.Drawing.Point(172, 19);
            this.btnSlotApply.Name = "btnSlotApply";
            this.btnSlotApply.Size = new System.Drawing.Size(64, 24);
            this.btnSlotApply.TabIndex = 55;
            this.btnSlotApply.Text = "Apply";
            this.btnSlotApply.UseVisualStyleBackColor = true;
            this.btnSlotApply.Click += new System.EventHandler(this.btnSlotApply_Click);
            // 
            // listViewSlots
            // 
            this.listViewSlots.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewSlots.FullRowSelect = true;
            this.listViewSlots.HideSelection = false;
            this.listViewSlots.Location = new System.Drawing.Point(6, 50);
            this.listViewSlots.Name = "listViewSlots";
            this.listViewSlots.Size = new System.Drawing.Size(624, 216);
            this.listViewSlots.TabIndex = 56;
            this.listViewSlots.UseCompatibleStateImageBehavior = false;
            this.listViewSlots.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Slot";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Module";
            this.columnHeader2.Width = 120;
            // 
            // FormChooseType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 360);
            this.Controls.Add(this.labType);
            this.Controls.Add(this.cbxDeviceType);
            this.Controls.Add(this.labModule);
            this.Controls.Add(this.cbxModule);
            this.Controls.Add(this.gbxSlots);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormChooseType";
            this.ShowIcon = false;
            this.Text = "FormChooseType";
            this.gbxSlots.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
