/*
 * Shows a Series92 device's settings from a DevInfo in a dialog, lets the user edit them,
 * validates the input, writes it to the device on a background worker and reads it back to check
 * it. It also loads and saves the settings as XML files. The caller sets PortName, fills a DevInfo
 * with UpdateDevInfo and shows it with SetDevInfo; SetDevInfo must run first, since devInfo is
 * used by the key filter, the descriptions and saving. SetDevInfo disables the controls for
 * settings the device lacks. Validate and GetFormDevInfo then skip those controls, except port
 * speed, device number and the first relay pair, which depend on HaveRelay instead. Saving goes
 * saveButton_Click, then GetFormDevInfo into newDevInfo, then worker_DoWork (write, read back,
 * compare), then worker_RunWorkerCompleted, which reports the result and refreshes the form.
 */
namespace Scanner.Device.Series92
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Serialization;
	using Device.Tools;
	using Scanner;
	using Scanner.Properties;

	public partial class ConfigForm92XX : Form
	{
		#region Fields
		private readonly Regex regex1 = new Regex("^[0-9][.,][0-9]{1,3}$|^[0-9]{2}[.,][0-9]{1,2}$|^[0-9]{3}[.,][0-9]$|^[0-9]{1,4}([.,]|[.,]0)?$");
		private readonly Regex regex2 = new Regex("^[0-9]{1,2}([.,]|[.,][0-9]{1,2})?$");
		private readonly Regex regex3 = new Regex("^[+-]?[0-9]{0,3}$");
		private readonly Regex regex4 = new Regex("^[0-9]{1,2}([.,]|[.,][0-9]{1})?$");
		/// <summary>
		/// Maps the indicator-type combo box text to the device code. The IndicatorType getter
		/// looks up the selected text, so these keys must match the designer's Items strings
		/// exactly.
		/// </summary>
		private readonly Dictionary<string, ushort> indicatorTypes = new Dictionary<string, ushort>() { { "однополярный", 1 }, { "двуполярный", 2 } };
		/// <summary>
		/// Same mapping for the analog output type, where 0 stands for the "отсутствует" item. The
		/// AnalogOutputType getter and setter both depend on these keys matching the combo box
		/// items.
		/// </summary>
		private readonly Dictionary<string, ushort> analogOutputTypes = new Dictionary<string, ushort>() { { "отсутствует", 0 }, { "однополярный", 1 }, { "двуполярный", 2 } };

		/// <summary>
		/// worker_DoWork copies this name onto the writer's port. The reader's port name is set
		/// only in UpdateDevInfo, so the read-back after a write relies on UpdateDevInfo having run
		/// first.
		/// </summary>
		private string portName = "";
		private string emptyValueMsg = "Не допускаются пустые значения";
		private string notCorrectFormatMsg = "Неверный формат ввода";
		private string outOfRangeMsg = "Выход за пределы диапазона допустимых значений";
		/// <summary>
		/// control_Leave stores the last shown description here before clearing the box. Focusing
		/// descriptionTextBox itself then shows that text again.
		/// </summary>
		private string lastDescriptionMsg = "";

		/// <summary>
		/// The settings the form currently reflects. SetDevInfo replaces it, and worker_DoWork
		/// replaces it with the re-read copy after a write.
		/// </summary>
		private DevInfo devInfo;
		/// <summary>
		/// Snapshot of the form taken before a write or a file save, so the worker never reads
		/// controls. It is set to null when validation fails.
		/// </summary>
		private DevInfo newDevInfo;
		/// <summary>
		/// Assigned right after the read-back, before the written and read data are compared, and
		/// returned by GetSavedDevInfo.
		/// </summary>
		private DevInfo savedDevInfo;
		/// <summary>
		/// Collects errors across one Validate pass: SetError ORs into it and Validate resets it at
		/// the start.
		/// </summary>
		private bool hasErrors;
		private DeviceOperationDispatcher dispatcher;
		private DevInfoReader reader;
		private DevInfoWriter writer;
		private BackgroundWorker worker;
		#endregion

		#region Constructor
		/// <summary>
		/// The dispatcher is shared with the rest of the program. Every device access here is
		/// bracketed by dispatcher.Terminate and dispatcher.Resume so the survey releases the port.
		/// </summary>
		public ConfigForm92XX(DeviceOperationDispatcher dispatcher)
		{
			// Must come first: AddControlDescEvent below attaches handlers to controls created
			// here.
			this.InitializeComponent();

			// The listed controls show their description on focus and clear it when focus leaves.
			this.AddControlDescEvent(this.deviceSpeedComboBox);
			this.AddControlDescEvent(this.deviceNumberNumericUpDown);
			this.AddControlDescEvent(this.maxVisibleValueTextBox);
			this.AddControlDescEvent(this.pointNumericUpDownExt);
			this.AddControlDescEvent(this.displayMeasureTimeComboBox);
			this.AddControlDescEvent(this.displaySensitivityValueTextBox);
			this.AddControlDescEvent(this.relayDelayTextBox);
			this.AddControlDescEvent(this.brigtnessTrackBar);
			this.AddControlDescEvent(this.relayUpTresholdValueTextBox1);
			this.AddControlDescEvent(this.relayDownTresholdValueTextBox1);
			this.AddControlDescEvent(this.relayUpTresholdValueTextBox2);
			this.AddControlDescEvent(this.relayDownTresholdValueTextBox2);

			this.dispatcher = dispatcher;

			this.writer = new DevInfoWriter();
			this.reader = new DevInfoReader();
			// DoWork runs off the UI thread. RunWorkerCompleted is raised back on the thread that
			// started the worker, so the message boxes and control updates there are on the UI
			// thread.
			this.worker = new BackgroundWorker();
			this.worker.WorkerReportsProgress = false;
			this.worker.WorkerSupportsCancellation = false;
			this.worker.DoWork += this.worker_DoWork;
			this.worker.RunWorkerCompleted += this.worker_RunWorkerCompleted;

			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Properties
		public string PortName
		{
			get { return this.portName; }
			set { this.portName = value; }
		}

		/// <summary>
		/// Rebuilds the speed list sorted high to low as strings; for example {9600, 115200}
		/// becomes "115200", "9600". It must be set before PortSpeed, whose setter selects the item
		/// by its string.
		/// </summary>
		public uint[] PortSpeedArray
		{
			set
			{
				this.deviceSpeedComboBox.Items.Clear();

				var comboBoxItems = value.OrderByDescending(a => a).Select(a => a.ToString()).ToArray();
				this.deviceSpeedComboBox.Items.AddRange(comboBoxItems);
			}
		}

		public int PortSpeed
		{
			// Parses the selected item's text. With nothing selected, SelectedItem is null and
			// ToString throws.
			get { return int.Parse(this.deviceSpeedComboBox.SelectedItem.ToString()); }
			set { this.deviceSpeedComboBox.SelectedItem = value.ToString(); }
		}

		public byte DeviceNumber
		{
			// The designer limits the control to 1..255, so the decimal's text always fits a byte.
			get { return byte.Parse(this.deviceNumberNumericUpDown.Value.ToString()); }
			set { this.deviceNumberNumericUpDown.Value = value; }
		}

		public short MinVisibleValue
		{
			// short.Parse throws on empty, non-numeric or out-of-range text, so read this only
			// after ValidateScale has accepted the box. The same holds for MaxVisibleValue.
			get { return short.Parse(this.minVisibleValueTextBox.Text); }
			set { this.minVisibleValueTextBox.Text = value.ToString(); }
		}

		public short MaxVisibleValue
		{
			get { return short.Parse(this.maxVisibleValueTextBox.Text); }
			set { this.maxVisibleValueTextBox.Text = value.ToString(); }
		}

		public ushort IndicatorType
		{
			get
			{
				return this.indicatorTypes[this.indicatorTypeComboBox.SelectedItem.ToString()];
			}

			// A code not in indicatorTypes leaves the current selection unchanged.
			set
			{
				var tmp = this.indicatorTypes.Where(a => a.Value == value).ToArray();
				if (tmp.Count() != 0)
				{
					var indicatorType = this.indicatorTypes.Where(a => a.Value == value).First().Key;
					this.indicatorTypeComboBox.SelectedItem = indicatorType;
				}
			}
		}

		public byte PointPosition
		{
			// Truncating decimal-to-byte cast. The control's maximum is 3 and it is read-only for
			// typing.
			get { return (byte)pointNumericUpDownExt.Value; }
			set { pointNumericUpDownExt.Value = value; }
		}

		public byte DisplayMeasureTime
		{
			get { return byte.Parse(this.displayMeasureTimeComboBox.SelectedItem.ToString()); }
			set { this.displayMeasureTimeComboBox.SelectedItem = value.ToString(); }
		}

		public double DisplaySensitivityValue
		{
			// Rounded to two decimals. The setter formats with "0.00" in the current culture, e.g.
			// 1.5 is shown as "1.50" or "1,50".
			get { return Math.Round(double.Parse(this.displaySensitivityValueTextBox.Text), 2); }
			set { this.displaySensitivityValueTextBox.Text = value.ToString("0.00"); }
		}

		public byte Brigtness
		{
			// The trackbar range is 1..31. The setter throws ArgumentOutOfRangeException for
			// values outside that range, e.g. 0.
			get { return (byte)this.brigtnessTrackBar.Value; }
			set { this.brigtnessTrackBar.Value = value; }
		}

		public double RelayDelay
		{
			// Rounded to one decimal, e.g. "2.46" gives 2.5. The setter shows 3 as "3.0".
			get { return Math.Round(double.Parse(this.relayDelayTextBox.Text), 1); }
			set { this.relayDelayTextBox.Text = value.ToString("0.0"); }
		}

		public ushort AnalogOutputType
		{
			get
			{
				return this.analogOutputTypes[this.analogOutputTypeComboBox.SelectedItem.ToString()];
			}
			set
			{
				// First throws InvalidOperationException for a code not in analogOutputTypes,
				// unlike the IndicatorType setter, which ignores unknown codes.
				var analogOutputType = this.analogOutputTypes.Where(a => a.Value == value).First().Key;
				this.analogOutputTypeComboBox.SelectedItem = analogOutputType;
			}
		}
		#endregion

		#region Methods
		#region Background work
		/// <summary>
		/// Запись настроек после завершения
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// e.Error carries any exception thrown in worker_DoWork, including the mismatch
			// between written and re-read data.
			if (e.Error != null)
			{
				System.Windows.Forms.MessageBox.Show(e.Error.Message, "Запись настроек", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.dispatcher.Resume();
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Настройки успешно сохранены", "Запись настроек", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				// Обновляем данные в списке найденных устройств

				if (this.dispatcher.DeviceSurvey.IsTerminate)
				{
					// The survey array is updated only while the survey is terminated. The entry
					// is matched by Id, which openFileButton_Click keeps equal to the device's,
					// and a missing Id leaves the array untouched.
					var index = Array.FindIndex(this.dispatcher.DeviceSurvey.DevInfoInfoArray, a => { return a.Id == this.newDevInfo.Id; });
					if (index >= 0)
					{
						this.dispatcher.DeviceSurvey.DevInfoInfoArray[index] = this.newDevInfo;
					}
				}

				// devInfo now holds the read-back copy from worker_DoWork, so the form shows what
				// the device reported.
				this.SetDevInfo(this.devInfo);

				// Pairs with dispatcher.Terminate at the start of worker_DoWork. The error branch
				// resumes the dispatcher as well.
				this.dispatcher.Resume();
			}

			// The loading image set in saveButton_Click is cleared on both outcomes.
			this.deviceSurveyPictureBox.Image = null;
		}

		/// <summary>
		/// Запись настроек в фоновом режиме
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Флаг результата работы
			var success = false;
			// Keeps the exception message so it can be thrown again after the finally block has
			// closed the ports.
			var msg = "";

			try
			{
				// Stops the dispatcher's polling so the port can be opened here.
				this.dispatcher.Terminate();
				this.writer.Protocol.ComPort.PortName = this.portName;
				this.writer.Protocol.ComPort.Open();
				this.writer.Protocol.RTimeout = 500;
				Logger.Log.Info("[ConfigForm] [Запись настроек]");
				this.writer.Write(this.newDevInfo);
				// The write port is closed before the reader opens its port.
				this.writer.Protocol.ComPort.Close();

				// после записи настроек пробуем прочитать их
				this.devInfo = (DevInfo)this.newDevInfo.Clone();
				this.reader.Protocol.ComPort.Open();
				this.reader.Protocol.RTimeout = 500;
				Logger.Log.Info("[ConfigForm] [Повторное считывание настроек]");
				this.reader.Read(this.devInfo);
				this.savedDevInfo = this.devInfo;
				success = true;
			}
			catch (Exception ex)
			{
				Logger.Log.Error("[ConfigForm] [Исключение во время сохранения настроек] ", ex);
				msg = ex.Message;
			}
			finally
			{
				// Runs on success and on failure, so the dispatcher finds the ports closed when it
				// is resumed.
				this.writer.Protocol.ComPort.Close();
				this.reader.Protocol.ComPort.Close();
			}

			// Both throws below end up in e.Error of RunWorkerCompleted. The "writable" argument
			// chooses how DevInfo.Equals compares the two objects.
			if (success)
			{
				// проверяем записанные и считанные настройки
				if (!this.newDevInfo.Equals(this.devInfo, "writable"))
				{
					Logger.Log.Error("[ConfigForm] [Не совпадают записанные и повторно считанные данные]");
					throw new Exception("Во время записи произошла ошибка, не совпадают записанные и считанные данные");
				}
			}
			else
			{
				// Only the message of the caught exception reaches RunWorkerCompleted; the
				// exception type is not kept.
				throw new Exception(msg);
			}
		}
		#endregion

		/// <summary>
		/// Событие появления заметного изменения яркости подсветки
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void brigtnessTrackBar_ValueChanged(object sender, EventArgs e)
		{
			// Keeps the number next to the trackbar in step with its value.
			this.brigtnessValueLabel.Text = this.brigtnessTrackBar.Value.ToString();
		}

		/// <summary>
		/// Проверка входного значения числового диапазона
		/// </summary>
		/// <param name="textBox">Элемент ввода входного диапазона</param>
		/// <returns>Логическое значение - true, если валидация пройдена и false, если не пройдена</returns>
		private bool ValidateScale(TextBox textBox)
		{
			// Checks run in order (empty, format, range), and each one runs only if the earlier
			// ones passed. Int64 is used so that "40000" is reported as out of range rather than
			// as a format error. "1.5" fails the format check.
			var error = "";
			string str = textBox.Text;
			long value = 0;

			// Проверка неопределенного значения
			if (str == null || string.IsNullOrWhiteSpace(str))
			{
				error = this.emptyValueMsg;
			}

			// Проверка входного формата
			if ((error == "") && (Int64.TryParse(str, out value) == false))
			{
				error = this.notCorrectFormatMsg;
			}

			// Проверка диапазона ао -32768 до 32767
			if (error == "")
			{
				if ((value < short.MinValue) || (value > short.MaxValue))
				{
					error = this.outOfRangeMsg;
				}
			}

			// An empty error clears the error icon. Any other text sets the icon and sets
			// hasErrors.
			this.SetError(textBox, error);

			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Проверка задержки
		/// </summary>
		/// <param name="textBox">Элемент ввода задержки</param>
		/// <returns>Логическое значение - true, если валидация пройдена и false, если не пройдена</returns>
		private bool ValidateRelayDelay(TextBox textBox)
		{
			// Same empty, format and range order as ValidateScale. Parsing uses the current
			// culture's decimal separator.
			var error = "";
			string str = textBox.Text;
			float value = 0;

			// Проверка неопределенного значения
			if (str == null || string.IsNullOrWhiteSpace(str))
			{
				error = this.emptyValueMsg;
			}

			// Проверка входного формата
			if ((error == "") && (float.TryParse(str, out value) == false))
			{
				error = this.notCorrectFormatMsg;
			}

			// Проверка диапазона
			if (error == "")
			{
				// The delay must be from 0.01 to 10 s as the RelayDelay getter rounds it to one
				// decimal, so 0.04 (written as 0) is rejected and 0.06 (written as 0.1) passes.
				if ((Math.Round(double.Parse(str), 1) < 0.01) || (value > 10))
				{
					error = this.outOfRangeMsg;
				}
			}

			this.SetError(textBox, error);

			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Проверка порога чуствительности
		/// </summary>
		/// <param name="textBox">Элемент ввода порога чуствительности</param>
		/// <returns>Логическое значение - true, если валидация пройдена и false, если не пройдена</returns>
		private bool ValidateDisplaySensitivityValue(TextBox textBox)
		{
			// The accepted range is 0 to 10 inclusive: "10" passes and "10.5" fails.
			var error = "";
			string str = textBox.Text;
			float value = 0;

			// Проверка неопределенного значения
			if (str == null || string.IsNullOrWhiteSpace(str))
			{
				error = this.emptyValueMsg;
			}

			// Проверка входного формата
			if ((error == "") && (float.TryParse(str, out value) == false))
			{
				error = this.notCorrectFormatMsg;
			}

			// Проверка диапазона
			if (error == "")
			{
				if ((value < 0) || (value > 10))
				{
					error = this.outOfRangeMsg;
				}
			}

			this.SetError(textBox, error);

			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Проверка значения уставок
		/// </summary>
		/// <param name="textBox">Элемент ввода порога срабатывания реле</param>
		/// <returns>Логическое значение - true, если валидация пройдена и false, если не пройдена</returns>
		private bool ValidateRelayTresholdValue(TextBox textBox)
		{
			// The same box is checked as a double or as a short, depending on the device name.
			var error = "";
			string str = textBox.Text;
			short value = 0;
			double frequency = 0.0;

			// Проверка неопределенного значения
			if (str == null || string.IsNullOrWhiteSpace(str))
			{
				error = this.emptyValueMsg;
			}

			// For this device name, thresholds are frequencies from 44.8 to 65.2 inclusive, so
			// "50.0" passes and "70" fails.
			if (this.devInfo.DeviceName == "ЦД9258")
			{
				// Проверка входного формата
				if ((error == "") && (double.TryParse(str, out frequency) == false))
				{
					error = this.notCorrectFormatMsg;
				}

				// Проверка диапазона
				if ((error == "") && ((frequency < 44.8) || (frequency > 65.2)))
				{
					error = this.outOfRangeMsg;
				}
			}
			else
			{
				// Проверка входного формата
				if ((error == "") && (Int16.TryParse(str, out value) == false))
				{
					error = this.notCorrectFormatMsg;
				}

				// Проверка диапазона
				if (error == "")
				{
					if ((value < -255) || (value > 255))
					{
						error = this.outOfRangeMsg;
					}
				}
			}

			this.SetError(textBox, error);

			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Задание сообщения об ошибке
		/// </summary>
		/// <param name="ctrl">Элемент управления</param>
		/// <param name="error">Сообщение</param>
		public void SetError(Control ctrl, string error)
		{
			// OR keeps the flag set once any check in this pass fails. A later empty error clears
			// that control's icon but not the flag.
			this.hasErrors |= !string.IsNullOrWhiteSpace(error);
			this.errorProvider.SetError(ctrl, error);
		}

		/// <summary>
		/// Проверка вводимых параметров
		/// </summary>
		/// <returns>True - если ошибки отсутствуют</returns>
		public bool Validate()
		{
			// Disabled controls are skipped, so settings the device lacks never block a save.
			this.hasErrors = false;
			var validateScalesError = false;

			if (minVisibleValueTextBox.Enabled)
			{
				validateScalesError |= !this.ValidateScale(this.minVisibleValueTextBox);
			}

			if (maxVisibleValueTextBox.Enabled)
			{
				validateScalesError |= !this.ValidateScale(this.maxVisibleValueTextBox);
			}

			// проверка согласования диапазонов

			if (!validateScalesError)
			{
				if ((maxVisibleValueTextBox.Enabled == true) && (minVisibleValueTextBox.Enabled == true))
				{
					if (this.MaxVisibleValue < this.MinVisibleValue)
					{
						this.SetError(maxVisibleValueTextBox, "Верхнее значение диапазона сигнала первичной цепи должно быть больше нижнего.");
					}
				}
				else if (maxVisibleValueTextBox.Enabled == true)
				{
					if ((this.MaxVisibleValue < 0) || (this.MaxVisibleValue > 9999))
					{
						this.SetError(maxVisibleValueTextBox, this.outOfRangeMsg);
					}
				}
			}

			// The return values of these validators are ignored; their outcome reaches the result
			// through hasErrors.
			if (displaySensitivityValueTextBox.Enabled)
			{
				this.ValidateDisplaySensitivityValue(this.displaySensitivityValueTextBox);
			}

			if (relayDelayTextBox.Enabled)
			{
				this.ValidateRelayDelay(relayDelayTextBox);
			}

			if (relayUpTresholdValueTextBox1.Enabled)
			{
				this.ValidateRelayTresholdValue(this.relayUpTresholdValueTextBox1);
			}

			if (relayDownTresholdValueTextBox1.Enabled)
			{
				this.ValidateRelayTresholdValue(this.relayDownTresholdValueTextBox1);
			}

			if (relayUpTresholdValueTextBox2.Enabled)
			{
				this.ValidateRelayTresholdValue(this.relayUpTresholdValueTextBox2);
			}

			if (relayDownTresholdValueTextBox2.Enabled)
			{
				this.ValidateRelayTresholdValue(this.relayDownTresholdValueTextBox2);
			}

			return !this.hasErrors;
		}

		/// <summary>
		/// Событие нажатия на кнопку записи настроек
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void saveButton_Click(object sender, EventArgs e)
		{
			// A click while a write is still running is ignored.
			if (this.worker.IsBusy)
				return;

			// Checked before validation, so a device in measuring mode is refused without marking
			// any field.
			if (!this.devInfo.CanWrite)
			{
				Logger.Log.Error("[ConfigForm] [Прибор находится в режиме «Измерение», запись невозможна]");
				System.Windows.Forms.MessageBox.Show("Прибор находится в режиме «Измерение», запись невозможна", "Запись настроек", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			if (this.Validate())
			{
				// The loading image is cleared in RunWorkerCompleted.
				this.deviceSurveyPictureBox.Image = Scanner.Properties.Resources.blue_loading_32x32;

				// Taken on the UI thread before the worker starts. worker_DoWork then uses only
				// newDevInfo.
				this.newDevInfo = this.GetFormDevInfo();

				this.worker.RunWorkerAsync();
			}
			else
			{
				Logger.Log.Error("[ConfigForm] [Не пройдена валидация формы]");
				this.newDevInfo = null;
			}
		}

		/// <summary>
		/// Событие нажатия на кнопку закрыть
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, which may ask about unsaved changes and cancel the close.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Фильтр ввода только цифр
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void textBoxFilter_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Control characters such as Backspace always pass.
			if (!Char.IsControl(e.KeyChar))
			{
				if (this.devInfo.DeviceType == DeviceType.ACFrequencyMeterX58)
				{
					// For this device type, any character other than a digit or sign becomes the
					// decimal separator, so typing '.' or ',' yields text that double.Parse
					// accepts in the current culture.
					if ("+-1234567890".IndexOf(e.KeyChar) == -1)
					{
						e.KeyChar = Utils.DecimalSeparator[0];
					}
				}
				else
				{
					// For other device types, only digits, '+' and '-' can be typed into the
					// filtered boxes, so a decimal point cannot be entered.
					if ("+-1234567890".IndexOf(e.KeyChar) == -1)
					{
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// Добавление события на появление сообщения в области описния параметра
		/// </summary>
		/// <param name="ctrl">Элемент управления</param>
		private void AddControlDescEvent(Control ctrl)
		{
			// Labels take no focus, so they get a Click handler and no Leave handler.
			if (ctrl is Label)
			{
				ctrl.Click += new System.EventHandler(this.control_Enter);
				return;
			}

			ctrl.Enter += new System.EventHandler(this.control_Enter);
			ctrl.Leave += new System.EventHandler(this.control_Leave);
		}

		/// <summary>
		/// Событие появления сообщения в области описния параметра
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void control_Enter(object sender, EventArgs e)
		{
			// Chooses the resource text by control name. An unmatched name shows an empty
			// description.
			var ctrl = sender as Control;
			var desc = "";

			if (ctrl.Name == "deviceNameValueLabel")
			{
				desc = Resources.DeviceNameDescription;
			}

			if (ctrl.Name == "deviceSpeedComboBox")
			{
				desc = Resources.PortSpeedDescription;
			}

			if (ctrl.Name == "deviceNumberNumericUpDown")
			{
				desc = Resources.DeviceNumberDescription;
			}

			if (ctrl.Name == "minVisibleValueTextBox")
			{
				desc = Resources.MinVisibleValueDescription;
			}

			if (ctrl.Name == "maxVisibleValueTextBox")
			{
				desc = Resources.MaxVisibleValueDescription;
			}

			if (ctrl.Name == "pointNumericUpDownExt")
			{
				desc = Resources.PointPositionDescription;
			}

			if (ctrl.Name == "indicatorTypeComboBox")
			{
				desc = Resources.IndicatorTypeDescription;
			}

			if (ctrl.Name == "analogOutputTypeComboBox")
			{
				desc = Resources.AnalogOutputTypeDescription;
			}

			if (ctrl.Name == "displayMeasureTimeComboBox")
			{
				desc = Resources.DisplayMeasureTimeDescription;
			}

			if (ctrl.Name == "displaySensitivityValueTextBox")
			{
				desc = Resources.DisplaySensitivityValueDescription;
			}

			if (ctrl.Name == "relayDelayTextBox")
			{
				desc = Resources.RelayDelayDescription;
			}

			if (ctrl.Name == "brigtnessTrackBar")
			{
				desc = Resources.BrightnessDescription;
			}

			if (ctrl.Name == "relayUpTresholdValueTextBox1" || ctrl.Name == "relayUpTresholdValueTextBox2")
			{
				// The threshold descriptions depend on the device type, matching the frequency
				// handling in textBoxFilter_KeyPress.
				if (this.devInfo.DeviceType == DeviceType.ACFrequencyMeterX58)
				{
					desc = Resources.UpTresholdValueDescriptionX58;
				}
				else
				{
					desc = Resources.UpTresholdValueDescription;
				}
			}

			if (ctrl.Name == "relayDownTresholdValueTextBox1" || ctrl.Name == "relayDownTresholdValueTextBox2")
			{
				if (this.devInfo.DeviceType == DeviceType.ACFrequencyMeterX58)
				{
					desc = Resources.DownTresholdValueDescriptionX58;
				}
				else
				{
					desc = Resources.DownTresholdValueDescription;
				}
			}

			// Focusing the description box shows the text that control_Leave saved, since leaving
			// the previous control had already cleared it.
			if (ctrl.Name == "descriptionTextBox")
			{
				desc = this.lastDescriptionMsg;
			}

			this.descriptionTextBox.Text = desc;
		}

		/// <summary>
		/// Событие ухода со сообщения об ошибке
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void control_Leave(object sender, EventArgs e)
		{
			this.lastDescriptionMsg = this.descriptionTextBox.Text;
			this.descriptionTextBox.Text = "";
		}

		/// <summary>
		/// Получить данные из формы
		/// </summary>
		/// <returns>Данные из формы</returns>
		public DevInfo GetFormDevInfo()
		{
			// Starts from a clone of devInfo, so settings behind disabled controls keep the
			// device's values.
			DevInfo info = (DevInfo)devInfo.Clone();

			// If any parse throws, the error is logged and shown, and the clone is returned filled
			// only up to the failing field.
			try
			{
				info.NewPortSpeed = this.PortSpeed;
				info.NewDeviceNumber = this.DeviceNumber;
        
				if (pointNumericUpDownExt.Enabled)
				{
					info.PointPosition = this.PointPosition;
				}

				if (this.maxVisibleValueTextBox.Enabled)
				{
					info.MaxVisibleValue = this.MaxVisibleValue;
				}

				if (this.minVisibleValueTextBox.Enabled)
				{
					info.MinVisibleValue = this.MinVisibleValue;
				}

				if (this.indicatorTypeComboBox.Enabled)
				{
					info.IndicatorType = this.IndicatorType;
				}

				if (this.displaySensitivityValueTextBox.Enabled)
				{
					info.DisplaySensitivityValue = this.DisplaySensitivityValue;
				}

				if (this.displayMeasureTimeComboBox.Enabled)
				{
					info.DisplayMeasureTime = this.DisplayMeasureTime;
				}

				if (this.brigtnessTrackBar.Enabled)
				{
					info.Brightness = this.Brigtness;
				}

				// Relay values are stored as [0] first up, [1] first down, [2] second up, [3]
				// second down. The first pair follows HaveRelay and is rounded to one decimal,
				// e.g. "50.04" gives 50.0. The second pair follows the Enabled state and is parsed
				// as short.
				if (this.devInfo.HaveRelay)
				{
					info.RelayDelay = RelayDelay;
					info.RelayTresholdValues[0] = Math.Round(double.Parse(this.relayUpTresholdValueTextBox1.Text), 1);
					info.RelayTresholdValues[1] = Math.Round(double.Parse(this.relayDownTresholdValueTextBox1.Text), 1);

					if (this.relayUpTresholdValueTextBox2.Enabled)
					{
						info.RelayTresholdValues[2] = short.Parse(this.relayUpTresholdValueTextBox2.Text);
					}

					if (this.relayDownTresholdValueTextBox2.Enabled)
					{
						info.RelayTresholdValues[3] = short.Parse(this.relayDownTresholdValueTextBox2.Text);
					}
				}

				if (this.analogOutputTypeComboBox.Enabled)
				{
					info.AnalogOutputType = this.AnalogOutputType;
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Error("[ConfigForm] [Произошла ошибка во время обработки данных формы]", ex);
				System.Windows.Forms.MessageBox.Show("Произошла ошибка во время обработки данных формы", "Ошибка обработки данных", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			return info;
		}

		/// <summary>
		/// Получить данные о приборе
		/// </summary>
		/// <returns>Данные о приборе</returns>
		public DevInfo GetDevInfo()
		{
			return this.devInfo;
		}

		/// <summary>
		/// Получить данные о успешной записи
		/// </summary>
		/// <returns>Данные о успешной записи</returns>
		public DevInfo GetSavedDevInfo()
		{
			return this.savedDevInfo;
		}

		/// <summary>
		/// Обновить данные о приборе
		/// </summary>
		/// <param name="info">Данные о приборе</param>
		/// <returns>True - если считывание данных выполнено успешно</returns>
		public bool UpdateDevInfo(DevInfo info)
		{
			// Fills the caller's info from the device but does not update the form; the caller
			// passes it to SetDevInfo.
			Logger.Log.Info("[ConfigForm] [Чтение настроек]");

			try
			{
				dispatcher.Terminate();
				reader.Protocol.ComPort.PortName = this.portName;
				reader.Protocol.ComPort.Open();
				reader.Read(info);
			}
			catch (Exception ex)
			{
				Logger.Log.Error("[ConfigForm] [Произошла ошибка во время чтения настроек]", ex);
				System.Windows.Forms.MessageBox.Show(ex.Message, "Чтение настроек", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			finally
			{
				// The port is closed and the dispatcher resumed even after return false in the
				// catch.
				reader.Protocol.ComPort.Close();
				dispatcher.Resume();
			}

			return true;
		}

		/// <summary>
		/// Установить данные по умолчанию
		/// </summary>
		/// <param name="info">Данные о приборе</param>
		/// <returns>True - если операция выполнена успешно</returns>
		public bool SetDevInfo(DevInfo info)
		{
			// Keeps the reference itself, without cloning. GetFormDevInfo and the closing check
			// compare against this object.
			this.devInfo = info;

			// The title shows the current speed and number, while the controls show the New*
			// values that a write would apply.
			this.Text = string.Format("Прибор {0}, скорость {1}, номер {2}", devInfo.DeviceName, devInfo.PortSpeed, devInfo.DeviceNumber);

			// The speed list must be filled before PortSpeed selects an item from it.
			this.PortSpeedArray = Series92Helper.GetAvaliblePortSpeedArray(devInfo.DeviceName);
			this.PortSpeed = devInfo.NewPortSpeed;
			this.DeviceNumber = devInfo.NewDeviceNumber;

			// This method only disables controls and never re-enables them, so disabling from an
			// earlier call persists when a file is loaded later.
			if (Series92Helper.GetDeviceType(info.DeviceName) == DeviceType.ACFrequencyMeterX58)
			{
				this.maxVisibleValueTextBox.Enabled = false;
				this.pointNumericUpDownExt.Enabled = false;
			}
			else
			{
				this.maxVisibleValueTextBox.Text = info.FormattedMaxVisibleValue;
				this.PointPosition = info.PointPosition;
			}

			if (devInfo.MinVisibleValue.HasValue)
			{
				this.minVisibleValueTextBox.Text = devInfo.FormattedMinVisibleValue;
			}
			else
			{
				this.minVisibleValueTextBox.Enabled = false;
			}

			if (devInfo.HaveIndicator)
			{
				if (devInfo.IndicatorType.HasValue)
				{
					this.IndicatorType = devInfo.IndicatorType.Value;
				}
				else
				{
					this.indicatorTypeComboBox.Enabled = false;
				}

				if (devInfo.DisplayMeasureTime.HasValue)
				{
					this.DisplayMeasureTime = (byte)devInfo.DisplayMeasureTime.Value;
				}
				else
				{
					this.displayMeasureTimeComboBox.Enabled = false;
				}

				if (devInfo.DisplaySensitivityValue.HasValue)
				{
					this.DisplaySensitivityValue = devInfo.DisplaySensitivityValue.Value;
				}
				else
				{
					this.displaySensitivityValueTextBox.Enabled = false;
				}
			}
			else
			{
				this.indicatorTypeComboBox.Enabled = false;
				this.displayMeasureTimeComboBox.Enabled = false;
				this.displaySensitivityValueTextBox.Enabled = false;
			}

			if (devInfo.Brightness.HasValue)
			{
				this.Brigtness = devInfo.Brightness.Value;
			}
			else
			{
				this.brigtnessTrackBar.Enabled = false;
			}

			if (info.HaveRelay == true)
			{
				// Value throws if a device with a relay reports no delay.
				this.RelayDelay = devInfo.RelayDelay.Value;

				if (Series92Helper.DeviceNameIsExact(info.DeviceName))
				{
				  // For exact device names, the first setpoint label gets the first measured
				  // parameter appended.
				  this.setpointRelayLabel1.Text = "Уставка " + devInfo.MeasureParameters[0];
				}

				if (Series92Helper.GetDeviceType(info.DeviceName) == DeviceType.ACFrequencyMeterX58)
				{
					this.relayUpTresholdValueLabel1.Text = string.Format("Превышения, Гц");
					this.relayDownTresholdValueLabel1.Text = string.Format("Принижения, Гц");
				}

				this.relayUpTresholdValueTextBox1.Text = devInfo.GetFormattedRelayTresholdValue(0);
				this.relayDownTresholdValueTextBox1.Text = devInfo.GetFormattedRelayTresholdValue(1);

				// Only this device type uses the second setpoint pair. For the others, those boxes
				// are hidden and disabled, so Validate and GetFormDevInfo skip them.
				if (Series92Helper.GetDeviceType(info.DeviceName) == DeviceType.PQMeterX49)
				{
					this.setpointRelayLabel2.Text = "Уставка " + devInfo.MeasureParameters[1];
					this.relayUpTresholdValueTextBox2.Text = devInfo.GetFormattedRelayTresholdValue(2);
					this.relayDownTresholdValueTextBox2.Text = devInfo.GetFormattedRelayTresholdValue(3);
				}
				else
				{
					setpointRelayLabel2.Visible = false;
					relayUpTresholdValueTextBox2.Enabled = false;
					relayUpTresholdValueTextBox2.Visible = false;
					relayDownTresholdValueTextBox2.Visible = false;
					relayDownTresholdValueTextBox2.Enabled = false;
				}
			}
			else
			{
				this.relayDelayTextBox.Enabled = false;
				this.relayUpTresholdValueTextBox1.Enabled = false;
				this.relayDownTresholdValueTextBox1.Enabled = false;
				this.relayUpTresholdValueTextBox2.Enabled = false;
				this.relayDownTresholdValueTextBox2.Enabled = false;
			}

			if (info.HaveAnalogOutput)
			{
				if (info.AnalogOutputType.HasValue)
				{
					this.AnalogOutputType = info.AnalogOutputType.Value;
				}
				else
				{
					this.analogOutputTypeComboBox.Enabled = false;
				}
			}
			else
			{
				this.analogOutputTypeComboBox.Enabled = false;
			}

			return true;
		}

		/// <summary>
		/// Загрузки формы
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void ConfigForm92XX_Load(object sender, EventArgs e)
		{
			// The point (-1, -1) is treated as "no saved position", and the designer location is
			// kept.
			if (Settings.Default.ConfigForm92XXLocation != new Point(-1, -1))
			{
				this.Location = Settings.Default.ConfigForm92XXLocation;
			}

			// Locks the window at its loaded size.
			this.MinimumSize = this.MaximumSize = this.Size;
		}

		/// <summary>
		/// Закрытия формы
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void ConfigForm92XX_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The location is stored only when the window is not minimized.
			if (this.WindowState != FormWindowState.Minimized)
			{
				Settings.Default.ConfigForm92XXLocation = this.Location;
			}

			try
			{
				// Any difference between the device data and the form asks for confirmation, and
				// any answer other than Yes keeps the form open. Exceptions are swallowed, so the
				// form then closes without asking.
				if (!this.devInfo.Equals(this.GetFormDevInfo(), "writable"))
				{
					DialogResult result = System.Windows.Forms.MessageBox.Show("Имеются несохраненные изменения. Вы действительно хотите закрыть редактор?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					if (result != DialogResult.Yes)
					{
						e.Cancel = true;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Загрузка настроек из файла
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void openFileButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.InitialDirectory = System.Environment.CurrentDirectory + @"\Backups";
				openFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
				openFileDialog.FilterIndex = 1;
				openFileDialog.RestoreDirectory = true;

				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
				  using (Stream fileStream = openFileDialog.OpenFile())
					{
						using (StreamReader sr = new StreamReader(fileStream))
						{
							XmlSerializer serializer = new XmlSerializer(typeof(DevInfo));

							try
							{
								// DTD processing is prohibited and no resolver is set, so the file
								// cannot pull in external content.
								var xmlSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
								DevInfo info;
								using (var xmlReader = XmlReader.Create(sr, xmlSettings))
								{
									info = (DevInfo)serializer.Deserialize(xmlReader);
								}

								// The file is accepted only for the same device name, compared
								// case-insensitively.
								if (this.devInfo.DeviceName.ToLower() != info.DeviceName.ToLower())
								{
									System.Windows.Forms.MessageBox.Show("Загружаемые настройки от другого прибора", "Чтение настроек", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								}
								else
								{
									// Keeps the device's Id so the survey array update after a
									// write still finds its entry.
									info.Id = this.devInfo.Id;

									// The file's speed and number become the targets, while the
									// current ones stay, so the device is still reached at its
									// present address. For example, a file with 9600 and 5 loaded
									// for a device at 115200 and 1 shows 9600 and 5 in the
									// controls, with 115200 and 1 in the title.
									info.NewPortSpeed = info.PortSpeed;
									info.NewDeviceNumber = info.DeviceNumber;

									info.PortSpeed = this.devInfo.PortSpeed;
									info.DeviceNumber = this.devInfo.DeviceNumber;

									this.SetDevInfo(info);
								}
							}
							catch (Exception ex)
							{
								System.Windows.Forms.MessageBox.Show(ex.Message, "Чтение настроек", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Сохранения настроек в файдл
		/// </summary>
		/// <param name="sender">Объект, инициирующий событие</param>
		/// <param name="e">Параметры события</param>
		private void saveFileButton_Click(object sender, EventArgs e)
		{
			if (this.Validate())
			{
				// считываем введенные данные
				this.newDevInfo = this.GetFormDevInfo();

				Stream myStream;
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.InitialDirectory = System.Environment.CurrentDirectory + @"\Backups";
				// The name is the device name with " / " replaced by ",", then the current device
				// number, then a "MMddyyyyHHmm" timestamp and ".xml". For example, "A / B" with
				// number 3 gives "A,B_3_<timestamp>.xml".
				saveFileDialog.FileName = this.newDevInfo.DeviceName.Replace(" / ", ",") + "_" + this.newDevInfo.DeviceNumber + "_" + DateTime.Now.ToString("MMddyyyyHHmm") + ".xml";
				saveFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.RestoreDirectory = true;

				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// OpenFile creates or overwrites the chosen file. What is saved is the
					// validated form snapshot, not the last data read from the device.
					if ((myStream = saveFileDialog.OpenFile()) != null)
					{
						XmlSerializer serializer = new XmlSerializer(typeof(DevInfo));
						serializer.Serialize(myStream, this.newDevInfo);
						myStream.Close();
					}
				}
			}
		}
		#endregion
	}
}
