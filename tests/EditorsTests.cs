/*
 * Each test opens a fresh database and builds the tree through TestDb.Host. It adds either a
 * placeholder node, for a new row, or a saved node made by Node, for an existing row, and then
 * embeds the editor. The editor's private controls are reached by name, and btnApply_Click is
 * invoked directly. Assertions check the row in the dataSet, the node's images, Tag and text, and,
 * after TestDb.Reopen, what reached the file. Refusals are counted through the captions
 * DialogCloser collects while it answers the boxes.
 */
using System.Data;
using System.Windows.Forms;
using Advantech.CompOPC;
using Advantech.WinCtlLib;
using Xunit;

namespace AdamOPC.Tests
{
    /// <summary>
    /// FormDevices, FormDataItems, FormTemplateFolders and FormAlarmLimit, driven as FormMain
    /// embeds them: a new row from its placeholder, a saved row changed, and each refusal.
    /// </summary>
    public class EditorsTests
    {
        /// <summary>
        /// A saved node, as RefreshTreeView builds it.
        /// </summary>
        private static TreeNode Node(TreeNode parent, string name, int image, int tag)
        {
            TreeNode n = parent.Nodes.Add(name);
            n.ImageIndex = image;
            // Tag carries the row's ID, as the placeholder nodes show once an apply has saved
            // them.
            n.Tag = tag;
            return n;
        }

        /// <summary>
        /// A row that a list offers, with the next ID.
        /// </summary>
        private static void AddRow(DataTable tab, string name)
        {
            DataRow r = tab.NewRow();
            // IDs follow the row count, so the first row added gets 1; the tests then select it at
            // list index 1 and expect 1 to be stored.
            r["ID"] = tab.Rows.Count + 1;
            r["ParentID"] = 1;
            r["Name"] = name;
            tab.Rows.Add(r);
        }

        private static T Ctl<T>(Form form, string name)
        {
            return TestDb.Field<T>(form, name);
        }

        private static void Apply(Form form)
        {
            // Null sender and arguments are enough for the handler, and no visible button is
            // needed.
            TestDb.Call(form, "btnApply_Click", null, null);
        }

        /// <summary>
        /// Checks the named check box or writes the text into the named control, applies, and
        /// returns the captions of the boxes that were shown.
        /// </summary>
        private static string[] ApplyWith(Form form, string control, string text)
        {
            Control c = Ctl<Control>(form, control);
            // A CheckBox is only checked and the text is ignored, which lets the use-template case
            // pass null.
            if (c is CheckBox) ((CheckBox)c).Checked = true; else c.Text = text;
            using (DialogCloser closer = new DialogCloser(DialogResult.OK))
            {
                Apply(form);
                // The captions are copied before the closer is disposed; an apply that shows no
                // box returns an empty array.
                return closer.Captions.ToArray();
            }
        }

        [Fact]
        public void DeviceIsCreatedFromItsPlaceholderAndEdited()
        {
            CompMDB db = TestDb.Open();
            AddRow(db.dataSet.DeviceParameters, "Params");
            TestDb.Host host = new TestDb.Host();
            TreeNode node = host.Placeholder(host.Tree.Nodes[0], "NewDevice", 22);
            FormDevices form = new FormDevices(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            form.Focus_txtName();
            Ctl<TextBox>(form, "txtName").Text = "Dev1";
            Ctl<UserCtl_IP>(form, "userCtl_IP").IP = "10.0.0.7";
            Ctl<NumericUpDown>(form, "numUpDownAddress").Value = 7;
            Ctl<TextBox>(form, "txtRead").Text = "2000";
            // Index 1 picks the parameter set added above with ID 1, which the row must then store
            // in Parameters.
            Ctl<ComboBox>(form, "cbxParameters").SelectedIndex = 1;
            Apply(form);

            DataSetTCP.DevicesRow row = db.dataSet.Devices.FindByID(1);
            // Port 502, write timeout 1000, ParentID and Sequence are not set by the test, so they
            // come from the form or the table's defaults.
            Assert.Equal(new object[] { "Dev1", "10.0.0.7", 502, 7, 2000, 1000, 1, 1, 1 },
                new object[] { row.Name, row.IPAddress, row.TCPPort, row.Address, row.ReadTimeout, row.WriteTimeout, row.Parameters, row.ParentID, row.Sequence });
            Assert.True(row.IsTemplateIDSimpleNull());
            // The placeholder node is turned into the saved node in place: its images go from 22
            // to 3, and its Tag takes the new ID.
            Assert.Equal(new object[] { 3, 3, 1, "Dev1" }, new object[] { node.ImageIndex, node.SelectedImageIndex, node.Tag, node.Text });
            form.Close();

            // SelectedNode is set before the constructor that takes an existing ID; the rename
            // check below shows that the editor updates this same node.
            host.Tree.SelectedNode = node;
            form = new FormDevices(ref db, ref host.Tree, ref host.Status, 1);
            host.Embed(form);
            Assert.Equal("2000", Ctl<TextBox>(form, "txtRead").Text);
            Ctl<TextBox>(form, "txtName").Text = "Dev2";
            Ctl<CheckBox>(form, "chbxSimulate").Checked = true;
            Apply(form);
            row = TestDb.Reopen(db).dataSet.Devices.FindByID(1);
            // Parameters and ReadTimeout were not touched in the edit, so they must keep their
            // saved values after the reopen.
            Assert.Equal(new object[] { "Dev2", true, 1, 2000 }, new object[] { row.Name, row.Simulate, row.Parameters, row.ReadTimeout });
            Assert.Equal("Dev2", node.Text);
            form.Close();
            host.Close();
        }

        [Fact]
        public void ClosingANewDeviceSavesItWhenChangedAndAskedElseDropsIt()
        {
            CompMDB db = TestDb.Open();
            TestDb.Host host = new TestDb.Host();
            TreeNode node = host.Placeholder(host.Tree.Nodes[0], "NewDevice", 22);
            FormDevices form = new FormDevices(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            Ctl<TextBox>(form, "txtName").Text = "Dev1";
            using (DialogCloser closer = new DialogCloser(DialogResult.Yes))
            {
                // Closing with an unsaved change asks exactly once, captioned Confirm, and the Yes
                // answer saves the device just as an apply would.
                form.Close();
                Assert.Equal(new[] { "Confirm" }, closer.Captions);
            }
            Assert.Equal("Dev1", db.dataSet.Devices.FindByID(1).Name);
            Assert.Equal(3, node.ImageIndex);

            TreeNode unchanged = host.Placeholder(host.Tree.Nodes[0], "NewDevice", 22);
            form = new FormDevices(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            // A second placeholder closed without any change is removed from the tree without a
            // question and adds no row; the first device's node stays in place.
            form.Close();
            Assert.Null(unchanged.Parent);
            Assert.Same(host.Tree.Nodes[0], node.Parent);
            Assert.Equal(1, db.dataSet.Devices.Count);
            host.Close();
        }

        [Theory]
        [InlineData("txtName", "")]
        [InlineData("txtName", "2Dev")]
        [InlineData("txtName", "Dev-1")]
        [InlineData("txtName", "Dev1")]
        [InlineData("txtRead", "0")]
        [InlineData("txtWrite", "60001")]
        [InlineData("txtSuspendPeriod", "3600001")]
        [InlineData("txtTimeoutToSuspend", "101")]
        [InlineData("txtStarAddrBase", "65536")]
        [InlineData("chbxUseTemplate", null)]
        public void DeviceRefusesBadInput(string control, string text)
        {
            CompMDB db = TestDb.Open();
            TestDb.Host host = new TestDb.Host();
            // A saved sibling named Dev1 makes the Dev1 case a duplicate name.
            Node(host.Tree.Nodes[0], "Dev1", 3, 9);
            TreeNode node = host.Placeholder(host.Tree.Nodes[0], "NewDevice", 22);
            FormDevices form = new FormDevices(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            // Each case breaks a single rule: an empty name, a name that starts with a digit or
            // holds a hyphen, a duplicate name, a numeric field outside what it accepts, or the
            // use-template box checked. Exactly one Error box must be shown.
            Assert.Equal(new[] { "Error" }, ApplyWith(form, control, text));
            // Nothing is saved after a refusal: the table stays empty and the placeholder keeps
            // image 22.
            Assert.Equal(0, db.dataSet.Devices.Count);
            Assert.Equal(22, node.ImageIndex);
            host.Close();
        }

        [Fact]
        public void DataItemIsCreatedUnderADeviceAndATemplateItemEdited()
        {
            CompMDB db = TestDb.Open();
            AddRow(db.dataSet.Conversions, "Scale");
            TestDb.Host host = new TestDb.Host();
            // The placeholder sits under a device node whose Tag 4 becomes the item's ParentID.
            TreeNode node = host.Placeholder(Node(host.Tree.Nodes[0], "Dev1", 3, 4), "NewDataItem", 24);
            FormDataItems form = new FormDataItems(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            form.Focus_txtName();
            Ctl<TextBox>(form, "txtName").Text = "AI0";
            Ctl<ComboBox>(form, "cbxLocationType").SelectedIndex = 3;
            Ctl<TextBox>(form, "txtStartAddr").Text = "40";
            Ctl<ComboBox>(form, "cbxModbusType").SelectedIndex = 2;
            Ctl<CheckBox>(form, "chbxUseConversion").Checked = true;
            Ctl<ComboBox>(form, "cbxConversion").SelectedIndex = 1;
            Apply(form);

            // An item created directly under a device is saved in DataItemsRoot, with Sequence 1
            // and the chosen conversion.
            DataSetTCP.DataItemsRootRow row = db.dataSet.DataItemsRoot.FindByID(1);
            Assert.Equal(new object[] { "AI0", 4, 1, 3, 40, 2, true, 1 },
                new object[] { row.Name, row.ParentID, row.Sequence, row.LocationType, row.StartingAddress, row.ModbusType, row.UseConversion, row.Conversion });
            // No simulation signal or limit alarm was chosen, so both stay null.
            Assert.True(row.IsSimulationSignalNull() && row.IsLimitAlarmDefinitionNull());
            Assert.Equal(new object[] { 6, 7, 1 }, new object[] { node.ImageIndex, node.SelectedImageIndex, node.Tag });

            // An item of a parameterized template folder, reselected in the same editor.
            DataRow item = db.dataSet.Template2DataItems.NewRow();
            item["ID"] = 1; item["ParentID"] = 5; item["Name"] = "Offset"; item["StartingAddressOffset"] = 3;
            db.dataSet.Template2DataItems.Rows.Add(item);
            Assert.True(db.UpdateData_Template2DataItems());
            // The folder node's Tag 5 matches the template item's ParentID, placing the row under
            // that folder in the tree.
            TreeNode folder = Node(Node(host.Tree.Nodes[5], "T2", 16, 2), "F", 19, 5);
            host.Tree.SelectedNode = Node(folder, "Offset", 6, 1);
            // Moving the same editor to row 1 loads the template item, which the offset 3 shown in
            // the address box confirms.
            form.SetCurrencyManagerPos(1);
            Assert.Equal("3", Ctl<TextBox>(form, "txtStartAddr").Text);
            Ctl<TextBox>(form, "txtName").Text = "Offset2";
            // An offset of 0 is accepted here, whereas 0 as an address under a device is refused
            // by the next test.
            Ctl<TextBox>(form, "txtStartAddr").Text = "0";
            Apply(form);
            CompMDB again = TestDb.Reopen(db);
            Assert.Equal("Offset2", again.dataSet.Template2DataItems.FindByID(1).Name);
            Assert.Equal(0, again.dataSet.Template2DataItems.FindByID(1).StartingAddressOffset);
            // The root item saved earlier must be untouched by the edit made in the same editor.
            Assert.Equal("AI0", again.dataSet.DataItemsRoot.FindByID(1).Name);
            form.Close();
            host.Close();
        }

        /// <summary>
        /// A Modbus address runs from 1, an offset in a parameterized template from 0.
        /// </summary>
        [Theory]
        [InlineData(3, "0")]
        [InlineData(19, "65536")]
        public void DataItemRefusesAnAddressOutOfRange(int parentImage, string address)
        {
            CompMDB db = TestDb.Open();
            TestDb.Host host = new TestDb.Host();
            // The parent's image decides which range is checked: image 3 puts the address 0
            // against the address range, and image 19 puts 65536 against the offset range.
            TreeNode node = host.Placeholder(Node(host.Tree.Nodes[0], "Parent", parentImage, 1), "NewDataItem", 24);
            FormDataItems form = new FormDataItems(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            Assert.Equal(new[] { "Error" }, ApplyWith(form, "txtStartAddr", address));
            // The placeholder keeps image 24, so the refused item was not saved.
            Assert.Equal(24, node.ImageIndex);
            host.Close();
        }

        [Theory]
        [InlineData(15, 29, "Template1Folders", 17, 18)]
        [InlineData(16, 30, "Template2Folders", 19, 20)]
        public void TemplateFolderIsCreatedNestedAndEdited(int rootImage, int newImage, string table, int image, int selectedImage)
        {
            CompMDB db = TestDb.Open();
            TestDb.Host host = new TestDb.Host();
            // The root node's Tag 7 becomes the ParentID of both folders.
            TreeNode root = Node(host.Tree.Nodes[5], "T", rootImage, 7);
            TreeNode outer = host.Placeholder(root, "NewFolder", newImage);
            FormTemplateFolders form = new FormTemplateFolders(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            Ctl<TextBox>(form, "txtName").Text = "F1";
            Apply(form);
            // The inner placeholder is put under the outer node after that node is saved, so its
            // RecursiveParentID becomes the outer folder's ID 1, while the outer folder stores
            // DBNull.
            TreeNode inner = host.Placeholder(outer, "NewFolder", newImage);
            form = new FormTemplateFolders(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            // The name is left unchanged, so the inner folder is saved with the placeholder's
            // text, NewFolder.
            Ctl<CheckBox>(form, "chbxSimulate").Checked = true;
            Apply(form);

            DataTable tab = db.dataSet.Tables[table];
            DataRow r1 = tab.Rows.Find(1), r2 = tab.Rows.Find(2);
            Assert.Equal(new object[] { "F1", 7, System.DBNull.Value, false }, new[] { r1["Name"], r1["ParentID"], r1["RecursiveParentID"], r1["Simulate"] });
            Assert.Equal(new object[] { "NewFolder", 7, 1, true }, new[] { r2["Name"], r2["ParentID"], r2["RecursiveParentID"], r2["Simulate"] });
            // Both saved nodes take the image pair given by the theory data, and their Tags take
            // IDs 1 and 2.
            Assert.Equal(new object[] { image, selectedImage, 1, image, selectedImage, 2 },
                new object[] { outer.ImageIndex, outer.SelectedImageIndex, outer.Tag, inner.ImageIndex, inner.SelectedImageIndex, inner.Tag });

            host.Tree.SelectedNode = outer;
            form = new FormTemplateFolders(ref db, ref host.Tree, ref host.Status, 1);
            host.Embed(form);
            Ctl<TextBox>(form, "txtName").Text = "F3";
            Apply(form);
            Assert.Equal("F3", TestDb.Reopen(db).dataSet.Tables[table].Rows.Find(1)["Name"]);
            host.Close();
        }

        /// <summary>
        /// A saved folder may take the name of a folder in another folder, not of one beside it,
        /// and no folder may be nameless.
        /// </summary>
        [Fact]
        public void TemplateFolderRefusesANameTakenBesideItOrEmpty()
        {
            CompMDB db = TestDb.Open();
            TestDb.Host host = new TestDb.Host();
            TreeNode root = Node(host.Tree.Nodes[5], "T", 15, 7);
            TreeNode f2 = Node(root, "F2", 17, 2);
            TreeNode f3 = Node(f2, "F3", 17, 3);
            string[] names = { "F1", "F2", "F3" };
            // Rows 1 and 2 sit directly under the root with Tag 7, and row 3 sits inside row 2,
            // which matches nodes F2 and F3; row 1 has no node.
            for (int i = 0; i < 3; i++)
            {
                DataRow r = db.dataSet.Template1Folders.NewRow();
                r["ID"] = i + 1; r["ParentID"] = 7; r["Name"] = names[i];
                if (i == 2) r["RecursiveParentID"] = 2;
                db.dataSet.Template1Folders.Rows.Add(r);
            }
            Assert.True(db.UpdateData_Template1Folders());

            host.Tree.SelectedNode = f3;
            FormTemplateFolders form = new FormTemplateFolders(ref db, ref host.Tree, ref host.Status, 3);
            host.Embed(form);
            // Renaming F3 to F1 raises no box, because F1 is not beside F3.
            Assert.Empty(ApplyWith(form, "txtName", "F1"));
            host.Tree.SelectedNode = f2;
            // Selecting F2 and moving the editor to row 2 makes it edit F2, which lies beside F1,
            // so the same name is now refused.
            form.SetCurrencyManagerPos(2);
            Assert.Equal(new[] { "Error" }, ApplyWith(form, "txtName", "F1"));
            Assert.Equal(new[] { "Error" }, ApplyWith(form, "txtName", ""));
            // After the refusals F2 keeps its name, while row 3 keeps the F1 it accepted.
            Assert.Equal("F2", db.dataSet.Template1Folders.FindByID(2).Name);
            Assert.Equal("F1", db.dataSet.Template1Folders.FindByID(3).Name);
            host.Close();
        }

        [Fact]
        public void LimitAlarmIsCreatedFromItsPlaceholderAndEdited()
        {
            CompMDB db = TestDb.Open();
            TestDb.Host host = new TestDb.Host();
            TreeNode node = host.Placeholder(host.Tree.Nodes[4], "NewLimitAlarmDefinition", 37);
            FormAlarmLimit form = new FormAlarmLimit(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            form.Focus_txtName();
            Ctl<TextBox>(form, "txtName").Text = "Tank";
            Ctl<TextBox>(form, "txtHiHi").Text = "95.5";
            Ctl<NumericUpDown>(form, "numUD_Severity").Value = 700;
            Apply(form);

            DataSetTCP.LimitAlarmDefinitionsRow row = db.dataSet.LimitAlarmDefinitions.FindByID(1);
            // Only the name, HiHi and the severity were typed; HiValue 80, UpdateRate 5, Enable
            // and the message body are what a new definition gets without them.
            Assert.Equal(new object[] { "Tank", 95.5, 80.0, 700, 5.0, true, "Limit Alarm", 1, 1 },
                new object[] { row.Name, row.HiHiValue, row.HiValue, row.Severity, row.UpdateRate, row.Enable, row.MessageBody, row.ParentID, row.Sequence });
            // The placeholder's image 37 becomes 35 for both images, and its Tag takes ID 1.
            Assert.Equal(new object[] { 35, 35, 1 }, new object[] { node.ImageIndex, node.SelectedImageIndex, node.Tag });

            host.Tree.SelectedNode = node;
            form = new FormAlarmLimit(ref db, ref host.Tree, ref host.Status, 1);
            host.Embed(form);
            Assert.Equal("95.5", Ctl<TextBox>(form, "txtHiHi").Text);
            // The HiHi shown on reopening the editor proves it loaded row 1, and the change to
            // LoLo must then reach the file.
            Ctl<TextBox>(form, "txtLoLo").Text = "-5";
            Apply(form);
            Assert.Equal(-5.0, TestDb.Reopen(db).dataSet.LimitAlarmDefinitions.FindByID(1).LoLoValue);
            host.Close();
        }

        [Theory]
        [InlineData("txtName", "")]
        [InlineData("txtName", "Tank")]
        [InlineData("txtLo", "")]
        [InlineData("txtHi", "high")]
        public void LimitAlarmRefusesBadInput(string control, string text)
        {
            CompMDB db = TestDb.Open();
            // The existing row named Tank makes the Tank case a duplicate name.
            AddRow(db.dataSet.LimitAlarmDefinitions, "Tank");
            TestDb.Host host = new TestDb.Host();
            TreeNode node = host.Placeholder(host.Tree.Nodes[4], "NewLimitAlarmDefinition", 37);
            FormAlarmLimit form = new FormAlarmLimit(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            // Each case must show exactly one box, but only the count is checked, not the caption.
            Assert.Single(ApplyWith(form, control, text));
            // The count stays 1, the row added before the form opened, and the placeholder keeps
            // image 37.
            Assert.Equal(1, db.dataSet.LimitAlarmDefinitions.Count);
            Assert.Equal(37, node.ImageIndex);
            host.Close();
        }
    }
}
