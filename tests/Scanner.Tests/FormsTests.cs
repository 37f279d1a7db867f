/*
 * Tests the logic of MainForm, InfoForm92XX, ConfigForm92XX, SearchResultForm and LogControl.
 * Field and Call reach their private controls and handlers by reflection, in the way the program's
 * own event wiring would. Some checks need a window shown first, so its controls and bindings
 * exist. Two tests depend on process-wide state: the saved SearchResult setting, and the log4net
 * configuration, which the log test restores at its end.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Scanner.Device;
using Scanner.Device.Tools;
using Scanner.Log;
using Xunit;

namespace Scanner.Tests
{
    /// <summary>
    /// The windows' own logic, reached through their private members as the program joins them.
    /// </summary>
    public class FormsTests
    {
        /// <summary>
        /// Reads a private instance field declared on the owner's own type. A wrong name gives null
        /// from GetField, and the read then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Invokes a private instance method. Any exception it throws reaches the test wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Call(object owner, string name, params object[] arguments)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
        }

        [Fact]
        public void MainFormBuildsTheAddressListInSequentialAndButterflyOrder()
        {
            using (MainForm form = new MainForm())
            {
                // The reversed range 5-4 still gives 4 and 5, and the duplicate-free result holds
                // six addresses.
                Field<TextBox>(form, "devAddrRangeTextBox").Text = "1-3,8,5-4";

                Field<RadioButton>(form, "sequentialRadioButton").Checked = true;
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 8 }, (byte[])Call(form, "GetDevNumArray"));

                Field<RadioButton>(form, "butterflyRadioButton").Checked = true;
                // The butterfly order interleaves the two halves of the sorted list: 1,2,3 with
                // 4,5,8 gives 1,4,2,5,3,8.
                Assert.Equal(new byte[] { 1, 4, 2, 5, 3, 8 }, (byte[])Call(form, "GetDevNumArray"));

                // A found device that is not supported leaves its relay cell empty.
                form.Show();
                form.AddDevInfo(new DevInfo("Неизвестное устройство") { DeviceNumber = 9, PortSpeed = 9600 });
                DataGridViewRow row = Field<DataGridView>(form, "deviceOptionsDataGridView").Rows[0];
                // The unsupported device's relay cell formats as empty and its note names the
                // reason.
                Assert.Equal("", row.Cells["relayColumn"].FormattedValue);
                Assert.Equal("Устройство не поддерживается", row.Cells["deviceNoteColumn"].Value);
            }
        }

        [Fact]
        public void MainFormShowsInputErrorsBesideTheFields()
        {
            using (MainForm form = new MainForm())
            {
                ComboBox port = Field<ComboBox>(form, "devicePortComboBox");
                TextBox range = Field<TextBox>(form, "devAddrRangeTextBox");
                GroupBox speeds = Field<GroupBox>(form, "speedGroupBox");
                ErrorProvider errors = Field<ErrorProvider>(form, "errorProvider");
                ((CheckBox)speeds.Controls["speedCheckBox3"]).Checked = true;
                port.Text = "COM7";
                range.Text = "1-5,8";
                // A COM port name, a valid range and one chosen speed pass validation.
                Assert.True(form.Validate());

                port.Text = "/dev/ttyS0";
                range.Text = "";
                ((CheckBox)speeds.Controls["speedCheckBox3"]).Checked = false;
                Assert.False(form.Validate());
                // A single Validate sets an error beside each of the three bad fields; a port path
                // not of the form COM<number> is rejected.
                Assert.Equal("Неверный формат ввода, используйте например: COM1", errors.GetError(port));
                Assert.Equal("Не допускаются пустые значения", errors.GetError(range));
                Assert.Equal("Не задана скорость COM-порта", errors.GetError(speeds));

                range.Text = "1--5";
                form.Validate();
                // A malformed range and an out-of-range one give different errors; 300 is above
                // the 1-255 limit.
                Assert.Equal("Неверный формат ввода, используйте например: 1-5,8,12", errors.GetError(range));
                range.Text = "250-300";
                form.Validate();
                Assert.Equal("Выход за пределы диапазона 1-255", errors.GetError(range));
            }
        }

        [Fact]
        public void InformationWindowGroupsTheRowsByCategoryInIndexOrder()
        {
            using (InfoForm92XX form = new InfoForm92XX(new DeviceOperationDispatcher()))
            {
                DevInfo info = new DevInfo("ЦЛ9249") { DeviceNumber = 3, PortSpeed = 9600, HaveRelay = true, IndicatorType = 1 };
                // devInfo is set by reflection, as Field only reads; CreateListView builds its
                // rows from this object.
                typeof(InfoForm92XX).GetField("devInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, info);

                form.CreateListView();

                OLVListItem[] rows = Field<ObjectListView>(form, "listView").Items.Cast<OLVListItem>().ToArray();
                // Groups appear in this order, and only categories that have rows for this device
                // are counted.
                Assert.Equal(new[] { "Прибор", "Параметры соединения", "Индикация", "Реле", "Аналоговые выходы", "Измерения" },
                    rows.Select(r => r.Group.Header).Distinct());
                int[] indexes = rows.Select(r => ((DevInfoNode)r.RowObject).Index).ToArray();
                // Row indexes rise across the whole list, so both groups and rows inside them
                // follow DevInfoNode.Index.
                Assert.Equal(indexes.OrderBy(i => i), indexes);
                // The fourth row is the port speed with its value as text.
                Assert.Equal(new[] { "Скорость порта, бод.", "9600" }, new[] { rows[3].Text, rows[3].SubItems[1].Text });
                Assert.Contains(rows, r => r.Text == "Тип индикации" && r.SubItems[1].Text == info.FormattedIndicatorType);

                form.Show();
                // The text view button fills devInfoTextBox in devInfoPanel, which needs the form
                // shown.
                Field<Button>(form, "txtButton").PerformClick();
                Assert.Contains("Имя устройства: ЦЛ9249", Field<Panel>(form, "devInfoPanel").Controls["devInfoTextBox"].Text);
            }
        }

        [Fact]
        public void SettingsEditorTakesOneSaveAtATime()
        {
            using (Scanner.Device.Series92.ConfigForm92XX form = new Scanner.Device.Series92.ConfigForm92XX(new DeviceOperationDispatcher()))
            {
                DevInfo info = new DevInfo("ЦА9254") { DeviceNumber = 3, NewDeviceNumber = 3, PortSpeed = 9600, NewPortSpeed = 9600, Brightness = 9, MaxVisibleValue = 1000, DisplayMeasureTime = 2,
                    RelayDelay = 1, HaveRelay = true, HaveIndicator = true, CanWrite = true, RelayTresholdValues = new double?[] { 80, 20 } };
                // SetDevInfo accepts a device that can be written.
                Assert.True(form.SetDevInfo(info));
                // The write fails on the missing port; its result, shown in a message box, is not waited for.
                form.PortName = "COM79";
                System.ComponentModel.BackgroundWorker worker = Field<System.ComponentModel.BackgroundWorker>(form, "worker");
                // Removes the form's completion handler so the failing save's message box is never
                // shown. The delegate made for the same form and method equals the one subscribed,
                // which is what lets -= find it.
                worker.RunWorkerCompleted -= (System.ComponentModel.RunWorkerCompletedEventHandler)System.Delegate.CreateDelegate(
                    typeof(System.ComponentModel.RunWorkerCompletedEventHandler), form, "worker_RunWorkerCompleted");

                Call(form, "saveButton_Click", null, System.EventArgs.Empty);
                // A second click while the first save runs must not start the worker again.
                // BackgroundWorker.RunWorkerAsync would throw on a busy worker, and that would
                // surface here as an exception.
                Call(form, "saveButton_Click", null, System.EventArgs.Empty);

                Assert.True(worker.IsBusy);
            }
        }

        [Fact]
        public void DeviceListsDialogShowsTheDevicesOfTheChosenList()
        {
            // Clears the saved lists so the dialog starts with none.
            Properties.Settings.Default.SearchResult = "";
            using (SearchResultForm form = new SearchResultForm())
            {
                // MainForm's order: the found devices are handed over before the dialog is shown.
                form.AddDevInfoArray(new[] { new DevInfo("ЦА9254") { DeviceNumber = 3, PortSpeed = 9600 }, new DevInfo("ЦЛ9249") { DeviceNumber = 6, PortSpeed = 19200 } });
                form.Show();
                Assert.Equal(new[] { "ЦА9254", "ЦЛ9249" }, DeviceNames(form));
                // The handed-over devices form the list named Список, and it is the current one.
                Assert.Equal("Список", form.CurrentGroupRow.Field<string>("Name"));
                // Saves the lists into the settings that the repository reads below.
                Call(form, "saveButton_Click", null, System.EventArgs.Empty);
            }

            SearchResultRepository stored = new SearchResultRepository();
            stored.Read();
            using (SearchResultForm form = new SearchResultForm())
            {
                form.Show();
                // A fresh dialog shows the stored list once it is made current.
                form.CurrentGroupRow = stored.DeviceGroupTable.AsEnumerable().Single(g => g.Field<string>("Name") == "Список");
                Assert.Equal(new[] { "ЦА9254", "ЦЛ9249" }, DeviceNames(form));

                // A click on the action column's header removes nothing.
                int action = Field<DataGridView>(form, "deviceListDataGridView").Columns["deviceActionColumn"].Index;
                // Row index -1 is the header row, and a click there must not remove a device.
                Call(form, "deviceListDataGridView_CellContentClick", null, new DataGridViewCellEventArgs(action, -1));
                Assert.Equal(new[] { "ЦА9254", "ЦЛ9249" }, DeviceNames(form));
            }
        }

        private static string[] DeviceNames(SearchResultForm form)
        {
            // Each grid row is bound to a DataRowView, whose DeviceName column is read.
            return Field<DataGridView>(form, "deviceListDataGridView").Rows.Cast<DataGridViewRow>().Select(r => (string)((DataRowView)r.DataBoundItem)["DeviceName"]).ToArray();
        }

        [Fact]
        public void LogPanelShowsLogLinesAndKeepsTheSelectionWithoutAutoScroll()
        {
            // The program's log.config, as Logger.InitLogger loads it: xunit's application base lacks
            // the closing separator that InitLogger's path expects.
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "log.config")));
            using (Form form = new Form())
            {
                LogControl log = new LogControl();
                form.Controls.Add(log);
                form.Show();
                // Enable turns on output into the panel's text box; the line logged just after
                // shows in it at once.
                log.Enable = true;
                TextBox box = Field<TextBox>(log, "logTextBox");

                Logger.Log.Info("первая строка");
                Assert.Contains("первая строка", box.Text);

                log.LogAutoScroll = false;
                // With auto scroll off, a selection made before a new line is kept at the same
                // start and length.
                box.Select(2, 5);
                Logger.Log.Info("вторая строка");
                Assert.Contains("вторая строка", box.Text);
                Assert.Equal(2, box.SelectionStart);
                Assert.Equal(5, box.SelectionLength);

                // Once disabled, new lines no longer reach the text box.
                log.Enable = false;
                Logger.Log.Info("третья строка");
                Assert.DoesNotContain("третья строка", box.Text);
            }

            // Logging set up with no appender of the panel's name: the panel loads with no output.
            log4net.LogManager.ResetConfiguration();
            // Only a MemoryAppender is configured, so no appender has the panel's name; loading
            // the panel must not fail.
            log4net.Config.BasicConfigurator.Configure(new log4net.Appender.MemoryAppender());
            Call(new LogControl(), "LogControl_Load", null, System.EventArgs.Empty);
            log4net.LogManager.ResetConfiguration();
            // Restores the program's log configuration for later tests.
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "log.config")));
        }
    }
}
