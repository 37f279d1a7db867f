/*
 * Configures a Series92 measuring device over a Modbus serial link by writing its display,
 * scaling, relay and link settings as single-register writes (function 6). Write first calls
 * CanWrite, which probes the target address on the listed baud rates and refuses if another device
 * answers there. It then picks a register map by device type, fills the shared send buffer and
 * passes it to Send, which turns the bytes into registers, checks each echo and throws on a
 * mismatch. In every map the register write carrying the new speed code and device number is done
 * with the save flag; only the first group then moves the link to the new speed and number and
 * keeps writing there.
 */
using System;
using System.Threading;
using System.IO.Ports;
using Scanner.Device.Protocols;

namespace Scanner.Device.Series92
{
    public class DevInfoWriter
    {
        #region Поля

        private static readonly log4net.ILog Log = Logger.Log;
        private ModBusProtocol protocol;
        /// <summary>
        /// Supported baud rates. Write sends a rate's position in this array as the speed code, not
        /// the rate itself: 9600 is sent as 3. CanWrite probes the rates in this order.
        /// </summary>
        private int[] avaliblePortSpeedArray = new int[] { 1200, 2400, 4800, 9600, 19200, 28800, 38400, 57600, 115200 };
        /// <summary>
        /// Reply buffer reused by every receive. Send reads the echoed register value from bytes 4
        /// and 5.
        /// </summary>
        private byte[] receive = new byte[4096];
        /// <summary>
        /// Staging buffer shared by Write and the threshold helpers. Each step overwrites it before
        /// its Send, so one instance must not run two writes at once.
        /// </summary>
        private byte[] send = new byte[32];
        /// <summary>
        /// Register bytes that Send builds from the data, two per register. Its 32 bytes cap one
        /// call at 16 registers.
        /// </summary>
        private byte[] tSend = new byte[32];

        #endregion

        #region Конструкторы

        public DevInfoWriter()
        {
            this.protocol = new ModBusProtocol();
        }

        public DevInfoWriter(SerialPort port)
        {
            this.protocol = new ModBusProtocol(port);
        }

        public DevInfoWriter(ModBusProtocol protocol)
        {
            this.protocol = protocol;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Replacing the protocol sends every later probe, write and baud-rate change to the new
        /// link.
        /// </summary>
        public ModBusProtocol Protocol
        {
            get
            {
                return this.protocol;
            }
            set
            {
                this.protocol = value;
            }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Takes the ceiling of value and drops its sign, writes that as BCD into three bytes of
        /// the send buffer at offset, then writes a sign byte after them: 1 for negative, 0
        /// otherwise. Example: -12.3 ceils to -12, so 12 goes in the three bytes and 1 in the
        /// fourth. 12.3 ceils to 13 with sign 0.
        /// </summary>
        public void SetRelativeTresholdValue(byte[] arr, int offset, double value)
        {
            Utils.UIntToBCD((ulong)Math.Abs(Math.Ceiling(value)), this.send, offset, 3);
            if (value < 0)
                this.send[3 + offset] = 1;
            else
                this.send[3 + offset] = 0;
        }

        /// <summary>
        /// Encodes the value with DoubleToBCD into four bytes of the send buffer at offset. Write
        /// uses this same encoding directly for times and for the ACFrequencyMeterX58 thresholds.
        /// </summary>
        public void SetAbsoluteTresholdValue(byte[] arr, int offset, double value)
        {
            Utils.DoubleToBCD(value, this.send, offset, 4, 1);
        }

        /// <summary>
        /// Returns false when a device answers at newDevNum on a probed speed, and true otherwise.
        /// Nothing is probed if speed and number are unchanged and the name read back matches
        /// currentDevName. Otherwise every listed speed is probed except currentPortSpeed when the
        /// number stays the same, because the device being set up would answer there itself.
        /// Example: moving device 1 from 9600 to 19200 probes device 1 at the other eight speeds.
        /// </summary>
        public bool CanWrite(String currentDevName, int currentPortSpeed, Byte currentDevNum, int newPortSpeed, Byte newDevNum)
        {
            Log.Debug("[DevInfoWriter] [CanWrite]");

            int currentRTimeout = this.protocol.RTimeout;
            this.protocol.ComPort.BaudRate = currentPortSpeed;
            // Shorter reply wait for the probes. A speed with no device ends in an exception, so
            // each silent speed costs about this timeout.
            this.protocol.RTimeout = 500;

            bool canWrite = true;
            string nextDevName = "";

            // Read at the current speed and number, then compared with currentDevName below.
            nextDevName = Series92Helper.GetDeviceName(this.protocol, currentDevNum);

            if ((currentPortSpeed == newPortSpeed) && (currentDevNum == newDevNum) && (currentDevName == nextDevName))
                canWrite = true;
            else
            {
                foreach (int portSpeed in avaliblePortSpeedArray)
                {
                    if ((portSpeed != currentPortSpeed) || (currentDevNum != newDevNum))
                    {
                        try
                        {
                            this.protocol.ComPort.BaudRate = portSpeed;
                            this.protocol.Send(newDevNum, 4, 0, 1);
                            // Reaching this point means a reply came back, so the address is taken
                            // and probing stops. A timeout or error goes to catch, and the next
                            // speed is tried.
                            this.Protocol.GetReceivedData(this.receive, false);
                            canWrite = false;
                            break;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }

            // Puts back the speed and timeout changed above, so Write starts from the caller's
            // settings.
            this.protocol.ComPort.BaudRate = currentPortSpeed;
            this.protocol.RTimeout = currentRTimeout;
            return canWrite;
        }

        /// <summary>
        /// Applies info to the device and then copies NewPortSpeed and NewDeviceNumber into info.
        /// Throws if CanWrite refuses or if any echo differs from what was sent. Settings already
        /// written before the throw stay on the device.
        /// </summary>
        public void Write(DevInfo info)
        {
            Log.Debug("[DevInfoWriter] [Write]");
            Log.DebugFormat("[DevInfoWriter] [{0}]", info.ToString());

            Byte currentDevNum = info.DeviceNumber;
            // Speed code for the device. A rate that is not in the array gives -1, which the Byte
            // cast later turns into 0xFF.
            int newPortSpeedIndex = Array.IndexOf(this.avaliblePortSpeedArray, info.NewPortSpeed);

            if (!CanWrite(info.DeviceName, info.PortSpeed, info.DeviceNumber, info.NewPortSpeed, info.NewDeviceNumber))
            {
                Log.Info("[DevInfoWriter] [Адрес занят другим устройством]");

                throw new Exception("Адрес занят другим устройством.");
            }

            if (this.protocol.ComPort.BaudRate != info.PortSpeed)
                this.protocol.ComPort.BaudRate = info.PortSpeed;

            // Longer reply wait for the writes than for the probes.
            this.protocol.RTimeout = 1000;

            if ((info.DeviceType == Series92.DeviceType.PMeterX59) || (info.DeviceType == Series92.DeviceType.QMeterX60) ||
                (info.DeviceType == Series92.DeviceType.ACMeterX54) || (info.DeviceType == Series92.DeviceType.ACVoltageMeterX55) ||
                (info.DeviceType == Series92.DeviceType.DeviceX54X55) || (info.DeviceType == Series92.DeviceType.DCMeterX56) ||
                (info.DeviceType == Series92.DeviceType.DCVoltageMeterX57) || (info.DeviceType == Series92.DeviceType.DeviceX56X57))
            {
                Log.Debug("[DevInfoWriter] [PMeterX59, QMeterX60, ACMeterX54, ACVoltageMeterX55, DeviceX54X55, DCMeterX56, DCVoltageMeterX57, DeviceX56X57]");
                Log.Info("[DevInfoWriter] [Запись яркости и позиции запятой]");

                // Brightness must have a value, or .Value throws. Brightness and point position go
                // as two eqMode registers at 0 and 0x0101.
                this.send[0] = info.Brightness.Value;
                this.send[1] = info.PointPosition;
                // All register addresses in these branches belong to the device type that is being
                // written. The same address means different settings on different types. For
                // example 0x1616 holds the speed and number on the first group but the display
                // measure time on PQMeterX49.
                this.Send(currentDevNum, 6, 0, this.send, 0, 2, true, false);

                Log.Info("[DevInfoWriter] [Запись верхнего значения входного сигнала]");

                // Four BCD bytes of MaxVisibleValue become eqMode registers 0x0202 to 0x0505.
                Utils.UIntToBCD((ulong)info.MaxVisibleValue, this.send, 0, 4);
                this.Send(currentDevNum, 6, 0x0202, this.send, 0, 4, true, false);

                if (info.DisplayMeasureTime != null)
                {
                    Log.Info("[DevInfoWriter] [Запись времени измерения на индикации]");

                    Utils.DoubleToBCD((double)info.DisplayMeasureTime, this.send, 0, 4, 1);
                    this.Send(currentDevNum, 6, 0x0E0E, this.send, 0, 4, true, false);
                }

                if (info.HaveRelay)
                {
                    Log.Info("[DevInfoWriter] [Запись верхнего порога срабатывания реле (первая пара реле)]");

                    // RelayTresholdValues entries 0 and 1 must exist and hold values.
                    this.SetRelativeTresholdValue(this.send, 0, info.RelayTresholdValues[0].Value);
                    this.Send(currentDevNum, 6, 0x0606, this.send, 0, 4, true, false);

                    Log.Info("[DevInfoWriter] [Запись нижнего порога срабатывания реле (первая пара реле)]");

                    this.SetRelativeTresholdValue(this.send, 0, info.RelayTresholdValues[1].Value);
                    this.Send(currentDevNum, 6, 0x0A0A, this.send, 0, 4, true, false);

                    Log.Info("[DevInfoWriter] [Запись времени перепроверки условия срабатывания реле]");

                    Utils.DoubleToBCD((double)info.RelayDelay, this.send, 0, 4, 1);
                    this.Send(currentDevNum, 6, 0x1212, this.send, 0, 4, true, false);
                }

                Log.Info("[DevInfoWriter] [Запись скорости порта и номера устройства + все сохраняем]");

                // Last eqMode write, with save, so Send does not wait for the final register's
                // echo. Example: speed code 4 and number 7 go as 0xFF04 at 0x1616 and 0x0707 at
                // 0x1717.
                this.send[0] = (Byte)newPortSpeedIndex;
                this.send[1] = info.NewDeviceNumber;
                this.Send(currentDevNum, 6, 0x1616, this.send, 0, 2, true, true);

                // Pause, then follow the device to its new speed and number. Every write below is
                // addressed there.
                Thread.Sleep(200);
                this.protocol.ComPort.BaudRate = info.NewPortSpeed;
                currentDevNum = info.NewDeviceNumber;

                if (info.HaveExtData)
                {
                    Log.Info("[DevInfoWriter] [Запись верхнего значения входного сигнала]");

                    // Extended settings are plain registers holding one 16-bit value each, high
                    // byte first, with no 0xFF marker or address doubling.
                    this.send[0] = (Byte)(info.MaxVisibleValue >> 8);
                    this.send[1] = (Byte)(info.MaxVisibleValue & 0xFF);
                    this.Send(currentDevNum, 6, 81, this.send, 0, 1, false, false);

                    if (info.MinVisibleValue.HasValue)
                    {
                        Log.Info("[DevInfoWriter] [Запись нижнего значения входного сигнала]");

                        this.send[0] = (Byte)(info.MinVisibleValue.Value >> 8);
                        this.send[1] = (Byte)(info.MinVisibleValue.Value & 0xFF);
                        this.Send(currentDevNum, 6, 96, this.send, 0, 1, false, false);
                    }
                }

                // Only values the caller set are written. A null field leaves that register
                // untouched.
                if (info.IndicatorType.HasValue)
                {
                    Log.Info("[DevInfoWriter] [Запись типа индикации]");

                    ushort indicatorType = info.IndicatorType.Value;
                    this.send[0] = (Byte)(indicatorType >> 8);
                    this.send[1] = (Byte)(indicatorType & 0xFF);
                    this.Send(currentDevNum, 6, 94, this.send, 0, 1, false, false);
                }

                if (info.DisplaySensitivityValue.HasValue)
                {
                    Log.Info("[DevInfoWriter] [Запись порога чувствительности индикации]");

                    // Scaled by 100 and rounded: 1.25 becomes 125, sent as 0x007D to register 93.
                    ushort sensitivity = (ushort)Math.Round(info.DisplaySensitivityValue.Value * 100d);
                    this.send[0] = (Byte)(sensitivity >> 8);
                    this.send[1] = (Byte)(sensitivity & 0xFF);
                    this.Send(currentDevNum, 6, 93, this.send, 0, 1, false, false);
                }

                // This is logged even when AnalogOutputType is null and nothing is written.
                Log.Info("[DevInfoWriter] [Запись типа аналогового выхода]");

                if (info.AnalogOutputType.HasValue)
                {
                    ushort analogOutputType = info.AnalogOutputType.Value;
                    this.send[0] = (Byte)(analogOutputType >> 8);
                    this.send[1] = (Byte)(analogOutputType & 0xFF);
                    this.Send(currentDevNum, 6, 95, this.send, 0, 1, false, false);
                }
            }
            else if (info.DeviceType == Series92.DeviceType.PQMeterX49)
            {
                Log.Debug("[DevInfoWriter] [PQMeterX49]");

                if (info.DisplayMeasureTime != null)
                {
                    Log.Info("[DevInfoWriter] [Запись времени измерения на индикации]");

                    Utils.DoubleToBCD((double)info.DisplayMeasureTime, this.send, 0, 4, 1);
                    this.Send(currentDevNum, 6, 0x1616, this.send, 0, 4, true, false);
                }

                Log.Info("[DevInfoWriter] [Запись яркости и позиции запятой]");

                this.send[0] = info.Brightness.Value;
                this.send[1] = info.PointPosition;
                this.Send(currentDevNum, 6, 0, this.send, 0, 2, true, false);

                Log.Info("[DevInfoWriter] [Запись номинального значения]");

                Utils.UIntToBCD((ulong)info.MaxVisibleValue, this.send, 0, 4);
                this.Send(currentDevNum, 6, 0x0202, this.send, 0, 4, true, false);

                if (info.HaveRelay)
                {
                    Log.Info("[DevInfoWriter] [Запись верхнего порога срабатывания реле (первая пара реле)]");

                    // Needs four threshold entries with values, indices 0 to 3.
                    this.SetRelativeTresholdValue(this.send, 0, info.RelayTresholdValues[0].Value);
                    this.Send(currentDevNum, 6, 0x0606, this.send, 0, 4, true, false);

                    Log.Info("[DevInfoWriter] [Запись нижнего порога срабатывания реле (первая пара реле)]");

                    this.SetRelativeTresholdValue(this.send, 0, info.RelayTresholdValues[1].Value);
                    this.Send(currentDevNum, 6, 0x0A0A, this.send, 0, 4, true, false);

                    Log.Info("[DevInfoWriter] [Запись верхнего порога срабатывания реле (вторая пара реле)]");

                    this.SetRelativeTresholdValue(this.send, 0, info.RelayTresholdValues[2].Value);
                    this.Send(currentDevNum, 6, 0x0E0E, this.send, 0, 4, true, false);

                    Log.Info("[DevInfoWriter] [Запись нижнего порога срабатывания реле (вторая пара реле)]");

                    this.SetRelativeTresholdValue(this.send, 0, info.RelayTresholdValues[3].Value);
                    this.Send(currentDevNum, 6, 0x1212, this.send, 0, 4, true, false);

                    Log.Info("[DevInfoWriter] [Запись времени перепроверки условия срабатывания реле]");

                    Utils.DoubleToBCD((double)info.RelayDelay, this.send, 0, 4, 1);
                    this.Send(currentDevNum, 6, 0x1A1A, this.send, 0, 4, true, false);
                }

                this.send[0] = (Byte)newPortSpeedIndex;
                this.send[1] = info.NewDeviceNumber;
                this.Send(currentDevNum, 6, 0x1E1E, this.send, 0, 2, true, true);

                Thread.Sleep(200);
            }
            else if (info.DeviceType == Series92.DeviceType.ACFrequencyMeterX58)
            {
                Log.Debug("[DevInfoWriter] [ACFrequencyMeterX58]");

                if (info.DisplayMeasureTime != null)
                {
                    Log.Info("[DevInfoWriter] [Запись времени измерения на индикации]");

                    Utils.DoubleToBCD((double)info.DisplayMeasureTime, this.send, 0, 4, 1);
                    this.Send(currentDevNum, 6, 0x0A0A, this.send, 0, 4, true, false);
                }

                this.send[0] = info.Brightness.Value;
                this.send[1] = info.PointPosition;
                this.Send(currentDevNum, 6, 0, this.send, 0, 2, true, false);

                if (info.HaveRelay)
                {

                    Log.Info("[DevInfoWriter] [Запись верхнего порога срабатывания реле (первая пара реле)]");

                    Utils.DoubleToBCD(info.RelayTresholdValues[0].Value, this.send, 0, 4, 1);
                    this.Send(currentDevNum, 6, 0x0202, this.send, 0, 4, true, false);

                    Log.Info("[DevInfoWriter] [Запись нижнего порога срабатывания реле (первая пара реле)]");

                    Utils.DoubleToBCD(info.RelayTresholdValues[1].Value, this.send, 0, 4, 1);
                    this.Send(currentDevNum, 6, 0x0606, this.send, 0, 4, true, false);

                    Log.Info("[DevInfoWriter] [Запись времени перепроверки условия срабатывания реле]");

                    Utils.DoubleToBCD((double)info.RelayDelay, this.send, 0, 4, 1);
                    this.Send(currentDevNum, 6, 0x0E0E, this.send, 0, 4, true, false);
                }

                Log.Info("[DevInfoWriter] [Запись скорости порта и номера устройства + все сохраняем]");

                this.send[0] = (Byte)newPortSpeedIndex;
                this.send[1] = info.NewDeviceNumber;
                this.Send(currentDevNum, 6, 0x1212, this.send, 0, 2, true, true);

                Thread.Sleep(200);
            }

            // From here on, info names the new speed and number for the next CanWrite or Write.
            info.PortSpeed = info.NewPortSpeed;
            info.DeviceNumber = info.NewDeviceNumber;
        }

        /// <summary>
        /// Writes length registers starting at address with Modbus function 6, one register per
        /// request. In eqMode each data byte becomes a register whose high byte is 0xFF, or 0xFE
        /// when the data byte is itself 0xFF, and the address steps by 0x0101 instead of 1.
        /// Example: bytes {5, 0xFF} at address 0 give registers 0x0000=0xFF05 and 0x0101=0xFEFF.
        /// Throws on the first echoed value that differs from what was sent, so Write stops there.
        /// </summary>
        public bool Send(Byte devNum, Byte func, ushort address, byte[] data, byte offset, byte length, bool eqMode = false, bool save = false)
        {
            ushort sendData;
            ushort receiveData;
            ushort sendAddr = address;
            bool lastCheck = false;

            // Outside eqMode, and for any other function, length*2 data bytes are copied as they
            // are, two per register, high byte first. Example: {0x01, 0x2C} with length 1 sends
            // 300.
            if (func == 6)
            {
                if (eqMode)
                {
                    for (int i = 0; i < length; i++)
                    {
                        if (data[i + offset] == 0xFF)
                            this.tSend[i * 2] = 0xFE;
                        else
                            this.tSend[i * 2] = 0xFF;

                        this.tSend[i * 2 + 1] = data[i + offset];
                    }

                    // save replaces the last register's high byte with its low byte, so {4, 7}
                    // ends as 0xFF04, 0x0707 instead of 0xFF04, 0xFF07.
                    if (save)
                        this.tSend[length * 2 - 2] = this.tSend[length * 2 - 1];
                }
                else
                    Array.Copy(data, offset, this.tSend, 0, length * 2);
            }
            else
                Array.Copy(data, offset, this.tSend, 0, length * 2);

            for (int i = 0; i < length; i++)
            {
                sendData = (ushort)((this.tSend[i * 2] << 0x08) + this.tSend[i * 2 + 1]);
                this.protocol.Send(devNum, func, sendAddr, sendData);
                lastCheck = (i == (length - 1));

                // With save, the last register's echo is not read. Every other register must echo
                // exactly the value sent.
                if (!save || !lastCheck)
                {
                    this.protocol.GetReceivedData(this.receive, true);
                    // In a Modbus function 6 reply, bytes 4 and 5 echo the written value.
                    receiveData = (ushort)((this.receive[4] << 0x08) + this.receive[5]);

                    if (sendData != receiveData)
                        throw new Exception("Прибор не подтвердил запись настроек.");
                }

                // eqMode steps both address bytes: four data bytes at 0x0202 go to 0x0202, 0x0303,
                // 0x0404 and 0x0505.
                if (eqMode)
                    sendAddr += 0x0101;
                else
                    sendAddr++;
            }

            // Failures come back as exceptions, so the result is always true.
            return true;
        }

        #endregion
    }
}
