/*
 * Main window of a tool that scans a serial port for Modbus devices and then polls and configures
 * the ones it finds. The constructor builds a DataTable bound to the grid and creates a searcher
 * and a survey that share one dispatcher. Their events add or refresh rows, while
 * devInfoDictionary holds the DevInfo objects keyed by Id, matching rows through the DeviceId
 * column. Starting a search stops a running survey and the reverse; while either runs, the
 * settings controls stay disabled until its completion event enables them again. Settings are read
 * from Properties.Settings in Load and written back in FormClosing, and saved device lists come
 * from SearchResultRepository through the list combo box.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Scanner.Device.Tools;
using Scanner.Device.Series92;
using Scanner.Device.Protocols;
using Scanner.Device;
using Scanner.Log;

namespace Scanner
{
    /// <summary>
    /// Главная форма программы
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Содержит соответствие определенных приборов со таблицей
        /// </summary>
        private Dictionary<int, DevInfo> devInfoDictionary = new Dictionary<int, DevInfo>();
        /// <summary>
        /// Таблица найденных приборов
        /// </summary>
        private DataTable deviceTable;
        /// <summary>
        /// Скорости COM-порта
        /// </summary>
        private uint[] portSpeedArray;
        /// <summary>
        /// Объект для отладки посылаемых сообщений
        /// </summary>
        private ModBusProtocol protocol;
        /// <summary>
        /// Одновременное запрещает н-жы раз изменять яркость без отправки пакетов
        /// </summary>
        private bool BrigtnessValueChanging;
        /// <summary>
        /// Показывать лог-файл
        /// </summary>
        private bool isShowLog = true;
        /// <summary>
        /// Объект блокировки для реакции уведомления на deviceFound 1 раз
        /// </summary>
        private object threadLock = new object();
        /// <summary>
        /// Признак наличия ошибок ввода
        /// </summary>
        private bool hasErrors;
        /// <summary>
        /// Диспетчер операций с устройствами
        /// </summary>
        private DeviceOperationDispatcher dispatcher;
        /// <summary>
        /// Объект поиска устройств
        /// </summary>
        private DeviceSearcher searcher;
        /// <summary>
        /// Объект опроса найденных устройств
        /// </summary>
        private DeviceSurvey survey;
        /// <summary>
        /// Хранилище сохраненных списков приборов
        /// </summary>
        private SearchResultRepository searchRepository;

        /// <summary>
        /// Конструктжтор
        /// </summary>
        public MainForm()
        {
            // The designer layout must exist before anything below touches the grid, the combo
            // boxes or the check boxes.
            InitializeComponent();
            this.Text = string.Format("{0} V{1} ({2:dd.MM.yyyy})", this.Text, ApplicationInformation.ExecutingAssemblyVersion, ApplicationInformation.CompileDate);

            //Создание и настройка стандартных объектов
            deviceTable = new DataTable();
            // Each column name must equal a DataPropertyName set on a grid column in the designer,
            // or that grid column stays empty; DeviceId is the key that links a row back to
            // devInfoDictionary.
            deviceTable.Columns.Add(new DataColumn("DeviceId", System.Type.GetType("System.Int32")));
            deviceTable.Columns.Add(new DataColumn("UpdateStatus", System.Type.GetType("System.String")));
            deviceTable.Columns.Add(new DataColumn("DeviceNumber", System.Type.GetType("System.Byte")));
            deviceTable.Columns.Add(new DataColumn("PortSpeed", System.Type.GetType("System.Int32")));
            deviceTable.Columns.Add(new DataColumn("DeviceName", System.Type.GetType("System.String")));
            deviceTable.Columns.Add(new DataColumn("DeviceNote", System.Type.GetType("System.String")));
            deviceTable.Columns.Add(new DataColumn("VisibleValue", System.Type.GetType("System.String")));
            deviceTable.Columns.Add(new DataColumn("MeasuredValue", System.Type.GetType("System.String")));
            deviceTable.Columns.Add(new DataColumn("HaveRelay", System.Type.GetType("System.Boolean")));
            deviceTable.Columns.Add(new DataColumn("DeviceDescription", System.Type.GetType("System.String")));
            deviceTable.Columns.Add(new DataColumn("UpRelayState", System.Type.GetType("System.String")));
            deviceTable.Columns.Add(new DataColumn("DownRelayState", System.Type.GetType("System.String")));

            // The view is what the grid shows, so rows always appear ordered by Modbus address,
            // whatever order they were added in.
            deviceTable.DefaultView.Sort = "DeviceNumber asc";

            //Датагрид
            deviceOptionsDataGridView.DataSource = deviceTable;
            // The status icon column is only meaningful during a survey; deviceSurveyButton_Click
            // makes it visible and searchButton_Click hides it again.
            deviceOptionsDataGridView.Columns["updateStatusColumn"].Visible = false;
            // With no rows yet there is nothing to poll, show or edit; AddDevInfo enables these
            // buttons once the first device appears.
            deviceSurveyButton.Enabled = false;
            infoButton.Enabled = false;
            editButton.Enabled = false;

            // The dispatcher, searcher and survey reference one another both ways, so all three
            // must be created before the cross links are assigned.
            dispatcher = new DeviceOperationDispatcher();   //Создание объекта диспетчера
            searcher = new DeviceSearcher(dispatcher);      //Создание объекта поиска
            survey = new DeviceSurvey(dispatcher);          //Создание объекта опроса определенных приборов
            dispatcher.DeviceSearcher = searcher;
            dispatcher.DeviceSurvey = survey;
            dispatcher.Parent = this;

            // Index i of this array belongs to the check box named speedCheckBox + i; every loop
            // over speeds below relies on that pairing.
            portSpeedArray = Series92Helper.GetAvaliblePortSpeedArray();    //Создание массива скоростей

            //подписка на события поиска устройств
            searcher.ProgressChanged += new Scanner.Device.Tools.ProgressChangedEventHandler(searcher_ProgressChanged);
            // These handlers update controls directly, so they depend on the searcher raising its
            // events in a way the UI thread can handle.
            searcher.DeviceFound += new DeviceFoundEventHandler(searcher_DeviceFound);
            searcher.SearchCompleted += new SearchCompletedEventHandler(searcher_SearchCompleted);

            //подписка на события опроса устройств
            survey.DevInfoUpdated += new DevInfoUpdatedEventHandler(deviceSurvey_DevInfoUpdated);
            survey.SurveyCompleted += new SurveyCompletedEventHandler(survey_SurveyCompleted);

            // The repository is only filled when LoadSearchResult calls Read during Load.
            searchRepository = new SearchResultRepository();        //Создание объекта вспомогательного класса работы с системным файлом
            protocol = new ModBusProtocol();                        //Создание вспомогательного объекта MODBUS протокола

            // The timer ticks every 3000 ms and keeps the port list current; it is stopped in
            // FormClosing.
            updateTimer.Start();
            BrigtnessValueChanging = false;
        }

        /// <summary>
        /// Обработка события таймера
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // Called every timer tick, so the port list can change while the form is open.
            UpdateComPortList();
        }

        /// <summary>
        /// Обновляет список портов на форме
        /// </summary>
        public void UpdateComPortList()
        {
            // The combo box is disabled during search and survey, so the port list is never
            // replaced while a port is in use.
            if (devicePortComboBox.Enabled)
            {
                string[] ports = Utils.GetPortNames();
                // The list is rebuilt only when the count differs, e.g. 3 ports found against 2
                // items; a renamed port with the same count is left as it is.
                if (ports.Length != devicePortComboBox.Items.Count)
                    ComPortList = ports;
            }
        }

        /// <summary>
        /// Список COM-портов
        /// </summary>
        public IList<string> ComPortList
        {
            set
            {
                // Clearing first makes the combo box hold exactly the given names, in the given
                // order.
                devicePortComboBox.Items.Clear();
                foreach (string item in value)
                    devicePortComboBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Текущий COM-порт
        /// </summary>
        private string ComPort
        {
            // The text is used rather than the selected item, so a port typed by hand is also
            // returned.
            get { return devicePortComboBox.Text; }

            set
            {
                // A saved port name is applied as text even if it is not in the list; an empty one
                // falls back to the first listed port, or nothing when no ports exist.
                if (value != string.Empty)
                {
                    devicePortComboBox.Text = value;
                }
                else if (devicePortComboBox.Items.Count > 0)
                {
                    devicePortComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Список выбранных скоростей опроса
        /// </summary>
        public IList<string> CheckedPortSpeedList
        {
            get
            {
                IList<string> tmpList = new List<string>();

                // The i-th checked box contributes portSpeedArray[i] as a string, e.g. boxes 3 and
                // 8 checked give the speeds at indexes 3 and 8 of the array.
                for (int i = 0; i < portSpeedArray.Length; i++)
                {
                    // Controls[name] yields null for a missing name, so a speedCheckBox control
                    // must exist for every index of portSpeedArray or Checked throws.
                    CheckBox chkBox = (CheckBox)speedGroupBox.Controls["speedCheckBox" + i];
                    if (chkBox.Checked)
                        tmpList.Add(portSpeedArray[i].ToString());
                }

                return tmpList;
            }
            set
            {
                for (int i = 0; i < portSpeedArray.Length; i++)
                {
                    CheckBox chkBox = (CheckBox)speedGroupBox.Controls["speedCheckBox" + i];
                    // Matching is by string, so a stored value must be written exactly as ToString
                    // prints the speed, e.g. "9600" and not "09600".
                    if (value.Contains(portSpeedArray[i].ToString()))
                        chkBox.Checked = true;
                    else
                        chkBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Процент таймаута
        /// </summary>
        private int Timeout
        {
            // The value is a percentage limited by the track bar to 100–300; assigning a value
            // outside that range throws.
            get { return timeoutTrackBar.Value; }
            set { timeoutTrackBar.Value = value; }
        }
        
        /// <summary>
        /// Диапазон адресов опроса
        /// </summary>
        private string DevAddrRange
        {
            // The text box can also hold its placeholder text, which is what Validate then sees.
            get { return devAddrRangeTextBox.Text; }
            set { devAddrRangeTextBox.Text = value; }
        }
        
        /// <summary>
        /// Прогрузка формы
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //Загруз области поиска
            if (Properties.Settings.Default.MainFormLocation != new System.Drawing.Point(-1, -1))
                this.Location = Properties.Settings.Default.MainFormLocation;

            // The log panel is shown or hidden before the saved size is applied, as hiding it
            // shrinks the window and the saved size already has the log's state.
            ShowLog = Properties.Settings.Default.ShowLog;

            // Applied after ShowLog, because hiding the log shrinks the window by the log panel
            // height.
            this.Size = Properties.Settings.Default.MainFormSize;

            if (Properties.Settings.Default.MainFormMaximized)
                this.WindowState = FormWindowState.Maximized;
            
            // The port list is filled before ComPort is set so an empty saved port can fall back
            // to the first list item.
            ComPortList = Utils.GetPortNames();
            ComPort = Properties.Settings.Default.CurrentDevPort;
            // The settings collection is copied into a list of strings that the
            // CheckedPortSpeedList setter compares against each speed.
            CheckedPortSpeedList = Properties.Settings.Default.CurrentDevSpeedArray.Cast<string>().ToList();
            Timeout = Properties.Settings.Default.TimeoutValue;

            if (Properties.Settings.Default.SequentialSearch)
                sequentialRadioButton.Checked = true;
            else
                butterflyRadioButton.Checked = true;

            repeatCheckBox.Checked = Properties.Settings.Default.RepeatSearch;

            // Checking the box runs allAddrCheckBox_CheckedChanged, which fills the range with
            // 1-255; otherwise the saved range text is restored.
            if (Properties.Settings.Default.AllAddr)
                allAddrCheckBox.Checked = true;
            else
                DevAddrRange = Properties.Settings.Default.DevAddrRange;

            //Загруз ширины столбцов датагрида
            int[] width = Properties.Settings.Default.DeviceOptionsDataGridViewWidthArray.Cast<string>().Select(a => int.Parse(a)).ToArray();
            for (int i = 0; i < width.Length; i++)
                deviceOptionsDataGridView.Columns[i].Width = width[i];

            // Loading the lists selects index 0, which through SelectedIndexChanged fills the
            // table with that group's devices.
            LoadSearchResult();
            logControl.LogAutoScroll = Properties.Settings.Default.LogAutoScroll;
            updateTimer.Start();
        }

        /// <summary>
        /// Reloads the saved device groups into the combo box; it runs at load and again after the
        /// list editor closes with OK.
        /// </summary>
        private void LoadSearchResult()
        {
            //Загруз ярлыков для фильтрации
            searchRepository.Read();
            // Sorting by Id keeps the group with the lowest Id at index 0, which the rest of the
            // form treats as the current search results.
            searchRepository.DeviceGroupTable.DefaultView.Sort = "Id asc";

            //Привязка контрола выбора к таблице
            searchResultComboBox.DisplayMember = "Name";
            searchResultComboBox.ValueMember = "Id";
            // Assigning DataSource can already fire SelectedIndexChanged, which is why the handler
            // copes with index -1.
            searchResultComboBox.DataSource = searchRepository.DeviceGroupTable;
            // Setting index 0 requires at least one group row; on an empty table it throws.
            searchResultComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Replaces the grid contents with the devices stored under the selected group, or empties
        /// it when nothing is selected.
        /// </summary>
        private void searchResultComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (searchResultComboBox.SelectedIndex != -1)
            {
                // Rows bound from a DataTable arrive as DataRowView, so the underlying DataRow is
                // taken from it.
                DataRow row = ((DataRowView)searchResultComboBox.SelectedItem).Row;

                if (row != null)
                {
                    // The table and dictionary are always cleared together so that every row keeps
                    // its matching DevInfo.
                    deviceTable.Rows.Clear();
                    devInfoDictionary.Clear();

                    // Child rows come through the data relation named DeviceGroupsToDevices
                    // defined in the repository's data set.
                    DataRow[] childrenRows = row.GetChildRows("DeviceGroupsToDevices");
                    foreach (DataRow child in childrenRows)
                    {
                        // Only the address, speed, name, note and stored row Id are restored; the
                        // measured values stay empty until a survey fills them.
                        DevInfo dev = new DevInfo(child.Field<string>("DeviceName"));
                        dev.SearchResultId = child.Field<int>("Id");
                        dev.DeviceNumber = child.Field<byte>("DeviceNumber");
                        dev.PortSpeed = child.Field<int>("DeviceSpeed");
                        dev.Note = child.Field<string>("DeviceNote");

                        // AddDevInfo drops a child whose address and speed repeat an earlier one,
                        // so a group holds each pair at most once.
                        AddDevInfo(dev);
                    }
                }
            }
            else
            {
                // With no selection the grid is emptied, so it never shows rows from a group that
                // is no longer selected.
                deviceTable.Rows.Clear();
                devInfoDictionary.Clear();
            }
        }

        /// <summary>
        /// Происходит до закрытия формы, для выгрузк лога и сохранения настроек системы
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the dispatcher first ends any search or survey before their objects are
            // disposed and the settings are read.
            dispatcher.Stop();                 //Остоновка потока общей работы
            dispatcher.Dispose();              //И очистка общих объектов 

            // The bounds of a minimized or maximized window are not saved, so the previous location
            // and size are kept instead.
            if (this.WindowState == FormWindowState.Normal)
            {
                // Only the normal bounds are stored, so restoring from a maximized start still has
                // a sensible size to return to.
                Properties.Settings.Default.MainFormLocation = this.Location;
                Properties.Settings.Default.MainFormSize = this.Size;
            }

            if (this.WindowState == FormWindowState.Maximized)
                Properties.Settings.Default.MainFormMaximized = true;
            else
                Properties.Settings.Default.MainFormMaximized = false;

            // Every user choice is copied into Settings here; nothing is persisted earlier, so a
            // crash loses the changes of that session.
            Properties.Settings.Default.CurrentDevPort = ComPort;
            Properties.Settings.Default.CurrentDevSpeedArray.Clear();
            // The collection is cleared and refilled so unchecked speeds do not survive from
            // earlier runs.
            Properties.Settings.Default.CurrentDevSpeedArray.AddRange(CheckedPortSpeedList.ToArray());
            Properties.Settings.Default.TimeoutValue = Timeout;

            if (sequentialRadioButton.Checked)
                Properties.Settings.Default.SequentialSearch = true;
            else
                Properties.Settings.Default.SequentialSearch = false;

            Properties.Settings.Default.RepeatSearch = repeatCheckBox.Checked;
            Properties.Settings.Default.AllAddr = allAddrCheckBox.Checked;
            // When all addresses are selected this stores 1-255, the text the check box put into
            // the field.
            Properties.Settings.Default.DevAddrRange = DevAddrRange;

            //Сохранение ширины столбцов датагрида
            string[] width = deviceOptionsDataGridView.Columns.Cast<DataGridViewColumn>().Select(a => a.Width.ToString()).ToArray();
            // One width per grid column, hidden ones included, in the order MainForm_Load applies
            // them.
            Properties.Settings.Default.DeviceOptionsDataGridViewWidthArray.Clear();
            Properties.Settings.Default.DeviceOptionsDataGridViewWidthArray.AddRange(width);
            
            Properties.Settings.Default.ShowLog = ShowLog;
            Properties.Settings.Default.LogAutoScroll = logControl.LogAutoScroll;

            // Save writes all the values set above in one step; values assigned after it are not
            // stored.
            Properties.Settings.Default.Save();
            updateTimer.Stop();
        }

        /// <summary>
        /// Добавление новой информации об устройстве
        /// осуществляется проверка на наличие устройств в списке, при их отсутствии добавляет
        /// </summary>
        public void AddDevInfo(DevInfo newDevInfo)
        {
            //Попытка найти совпадения и затем добавить
            foreach (DevInfo info in devInfoDictionary.Values.ToList())
            {
                // Devices are matched by address and speed rather than by Id, e.g. address 5 at
                // 9600 already listed causes a second report of it to be ignored.
                if (info.DeviceNumber == newDevInfo.DeviceNumber && info.PortSpeed == newDevInfo.PortSpeed)
                {
                    return;
                }
            }

            // The row is filled before it is added so that the table never holds a row without a
            // DeviceId.
            DataRow row = deviceTable.NewRow();
            SetDataRowValues(row, newDevInfo);
            deviceTable.Rows.Add(row);
            // The dictionary is keyed by the same Id written to the DeviceId column, which
            // GetCurrentDevInfoRow uses to find it again.
            devInfoDictionary[newDevInfo.Id] = newDevInfo;

            // The first device added gets selected so the info and edit actions have a current row
            // right away.
            if (deviceTable.Rows.Count == 1)
            {
                deviceOptionsDataGridView.Rows[0].Cells["deviceNameColumn"].Selected = true;
            }

            // The survey button stays disabled while the search runs; searcher_SearchCompleted
            // enables it afterwards.
            if (!dispatcher.DeviceSearcher.IsStart)
                deviceSurveyButton.Enabled = true;

            infoButton.Enabled = true;
            editButton.Enabled = true;
        }

        /// <summary>
        /// Обновляет информацию об устройстве
        /// </summary>
        public void UpdateDevInfo(DevInfo info)
        {
            if (info != null)
            {
                // First throws when no row has this Id, so callers check devInfoDictionary before
                // updating.
                DataRow row = deviceTable.AsEnumerable().Where(a => a.Field<int>("DeviceId") == info.Id).First();
                SetDataRowValues(row, info);
                devInfoDictionary[info.Id] = info;
            }
        }

        /// <summary>
        /// Removes the row and dictionary entry of the device with the given Id; an unknown Id
        /// leaves both unchanged.
        /// </summary>
        public void DeleteDevInfo(int id)
        {
            if (deviceTable.Rows.Count == 0)
                return;

            // The query is lazy; Count and First each run it over the table.
            var query = deviceTable.AsEnumerable().Where(a => a.Field<int>("DeviceId") == id);
            if (query.Count() != 0)
            {
                deviceTable.Rows.Remove(query.First());
                devInfoDictionary.Remove(id);
            }
        }

        /// <summary>
        /// Заполняет строку с информацией об устройстве
        /// </summary>
        private void SetDataRowValues(DataRow row, DevInfo info)
        {
            if (row != null)
            {
                //Формирование строки информации об устройстве
                row["DeviceId"] = info.Id;
                row["UpdateStatus"] = info.UpdateStatus;
                row["DeviceNumber"] = info.DeviceNumber;
                row["PortSpeed"] = info.PortSpeed;
                row["DeviceName"] = info.DeviceName;
                row["DeviceNote"] = info.Note;

                // Value, relay and description columns are written only for supported device
                // names; for a new row of an unsupported device they stay DBNull, which
                // CellFormatting checks for.
                if (Series92Helper.DeviceNameIsSupported(info.DeviceName))
                {
                    row["VisibleValue"] = info.FormattedVisibleValues;
                    row["MeasuredValue"] = info.FormattedMeasuredValues;
                    row["HaveRelay"] = info.HaveRelay;
                    row["DeviceDescription"] = info.DeviceDescription;
                    row["UpRelayState"] = info.FormattedUpRelayState;
                    row["DownRelayState"] = info.FormattedDownRelayState;
                }
                else
                {
                    // An existing note is kept, so the unsupported message only fills an empty
                    // note.
                    if (string.IsNullOrEmpty(info.Note))
                    {
                        row["DeviceNote"] = "Устройство не поддерживается";
                    }
                }
            }
        }

        /// <summary>
        /// A device reported again with a known Id refreshes its row; a new Id goes through
        /// AddDevInfo and its address and speed duplicate check.
        /// </summary>
        private void searcher_DeviceFound(DevInfo info)
        {
            if (devInfoDictionary.ContainsKey(info.Id))
                UpdateDevInfo(info);
            else
                AddDevInfo(info);
        }

        /// <summary>
        /// Updates from the survey are applied only to devices still listed, so results for rows
        /// removed in the meantime are dropped.
        /// </summary>
        private void deviceSurvey_DevInfoUpdated(DevInfo info)
        {
            if (devInfoDictionary.ContainsKey(info.Id))
                UpdateDevInfo(info);
        }

        /// <summary>
        /// Событие для выполения с окончанием поиска
        /// </summary>
        private void searcher_SearchCompleted(AsyncCompletedEventArgs arg)
        {
            //Разблокировка контроллов
            devicePortComboBox.Enabled = true;

            // Re-enables every speed check box disabled in searchButton_Click, using the same
            // name-per-index pairing.
            for (int i = 0; i < portSpeedArray.Length; i++)
            {
                CheckBox chkBox = (CheckBox)speedGroupBox.Controls["speedCheckBox" + i];
                chkBox.Enabled = true;
            }

            allAddrCheckBox.Enabled = true;
            devAddrRangeTextBox.Enabled = true;
            timeoutTrackBar.Enabled = true;
            sequentialRadioButton.Enabled = true;
            butterflyRadioButton.Enabled = true;
            repeatCheckBox.Enabled = true;

            searchButton.Text = "Поиск";
            searchResultComboBox.Enabled = true;
            searchResultButton.Enabled = true;
            deviceSurveyButton.Enabled = true;

            brigtnessTrackBar.Enabled = true;
        }

        /// <summary>
        /// Shows the searcher's progress, the speed and address being tried, and the time left.
        /// </summary>
        private void searcher_ProgressChanged(Scanner.Device.Tools.ProgressChangedEventArgs e)
        {
            //Обновление информации прогресса
            searchProgressBar.Value = (int)e.Progress;
            currentSpeedValueLabel.Text = e.PortSpeed.ToString();
            currentDeviceNumberValueLabel.Text = e.DeviceNumber.ToString();

            // A negative time stands for a search with no known end and is shown as the infinity
            // sign.
            if (e.Time >= 0)
            {
                TimeSpan time = TimeSpan.FromMilliseconds(e.Time);
                // The format shows only the minutes and seconds parts, e.g. 125000 ms gives 02:05,
                // while 3700000 ms (1 h 1 min 40 s) shows as 01:40.
                timeLeftValueLabel.Text = time.ToString(@"mm\:ss");
            }
            else
            {
                timeLeftValueLabel.Text = "∞";
            }
        }

        /// <summary>
        /// Undoes everything deviceSurveyButton_Click locked when the survey started, including the
        /// loading image and the button caption.
        /// </summary>
        private void survey_SurveyCompleted(AsyncCompletedEventArgs args)
        {
            deviceSurveyPictureBox.Image = null;
            searchButton.Enabled = true;
            deviceSurveyButton.Text = "Опрос";

            devicePortComboBox.Enabled = true;
            for (int i = 0; i < portSpeedArray.Length; i++)
            {
                CheckBox chkBox = (CheckBox)speedGroupBox.Controls["speedCheckBox" + i];
                chkBox.Enabled = true;
            }

            allAddrCheckBox.Enabled = true;
            devAddrRangeTextBox.Enabled = true;
            timeoutTrackBar.Enabled = true;
            sequentialRadioButton.Enabled = true;
            butterflyRadioButton.Enabled = true;
            repeatCheckBox.Enabled = true;
            searchResultComboBox.Enabled = true;
            searchResultButton.Enabled = true;
            brigtnessTrackBar.Enabled = true;
        }

        private void connectionPropertiesButton_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the main form waits until it closes.
            ConnectionPropertiesForm propForm = new ConnectionPropertiesForm();
            propForm.ShowDialog();
        }

        /// <summary>
        /// Формирует массив с адресами опроса
        /// </summary>
        /// <returns>Массив ModBus адресов</returns>
        private byte[] GetDevNumArray()
        {
            IList<byte> list = new List<byte>();
            // Both comma and semicolon separate items and empty items are skipped, e.g. "1-3;;7"
            // gives the items "1-3" and "7".
            string[] array = devAddrRangeTextBox.Text.Split(new char[] {',',';'}, StringSplitOptions.RemoveEmptyEntries);

            foreach (string item in array)
            {
                int pos = item.IndexOf('-');
                // A dash after the first character marks a range; ValidateRangeValue has already
                // rejected other forms.
                if (pos > 0)
                {
                    string lowValue = item.Substring(0, pos).Trim();
                    string hightValue = item.Substring(pos + 1).Trim();

                    // byte.Parse throws for values above 255, so this must only run after Validate
                    // has passed.
                    byte low = byte.Parse(lowValue);
                    byte hight = byte.Parse(hightValue);

                    // Ascending ranges count up, e.g. 3-5 gives 3, 4, 5.
                    if (low <= hight)
                    {
                        for (int i = low; i <= hight; i++)
                            list.Add((byte)i);
                    }
                    else
                    {
                        // A reversed range counts down, e.g. 5-3 gives 5, 4, 3.
                        for (int i = low; i >= hight; i--)
                            list.Add((byte)i);
                    }
                }
                else
                {
                    string value = item.Trim();
                    byte val = byte.Parse(value);
                    list.Add(val);
                }
            }

            // Sequential order removes duplicates and sorts, e.g. "8,1-3,2" becomes 1, 2, 3, 8.
            if (sequentialRadioButton.Checked)
            {
                return list.Distinct().OrderBy(a => a).ToArray();
            }
            else
            {
                // In butterfly order the list keeps entry order, including repeated addresses, and
                // is taken alternately from both ends.
                byte[] resultArray = new byte[list.Count];

                // Even steps take from the left, odd steps from the right; for 1,2,3,4,5 the
                // result is 1, 5, 2, 4, 3, and the loop ends when the two ends cross.
                for (int i = 0, l = 0, r = list.Count - 1; l <= r; i++)
                {
                    if ((i % 2) == 0)
                        resultArray[i] = list[l++];
                    else
                        resultArray[i] = list[r--];
                }

                return resultArray;
            }
        }

        /// <summary>
        /// Запуск поиска
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            // A running survey is stopped first because search and survey share the same port.
            if (survey.IsStart)
            {
                survey.Stop();
                deviceSurveyPictureBox.Image = null;
                deviceSurveyButton.Text = "Опрос";
            }

            // The else branch runs both when a search is already running, so the button acts as
            // Stop, and when the input is invalid.
            if (!searcher.IsStart && Validate())
            {
                searcher.PortName = ComPort;
                // Speeds are sent as integers in the order of the speed check boxes.
                searcher.PortSpeedArray = CheckedPortSpeedList.Select(a => int.Parse(a)).ToArray();
                // The percentage becomes a factor, e.g. 150 % gives 1.5.
                searcher.TimeOutMultiplayer = Timeout / 100f;
                searcher.DevNumArray = GetDevNumArray();

                // The old results are cleared so only devices found by this search are listed.
                if (deviceTable.Rows.Count > 0)
                {
                    deviceTable.Rows.Clear();
                    devInfoDictionary.Clear();
                }

                deviceSurveyButton.Enabled = false;
                searchButton.Text = "Остановить";

                // Switching to index 0 shows the current results; if the index changes, the
                // handler reloads the first group's stored devices into the table.
                searchResultComboBox.SelectedIndex = 0;
                searchResultComboBox.Enabled = false;
                searchResultButton.Enabled = false;

                // All search settings are locked so they cannot change while the search uses them;
                // searcher_SearchCompleted unlocks them.
                devicePortComboBox.Enabled = false;
                for (int i = 0; i < portSpeedArray.Length; i++)
                {
                    CheckBox chkBox = (CheckBox)speedGroupBox.Controls["speedCheckBox" + i];
                    chkBox.Enabled = false;
                }

                allAddrCheckBox.Enabled = false;
                devAddrRangeTextBox.Enabled = false;
                timeoutTrackBar.Enabled = false;
                sequentialRadioButton.Enabled = false;
                butterflyRadioButton.Enabled = false;
                repeatCheckBox.Enabled = false;

                brigtnessTrackBar.Enabled = false;

                // The status column belongs to the survey and is hidden for search results.
                deviceOptionsDataGridView.Columns["updateStatusColumn"].Visible = false;
                deviceOptionsDataGridView.Focus();
                // Repeat is read just before Start, so it is the value the check box has when the
                // search begins.
                searcher.Repeat = repeatCheckBox.Checked;
                searcher.Start();
            }
            else
            {
                searcher.Stop();
            }
        }

        /// <summary>
        /// Возвращает устройство с найденными адресами
        /// </summary>
        private DevInfo GetCurrentDevInfoRow()
        {
            // Returns the DevInfo of the grid's current row, or null when there is no current
            // bound row.
            DataGridViewRow dataRow = deviceOptionsDataGridView.CurrentRow;

            if (dataRow != null && dataRow.DataBoundItem != null && deviceOptionsDataGridView.CurrentRow != null)
            {
                DataRow row = ((DataRowView)dataRow.DataBoundItem).Row;
                // The DeviceId value is read back as text and parsed, so the dictionary must still
                // hold that key.
                int index = int.Parse(row["DeviceId"].ToString());
                return devInfoDictionary[index];
            }

            return null;
        }

        /// <summary>
        /// Режим настройки
        /// </summary>
        private void deviceOptionsDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Return opens the settings of the current device; marking it handled keeps the grid
            // from also moving to the next row.
            if (e.KeyCode == Keys.Return)
            {
                Edit();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Выводит информацию в столбцы "Relay" и "AnalogOutput"
        /// </summary>
        private void deviceOptionsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The relay column holds booleans, shown as the words for yes and no instead of True
            // and False.
            if (deviceOptionsDataGridView.Columns[e.ColumnIndex].Name == "relayColumn" ||
                deviceOptionsDataGridView.Columns[e.ColumnIndex].Name == "analogOutputColumn")
            {
                // A device that is not supported leaves the cell empty (DBNull).
                if (e.Value != null && e.Value != DBNull.Value)
                {
                    // The value is parsed from its text, e.g. True becomes "Есть" and False
                    // becomes "Нет".
                    bool val = bool.Parse(e.Value.ToString());
                    e.Value = val ? "Есть" : "Нет";
                    e.FormattingApplied = true;
                }
            }

            // The column is an image column but the table holds status strings, so each string
            // must be replaced by an image here.
            if (deviceOptionsDataGridView.Columns[e.ColumnIndex].Name == "updateStatusColumn")
            {
                // A DBNull status prints as an empty string and falls to the default icon.
                switch (deviceOptionsDataGridView[e.ColumnIndex, e.RowIndex].Value.ToString())
                {
                    case "success": e.Value = Scanner.Properties.Resources.accept_16x16;
                        break;
                    case "error": e.Value = Scanner.Properties.Resources.error_16x16;
                        break;
                    // Any other status, e.g. unknown set when a survey starts, shows the refresh
                    // icon.
                    default: e.Value = Scanner.Properties.Resources.refresh_16x16;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the current device's settings from the device, shows the settings dialog and
        /// stores what was saved in the grid and, for a saved group, in the repository.
        /// </summary>
        private void Edit()
        {
            Cursor.Current = Cursors.WaitCursor;
            // An empty grid gives null, which CheckDevInfo turns into a silent return.
            DevInfo info = GetCurrentDevInfoRow();

            if (!CheckDevInfo(info))
                return;

            // The settings form shares the dispatcher, so its port traffic goes through the same
            // object as search and survey.
            ConfigForm92XX configForm = new ConfigForm92XX(dispatcher);
            configForm.PortName = ComPort;

            // The dialog opens only if reading the device succeeded and the form accepted the
            // info; otherwise nothing is shown.
            if (configForm.UpdateDevInfo(info))
            {
                if (configForm.SetDevInfo(info))
                {
                    configForm.ShowDialog();
                }
            }

            // The saved info is requested even when the dialog was not shown, and is null when
            // nothing was saved.
            info = configForm.GetSavedDevInfo();

            if (info != null)
            {
                // While a survey runs the row is left alone and the survey's own updates refresh
                // it.
                if (!dispatcher.DeviceSurvey.IsStart)
                {
                    UpdateDevInfo(info);
                }

                // Index 0 holds the unsaved current results, so only a saved group is written back
                // to the repository file.
                if (searchResultComboBox.SelectedIndex > 0)
                {
                    searchRepository.UpdateDevInfo(info);
                    searchRepository.Write();
                }
            }

            Cursor.Current = Cursors.Default;
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Edit();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            Edit();
        }

        private void deviceOptionsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// Выводит историю по устройству, собственно строку таблицы
        /// </summary>
        private void Info()
        {
            Cursor.Current = Cursors.WaitCursor;
            DevInfo info = GetCurrentDevInfoRow();

            if (!CheckDevInfo(info))
                return;

            // The info form shares the dispatcher and port name with the main form.
            InfoForm92XX infoForm = new InfoForm92XX(dispatcher);
            infoForm.PortName = ComPort;

            // Show is not modal, so several info windows can be open while the main form stays
            // usable.
            if (infoForm.SetDevInfo(info))
                infoForm.Show();
            
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Кнопка показсать информацию об устройстве
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Info();
        }

        private void infoButton_Click(object sender, EventArgs e)
        {
            Info();
        }

        /// <summary>
        /// Returns whether the selected device can be opened; an unsupported device also gets an
        /// error message, while null stays silent.
        /// </summary>
        private bool CheckDevInfo(DevInfo info)
        {
            if (info == null)
            {
                return false;
            }
            else if (!info.IsSupported)
            {
                MessageBox.Show("Прибор не поддерживается данной программой",
                    "Чтение настроек", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// На ввод надо эсть символы - , ; и цифры
        /// </summary>
        private void devAddrRangeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any other printable character is turned into a comma, e.g. typing a letter or a
            // space inserts ","; control keys such as Backspace pass unchanged.
            if (!Char.IsControl(e.KeyChar) && !("-,;1234567890").Contains(e.KeyChar))
                e.KeyChar = ',';
        }
        
        /// <summary>
        /// Проверка группы вводони на правильность
        /// </summary>
        public bool Validate()
        {
            // The flag is reset and then set by SetError from each check below.
            hasErrors = false;

            // All three checks always run, so every faulty field gets its error icon at once
            // rather than only the first.
            ValidateDevicePort(ComPort);
            ValidateDevicePortSpeed(CheckedPortSpeedList);
            ValidateRangeValue(DevAddrRange);
            
            return !hasErrors;
        }

        /// <summary>
        /// Shows the message next to the control and records whether it was an error; an empty
        /// message clears the icon without setting the flag.
        /// </summary>
        public void SetError(Control ctrl, string error)
        {
            // OR-ing keeps the flag set once any check has failed, whatever the later checks
            // report.
            hasErrors |= !string.IsNullOrWhiteSpace(error);
            errorProvider.SetError(ctrl, error);
        }

        /// <summary>
        /// Проверка АВДИАПАЗОН АДРЕСОВ" на правильность ввода данных
        /// </summary>
        private bool ValidateRangeValue(string strRangeArray)
        {
            string errMessage = "";

            if (strRangeArray == null || string.IsNullOrWhiteSpace(strRangeArray))
            {
                errMessage = "Не допускаются пустые значения";
            }
            else
            {
                // Accepts comma or semicolon separated numbers and ranges of up to three digits,
                // e.g. "1-5,8,12" matches while "1--5" or "a" does not.
                Regex reg = new Regex(@"^(\d{1,3}[,;]?|\d{1,3}[-]\d{1,3}[,;]?)+$");
                Match match = reg.Match(strRangeArray);

                // With ^ and $ a match always covers the whole string, so a length of 0 means
                // there was no match.
                if (match.Length == 0)
                {
                    errMessage = "Неверный формат ввода, используйте например: 1-5,8,12";
                }
                else
                {
                    int val;
                    // Splitting on the dash as well checks both ends of each range, e.g. "1-300"
                    // yields 1 and 300.
                    string[] arrNumDev = devAddrRangeTextBox.Text.Split(new char[]{',',';', '-'}, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string strNumDev in arrNumDev)
                    {
                        val = int.Parse(strNumDev);
                        // The pattern already allows three digits, so values such as 300 are
                        // caught here.
                        if (val < 0 || val > 255)
                        {
                            errMessage = "Выход за пределы диапазона 1-255";
                            break;
                        }
                    }
                }
            }

            SetError(devAddrRangeTextBox, errMessage);
            return string.IsNullOrEmpty(errMessage);
        }

        /// <summary>
        /// Проверка адреса порта на корректность
        /// </summary>
        private bool ValidateDevicePort(string portName)
        {
            string errMessage = "";

            if (portName == null || string.IsNullOrWhiteSpace(portName))
            {
                errMessage = "Не допускаются пустые значения, " +
                             "при отсутствии нужного COM-порта в списке, попробуйте ввести вручную, например: COM1";
            }
            else
            {
                // Only upper-case names with 1 to 3 digits pass, e.g. "COM3" and "COM12", while
                // "com3" and "COM1000" fail.
                Regex reg = new Regex(@"^COM\d{1,3}$");
                Match match = reg.Match(portName);

                if (match.Length == 0)
                {
                    errMessage = "Неверный формат ввода, используйте например: COM1";
                }
            }

            SetError(devicePortComboBox, errMessage);
            return string.IsNullOrEmpty(errMessage);
        }

        /// <summary>
        /// Проверка скорости передачи данных
        /// </summary>
        private bool ValidateDevicePortSpeed(IList<string> portSpeedArray)
        {
            string errMessage = "";

            // At least one speed must be checked; the error icon goes on the whole speed group
            // box.
            if (portSpeedArray.Count == 0)
            {
                errMessage = "Не задана скорость COM-порта";
            }

            SetError(speedGroupBox, errMessage);
            return string.IsNullOrEmpty(errMessage);
        }

        /// <summary>
        /// Адаптирование таймаута опроса
        /// </summary>
        private void timeoutTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // The label shows the track bar value as a percentage, e.g. 140 shows "140%".
            timeoutValueLabel.Text = timeoutTrackBar.Value + "%";
        }

        /// <summary>
        /// Событие вызываемое на открытие контекстного меню
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // With no rows, the menu still opens but both actions are greyed out.
            if (deviceOptionsDataGridView.RowCount == 0)
            {
                infoToolStripMenuItem.Enabled = false;
                editToolStripMenuItem.Enabled = false;
            }
            else
            {
                infoToolStripMenuItem.Enabled = true;
                editToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Выбрать все доступные адреса опроса от 1 до 255
        /// </summary>
        private void allAddrCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (allAddrCheckBox.Checked)
            {
                // Read-only keeps the full range from being edited while the box is checked.
                devAddrRangeTextBox.ReadOnly = true;
                // This text goes through the same parsing as typed input and gives addresses 1 to
                // 255.
                DevAddrRange = "1-255";
            }
            else
            {
                // Unchecking restores the range stored in Settings when the form last closed, not
                // any text typed before the box was checked.
                DevAddrRange = Properties.Settings.Default.DevAddrRange;
                devAddrRangeTextBox.ReadOnly = false;
            }
        }

        /// <summary>
        /// Запускает опрос найденных устройств
        /// </summary>
        private void deviceSurveyButton_Click(object sender, EventArgs e)
        {
            // A running search is stopped first because search and survey share the port.
            if (searcher.IsStart)
            {
                searcher.Stop();
            }

            if (!survey.IsStart)
            {
                // The survey gets every listed device at once, in dictionary order.
                DevInfo[] infoArray = devInfoDictionary.Values.ToArray();

                // With no devices listed the click does nothing and the controls stay unlocked.
                if (infoArray != null && infoArray.Length > 0)
                {
                    survey.PortName = ComPort;
                    survey.DevInfoInfoArray = infoArray;
                    deviceSurveyPictureBox.Image = Scanner.Properties.Resources.blue_loading_32x32;
                    searchButton.Enabled = false;
                    deviceSurveyButton.Text = "Остановить";

                    searchResultComboBox.Enabled = false;
                    searchResultButton.Enabled = false;

                    devicePortComboBox.Enabled = false;
                    for (int i = 0; i < portSpeedArray.Length; i++)
                    {
                        CheckBox chkBox = (CheckBox)speedGroupBox.Controls["speedCheckBox" + i];
                        chkBox.Enabled = false;
                    }

                    allAddrCheckBox.Enabled = false;
                    devAddrRangeTextBox.Enabled = false;
                    timeoutTrackBar.Enabled = false;
                    sequentialRadioButton.Enabled = false;
                    butterflyRadioButton.Enabled = false;
                    repeatCheckBox.Enabled = false;
                    brigtnessTrackBar.Enabled = false;

                    // The status column shows the per-device polling state for this survey.
                    deviceOptionsDataGridView.Columns["updateStatusColumn"].Visible = true;

                    foreach (DevInfo info in survey.DevInfoInfoArray)
                    {
                        // Every device starts as unknown, showing the refresh icon until the
                        // survey reports success or error.
                        info.UpdateStatus = "unknown";
                        UpdateDevInfo(info);
                    }

                    survey.Start();
                }
            }
            else
            {
                // Stopping leads to survey_SurveyCompleted, which unlocks the controls.
                survey.Stop();
            }
        }

        /// <summary>
        /// Opens the device list editor, with either the current results or the selected saved
        /// group, and reloads the lists if it closes with OK.
        /// </summary>
        private void searchResultButton_Click(object sender, EventArgs e)
        {
            SearchResultForm searchResultForm = new SearchResultForm();

            // At index 0 the current results are handed to the editor so they can be saved as a
            // new group.
            if (searchResultComboBox.SelectedIndex == 0)
            {
                searchResultForm.AddDevInfoArray(devInfoDictionary.Values.ToArray());
            }

            // At a saved group the editor works on that group's row instead.
            if (searchResultComboBox.SelectedIndex > 0)
            {
                DataRow row = ((DataRowView)searchResultComboBox.SelectedItem).Row;
                searchResultForm.CurrentGroupRow = row;
            }

            DialogResult result = searchResultForm.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The lists are reloaded because the editor may have added, renamed or removed
                // groups; this resets the selection to index 0.
                LoadSearchResult();

                if (searchResultForm.CurrentGroupRow != null)
                {
                    // Selecting by Id brings back the group that was edited or created, after the
                    // reload moved the selection.
                    searchResultComboBox.SelectedValue = searchResultForm.CurrentGroupRow.Field<int>("Id");
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
        }

        /// <summary>
        /// Shows or hides the log panel below the main panel and keeps the window's minimum height
        /// and the menu caption in step.
        /// </summary>
        private bool ShowLog
        {
            get { return isShowLog; }
            set
            {
                if (value)
                {
                    // A visible log needs a taller window, 650 pixels against 560 without the log.
                    this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, 650);
                    splitContainer.Panel2MinSize = 90;
                    splitContainer.Panel2Collapsed = false;
                    showLogToolStripMenuItem.Text = "Скрыть лог";
                    // The log is cleared on both show and hide, so it never shows entries from
                    // before the last toggle.
                    logControl.Clear();
                    logControl.Enable = true;
                    isShowLog = true;
                }
                else
                {
                    this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, 560);
                    // The window shrinks by the current log panel height before collapsing it,
                    // e.g. a 95-pixel log takes 95 pixels off the height.
                    this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - splitContainer.Panel2.Size.Height);
                    splitContainer.Panel2MinSize = 0;
                    splitContainer.Panel2Collapsed = true;
                    // The splitter is moved back to the main panel's minimum size of 490 so the
                    // main panel keeps its designed height.
                    splitContainer.SplitterDistance = splitContainer.Panel1MinSize;
                    showLogToolStripMenuItem.Text = "Показать лог";
                    logControl.Clear();
                    logControl.Enable = false;
                    isShowLog = false;
                }
            }
        }

        private void showLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click flips the state, and FormClosing saves the result.
            ShowLog = !ShowLog;
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectionPropertiesForm propForm = new ConnectionPropertiesForm();
            propForm.ShowDialog();
        }

        /// <summary>
        /// Sends the track bar's brightness to all devices as a broadcast on each checked speed; it
        /// does nothing while a search or survey runs or when no port is set.
        /// </summary>
        private void SetBradcastBrightness()
        {
            // The flag makes the method skip calls that arrive while a previous send is still in
            // progress.
            if (!BrigtnessValueChanging)
            {
                this.BrigtnessValueChanging = true;
                int value = brigtnessTrackBar.Value;
                // The label is updated before the port checks, so it follows the track bar even
                // when nothing is sent.
                this.brigtnessLabel.Text = "Яркость " + value.ToString();

                if (!searcher.IsStart && !survey.IsStart && !string.IsNullOrEmpty(ComPort))
                {
                    try
                    {
                        this.protocol.ComPort.PortName = ComPort;
                        // The port is opened for this call only and closed in finally, so it is
                        // free again for search and survey.
                        this.protocol.ComPort.Open();

                        // Each checked speed is tried because a broadcast reaches only devices set
                        // to the speed it is sent at.
                        int[] speedArray = CheckedPortSpeedList.Select(a => int.Parse(a)).ToArray();

                        foreach (int speed in speedArray)
                        {
                            this.protocol.ComPort.BaudRate = speed;
                            // The wait between packets comes from the Modbus protocol object and
                            // depends on the baud rate.
                            int timeout = this.protocol.CalcSilenceTimeout(speed);

                            // Each broadcast is sent twice per speed, with the silence wait after
                            // each send.
                            Series92Helper.SetBroadcastBrightness(this.protocol, (byte)value);
                            // Thread.Sleep runs on the UI thread, so the form does not respond
                            // until all speeds are done.
                            System.Threading.Thread.Sleep(timeout);

                            Series92Helper.SetBroadcastBrightness(this.protocol, (byte)value);
                            System.Threading.Thread.Sleep(timeout);
                        }
                    }
                    catch
                    {
                        // Any error, such as a port that cannot be opened, ends the send without a
                        // message; finally still closes the port and clears the flag.
                        return;
                    }
                    finally
                    {
                        this.protocol.ComPort.Close();
                        this.BrigtnessValueChanging = false;
                    }
                }
                else
                {
                    // When nothing can be sent the flag is cleared at once so a later change can
                    // try again.
                    this.BrigtnessValueChanging = false;
                }
            }
        }

        private void brigtnessTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Every value change of the track bar sends a broadcast.
            SetBradcastBrightness();
        }
    }
}
