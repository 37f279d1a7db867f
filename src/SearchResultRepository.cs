/*
 * Keeps scan results in an in-memory DataSet with two tables, device groups and devices. A
 * relation links each group's Id to the devices' GroupId. The data is saved as XML in a user
 * setting. The constructor builds the schema. Read replaces the contents with the stored XML and
 * adds a default group when no groups were loaded. Write serializes the data back and saves the
 * settings. AddDevInfo and UpdateDevInfo add or change device rows, and GetGroupNames lists
 * distinct group names.
 */
using System.Data;
using System.Linq;
using Scanner.Device;
using Scanner.Device.Series92;
using System.IO;

namespace Scanner
{
    public class SearchResultRepository
    {
        public SearchResultRepository()
        {
            this.CreateDataSet();
        }

        public DataSet DataSet
        {
            get
            {
                return this.dataSet;
            }
        }

        public DataTable DeviceGroupTable
        {
            get
            {
                return this.deviceGroupTable;
            }
        }

        public DataTable DeviceTable
        {
            get
            {
                return this.deviceTable;
            }
        }

        private void CreateDataSet()
        {
            this.deviceGroupTable = new DataTable();
            this.deviceGroupTable.TableName = "DeviceGroups";

            // Generated Ids start at 1 and step by 1, so they stay clear of the -1 that Read
            // assigns to the default group.
            DataColumn column = new DataColumn("Id", System.Type.GetType("System.Int32"));
            column.AutoIncrement = true;
            column.AutoIncrementSeed = 1;
            column.AutoIncrementStep = 1;
            this.deviceGroupTable.Columns.Add(column);

            column = new DataColumn("Name", System.Type.GetType("System.String"));
            this.deviceGroupTable.Columns.Add(column);

            // Groups are shown by Id, so the default group with Id -1 comes first.
            this.DeviceGroupTable.DefaultView.Sort = "Id asc";

            this.deviceTable = new DataTable();
            this.deviceTable.TableName = "Devices";

            column = new DataColumn("Id", System.Type.GetType("System.Int32"));
            column.AutoIncrement = true;
            column.AutoIncrementSeed = 1;
            column.AutoIncrementStep = 1;
            this.deviceTable.Columns.Add(column);

            column = new DataColumn("GroupId", System.Type.GetType("System.Int32"));
            this.deviceTable.Columns.Add(column);

            column = new DataColumn("DeviceName", System.Type.GetType("System.String"));
            this.deviceTable.Columns.Add(column);

            column = new DataColumn("DeviceNumber", System.Type.GetType("System.Byte"));
            this.deviceTable.Columns.Add(column);

            column = new DataColumn("DeviceSpeed", System.Type.GetType("System.Int32"));
            this.deviceTable.Columns.Add(column);

            column = new DataColumn("DeviceNote", System.Type.GetType("System.String"));
            this.deviceTable.Columns.Add(column);

            column = new DataColumn("DeviceAction", System.Type.GetType("System.String"));
            // The value can still be set while a row is detached, which is how AddDevInfo fills it
            // in. Once the row is in the table, the value cannot change.
            column.ReadOnly = true;
            this.deviceTable.Columns.Add(column);

            // Devices are listed by device number, not in insertion order.
            this.deviceTable.DefaultView.Sort = "DeviceNumber asc";

            this.dataSet = new DataSet("SearchResult");
            
            this.dataSet.Tables.Add(this.deviceGroupTable);
            this.dataSet.Tables.Add(this.deviceTable);

            // Adding the relation also creates a unique constraint on the group Id and a foreign
            // key on GroupId. A device row whose non-null GroupId matches no group is therefore
            // rejected when added.
            this.dataSet.Relations.Add("DeviceGroupsToDevices",
                                       this.deviceGroupTable.Columns["Id"],
                                       this.deviceTable.Columns["GroupId"]);
        }

        /// <summary>
        /// groupId must match an existing group Id, otherwise adding the row throws. Id is
        /// generated, the note starts empty, and the read-only action column gets a fixed label.
        /// </summary>
        public void AddDevInfo(int groupId, DevInfo devInfo)
        {
            DataRow newRow = this.deviceTable.NewRow();
            newRow["GroupId"] = groupId;
            newRow["DeviceName"] = devInfo.DeviceName;
            newRow["DeviceNumber"] = devInfo.DeviceNumber;
            newRow["DeviceSpeed"] = devInfo.PortSpeed;
            newRow["DeviceNote"] = "";
            newRow["DeviceAction"] = "удалить";
            this.deviceTable.Rows.Add(newRow);
        }

        public void UpdateDevInfo(DevInfo devInfo)
        {
            // First throws InvalidOperationException when no row has devInfo.SearchResultId. Only
            // the name, number and speed change; the group, note and action are kept.
            DataRow foundDevice = this.deviceTable.AsEnumerable().First(a => a.Field<int>("Id") == devInfo.SearchResultId);
            foundDevice["DeviceName"] = devInfo.DeviceName;
            foundDevice["DeviceNumber"] = devInfo.DeviceNumber;
            foundDevice["DeviceSpeed"] = devInfo.PortSpeed;
        }

        public string[] GetGroupNames()
        {
            // Groups with the same name appear only once, in the order of the table's rows.
            return this.deviceGroupTable.AsEnumerable().Select(a => a.Field<string>("Name")).Distinct().ToArray();
        }

        public void Read()
        {
            // Clear removes all rows but keeps the columns, the relation and the constraints built
            // in the constructor.
            this.dataSet.Clear();

            string xmlString = Properties.Settings.Default.SearchResult;

            if (!string.IsNullOrWhiteSpace(xmlString))
            {
                StringReader stream = new StringReader(xmlString);
                // The rows load into the tables built by CreateDataSet, matched by the table names
                // that Write stored.
                this.dataSet.ReadXml(stream);
            }

            // Добавляем группу "Не задано" с Id = -1
            // для каждого SearchResultRepository
            if (this.deviceGroupTable.Rows.Count == 0)
            {
                // Added only when no group was loaded, so stored groups are kept as they are. The
                // explicit -1 overrides the auto-increment value.
                DataRow defaultGroup = this.deviceGroupTable.NewRow();
                defaultGroup["Id"] = -1;
                defaultGroup["Name"] = "Не задано";
                this.deviceGroupTable.Rows.Add(defaultGroup);
            }
        }

        public void Write()
        {
            StringWriter stream = new StringWriter();
            // This overload writes only data without a schema, so Read relies on the schema that
            // the constructor builds.
            this.dataSet.WriteXml(stream);
            string xmlString = stream.ToString();
            Properties.Settings.Default.SearchResult = xmlString;
            // Save writes the settings out; without it, the new XML lasts only for this run.
            Properties.Settings.Default.Save();
        }
        
        private DataSet dataSet;
        private DataTable deviceGroupTable;
        private DataTable deviceTable;
    }
}
