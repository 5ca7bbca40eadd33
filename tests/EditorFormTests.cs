/*
 * Drives FormConversions from a placeholder node in a TestDb.Host tree. Its private text boxes are
 * filled through TestDb.Field, and btnApply_Click is invoked by name instead of clicking. The
 * first apply must create conversion 1 with sequence 1 and turn the placeholder into the saved
 * node (image 11, Tag 1, the new name). The second apply edits that same row and node; the reopen
 * shows the rename, the low EU value from the first apply, and the conversions counter advanced
 * from 1 to 2.
 */
using System.Windows.Forms;
using Advantech.CompOPC;
using Xunit;

namespace AdamOPC.Tests
{
    public class EditorFormTests
    {
        [Fact]
        public void ConversionIsCreatedFromItsPlaceholderAndEdited()
        {
            CompMDB db = TestDb.Open();
            TestDb.Host host = new TestDb.Host();
            TreeNode node = host.Placeholder(host.Tree.Nodes[1], "NewConversion", 25);
            FormConversions form = new FormConversions(ref db, ref host.Tree, ref host.Status);
            host.Embed(form);
            form.Focus_txtName();
            TestDb.Field<TextBox>(form, "txtName").Text = "Scale";
            TestDb.Field<TextBox>(form, "txtHighEU").Text = "50";
            TestDb.Field<TextBox>(form, "txtLowEU").Text = "0.125";
            TestDb.Call(form, "btnApply_Click", null, null);

            DataSetTCP.ConversionsRow row = db.dataSet.Conversions.FindByID(1);
            Assert.Equal("Scale", row.Name);
            Assert.Equal(50.0, row.HighEU);
            Assert.Equal(1, row.Sequence);
            Assert.Equal(1, row.ID);
            Assert.Equal(11, node.ImageIndex);
            Assert.Equal(1, (int)node.Tag);
            Assert.Equal("Scale", node.Text);

            TestDb.Field<TextBox>(form, "txtName").Text = "Scale2";
            TestDb.Call(form, "btnApply_Click", null, null);
            CompMDB again = TestDb.Reopen(db);
            Assert.Equal("Scale2", again.dataSet.Conversions.FindByID(1).Name);
            Assert.Equal(0.125, again.dataSet.Conversions.FindByID(1).LowEU);
            // The counter moved by exactly one, so the edit did not take a second ID.
            Assert.Equal(2, again.GetSequenceNum("Conversions"));
            Assert.Equal("Scale2", node.Text);
            form.Close();
            host.Close();
        }
    }
}
