/*
 * Edits one row of the Conversions table held in m_compMDB.dataSet. The row is either an existing
 * one found by m_ID, or a new one attached to the tree node the caller selected before
 * constructing the form. On load, an existing row is copied into the controls by
 * RefreshConfiguration, while a new entry gets default values from InitialConfiguration. Control
 * events go through IsModifiedState to enable Apply and Reset, except while
 * m_bRefreshConfiguration marks a fill done from code. Apply, the Enter key, or a confirmed save
 * on close sends new entries to NewOne and existing ones to ApplyDataSet; a successful insert
 * clears m_IsNew, so later saves update that same row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AdamOPC
{
    /// <summary>
    /// The form keeps no data of its own beyond the control values and the flags below. The
    /// dataset, tree and status label are all owned by the caller and passed in through the
    /// constructors.
    /// </summary>
    public class FormConversions : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnReset;
        private Button btnApply;
        private PictureBox pictureBox1;
        private TextBox txtName;
        private GroupBox gbxType;
        private GroupBox gbxClamp;
        private GroupBox gbxConversionParam;
        private GroupBox gbxClampParam;
        private RadioButton radioTypeSquare;
        private RadioButton radioTypeLinear;
        private RadioButton radioTypeNone;
        private RadioButton radioClampAsSpecified;
        private RadioButton radioClampOnEU;
        private RadioButton radioClampNone;
        private GroupBox gbxIR;
        private Label labHighIR;
        private Label labLowIR;
        private GroupBox gbxEU;
        private Label labHighEU;
        private Label labLowEU;
        private Label labHighClamp;
        private Label labLowClamp;
        private TextBox txtLowIR;
        private TextBox txtHighEU;
        private TextBox txtLowEU;
        private TextBox txtHighIR;
        private TextBox txtHighClamp;
        private TextBox txtLowClamp;
        /// <summary>
        /// Key of the Conversions row being edited. It is -1 for a new entry until NewOne succeeds
        /// and stores the ID it drew from the "Conversions" sequence.
        /// </summary>
        private int m_ID;
        /// <summary>
        /// Tree shared with the caller. Its SelectedNode gives the node to edit and the parent path
        /// shown in error messages, and that node is renamed after a successful update.
        /// </summary>
        private System.Windows.Forms.TreeView treeView;
        /// <summary>
        /// Status label shared with the caller; this form writes to it only when
        /// RefreshConfiguration cannot find exactly one matching row.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelInfo;
        /// <summary>
        /// Data access object that holds the dataset, the sequence helpers and the UpdateData_*
        /// save methods used by ApplyDataSet and NewOne.
        /// </summary>
        private Advantech.CompOPC.CompMDB m_compMDB;
        /// <summary>
        /// True while controls are filled from code, so the TextChanged and CheckedChanged handlers
        /// leave the buttons and m_bIsModified alone.
        /// </summary>
        private bool m_bRefreshConfiguration;
        // to identify if the node is newly add
        private bool m_IsNew;
        /// <summary>
        /// Node selected when the form was built. For a new entry it is the placeholder node that
        /// NewOne relabels on success, or that Reset and FormClosed remove.
        /// </summary>
        private TreeNode m_inTreeNode;
        // to identify if the data is changed
        private bool m_bIsModified;

  		/// <summary>
  		/// Disposes the designer container when disposing is true, then always lets the base form
  		/// release its own resources.
  		/// </summary>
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

		/// <summary>
		/// Every numeric text box and txtName route KeyPress to txt_KeyPress and TextChanged to
		/// txt_TextChanged. Each radio button routes KeyPress to radio_KeyPress and has its own
		/// CheckedChanged handler. The form hooks Load and FormClosed, and txtName accepts at most
		/// 50 characters.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.Label label5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConversions));
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.gbxType = new System.Windows.Forms.GroupBox();
            this.radioTypeSquare = new System.Windows.Forms.RadioButton();
            this.radioTypeLinear = new System.Windows.Forms.RadioButton();
            this.radioTypeNone = new System.Windows.Forms.RadioButton();
            this.gbxClamp = new System.Windows.Forms.GroupBox();
            this.radioClampAsSpecified = new System.Windows.Forms.RadioButton();
            this.radioClampOnEU = new System.Windows.Forms.RadioButton();
            this.radioClampNone = new System.Windows.Forms.RadioButton();
            this.gbxConversionParam = new System.Windows.Forms.GroupBox();
            this.gbxIR = new System.Windows.Forms.GroupBox();
            this.labHighIR = new System.Windows.Forms.Label();
            this.txtHighIR = new System.Windows.Forms.TextBox();
            this.txtLowIR = new System.Windows.Forms.TextBox();
            this.labLowIR = new System.Windows.Forms.Label();
            this.gbxEU = new System.Windows.Forms.GroupBox();
            this.txtHighEU = new System.Windows.Forms.TextBox();
            this.txtLowEU = new System.Windows.Forms.TextBox();
            this.labHighEU = new System.Windows.Forms.Label();
            this.labLowEU = new System.Windows.Forms.Label();
            this.gbxClampParam = new System.Windows.Forms.GroupBox();
            this.labHighClamp = new System.Windows.Forms.Label();
            this.txtHighClamp = new System.Windows.Forms.TextBox();
            this.txtLowClamp = new System.Windows.Forms.TextBox();
            this.labLowClamp = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbxType.SuspendLayout();
            this.gbxClamp.SuspendLayout();
            this.gbxConversionParam.SuspendLayout();
            this.gbxIR.SuspendLayout();
            this.gbxEU.SuspendLayout();
            this.gbxClampParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(56, 21);
            label5.Name = "labName";
            label5.Size = new System.Drawing.Size(35, 12);
            label5.TabIndex = 46;
            label5.Text = "Name:";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(460, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(88, 30);
            this.btnReset.TabIndex = 49;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(460, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(88, 30);
            this.btnApply.TabIndex = 50;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(35, 42);
            this.pictureBox1.TabIndex = 48;
            this.pictureBox1.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 18);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 22);
            this.txtName.TabIndex = 47;
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // gbxType
            // 
            this.gbxType.Controls.Add(this.radioTypeSquare);
            this.gbxType.Controls.Add(this.radioTypeLinear);
            this.gbxType.Controls.Add(this.radioTypeNone);
            this.gbxType.Location = new System.Drawing.Point(15, 60);
            this.gbxType.Name = "gbxType";
            this.gbxType.Size = new System.Drawing.Size(395, 50);
            this.gbxType.TabIndex = 51;
            this.gbxType.TabStop = false;
            this.gbxType.Text = "Type of conversion";
            // 
            // radioTypeSquare
            // 
            this.radioTypeSquare.AutoSize = true;
            this.radioTypeSquare.Location = new System.Drawing.Point(233, 21);
            this.radioTypeSquare.Name = "radioTypeSquare";
            this.radioTypeSquare.Size = new System.Drawing.Size(77, 16);
            this.radioTypeSquare.TabIndex = 0;
            this.radioTypeSquare.Text = "Square root";
            this.radioTypeSquare.UseVisualStyleBackColor = true;
            this.radioTypeSquare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioTypeSquare.CheckedChanged += new System.EventHandler(this.radioTypeSquare_CheckedChanged);
            // 
            // radioTypeLinear
            // 
            this.radioTypeLinear.AutoSize = true;
            this.radioTypeLinear.Location = new System.Drawing.Point(158, 21);
            this.radioTypeLinear.Name = "radioTypeLinear";
            this.radioTypeLinear.Size = new System.Drawing.Size(53, 16);
            this.radioTypeLinear.TabIndex = 0;
            this.radioTypeLinear.Text = "Linear";
            this.radioTypeLinear.UseVisualStyleBackColor = true;
            this.radioTypeLinear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioTypeLinear.CheckedChanged += new System.EventHandler(this.radioTypeLinear_CheckedChanged);
            // 
            // radioTypeNone
            // 
            this.radioTypeNone.AutoSize = true;
            this.radioTypeNone.Location = new System.Drawing.Point(25, 21);
            this.radioTypeNone.Name = "radioTypeNone";
            this.radioTypeNone.Size = new System.Drawing.Size(108, 16);
            this.radioTypeNone.TabIndex = 0;
            this.radioTypeNone.Text = "None (make float)";
            this.radioTypeNone.UseVisualStyleBackColor = true;
            this.radioTypeNone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioTypeNone.CheckedChanged += new System.EventHandler(this.radioTypeNone_CheckedChanged);
            // 
            // gbxClamp
            // 
            this.gbxClamp.Controls.Add(this.radioClampAsSpecified);
            this.gbxClamp.Controls.Add(this.radioClampOnEU);
            this.gbxClamp.Controls.Add(this.radioClampNone);
            this.gbxClamp.Location = new System.Drawing.Point(15, 246);
            this.gbxClamp.Name = "gbxClamp";
            this.gbxClamp.Size = new System.Drawing.Size(186, 92);
            this.gbxClamp.TabIndex = 51;
            this.gbxClamp.TabStop = false;
            this.gbxClamp.Text = "Clamping";
            // 
            // radioClampAsSpecified
            // 
            this.radioClampAsSpecified.AutoSize = true;
            this.radioClampAsSpecified.Location = new System.Drawing.Point(12, 65);
            this.radioClampAsSpecified.Name = "radioClampAsSpecified";
            this.radioClampAsSpecified.Size = new System.Drawing.Size(79, 16);
            this.radioClampAsSpecified.TabIndex = 0;
            this.radioClampAsSpecified.Text = "As specified";
            this.radioClampAsSpecified.UseVisualStyleBackColor = true;
            this.radioClampAsSpecified.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioClampAsSpecified.CheckedChanged += new System.EventHandler(this.radioClampAsSpecified_CheckedChanged);
            // 
            // radioClampOnEU
            // 
            this.radioClampOnEU.AutoSize = true;
            this.radioClampOnEU.Location = new System.Drawing.Point(12, 43);
            this.radioClampOnEU.Name = "radioClampOnEU";
            this.radioClampOnEU.Size = new System.Drawing.Size(87, 16);
            this.radioClampOnEU.TabIndex = 0;
            this.radioClampOnEU.Text = "Clamp on EU";
            this.radioClampOnEU.UseVisualStyleBackColor = true;
            this.radioClampOnEU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioClampOnEU.CheckedChanged += new System.EventHandler(this.radioClampOnEU_CheckedChanged);
            // 
            // radioClampNone
            // 
            this.radioClampNone.AutoSize = true;
            this.radioClampNone.Location = new System.Drawing.Point(12, 21);
            this.radioClampNone.Name = "radioClampNone";
            this.radioClampNone.Size = new System.Drawing.Size(48, 16);
            this.radioClampNone.TabIndex = 0;
            this.radioClampNone.Text = "None";
            this.radioClampNone.UseVisualStyleBackColor = true;
            this.radioClampNone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radio_KeyPress);
            this.radioClampNone.CheckedChanged += new System.EventHandler(this.radioClampNone_CheckedChanged);
            // 
            // gbxConversionParam
            // 
            this.gbxConversionParam.Controls.Add(this.gbxIR);
            this.gbxConversionParam.Controls.Add(this.gbxEU);
            this.gbxConversionParam.Location = new System.Drawing.Point(15, 119);
            this.gbxConversionParam.Name = "gbxConversionParam";
            this.gbxConversionParam.Size = new System.Drawing.Size(395, 121);
            this.gbxConversionParam.TabIndex = 51;
            this.gbxConversionParam.TabStop = false;
            this.gbxConversionParam.Text = "Conversion Parameters";
            // 
            // gbxIR
            // 
            this.gbxIR.Controls.Add(this.labHighIR);
            this.gbxIR.Controls.Add(this.txtHighIR);
            this.gbxIR.Controls.Add(this.txtLowIR);
            this.gbxIR.Controls.Add(this.labLowIR);
            this.gbxIR.Location = new System.Drawing.Point(207, 18);
            this.gbxIR.Name = "gbxIR";
            this.gbxIR.Size = new System.Drawing.Size(170, 92);
            this.gbxIR.TabIndex = 3;
            this.gbxIR.TabStop = false;
            this.gbxIR.Text = "IR";
            // 
            // labHighIR
            // 
            this.labHighIR.AutoSize = true;
            this.labHighIR.Location = new System.Drawing.Point(17, 27);
            this.labHighIR.Name = "labHighIR";
            this.labHighIR.Size = new System.Drawing.Size(28, 12);
            this.labHighIR.TabIndex = 1;
            this.labHighIR.Text = "High";
            // 
            // txtHighIR
            // 
            this.txtHighIR.Location = new System.Drawing.Point(49, 24);
            this.txtHighIR.Name = "txtHighIR";
            this.txtHighIR.Size = new System.Drawing.Size(110, 22);
            this.txtHighIR.TabIndex = 2;
            this.txtHighIR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtHighIR.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtLowIR
            // 
            this.txtLowIR.Location = new System.Drawing.Point(49, 57);
            this.txtLowIR.Name = "txtLowIR";
            this.txtLowIR.Size = new System.Drawing.Size(110, 22);
            this.txtLowIR.TabIndex = 2;
            this.txtLowIR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtLowIR.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labLowIR
            // 
            this.labLowIR.AutoSize = true;
            this.labLowIR.Location = new System.Drawing.Point(17, 60);
            this.labLowIR.Name = "labLowIR";
            this.labLowIR.Size = new System.Drawing.Size(26, 12);
            this.labLowIR.TabIndex = 1;
            this.labLowIR.Text = "Low";
            // 
            // gbxEU
            // 
            this.gbxEU.Controls.Add(this.txtHighEU);
            this.gbxEU.Controls.Add(this.txtLowEU);
            this.gbxEU.Controls.Add(this.labHighEU);
            this.gbxEU.Controls.Add(this.labLowEU);
            this.gbxEU.Location = new System.Drawing.Point(12, 18);
            this.gbxEU.Name = "gbxEU";
            this.gbxEU.Size = new System.Drawing.Size(174, 92);
            this.gbxEU.TabIndex = 2;
            this.gbxEU.TabStop = false;
            this.gbxEU.Text = "EU";
            // 
            // txtHighEU
            // 
            this.txtHighEU.Location = new System.Drawing.Point(51, 24);
            this.txtHighEU.Name = "txtHighEU";
            this.txtHighEU.Size = new System.Drawing.Size(110, 22);
            this.txtHighEU.TabIndex = 2;
            this.txtHighEU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtHighEU.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtLowEU
            // 
            this.txtLowEU.Location = new System.Drawing.Point(51, 57);
            this.txtLowEU.Name = "txtLowEU";
            this.txtLowEU.Size = new System.Drawing.Size(110, 22);
            this.txtLowEU.TabIndex = 2;
            this.txtLowEU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtLowEU.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labHighEU
            // 
            this.labHighEU.AutoSize = true;
            this.labHighEU.Location = new System.Drawing.Point(17, 27);
            this.labHighEU.Name = "labHighEU";
            this.labHighEU.Size = new System.Drawing.Size(28, 12);
            this.labHighEU.TabIndex = 1;
            this.labHighEU.Text = "High";
            // 
            // labLowEU
            // 
            this.labLowEU.AutoSize = true;
            this.labLowEU.Location = new System.Drawing.Point(19, 60);
            this.labLowEU.Name = "labLowEU";
            this.labLowEU.Size = new System.Drawing.Size(26, 12);
            this.labLowEU.TabIndex = 1;
            this.labLowEU.Text = "Low";
            // 
            // gbxClampParam
            // 
            this.gbxClampParam.Controls.Add(this.labHighClamp);
            this.gbxClampParam.Controls.Add(this.txtHighClamp);
            this.gbxClampParam.Controls.Add(this.txtLowClamp);
            this.gbxClampParam.Controls.Add(this.labLowClamp);
            this.gbxClampParam.Location = new System.Drawing.Point(222, 246);
            this.gbxClampParam.Name = "gbxClampParam";
            this.gbxClampParam.Size = new System.Drawing.Size(188, 92);
            this.gbxClampParam.TabIndex = 51;
            this.gbxClampParam.TabStop = false;
            this.gbxClampParam.Text = "Clamping Parameters";
            // 
            // labHighClamp
            // 
            this.labHighClamp.AutoSize = true;
            this.labHighClamp.Location = new System.Drawing.Point(17, 27);
            this.labHighClamp.Name = "labHighClamp";
            this.labHighClamp.Size = new System.Drawing.Size(28, 12);
            this.labHighClamp.TabIndex = 1;
            this.labHighClamp.Text = "High";
            // 
            // txtHighClamp
            // 
            this.txtHighClamp.Location = new System.Drawing.Point(49, 21);
            this.txtHighClamp.Name = "txtHighClamp";
            this.txtHighClamp.Size = new System.Drawing.Size(110, 22);
            this.txtHighClamp.TabIndex = 2;
            this.txtHighClamp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtHighClamp.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtLowClamp
            // 
            this.txtLowClamp.Location = new System.Drawing.Point(49, 53);
            this.txtLowClamp.Name = "txtLowClamp";
            this.txtLowClamp.Size = new System.Drawing.Size(110, 22);
            this.txtLowClamp.TabIndex = 2;
            this.txtLowClamp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtLowClamp.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // labLowClamp
            // 
            this.labLowClamp.AutoSize = true;
            this.labLowClamp.Location = new System.Drawing.Point(17, 58);
            this.labLowClamp.Name = "labLowClamp";
            this.labLowClamp.Size = new System.Drawing.Size(26, 12);
            this.labLowClamp.TabIndex = 1;
            this.labLowClamp.Text = "Low";
            // 
            // FormConversions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(568, 396);
            this.Controls.Add(this.gbxClampParam);
            this.Controls.Add(this.gbxConversionParam);
            this.Controls.Add(this.gbxClamp);
            this.Controls.Add(this.gbxType);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(label5);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormConversions";
            this.ShowIcon = false;
            this.Text = "FormConversions";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormConversions_FormClosed);
            this.Load += new System.EventHandler(this.FormConversions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbxType.ResumeLayout(false);
            this.gbxType.PerformLayout();
            this.gbxClamp.ResumeLayout(false);
            this.gbxClamp.PerformLayout();
            this.gbxConversionParam.ResumeLayout(false);
            this.gbxIR.ResumeLayout(false);
            this.gbxIR.PerformLayout();
            this.gbxEU.ResumeLayout(false);
            this.gbxEU.PerformLayout();
            this.gbxClampParam.ResumeLayout(false);
            this.gbxClampParam.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		/// <summary>
		/// Constructor for an existing entry. It stores the shared objects and the row ID, which
		/// FormConversions_Load uses later. The tree's SelectedNode is captured here, so the caller
		/// must select the entry's node before constructing the form.
		/// </summary>
		public FormConversions( ref Advantech.CompOPC.CompMDB i_compMDB, ref System.Windows.Forms.TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo, int i_ID)
        {
            InitializeComponent();
            
            m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            m_ID = i_ID;
            this.m_inTreeNode = this.treeView.SelectedNode;
            // set the flag for idetify if this instance is newly added
            m_IsNew = false;
            // initial modified flag to false
            m_bIsModified = false;
        }

        /// <summary>
        /// Constructor for a new entry. m_ID of -1 means no row exists yet, and the currently
        /// selected node becomes the placeholder that NewOne will label and tag.
        /// </summary>
        public FormConversions(ref Advantech.CompOPC.CompMDB i_compMDB, ref System.Windows.Forms.TreeView i_treeView, ref ToolStripStatusLabel i_StatusLabelInfo)
        {
            InitializeComponent();
            
            m_compMDB = i_compMDB;
            this.treeView = i_treeView;
            this.StatusLabelInfo = i_StatusLabelInfo;
            m_ID = -1;
            this.m_inTreeNode = this.treeView.SelectedNode;
            // set the flag for idetify if this instance is newly added
            m_IsNew = true;
            // initial modified flag to false
            m_bIsModified = false;
        }

        /// <summary>
        /// Fills the controls once the form loads. Any exception from the fill is shown in an error
        /// box instead of leaving the Load handler.
        /// </summary>
        private void FormConversions_Load(object sender, EventArgs e)
        {
            try
            {
                if (m_IsNew)
                {
                    InitialConfiguration();
                }
                else
                {
                    RefreshConfiguration();
                }
            }
            catch (Exception f)
            {
                string strMessage;
                string strTitle;
                strMessage = f.Message;
                strTitle = "Exception";
                MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Copies the row whose ID equals m_ID into the controls. m_bRefreshConfiguration stays set
        /// for the whole copy, so the change events these assignments raise do not mark the form
        /// modified.
        /// </summary>
        private void RefreshConfiguration()
        {   
            m_bIsModified = false;
            m_bRefreshConfiguration = true;

            // Zero or several matches leave the controls as they were and only report failure in
            // the status label.
            DataRow[] dataRowArray = m_compMDB.dataSet.Conversions.Select("ID = '" + m_ID + "'");

            if (dataRowArray.Length == 1)
            {
                Advantech.CompOPC.DataSetTCP.ConversionsRow dataRow;
                dataRow = (Advantech.CompOPC.DataSetTCP.ConversionsRow)(dataRowArray[0]);

                this.txtName.Text = dataRow.Name;

                // setup type
                if (dataRow.Type == 0)
                {
                    // Type codes are 0 for None, 1 for Linear and 2 for Square root. Any other
                    // stored value is shown as None.
                    this.radioTypeNone.Checked = true;
                }
                else if (dataRow.Type == 1)
                {
                    this.radioTypeLinear.Checked = true;
                }
                else if (dataRow.Type == 2)
                {
                    this.radioTypeSquare.Checked = true;
                }
                else
                {
                    this.radioTypeNone.Checked = true;
                }

                // setup clamp
                if (dataRow.Clamping == 0)
                {
                    // Clamping codes are 0 for None, 1 for Clamp on EU and 2 for As specified. An
                    // unknown stored value is shown as None and would be saved back as 0 on the
                    // next apply.
                    this.radioClampNone.Checked = true;
                }
                else if (dataRow.Clamping == 1)
                {
                    this.radioClampOnEU.Checked = true;
                }
                else if (dataRow.Clamping == 2)
                {
                    this.radioClampAsSpecified.Checked = true;
                }
                else
                {
                    this.radioClampNone.Checked = true;
                }

                this.txtHighEU.Text = dataRow.HighEU.ToString();
                this.txtLowEU.Text = dataRow.LowEU.ToString();
                this.txtHighIR.Text = dataRow.HighIR.ToString();
                this.txtLowIR.Text = dataRow.LowIR.ToString();
                this.txtHighClamp.Text = dataRow.HighClamp.ToString();
                this.txtLowClamp.Text = dataRow.LowClamp.ToString();
            }
            else
            {
                this.StatusLabelInfo.Text = "Fail:RefreshConfiguration(Select).";
            }

            m_bRefreshConfiguration = false;
            // With the flag already cleared, this call disables Apply and Reset. m_bIsModified was
            // reset at the start, so a freshly loaded row counts as unchanged.
            IsModifiedState(false);
        }

        /// <summary>
        /// Lets the host point this form at another existing row. It stores the ID and reloads the
        /// controls but does not change m_IsNew.
        /// </summary>
        public void SetCurrencyManagerPos(int i_ID)
        {
            m_ID = i_ID;
            this.RefreshConfiguration();
        }

        /// <summary>
        /// Single gate for the modified state. It does nothing while m_bRefreshConfiguration is
        /// set; otherwise it enables or disables Apply and Reset together. It sets m_bIsModified on
        /// true but never clears it, so only RefreshConfiguration and InitialConfiguration reset
        /// that flag.
        /// </summary>
        private void IsModifiedState(bool i_bModified)
        {
            if (!m_bRefreshConfiguration)
            {
                this.btnApply.Enabled = i_bModified;
                this.btnReset.Enabled = i_bModified;
                if (i_bModified)
                {
                    m_bIsModified = true;
                }
            }
        }

        /// <summary>
        /// Validates the controls and writes them into the existing row with ID m_ID. It returns
        /// true only after UpdateData_Conversions succeeds. Every failure shows a message box and
        /// returns false.
        /// </summary>
        private bool ApplyDataSet()
        {
            double dHighEU;
            double dLowEU;
            double dHighIR;
            double dLowIR;
            double dHighClamp;
            double dLowClamp;
          
			try
			{
                if (!CheckInputName())
                {
                    return false;
                }
                
                dHighEU = Convert.ToDouble(this.txtHighEU.Text);
                dLowEU = Convert.ToDouble(this.txtLowEU.Text);
                dHighIR = Convert.ToDouble(this.txtHighIR.Text);
                dLowIR = Convert.ToDouble(this.txtLowIR.Text);
                dHighClamp = Convert.ToDouble(this.txtHighClamp.Text);
                dLowClamp = Convert.ToDouble(this.txtLowClamp.Text);

                // EU and clamp ranges must be strictly increasing; for example, Low EU 100 with
                // High EU 100 is rejected because 100 >= 100. IR bounds are not compared, and
                // clamp bounds are checked even while the clamp group is disabled.
                if (dLowEU >= dHighEU)
                {
                    string strMessage;
                    string strTitle;
                    strMessage = "Low EU >= High EU";
                    strTitle = "Error";
                    MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtLowEU.Focus();
                    return false;
                }

                if (dLowClamp >= dHighClamp)
                {
                    string strMessage;
                    string strTitle;
                    strMessage = "Low Clamp >= High Clamp";
                    strTitle = "Error";
                    MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtLowClamp.Focus();
                    return false;
                }

                // The row is looked up again here rather than kept from the last refresh, so it
                // reflects the table as it is now.
                DataRow[] dataRowArray = m_compMDB.dataSet.Conversions.Select("ID = '" + m_ID + "'");
                
                if (dataRowArray.Length == 1)
                {
                    Advantech.CompOPC.DataSetTCP.ConversionsRow dataRow;
                    dataRow = (Advantech.CompOPC.DataSetTCP.ConversionsRow)(dataRowArray[0]);

                    // Names must be unique only among rows with the same ParentID, and the row
                    // itself is skipped. The comparison is exact and case-sensitive, so "Conv" and
                    // "conv" can coexist.
                    for (int i = 0; i < m_compMDB.dataSet.Conversions.Rows.Count; i++)
                    {
                        if (m_compMDB.dataSet.Conversions[i].ID != m_ID &&
                            m_compMDB.dataSet.Conversions[i].ParentID == dataRow.ParentID)
                        {
                            if (this.txtName.Text == m_compMDB.dataSet.Conversions[i].Name)//if name duplicated
                            {
                                string strMessage;
                                string strMessage2;
                                string strTitle;
                                // The path shown in the message is built from the parent of the
                                // selected tree node.
                                strMessage = "Can't update Conversion '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\" + this.txtName.Text + "'. ";
                                strMessage2 = "Conversion with the name you specified already exists. Specify a different Conversion name.";
                                strTitle = "Error";
                                MessageBox.Show(strMessage + strMessage2, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }                    
                    }
 
                    // BeginEdit and EndEdit group the field writes into one edit of the row, so
                    // row change events and constraint checks happen once, at EndEdit.
                    dataRow.BeginEdit();

                    dataRow.Name = this.txtName.Text;

                    if (this.radioTypeNone.Checked)
                    {
                        dataRow.Type = 0;
                    }
                    else if (this.radioTypeLinear.Checked)
                    {
                        dataRow.Type = 1;
                    }
                    else if (this.radioTypeSquare.Checked)
                    {
                        dataRow.Type = 2;
                    }
                    else
                    {
                        dataRow.Type = 0;
                    }

                    if (this.radioClampNone.Checked)
                    {
                        dataRow.Clamping = 0;
                    }
                    else if (this.radioClampOnEU.Checked)
                    {
                        dataRow.Clamping = 1;
                    }
                    else if (this.radioClampAsSpecified.Checked)
                    {
                        dataRow.Clamping = 2;
                    }
                    else
                    {
                        dataRow.Clamping = 0;
                    }

                    dataRow.HighEU = dHighEU;
                    dataRow.LowEU = dLowEU;
                    dataRow.HighIR = dHighIR;
                    dataRow.LowIR = dLowIR;
                    dataRow.HighClamp = dHighClamp;
                    dataRow.LowClamp = dLowClamp;

                    dataRow.EndEdit();

                    // Update database
                    if (m_compMDB.UpdateData_Conversions())
                    {
                        // After a successful save, the "$Conversions" sequence is advanced and the
                        // sequence table saved. The selected node is then renamed and the controls
                        // reloaded, which disables the buttons again.
                        m_compMDB.AddSequenceNum("$Conversions");
                        m_compMDB.UpdateData_IDSequences();
                        // reset flag
                        IsModifiedState(false);
                        // set node text
                        treeView.SelectedNode.Text = this.txtName.Text;
                        RefreshConfiguration();
                    }
                    else
                    {
                        string strMessage;
                        string strTitle;
                        strMessage = "Failed to apply setting.";
                        strTitle = "Error";
                        MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // Reached when the ID no longer matches exactly one row, for example if the
                    // row was removed from the table elsewhere.
                    string strMessage;
                    string strTitle;
                    strMessage = "Failed to apply setting. Can not get the information of database!";
                    strTitle = "Error";
                    MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
				return true;
			}
			catch (Exception f)
			{
                string strMessage;
                string strTitle;
                strMessage = f.Message;
                strTitle = "Error";
                MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
			}
		}
        
        /// <summary>
        /// Checks only that fields are non-empty, not that they are numeric. An empty name or any
        /// empty numeric box shows an error and returns false. The IR boxes are required even when
        /// their group is disabled.
        /// </summary>
        private bool CheckInputName()
        {
            if (this.txtName.Text.Length == 0)
            {
                string strMessage;
                string strTitle;
                strMessage = "Can't update Conversions '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\<empty>'. ";
                strMessage = strMessage + "Value in field 'Name' is require.";
                strTitle = "Error";
                MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            if (this.txtHighEU.Text.Length == 0 ||
                this.txtLowEU.Text.Length == 0 ||
                this.txtLowIR.Text.Length == 0 ||
                this.txtHighIR.Text.Length == 0 ||
                this.txtLowClamp.Text.Length == 0 ||
                this.txtHighClamp.Text.Length == 0 )
            {
                string strMessage;
                string strTitle;
                strMessage = "Please enter a double value.";
                strTitle = "Error";
                MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Shared by all text boxes. Any edit, even one that restores the original text, enables
        /// Apply and Reset.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            IsModifiedState(true);
        }
      
        /// <summary>
        /// Disables the IR boxes for type None. The handler does not test Checked, so it also runs
        /// when None loses its check.
        /// </summary>
        private void radioTypeNone_CheckedChanged(object sender, EventArgs e)
        {
            this.gbxIR.Enabled = false;
            IsModifiedState(true);
        }

        /// <summary>
        /// Linear and Square root both enable the IR boxes. Their values are saved for every type,
        /// including None.
        /// </summary>
        private void radioTypeLinear_CheckedChanged(object sender, EventArgs e)
        {
            this.gbxIR.Enabled = true;
            IsModifiedState(true);
        }

        private void radioTypeSquare_CheckedChanged(object sender, EventArgs e)
        {
            this.gbxIR.Enabled = true;
            IsModifiedState(true);
        }

        /// <summary>
        /// Only As specified enables the clamp boxes. None and Clamp on EU disable them, but their
        /// values are still validated and saved.
        /// </summary>
        private void radioClampNone_CheckedChanged(object sender, EventArgs e)
        {
            this.gbxClampParam.Enabled = false;
            IsModifiedState(true);
        }

        private void radioClampOnEU_CheckedChanged(object sender, EventArgs e)
        {
            this.gbxClampParam.Enabled = false;
            IsModifiedState(true);
        }

        private void radioClampAsSpecified_CheckedChanged(object sender, EventArgs e)
        {
            this.gbxClampParam.Enabled = true;
            IsModifiedState(true);
        }

        /// <summary>
        /// Enter in any hooked text box or radio button acts as Apply, but only while Apply is
        /// enabled. For a new entry it inserts through NewOne; otherwise it updates through
        /// ApplyDataSet. The result is ignored because both methods report their own failures.
        /// </summary>
        private void ctlKeyPressEnterApply(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (this.btnApply.Enabled)
                {
                    if(m_IsNew == true)
                    {
                        this.NewOne();
                    }
                    else
                    {
                        ApplyDataSet();
                    }
                }
            }
        }

        /// <summary>
        /// Text boxes and radio buttons share the same Enter handling.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }

        private void radio_KeyPress(object sender, KeyPressEventArgs e)
        {
            ctlKeyPressEnterApply(e);
        }    

        /// <summary>
        /// For a new entry, Reset discards it: selection moves to the placeholder's parent and the
        /// placeholder node is removed. For an existing row it reloads the stored values, dropping
        /// any unsaved edits.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (m_IsNew)
            {
                // keep select the Conversions node to avoid crash when treeView focuse at ActionObj node
                this.treeView.SelectedNode = this.m_inTreeNode.Parent;
                // remove the newly added in tree view
                if (m_inTreeNode.Parent != null)
                {
                    // Only the tree node is removed. The form stays open with m_IsNew still true,
                    // and no row was ever added for it.
                    m_inTreeNode.Remove();
                }
            }
            else
            {
                this.RefreshConfiguration();
            }
        }

        /// <summary>
        /// Inserts when the entry is still new and updates otherwise. Once NewOne succeeds, the
        /// same button switches to updating.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (m_IsNew)
            {
                this.NewOne();
            }
            else
            {
                ApplyDataSet();
            }
        }

        /// <summary>
        /// Fills defaults for a new entry: name NewConversion, Linear, Clamp on EU, EU 0 to 100, IR
        /// 0 to 10000, clamp 0 to 100. Unlike RefreshConfiguration, it leaves Apply and Reset
        /// enabled so the defaults can be saved unchanged. m_bIsModified stays false, so closing
        /// without edits does not prompt.
        /// </summary>
        private void InitialConfiguration()
        {
            m_bRefreshConfiguration = true;

            // initial default value
            this.txtName.Text = "NewConversion";

            // These assignments fire the CheckedChanged handlers, which still set the enabled
            // state of gbxIR and gbxClampParam. Only IsModifiedState looks at
            // m_bRefreshConfiguration.
            this.radioTypeLinear.Checked = true;
            this.radioClampOnEU.Checked = true;

            this.txtHighEU.Text = "100";
            this.txtLowEU.Text = "0";
            this.txtHighIR.Text = "10000";
            this.txtLowIR.Text = "0";
            this.txtHighClamp.Text = "100";
            this.txtLowClamp.Text = "0";

            m_bRefreshConfiguration = false;

            this.btnApply.Enabled = true;
            this.btnReset.Enabled = true;
            m_bIsModified = false;
        }

        /// <summary>
        /// Public hook that lets the host move keyboard focus to the name box.
        /// </summary>
        public void Focus_txtName()
        {
            txtName.Focus();
        }

        /// <summary>
        /// When a new entry closes, the user is first offered a save if anything changed. The
        /// placeholder is then removed only if m_IsNew is still true, meaning the entry was never
        /// saved or the save failed. A successful NewOne clears m_IsNew, so the saved node
        /// survives.
        /// </summary>
        private void FormConversions_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_IsNew)
            {
                // confirm to apply changing
                ConfirmApply();
            }

            if (m_IsNew)
            {
                // Tree repainting is suspended while the placeholder node is removed.
                treeView.BeginUpdate();

                if (m_inTreeNode.Parent != null)
                {
                    //remove newly added note
                    m_inTreeNode.Remove();
                }

                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Asks Yes/No only when m_bIsModified is set. Yes saves through NewOne or ApplyDataSet and
        /// ignores the result; No does nothing. It is called only for new entries, so closing an
        /// edited existing row does not prompt.
        /// </summary>
        private void ConfirmApply()
        {
            if (m_bIsModified)
            {
                string strMessageW;
                string strTitle;
                strMessageW = "The data has been changed.\n";
                strMessageW += "Do you want to save the changes?";
                strTitle = "Confirm";

                if (MessageBox.Show(strMessageW, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (m_IsNew)
                    {
                        this.NewOne();
                    }
                    else
                    {
                        ApplyDataSet();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a new Conversions row from the controls and, on success, turns this form into an
        /// editor for that row. Validation matches ApplyDataSet except for the name check, which
        /// scans every row in the table regardless of ParentID.
        /// </summary>
        private bool NewOne()
        {
            try
            {
                if (!CheckInputName())
                {
                    return false;
                }

                //check duplicate of name
                for (int i = 0; i < m_compMDB.dataSet.Conversions.Rows.Count; i++)
                {
                    if (this.txtName.Text == m_compMDB.dataSet.Conversions[i].Name)//if name duplicated
                    {
                        string strMessage;
                        string strMessage2;
                        string strTitle;
                        strMessage = "Can't insert Conversion '\\\\" + this.treeView.SelectedNode.Parent.FullPath + "\\" + this.txtName.Text + "'. ";
                        strMessage2 = "Conversion with the name you specified already exists. Specify a different Conversion name.";
                        strTitle = "Error";
                        MessageBox.Show(strMessage + strMessage2, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                double dHighEU;
                double dLowEU;
                double dHighIR;
                double dLowIR;
                double dHighClamp;
                double dLowClamp;

                dHighEU = Convert.ToDouble(this.txtHighEU.Text);
                dLowEU = Convert.ToDouble(this.txtLowEU.Text);
                dHighIR = Convert.ToDouble(this.txtHighIR.Text);
                dLowIR = Convert.ToDouble(this.txtLowIR.Text);
                dHighClamp = Convert.ToDouble(this.txtHighClamp.Text);
                dLowClamp = Convert.ToDouble(this.txtLowClamp.Text);

                if (dLowEU >= dHighEU)
                {
                    string strMessage;
                    string strTitle;
                    strMessage = "Low EU >= High EU";
                    strTitle = "Error";
                    MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtLowEU.Focus();
                    return false;
                }

                if (dLowClamp >= dHighClamp)
                {
                    string strMessage;
                    string strTitle;
                    strMessage = "Low Clamp >= High Clamp";
                    strTitle = "Error";
                    MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtLowClamp.Focus();
                    return false;
                }

                Advantech.CompOPC.DataSetTCP.IDSequencesDataTable IDSequences = m_compMDB.dataSet.IDSequences;
                Advantech.CompOPC.DataSetTCP.ConversionsDataTable dataTable = m_compMDB.dataSet.Conversions;

                Advantech.CompOPC.DataSetTCP.ConversionsRow dataRow = dataTable.NewConversionsRow();
                dataRow.BeginEdit();

                dataRow.Name = this.txtName.Text;

                if (this.radioTypeNone.Checked)
                {
                    dataRow.Type = 0;
                }
                else if (this.radioTypeLinear.Checked)
                {
                    dataRow.Type = 1;
                }
                else if (this.radioTypeSquare.Checked)
                {
                    dataRow.Type = 2;
                }
                else
                {
                    dataRow.Type = 0;
                }

                if (this.radioClampNone.Checked)
                {
                    dataRow.Clamping = 0;
                }
                else if (this.radioClampOnEU.Checked)
                {
                    dataRow.Clamping = 1;
                }
                else if (this.radioClampAsSpecified.Checked)
                {
                    dataRow.Clamping = 2;
                }
                else
                {
                    dataRow.Clamping = 0;
                }


                dataRow.HighEU = dHighEU;
                dataRow.LowEU = dLowEU;
                dataRow.HighIR = dHighIR;
                dataRow.LowIR = dLowIR;
                dataRow.HighClamp = dHighClamp;
                dataRow.LowClamp = dLowClamp;

                // ID comes from the "Conversions" sequence row and Sequence from "$Conversions".
                // Each value is read and then incremented; for example, a sequence at 7 gives the
                // new row 7 and leaves 8 for the next insert.
                Advantech.CompOPC.DataSetTCP.IDSequencesRow IDSequencesrow;
                IDSequencesrow = IDSequences.FindBySeqName("Conversions");
                dataRow.ID = IDSequencesrow.ID; // get ID from IDSequences
                IDSequencesrow.ID += 1;         // IDSequences to be updated in RDBMS

                dataRow.ParentID = 1; // Conversions access key of RDBMS

                Advantech.CompOPC.DataSetTCP.IDSequencesRow row = IDSequences.FindBySeqName("$Conversions");
                dataRow.Sequence = row.ID; // get ID from IDSequences
                row.ID += 1;         // IDSequences to be updated in RDBMS

                // The sequence table is saved before the new row is added and saved, so the
                // sequences stay advanced even if the Conversions update then fails.
                m_compMDB.UpdateData_IDSequences();

                dataRow.EndEdit();
                dataTable.AddConversionsRow(dataRow);

                // Update database
                if (m_compMDB.UpdateData_Conversions())
                {
                    // reset flag
                    IsModifiedState(false);

                    // m_ID must hold the new ID before the node Tag is set and before
                    // RefreshConfiguration, which selects by m_ID.
                    m_ID = dataRow.ID;

                    m_inTreeNode.Text = this.txtName.Text;
                    // The placeholder node gets a regular font and the conversion icon, along with
                    // its new text and tag.
                    m_inTreeNode.NodeFont = new Font(treeView.Font, FontStyle.Regular); ;
                    // set icon of node
                    m_inTreeNode.ImageIndex = (int)TreeNodeImageIndex.conversion;
                    m_inTreeNode.SelectedImageIndex = (int)TreeNodeImageIndex.conversion;
                    m_inTreeNode.Tag = m_ID; // set tag

                    m_IsNew = false; // not ture, to avoid trigger 'NewOne' again when panel index change.
                    RefreshConfiguration();
                }
                else
                {
                    string strMessage;
                    string strTitle;
                    strMessage = "Failed to add new conversion.";
                    strTitle = "Error";
                    MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (Exception f)
            {
                // Parsing errors and any failure from the dataset calls end up here as an error
                // box with a false result.
                string strMessage;
                string strTitle;
                strMessage = f.Message;
                strTitle = "Exception";
                MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
