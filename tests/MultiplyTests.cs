/*
 * Tests the item-multiplying dialogs against a new copy of the blank database for each test. Each
 * test first adds rows and tree nodes by hand and saves them. It then selects a node and runs
 * FormMultiplyItems and FormMultipling with typed-in numbers. Results are read back through a
 * second connection to the same file, so only rows that were saved count. They are also checked
 * against the tree nodes the dialogs added under the device.
 */
using System.Data;
using System.Windows.Forms;
using Advantech.CompOPC;
using Xunit;

namespace AdamOPC.Tests
{
    public class MultiplyTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary database
        /// file, host window and DataMultiply.
        /// </summary>
        private CompMDB db = TestDb.Open();
        private TestDb.Host host = new TestDb.Host();
        private DataMultiply data = new DataMultiply();

        /// <summary>
        /// Adds a row with the next ID of its table and its node as FormMain's tree shows it.
        /// </summary>
        private TreeNode Add(DataTable table, TreeNode parent, string name, int image, int selected)
        {
            DataRow row = table.NewRow();
            // The ID comes from the table's sequence, and the sequence is advanced right after, so
            // the next Add gets a higher ID rather than the same one.
            row["ID"] = db.GetSequenceNum(table.TableName);
            db.AddSequenceNum(table.TableName);
            // parent.Tag holds the parent row's ID. The root node's Tag is 1, as Host sets it.
            row["ParentID"] = parent.Tag;
            row["Name"] = name;
            table.Rows.Add(row);
            TreeNode node = parent.Nodes.Add(name);
            // The node's Tag is the row ID, which the tests later compare with the saved rows.
            node.Tag = row["ID"];
            node.ImageIndex = image;
            node.SelectedImageIndex = selected;
            return node;
        }

        /// <summary>
        /// Asks as FormMain.MultiplyProcess does, with the numbers typed, and on OK multiplies the
        /// selected node.
        /// </summary>
        private DialogResult Multiply(TreeNode selected, string text, int first, int place, int num, int addr, int step, bool withKey = true)
        {
            host.Tree.SelectedNode = selected;
            FormMultiplyItems ask = new FormMultiplyItems(ref db, ref host.Tree, ref host.Status, ref data, withKey);
            TestDb.Field<TextBox>(ask, "txtBasicText").Text = text;
            // The numeric boxes are filled through Text rather than Value, as typing would fill
            // them.
            TestDb.Field<NumericUpDown>(ask, "numFirstNum").Text = first.ToString();
            TestDb.Field<NumericUpDown>(ask, "numNumPlace").Text = place.ToString();
            TestDb.Field<NumericUpDown>(ask, "numNumItems").Text = num.ToString();
            TestDb.Field<NumericUpDown>(ask, "numFirstAddr").Text = addr.ToString();
            TestDb.Field<NumericUpDown>(ask, "numAddrIncrement").Text = step.ToString();
            // btnOK_Click runs inside a DialogCloser given OK. Whether the input was accepted is
            // read afterwards from ask.DialogResult.
            using (new DialogCloser(DialogResult.OK))
                TestDb.Call(ask, "btnOK_Click", null, null);
            // FormMultipling runs only when the first dialog accepted the numbers. Its closer
            // filters out FormMultipling itself, so the copying form is not the one it closes.
            if (ask.DialogResult == DialogResult.OK)
                using (new DialogCloser(DialogResult.OK, f => !(f is FormMultipling)))
                    new FormMultipling(ref db, ref host.Tree, ref host.Status, ref data).ShowDialog();
            return ask.DialogResult;
        }

        [Fact]
        public void DataItemIsCopiedWithNumberedNamesAndSteppedAddresses()
        {
            TreeNode dev = Add(db.dataSet.Devices, host.Tree.Nodes[0], "Dev", 3, 3);
            TreeNode item = Add(db.dataSet.DataItemsRoot, dev, "AI", 6, 7);
            // Saves the device, the item and the advanced sequence counters to the file before
            // multiplying, since the asserts read from a reopened connection.
            Assert.True(db.UpdateData_Devices() && db.UpdateData_DataItemsRoot() && db.UpdateData_IDSequences());

            // Basic text AI, first number 7 padded to 2 places, 3 copies, starting address 100
            // stepping by 10: the copies are AI07 at 100, AI08 at 110 and AI09 at 120.
            Assert.Equal(DialogResult.OK, Multiply(item, "AI", 7, 2, 3, 100, 10));

            CompMDB again = TestDb.Reopen(db);
            string[] names = { "AI07", "AI08", "AI09" };
            for (int i = 0; i < 3; i++)
            {
                DataRow[] rows = again.dataSet.DataItemsRoot.Select("Name = '" + names[i] + "'");
                Assert.Single(rows);
                Assert.Equal(100 + 10 * i, ((DataSetTCP.DataItemsRootRow)rows[0]).StartingAddress);
                Assert.Equal((int)dev.Tag, ((DataSetTCP.DataItemsRootRow)rows[0]).ParentID);
                // Index 0 under the device is the original AI, so copy i is node i + 1.
                Assert.Equal(names[i], dev.Nodes[i + 1].Text);
                Assert.Equal(rows[0]["ID"], dev.Nodes[i + 1].Tag);
            }
        }

        [Fact]
        public void FolderIsCopiedWithItsSubTree()
        {
            TreeNode dev = Add(db.dataSet.Devices, host.Tree.Nodes[0], "Dev", 3, 3);
            TreeNode folder = Add(db.dataSet.Folders, dev, "F", 4, 5);
            TreeNode inner = Add(db.dataSet.Folders, folder, "G", 4, 5);
            // A nested folder keeps the device as its ParentID and its enclosing folder as
            // RecursiveParentID. Add set G's ParentID to F, so it is rewritten here.
            db.dataSet.Folders.FindByID((int)inner.Tag).ParentID = (int)dev.Tag;
            db.dataSet.Folders.FindByID((int)inner.Tag).RecursiveParentID = (int)folder.Tag;
            Add(db.dataSet.DataItems, inner, "X", 6, 7);
            Add(db.dataSet.DataItems, folder, "Y", 6, 7);
            Assert.True(db.UpdateData_Devices() && db.UpdateData_Folders() && db.UpdateData_DataItems() && db.UpdateData_IDSequences());

            // Two copies, Copy1 and Copy2: place 0 adds no zero padding to the number.
            Assert.Equal(DialogResult.OK, Multiply(folder, "Copy", 1, 0, 2, 0, 0));

            CompMDB again = TestDb.Reopen(db);
            // F, G and a pair per copy make 6 folders. X, Y and two items per copy make 6 items.
            Assert.Equal(6, again.dataSet.Folders.Count);
            Assert.Equal(6, again.dataSet.DataItems.Count);
            for (int i = 1; i <= 2; i++)
            {
                DataSetTCP.FoldersRow copy = (DataSetTCP.FoldersRow)again.dataSet.Folders.Select("Name = 'Copy" + i + "'")[0];
                Assert.Equal((int)dev.Tag, copy.ParentID);
                // A copy sits straight under the device, so it has no RecursiveParentID, while its
                // copy of G points to it.
                Assert.True(copy.IsRecursiveParentIDNull());
                DataSetTCP.FoldersRow g = (DataSetTCP.FoldersRow)again.dataSet.Folders.Select("RecursiveParentID = " + copy.ID)[0];
                Assert.Equal("G", g.Name);
                Assert.Equal("X", again.dataSet.DataItems.Select("ParentID = " + g.ID)[0]["Name"]);
                Assert.Equal("Y", again.dataSet.DataItems.Select("ParentID = " + copy.ID)[0]["Name"]);

                // F is node 0, so Copy1 and Copy2 are nodes 1 and 2.
                TreeNode node = dev.Nodes[i];
                Assert.Equal("Copy" + i, node.Text);
                Assert.Equal(copy.ID, (int)node.Tag);
                Assert.Equal("G", node.Nodes[0].Text);
                Assert.Equal("X", node.Nodes[0].Nodes[0].Text);
                Assert.Equal("Y", node.Nodes[1].Text);
            }
        }

        [Fact]
        public void BadBasicTextAndDemoLimitAreRefused()
        {
            TreeNode dev = Add(db.dataSet.Devices, host.Tree.Nodes[0], "Dev", 3, 3);
            // These 498 items plus AI make 499 data items before any multiplying.
            for (int i = 0; i < 498; i++)
                Add(db.dataSet.DataItemsRoot, dev, "D" + i, 6, 7);
            TreeNode item = Add(db.dataSet.DataItemsRoot, dev, "AI", 6, 7);
            Assert.True(db.UpdateData_Devices() && db.UpdateData_DataItemsRoot() && db.UpdateData_IDSequences());

            // A basic text that starts with a digit, or one that holds a hyphen, is refused with
            // the key on.
            Assert.NotEqual(DialogResult.OK, Multiply(item, "1AI", 1, 0, 2, 0, 1));
            Assert.NotEqual(DialogResult.OK, Multiply(item, "A-I", 1, 0, 2, 0, 1));
            // 499 data items: without a key two more reach FormMain's limit of 501, three pass it.
            Assert.NotEqual(DialogResult.OK, Multiply(item, "AI", 1, 0, 3, 0, 1, false));
            Assert.Equal(DialogResult.OK, Multiply(item, "AI", 1, 0, 2, 0, 1, false));
            // The count of 501 shows that none of the refused attempts added a row.
            Assert.Equal(501, TestDb.Reopen(db).dataSet.DataItemsRoot.Count);
        }
    }
}
