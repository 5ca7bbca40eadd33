/*
 * Tests that drive the main window of the configuration program the way a user would. Each test
 * seeds a fresh database file through Start, which registers that file as the active database,
 * presses the demo button on the registration dialog and shows the main form. Menu and tool items
 * are then pressed through Click, and any form that opens meanwhile goes to the shared
 * DialogCloser, whose Act delegate is replaced for each click and whose Captions the tests inspect
 * afterwards. Assertions read the form's private tree, list and database by reflection through
 * TestDb, and most tests reopen the file with TestDb.Reopen to check what reached the disk.
 * TreeNodes lets a node collection be used with LINQ.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using AdamOPC.FormWizard;
using Advantech.CompOPC;
using Advantech.WinCtlLib;
using Xunit;

namespace AdamOPC.Tests
{
    /// <summary>
    /// Each job run from the main window as the program starts it: the active database from the
    /// registry, the demo trial asked for in the registration dialog, then the menus' handlers.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// The closer is built with DialogResult.Yes and a predicate that is false for the
        /// registration dialog, the deleting, multiplying and wizard forms, and any form whose type
        /// is named DialogForm. The file-dialog helper below handles that last kind. The
        /// save-before-New case in NewSaveAsAndOpenWorkOnTheFilesChosen depends on a question being
        /// answered Yes.
        /// </summary>
        private readonly DialogCloser closer = new DialogCloser(DialogResult.Yes,
            f => !(f is DlgRegister || f is FormDeleting || f is FormMultipling || f is FormWizardMain || f.GetType().Name == "DialogForm"));
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own file
        /// from TestDb.NewFile and no data is shared between tests.
        /// </summary>
        private readonly string m_strActive = TestDb.NewFile();
        /// <summary>
        /// Stays null until Start runs, which is why Dispose checks it.
        /// </summary>
        private FormMain main;

        /// <summary>
        /// These properties read the form's private fields on every access, so after New, Open or
        /// Save As they return whatever the form holds at that moment.
        /// </summary>
        private CompMDB Db { get { return TestDb.Field<CompMDB>(main, "m_compMDB"); } }
        private TreeView Tree { get { return TestDb.Field<TreeView>(main, "treeView"); } }
        private ListView List { get { return TestDb.Field<ListView>(main, "listView"); } }

        /// <summary>
        /// Fills the active database through fill, then starts the main window on it.
        /// </summary>
        private void Start(Action<CompMDB> fill)
        {
            CompMDB db = new CompMDB();
            // The fill delegate writes through this connection to the same file the main window
            // opens a few lines later.
            db.SetConnection(m_strActive, "", "", "");
            fill(db);
            // Persists the counters that NewId advanced while filling, so they reach the file
            // together with the rows.
            db.UpdateData_IDSequences();
            // The main window takes the active database from this registry value at start-up. That
            // is why the first test finds m_strActive in the title.
            Crypto.SetRegistryKey(UtInfo.rk_ActiveDbKeyName, UtInfo.rk_ActiveDbValueName, m_strActive);
            Crypto.SetRegistryKey(UtInfo.rk_ConfigDbKeyName, UtInfo.rk_NewDbValueName, TestDb.Blank);
            // The registration dialog appears while FormMain is being constructed, so Act must be
            // set before the new. Pressing its demo button puts the form in demo mode, which gives
            // the title its "[Demo]" prefix and sets the device limit that
            // DemoRefusesADeviceBeyondItsLimit runs into.
            closer.Act = f => { if (f is DlgRegister) TestDb.Call(f, "btnDemo_Click", null, null); };
            main = new FormMain();
            main.Show();
            // Cleared after start-up so that dialogs shown while starting cannot satisfy or break
            // the later Contains and Empty checks on Captions.
            closer.Captions.Clear();
        }

        /// <summary>
        /// Act is set before the click because a modal form opened by the handler blocks inside
        /// PerformClick, and the closer must already know how to deal with it. A null act also
        /// clears whatever Act an earlier click left behind.
        /// </summary>
        private void Click(string item, Action<Form> act = null)
        {
            closer.Act = act;
            // item is the name of the form's private field holding the menu or tool item, looked
            // up by reflection.
            TestDb.Field<ToolStripItem>(main, item).PerformClick();
            // Pumps pending window messages so that work queued by the handler has run before the
            // caller asserts.
            Application.DoEvents();
        }

        /// <summary>
        /// Types a path into a file dialog and presses its Open or Save button.
        /// </summary>
        private static Action<Form> FileDialog(string path)
        {
            return f =>
            {
                // Every other form passes through untouched, so the delegate can stay on Act while
                // other dialogs come and go.
                if (f.GetType().Name != "DialogForm") return;
                // The exact type test skips classes derived from ComboBox, and only editable
                // drop-down combos receive the path.
                foreach (Control c in All(f))
                    if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = path;
                // The button is pressed only after the path has been typed. Returning at the first
                // Save or Open button found means it is pressed at most once.
                foreach (Control c in All(f))
                    if (c is Button && (c.Text == "Save" || c.Text == "Open"))
                    {
                        ((Button)c).PerformClick();
                        return;
                    }
            };
        }

        /// <summary>
        /// A recursive pre-order walk: each control is yielded before its children, so controls
        /// nested inside panels or group boxes are found too.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        /// <summary>
        /// The editor embedded for the selected node or new entry is the first control in the lower
        /// panel of splitContainerUD. The cast throws if that control is not a Form, and the
        /// indexer throws if the panel is empty.
        /// </summary>
        private Form Editor { get { return (Form)TestDb.Field<SplitContainer>(main, "splitContainerUD").Panel2.Controls[0]; } }

        /// <summary>
        /// Takes the table's next ID and Sequence, as the editors do.
        /// </summary>
        private static int NewId(CompMDB db, string table)
        {
            // The value returned is the one read before incrementing. Plant relies on the first
            // call on each of its tables giving 1, since its rows point at each other by ID 1.
            int id = db.GetSequenceNum(table);
            db.AddSequenceNum(table);
            // The "$"-prefixed counter is advanced alongside the plain one, and
            // NewMenuCreatesEachKindUnderItsParent reads it back for two tables.
            db.AddSequenceNum("$" + table);
            return id;
        }

        private static void AddDevice(CompMDB db, int id, string name)
        {
            // The returned ID is discarded but both counters still advance once per device. When
            // devices are added with IDs 1, 2, 3 and so on, as in the demo-limit test, the
            // counters stay in step with those explicit IDs.
            NewId(db, "Devices");
            DataSetTCP.DevicesRow row = db.dataSet.Devices.NewDevicesRow();
            // Every device is placed under ParentID 1, so it appears directly under the Address
            // Space root.
            row.ID = id; row.ParentID = 1; row.Name = name; row.IPAddress = "10.0.0.1"; row.TCPPort = 502; row.Address = 1;
            db.dataSet.Devices.AddDevicesRow(row);
            // Each table is written back right after its row is added, one UpdateData call per
            // table.
            db.UpdateData_Devices();
        }

        /// <summary>
        /// A device Dev1 (ID 1) with a folder F1 (ID 1) holding an item AI1 (ID 1) that uses the
        /// conversion Scale (ID 1).
        /// </summary>
        private static void Plant(CompMDB db)
        {
            AddDevice(db, 1, "Dev1");
            DataSetTCP.FoldersRow folder = db.dataSet.Folders.NewFoldersRow();
            // F1's ParentID 1 is Dev1's ID, so the folder appears under the device both in the
            // tree and in the device's list.
            folder.ID = NewId(db, "Folders"); folder.ParentID = 1; folder.Name = "F1"; folder.SetRecursiveParentIDNull();
            db.dataSet.Folders.AddFoldersRow(folder);
            db.UpdateData_Folders();
            DataSetTCP.ConversionsRow conv = db.dataSet.Conversions.NewConversionsRow();
            conv.ID = NewId(db, "Conversions"); conv.ParentID = 1; conv.Name = "Scale";
            db.dataSet.Conversions.AddConversionsRow(conv);
            db.UpdateData_Conversions();
            DataSetTCP.DataItemsRow item = db.dataSet.DataItems.NewDataItemsRow();
            // ParentID 1 places AI1 in folder F1, and Conversion 1 points at Scale. This makes
            // Scale in use, so deleting it is refused in DeleteFromTreeAndListAndRefusedWhenInUse.
            item.ID = NewId(db, "DataItems"); item.ParentID = 1; item.Name = "AI1"; item.UseConversion = true; item.Conversion = 1;
            db.dataSet.DataItems.AddDataItemsRow(item);
            db.UpdateData_DataItems();
            DataSetTCP.DataItemsRootRow root = db.dataSet.DataItemsRoot.NewDataItemsRootRow();
            // AI0 hangs directly under the device rather than in a folder, which is why the
            // monitor later names it Dev1.AI0.
            root.ID = NewId(db, "DataItemsRoot"); root.ParentID = 1; root.Name = "AI0";
            db.dataSet.DataItemsRoot.AddDataItemsRootRow(root);
            db.UpdateData_DataItemsRoot();
        }

        public void Dispose()
        {
            // main is still null if Start never ran or failed before the form was assigned. The
            // closer is disposed only after the window has been closed.
            if (main != null)
                main.Close();
            closer.Dispose();
        }

        [Fact]
        public void StartOpensTheActiveDatabaseAsATrialDemo()
        {
            Start(Plant);
            Assert.Equal("[Demo] Northwind AdamOPC 1.0 - [" + m_strActive + "]", main.Text);
            // Devices are the children of the first root node.
            Assert.Equal("Dev1", Tree.Nodes[0].Nodes[0].Text);
            // The six roots come in this fixed order, and every later test indexes them by it: 0
            // is the address space, 1 conversions, 2 device parameters, 3 simulation signals, 4
            // alarms and 5 templates.
            Assert.Equal(new string[] { "Address Space", "Conversions", "Device Parameters", "Simulation Signals", "Alarm Definitions", "Templates" },
                new string[] { Tree.Nodes[0].Text, Tree.Nodes[1].Text, Tree.Nodes[2].Text, Tree.Nodes[3].Text, Tree.Nodes[4].Text, Tree.Nodes[5].Text });
            Assert.True(TestDb.Field<ToolStripItem>(main, "toolWizard").Enabled);
        }

        [Fact]
        public void NewSaveAsAndOpenWorkOnTheFilesChosen()
        {
            Start(Plant);
            string strNew = TestDb.NewFile() + ".new.mdb", strCopy = TestDb.NewFile() + ".copy.mdb";
            // A new conversion still unsaved is asked about, and saved, before the file changes.
            Tree.SelectedNode = Tree.Nodes[1];
            // Opens an editor for a new conversion. Typing Offset into it without applying leaves
            // the entry unsaved.
            Click("conversionToolStripMenuItem");
            TestDb.Field<TextBox>(Editor, "txtName").Text = "Offset";
            // Because the question is answered Yes, Offset is saved into the old file before New
            // switches to strNew. The new file starts with no devices and no conversions.
            Click("newToolStripMenuItem1", FileDialog(strNew));
            Assert.Equal(strNew, Db.PathDatabase);
            Assert.Empty(Tree.Nodes[0].Nodes);
            Assert.Empty(TestDb.Reopen(Db).dataSet.Conversions);

            // Reopening the first file shows Dev1 again, and Offset after Scale, which proves it
            // was saved before the switch.
            Click("openToolStripMenuItem", FileDialog(m_strActive));
            Assert.Equal("Dev1", Tree.Nodes[0].Nodes[0].Text);
            Assert.Equal(new string[] { "Scale", "Offset" }, Tree.Nodes[1].Nodes.Each().Select(n => n.Text).ToArray());

            // Save As moves PathDatabase to the copy, which holds Dev1 under ID 1 while the tree
            // keeps showing it.
            Click("saveAsToolStripMenuItem", FileDialog(strCopy));
            Assert.Equal(strCopy, Db.PathDatabase);
            Assert.Equal("Dev1", TestDb.Reopen(Db).dataSet.Devices.FindByID(1).Name);
            Assert.Equal("Dev1", Tree.Nodes[0].Nodes[0].Text);
        }

        [Fact]
        public void SetActiveDatabaseMakesTheEditedFileActive()
        {
            Start(Plant);
            string strCopy = TestDb.NewFile() + ".copy.mdb";
            Click("saveAsToolStripMenuItem", FileDialog(strCopy));
            // After Save As the file being edited is the copy, so the registry must now name
            // strCopy rather than the file Start registered.
            Click("setActiveDatabaseToolStripMenuItem");
            string strActive;
            Crypto.GetRegistryKey(UtInfo.rk_ActiveDbKeyName, UtInfo.rk_ActiveDbValueName, out strActive);
            Assert.Equal(strCopy, strActive);
        }

        [Fact]
        public void SelectingEachKindFillsTheListAndEmbedsItsEditor()
        {
            Start(db =>
            {
                Plant(db);
                // One row is added to each of seven more tables. Each row takes ParentID 1 and a
                // name ending in 1, which the list checks below expect.
                string[] tables = { "DeviceParameters", "SimulationSignals", "LimitAlarmDefinitions", "DigitalAlarmDefinitions", "Template1FoldersRoot", "Template2FoldersRoot", "Template1Folders" };
                foreach (string table in tables)
                {
                    DataRow row = db.dataSet.Tables[table].NewRow();
                    row["ID"] = NewId(db, table); row["ParentID"] = 1; row["Name"] = table + "1";
                    // Only the two alarm tables also get an UpdateRate and a Severity.
                    if (table.EndsWith("AlarmDefinitions"))
                    {
                        row["UpdateRate"] = 5.0;
                        row["Severity"] = 1;
                    }
                    db.dataSet.Tables[table].Rows.Add(row);
                    // The save method is called by name: UpdateData_ plus the table name, except
                    // that SimulationSignals uses UpdateData_SimulatoinSignals.
                    TestDb.Call(db, table == "SimulationSignals" ? "UpdateData_SimulatoinSignals" : "UpdateData_" + table);
                }
            });
            // Each row holds the node to select, the editor type expected or null to skip that
            // check, and the list texts expected or null. The nodes are captured before any
            // selection changes.
            object[][] kinds = {
                new object[] { Tree.Nodes[0], null, new string[] { "Dev1" } },
                new object[] { Tree.Nodes[0].Nodes[0], typeof(FormDevices), new string[] { "F1", "AI0" } },
                new object[] { Tree.Nodes[0].Nodes[0].Nodes[0], typeof(FormFolders), new string[] { "AI1" } },
                new object[] { Tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0], typeof(FormDataItems), null },
                new object[] { Tree.Nodes[1], null, new string[] { "Scale" } },
                new object[] { Tree.Nodes[1].Nodes[0], typeof(FormConversions), null },
                new object[] { Tree.Nodes[2], null, new string[] { "DeviceParameters1" } },
                new object[] { Tree.Nodes[2].Nodes[0], typeof(FormDeviceParameters), null },
                new object[] { Tree.Nodes[3], null, new string[] { "SimulationSignals1" } },
                new object[] { Tree.Nodes[3].Nodes[0], typeof(FormSimulations), null },
                new object[] { Tree.Nodes[4], null, new string[] { "LimitAlarmDefinitions1", "DigitalAlarmDefinitions1" } },
                new object[] { Tree.Nodes[4].Nodes[0], typeof(FormAlarmLimit), null },
                new object[] { Tree.Nodes[4].Nodes[1], typeof(FormAlarmDigital), null },
                new object[] { Tree.Nodes[5], null, new string[] { "Template1FoldersRoot1", "Template2FoldersRoot1" } },
                new object[] { Tree.Nodes[5].Nodes[0], typeof(FormTemplateFoldersRoot), new string[] { "Template1Folders1" } },
                new object[] { Tree.Nodes[5].Nodes[0].Nodes[0], typeof(FormTemplateFolders), null },
                new object[] { Tree.Nodes[5].Nodes[1], typeof(FormTemplateFoldersRoot), null },
            };
            foreach (object[] kind in kinds)
            {
                // Setting SelectedNode runs the form's selection handling, which refills List and
                // replaces the embedded editor before the checks.
                Tree.SelectedNode = (TreeNode)kind[0];
                if (kind[1] != null)
                    Assert.IsType((Type)kind[1], Editor);
                if (kind[2] != null)
                    Assert.Equal((string[])kind[2], List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            }
            // Browsing every kind of node must not raise a single message box.
            Assert.Empty(closer.Captions);
        }

        [Fact]
        public void NewMenuCreatesEachKindUnderItsParent()
        {
            Start(Plant);
            // Each row holds the parent to select, the name of the menu item field, the editor
            // type expected and the image index the new tree node must carry.
            object[][] kinds = {
                new object[] { Tree.Nodes[0], "deviceToolStripMenuItem", typeof(FormDevices), 3 },
                new object[] { Tree.Nodes[0].Nodes[0], "folderToolStripMenuItem", typeof(FormFolders), 4 },
                new object[] { Tree.Nodes[0].Nodes[0], "dataItemToolStripMenuItem", typeof(FormDataItems), 6 },
                new object[] { Tree.Nodes[1], "conversionToolStripMenuItem", typeof(FormConversions), 11 },
                new object[] { Tree.Nodes[2], "deviceParametersToolStripMenuItem", typeof(FormDeviceParameters), 32 },
                new object[] { Tree.Nodes[3], "simulationSignalToolStripMenuItem", typeof(FormSimulations), 13 },
                new object[] { Tree.Nodes[4], "limitAlarmDefinitionToolStripMenuItem", typeof(FormAlarmLimit), 35 },
                new object[] { Tree.Nodes[4], "digitalAlarmDefinitionToolStripMenuItem", typeof(FormAlarmDigital), 36 },
                new object[] { Tree.Nodes[5], "simpleTemplateFolderToolStripMenuItem", typeof(FormTemplateFoldersRoot), 15 },
                new object[] { Tree.Nodes[5], "parameterizedTemplateFolderToolStripMenuItem", typeof(FormTemplateFoldersRoot), 16 },
            };
            foreach (object[] kind in kinds)
            {
                TreeNode parent = (TreeNode)kind[0];
                // The count is taken before the click so the check below can show that exactly one
                // node was added, even though Apply is pressed twice.
                int iCount = parent.Nodes.Count;
                Tree.SelectedNode = parent;
                Click((string)kind[1]);
                Assert.IsType((Type)kind[2], Editor);
                TestDb.Call(Editor, "btnApply_Click", null, null);
                // Applied again, the saved entry takes the path that edits it.
                TestDb.Call(Editor, "btnApply_Click", null, null);
                Assert.Equal(iCount + 1, parent.Nodes.Count);
                // The new node is recognised by its icon and by an int Tag.
                Assert.Contains(parent.Nodes.Each(), n => n.ImageIndex == (int)kind[3] && n.Tag is int);
            }
            // Before this point the templates root had no children, so its first child is the
            // simple template folder the loop just created.
            TreeNode simple = Tree.Nodes[5].Nodes[0];
            Tree.SelectedNode = simple;
            Click("template1FolderToolStripMenuItem");
            TestDb.Call(Editor, "btnApply_Click", null, null);
            // The folder created inside the simple template must carry image index 17.
            Assert.Equal(17, simple.Nodes[0].ImageIndex);
            Assert.Empty(closer.Captions);

            CompMDB again = TestDb.Reopen(Db);
            // The four tables Plant seeds hold two rows each, Plant's row plus the one created
            // here. Every other table holds only the single row created by its menu item.
            Assert.Equal(new int[] { 2, 2, 2, 2, 1, 1, 1, 1, 1, 1, 1 }, new int[] { again.dataSet.Devices.Count, again.dataSet.Folders.Count,
                again.dataSet.DataItemsRoot.Count, again.dataSet.Conversions.Count, again.dataSet.DeviceParameters.Count,
                again.dataSet.SimulationSignals.Count, again.dataSet.LimitAlarmDefinitions.Count, again.dataSet.DigitalAlarmDefinitions.Count,
                again.dataSet.Template1FoldersRoot.Count, again.dataSet.Template2FoldersRoot.Count, again.dataSet.Template1Folders.Count });
            // Plant never touches these two tables, so their "$" counters reflect only the one
            // entry each created through the menus.
            Assert.Equal(new int[] { 3, 3 }, new int[] { again.GetSequenceNum("$DigitalAlarmDefinitions"), again.GetSequenceNum("$SimulationSignals") });
        }

        [Fact]
        public void DeleteFromTreeAndListAndRefusedWhenInUse()
        {
            Start(Plant);
            Tree.SelectedNode = Tree.Nodes[1].Nodes[0];
            // Scale is still used by AI1, so the delete is refused with an Error message. The row
            // stays in the file and the node stays in the tree.
            Click("deleteToolStripMenuItem");
            Assert.Contains("Error", closer.Captions);
            Assert.Equal(1, TestDb.Reopen(Db).dataSet.Conversions.Count);
            Assert.Single(Tree.Nodes[1].Nodes.Each());

            Tree.SelectedNode = Tree.Nodes[0].Nodes[0].Nodes[0];
            // With F1 selected, its list holds only AI1. Select all followed by the list's delete
            // item empties both the table and the folder node.
            Click("selectAllToolStripMenuItem");
            Click("deleteToolStripMenuItem1");
            Assert.Equal(0, TestDb.Reopen(Db).dataSet.DataItems.Count);
            Assert.Empty(Tree.Nodes[0].Nodes[0].Nodes[0].Nodes);

            // The device's list holds a folder and an item: each one's table is saved.
            Tree.SelectedNode = Tree.Nodes[0].Nodes[0];
            Click("selectAllToolStripMenuItem");
            Click("deleteToolStripMenuItem1");
            CompMDB again = TestDb.Reopen(Db);
            Assert.Equal(new int[] { 0, 0 }, new int[] { again.dataSet.Folders.Count, again.dataSet.DataItemsRoot.Count });
            Assert.Empty(Tree.Nodes[0].Nodes[0].Nodes);

            // This menu item acts on the selected tree node, which is still Dev1, and removes the
            // now empty device.
            Click("deleteToolStripMenuItem");
            Assert.Equal(0, TestDb.Reopen(Db).dataSet.Devices.Count);
            Assert.Empty(Tree.Nodes[0].Nodes);
        }

        [Fact]
        public void DeleteKeyOnTheEmptyTreeOfAMissingDatabaseDoesNothing()
        {
            // The fill deletes the file itself, so the main window starts with no database and an
            // empty tree.
            Start(db => File.Delete(db.PathDatabase));
            Assert.Empty(Tree.Nodes);
            // Calls the tree's key handler directly with a Delete key and the tree as sender. With
            // nothing selected, no message box may appear.
            TestDb.Call(main, "treeView_PreviewKeyDown", Tree, new PreviewKeyDownEventArgs(Keys.Delete));
            Assert.Empty(closer.Captions);
        }

        [Fact]
        public void CancelledDeletionKeepsTheItemsNotReached()
        {
            Start(Plant);
            Tree.SelectedNode = Tree.Nodes[0].Nodes[0];
            Click("selectAllToolStripMenuItem");
            CompMDB db = Db;
            TreeView tree = Tree;
            ListView list = List;
            ToolStripStatusLabel status = TestDb.Field<ToolStripStatusLabel>(main, "StatusLabelInfo");
            // The deleting form receives the main form's own database, tree, status label and
            // list, so its work lands in the state the assertions read.
            FormDeleting deleting = new FormDeleting(ref db, ref tree, ref status, ref list);
            deleting.Show();
            // A single timer tick deletes only the first selected entry, F1. Cancel then stops the
            // form before it reaches AI0.
            TestDb.Call(deleting, "timer1_Tick", null, EventArgs.Empty);
            TestDb.Call(deleting, "btnCancel_Click", null, EventArgs.Empty);
            CompMDB again = TestDb.Reopen(Db);
            Assert.Equal(new int[] { 0, 1 }, new int[] { again.dataSet.Folders.Count, again.dataSet.DataItemsRoot.Count });
            Assert.Equal(new string[] { "AI0" }, Tree.Nodes[0].Nodes[0].Nodes.Each().Select(n => n.Text).ToArray());
        }

        [Fact]
        public void MultiplyCopiesTheSelectedItem()
        {
            Start(Plant);
            Tree.SelectedNode = Tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
            // Asks for two copies of AI1. The copies are named AI11 and AI12 and saved, giving
            // three rows in all.
            Click("multiplyToolStripMenuItem", f =>
            {
                if (!(f is FormMultiplyItems)) return;
                TestDb.Field<NumericUpDown>(f, "numNumItems").Value = 2;
                TestDb.Call(f, "btnOK_Click", null, null);
            });
            Assert.Equal(new string[] { "AI1", "AI11", "AI12" }, new string[] { Tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0].Text,
                Tree.Nodes[0].Nodes[0].Nodes[0].Nodes[1].Text, Tree.Nodes[0].Nodes[0].Nodes[0].Nodes[2].Text });
            Assert.Equal(3, TestDb.Reopen(Db).dataSet.DataItems.Count);
        }

        [Fact]
        public void WizardAddsTheChosenDevice()
        {
            Start(Plant);
            // bDone makes sure the wizard is driven only once, even if Act runs again for the same
            // form.
            bool bDone = false;
            Click("toolWizard", f =>
            {
                if (!(f is FormWizardMain) || bDone) return;
                bDone = true;
                // The type-choosing page is taken from the wizard's private page array, indexed by
                // the Step_ActiveForm value.
                FormChooseType page = (FormChooseType)TestDb.Field<Form[]>(f, "m_Pages")[(int)Step_ActiveForm.fChooseType];
                TestDb.Field<ComboBox>(page, "cbxModule").SelectedItem = "Adam4051";
                TestDb.Call(f, "btnNext_Click", null, null);
                TestDb.Call(f, "btnNext_Click", null, null);
                TestDb.Call(f, "btnFinish_Click", null, null);
            });
            // The new device is the second child of Address Space and holds 16 items. Together
            // with AI0 that gives 17 DataItemsRoot rows in the file.
            Assert.Equal(new object[] { "ADAM_4051", 16 }, new object[] { Tree.Nodes[0].Nodes[1].Text, Tree.Nodes[0].Nodes[1].Nodes.Count });
            Assert.Equal(17, TestDb.Reopen(Db).dataSet.DataItemsRoot.Count);
        }

        [Fact]
        public void MonitorReadsTheStandInAtTheOptionsRate()
        {
            Start(Plant);
            Click("optionsToolStripMenuItem", f =>
            {
                if (!(f is FormOptions)) return;
                // Sets the update rate to 300, which must then show up as the subscription's
                // UpdateRate once monitoring starts.
                TestDb.Field<NumericUpDown>(f, "numUpdateRate").Value = 300;
                TestDb.Call(f, "btnOK_Click", null, null);
            });
            Tree.SelectedNode = Tree.Nodes[0].Nodes[0];
            // With Dev1 selected, the monitor lists its one root item, AI0, with NA in the fourth
            // column until the item is checked.
            Click("toolMonitor");
            ListView monitor = TestDb.Field<ListView>(main, "listViewMointor");
            Assert.Equal(new object[] { 1, "Dev1.AI0", "NA" }, new object[] { monitor.Items.Count, monitor.Items[0].Text, monitor.Items[0].SubItems[3].Text });
            Assert.Equal(300, TestDb.Field<Opc.Da.Subscription>(main, "m_subscription").State.UpdateRate);

            // Checking the item makes the monitor show "???", Bad and NotConnected in the first,
            // third and fourth subitems.
            monitor.Items[0].Checked = true;
            Assert.Equal(new string[] { "???", "Bad", "NotConnected" }, new string[] { monitor.Items[0].SubItems[1].Text, monitor.Items[0].SubItems[3].Text, monitor.Items[0].SubItems[4].Text });

            // Pressing the tool again stops monitoring, clears the server field and collapses the
            // monitor panel.
            Click("toolMonitor");
            Assert.Null(TestDb.Field<Opc.Da.Server>(main, "m_Server"));
            Assert.True(TestDb.Field<SplitContainer>(main, "splitContainerMainMonitor").Panel2Collapsed);
        }

        [Fact]
        public void DemoRefusesADeviceBeyondItsLimit()
        {
            // Seeds 31 devices with IDs 1 to 31. One more through the menu is refused with an
            // Information message, and the tree still shows 31 devices.
            Start(db => { for (int i = 1; i <= 31; i++) AddDevice(db, i, "Dev" + i); });
            Tree.SelectedNode = Tree.Nodes[0];
            Click("deviceToolStripMenuItem");
            Assert.Contains("Information", closer.Captions);
            Assert.Equal(31, Tree.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void AboutShowsTheProduct()
        {
            // An empty fill leaves the file without rows, which is enough for the About dialog.
            Start(db => { });
            string strShown = null;
            // The label text is captured while the dialog is open and checked only after the click
            // returns.
            Click("aboutApplicationToolStripMenuItem", f => { if (f is FormAboutApplication) strShown = TestDb.Field<Label>(f, "labName").Text; });
            Assert.Contains("AdamOPC", strShown);
        }
    }

    internal static class TreeNodes
    {
        /// <summary>
        /// TreeNodeCollection implements only the non-generic IEnumerable, so this casts each node
        /// in turn for LINQ and xUnit's collection asserts.
        /// </summary>
        public static IEnumerable<TreeNode> Each(this TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
                yield return n;
        }
    }
}
