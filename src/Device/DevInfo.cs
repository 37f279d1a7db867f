using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Scanner.Device.Series92;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using System.Globalization;

namespace Scanner.Device
{
    /// <summary>
    /// Информация о прибоый серии 92 и ЭС-Ц.
    /// </summary>
    [Serializable]
    public class DevInfo : ICloneable, IXmlSerializable
    {
        /// <summary>
        /// Shared by all instances. Each constructor takes the next value, so ids follow creation
        /// order starting at 1.
        /// </summary>
        private static int idCounter = 1;

        private int id;
        private bool isRead;
        private String updateStatus = "unknown";
        private bool canWrite = true;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public DevInfo()
        {
            id = idCounter++;
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="devName">Имя устройства.</param>
        public DevInfo(string devName)
        {
            id = idCounter++;
            Init(devName);
        }

        /// <summary>
        /// Метод инициализации устройства. Устанавливает параметры связанные с типом устройства.
        /// </summary>
        /// <param name="devName">Имя устройства.</param>
        public void Init(string devName)
        {
            // Re-running Init, as ReadXml does, replaces the value, state and threshold arrays
            // with new empty ones.
            DeviceName = devName;
            IsSupported = Series92Helper.DeviceNameIsSupported(devName);
            DeviceDescription = Series92Helper.GetDeviceDescription(devName);
            DeviceType = Series92Helper.GetDeviceType(devName);
            MeasureParameters = Series92Helper.GetMeasureParameters(DeviceType);
            ParametersUnits = Series92Helper.GetParametersUnits(DeviceType);

            // Arrays are sized per device type. The X49 reports two measured values, each with an
            // upper and a lower relay, so it has four relay entries; the single-value types get
            // one value and two relays. Any other type leaves the arrays unchanged, which is null
            // on a new object.
            switch (DeviceType)
            {
                case DeviceType.PQMeterX49:
                    MeasuredValues = new int?[2];
                    VisibleValues = new double?[2];
                    // Relay arrays interleave upper and lower entries: even indexes are upper
                    // relays and odd indexes are lower ones, as the Up and Down formatters read
                    // them.
                    RelayTresholdValues = new double?[4];
                    RelayState = new bool?[4];
                    break;
                case DeviceType.PMeterX59:
                case DeviceType.QMeterX60:
                case DeviceType.ACMeterX54:
                case DeviceType.ACVoltageMeterX55:
                case DeviceType.DCMeterX56:
                case DeviceType.DCVoltageMeterX57:
                case DeviceType.ACFrequencyMeterX58:
                case DeviceType.DeviceX54X55:
                case DeviceType.DeviceX56X57:
                    MeasuredValues = new int?[1];
                    VisibleValues = new double?[1];
                    RelayTresholdValues = new double?[2];
                    RelayState = new bool?[2];
                    break;
            }
        }

        #region Служебные свойства

        /// <summary>
        /// ID.
        /// </summary>
        public int Id { get { return id; } set { id = value; } }

        /// <summary>
        /// ID в списке найденных устройств. Устанавливается при поиске через поиск.
        /// </summary>
        public int SearchResultId { get; set; }

        /// <summary>
        /// Поддерживается ли устройство?
        /// </summary>
        public bool IsSupported { get; set; }

        /// <summary>
        /// Состояние устройства  после обновления (для шнура).
        /// </summary>
        public string UpdateStatus { get { return updateStatus; } set { updateStatus = value; } }

        /// <summary>
        /// Прибор прочитан?
        /// </summary>
        public bool IsRead { get { return isRead; } set { isRead = value; } }

        /// <summary>
        /// Можно ли записывать конфигурацию?
        /// </summary>
        public bool CanWrite { get { return canWrite; } set { canWrite = value; } }

        #endregion

        /// <summary>
        /// Имя устройства.
        /// </summary>
        public string DeviceName { get; private set; }

        /// <summary>
        /// Описание устройства.
        /// </summary>
        public string DeviceDescription { get; private set; }

        /// <summary>
        /// Пользовательское примечание.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Тип устройства.
        /// </summary>
        public DeviceType DeviceType { get; private set; }

        /// <summary>
        /// Скорость порта.
        /// </summary>
        public int PortSpeed { get; set; }

        /// <summary>
        /// Новая скорость порта (при перезаписи).
        /// </summary>
        public int NewPortSpeed { get; set; }

        /// <summary>
        /// Номер устройства.
        /// </summary>
        public byte DeviceNumber { get; set; }

        /// <summary>
        /// Новый номер устройства (при перезаписи).
        /// </summary>
        public byte NewDeviceNumber { get; set; }

        /// <summary>
        /// Целочисленное значение отображаемое на втором индикаторе при нижней границе диапазона.
        /// </summary>
        public Int16? MinVisibleValue { get; set; }

        /// <summary>
        /// Целочисленное значение отображаемое на втором индикаторе при верхней границе диапазона.
        /// </summary>
        public Int16 MaxVisibleValue { get; set; }

        /// <summary>
        /// Номер разряда, который имеет децимальный разделитель "Точка". 
        /// Нумерация разрядов блоко1в индикаторов справа налево, начиная с 0.
        /// </summary>
        public byte PointPosition { get; set; }

        /// <summary>
        /// Тип индикатора. Параметр определяет режим работы схемы управления индикаторами:
        /// '1' – однополярный 8-ми разрядный индикатор 
        /// '2' – двуполярный 8-ми разрядный индикатор
        /// </summary>
        public UInt16? IndicatorType { get; set; }

        /// <summary>
        /// Форматированная строка с типом индикатора.
        /// </summary>
        public string FormattedIndicatorType
        {
            get
            {
                // Null or any value other than 1 or 2 shows as "-".
                if (IndicatorType != null)
                {
                    if (IndicatorType == 1)
                        return "Однополярный";
                    else if (IndicatorType == 2)
                        return "Двуполярный";
                }
                return "-";
            }
        }

        /// <summary>
        /// Тип аналогового выхода. Данный параметр не устанавливается, если AnalogOutput = 0. 
        /// </summary>
        public UInt16? AnalogOutputType { get; set; }

        /// <summary>
        /// Описание типа аналогового выхода.
        /// </summary>
        public string AnalogOutputTypeDescription
        {
            get
            {
                return "Сигнал на аналоговом выходе.";
            }
        }

        /// <summary>
        /// Форматированная строка с типом аналогового выхода.
        /// </summary>
        public string FormattedAnalogOutputType
        {
            get
            {
                if (AnalogOutputType != null)
                {
                    if (AnalogOutputType == 0)
                        return "Отсутствует";
                    else if (AnalogOutputType == 1)
                        return "Однополярный";
                    else if (AnalogOutputType == 2)
                        return "Двуполярный";
                }
                return "-";
            }
        }

        /// <summary>
        /// Коэффициент масштабирования.
        /// </summary>
        public double ScaleValue
        {
            get
            {
                // A missing minimum counts as 0.
                int minVal = 0;
                if (MinVisibleValue != null)
                    minVal = MinVisibleValue.Value;

                // The span is padded to at least four digits, and the separator is inserted after
                // PointPosition + 1 characters from the left. For example, Max 1000, Min 0 and
                // PointPosition 0 give "1000", then "1.000", then 1.0; Max 500 with PointPosition
                // 1 gives "0500", then "05.00", then 5.0.
                int diffVal = MaxVisibleValue - minVal;
                string valStr = diffVal.ToString().PadLeft(4, '0');
                valStr = valStr.Insert(PointPosition + 1, Utils.DecimalSeparator);

                // double.Parse uses the current thread culture, so the result depends on
                // Utils.DecimalSeparator matching that culture's separator.
                return double.Parse(valStr);
            }
        }

        /// <summary>
        /// Форматированная строка с минимальным целочисленным значением.
        /// </summary>
        public string FormattedMinVisibleValue
        {
            get
            {
                if (MinVisibleValue != null)
                    return MinVisibleValue.Value.ToString("");
                else
                    return "-";
            }
        }

        /// <summary>
        /// Форматированная строка с максимальным целочисленным значением.
        /// </summary>
        public string FormattedMaxVisibleValue
        {
            get
            {
                return MaxVisibleValue.ToString();
            }
        }

        /// <summary>
        /// Время измерения в секундах.
        /// </summary>
        public Double? DisplayMeasureTime { get; set; }

        /// <summary>
        /// Форматированная строка с временем измерения.
        /// </summary>
        public string FormattedDisplayMeasureTime
        {
            get
            {
                if (DisplayMeasureTime != null)
                    return DisplayMeasureTime.Value.ToString("");
                else
                    return "-";
            }
        }

        /// <summary>
        /// Порог чувствительности для срабатывания реле.
        /// </summary>
        public Double? DisplaySensitivityValue { get; set; }

        /// <summary>
        /// Форматированная строка с порогом чувствительности для срабатывания реле.
        /// </summary>
        public string FormattedDisplaySensitivityValue
        {
            get
            {
                if (DisplaySensitivityValue != null)
                    return DisplaySensitivityValue.Value.ToString("0.00");
                else
                    return "-";
            }
        }

        /// <summary>
        /// Уровень яркости от 0 до 50.
        /// </summary>
        public Byte? Brightness { get; set; }

        /// <summary>
        /// Форматированная строка с уровнем яркости.
        /// </summary>
        public string FormattedBrightness
        {
            get
            {
                if (Brightness != null)
                    return Brightness.Value.ToString();
                else
                    return "-";
            }
        }

        /// <summary>
        /// Контрольное время для срабатывания реле.
        /// </summary>
        public Double? RelayDelay { get; set; }

        /// <summary>
        /// Форматированная строка с контрольным временем для срабатывания реле.
        /// </summary>
        public string FormattedRelayDelay
        {
            get
            {
                if (RelayDelay != null)
                    return RelayDelay.Value.ToString("0.0");
                else
                    return "-";
            }
        }

        /// <summary>
        /// Состояние реле.
        /// </summary>
        public bool?[] RelayState { get; set; }

        /// <summary>
        /// Форматированная строка состоянием реле.
        /// </summary>
        /// <param name="num">Номер реле.</param>
        /// <returns>Форматированная строка состоянием реле.</returns>
        public string GetFormattedRelayState(int num)
        {
            // A relay index beyond the array, or an unset state, shows as "-" instead of throwing.
            if (RelayState != null && num < RelayState.Length && RelayState[num] != null)
            {
                if (RelayState[num].Value == true)
                    return "Вкл";
                else
                    return "Откл";
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Форматированная строка с верхними состояниями реле.
        /// </summary>
        public string FormattedUpRelayState
        {
            get
            {
                string result = "";
                int count = 0;

                if (RelayState != null)
                {
                    // Upper relays sit at even indexes, so a four-relay device shows indexes 0 and
                    // 2.
                    for (int i = 0; i < RelayState.Length; i += 2)
                    {
                        if (RelayState[i] != null) count++;

                        // Every item except the last one in this half is followed by a separator.
                        // With four relays, index 0 gets "/" and index 2 does not.
                        if (i + 2 < RelayState.Length)
                            result += GetFormattedRelayState(i) + "/";
                        else
                            result += GetFormattedRelayState(i);
                    }
                }
                else
                    result = "-";

                // The whole text becomes "-" only when no relay in this half has a known state. If
                // some are known, the unknown ones still show individually as "-".
                if (count == 0)
                    result = "-";

                return result;
            }
        }

        /// <summary>
        /// Форматированная строка с нижними состояниями реле.
        /// </summary>
        public string FormattedDownRelayState
        {
            get
            {
                string result = "";
                int count = 0;

                if (RelayState != null)
                {
                    // Same layout as the upper version, but over odd indexes, so indexes 1 and 3
                    // on a four-relay device.
                    for (int i = 1; i < RelayState.Length; i += 2)
                    {
                        if (RelayState[i] != null) count++;

                        if (i + 2 < RelayState.Length)
                            result += GetFormattedRelayState(i) + "/";
                        else
                            result += GetFormattedRelayState(i);
                    }
                }
                else
                    result = "-";

                if (count == 0)
                    result = "-";

                return result;
            }
        }

        /// <summary>
        /// Целочисленные значения порога срабатывания реле для верхнего и нижнего уровня.
        /// </summary>
        public Double?[] RelayTresholdValues { get; set; }

        /// <summary>
        /// Получить строку с пороговыми значениями.
        /// </summary>
        /// <param name="num">Номер порога.</param>
        /// <returns>Строку с пороговыми значениями.</returns>
        public string GetFormattedRelayTresholdValue(int num)
        {
            if (RelayTresholdValues != null && num < RelayTresholdValues.Length && RelayTresholdValues[num] != null)
            {
                // Frequency meter thresholds keep one decimal; all other types are rounded to
                // whole numbers.
                if (this.DeviceType == DeviceType.ACFrequencyMeterX58)
                {
                    return RelayTresholdValues[num].Value.ToString("0.0");
                }
                else
                {
                    return RelayTresholdValues[num].Value.ToString("f0");
                }
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Целочисленные значения порога срабатывания для верхнего уровня.
        /// </summary>
        public string FormattedUpTresholdValues
        {
            get
            {
                string result = "";

                // A type with no relay states, as an unlisted one loaded with thresholds, shows "-".
                if (RelayTresholdValues != null && RelayState != null)
                {
                    // The loop length follows RelayState, not RelayTresholdValues. Thresholds
                    // beyond RelayState's length are not shown, and missing ones show as "-".
                    for (int i = 0; i < RelayState.Length; i += 2)
                    {
                        if (i + 2 < RelayState.Length)
                            result += GetFormattedRelayTresholdValue(i) + "/";
                        else
                            result += GetFormattedRelayTresholdValue(i);
                    }
                }
                else
                    result = "-";

                return result;
            }
        }

        /// <summary>
        /// Целочисленные значения порога срабатывания для нижнего уровня.
        /// </summary>
        public string FormattedDownTresholdValues
        {
            get
            {
                string result = "";

                if (RelayTresholdValues != null && RelayState != null)
                {
                    for (int i = 1; i < RelayState.Length; i += 2)
                    {
                        if (i + 2 < RelayState.Length)
                            result += GetFormattedRelayTresholdValue(i) + "/";
                        else
                            result += GetFormattedRelayTresholdValue(i);
                    }
                }
                else
                    result = "-";

                return result;
            }
        }

        /// <summary>
        /// Серийный номер прибора.
        /// </summary>
        public UInt32? SerialNumber { get; set; }

        /// <summary>
        /// Форматированная строка с серийным номером прибора.
        /// </summary>
        public string FormattedSerialNumber
        {
            get
            {
                if (SerialNumber != null)
                    return SerialNumber.ToString();
                else
                    return "-";
            }
        }

        /// <summary>
        /// Строка с версией прошивки.
        /// </summary>
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Форматированная строка с версией прошивки.
        /// </summary>
        public string FormattedFirmwareVersion
        {
            get
            {
                if (FirmwareVersion != null)
                    return FirmwareVersion;
                else
                    return "-";
            }
        }

        /// <summary>
        /// Есть ли на устройстве область с адресами 0x005X:
        /// Адрес для записи серийного номера;
        /// Серийный номер;
        /// Управление бегущей строкой;
        /// Служебные функции (сброс, сброс в заводские настройки).
        /// </summary>
        public bool HaveExtData { get; set; }

        /// <summary>
        /// Имеет ли прибор минимальное значение входного сигнала.
        /// </summary>
        public bool HaveMinVisibleValue { get; set; }

        /// <summary>
        /// Есть ли у прибора реле?
        /// </summary>
        public bool HaveRelay { get; set; }

        /// <summary>
        /// Есть ли у прибора аналоговые выходы? 
        /// </summary>
        public bool HaveAnalogOutput { get; set; }

        /// <summary>
        /// Есть ли у прибора индикатор? 
        /// </summary>
        public bool HaveIndicator { get; set; }

        /// <summary>
        /// Целочисленные значения, поступающие от прибора по протоколу Modbus
        /// Размерность массива зависит от типа прибора (количества и типа измеряемых параметров).
        /// </summary>
        public Int32?[] MeasuredValues { get; set; }

        /// <summary>
        /// Получить значение формарированное для отображения.
        /// </summary>
        /// <param name="num">Номер параметра.</param>
        /// <returns>Форматированное значение.</returns>
        public string GetFormattedMeasuredValue(int num)
        {
            if (MeasuredValues != null && num < MeasuredValues.Length && MeasuredValues[num] != null)
            {
                return MeasuredValues[num].ToString();
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Форматированная строка со значениями, поступающими от прибора по протоколу Modbus.
        /// </summary>
        public string FormattedMeasuredValues
        {
            get
            {
                string result = "";

                // A null array gives an empty string rather than "-". Otherwise the values are
                // joined by "/", for example "120/-" for an X49 with only the first value read.
                if (MeasuredValues != null)
                {
                    for (int i = 0; i < MeasuredValues.Length; i++)
                    {
                        result += this.GetFormattedMeasuredValue(i);

                        if (i != this.MeasuredValues.Length - 1)
                        {
                            result += "/";
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Число, расчитанное по положению запятой из MeasuredValue и отражаемое на индикаторе.
        /// </summary>
        public Double?[] VisibleValues { get; set; }

        /// <summary>
        /// Число, расчитанное по положению запятой из MeasuredValue и   
        /// отражаемое на индикаторе.
        /// </summary>
        /// <param name="num">Номер параметра.</param>
        /// <returns>Форматированное значение.</returns>
        public String GetFormattedVisibleValue(int num)
        {
            if (VisibleValues != null && num < VisibleValues.Length && VisibleValues[num] != null)
            {
                // The number of decimals is 3 - PointPosition; for example, PointPosition 2 shows
                // 12.5 as "12.5" and PointPosition 1 shows it as "12.50".
                return String.Format("{0:f" + (3 - PointPosition) + "}", VisibleValues[num]);
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Форматированная строка со значениями, отображаемыми на индикаторах.
        /// </summary>
        public string FormattedVisibleValues
        {
            get
            {
                string result = "";

                if (VisibleValues != null)
                {
                    for (int i = 0; i < VisibleValues.Length; i++)
                    {
                        result += this.GetFormattedVisibleValue(i);

                        if (i != this.VisibleValues.Length - 1)
                        {
                            result += "/";
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Параметры измерения устройства.
        /// </summary>
        public string[] MeasureParameters { get; set; }

        /// <summary>
        /// Единицы измерения устройства.
        /// </summary>
        public string[] ParametersUnits { get; set; }

        /// <summary>
        /// Описание типа значения.
        /// </summary>
        public string MeasuredValueDescription
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Получить данные о приборе в строковом виде.
        /// </summary>
        /// <param name="type">Тип данных (all - все данные, static - статические данные,
        /// writable - записываемые данные, dynamic - данные, вычисляемые в процессе работы прибора).</param>
        /// <returns>Данные в форматированном виде.</returns>
        public String ToString(String type)
        {
            StringBuilder sb = new StringBuilder();

            // A type string other than the four recognised ones produces an empty result.
            if (type == "static" || type == "all")
            {
                sb.AppendLine(String.Format("Имя устройства: {0}; ", DeviceName));
                sb.AppendLine(String.Format("Индикатор: {0}; ", HaveIndicator ? "есть" : "нет"));
                sb.AppendLine(String.Format("Реле: {0}; ", HaveRelay ? "есть" : "нет"));
                sb.AppendLine(String.Format("Аналоговые выходы: {0}; ", HaveAnalogOutput ? "есть" : "нет"));
                sb.AppendLine(String.Format("Адреса 0x005X: {0}; ", HaveExtData ? "есть" : "нет"));

                sb.AppendLine(String.Format("Серийный номер прибора: {0}; ", FormattedSerialNumber));
                sb.AppendLine(String.Format("Версия прошивки: {0}; ", FormattedFirmwareVersion));
            }

            if (type == "writable" || type == "all")
            {
                sb.AppendLine(String.Format("Номер устройства, Modbus: {0}; ", DeviceNumber));
                sb.AppendLine(String.Format("Скорость порта: {0}; ", PortSpeed));
                sb.AppendLine(String.Format("Положение запятой на индикаторе: {0}; ", PointPosition));
                // MinVisibleValue and DisplayMeasureTime are printed raw, so a null value shows as
                // nothing rather than "-".
                sb.AppendLine(String.Format("Минимальное значение входного сигнала: {0}; ", MinVisibleValue));
                sb.AppendLine(String.Format("Максимальное значение входного сигнала: {0}; ", MaxVisibleValue));
                sb.AppendLine(String.Format("Тип индикации: {0}; ", FormattedIndicatorType));
                sb.AppendLine(String.Format("Порог чувствительности для индикации: {0}; ", FormattedDisplaySensitivityValue));
                sb.AppendLine(String.Format("Время измерения по отсчетному устройству: {0}; ", DisplayMeasureTime));
                sb.AppendLine(String.Format("Время перепроверки условия срабатывания реле: {0}; ", FormattedRelayDelay));
                sb.AppendLine(String.Format("Верхний порог срабатывания реле: {0}; ", FormattedUpTresholdValues));
                sb.AppendLine(String.Format("Нижний порог срабатывания реле: {0}; ", FormattedDownTresholdValues));
                sb.AppendLine(String.Format("Тип аналогового выхода: {0}; ", FormattedAnalogOutputType));
            }

            if (type == "dynamic" || type == "all")
            {
                sb.AppendLine(String.Format("Значения отображаемые на индикаторах: {0}; ", FormattedVisibleValues));
                sb.AppendLine(String.Format("Значения по RS-485: {0}; ", FormattedMeasuredValues));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Получить данные о приборе в строковом виде.
        /// </summary>
        /// <returns>Данные в форматированном виде.</returns>
        public override string ToString()
        {
            return ToString("all");
        }

        /// <summary>
        /// Клонировать объект.
        /// </summary>
        /// <returns>Клонированный объект.</returns>
        public Object Clone()
        {
            // MemberwiseClone keeps the same Id and shares every array with the original except
            // RelayTresholdValues, which gets its own copy. Changing an element of RelayState or
            // of the value arrays on the clone also changes it on the original.
            DevInfo clone = (DevInfo)this.MemberwiseClone();
            clone.RelayTresholdValues = this.RelayTresholdValues != null ? (Double?[])this.RelayTresholdValues.Clone() : null;
            return clone;
        }

        /// <summary>
        /// Сравнить объект.
        /// </summary>
        /// <param name="info">Объект для сравнения.</param>
        /// <param name="type">Тип сравнения</param>
        /// <returns>Истину если одинаковы.</returns>
        public bool Equals(DevInfo info, string type)
        {
            // Equality is by the formatted text of the chosen section, so fields that ToString
            // leaves out (Id, Note, Brightness, UpdateStatus) are ignored. Values that format
            // alike also count as equal; for example, thresholds 10.2 and 10.4 both show as "10".
            string formattedThisObj = ToString(type);
            string formattedInfo = info.ToString(type);

            return formattedThisObj == formattedInfo;
        }

        #region Сериализация

        /// <summary>
        /// Записать XML документ.
        /// </summary>
        /// <param name="writer">объект класса XmlWriter.</param>
        public void WriteXml(XmlWriter writer)
        {
            try
            {
                // Numbers are written with en-US formatting, so doubles always use a point
                // whatever the user's culture. ReadXml switches to the same culture before
                // parsing.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // Elements are written in the fixed order that ReadXml depends on. A new element
                // must go in the same position in both methods.
                writer.WriteStartElement("Id");
                writer.WriteString(this.Id.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("DeviceName");
                writer.WriteString(DeviceName);
                writer.WriteEndElement();

                writer.WriteStartElement("DeviceType");
                writer.WriteString(((int)DeviceType).ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("PortSpeed");
                writer.WriteString(PortSpeed.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("DeviceNumber");
                writer.WriteString(DeviceNumber.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("MinVisibleValue");
                // A null nullable value is written as an empty element, and on reading Parse turns
                // that empty text back into null.
                writer.WriteString(MinVisibleValue.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("MaxVisibleValue");
                writer.WriteString(MaxVisibleValue.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("PointPosition");
                writer.WriteString(PointPosition.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("DisplayMeasureTime");
                writer.WriteString(DisplayMeasureTime.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("DisplaySensitivityValue");
                writer.WriteString(DisplaySensitivityValue.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("Brightness");
                writer.WriteString(Brightness.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("RelayDelay");
                writer.WriteString(RelayDelay.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("RelayTresholdValues");
                if (RelayTresholdValues != null)
                {
                    foreach (Double? value in RelayTresholdValues)
                    {
                        writer.WriteStartElement("value");
                        writer.WriteString(value.ToString());
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();

                writer.WriteStartElement("IndicatorType");
                writer.WriteString(IndicatorType.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("AnalogOutputType");
                writer.WriteString(AnalogOutputType.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("SerialNumber");
                writer.WriteString(SerialNumber.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("FirmwareVersion");
                writer.WriteString(FirmwareVersion);
                writer.WriteEndElement();

                writer.WriteStartElement("HaveExtData");
                // Lowercased because xs:boolean, which ReadElementContentAs uses for bool, accepts
                // "true"/"false" but not "True"/"False".
                writer.WriteString(HaveExtData.ToString().ToLower());
                writer.WriteEndElement();

                writer.WriteStartElement("HaveRelay");
                writer.WriteString(HaveRelay.ToString().ToLower());
                writer.WriteEndElement();

                writer.WriteStartElement("HaveAnalogOutput");
                writer.WriteString(HaveAnalogOutput.ToString().ToLower());
                writer.WriteEndElement();

                writer.WriteStartElement("HaveIndicator");
                writer.WriteString(HaveIndicator.ToString().ToLower());
                writer.WriteEndElement();

                writer.WriteStartElement("MeasureParameters");
                if (MeasureParameters != null)
                {
                    foreach (String str in MeasureParameters)
                    {
                        writer.WriteStartElement("value");
                        writer.WriteString(str);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
            finally
            {
                // This restores Utils.DefaultCulture, not the culture that was active before the
                // call, and does so even when writing throws.
                Thread.CurrentThread.CurrentCulture = Utils.DefaultCulture;
            }
        }

        /// <summary>
        /// Прочитать XML документ.
        /// </summary>
        /// <param name="reader">объект класса XmlReader.</param>
        public void ReadXml(XmlReader reader)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // ReadXml expects the elements in exactly the order WriteXml writes them. Each
                // check looks only at the current element, so an element that is renamed or out of
                // place is not read, and neither is anything after it.
                reader.ReadToFollowing("Id");
                if (reader.Name == "Id")
                    id = (int)reader.ReadElementContentAs(typeof(int), null);

                if (reader.Name == "DeviceName")
                {
                    DeviceName = (string)reader.ReadElementContentAs(typeof(string), null);
                    // Init runs before the remaining fields are read. It rebuilds the name-derived
                    // fields and creates empty value and relay arrays sized for that type, and the
                    // stored fields below then overwrite their part.
                    Init(DeviceName);
                }

                if (reader.Name == "DeviceType")
                    DeviceType = (DeviceType)reader.ReadElementContentAs(typeof(int), null);

                if (reader.Name == "PortSpeed")
                    PortSpeed = (int)reader.ReadElementContentAs(typeof(int), null);

                if (reader.Name == "DeviceNumber")
                    DeviceNumber = (byte)reader.ReadElementContentAs(typeof(byte), null);

                // Read as text and passed through Parse so that an empty element becomes null
                // instead of failing.
                if (reader.Name == "MinVisibleValue")
                    MinVisibleValue = Parse<Int16?>((string)reader.ReadElementContentAs(typeof(string), null));

                if (reader.Name == "MaxVisibleValue")
                    MaxVisibleValue = (Int16)reader.ReadElementContentAs(typeof(Int16), null);

                if (reader.Name == "PointPosition")
                    PointPosition = (byte)reader.ReadElementContentAs(typeof(byte), null);

                if (reader.Name == "DisplayMeasureTime")
                    DisplayMeasureTime = Parse<Double?>((string)reader.ReadElementContentAs(typeof(string), null));

                if (reader.Name == "DisplaySensitivityValue")
                    DisplaySensitivityValue = Parse<Double?>((string)reader.ReadElementContentAs(typeof(string), null));

                if (reader.Name == "Brightness")
                    Brightness = Parse<Byte?>((string)reader.ReadElementContentAs(typeof(string), null));

                if (reader.Name == "RelayDelay")
                    RelayDelay = Parse<Double?>((string)reader.ReadElementContentAs(typeof(string), null));

                if (reader.Name == "RelayTresholdValues")
                {
                    List<Double?> list = new List<Double?>();
                    reader.ReadToDescendant("value");

                    while (reader.Name == "value")
                        list.Add(Parse<Double?>((string)reader.ReadElementContentAs(typeof(string), null)));

                    // The number of thresholds comes from the file, not from the device type, and
                    // this array replaces the one Init created.
                    RelayTresholdValues = list.ToArray();
                    // Steps past the closing RelayTresholdValues tag so that the next check sees
                    // IndicatorType.
                    reader.Read();
                }

                if (reader.Name == "IndicatorType")                
                    IndicatorType = Parse<UInt16?>((string)reader.ReadElementContentAs(typeof(string), null));

                if (reader.Name == "AnalogOutputType")
                    AnalogOutputType = Parse<UInt16?>((string)reader.ReadElementContentAs(typeof(string), null));

                if (reader.Name == "SerialNumber")
                    SerialNumber = Parse<UInt32?>((string)reader.ReadElementContentAs(typeof(string), null));

                if (reader.Name == "FirmwareVersion")
                    FirmwareVersion = (String)reader.ReadElementContentAs(typeof(String), null);

                if (reader.Name == "HaveExtData")
                    HaveExtData = (bool)reader.ReadElementContentAs(typeof(bool), null);

                if (reader.Name == "HaveRelay")
                    HaveRelay = (bool)reader.ReadElementContentAs(typeof(bool), null);

                if (reader.Name == "HaveAnalogOutput")
                    HaveAnalogOutput = (bool)reader.ReadElementContentAs(typeof(bool), null);

                if (reader.Name == "HaveIndicator")
                    HaveIndicator = (bool)reader.ReadElementContentAs(typeof(bool), null);

                if (reader.Name == "MeasureParameters")
                {
                    List<String> list = new List<string>();
                    reader.ReadToDescendant("value");

                    while (reader.Name == "value")
                        list.Add((String)reader.ReadElementContentAs(typeof(string), null));

                    // Overrides the parameter names Init derived from the device name.
                    // ParametersUnits is not stored and keeps Init's value.
                    MeasureParameters = list.ToArray();
                    reader.Read();
                }

                // Leaves the reader on the next DevInfo element, if there is one, so a list of
                // devices can be read one after another.
                reader.ReadToNextSibling("DevInfo");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = Utils.DefaultCulture;
            }
        }

        /// <summary>
        /// Получить схему.
        /// </summary>
        /// <returns>Схема.</returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Метод пытается конвертировать тип с помощью converter. В случае успеха возвращает значение.
        /// В случае неудачи возвращает ссылку на nullable или default(T) для не nullable.
        /// </summary>
        /// <typeparam name="T">Тип, в котоырй конвертируем.</typeparam>
        /// <param name="value">Значений.</param>
        /// <returns>Результат конвертации.</returns>
        private T Parse<T>(Object value)
        {
            try
            {
                // The converter parses with the current thread culture, so the en-US culture set
                // in ReadXml is what makes "0.5" read as a half.
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(value.ToString());
            }
            catch
            {
                // Any failure yields default(T), which is null for a nullable T. This covers
                // unparsable text, an out-of-range value and a null argument; for example, "300"
                // for Byte? gives null.
                return default(T);
            }
        }

        #endregion
    }
}
