/*
 * Shows a device's parameters in a list grouped by category and reads them again from the device
 * on request. SetDevInfo stores a DevInfo and calls UpdateDevInfo. UpdateDevInfo pauses the
 * dispatcher and opens the reader's COM port under PortName. It then fills the stored DevInfo from
 * the device and rebuilds the rows through CreateListView. Last, it closes the port and resumes
 * the dispatcher. PortName must therefore be set before SetDevInfo. The Text button swaps the list
 * for a plain text dump, and Load and FormClosing restore and save the window layout in user
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Scanner.Device;
using Scanner.Device.Series92;
using System.IO.Ports;
using Scanner.Device.Tools;

namespace Scanner
{
	public partial class InfoForm92XX : Form
	{
		#region Свойства
        /// <summary>
        /// Name of the COM port; it starts empty. UpdateDevInfo gives it to the port just before
        /// opening, so it must be set before SetDevInfo or the update button is used.
        /// </summary>
        string portName = "";
        public string PortName
        {
            get
            {
                return portName;
            }
            set
            {
                portName = value;
            }
        }
        #endregion
        
		/// <summary>
		/// Set by SetDevInfo and then filled in place by each UpdateDevInfo. It is null until
		/// SetDevInfo runs, so the Text button would throw on devInfo.ToString() before then.
		/// </summary>
		DevInfo devInfo;
        /// <summary>
        /// Row objects for the list. Each CreateListView call replaces this list with a new one.
        /// </summary>
        List<DevInfoNode> listDevInfoParameters = null;
        /// <summary>
        /// Its operations are paused by Terminate and restarted by Resume around every device read.
        /// </summary>
        Scanner.Device.Tools.DeviceOperationDispatcher dispatcher = null;
        /// <summary>
        /// Created once; its port is opened and closed again on every update.
        /// </summary>
        DevInfoReader reader = null;
        
		/// <summary>
		/// Clears the placeholder texts that the designer puts in the description panel, so the
		/// panel stays empty until a cell is clicked.
		/// </summary>
		public InfoForm92XX(Scanner.Device.Tools.DeviceOperationDispatcher dispatcher)
		{
			InitializeComponent();
            this.dispatcher = dispatcher;
            this.reader = new DevInfoReader();
            devinfoParameterLabel.Text = "";
            descriptionTextBox.Text = "";
        }
        
        /// <summary>
        /// Returns false when the read failed; the error has already been shown in a message box.
        /// </summary>
        public bool SetDevInfo(DevInfo info)
        {
        	this.devInfo = info;
        	return UpdateDevInfo(info);
        }
        
        /// <summary>
        /// Builds one DevInfoNode per displayed value. The numeric index sets the order inside each
        /// category: 10s for the device, 20s for the connection, 30s for indication, 40s for
        /// relays, 50s for analog outputs and 70 upward for measurements. Some rows appear only
        /// when their value exists: 31 needs IndicatorType, 32 needs MinVisibleValue, 51 needs
        /// AnalogOutputType, and 44, 45, 48 and 49 appear only for PQMeterX49. Relay labels read
        /// MeasureParameters[0], so that array needs at least one element.
        /// </summary>
        public void CreateListView()
        {
            // Clearing first keeps a repeated update from showing every row twice.
            listView.ClearObjects();
            listDevInfoParameters = new List<DevInfoNode>();
            
            //Добавляем в список отображаемых параметров
            DevInfoNode info = new DevInfoNode("Прибор", 10, "Название", devInfo.DeviceName, devInfo.DeviceDescription);
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Прибор", 11, "Серийный номер прибора", devInfo.FormattedSerialNumber, "");
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Прибор", 12, "Версия прошивки", devInfo.FormattedFirmwareVersion, "");
            listDevInfoParameters.Add(info);

            info = new DevInfoNode("Параметры соединения", 20, "Скорость порта, бод.", devInfo.PortSpeed.ToString(), Scanner.Properties.Resources.PortSpeedDescription);
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Параметры соединения", 21, "Номер", devInfo.DeviceNumber.ToString(), Scanner.Properties.Resources.DeviceNumberDescription);
            listDevInfoParameters.Add(info);

            if (devInfo.HaveIndicator)
            {
            	info = new DevInfoNode("Индикация", 30, "Наличие", "Присутствует", "");
            }
            else
            {
            	info = new DevInfoNode("Индикация", 30, "Наличие", "Отсутствует", "");
            }
            listDevInfoParameters.Add(info);
            if (devInfo.IndicatorType != null)
            {
            info = new DevInfoNode("Индикация", 31, "Тип индикации", devInfo.FormattedIndicatorType, Scanner.Properties.Resources.IndicatorTypeDescription);
            listDevInfoParameters.Add(info);
            }
            if (devInfo.MinVisibleValue != null)
            {
            info = new DevInfoNode("Индикация", 32, "Нижнее значение входного сигнала", devInfo.MinVisibleValue.ToString(), Scanner.Properties.Resources.MinVisibleValueDescription);
            listDevInfoParameters.Add(info);
            }
            info = new DevInfoNode("Индикация", 33, "Верхнее значение входного сигнала", devInfo.MaxVisibleValue.ToString(), Scanner.Properties.Resources.MaxVisibleValueDescription);
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Индикация", 34, "Положение запятой", devInfo.PointPosition.ToString(), Scanner.Properties.Resources.PointPositionDescription);
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Индикация", 35, "Время измерения, с", devInfo.FormattedDisplayMeasureTime, Scanner.Properties.Resources.DisplayMeasureTimeDescription);
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Индикация", 36, "Порог чувствительности, %", devInfo.FormattedDisplaySensitivityValue, Scanner.Properties.Resources.DisplaySensitivityValueDescription);
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Индикация", 37, "Яркость индикации", devInfo.FormattedBrightness, Scanner.Properties.Resources.BrightnessDescription);
            listDevInfoParameters.Add(info);
            
            if (devInfo.HaveRelay)
            {
            	info = new DevInfoNode("Реле", 40, "Наличие", "Присутствуют", "");
            }
            else
            {
            	info = new DevInfoNode("Реле", 40, "Наличие", "Отсутствуют", "");
            }
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Реле", 41, "Задержка реле, с", devInfo.FormattedRelayDelay, Scanner.Properties.Resources.RelayDelayDescription);
            listDevInfoParameters.Add(info);
            // Relay state indices 0 and 1 go with the over and under labels of the first measured
            // parameter. On PQMeterX49, indices 2 and 3 go with Q.
            info = new DevInfoNode("Реле", 42, "Состояние уставки " + devInfo.MeasureParameters[0] + " на превышение", devInfo.GetFormattedRelayState(0), "");
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Реле", 43, "Состояние уставки " + devInfo.MeasureParameters[0] + " на принижение", devInfo.GetFormattedRelayState(1), "");
            listDevInfoParameters.Add(info);
            if (devInfo.DeviceType == DeviceType.PQMeterX49)
            {
                info = new DevInfoNode("Реле", 44, "Состояние уставки Q" + " на превышение", devInfo.GetFormattedRelayState(2), "");
                listDevInfoParameters.Add(info);
                info = new DevInfoNode("Реле", 45, "Состояние уставки Q" + " на принижение", devInfo.GetFormattedRelayState(3), "");
                listDevInfoParameters.Add(info);
            }
            // ACFrequencyMeterX58 gets its own threshold descriptions for rows 46 and 47. Rows 48
            // and 49 always use the general texts.
            string upTresholdValueDescription = "";
            string downTresholdValueDescription = "";
            if (devInfo.DeviceType == DeviceType.ACFrequencyMeterX58)
            {
                upTresholdValueDescription = Scanner.Properties.Resources.UpTresholdValueDescriptionX58;
                downTresholdValueDescription = Scanner.Properties.Resources.DownTresholdValueDescriptionX58;
            }
            else
            {
                upTresholdValueDescription = Scanner.Properties.Resources.UpTresholdValueDescription;
                downTresholdValueDescription = Scanner.Properties.Resources.DownTresholdValueDescription;
            }
            info = new DevInfoNode("Реле", 46, "Порог срабатывания уставки " + devInfo.MeasureParameters[0] + " на превышение, %", devInfo.GetFormattedRelayTresholdValue(0), upTresholdValueDescription);
            listDevInfoParameters.Add(info);
            info = new DevInfoNode("Реле", 47, "Порог срабатывания уставки " + devInfo.MeasureParameters[0] + " на принижение, %", devInfo.GetFormattedRelayTresholdValue(1), downTresholdValueDescription);
            listDevInfoParameters.Add(info);
            if (devInfo.DeviceType == DeviceType.PQMeterX49)
            {
                info = new DevInfoNode("Реле", 48, "Порог срабатывания уставки Q" + " на превышение, %", devInfo.GetFormattedRelayTresholdValue(2), Scanner.Properties.Resources.UpTresholdValueDescription);
                listDevInfoParameters.Add(info);
                info = new DevInfoNode("Реле", 49, "Порог срабатывания уставки Q" + " на принижение, %", devInfo.GetFormattedRelayTresholdValue(3), Scanner.Properties.Resources.DownTresholdValueDescription);
                listDevInfoParameters.Add(info);
            }

            if (devInfo.HaveAnalogOutput)
            {
            	info = new DevInfoNode("Аналоговые выходы", 50, "Наличие", "Присутствуют", "");
            }
            else
            {
            	info = new DevInfoNode("Аналоговые выходы", 50, "Наличие", "Отсутствуют", "");
            }
            listDevInfoParameters.Add(info);
            if (devInfo.AnalogOutputType != null)
            {
                info = new DevInfoNode("Аналоговые выходы", 51, "Тип аналогового выхода", devInfo.FormattedAnalogOutputType, Scanner.Properties.Resources.AnalogOutputTypeDescription);
                listDevInfoParameters.Add(info);
            }

            
            string unitString = "";

            // Adds two rows per measured parameter at indices 70+2i and 71+2i, for example rows 72
            // and 73 when i is 1. This keeps each pair adjacent and ordered, whatever the number
            // of parameters.
            for (int i = 0; i < devInfo.MeasureParameters.Length; i++)
            {
                // When ParametersUnits is shorter than MeasureParameters this index throws; a blank
                // unit gives no unit in the label.
                unitString = (devInfo.ParametersUnits != null && devInfo.ParametersUnits.Length > 0 && !String.IsNullOrWhiteSpace(devInfo.ParametersUnits[i]))
                    ? ", " + devInfo.ParametersUnits[i] : "";

                info = new DevInfoNode("Измерения", 70 + i * 2, String.Format("Значение {0} отображаемое на индикаторе{1}", devInfo.MeasureParameters[i], unitString), devInfo.GetFormattedVisibleValue(i), "");
                listDevInfoParameters.Add(info);

                // The RS-485 row always uses this unit, whatever ParametersUnits holds.
                unitString = ", ед";
                info = new DevInfoNode("Измерения", 71 + i * 2, String.Format("Значение {0} по RS-485{1}", devInfo.MeasureParameters[i], unitString), devInfo.GetFormattedMeasuredValue(i), "");
                listDevInfoParameters.Add(info);
            }

            listView.Dock = DockStyle.Fill;
            // Создание ListView.
            listView.View = View.Details;


            //Редактировать содержимое списка можно в любом месте.
            listView.CellEditActivation = ObjectListView.CellEditActivateMode.SingleClickAlways;
            listView.CellEditUseWholeCell = false;
            //Выделение строки списка при щелчке на любом столбце.
            listView.FullRowSelect = true;

            // Команда запрета подсветки в списке.
            listView.UseHotItem = false;

            listView.UseExplorerTheme = true;


            // Rows are sorted by the hidden index column and grouped by the hidden category
            // column, both in ascending order.
            listView.PrimarySortOrder = SortOrder.Ascending;
            listView.PrimarySortColumn = olvColumnIndex;
            listView.AlwaysGroupByColumn = olvColumnCategory;
            listView.AlwaysGroupBySortOrder = SortOrder.Ascending;
            // When sorting is by the index column, the default comparers are replaced with
            // ParameterGroupComparer and ParameterItemComparer, keeping the current sort
            // direction.
            listView.BeforeCreatingGroups += delegate(object sender, CreateGroupsEventArgs e)
            {
                if (e.Parameters.PrimarySort == olvColumnIndex)
                {
                    e.Parameters.GroupComparer = new ParameterGroupComparer(e.Parameters.PrimarySortOrder);
                    e.Parameters.ItemComparer = new ParameterItemComparer(listView.GetColumn("olvColumnIndex"), e.Parameters.PrimarySortOrder);
                }
            };
            listView.ShowGroups = true;

            // Отображение данных.
            listView.AddObjects(listDevInfoParameters);
        }
        
        #region Event Handlers
        
		/// <summary>
		/// Removes everything from devInfoPanel, including the list, the splitter and the
		/// description panel, and fills it with a read-only text box showing devInfo.ToString().
		/// </summary>
		void txtButton_Click(object sender, EventArgs e)
		{
			devInfoPanel.Controls.Clear();
			TextBox textBox = new TextBox();
            textBox.Name = "devInfoTextBox";
			textBox.Multiline = true;
			textBox.Dock = DockStyle.Fill;
			textBox.ReadOnly = true;
			textBox.BackColor = SystemColors.Window;
			textBox.Text = devInfo.ToString();
			devInfoPanel.Controls.Add(textBox);
        }
        
        /// <summary>
        /// Runs on a single click in any cell. It shows the row's name and description in the
        /// bottom panel. It then puts a read-only text box over the cell, so the text can be
        /// selected and copied but not changed.
        /// </summary>
        void listView_CellEditStarting(object sender, CellEditEventArgs e)
        {
            DevInfoNode row = (DevInfoNode)e.RowObject;

            devinfoParameterLabel.Text = row.Name;
            descriptionTextBox.Text = row.Description;

            // Columns are matched by their header text, so renaming a header in the designer stops
            // its cell from getting a text box.
            if (e.Column.Text == "Параметр")
            {
                TextBox tb = new TextBox();
                tb.Text = row.Name;
                tb.Bounds = e.CellBounds;
                tb.Font = listView.Font;
                tb.BackColor = listView.BackColor;
                tb.ReadOnly = true;
                e.Control = tb;

            }
            if (e.Column.Text == "Значение")
            {
                TextBox tb = new TextBox();
                tb.Text = row.Value;
                tb.Bounds = e.CellBounds;
                tb.Font = listView.Font;
                tb.BackColor = listView.BackColor;
                tb.ReadOnly = true;
                e.Control = tb;
            }
            // The description column is hidden by default, so this branch runs only once it is
            // made visible.
            if (e.Column.Text == "Описание")
            {
                TextBox tb = new TextBox();
                tb.Text = row.Description;
                tb.Bounds = e.CellBounds;
                tb.Font = listView.Font;
                tb.BackColor = listView.BackColor;
                tb.ReadOnly = true;
                e.Control = tb;
            }
        }
		
        void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        
		/// <summary>
		/// Restores the layout saved by InfoForm92XX_FormClosing. A saved split position of -1
		/// means no position has been stored, so the designer's value stays.
		/// </summary>
		void InfoForm92XX_Load(object sender, EventArgs e)
		{
			this.Location = Properties.Settings.Default.InfoFormLocation;
			this.Size = Properties.Settings.Default.InfoFormSize;
			if (global::Scanner.Properties.Settings.Default.InfoFormMaximized == true)
			{
				this.WindowState = FormWindowState.Maximized;
			}
			this.olvColumnName.Width = Properties.Settings.Default.InfoFormOlvColumnNameWidth;
			this.olvColumnValue.Width = Properties.Settings.Default.InfoFormOlvColumnValueWidth;
			this.olvColumnDescription.Width = Properties.Settings.Default.InfoFormOlvColumnDescriptionWidth;
			if (Properties.Settings.Default.InfoFormSplitPosition != -1)
				this.splitter.SplitPosition = Properties.Settings.Default.InfoFormSplitPosition;
		}

		void InfoForm92XX_FormClosing(object sender, FormClosingEventArgs e)
		{
            // A minimized or maximized window has no useful location or size, so the last normal
            // values stay saved.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.InfoFormLocation = this.Location;
                Properties.Settings.Default.InfoFormSize = this.Size;
            }

            // The maximized flag is saved separately so that Load can maximize again over the last
            // normal bounds.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.InfoFormMaximized = true;
            }
            else
            {
                Properties.Settings.Default.InfoFormMaximized = false;
            }
			Properties.Settings.Default.InfoFormOlvColumnNameWidth = olvColumnName.Width;
			Properties.Settings.Default.InfoFormOlvColumnValueWidth = olvColumnValue.Width;
			Properties.Settings.Default.InfoFormOlvColumnDescriptionWidth = olvColumnDescription.Width;
			Properties.Settings.Default.InfoFormSplitPosition = splitter.SplitPosition;
            
            // Without this call, the values assigned above would not be written to the user
            // settings.
            Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Pauses the dispatcher before the port is opened. The port name is assigned before Open,
		/// and a 500 timeout is set before reading. Any exception from opening, reading or building
		/// the list is shown under the title "Чтение настроек" and makes the method return false.
		/// The finally block closes the port and resumes the dispatcher on both success and
		/// failure.
		/// </summary>
		bool UpdateDevInfo(DevInfo info)
        {
            try
            {
            	dispatcher.Terminate();

                reader.Protocol.ComPort.PortName = portName;
                reader.Protocol.ComPort.Open();
                reader.Protocol.RTimeout = 500;
                // Fills the devInfo field in place. CreateListView runs only after a successful
                // read, so a failed read leaves the previous rows on screen.
                reader.Read(devInfo);
            	CreateListView();
            }
            catch (Exception ex)
            {
            	MessageBox.Show(ex.Message, "Чтение настроек", MessageBoxButtons.OK, MessageBoxIcon.Error);
            	return false;
            }
            finally
            {
                reader.Protocol.ComPort.Close();
            	dispatcher.Resume();
            }

            return true;
        }

		/// <summary>
		/// The result is ignored because UpdateDevInfo already reports failures in a message box.
		/// </summary>
		void updateButton_Click(object sender, EventArgs e)
		{
			UpdateDevInfo(devInfo);
		}
        #endregion
    }
}
