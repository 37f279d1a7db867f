/*
 * Reads a device's capabilities, settings and live values over Modbus and stores them in a DevInfo
 * object. Read does a full query chosen by DeviceType: first a capability and measurement request,
 * then a block of holding registers whose settings are kept one decimal digit per byte, then relay
 * coil states, and for the first group of types a series of optional extended registers.
 * PartialRead re-reads only the measured values, the displayed value and the relay states. It
 * decides which requests to send from the HaveRelay and HaveExtData flags that Read sets, so Read
 * is expected to run first. Every request reuses the single receive buffer, so each response must
 * be decoded before the next Send. Both methods first apply a read timeout and the device's port
 * speed to the shared protocol.
 */
using System;
using System.Text;
using System.IO.Ports;
using Scanner.Device.Protocols;

namespace Scanner.Device.Series92
{
    /// <summary>
    /// One reader can serve devices at different speeds, because each call sets the baud rate from
    /// the DevInfo it is given.
    /// </summary>
    public class DevInfoReader
    {
        /// <summary>
        /// Can be replaced through Protocol. Read and PartialRead both change its timeout and port
        /// speed, and those settings stay in place after the call.
        /// </summary>
        private ModBusProtocol protocol;
        /// <summary>
        /// Response buffer shared by every request in both methods. Each GetReceivedData call
        /// overwrites it, so the values read from it belong only to the most recent request. Data
        /// bytes are taken from index 3 onward, after the Modbus address, function and byte-count
        /// bytes.
        /// </summary>
        private byte[] receive = new byte[4096];

        public DevInfoReader()
        {
            protocol = new ModBusProtocol();
        }

        public DevInfoReader(SerialPort port)
        {
            protocol = new ModBusProtocol(port);
        }

        public DevInfoReader(ModBusProtocol protocol)
        {
            this.protocol = protocol;
        }

        /// <summary>
        /// ModBus протокол получения настроек и значений прибора
        /// </summary>
        public ModBusProtocol Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        /// <summary>
        /// Refreshes live values only; settings and capability flags are left untouched. Any
        /// exception from the protocol is caught and logged, and UpdateStatus becomes "error". An
        /// unknown DeviceType returns early without changing UpdateStatus.
        /// </summary>
        public void PartialRead(DevInfo info)
        {
            Logger.Log.Info("[DevInfoReader] [Частичное чтение информации о приборе]");
            // Timeout and baud rate are applied on each call because the protocol object is
            // shared. The baud rate is assigned only when it differs from the port's current
            // value.
            protocol.RTimeout = 500;
            if (protocol.ComPort.BaudRate != info.PortSpeed)
            {
                protocol.ComPort.BaudRate = info.PortSpeed;
            }
            try
            {
                switch (info.DeviceType)
                {
                    case DeviceType.PMeterX59:
                    case DeviceType.QMeterX60:
                    case DeviceType.ACMeterX54:
                    case DeviceType.ACVoltageMeterX55:
                    case DeviceType.DeviceX54X55:
                    case DeviceType.DCMeterX56:
                    case DeviceType.DCVoltageMeterX57:
                    case DeviceType.DeviceX56X57:
                        {
                            Logger.Log.Debug("[DevInfoReader] [PMeterX59, QMeterX60, ACMeterX54, ACVoltageMeterX55, DeviceX54X55, DCMeterX56, DCVoltageMeterX57, DeviceX56X57]");
                            Logger.Log.Info("[DevInfoReader] [Запрос на получение измеренного значения]");
                            // Function 0x04 reads one input register, starting at address 1, which
                            // holds the raw measured value.
                            protocol.Send(info.DeviceNumber, 0x04, 0x0001, 0x0001);
                            protocol.GetReceivedData(receive);
                            // The big-endian word is cast to short, so it is signed: bytes 0xFF
                            // 0x38 give 65336, which becomes -200.
                            info.MeasuredValues[0] = (short)((receive[3] << 8) + receive[4]);
                            // Scaled as raw / 5000 * ScaleValue, so raw 2500 with ScaleValue 100
                            // gives 50. When extended data exists, this is overwritten below by
                            // the device's own displayed value.
                            info.VisibleValues[0] = info.MeasuredValues[0] / 5000.0 * info.ScaleValue;
                            // HaveExtData comes from Read, where it depends on whether register
                            // 0x5D answered.
                            if (info.HaveExtData)
                            {
                                Logger.Log.Info("[DevInfoReader] [Запрос на получение отображаемого значения прибором]");
                                // Two input registers from 0x50 hold a 32-bit float.
                                protocol.Send(info.DeviceNumber, 0x04, 0x0050, 0x0002);
                                protocol.GetReceivedData(receive, true);
                                // Bytes within each register are swapped and the registers are
                                // kept in order, so the first register is the low word. On a
                                // little-endian machine, data 00 00 42 48 becomes 00 00 48 42,
                                // which BitConverter reads as 50.0.
                                byte[] trans = new byte[4];
                                trans[0] = receive[4];
                                trans[1] = receive[3];
                                trans[2] = receive[6];
                                trans[3] = receive[5];
                                info.VisibleValues[0] = BitConverter.ToSingle(trans, 0);
                            }
                            if (info.HaveRelay)
                            {
                                Logger.Log.Info("[DevInfoReader] [Запрос на получение состояния реле уставок]");
                                // Function 0x01 reads two coils. Modbus packs coils from the
                                // lowest bit of the first data byte, so bit 0 is relay 0 and bit 1
                                // is relay 1.
                                protocol.Send(info.DeviceNumber, 0x01, 0x0000, 0x0002);
                                protocol.GetReceivedData(receive);
                                info.RelayState[0] = ((receive[3] & 0x01) == 0) ? false : true;
                                info.RelayState[1] = ((receive[3] & 0x02) == 0) ? false : true;
                            }
                            break;
                        }
                    case DeviceType.PQMeterX49:
                        {
                            Logger.Log.Debug("[DevInfoReader] [PQMeterX49]");
                            Logger.Log.Info("[DevInfoReader] [Запрос на получение измеренного значения]");
                            // Two input registers hold two measured values, each decoded and
                            // scaled the same way as in the single-value types.
                            protocol.Send(info.DeviceNumber, 0x04, 0x0001, 0x0002);
                            protocol.GetReceivedData(receive);
                            info.MeasuredValues[0] = (short)((receive[3] << 8) + receive[4]);
                            info.MeasuredValues[1] = (short)((receive[5] << 8) + receive[6]);
                            info.VisibleValues[0] = info.MeasuredValues[0] / 5000.0 * info.ScaleValue;
                            info.VisibleValues[1] = info.MeasuredValues[1] / 5000.0 * info.ScaleValue;
                            if (info.HaveRelay)
                            {
                                Logger.Log.Info("[DevInfoReader] [Запрос на получение состояния реле уставок]");
                                // Four coils, one bit each in the low nibble of the first data
                                // byte; for example 0x05 gives relays 0 and 2 on.
                                protocol.Send(info.DeviceNumber, 0x01, 0x0000, 0x0004);
                                protocol.GetReceivedData(receive);
                                info.RelayState[0] = ((receive[3] & 0x01) == 0) ? false : true;
                                info.RelayState[1] = ((receive[3] & 0x02) == 0) ? false : true;
                                info.RelayState[2] = ((receive[3] & 0x04) == 0) ? false : true;
                                info.RelayState[3] = ((receive[3] & 0x08) == 0) ? false : true;
                            }
                            break;
                        }
                    case DeviceType.ACFrequencyMeterX58:
                        {
                            Logger.Log.Debug("[DevInfoReader] [ACFrequencyMeterX58]");
                            Logger.Log.Info("[DevInfoReader] [Запрос на получение измеренного значения]");
                            protocol.Send(info.DeviceNumber, 0x04, 0x0001, 0x0001);
                            protocol.GetReceivedData(receive, true);
                            // Unsigned here, unlike the other types, so the full 0..65535 range is
                            // kept. It is scaled by 50000 instead of 5000, so raw 25000 with
                            // ScaleValue 100 gives 50.
                            info.MeasuredValues[0] = (ushort)((receive[3] << 8) + receive[4]);
                            info.VisibleValues[0] = info.MeasuredValues[0] / 50000.0 * info.ScaleValue;
                            if (info.HaveRelay)
                            {
                                Logger.Log.Info("[DevInfoReader] [Запрос на получение состояния реле уставок]");
                                protocol.Send(info.DeviceNumber, 0x01, 0x0000, 0x0002);
                                protocol.GetReceivedData(receive);
                                info.RelayState[0] = ((receive[3] & 0x01) == 0) ? false : true;
                                info.RelayState[1] = ((receive[3] & 0x02) == 0) ? false : true;
                            }
                            break;
                        }
                    default:
                        return;
                }
                // Reached only when the matched case finishes without an exception.
                info.UpdateStatus = "success";
            }
            catch (Exception ex)
            {
                Logger.Log.Error("[DevInfoReader] [Исключение во время считывания настроек]", ex);
                info.UpdateStatus = "error";
            }
        }

        /// <summary>
        /// Full read of capability flags, settings and live values into info. Requests outside the
        /// extended block have no try/catch, so a failed request throws to the caller and leaves
        /// info partly updated, with IsRead and UpdateStatus unchanged. An unknown DeviceType
        /// returns without touching info.
        /// </summary>
        public void Read(DevInfo info)
        {
            Logger.Log.Info("[DevInfoReader] [Полное чтение информации о приборе]");
            byte n = info.DeviceNumber;
            double v = 0;
            protocol.RTimeout = 500;
            if (protocol.ComPort.BaudRate != info.PortSpeed)
            {
                protocol.ComPort.BaudRate = info.PortSpeed;
            }

            switch (info.DeviceType)
            {
                case DeviceType.PMeterX59:
                case DeviceType.QMeterX60:
                case DeviceType.ACMeterX54:
                case DeviceType.ACVoltageMeterX55:
                case DeviceType.DeviceX54X55:
                case DeviceType.DCMeterX56:
                case DeviceType.DCVoltageMeterX57:
                case DeviceType.DeviceX56X57:
                    {
                        Logger.Log.Debug("[DevInfoReader] [PMeterX59, QMeterX60, ACMeterX54, ACVoltageMeterX55, DeviceX54X55, DCMeterX56, DCVoltageMeterX57, DeviceX56X57]");
                        Logger.Log.Info("[DevInfoReader] [Запрос на получения кода прибора и измеренных значений]");
                        // Two input registers from 0: the first holds the capability bits and a
                        // write flag, and the second holds the raw measured value.
                        protocol.Send(n, 0x04, 0x0000, 0x0002);
                        protocol.GetReceivedData(receive, true);
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие реле]");
                        // Capability bits in the first data byte are 0x08 for relay, 0x02 for
                        // analog output and 0x01 for indicator. For example, 0x09 gives relay and
                        // indicator but no analog output.
                        if ((receive[3] & 0x08) != 0)
                        {
                            info.HaveRelay = true;
                        }
                        else
                        {
                            info.HaveRelay = false;
                        }
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие аналоговых выходов]");
                        if ((receive[3] & 0x02) != 0)
                        {
                            info.HaveAnalogOutput = true;
                        }
                        else
                        {
                            info.HaveAnalogOutput = false;
                        }
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие индикации]");
                        if ((receive[3] & 0x01) != 0)
                        {
                            info.HaveIndicator = true;
                        }
                        else
                        {
                            info.HaveIndicator = false;
                        }
                        // A second byte of 0xFF marks the device as not writable; any other value
                        // allows writes.
                        if (receive[4] == 0xff)
                        {
                            info.CanWrite = false;
                        }
                        else
                        {
                            info.CanWrite = true;
                        }
                        info.MeasuredValues[0] = (short)((receive[5] << 8) + receive[6]);
                        Logger.Log.Info("[DevInfoReader] [Запрос на получение настроек прибора]");
                        // Reads eleven holding registers, which is 22 data bytes at indices 3..24.
                        // After brightness and point position, each byte holds one decimal digit:
                        // maximum value in 5..8, then two thresholds in 9..11 and 13..15, each
                        // followed by a sign byte. Display time is in 17..20 and relay delay in
                        // 21..24.
                        protocol.Send(n, 0x03, 0x0000, 0x000b);
                        protocol.GetReceivedData(receive, true);
                        info.Brightness = receive[3];
                        info.PointPosition = receive[4];
                        // Four BCD digits give at most 9999, which fits a short.
                        info.MaxVisibleValue = (short)Utils.BCDToUint(receive, 5, 4);
                        if (info.HaveIndicator)
                        {
                            // Read with two integer digits: with a point separator, digits 0,1,5,0
                            // give 01.50, which is 1.5.
                            info.DisplayMeasureTime = Utils.BCDToDouble(receive, 17, 4, 1);
                        }
                        if (info.HaveRelay)
                        {
                            Logger.Log.Info("[DevInfoReader] [Получение верхнего / нижнего значения порога срабатывания реле]");
                            // Three digits followed by a sign byte: digits 1,2,5 with a nonzero
                            // sign byte give -125, while a zero sign byte keeps the value
                            // positive.
                            v = (int)Utils.BCDToUint(receive, 9, 3);
                            if (receive[12] != 0)
                            {
                                v *= -1;
                            }
                            info.RelayTresholdValues[0] = v;
                            v = (int)Utils.BCDToUint(receive, 13, 3);
                            if (receive[16] != 0)
                            {
                                v *= -1;
                            }
                            info.RelayTresholdValues[1] = v;
                            // Relay delay uses the same two-integer-digit layout as the display
                            // time.
                            info.RelayDelay = Utils.BCDToDouble(receive, 21, 4, 1);
                            Logger.Log.Info("[DevInfoReader] [Получение состояния реле уставок]");
                            protocol.Send(n, 0x01, 0x0000, 0x0002);
                            protocol.GetReceivedData(receive, true);
                            info.RelayState[0] = ((receive[3] & 0x01) == 0) ? false : true;
                            info.RelayState[1] = ((receive[3] & 0x02) == 0) ? false : true;
                        }
                        try
                        {
                            Logger.Log.Info("[DevInfoReader] [Получение порога чувствительности]");
                            protocol.Send(n, 0x03, 0x005d, 0x0001);
                            protocol.GetReceivedData(receive, true);
                            // Extended data support is detected only by this register answering.
                            // If the request throws, HaveExtData is cleared.
                            info.HaveExtData = true;
                            // Sensitivity is the word divided by 100: 0x00 0x96 is 150, which
                            // gives 1.5.
                            info.DisplaySensitivityValue = ((receive[3] << 8) + receive[4]) / 100.0f;
                        }
                        catch { info.HaveExtData = false; }
                        // Each extended register is read in its own try block. One failing request
                        // skips only its own field, which keeps its previous value, and the later
                        // reads still run.
                        if (info.HaveExtData)
                        {
                            try
                            {
                                Logger.Log.Info("[DevInfoReader] [Запрос на получение нижнего значения отображаемого диапазона]");
                                protocol.Send(n, 0x03, 0x0060, 0x0001);
                                protocol.GetReceivedData(receive, true);
                                info.MinVisibleValue = (short)((receive[3] << 8) + receive[4]);
                                // Set only after a successful read; it is not cleared here when
                                // the read fails.
                                info.HaveMinVisibleValue = true;
                            }
                            catch { }

                            try
                            {
                                Logger.Log.Info("[DevInfoReader] [Запрос на получение верхнего значения отображаемого диапазона]");
                                protocol.Send(n, 0x03, 0x0051, 0x0001);
                                protocol.GetReceivedData(receive, true);
                                // Replaces the BCD maximum from the settings block with the plain
                                // signed word from register 0x51.
                                info.MaxVisibleValue = (short)((receive[3] << 8) + receive[4]);
                            }
                            catch { }

                            try
                            {
                                Logger.Log.Info("[DevInfoReader] [Запрос на получение отображаемого значения прибором]");
                                // Same float decoding as in PartialRead. If this request fails,
                                // VisibleValues[0] keeps its previous value, because the raw-value
                                // scaling below runs only without extended data.
                                protocol.Send(n, 0x04, 0x0050, 0x0002);
                                protocol.GetReceivedData(receive, true);
                                byte[] trans = new byte[4];
                                trans[0] = receive[4];
                                trans[1] = receive[3];
                                trans[2] = receive[6];
                                trans[3] = receive[5];
                                info.VisibleValues[0] = BitConverter.ToSingle(trans, 0);
                            }
                            catch { }

                            try
                            {
                                Logger.Log.Info("[DevInfoReader] [Получение типа индикации]");
                                protocol.Send(n, 0x03, 0x005e, 0x0001);
                                protocol.GetReceivedData(receive, true);
                                // Only the low byte of the register is used.
                                info.IndicatorType = receive[4];
                            }
                            catch { }

                            try
                            {
                                Logger.Log.Info("[DevInfoReader] [Получение типа аналогового выхода]");
                                protocol.Send(n, 0x03, 0x005f, 0x0001);
                                protocol.GetReceivedData(receive, true);
                                // Only the low byte of the register is used.
                                info.AnalogOutputType = receive[4];
                            }
                            catch { }

                            try
                            {
                                Logger.Log.Info("[DevInfoReader] [Получение серийного номера]");
                                protocol.Send(n, 0x03, 0x3003, 0x0002);
                                protocol.GetReceivedData(receive, true);
                                // The second register is the high word, as with the float: data 00
                                // 01 00 02 give 0x00020001, which is 131073.
                                info.SerialNumber = (uint)((receive[5] << 24) + (receive[6] << 16) + (receive[3] << 8) + receive[4]);

                                // The serial number is already stored, so a failure in the version
                                // request leaves it in place.
                                protocol.Send(n, 0x03, 0x5000, 0x0008);
                                protocol.GetReceivedData(receive, true);
                                // Eight registers give 16 bytes of KOI8-R text with trailing
                                // whitespace trimmed. The version is the second dot-separated
                                // part, so "A.B.C" yields "B". Text with no dot makes index 1
                                // throw, and the empty catch absorbs it, leaving FirmwareVersion
                                // unchanged.
                                string txtver = Encoding.GetEncoding("koi8r").GetString(receive, 3, 16).TrimEnd();
                                info.FirmwareVersion = txtver.Split('.')[1];
                            }
                            catch { }
                        }
                        else
                        {
                            // Without extended registers, the displayed value is the raw
                            // measurement scaled by 5000.
                            info.VisibleValues[0] = info.MeasuredValues[0] / 5000.0 * info.ScaleValue;
                        }
                        // Set only at the end of a case, so an exception earlier leaves it as it
                        // was.
                        info.IsRead = true;
                        break;
                    }
                case DeviceType.PQMeterX49:
                    {
                        Logger.Log.Debug("[DevInfoReader] [PQMeterX49]");
                        Logger.Log.Info("[DevInfoReader] [Получение серийного номера]");
                        // Three input registers: the capability word, then two raw measured values
                        // at indices 5..6 and 7..8.
                        protocol.Send(n, 0x04, 0x0000, 0x0003);
                        protocol.GetReceivedData(receive, true);
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие реле]");
                        // Uses the same capability bits and write-flag byte as the first group.
                        if ((receive[3] & 0x08) != 0)
                        {
                            info.HaveRelay = true;
                        }
                        else
                        {
                            info.HaveRelay = false;
                        }
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие аналоговых выходов]");
                        if ((receive[3] & 0x02) != 0)
                        {
                            info.HaveAnalogOutput = true;
                        }
                        else
                        {
                            info.HaveAnalogOutput = false;
                        }
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие индикации]");
                        if ((receive[3] & 0x01) != 0)
                        {
                            info.HaveIndicator = true;
                        }
                        else
                        {
                            info.HaveIndicator = false;
                        }
                        if (receive[4] == 0xff)
                        {
                            info.CanWrite = false;
                        }
                        else
                        {
                            info.CanWrite = true;
                        }
                        info.MeasuredValues[0] = (short)((receive[5] << 8) + receive[6]);
                        info.MeasuredValues[1] = (short)((receive[7] << 8) + receive[8]);
                        Logger.Log.Info("[DevInfoReader] [Запрос на получения настроек прибора]");
                        // Fifteen holding registers give 30 data bytes at indices 3..32. There are
                        // four thresholds of three digits, each with a sign byte, starting at 9,
                        // 13, 17 and 21. Display time is at 25..28 and relay delay at 29..32.
                        protocol.Send(n, 0x03, 0x0000, 0x000f);
                        protocol.GetReceivedData(receive, true);
                        info.Brightness = receive[3];
                        info.PointPosition = receive[4];
                        info.MaxVisibleValue = (short)Utils.BCDToUint(receive, 5, 4);
                        // Computed here from the raw values, because this type has no extended
                        // float register.
                        info.VisibleValues[0] = info.MeasuredValues[0] / 5000.0 * info.ScaleValue;
                        info.VisibleValues[1] = info.MeasuredValues[1] / 5000.0 * info.ScaleValue;
                        if (info.HaveIndicator)
                        {
                            info.DisplayMeasureTime = Utils.BCDToDouble(receive, 25, 4, 1);
                        }
                        if (info.HaveRelay)
                        {
                            Logger.Log.Info("[DevInfoReader] [Получение верхнего / нижнего значения порога срабатывания реле]");
                            v = (int)Utils.BCDToUint(receive, 9, 3);
                            if (receive[12] != 0)
                            {
                                v *= -1;
                            }
                            info.RelayTresholdValues[0] = v;
                            v = (int)Utils.BCDToUint(receive, 13, 3);
                            if (receive[16] != 0)
                            {
                                v *= -1;
                            }
                            info.RelayTresholdValues[1] = v;
                            v = (int)Utils.BCDToUint(receive, 17, 3);
                            if (receive[20] != 0)
                            {
                                v *= -1;
                            }
                            info.RelayTresholdValues[2] = v;
                            v = (int)Utils.BCDToUint(receive, 21, 3);
                            if (receive[24] != 0)
                            {
                                v *= -1;
                            }
                            info.RelayTresholdValues[3] = v;
                            info.RelayDelay = Utils.BCDToDouble(receive, 29, 4, 1);
                            // Four coils, decoded with the same bit order as in PartialRead.
                            protocol.Send(n, 0x01, 0x0000, 0x0004);
                            protocol.GetReceivedData(receive, true);
                            info.RelayState[0] = ((receive[3] & 0x01) == 0) ? false : true;
                            info.RelayState[1] = ((receive[3] & 0x02) == 0) ? false : true;
                            info.RelayState[2] = ((receive[3] & 0x04) == 0) ? false : true;
                            info.RelayState[3] = ((receive[3] & 0x08) == 0) ? false : true;
                        }
                        // This type never gets the extended requests, so the flag is cleared here.
                        info.HaveExtData = false;
                        info.IsRead = true;
                        break;
                    }
                case DeviceType.ACFrequencyMeterX58:
                    {
                        Logger.Log.Debug("[DevInfoReader] [ACFrequencyMeterX58]");
                        Logger.Log.Info("[DevInfoReader] [Запрос на получения кода прибора и измеренных значений]");
                        // Same request and capability decoding as the first group.
                        protocol.Send(n, 0x04, 0x0000, 0x0002);
                        protocol.GetReceivedData(receive, true);
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие реле]");
                        if ((receive[3] & 0x08) != 0)
                        {
                            info.HaveRelay = true;
                        }
                        else
                        {
                            info.HaveRelay = false;
                        }
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие аналоговых выходов]");
                        if ((receive[3] & 0x02) != 0)
                        {
                            info.HaveAnalogOutput = true;
                        }
                        else
                        {
                            info.HaveAnalogOutput = false;
                        }
                        Logger.Log.Info("[DevInfoReader] [Проверка на наличие индикации]");
                        if ((receive[3] & 0x01) != 0)
                        {
                            info.HaveIndicator = true;
                        }
                        else
                        {
                            info.HaveIndicator = false;
                        }
                        if (receive[4] == 0xff)
                        {
                            info.CanWrite = false;
                        }
                        else
                        {
                            info.CanWrite = true;
                        }
                        // Unsigned, as in PartialRead for this type.
                        info.MeasuredValues[0] = (ushort)((receive[5] << 8) + receive[6]);
                        Logger.Log.Info("[DevInfoReader] [Запрос на получения настроек прибора]");
                        // Nine holding registers give 18 data bytes at indices 3..20, in a layout
                        // different from the other types. Thresholds are four digits each in 5..8
                        // and 9..12 with no sign byte, display time is at 13..16 and relay delay
                        // at 17..20.
                        protocol.Send(n, 0x03, 0x0000, 0x0009);
                        protocol.GetReceivedData(receive, true);
                        info.Brightness = receive[3];
                        info.PointPosition = receive[4];
                        // Fixed here rather than read from the device.
                        info.MaxVisibleValue = 5000;
                        // Scaled by 50000, the same as in PartialRead for this type.
                        info.VisibleValues[0] = info.MeasuredValues[0] / 50000.0 * info.ScaleValue;
                        if (info.HaveIndicator)
                        {
                            info.DisplayMeasureTime = Utils.BCDToDouble(receive, 13, 4, 1);
                        }
                        if (info.HaveRelay)
                        {
                            Logger.Log.Info("[DevInfoReader] [Получение верхнего / нижнего значения порога срабатывания реле]");
                            // These thresholds have two integer digits and no sign: digits 5,0,0,0
                            // give 50.00, which is 50.
                            v = Utils.BCDToDouble(receive, 5, 4, 1);
                            info.RelayTresholdValues[0] = v;
                            v = Utils.BCDToDouble(receive, 9, 4, 1);
                            info.RelayTresholdValues[1] = v;
                            info.RelayDelay = Utils.BCDToDouble(receive, 17, 4, 1);
                            Logger.Log.Info("[DevInfoReader] [Получение состояния реле уставок]");
                            protocol.Send(n, 0x01, 0x0000, 0x0002);
                            protocol.GetReceivedData(receive, true);
                            info.RelayState[0] = ((receive[3] & 0x01) == 0) ? false : true;
                            info.RelayState[1] = ((receive[3] & 0x02) == 0) ? false : true;
                        }
                        info.HaveExtData = false;
                        info.IsRead = true;
                        break;
                    }
                default:
                    return;
            }
            // After a successful full read, the pending speed and address are reset to the values
            // the read used.
            info.NewPortSpeed = info.PortSpeed;
            info.NewDeviceNumber = info.DeviceNumber;
            info.UpdateStatus = "success";
            Logger.Log.InfoFormat("[DevInfoReader]{0}", Environment.NewLine + info.ToString());
        }
    }
}
