/*
 * Exercises CompMDB against a database from TestDb.Open. Rows are added through the helpers and
 * saved with the matching UpdateData_ call. Each check made after TestDb.Reopen therefore tests
 * what reached the file, not what stayed in the in-memory dataSet. The cases cover repeated saves
 * of an edited row, sequence counters, cascading deletes of a device or a folder, a refused
 * conversion delete, and a failed SetConnection that leaves the open database in place.
 */
using System.Windows.Forms;
using Advantech.CompOPC;
using Xunit;

namespace AdamOPC.Tests
{
    public class CompMDBTests
    {
        /// <summary>
        /// Saves the Devices table at once and asserts the save succeeded, so a refused save stops
        /// the test at the row that caused it rather than at a later check.
        /// </summary>
        static DataSetTCP.DevicesRow AddDevice(CompMDB db, int id)
        {
            DataSetTCP.DevicesRow row = db.dataSet.Devices.NewDevicesRow();
            row.ID = id; row.ParentID = 1; row.Name = "Dev" + id; row.IPAddress = "127.0.0.1"; row.TCPPort = 502;
            db.dataSet.Devices.AddDevicesRow(row);
            Assert.True(db.UpdateData_Devices());
            return row;
        }

        /// <summary>
        /// A null parentFolder stores DBNull in RecursiveParentID, which the tests use for a folder
        /// directly under its device; a value nests the folder inside that folder.
        /// </summary>
        static DataSetTCP.FoldersRow AddFolder(CompMDB db, int id, int device, int? parentFolder)
        {
            DataSetTCP.FoldersRow row = db.dataSet.Folders.NewFoldersRow();
            row.ID = id; row.ParentID = device; row.Name = "F" + id;
            if (parentFolder.HasValue) row.RecursiveParentID = parentFolder.Value; else row.SetRecursiveParentIDNull();
            db.dataSet.Folders.AddFoldersRow(row);
            Assert.True(db.UpdateData_Folders());
            return row;
        }

        /// <summary>
        /// Only a non-null conversion sets UseConversion and Conversion, so an item without one
        /// leaves both at the table's defaults.
        /// </summary>
        static DataSetTCP.DataItemsRow AddItem(CompMDB db, int id, int folder, int? conversion)
        {
            DataSetTCP.DataItemsRow row = db.dataSet.DataItems.NewDataItemsRow();
            row.ID = id; row.ParentID = folder; row.Name = "AI" + id;
            if (conversion.HasValue) { row.UseConversion = true; row.Conversion = conversion.Value; }
            db.dataSet.DataItems.AddDataItemsRow(row);
            Assert.True(db.UpdateData_DataItems());
            return row;
        }

        [Fact]
        public void SavedRowsAndEditsComeBackWhenReopened()
        {
            CompMDB db = TestDb.Open();
            Assert.Equal(0, db.dataSet.Devices.Count);
            // The row is saved once by AddDevice and then saved again after the rename, so the
            // reopen shows whether a second save of an already saved row writes the change.
            DataSetTCP.DevicesRow dev = AddDevice(db, 5);
            dev.Name = "Renamed";
            Assert.True(db.UpdateData_Devices());

            CompMDB again = TestDb.Reopen(db);
            Assert.Equal(1, again.dataSet.Devices.Count);
            Assert.Equal("Renamed", again.dataSet.Devices.FindByID(5).Name);
            Assert.Equal(502, again.dataSet.Devices.FindByID(5).TCPPort);
            // Parameters is never set, so it must come back null rather than as some default.
            Assert.True(again.dataSet.Devices.FindByID(5).IsParametersNull());
        }

        [Fact]
        public void CountersAdvanceAndAreSaved()
        {
            CompMDB db = TestDb.Open();
            // A counter that has never been advanced reads 1.
            Assert.Equal(1, db.GetSequenceNum("Devices"));
            db.AddSequenceNum("Devices");
            // Devices is advanced once (1 to 2) and $Devices twice (1 to 3), so the two names must
            // count separately even though they differ only by the leading $.
            db.AddSequenceNum("$Devices");
            db.AddSequenceNum("$Devices");
            Assert.True(db.UpdateData_IDSequences());

            CompMDB again = TestDb.Reopen(db);
            Assert.Equal(2, again.GetSequenceNum("Devices"));
            Assert.Equal(3, again.GetSequenceNum("$Devices"));
            // A counter never advanced still reads 1 after the reopen, so saving counters does not
            // start the others.
            Assert.Equal(1, again.GetSequenceNum("$DigitalAlarmDefinitions"));
        }

        [Fact]
        public void DeletedDeviceTakesItsFoldersAndItems()
        {
            CompMDB db = TestDb.Open();
            AddDevice(db, 1);
            AddDevice(db, 2);
            AddFolder(db, 10, 1, null);
            AddFolder(db, 11, 1, 10);
            AddFolder(db, 20, 2, null);
            AddItem(db, 100, 11, null);
            AddItem(db, 200, 20, null);

            // FormDeleting needs a tree, a status label and a list; blank ones are enough to drive
            // the delete without showing anything.
            TreeView tree = new TreeView();
            ToolStripStatusLabel status = new ToolStripStatusLabel();
            ListView list = new ListView();
            FormDeleting deleting = new FormDeleting(ref db, ref tree, ref status, ref list);
            // DeleteOne is called before DeleteOneSucceed, and both must report true for device 1
            // to be removed.
            Assert.True(deleting.DeleteOne((int)eVisualIcon.DeviceRoot, 1, 2));
            Assert.True(deleting.DeleteOneSucceed((int)eVisualIcon.DeviceRoot, 2));

            // Device 1 takes folder 10, its nested folder 11 and item 100 inside folder 11, while
            // device 2's folder 20 and item 200 remain, both in memory and in the file.
            Assert.Null(db.dataSet.Devices.FindByID(1));
            Assert.Null(db.dataSet.Folders.FindByID(10));
            Assert.Null(db.dataSet.Folders.FindByID(11));
            Assert.Null(db.dataSet.DataItems.FindByID(100));
            Assert.NotNull(db.dataSet.DataItems.FindByID(200));
            CompMDB again = TestDb.Reopen(db);
            Assert.Equal(1, again.dataSet.Folders.Count);
            Assert.Equal(1, again.dataSet.DataItems.Count);
        }

        [Fact]
        public void DeletedFolderTakesNestedFoldersFromMemoryToo()
        {
            CompMDB db = TestDb.Open();
            AddDevice(db, 1);
            AddFolder(db, 10, 1, null);
            AddFolder(db, 11, 1, 10);
            AddItem(db, 100, 11, null);
            // Only the outer folder is deleted, yet after the save the nested folder must be gone
            // from memory too (count 0), and item 100 inside it must be gone from the file.
            db.dataSet.Folders.FindByID(10).Delete();
            Assert.True(db.UpdateData_Folders());
            Assert.Equal(0, db.dataSet.Folders.Count);
            Assert.Equal(0, TestDb.Reopen(db).dataSet.DataItems.Count);
        }

        [Fact]
        public void ConversionInUseIsNotDeleted()
        {
            CompMDB db = TestDb.Open();
            DataSetTCP.ConversionsRow conv = db.dataSet.Conversions.NewConversionsRow();
            conv.ID = 3; conv.ParentID = 1; conv.Name = "Scale";
            db.dataSet.Conversions.AddConversionsRow(conv);
            Assert.True(db.UpdateData_Conversions());
            AddDevice(db, 1);
            AddFolder(db, 10, 1, null);
            // Item 100 names conversion 3, which is what makes the later delete of that conversion
            // fail.
            AddItem(db, 100, 10, 3);

            db.dataSet.Conversions.FindByID(3).Delete();
            Assert.False(db.UpdateData_Conversions());
            // The refused delete is taken back, so the list still shows the conversion.
            Assert.Equal("Scale", db.dataSet.Conversions.FindByID(3).Name);
            Assert.Equal(1, TestDb.Reopen(db).dataSet.Conversions.Count);

            // Once the item no longer uses it, the conversion goes.
            db.dataSet.DataItems.FindByID(100).Delete();
            Assert.True(db.UpdateData_DataItems());
            db.dataSet.Conversions.FindByID(3).Delete();
            Assert.True(db.UpdateData_Conversions());
        }

        [Fact]
        public void OpeningAFileThatIsNoDatabaseKeepsTheOpenOne()
        {
            CompMDB db = TestDb.Open();
            // PathDatabase is taken before the failed open, to prove afterwards that it did not
            // change.
            string open = db.PathDatabase;
            string bad = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(bad, "Standard Jet DB");
            // The failed open may show a message box; DialogCloser answers it so the test does not
            // block on it.
            using (new DialogCloser())
                Assert.False(db.SetConnection(bad, "", "", ""));
            Assert.Equal(open, db.PathDatabase);
        }
    }
}
