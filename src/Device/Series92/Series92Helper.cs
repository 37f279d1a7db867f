/*
 * Identifies meters of the 92 series and the ЭС-Ц meters and describes them. GetDeviceName queries
 * a device over ModBus and returns a name string. That name is then checked by
 * DeviceNameIsSupported and DeviceNameIsExact, and turned into a DeviceType by GetDeviceType. The
 * DeviceType in turn picks the measured quantities and units, which come back as parallel arrays.
 * The class keeps no state apart from the fixed list of supported names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using log4net;
using Scanner.Device.Protocols;

namespace Scanner.Device.Series92
{
    /// <summary>
    /// Класс вспомогательных функций для работы с приборами Цифровой регистратор серии 92 и Измеритель ЭС-Ц
    /// </summary>
    public static class Series92Helper
    {
        /// <summary>
        /// Наименования поддерживаемых приборов
        /// </summary>
        private static string[] supportedDevices = new string[] { "ЦА9254", "ЦА9254М", "ЦВ9255", "ЦВ9255М", "ЦА9254 / ЦВ9255", "Е854ЭС-Ц",
            "Е855ЭС-Ц", "Е854ЭС-Ц / Е855ЭС-Ц", "ЦА9254 / ЦВ9255 / Е854ЭС-Ц / Е855ЭС-Ц","ЦА9256", "ЦА9256М", "ЦВ9257", "ЦВ9257М", "ЦА9256 / ЦВ9257",
            "Е856ЭС-Ц", "Е857ЭС-Ц", "Е856ЭС-Ц / Е857ЭС-Ц", "ЦА9256 / ЦВ9257 / Е856ЭС-Ц / Е857ЭС-Ц",
            "ЦЛ9260", "ЦЛ9260М", "Е860ЭС-Ц","ЦЛ9260 / Е860ЭС-Ц", "ЦЛ9259", "ЦЛ9259М", "Е859ЭС-Ц", "ЦЛ9259 / Е859ЭС-Ц",
            "ЦЛ9249", "ЦЛ9249М", "Е849ЭС-Ц", "ЦЛ9249 / Е849ЭС-Ц",
            "ЦД9258", "ЦД9258М", "Е858ЭС-Ц", "ЦД9258 / Е858ЭС-Ц",
            "ЦА9054 / ЦВ9055", "ЦА9056 / ЦВ9057", "ЦЛ9049", "ЦД9058"};

        /// <summary>
        /// Получить массив поддерживаемых приборами скоростей обмена данными
        /// </summary>
        /// <returns>Массив скоростей передачи информации по COM-порту</returns>
        public static uint[] GetAvaliblePortSpeedArray()
        {
            // A new array is built on each call, so callers may change the result. The list has
            // nine speeds, from 1200 to 115200.
            return new uint[] { 1200, 2400, 4800, 9600, 19200, 28800, 38400, 57600, 115200 };
        }

        /// <summary>
        /// Получить массив поддерживаемых скоростей приборов по имени устройства
        /// </summary>
        /// <param name="name">Имя устройства</param>
        /// <returns>Массив скоростей по COM-порту</returns>
        public static uint[] GetAvaliblePortSpeedArray(string name)
        {
            Logger.Log.Info("[Series92Helper] [Получение допустимых скоростей по COM-порту]");

            // Contains matches exactly and is case-sensitive, so any name outside supportedDevices
            // throws here, and so does null. This includes "Неизвестное устройство".
            if (!DeviceNameIsSupported(name))
            {
                throw new InvalidOperationException("Устройство " + name + " не поддерживается");
            }

            // These four names for older models are limited to the five speeds up to 19200. Every
            // other supported name gets all nine speeds.
            if (name == "ЦА9054 / ЦВ9055" ||
                name == "ЦА9056 / ЦВ9057" ||
                name == "ЦЛ9049" ||
                name == "ЦД9058")
            {
                return new uint[] { 1200, 2400, 4800, 9600, 19200 };
            }

            return GetAvaliblePortSpeedArray();
        }

        /// <summary>
        /// Установить широковещательно яркость трехразрядного светодиодного индикатрора
        /// </summary>
        /// <param name="protocol">Протокол обмена по ModBus</param>
        /// <param name="value">Яркость</param>
        public static void SetBroadcastBrightness(ModBusProtocol protocol, byte value)
        {            
            Logger.Log.Info("[Series92Helper] [Широковещательная установка яркости]");
            try
            {
                // Function 6 to address 0 writes register 0 on all devices as a broadcast, with
                // the brightness in the low byte: value 5 is sent as 0xFF05. Because value is a
                // byte, the sum never goes past 0xFFFF.
                protocol.Send(0, 6, 0, (UInt16)(0xFF00 + value));
            }
            catch
            {                
            }
        }

        /// <summary>
        /// Получить имя прибора
        /// </summary>
        /// <param name="protocol">Протокол обмена по ModBus</param>
        /// <param name="currentDevNum">Сетевой адрес устройства</param>
        /// <returns>Имя устройства</returns>
        public static string GetDeviceName(ModBusProtocol protocol,byte currentDevNum)
        {
            Logger.Log.Info("[Series92Helper] [Получение имени прибора]");

            // The name stays empty if the first query throws or its text is blank after trimming.
            // Either case leads to the status-byte fallback below.
            string name = "";            

            // All three requests in this method use the same buffer. Each request overwrites its
            // start.
            byte[] receive = new byte[0x1000];

            bool olderModel = false;

            try
            {
              // Reading 8 registers gives 16 bytes, which matches the 0x10 bytes decoded below.
              protocol.Send(currentDevNum, 3, 0x5000, 8); // Команда Считать Наименование Прибора =0x50 из таблицы 11 Руководства по эксплуатации
              protocol.GetReceivedData(receive,false);
              // Offset 3 skips the address, function code and byte count at the start of a ModBus
              // function 3 response. The text is KOI8-R, and trailing spaces are trimmed.
              name = Encoding.GetEncoding("koi8r").GetString(receive, 3, 0x10).TrimEnd();
              string[] nameParts = name.Split('.'); //Во внутренней прошивке имя прибора может содержать точку, убираем ее и следующее за ней значение
              // The part before the first dot is kept only if it has no space, so "ЦА9254.2"
              // becomes "ЦА9254". A name without a dot is left as it is. If the first part has a
              // space, the full text with its dot is kept.
              if (nameParts[0].IndexOf(' ') < 0)
              {
                 name = nameParts[0];
              }

            }
            catch { }

            if (name != "")
            {
               // A name read from the device is returned without checking it against the supported
               // list.
               return name;
            }

            try
            {
              // Whether this request fails decides the family: an exception sets olderModel, which
              // selects the branch for older models below.
              protocol.Send(currentDevNum, 0x66, 0xFF0F, 1); // Команда DEV_INFO = 0x66 из таблицы 11 Руководства по эксплуатации
              protocol.GetReceivedData(receive,false);
              // The flag is set again explicitly, so only a throwing DEV_INFO request marks the
              // device as an older model.
              olderModel = false;
            }
            catch 
            {
              olderModel = true;              
            }
            // This request is outside any try block, so a failure here goes to the caller. The
            // branches below read receive[3] and receive[4], the high and low bytes of the single
            // register returned.
            protocol.Send(currentDevNum, 4, 0, 1); //Команда Считать входной сигнал компоратора, Завершение работы ЦОС и кода неисправности входного сигнала
            protocol.GetReceivedData(receive, true);
            // An all-ones low byte also marks an older model, even if DEV_INFO answered.
            if (receive[4] == 0xff)
            {
                olderModel = true;
            }
            if (olderModel)
            {
                // The bit tests run in order and the first match wins: 0xC0 gives "ЦА9054 /
                // ЦВ9055" because 0x80 is tested first. If no test matches, control falls through
                // to the newer-model tests below.
                if ((receive[3] & 0x80) == 0x80)
                {
                    return "ЦА9054 / ЦВ9055";
                }
                if ((receive[3] & 0x40) == 0x40)
                {
                    return "ЦД9058";
                }
                if ((receive[3] & 0x30) == 0x30)
                {
                    return "ЦЛ9049";
                }
                if ((receive[3] & 4) == 4)
                {
                    return "ЦА9056 / ЦВ9057";
                }
            }
            // Bit 0x08 selects names without an Е model. The two bits in 0x30 are read as a
            // two-bit field: 0x20, 0x10 and 0x30 each give a different name. For example, 0x28
            // fails 0x80 and 0x40, and 0x28 & 0x30 is 0x20, which gives "ЦЛ9259".
            if ((receive[3] & 8) != 0)
            {
                if ((receive[3] & 0x80) == 0x80)
                {
                    return "ЦА9254 / ЦВ9255";
                }
                if ((receive[3] & 0x40) == 0x40)
                {
                    return "ЦД9258";
                }
                if ((receive[3] & 0x30) == 0x20)
                {
                    return "ЦЛ9259";
                }
                if ((receive[3] & 0x30) == 0x10)
                {
                    return "ЦЛ9260";
                }
                if ((receive[3] & 0x30) == 0x30)
                {
                    return "ЦЛ9249";
                }
                if ((receive[3] & 4) == 4)
                {
                    return "ЦА9256 / ЦВ9257";
                }
            }
            else if ((receive[3] & 1) == 0)
            {
                // With bits 0x08 and 0x01 both clear, only Е names are returned. Here the full
                // 0x30 field is tested before 0x80, so 0xB0 gives "Е849ЭС-Ц".
                if ((receive[3] & 0x30) == 0x30)
                {
                    return "Е849ЭС-Ц";
                }
                if ((receive[3] & 0x80) == 0x80)
                {
                    return "Е854ЭС-Ц / Е855ЭС-Ц";
                }
                if ((receive[3] & 0x40) == 0x40)
                {
                    return "Е858ЭС-Ц";
                }
                if ((receive[3] & 0x30) == 0x20)
                {
                    return "Е859ЭС-Ц";
                }
                if ((receive[3] & 0x30) == 0x10)
                {
                    return "Е860ЭС-Ц";
                }
                if ((receive[3] & 4) == 4)
                {
                    return "Е856ЭС-Ц / Е857ЭС-Ц";
                }
            }
            else
            {
                // With bit 0x08 clear and bit 0x01 set, a combined name covering both model lines
                // is returned.
                if ((receive[3] & 0x80) == 0x80)
                {
                    return "ЦА9254 / ЦВ9255 / Е854ЭС-Ц / Е855ЭС-Ц";
                }
                if ((receive[3] & 0x40) == 0x40)
                {
                    return "ЦД9258 / Е858ЭС-Ц";
                }
                if ((receive[3] & 0x30) == 0x20)
                {
                    return "ЦЛ9259 / Е859ЭС-Ц";
                }
                if ((receive[3] & 0x30) == 0x10)
                {
                    return "ЦЛ9260 / Е860ЭС-Ц";
                }
                if ((receive[3] & 0x30) == 0x30)
                {
                    return "ЦЛ9249 / Е849ЭС-Ц";
                }
                if ((receive[3] & 4) == 4)
                {
                    return "ЦА9256 / ЦВ9257 / Е856ЭС-Ц / Е857ЭС-Ц";
                }
            }
            // This name is not in supportedDevices, so DeviceNameIsSupported rejects it,
            // GetDeviceType maps it to None, and GetAvaliblePortSpeedArray(string) throws for it.
            return "Неизвестное устройство";
        }

        /// <summary>
        /// Проверить имя устройства на совпадение
        /// </summary>
        /// <param name="name">Имя устройства</param>
        /// <returns>Да, если имя однозначно определяет прибор | Нет</returns>
        public static bool DeviceNameIsExact(string name)
        {
            // Null, empty and blank names are never exact.
            if (String.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            // These names can stand for more than one model and are not exact. Any other non-blank
            // text counts as exact, including unsupported names and the combined names "ЦЛ9249 /
            // Е849ЭС-Ц" and "ЦД9258 / Е858ЭС-Ц", which are not in this list. The bit comments mark
            // the status bits in GetDeviceName that lead to each group.
            if (name == "ЦА9054 / ЦВ9055"
                || name == "ЦА9254 / ЦВ9255" //0x80
                || name == "Е854ЭС-Ц / Е855ЭС-Ц"
                || name == "ЦА9254 / ЦВ9255 / Е854ЭС-Ц / Е855ЭС-Ц"
                || name == "ЦА9056 / ЦВ9057" //0x4
                || name == "ЦА9256 / ЦВ9257"
                || name == "Е856ЭС-Ц / Е857ЭС-Ц"
                || name == "ЦА9256 / ЦВ9257 / Е856ЭС-Ц / Е857ЭС-Ц"
                || name == "ЦЛ9260 / Е860ЭС-Ц" //0x10
                || name == "ЦЛ9259 / Е859ЭС-Ц") //0x20
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Поддерживается ли прибор
        /// </summary>
        /// <param name="name">Имя прибора</param>
        /// <returns>Да | Нет</returns>
        public static bool DeviceNameIsSupported(string name)
        {
            // This is an ordinal, case-sensitive exact match, so a name with extra spaces or a
            // different case is not supported. Null gives false.
            return supportedDevices.Contains(name);            
        }

        /// <summary>
        /// Определить тип прибора по его имени
        /// </summary>
        /// <param name="devName">Имя устройства</param>
        /// <returns>Тип устройства DeviceType</returns>
        public static DeviceType GetDeviceType(string devName)
        {
            // Unknown names and null end in the default branch and give None.
            DeviceType retType = DeviceType.None;

            switch (devName)
            {
                case "ЦА9254":
                case "ЦА9254М":
                case "Е854ЭС-Ц":
                    retType = DeviceType.ACMeterX54;
                    break;
                case "ЦВ9255":
                case "ЦВ9255М":
                case "Е855ЭС-Ц":
                    retType = DeviceType.ACVoltageMeterX55;
                    break;
                case "ЦА9054 / ЦВ9055":
                // The combined current-or-voltage names map to the dual type DeviceX54X55.
                // GetMeasureParameters and GetParametersUnits have no case for that type.
                case "ЦА9254 / ЦВ9255":
                case "Е854ЭС-Ц / Е855ЭС-Ц":
                case "ЦА9254 / ЦВ9255 / Е854ЭС-Ц / Е855ЭС-Ц":
                    retType = DeviceType.DeviceX54X55;
                    break;
                case "ЦА9256":
                case "ЦА9256М":
                case "Е856ЭС-Ц":
                    retType = DeviceType.DCMeterX56;
                    break;
                case "ЦВ9257":
                case "ЦВ9257М":
                case "Е857ЭС-Ц":
                    retType = DeviceType.DCVoltageMeterX57;
                    break;
                case "ЦА9056 / ЦВ9057":
                // The combined DC names map to the dual type DeviceX56X57, which the quantity and
                // unit lookups also treat as unknown.
                case "ЦА9256 / ЦВ9257":
                case "Е856ЭС-Ц / Е857ЭС-Ц":
                case "ЦА9256 / ЦВ9257 / Е856ЭС-Ц / Е857ЭС-Ц":
                    retType = DeviceType.DeviceX56X57;
                    break;
                case "ЦЛ9259":
                case "ЦЛ9259М":
                case "Е859ЭС-Ц":
                // Unlike the current and voltage pairs, the combined power and frequency names map
                // to the same single type as their individual models.
                case "ЦЛ9259 / Е859ЭС-Ц":
                    retType = DeviceType.PMeterX59;
                    break;
                case "ЦЛ9260":
                case "ЦЛ9260М":
                case "Е860ЭС-Ц":
                case "ЦЛ9260 / Е860ЭС-Ц":
                    retType = DeviceType.QMeterX60;
                    break;
                case "ЦЛ9049":
                case "ЦЛ9249":
                case "ЦЛ9249М":
                case "Е849ЭС-Ц":
                case "ЦЛ9249 / Е849ЭС-Ц":
                    retType = DeviceType.PQMeterX49;
                    break;
                case "ЦД9058":
                case "ЦД9258":
                case "ЦД9258М":
                case "Е858ЭС-Ц":
                case "ЦД9258 / Е858ЭС-Ц":
                    retType = DeviceType.ACFrequencyMeterX58;
                    break;
                default:
                    break;
            }

            return retType;
        }

        /// <summary>
        /// Определить тип измеряемой величины для устройства
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <returns>Массив измеряемых величин</returns>
        public static string[] GetMeasureParameters(DeviceType deviceType)
        {
            Logger.Log.Info("[Series92Helper] [Получение типов измеряемых параметров]");

            // The quantities are added in the same order as the units in GetParametersUnits, so
            // index i of one array matches index i of the other. PQMeterX49 gives ["P", "Q"] with
            // ["Вт", "Вар"].
            IList<string> retList = new List<string>();

            switch (deviceType)
            {
                case DeviceType.ACMeterX54:
                case DeviceType.DCMeterX56:
                    retList.Add("I");
                    break;
                case DeviceType.ACVoltageMeterX55:
                case DeviceType.DCVoltageMeterX57:
                    retList.Add("U");
                    break;
                case DeviceType.PMeterX59:
                    retList.Add("P");
                    break;
                case DeviceType.QMeterX60:
                    retList.Add("Q");
                    break;
                case DeviceType.PQMeterX49:
                    retList.Add("P");
                    retList.Add("Q");
                    break;
                case DeviceType.ACFrequencyMeterX58:
                    retList.Add("F");
                    break;
                default:
                    // DeviceX54X55, DeviceX56X57, None and any other type get one empty entry. The
                    // result always has at least one element and is never empty.
                    retList.Add("");
                    break;
            }

            return retList.ToArray();
        }

        /// <summary>
        /// Получить единицы измерения для устройства
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <returns>Массив единиц измерения</returns>
        public static string[] GetParametersUnits(DeviceType deviceType)
        {
            // This must keep the same cases and order as GetMeasureParameters so the two arrays
            // stay parallel.
            IList<string> retList = new List<string>();

            switch (deviceType)
            {
                case DeviceType.ACMeterX54:
                case DeviceType.DCMeterX56:
                    retList.Add("А");
                    break;
                case DeviceType.ACVoltageMeterX55:
                case DeviceType.DCVoltageMeterX57:
                    retList.Add("В");
                    break;
                case DeviceType.PMeterX59:
                    retList.Add("Вт");
                    break;
                case DeviceType.QMeterX60:
                    retList.Add("Вар");
                    break;
                case DeviceType.PQMeterX49:
                    retList.Add("Вт");
                    retList.Add("Вар");
                    break;
                case DeviceType.ACFrequencyMeterX58:
                    retList.Add("Hz");
                    break;
                default:
                    // Types without units get a single empty string, which matches the empty
                    // quantity entry.
                    retList.Add("");
                    break;
            }

            return retList.ToArray();
        }

        /// <summary>
        /// Получить описание прибора по его имени
        /// </summary>
        /// <param name="devName">Имя устройства</param>
        /// <returns>Описание устройства</returns>
        public static string GetDeviceDescription(string devName)
        {
            // Unknown names and null return an empty string, not null.
            string retStr = "";

            // The name groups are the same as in GetDeviceType, so a name and its type always
            // share a description.
            switch (devName)
            {
                case "ЦА9254":
                case "ЦА9254М":
                case "Е854ЭС-Ц":
                    retStr = "Преобразователь действующего значения тока";
                    break;
                case "ЦВ9255":
                case "ЦВ9255М":
                case "Е855ЭС-Ц":
                    retStr = "Преобразователь действующего значения напряжения";
                    break;
                case "ЦА9054 / ЦВ9055":
                case "ЦА9254 / ЦВ9255":
                case "Е854ЭС-Ц / Е855ЭС-Ц":
                case "ЦА9254 / ЦВ9255 / Е854ЭС-Ц / Е855ЭС-Ц":
                    retStr = "Преобразователь действующего значения тока или напряжения";
                    break;
                case "ЦА9256":
                case "ЦА9256М":
                case "Е856ЭС-Ц":
                    retStr = "Преобразователь постоянного тока";
                    break;
                case "ЦВ9257":
                case "ЦВ9257М":
                case "Е857ЭС-Ц":
                    retStr = "Преобразователь постоянного напряжения";
                    break;
                case "ЦА9056 / ЦВ9057":
                case "ЦА9256 / ЦВ9257":
                case "Е856ЭС-Ц / Е857ЭС-Ц":
                case "ЦА9256 / ЦВ9257 / Е856ЭС-Ц / Е857ЭС-Ц":
                    retStr = "Преобразователь постоянного тока или напряжения";
                    break;
                case "ЦЛ9259":
                case "ЦЛ9259М":
                case "Е859ЭС-Ц":
                case "ЦЛ9259 / Е859ЭС-Ц":
                    retStr = "Преобразователь активной мощности";
                    break;
                case "ЦЛ9260":
                case "ЦЛ9260М":
                case "Е860ЭС-Ц":
                case "ЦЛ9260 / Е860ЭС-Ц":
                    retStr = "Преобразователь реактивной мощности";
                    break;
                case "ЦЛ9049":
                case "ЦЛ9249":
                case "ЦЛ9249М":
                case "Е849ЭС-Ц":
                case "ЦЛ9249 / Е849ЭС-Ц":
                    retStr = "Преобразователь активной и реактивной мощности";
                    break;
                case "ЦД9058":
                case "ЦД9258":
                case "ЦД9258М":
                case "Е858ЭС-Ц":
                case "ЦД9258 / Е858ЭС-Ц":
                    retStr = "Преобразователь частоты переменного тока";
                    break;
                default:
                    break;
            }

            return retStr;
        }
    }
}
