/*
 * Checks that device lists, speed settings and a device's XML file come back unchanged after
 * saving and a fresh load. The first test builds a group and a device in one repository, writes
 * it, reads it in a new repository, updates the device, and reads it once more. The second changes
 * the speed list in place and saves it. The third serializes a device to a temp file, reads it
 * back, and also checks the text of a type that is not listed.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Scanner.Device;
using Xunit;

namespace Scanner.Tests
{
    public class StorageTests
    {
        [Fact]
        public void SavedDeviceListIsReadBackAndUpdated()
        {
            // With the stored search result cleared, Read starts empty, so the names asserted
            // later can only be the "Не задано" group and the one added here.
            Properties.Settings.Default.SearchResult = "";
            SearchResultRepository repository = new SearchResultRepository();
            repository.Read();
            DataRow group = repository.DeviceGroupTable.NewRow();
            group["Name"] = "Щит 1";
            repository.DeviceGroupTable.Rows.Add(group);
            repository.AddDevInfo(group.Field<int>("Id"), new DevInfo("ЦА9254") { DeviceNumber = 3, PortSpeed = 9600 });
            repository.Write();

            // A second repository has to load from what Write saved, so this proves the rows were
            // persisted and not just kept in the first object.
            SearchResultRepository stored = new SearchResultRepository();
            stored.Read();
            Assert.Equal(new[] { "Не задано", "Щит 1" }, stored.GetGroupNames());
            DataRow device = stored.DeviceGroupTable.AsEnumerable().Single(g => g.Field<string>("Name") == "Щит 1").GetChildRows("DeviceGroupsToDevices").Single();
            Assert.Equal("ЦА9254", device.Field<string>("DeviceName"));
            Assert.Equal((byte)3, device.Field<byte>("DeviceNumber"));

            // The row to change is named by SearchResultId, the Id of the stored device row; the
            // number moves from 3 to 7 and the speed from 9600 to 19200.
            stored.UpdateDevInfo(new DevInfo("ЦА9254") { SearchResultId = device.Field<int>("Id"), DeviceNumber = 7, PortSpeed = 19200 });
            stored.Write();
            SearchResultRepository updated = new SearchResultRepository();
            updated.Read();
            // Single also proves the update changed the existing row instead of adding a second
            // device.
            DataRow changed = updated.DeviceTable.AsEnumerable().Single();
            Assert.Equal((byte)7, changed.Field<byte>("DeviceNumber"));
            Assert.Equal(19200, changed.Field<int>("DeviceSpeed"));
        }

        [Fact]
        public void SpeedsChangedInPlaceAreSaved()
        {
            // As MainForm keeps the ticked speeds on closing, when they still come from their default.
            Properties.Settings.Default.CurrentDevSpeedArray = null;
            Properties.Settings.Default.Save();
            Properties.Settings settings = new Properties.Settings();
            // The collection is changed through Clear and AddRange without assigning the property,
            // and the null saved just before makes it start from its default.
            settings.CurrentDevSpeedArray.Clear();
            settings.CurrentDevSpeedArray.AddRange(new[] { "4800", "19200" });
            settings.Save();

            // A new Settings instance loads the saved value, so this checks what Save wrote rather
            // than what is held in memory.
            Assert.Equal(new[] { "4800", "19200" }, new Properties.Settings().CurrentDevSpeedArray.Cast<string>());
            // The shared settings get the saved speeds back, as the main window closing needs them.
            Properties.Settings.Default.Reload();
        }

        [Fact]
        public void SettingsFileOfTheEditorLoadsWhatWasSaved()
        {
            DevInfo info = new DevInfo("ЦЛ9249") { DeviceNumber = 12, PortSpeed = 19200, Brightness = 9, PointPosition = 2, MaxVisibleValue = 1500,
                DisplayMeasureTime = 3, RelayDelay = 0.5, HaveRelay = true, HaveIndicator = true, SerialNumber = 42, FirmwareVersion = "12" };
            info.RelayTresholdValues = new double?[] { 80, -20, 70, 10 };
            string path = Path.GetTempFileName();

            // As ConfigForm92XX saves and opens the file.
            using (Stream stream = File.Create(path))
            {
                new XmlSerializer(typeof(DevInfo)).Serialize(stream, info);
            }
            DevInfo loaded;
            using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true }))
            {
                loaded = (DevInfo)new XmlSerializer(typeof(DevInfo)).Deserialize(reader);
            }
            File.Delete(path);

            // The text comparison covers every field; the asserts that follow check the array, the
            // fractional delay and typed values directly.
            Assert.Equal(info.ToString("all"), loaded.ToString("all"));
            Assert.Equal(new double?[] { 80, -20, 70, 10 }, loaded.RelayTresholdValues);
            Assert.Equal(0.5, loaded.RelayDelay);
            Assert.Equal(new object[] { 12, 19200, (byte)9, true }, new object[] { (int)loaded.DeviceNumber, loaded.PortSpeed, loaded.Brightness, loaded.HaveRelay });

            // A type the program does not list, with thresholds from its file, has no relay states.
            DevInfo unlisted = new DevInfo("Неизвестное устройство") { RelayTresholdValues = new double?[] { 80, 20 } };
            // "-" stands for the relay state a listed type would show, so both thresholds read as
            // empty.
            Assert.Contains("Верхний порог срабатывания реле: -;", unlisted.ToString("writable"));
        }
    }
}
