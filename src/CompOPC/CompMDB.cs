// The configuration database. No Access engine runs here: the database file is the DataSetTCP
// written as XML with its schema, at the path the user names (the dialogs keep *.mdb). Each
// UpdateData_X writes the pending adds, edits and deletes of one table into that file and keeps
// the rules the Access database kept by itself: deleting a container deletes what it contains,
// and a row that something still uses is not deleted.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Advantech.CompOPC
{
    public class CompMDB
    {
        /// <summary>
        /// Stored codes of a data item's LocationType (the Modbus areas) and ModbusType; the code is
        /// the index into each list.
        /// </summary>
        public static readonly string[] LocationTypes = { "0X", "1X", "3X", "4X" };
        public static readonly string[] ModbusTypes = { "BOOL", "INT", "UINT", "DINT", "UDINT", "FLOAT" };

        private static readonly string[] ItemTables = { "DataItemsRoot", "DataItems", "Template1DataItemsRoot", "Template1DataItems", "Template2DataItemsRoot", "Template2DataItems" };

        /// <summary>
        /// Container, contained table, column holding the container's ID.
        /// </summary>
        private static readonly string[,] Contents = {
            { "Devices", "Folders", "ParentID" }, { "Devices", "DataItemsRoot", "ParentID" },
            { "Folders", "Folders", "RecursiveParentID" }, { "Folders", "DataItems", "ParentID" },
            { "Template1FoldersRoot", "Template1Folders", "ParentID" }, { "Template1FoldersRoot", "Template1DataItemsRoot", "ParentID" },
            { "Template1Folders", "Template1Folders", "RecursiveParentID" }, { "Template1Folders", "Template1DataItems", "ParentID" },
            { "Template2FoldersRoot", "Template2Folders", "ParentID" }, { "Template2FoldersRoot", "Template2DataItemsRoot", "ParentID" },
            { "Template2Folders", "Template2Folders", "RecursiveParentID" }, { "Template2Folders", "Template2DataItems", "ParentID" },
        };

        /// <summary>
        /// Used table, using table, column holding the used row's ID. A data item's references are
        /// added for each of the six item tables in Uses().
        /// </summary>
        private static readonly string[,] References = {
            { "DeviceParameters", "Devices", "Parameters" },
            { "Template1FoldersRoot", "Devices", "TemplateIDSimple" }, { "Template1FoldersRoot", "Folders", "TemplateIDSimple" },
            { "Template2FoldersRoot", "Devices", "TemplateIDParam" }, { "Template2FoldersRoot", "Folders", "TemplateIDParam" },
        };
        private static readonly string[,] ItemReferences = {
            { "Conversions", "Conversion" }, { "SimulationSignals", "SimulationSignal" },
            { "LimitAlarmDefinitions", "LimitAlarmDefinition" }, { "DigitalAlarmDefinitions", "DigitalAlarmDefinition" },
        };

        public DataSetTCP dataSet = new DataSetTCP();
        public string PathDatabase = "";

        /// <summary>
        /// Opens the database file and fills every table. The GUIDs and password belonged to the
        /// Access file and are not used by the XML file. On failure the open database stays and
        /// the reason is shown, because the callers show nothing.
        /// </summary>
        public bool SetConnection(string i_strPath, string i_strDataBaseGUID, string i_strServerGUID, string i_strPassword)
        {
            try
            {
                dataSet = Read(i_strPath);
                PathDatabase = i_strPath;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can't open database " + i_strPath + ": " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private static DataSetTCP Read(string i_strPath)
        {
            DataSetTCP ds = new DataSetTCP();
            ds.ReadXml(i_strPath, XmlReadMode.IgnoreSchema);
            if (ds.IDSequences.Count == 0)
                throw new InvalidDataException("The file is not a configuration database.");
            ds.AcceptChanges();
            return ds;
        }

        public int GetSequenceNum(string i_strSeqName)
        {
            return dataSet.IDSequences.FindBySeqName(i_strSeqName).ID;
        }

        public void AddSequenceNum(string i_strSeqName)
        {
            dataSet.IDSequences.FindBySeqName(i_strSeqName).ID += 1;
        }

        #region UpdateData / LoadData
        public bool UpdateData_Devices() { return Update(dataSet.Devices); }
        public bool UpdateData_Folders() { return Update(dataSet.Folders); }
        public bool UpdateData_DataItems() { return Update(dataSet.DataItems); }
        public bool UpdateData_DataItemsRoot() { return Update(dataSet.DataItemsRoot); }
        public bool UpdateData_Template1FoldersRoot() { return Update(dataSet.Template1FoldersRoot); }
        public bool UpdateData_Template2FoldersRoot() { return Update(dataSet.Template2FoldersRoot); }
        public bool UpdateData_Template1Folders() { return Update(dataSet.Template1Folders); }
        public bool UpdateData_Template2Folders() { return Update(dataSet.Template2Folders); }
        public bool UpdateData_Template1DataItems() { return Update(dataSet.Template1DataItems); }
        public bool UpdateData_Template2DataItems() { return Update(dataSet.Template2DataItems); }
        public bool UpdateData_Template1DataItemsRoot() { return Update(dataSet.Template1DataItemsRoot); }
        public bool UpdateData_Template2DataItemsRoot() { return Update(dataSet.Template2DataItemsRoot); }
        public bool UpdateData_Conversions() { return Update(dataSet.Conversions); }
        public bool UpdateData_SimulatoinSignals() { return Update(dataSet.SimulationSignals); }
        public bool UpdateData_DeviceParameters() { return Update(dataSet.DeviceParameters); }
        public bool UpdateData_LimitAlarmDefinitions() { return Update(dataSet.LimitAlarmDefinitions); }
        public bool UpdateData_DigitalAlarmDefinitions() { return Update(dataSet.DigitalAlarmDefinitions); }
        public bool UpdateData_IDSequences() { return Update(dataSet.IDSequences); }
        public bool UpdateData_Ports() { return Update(dataSet.Ports); }

        public void LoadData_Devices() { Load(dataSet.Devices); }
        public void LoadData_Folders() { Load(dataSet.Folders); }
        public void LoadData_DataItems() { Load(dataSet.DataItems); }
        public void LoadData_DataItemsRoot() { Load(dataSet.DataItemsRoot); }
        public void LoadData_Template1Folders() { Load(dataSet.Template1Folders); }
        public void LoadData_Template2Folders() { Load(dataSet.Template2Folders); }
        public void LoadData_Template1DataItems() { Load(dataSet.Template1DataItems); }
        public void LoadData_Template2DataItems() { Load(dataSet.Template2DataItems); }
        public void LoadData_Template1DataItemsRoot() { Load(dataSet.Template1DataItemsRoot); }
        public void LoadData_Template2DataItemsRoot() { Load(dataSet.Template2DataItemsRoot); }

        /// <summary>
        /// Writes the table's pending changes into the file, as a data adapter writes them to a
        /// database. Returns false, and takes the table's pending changes back, when the file
        /// refuses one: a deleted row still in use, an added row whose key exists, an edited row
        /// that no longer exists, or a file that can't be read or written.
        /// </summary>
        private bool Update(DataTable table)
        {
            try
            {
                DataSetTCP file = Read(PathDatabase);
                DataTable target = file.Tables[table.TableName];
                string strKey = table.PrimaryKey[0].ColumnName;
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        // A row that already went with its container is gone already.
                        DataRow old = target.Rows.Find(row[strKey, DataRowVersion.Original]);
                        if (old == null)
                            continue;
                        if (IsUsed(file, table.TableName, (int)old["ID"]))
                            return Refuse(table);
                        Remove(file, table.TableName, (int)old["ID"]);
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        DataRow old = target.Rows.Find(row[strKey, DataRowVersion.Original]);
                        if (old == null)
                            return Refuse(table);
                        old.ItemArray = row.ItemArray;
                    }
                    else if (row.RowState == DataRowState.Added)
                    {
                        if (target.Rows.Find(row[strKey]) != null)
                            return Refuse(table);
                        target.ImportRow(row);
                    }
                }
                file.AcceptChanges();
                file.WriteXml(PathDatabase, XmlWriteMode.WriteSchema);
                table.AcceptChanges();
                // Rows of the same table that went with a deleted container leave memory too.
                foreach (DataRow row in table.Select())
                    if (target.Rows.Find(row[strKey]) == null)
                        table.Rows.Remove(row);
                return true;
            }
            catch (Exception)
            {
                return Refuse(table);
            }
        }

        private static bool Refuse(DataTable table)
        {
            table.RejectChanges();
            return false;
        }

        /// <summary>
        /// The rows of i_strTable whose i_strColumn holds i_iID.
        /// </summary>
        private static List<DataRow> FindRows(DataSetTCP file, string i_strTable, string i_strColumn, int i_iID)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in file.Tables[i_strTable].Rows)
                if (row.RowState != DataRowState.Deleted && !row.IsNull(i_strColumn) && (int)row[i_strColumn] == i_iID)
                    rows.Add(row);
            return rows;
        }

        private static bool IsUsed(DataSetTCP file, string i_strTable, int i_iID)
        {
            for (int i = 0; i < References.GetLength(0); i++)
                if (References[i, 0] == i_strTable && FindRows(file, References[i, 1], References[i, 2], i_iID).Count > 0)
                    return true;
            for (int i = 0; i < ItemReferences.GetLength(0); i++)
                if (ItemReferences[i, 0] == i_strTable)
                    foreach (string strItems in ItemTables)
                        if (FindRows(file, strItems, ItemReferences[i, 1], i_iID).Count > 0)
                            return true;
            return false;
        }

        /// <summary>
        /// Deletes a row from the file with everything it contains, at every depth.
        /// </summary>
        private static void Remove(DataSetTCP file, string i_strTable, int i_iID)
        {
            for (int i = 0; i < Contents.GetLength(0); i++)
                if (Contents[i, 0] == i_strTable)
                    foreach (DataRow row in FindRows(file, Contents[i, 1], Contents[i, 2], i_iID))
                        if (row.RowState != DataRowState.Deleted)
                            Remove(file, Contents[i, 1], (int)row["ID"]);
            DataRow self = file.Tables[i_strTable].Rows.Find(i_iID);
            if (self != null && self.RowState != DataRowState.Deleted)
                self.Delete();
        }

        /// <summary>
        /// Reloads one table from the file, dropping its pending changes.
        /// </summary>
        private void Load(DataTable table)
        {
            DataTable source = Read(PathDatabase).Tables[table.TableName];
            table.Clear();
            foreach (DataRow row in source.Rows)
                table.ImportRow(row);
            table.AcceptChanges();
        }
        #endregion

        #region Display texts
        public string GetString_YesNo(bool i_bValue)
        {
            return i_bValue ? "Yes" : "No";
        }

        public string GetString_AlarmValue(bool i_bValue)
        {
            return i_bValue ? "True (1)" : "False (0)";
        }

        public string GetString_ConversionsType(int i_iType)
        {
            return GetString(new string[] { "None (make float)", "Linear", "Square root" }, i_iType);
        }

        public string GetString_ConversionsClamp(int i_iClamping)
        {
            return GetString(new string[] { "None", "Clamp on EU", "As specified" }, i_iClamping);
        }

        public string GetString_SimulationType(int i_iType)
        {
            return GetString(new string[] { "Read Count", "Write Count", "Random", "Ramp", "Sine", "Square", "Triangle", "Step" }, i_iType);
        }

        public string GetString_LocationType(int i_iType)
        {
            return GetString(LocationTypes, i_iType);
        }

        public string GetString_ModbusType(int i_iType)
        {
            return GetString(ModbusTypes, i_iType);
        }

        /// <summary>
        /// A code outside the list is shown as the number itself.
        /// </summary>
        private static string GetString(string[] i_strTexts, int i_iCode)
        {
            return (i_iCode >= 0 && i_iCode < i_strTexts.Length) ? i_strTexts[i_iCode] : i_iCode.ToString();
        }
        #endregion
    }
}
