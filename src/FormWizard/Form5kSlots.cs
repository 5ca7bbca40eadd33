/*
 * Shows a tree of the slots in an Adam5000 or Apax5000 device on the left, and embeds one settings
 * form on the right for whichever node is selected. On Load, RefreshConfiguration rebuilds the
 * tree from the shared WizardData and writes each slot's name and Modbus start addresses back into
 * it. Selecting the root node, which RefreshConfiguration does itself, raises AfterSelect and
 * creates the device settings form. Selecting a slot node opens the form for that module's
 * category. Each category form is created once and then reused for later slots, and FormClosed
 * closes all of them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
    public class Form5kSlots : Form
    {
        /// <summary>
        /// Tree passed in by the caller, forwarded only to the analog and counter module forms.
        /// </summary>
        private TreeView treeView;
        private WizardData m_WD;
        /// <summary>
        /// Number of slots visited when building the tree: 4, 8 or 32, set by RefreshConfiguration.
        /// </summary>
        private int m_iSlotNum;

        private UtInfo utInfo;
        private FormDeviceSetting formDeviceSetting;
        /// <summary>
        /// Each child form field holds one instance per module category, created on first selection
        /// and shared by every slot of that category.
        /// </summary>
        private Form5XXXDIO_Mod form5XXXDIO_Mod;
        private Form5XXXAIO_Mod form5XXXAIO_Mod;
        private Form5XXXCNT_Mod form5XXXCNT_Mod;
        private FormSlotNone formSlotNone;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer split5kSlot;
        private System.Windows.Forms.TreeView treeView5kSlot;
        private System.Windows.Forms.GroupBox gbxTreeView;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;

        public Form5kSlots(ref WizardData i_WizardData, ref TreeView i_treeView)
        {
            InitializeComponent();
            m_WD = i_WizardData;
            treeView = i_treeView;
            // Placeholder slot count; the Load handler calls RefreshConfiguration, which replaces
            // it before the tree is built.
            m_iSlotNum = 4;

            utInfo = new UtInfo();
        }

        private void Form5kSlots_Load(object sender, EventArgs e)
        {
            RefreshConfiguration();
        }

        /// <summary>
        /// Closes each embedded child form that was created and nulls its field, so none outlives
        /// this form.
        /// </summary>
        private void Form5kSlots_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (formDeviceSetting != null)
            {
                formDeviceSetting.Close();
                formDeviceSetting = null;
            }
            if (form5XXXDIO_Mod != null)
            {
                form5XXXDIO_Mod.Close();
                form5XXXDIO_Mod = null;
            }
            if (form5XXXAIO_Mod != null)
            {
                form5XXXAIO_Mod.Close();
                form5XXXAIO_Mod = null;
            }
            if (form5XXXCNT_Mod != null)
            {
                form5XXXCNT_Mod.Close();
                form5XXXCNT_Mod = null;
            }
            if (formSlotNone != null)
            {
                formSlotNone.Close();
                formSlotNone = null;
            }
        }

        //Refresh slot configuration from WizardData
        public void RefreshConfiguration()
        {                       
            // Apax5000 devices get 32 slots, Adam5000L gets 4, and any other Adam5000 module type
            // gets 8.
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
            {
                m_iSlotNum = 32;
            }
            else
            {
                if (m_WD.Adam5000ModuleType == Adam5000Type.Adam5000L)
                    m_iSlotNum = 4;
                else
                    m_iSlotNum = 8;
            }
            // BeginUpdate stops redraws during the rebuild, and Clear drops the old nodes so that
            // repeated refreshes do not stack duplicates.
            treeView5kSlot.BeginUpdate();
            treeView5kSlot.Nodes.Clear();

            TreeNode node;
            // The image index is also how AfterSelect tells nodes apart: 2 or 0 marks the root for
            // Apax or Adam, and 3 or 1 marks a module node of that family.
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
                node = new TreeNode(m_WD.m_strDvzName, 2, 2);
            else
                node = new TreeNode(m_WD.m_strDvzName, 0, 0);

            treeView5kSlot.Nodes.Add(node);

            // Empty slots (Non) get no node, so Tag carries the real slot index rather than the
            // node's position. For example, an Adam5000L with only slots 0 and 2 filled yields
            // nodes with Tag 0 and Tag 2.
            for (int iCnt = 0; iCnt < m_iSlotNum; iCnt++)
            {
                if (m_WD.AdamDeviceType == AdamType.Apax5000)
                {
                    if (m_WD.Apax5000ModuleTypes[iCnt] != Apax5000Type.Non)
                    {
                        node = new TreeNode("S" + iCnt.ToString() + "_" + m_WD.Apax5000ModuleTypes[iCnt].ToString(), 3, 3);
                        node.Tag = iCnt;
                        treeView5kSlot.Nodes[0].Nodes.Add(node);
                    }
                }
                else
                {
                    if (m_WD.Adam5000ModuleTypes[iCnt] != Adam5000Type.Non)
                    {
                        node = new TreeNode("S" + iCnt.ToString() + "_" + m_WD.Adam5000ModuleTypes[iCnt].ToString(), 1, 1);
                        node.Tag = iCnt;
                        treeView5kSlot.Nodes[0].Nodes.Add(node);
                    }
                }
            }

            treeView5kSlot.EndUpdate();
            treeView5kSlot.ExpandAll();
            // Setting SelectedNode raises AfterSelect for the root, which creates or reuses
            // formDeviceSetting and shows it.
            treeView5kSlot.SelectedNode = treeView5kSlot.Nodes[0];

            // Names and addresses are written for all 32 or 8 slots, empty ones included, whatever
            // m_iSlotNum is. The slot arrays must hold at least that many entries.
            if (m_WD.AdamDeviceType == AdamType.Apax5000)
            {
                for (int iCnt = 0; iCnt < 32; iCnt++)
                {
                    m_WD.m_Slot_Names[iCnt] = "S" + iCnt.ToString() + "_" + m_WD.Apax5000ModuleTypes[iCnt].ToString();
                    // Apax slots take 64 coils and 32 registers each. Slot 3, for example, starts
                    // at 0X address 193 and 4X address 97.
                    m_WD.m_Slot_Addrs0X[iCnt] = 1 + iCnt * 64;
                    m_WD.m_Slot_Addrs4X[iCnt] = 1 + iCnt * 32;
                }
            }
            else
            {
                for (int iCnt = 0; iCnt < 8; iCnt++)
                {
                    m_WD.m_Slot_Names[iCnt] = "S" + iCnt.ToString() + "_" + m_WD.Adam5000ModuleTypes[iCnt].ToString();
                    // Adam slots take 16 coils and 8 registers each. Slot 3, for example, starts
                    // at 0X address 49 and 4X address 25.
                    m_WD.m_Slot_Addrs0X[iCnt] = 1 + iCnt * 16;
                    m_WD.m_Slot_Addrs4X[iCnt] = 1 + iCnt * 8;
                }
            }

            if (formDeviceSetting != null)
            {
                formDeviceSetting.BringToFront();
            }
        }

        /// <summary>
        /// Dispatches on the node's image index as assigned in RefreshConfiguration. A node with
        /// any other index changes nothing.
        /// </summary>
        private void treeView5kSlot_AfterSelect(object sender, TreeViewEventArgs e)
        {                        
            if ((e.Node.ImageIndex == 0) || (e.Node.ImageIndex == 2))
            {
                if (formDeviceSetting == null)
                {
                    formDeviceSetting = new FormDeviceSetting(ref m_WD);
                    Form frm = formDeviceSetting;
                    SetOnActiveArea(ref frm);
                }
                formDeviceSetting.SetupDevNameByChooseType();
                formDeviceSetting.BringToFront();
            }
            else if (e.Node.ImageIndex == 1)
            {
                // Tag was stored as a boxed int slot index, and it picks the module type from the
                // Adam array.
                Adam5000Type adam5kModuleType = m_WD.Adam5000ModuleTypes[(int)e.Node.Tag];

                switch (adam5kModuleType)
                {
                    case Adam5000Type.Adam5050:
                    case Adam5000Type.Adam5051:
                    case Adam5000Type.Adam5052:
                    case Adam5000Type.Adam5055:
                    case Adam5000Type.Adam5056:
                    case Adam5000Type.Adam5060:
                    case Adam5000Type.Adam5068:
                    case Adam5000Type.Adam5069:
                        // The first selection creates the form with the slot index. Later
                        // selections keep the same instance and call RefreshConfiguration(slot) to
                        // retarget it. BringToFront then makes it the visible child.
                        if (form5XXXDIO_Mod == null)
                        {
                            form5XXXDIO_Mod = new Form5XXXDIO_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot);
                            Form frm = form5XXXDIO_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                            form5XXXDIO_Mod.RefreshConfiguration((int)e.Node.Tag);

                        form5XXXDIO_Mod.BringToFront();
                        break;
                    case Adam5000Type.Adam5013:
                    case Adam5000Type.Adam5017:
                    case Adam5000Type.Adam5017H:
                    case Adam5000Type.Adam5017UH:
                    case Adam5000Type.Adam5017P:
                    case Adam5000Type.Adam5018:
                    case Adam5000Type.Adam5018P:
                    case Adam5000Type.Adam5024:
                        if (form5XXXAIO_Mod == null)
                        {
                            form5XXXAIO_Mod = new Form5XXXAIO_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot, ref treeView);
                            Form frm = form5XXXAIO_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                            form5XXXAIO_Mod.RefreshConfiguration((int)e.Node.Tag);

                        form5XXXAIO_Mod.BringToFront();
                        break;
                    case Adam5000Type.Adam5080:
                    case Adam5000Type.Adam5081:
                        if (form5XXXCNT_Mod == null)
                        {
                            form5XXXCNT_Mod = new Form5XXXCNT_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot, ref treeView);
                            Form frm = form5XXXCNT_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                            form5XXXCNT_Mod.RefreshConfiguration((int)e.Node.Tag);

                        form5XXXCNT_Mod.BringToFront();
                        break;
                    // Module types not listed above show FormSlotNone.
                    default:
                        if (formSlotNone == null)
                        {
                            formSlotNone = new FormSlotNone();
                            Form frm = formSlotNone;
                            SetOnActiveArea(ref frm);
                        }
                        formSlotNone.BringToFront();
                        break;
                }
            }
            else if (e.Node.ImageIndex == 3)
            {
                // Same scheme as the Adam branch, but the slot index is looked up in the Apax
                // module type array.
                Apax5000Type apax5kModuleType = m_WD.Apax5000ModuleTypes[(int)e.Node.Tag];
                switch (apax5kModuleType)
                {
                    case Apax5000Type.Apax5040:
                    case Apax5000Type.Apax5045:
                    case Apax5000Type.Apax5046:
                    case Apax5000Type.Apax5060:
                        if (form5XXXDIO_Mod == null)
                        {
                            form5XXXDIO_Mod = new Form5XXXDIO_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot);
                            Form frm = form5XXXDIO_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                            form5XXXDIO_Mod.RefreshConfiguration((int)e.Node.Tag);

                        form5XXXDIO_Mod.BringToFront();
                        break;
                    case Apax5000Type.Apax5013:
                    case Apax5000Type.Apax5017:
                    case Apax5000Type.Apax5017H:
                    case Apax5000Type.Apax5018:
                    case Apax5000Type.Apax5028:
                        if (form5XXXAIO_Mod == null)
                        {
                            form5XXXAIO_Mod = new Form5XXXAIO_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot, ref treeView);
                            Form frm = form5XXXAIO_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                            form5XXXAIO_Mod.RefreshConfiguration((int)e.Node.Tag);

                        form5XXXAIO_Mod.BringToFront();
                        break;
                    case Apax5000Type.Apax5080:
                        if (form5XXXCNT_Mod == null)
                        {
                            form5XXXCNT_Mod = new Form5XXXCNT_Mod(ref m_WD, (int)e.Node.Tag, ref treeView5kSlot, ref treeView);
                            Form frm = form5XXXCNT_Mod;
                            SetOnActiveArea(ref frm);
                        }
                        else
                            form5XXXCNT_Mod.RefreshConfiguration((int)e.Node.Tag);

                        form5XXXCNT_Mod.BringToFront();
                        break;
                    default:
                        if (formSlotNone == null)
                        {
                            formSlotNone = new FormSlotNone();
                            Form frm = formSlotNone;
                            SetOnActiveArea(ref frm);
                        }
                        formSlotNone.BringToFront();
                        break;
                }
            }
        }

        /// <summary>
        /// Embeds a form as a child control. TopLevel must be false before Parent is set, because
        /// WinForms refuses a top-level form as a child control. All child forms fill the same
        /// right-hand panel and overlap, so BringToFront decides which one is seen.
        /// </summary>
        private void SetOnActiveArea(ref Form frm)
        {
            frm.TopLevel = false;
            frm.Parent = split5kSlot.Panel2;
            frm.Dock = DockStyle.Fill;
            frm.Show();
        }

        /// <summary>
        /// Returns the device settings form's validation result, and on failure brings that form
        /// forward so its state is visible. It dereferences formDeviceSetting without a check, so
        /// it relies on the root having been selected, which RefreshConfiguration does on Load.
        /// </summary>
        public bool UpdateParameters()
        {
            if (!formDeviceSetting.UpdateParameters())
            {
                formDeviceSetting.BringToFront();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disposes the designer container, which owns the image lists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tree uses imageList2, whose four images line up with the image indexes 0 to 3 used
        /// in RefreshConfiguration and AfterSelect. The splitter is fixed with the tree panel 180
        /// pixels wide, and the form is borderless so it can be embedded elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form5kSlots));
            this.split5kSlot = new System.Windows.Forms.SplitContainer();
            this.gbxTreeView = new System.Windows.Forms.GroupBox();
            this.treeView5kSlot = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.split5kSlot.Panel1.SuspendLayout();
            this.split5kSlot.SuspendLayout();
            this.gbxTreeView.SuspendLayout();
            this.SuspendLayout();
            // 
            // split5kSlot
            // 
            this.split5kSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split5kSlot.IsSplitterFixed = true;
            this.split5kSlot.Location = new System.Drawing.Point(0, 0);
            this.split5kSlot.Name = "split5kSlot";
            // 
            // split5kSlot.Panel1
            // 
            this.split5kSlot.Panel1.Controls.Add(this.gbxTreeView);
            this.split5kSlot.Size = new System.Drawing.Size(660, 360);
            this.split5kSlot.SplitterDistance = 180;
            this.split5kSlot.TabIndex = 0;
            // 
            // gbxTreeView
            // 
            this.gbxTreeView.Controls.Add(this.treeView5kSlot);
            this.gbxTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxTreeView.Location = new System.Drawing.Point(0, 0);
            this.gbxTreeView.Name = "gbxTreeView";
            this.gbxTreeView.Size = new System.Drawing.Size(180, 360);
            this.gbxTreeView.TabIndex = 1;
            this.gbxTreeView.TabStop = false;
            this.gbxTreeView.Text = "Slot Configuration";
            // 
            // treeView5kSlot
            // 
            this.treeView5kSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView5kSlot.HideSelection = false;
            this.treeView5kSlot.ImageIndex = 0;
            this.treeView5kSlot.ImageList = this.imageList2;
            this.treeView5kSlot.Location = new System.Drawing.Point(3, 18);
            this.treeView5kSlot.Name = "treeView5kSlot";
            this.treeView5kSlot.SelectedImageIndex = 0;
            this.treeView5kSlot.Size = new System.Drawing.Size(174, 339);
            this.treeView5kSlot.TabIndex = 0;
            this.treeView5kSlot.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView5kSlot_AfterSelect);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "2-0010-16.ico");
            this.imageList1.Images.SetKeyName(1, "2-0011-16.ico");
            // 
            // Form5kSlots
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 360);
            this.Controls.Add(this.split5kSlot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form5kSlots";
            this.ShowIcon = false;
            this.Text = "Form5kSlots";
            this.Load += new System.EventHandler(this.Form5kSlots_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form5kSlots_FormClosed);
            this.split5kSlot.Panel1.ResumeLayout(false);
            this.split5kSlot.ResumeLayout(false);
            this.gbxTreeView.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
