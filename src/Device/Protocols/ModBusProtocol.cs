/*
 * Builds Modbus RTU request frames, writes them to a serial port and collects a reply whose length
 * is predicted from the function code, checking the reply's CRC-16. Send fills the tx buffer, sets
 * answerLength, pauses for the baud rate's silence interval and writes the 8-byte frame.
 * GetReceivedData must follow Send, because it waits for answerLength bytes and reads them into
 * rx, resending tx when retries are requested. The comPort_DataReceived handler and WaitForAnswer
 * share readPauseEvent to signal that the whole reply is buffered. The buffers, counters and
 * events are instance fields shared by every exchange on this object.
 */
using System.IO.Ports;
using System;
using System.Threading;
using Scanner.Device;
using System.Collections.Generic;

namespace Scanner.Device.Protocols
{
    public class ModBusProtocol
    {
        public ModBusProtocol()
        {
            this.comPort = new SerialPort();
            this.comPort.DataReceived +=
                new SerialDataReceivedEventHandler(this.comPort_DataReceived);
            
            // Таймаут молчания
            // В RTU режиме имеется требование, что передатчик должен передавать посылку непрерывно.
            // Если тайм-аут между передачей двух знаков превышает полтора интервала времени передачи 
            // то приемник считает что кадр передачи завершён и для дальнейшей передачи, 
            // а любой последующий символы будут расцениваться как начало нового кадра. 
            // Если интервал между передачей двух кадров меньше интервала кадровой синхронизации 
            // (3,5 интервала передачи) то приемник считает,что это продолжение старого кадра, 
            // что является ошибкой.
            this.silenceTimeouts = new Dictionary<int, int>();
            // Keys are baud rates and values are milliseconds. Send looks up the port's current
            // BaudRate, so any rate missing here makes Send throw KeyNotFoundException.
            this.silenceTimeouts[1200] = 30;
            this.silenceTimeouts[2400] = 15;
            this.silenceTimeouts[4800] = 8;
            this.silenceTimeouts[9600] = 4;
            this.silenceTimeouts[19200] = 4;
            this.silenceTimeouts[28800] = 4;
            this.silenceTimeouts[38400] = 4;
            this.silenceTimeouts[57600] = 4;
            this.silenceTimeouts[115200] = 4;
        }

        /// <summary>
        /// The parameterless constructor runs first, creating its own port and the timeout table.
        /// The given port then replaces that port and gets the same DataReceived handler.
        /// </summary>
        public ModBusProtocol(SerialPort port) : this()
        {
            this.comPort = port;
            this.comPort.DataReceived += new SerialDataReceivedEventHandler(this.comPort_DataReceived);
        }

        public SerialPort ComPort
        {
            get
            {
                return this.comPort;
            }
        }

        public int RTimeout
        {
            get
            {
                return this.rTimeout;
            }

            // Setting this also sets the port's ReadTimeout, and WaitForAnswer uses ReadTimeout as
            // its time limit.
            set
            {
                this.rTimeout = value;
                this.comPort.ReadTimeout = this.rTimeout;
            }
        }

        /// <summary>
        /// Always sends 8 bytes: device number, function code, then address and length, each high
        /// byte first, then the CRC. Returns the reply length that GetReceivedData will wait for.
        /// </summary>
        public int Send(byte deviceNumber, byte func, UInt16 address, UInt16 length)
        {
            this.tx[0] = deviceNumber;
            this.tx[1] = func;
            this.tx[2] = (byte)(address >> 8);
            this.tx[3] = (byte)(address & 0xFF);
            this.tx[4] = (byte)(length >> 8);
            this.tx[5] = (byte)(length & 0xFF);
            // For device number 0 the expected reply length is not recomputed, so answerLength
            // keeps the value from the previous call.
            if (deviceNumber == 0)
            {
                deviceNumber = 0;
            }
            else
            {
                switch (func)
                {
                    case (byte)FunctionCode.ReadCoilStatus:
                    case (byte)FunctionCode.ReadInputStatus:
                        // Reply is address, function, byte count, bits packed eight per byte, and
                        // two CRC bytes. For length 10 this is 5 + (17 / 8) = 5 + 2 = 7 bytes.
                        this.answerLength = 5 + ((length + 7) / 8);
                        break;
                    case (byte)FunctionCode.ReadHoldingRegisters:
                    case (byte)FunctionCode.ReadInputRegisters:
                        // Two bytes per register plus the same five framing bytes, so length 3
                        // gives 11.
                        this.answerLength = (length * 2) + 5;
                        break;
                    case (byte)FunctionCode.ForceSingleCoil:
                    case (byte)FunctionCode.PresetSingleRegister:
                        this.answerLength = 8;
                        break;
                    case (byte)FunctionCode.GetSetSerialNumber:
                        this.answerLength = 12;
                        break;
                    case (byte)FunctionCode.LoadConfigurationFromTheFlashMemOfTheModuleToRAM:
                        this.answerLength = 4;
                        break;
                    case (byte)FunctionCode.ReadStatusInformation:
                        this.answerLength = 5;
                        break;
                    default:
                        // Unsupported function codes throw here, before anything is written to the
                        // port.
                        throw new ArgumentException("Функция протокола MODBUS " + func.ToString() + " не поддерживается.");
                }
            }

            // The CRC covers the six header bytes and fills bytes 6 and 7. Because ModRTU_CRC
            // returns the value byte-swapped and AddCRC writes its high byte first, the CRC's low
            // byte goes out first.
            UInt16 crc = ModRTU_CRC(this.tx, 6);
            this.AddCRC(this.tx, 6, crc);
            this.txCount = 8;
            
            Logger.Log.InfoFormat(
                "[ModBusProtocol] [SEND] [BAUDRATE = {0}, TIMEOUT = {1}] {2}",
                this.comPort.BaudRate, 
                this.RTimeout,
                Utils.ByteArrayToString(this.tx, this.txCount));

            // rwPauseEvent is only ever reset by this class, so WaitOne blocks for the full
            // interval for this baud rate and acts as the silence pause. A baud rate with no table
            // entry throws here.
            this.rwPauseEvent.WaitOne(this.silenceTimeouts[this.comPort.BaudRate], true);
            
            // Raises DataReceived for every byte, so the handler can compare the buffered count
            // with the expected length. Mono's SerialPort has no ReceivedBytesThreshold (it throws
            // NotImplementedException) and never raises DataReceived, so there it is left alone
            // and WaitForAnswer watches BytesToRead instead.
            if (!IsMono)
            {
                this.comPort.ReceivedBytesThreshold = 1;
            }
            // Drops stale input so the byte count that DataReceived and WaitForAnswer compare
            // starts from this reply.
            this.comPort.DiscardInBuffer();
            this.comPort.DiscardOutBuffer();
            this.comPort.Write(this.tx, 0, this.txCount);
            // Clears the signal left by an earlier reply, so WaitForAnswer waits for this one.
            this.readPauseEvent.Reset();
            this.rwPauseEvent.Reset();

            return this.answerLength;
        }
        
        /// <summary>
        /// Runs on the port's event thread. It sets readPauseEvent once the buffered count reaches
        /// answerLength and resets it while the reply is still short. It does nothing while
        /// answerLength is still 0, before the first Send.
        /// </summary>
        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (this.answerLength > 0)
            {
                this.recEventCount++;
                
                if (this.comPort.BytesToRead >= this.answerLength)
                {
                    this.readPauseEvent.Set();
                }
                else
                {
                    this.readPauseEvent.Reset();
                }
            }
        }

        /// <summary>
        /// Returns answerLength after copying a CRC-valid reply into data, so data must hold at
        /// least that many bytes. With repeat set, it makes up to three attempts and resends tx
        /// between them. Any failure ends in TimeoutException.
        /// </summary>
        public int GetReceivedData(byte[] data, bool repeat = false)
        {
            this.recEventCount = 0;
            this.rxCount = 0;
            int totalReadAttempts = repeat ? 3 : 1;
            int result = 0; // 0 - OK, 1 - bad crc, 2 - exception, 3 - nothing recv, 4 - error

            for (int readAttempt = 0; readAttempt < totalReadAttempts; readAttempt++)
            {
                if (this.WaitForAnswer())
                {
                    this.comPort.Read(this.rx, 0, this.answerLength);
                    // CheckCRC checks only the first answerLength bytes, so extra bytes still
                    // buffered in the port are ignored.
                    if (this.CheckCRC(this.rx, this.answerLength))
                    {
                        this.rxCount = this.answerLength;
                        System.Array.Copy(this.rx, 0, data, 0, this.rxCount);
                        result = 0;
                        break;
                    }
                    else
                    {
                        // A bad CRC does not stop the loop; the next attempt resends the request
                        // if attempts remain.
                        result = 1;
                    }
                }
                else
                {
                    // What came before the timeout is read, so the checks and the log see it.
                    this.rxCount = this.comPort.BytesToRead > 0 ? this.comPort.Read(rx, 0, this.comPort.BytesToRead) : 0;
                    // ответ из 5 байт с верной crc - это exception кадр
                    if (this.rxCount == 5 && CheckCRC(rx, 5))
                    {
                        // A 5-byte reply with a valid CRC is taken as a Modbus exception frame. It
                        // stops any further attempts but still ends in TimeoutException below.
                        result = 2;  // exception code
                        Logger.Log.InfoFormat(
                        "[ModBusProtocol] [RECEIVE] {0} (ошибка Modbus, exception)",
                        Utils.ByteArrayToString(rx, this.rxCount));
                        // прекратим попытку чтения, поскольку получен exception кадр
                        break;
                    }
                    else
                    {
                        if (this.rxCount == 0)
                        {
                            // With nothing received, the result is 3.
                            result = 3;
                            Logger.Log.Info("[ModBusProtocol] [RECEIVE] (ничего не получили, возможно не уложились в таймаут)");
                        }
                        else
                        {
                            // Some bytes arrived but not answerLength of them, and they are not a
                            // valid exception frame.
                            result = 4;
                            Logger.Log.InfoFormat(
                                "[ModBusProtocol] [RECEIVE] {0} (неверная длина посылки, возможно не уложились в таймаут)",
                                Utils.ByteArrayToString(rx, this.rxCount));
                        }
                    }
                }

                // Resends only between attempts, never after the last one. Input is discarded
                // first so that leftovers of the failed reply are not counted toward the next
                // reply.
                if ((repeat) && (readAttempt < totalReadAttempts - 1))
                {
                    Logger.Log.InfoFormat(
                        "[ModBusProtocol] [RESEND] [BAUDRATE = {0}, TIMEOUT = {1}] {2}",
                        this.comPort.BaudRate,
                        this.RTimeout,
                        Utils.ByteArrayToString(this.tx, this.txCount));
                    this.comPort.DiscardInBuffer();
                    this.comPort.DiscardOutBuffer();
                    this.readPauseEvent.Reset();
                    this.comPort.Write(this.tx, 0, this.txCount);
                }

                this.rwPauseEvent.Reset();
            }

            if (result == 0)
            {
                Logger.Log.InfoFormat(
                    "[ModBusProtocol] [RECEIVE] {0}",
                    Utils.ByteArrayToString(this.rx, this.rxCount));
                return this.rxCount;
            }
            else
            {
                // Every nonzero result ends in this same exception, including a bad CRC and an
                // exception frame.
                throw new TimeoutException(
                    string.Format("Устройство подключенное к {0} не отвечает.", this.comPort.PortName));
            }
        }

        /// <summary>
        /// Uses 10 bits per character plus a gap between characters. Below 19200 the gap is 1.5
        /// character times; at 19200 and above it is a fixed 0.75 ms. For 8 bytes at 9600: (80 + 7
        /// × 15) × 1000 / 9600 ≈ 19.3, rounded up to 20 ms. For 8 bytes at 19200: 80000 / 19200 + 7
        /// × 0.75 ≈ 9.42, rounded up to 10 ms.
        /// </summary>
        public int CalcRWTimeout(int dataLenght, int speed)
        {
            double timeout = 0;

            if (speed < 19200)
            {
                timeout = (10 * dataLenght + ((dataLenght - 1) * 1.5 * 10)) * 1000 / speed;
            }
            else
            {
                timeout = ((10 * dataLenght) * 1000.0 / speed) + ((dataLenght - 1) * 0.75);
            }

            return (int)Math.Ceiling(timeout);
        }

        /// <summary>
        /// The silence is 3.5 characters of 10 bits, which is 35 bits. At 9600 that is 3.65 ms,
        /// rounded up to 4, and at 1200 it is 30, matching the table below 19200. At 19200 and
        /// above this returns 2, while the table holds 4.
        /// </summary>
        public int CalcSilenceTimeout(int speed)
        {
            if (speed >= 19200)
            {
                return 2;
            }
            else
            {
                return (int)Math.Ceiling((35 * 1.0 / speed) * 1000);
            }
        }

        #region Private methods

        /// <summary>
        /// Mono defines a Mono.Runtime type, so this check runs once per process and detects it.
        /// </summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Waits until DataReceived signals the whole answer or, where that event is never raised
        /// (Mono), until BytesToRead reaches the expected length. Fails after ReadTimeout, and has
        /// no limit while ReadTimeout is infinite (-1), like WaitOne.
        /// </summary>
        private bool WaitForAnswer()
        {
            // Polls every millisecond so the byte count and elapsed time are checked even when no
            // DataReceived event ever arrives.
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            while (!this.readPauseEvent.WaitOne(1, true))
            {
                if (this.comPort.BytesToRead >= this.answerLength)
                {
                    return true;
                }

                if (this.comPort.ReadTimeout >= 0 && watch.ElapsedMilliseconds >= this.comPort.ReadTimeout)
                {
                    return false;
                }
            }

            return true;
        }

        private bool CheckReceiveData(byte[] data, int length)
        {
            // Replies of five bytes or fewer are rejected before the CRC is checked.
            if (length <= ModBusProtocol.expLenght)
            {
                return false;
            }

            if (CheckCRC(data, length))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Modbus CRC-16: starts at 0xFFFF and shifts each byte right bit by bit, XORing in 0xA001
        /// whenever the bit shifted out was 1.
        /// </summary>
        private ushort ModRTU_CRC(byte[] buf, int len)
        {
            ushort crc = 0xFFFF;

            for (int pos = 0; pos < len; pos++)
            {
                crc ^= buf[pos];

                for (int i = 8; i != 0; i--)
                {
                    if ((crc & 0x0001) != 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }

            // Swaps the two bytes, for example 0x1234 becomes 0x3412. The extra high bits of the
            // int intermediate are dropped by the ushort cast.
            crc = (ushort)((crc << 8) + (crc >> 8));

            return crc;
        }

        private bool AddCRC(byte[] buf, int len, ushort crc)
        {
            // When buf has no room for two more bytes, nothing is written and the method returns
            // false.
            if (buf.Length >= len + 2)
            {
                buf[len] = (byte)(crc >> 8);
                buf[len + 1] = (byte)crc;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Lengths below five always fail. The last two bytes are combined high byte first, which
        /// matches the swapped value from ModRTU_CRC.
        /// </summary>
        private bool CheckCRC(byte[] buf, int len)
        {
            if (len >= 5)
            {
                ushort calculatedCrc = ModRTU_CRC(buf, len - 2);
                ushort crc = (ushort)((buf[len - 2] << 8) + buf[len - 1]);

                if (calculatedCrc == crc)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Private fields

        private const int expLenght = 5;
        /// <summary>
        /// tx keeps the 8-byte request between Send and any resends; rx receives the reply.
        /// </summary>
        private byte[] tx = new byte[1024];
        private byte[] rx = new byte[1024];
        private byte[] rxArr = new byte[64];
        private SerialPort comPort;
        /// <summary>
        /// Manual reset, so once DataReceived sets it, it stays set until Send or a resend clears
        /// it.
        /// </summary>
        private EventWaitHandle readPauseEvent = new ManualResetEvent(false);
        /// <summary>
        /// Never set by this class, only reset, so waiting on it only ever times out.
        /// </summary>
        private EventWaitHandle rwPauseEvent = new ManualResetEvent(false);
        // протокол Modbus RTU требует выдерживать паузу
        // между отдельными посылками и одну паузу (жесткую) не менее 3,5 передачи
        private Dictionary<int, int> silenceTimeouts;
        private int rxCount;
        private int txCount;
        // ожидаемая длина ответного сообщения
        private int answerLength;
        private int rTimeout;
        // события прерывания порта, для целей диагностики
        private int recEventCount;  
        #endregion
    }
}
