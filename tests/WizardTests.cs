/*
 * Drives the device wizard page by page through its private Next, Finish, Cancel and page
 * handlers, with a new database copy and host tree for each test. Each test then reads the saved
 * rows back through a new connection and checks the nodes added under the address-space root.
 * Pages are reached through the wizard's m_Pages array indexed by Step_ActiveForm, so Page relies
 * on the enum's values matching that array's order.
 */
using System.Windows.Forms;
using AdamOPC.FormWizard;
using Advantech.CompOPC;
using Xunit;

namespace AdamOPC.Tests
{
    public class WizardTests
    {
        private readonly CompMDB db = TestDb.Open();
        private readonly TestDb.Host host = new TestDb.Host();
        private readonly FormWizardMain wizard;

        public WizardTests()
        {
            // The wizard shares the host's database, tree and status label, and is shown before
            // any handler is called.
            wizard = new FormWizardMain(ref db, ref host.Tree, ref host.Status);
            wizard.Show();
        }

        private T Page<T>(Step_ActiveForm step) where T : Form
        {
            // The cast throws if the page at that step is not of type T.
            return (T)TestDb.Field<Form[]>(wizard, "m_Pages")[(int)step];
        }

        private void Next()
        {
            TestDb.Call(wizard, "btnNext_Click", null, null);
        }

        private void Choose(int type, string module)
        {
            // In these tests, type 0 picks a 4000 module, 1 a 5000 rack and 2 a 6000 module, as
            // the asserted device Type shows. module must be an item in cbxModule.
            FormChooseType page = Page<FormChooseType>(Step_ActiveForm.fChooseType);
            TestDb.Field<ComboBox>(page, "cbxDeviceType").SelectedIndex = type;
            TestDb.Field<ComboBox>(page, "cbxModule").SelectedItem = module;
        }

        private void Finish()
        {
            TestDb.Call(wizard, "btnFinish_Click", null, null);
            // Finish may either dispose or hide the wizard; both count as closed. The host is
            // closed afterwards.
            Assert.True(wizard.IsDisposed || !wizard.Visible);
            host.Close();
        }

        [Fact]
        public void Finish4000AnalogModuleWritesItsItemsWithTheChosenConversion()
        {
            // Conversion 5 is saved to the file and also added as a node under the Conversions
            // root, Nodes[1], with Tag 5.
            DataSetTCP.ConversionsRow conv = db.dataSet.Conversions.NewConversionsRow();
            conv.ID = 5;
            conv.Name = "Scale";
            db.dataSet.Conversions.AddConversionsRow(conv);
            Assert.True(db.UpdateData_Conversions());
            host.Tree.Nodes[1].Nodes.Add("Scale").Tag = 5;

            Choose(0, "Adam4017");
            Next();
            // Two Nexts pass the choose-type page and the device-settings page, left at its
            // defaults, to reach the analog conversion page.
            Next();
            Form4XXXAIO_Conv page = Page<Form4XXXAIO_Conv>(Step_ActiveForm.f4XXXAIO_Conv);
            // Only the third channel is checked, so btnConfChecked_Click gives the chosen
            // conversion to AI_2 alone, while AI_0 keeps none.
            TestDb.Field<ListView>(page, "listViewInfo").Items[2].Checked = true;
            TestDb.Field<ComboBox>(page, "cbxConv").SelectedIndex = 1;
            TestDb.Call(page, "btnConfChecked_Click", null, null);
            Next();
            Finish();

            CompMDB again = TestDb.Reopen(db);
            DataSetTCP.DevicesRow dev = again.dataSet.Devices.FindByID(1);
            Assert.Equal("ADAM_4017", dev.Name);
            Assert.Equal(new object[] { 1, 1, 0, 1, "10.0.0.1", 502, 1000 }, new object[] { dev.ParentID, dev.Sequence, dev.Type, dev.Address, dev.IPAddress, dev.TCPPort, dev.ReadTimeout });
            Assert.Equal(8, again.dataSet.DataItemsRoot.Count);
            DataSetTCP.DataItemsRootRow ai2 = again.dataSet.DataItemsRoot.FindByID(3);
            // AI_2 is the third item written, so it gets ID 3 and Sequence 3. Its conversion is 5,
            // the Scale row.
            Assert.Equal(new object[] { "AI_2", 1, 3, 3, 3, 2, true, 5 }, new object[] { ai2.Name, ai2.ParentID, ai2.Sequence, ai2.LocationType, ai2.StartingAddress, ai2.ModbusType, ai2.UseConversion, ai2.Conversion });
            Assert.True(again.dataSet.DataItemsRoot.FindByID(1).IsConversionNull());
            Assert.False(again.dataSet.DataItemsRoot.FindByID(1).UseConversion);
            // IDs 1 to 8 are used, so the next ID in the sequence is 9.
            Assert.Equal(9, again.GetSequenceNum("DataItemsRoot"));

            TreeNode node = host.Tree.Nodes[0].Nodes[0];
            Assert.Equal(new object[] { "ADAM_4017", 1, 3, 3, 8 }, new object[] { node.Text, node.Tag, node.ImageIndex, node.SelectedImageIndex, node.Nodes.Count });
            Assert.Equal(new object[] { "AI_2", 3, 6, 7 }, new object[] { node.Nodes[2].Text, node.Nodes[2].Tag, node.Nodes[2].ImageIndex, node.Nodes[2].SelectedImageIndex });
        }

        [Fact]
        public void Finish6000DigitalModuleWritesItsCoils()
        {
            Choose(2, "Adam6050");
            Next();
            // Only the IP on the settings page is changed before moving on.
            TestDb.Field<Advantech.WinCtlLib.UserCtl_IP>(Page<FormDeviceSetting>(Step_ActiveForm.fDeviceSetting), "userCtl_IP").IP = "10.0.0.9";
            Next();
            Finish();

            CompMDB again = TestDb.Reopen(db);
            Assert.Equal(2, again.dataSet.Devices.FindByID(1).Type);
            Assert.Equal("10.0.0.9", again.dataSet.Devices.FindByID(1).IPAddress);
            Assert.Equal(18, again.dataSet.DataItemsRoot.Count);
            // DO_0 has ID 13, so 12 items were written before it, and its node sits at index 12.
            DataSetTCP.DataItemsRootRow do0 = again.dataSet.DataItemsRoot.FindByID(13);
            Assert.Equal(new object[] { "DO_0", 0, 17, 0, false }, new object[] { do0.Name, do0.LocationType, do0.StartingAddress, do0.ModbusType, do0.UseConversion });
            Assert.Equal(18, host.Tree.Nodes[0].Nodes[0].Nodes.Count);
            Assert.Equal("DO_0", host.Tree.Nodes[0].Nodes[0].Nodes[12].Text);
        }

        [Fact]
        public void Finish5000RackWritesAFolderPerUsedSlot()
        {
            Choose(1, "Adam5000L");
            FormChooseType page = Page<FormChooseType>(Step_ActiveForm.fChooseType);
            ListView slots = TestDb.Field<ListView>(page, "listViewSlots");
            Assert.Equal(4, slots.Items.Count);
            // Each pair is a slot index and a module. The selection is cleared first, so each
            // apply sets only that slot.
            foreach (object[] slot in new object[][] { new object[] { 0, "Adam5017" }, new object[] { 2, "Adam5051" } })
            {
                slots.SelectedItems.Clear();
                slots.Items[(int)slot[0]].Selected = true;
                TestDb.Field<ComboBox>(page, "cbxSlotModule").SelectedItem = slot[1];
                TestDb.Call(page, "btnSlotApply_Click", null, null);
            }
            Next();
            Next();
            Finish();

            CompMDB again = TestDb.Reopen(db);
            Assert.Equal(1, again.dataSet.Devices.FindByID(1).Type);
            // Slots 1 and 3 are left empty and get no folder. Only S0 and S2 are written, with IDs
            // 1 and 2, each named by its slot and module.
            Assert.Equal(new object[] { "S0_Adam5017", 1 }, new object[] { again.dataSet.Folders.FindByID(1).Name, again.dataSet.Folders.FindByID(1).ParentID });
            Assert.Equal("S2_Adam5051", again.dataSet.Folders.FindByID(2).Name);
            Assert.True(again.dataSet.Folders.FindByID(2).IsRecursiveParentIDNull());
            // Eight analog items in S0 with IDs 1 to 8, plus 16 digital items in S2 with IDs 9 to
            // 24, make 24.
            Assert.Equal(24, again.dataSet.DataItems.Count);
            DataSetTCP.DataItemsRow ai7 = again.dataSet.DataItems.FindByID(8), di0 = again.dataSet.DataItems.FindByID(9);
            Assert.Equal(new object[] { "AI_7", 1, 3, 8, 2 }, new object[] { ai7.Name, ai7.ParentID, ai7.LocationType, ai7.StartingAddress, ai7.ModbusType });
            Assert.Equal(new object[] { "DI_0", 2, 0, 33, 0 }, new object[] { di0.Name, di0.ParentID, di0.LocationType, di0.StartingAddress, di0.ModbusType });

            TreeNode dev = host.Tree.Nodes[0].Nodes[0];
            Assert.Equal(new object[] { "S0_Adam5017", 1, 4, 5, 8 }, new object[] { dev.Nodes[0].Text, dev.Nodes[0].Tag, dev.Nodes[0].ImageIndex, dev.Nodes[0].SelectedImageIndex, dev.Nodes[0].Nodes.Count });
            Assert.Equal(new object[] { "S2_Adam5051", 16, "DI_0", 9 }, new object[] { dev.Nodes[1].Text, dev.Nodes[1].Nodes.Count, dev.Nodes[1].Nodes[0].Text, dev.Nodes[1].Nodes[0].Tag });
        }

        [Fact]
        public void NextRefusesBadSettingsAndCancelWritesNothing()
        {
            // The two refused Nexts are expected to leave two captions, both Error, in the closer.
            using (DialogCloser closer = new DialogCloser(DialogResult.OK))
            {
                // Next with no module chosen keeps the wizard on fChooseType.
                Next();
                Assert.Equal(Step_ActiveForm.fChooseType, TestDb.Field<Step_ActiveForm>(wizard, "m_Step"));
                Choose(0, "Adam4017");
                Next();
                // A read timeout of 0 is refused, so Next stays on the device-settings page.
                TestDb.Field<TextBox>(Page<FormDeviceSetting>(Step_ActiveForm.fDeviceSetting), "txtRead").Text = "0";
                Next();
                Assert.Equal(Step_ActiveForm.fDeviceSetting, TestDb.Field<Step_ActiveForm>(wizard, "m_Step"));
                Assert.Equal(new[] { "Error", "Error" }, closer.Captions);
            }
            // Cancelling after the refusals writes nothing: there is no device, the Devices
            // sequence is still 1, and the root has no child node.
            TestDb.Call(wizard, "btnCancel_Click", null, null);
            Assert.True(wizard.IsDisposed || !wizard.Visible);
            CompMDB again = TestDb.Reopen(db);
            Assert.Equal(0, again.dataSet.Devices.Count);
            Assert.Equal(1, again.GetSequenceNum("Devices"));
            Assert.Empty(host.Tree.Nodes[0].Nodes);
            host.Close();
        }
    }
}
