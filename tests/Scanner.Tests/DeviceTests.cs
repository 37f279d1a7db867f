/*
 * Drives ModBusProtocol, DevInfoReader, DevInfoWriter, DeviceSearcher and DeviceSurvey over serial
 * lines to the device script that DeviceLine starts. Each test uses its own port name, so links
 * from different tests never meet. OpenProtocol and Read are shared helpers: a test opens one
 * port, then reads devices through it one after another, setting the baud rate for each.
 * Background operations report through events, so tests wait on a ManualResetEvent or poll against
 * a deadline. MessageList replaces the dispatcher where the message an operation shows must be
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Scanner.Device;
using Scanner.Device.Protocols;
using Scanner.Device.Series92;
using Scanner.Device.Tools;
using Xunit;

namespace Scanner.Tests
{
    /// <summary>
    /// Device jobs through the program's own classes, against the device stand-in on a pty.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// The port is opened before BaudRate is set, and Read sets it again per device. RTimeout
        /// of 500 makes an address with no device fail quickly.
        /// </summary>
        private static ModBusProtocol OpenProtocol(string portName, int speed)
        {
            ModBusProtocol protocol = new ModBusProtocol();
            protocol.ComPort.PortName = portName;
            protocol.ComPort.Open();
            protocol.ComPort.BaudRate = speed;
            protocol.RTimeout = 500;
            return protocol;
        }

        /// <summary>
        /// The name is detected first, because DevInfo is built from it. Number and speed are set
        /// before DevInfoReader fills in the remaining fields.
        /// </summary>
        private static DevInfo Read(ModBusProtocol protocol, byte number, int speed)
        {
            protocol.ComPort.BaudRate = speed;
            DevInfo info = new DevInfo(Series92Helper.GetDeviceName(protocol, number)) { DeviceNumber = number, PortSpeed = speed };
            new DevInfoReader(protocol).Read(info);
            return info;
        }

        [Fact]
        public void SearchFindsTheDevicesWhereTheyAre()
        {
            // Devices sit at address 3 at 9600 and address 6 at 19200. The search covers addresses
            // 2 to 6 at both speeds, so eight of the ten address and speed pairs must find
            // nothing.
            using (new DeviceLine("COM71", "3:9600:ЦА9254", "6:19200:ЦЛ9249"))
            {
                DeviceSearcher searcher = new DeviceSearcher(new DeviceOperationDispatcher());
                List<DevInfo> found = new List<DevInfo>();
                ManualResetEvent completed = new ManualResetEvent(false);
                System.ComponentModel.AsyncCompletedEventArgs result = null;
                // No progress handler; a stop before the start; a protocol given before it.
                searcher.DeviceFound += info => { lock (found) found.Add(info); };
                // SearchCompleted may be raised off the test thread, so the result is handed over
                // through the event that the wait below blocks on.
                searcher.SearchCompleted += e => { result = e; completed.Set(); };
                searcher.PortName = "COM71";
                searcher.PortSpeedArray = new[] { 9600, 19200 };
                searcher.DevNumArray = new byte[] { 2, 3, 4, 5, 6 };
                // Stop before Start and a Protocol set beforehand must neither break nor end the
                // search.
                searcher.Stop();
                searcher.Protocol = new ModBusProtocol();

                searcher.Start();

                Assert.True(completed.WaitOne(60000));
                Assert.False(result.Cancelled);
                Assert.Null(result.Error);
                Assert.Equal(new[] { "3 9600 ЦА9254", "6 19200 ЦЛ9249" },
                    found.Select(i => i.DeviceNumber + " " + i.PortSpeed + " " + i.DeviceName).OrderBy(s => s));
                // Every found device has been read in full, not only named.
                Assert.All(found, i => Assert.True(i.IsRead));
            }
        }

        [Fact]
        public void SurveyUpdatesValuesAndMarksUnsupportedRows()
        {
            // One supported device on the line and a second DevInfo with an unknown name at
            // address 9, where nothing answers.
            using (new DeviceLine("COM72", "3:9600:Е856ЭС-Ц"))
            {
                DevInfo device = new DevInfo("Е856ЭС-Ц") { DeviceNumber = 3, PortSpeed = 9600 };
                DevInfo unsupported = new DevInfo("Неизвестное устройство") { DeviceNumber = 9, PortSpeed = 9600 };
                DeviceSurvey survey = new DeviceSurvey(new DeviceOperationDispatcher());
                List<int?> values = new List<int?>();
                // Records the first measured value of the supported device on each update, under a
                // lock because updates arrive from the survey's thread.
                survey.DevInfoUpdated += info => { if (info == device) lock (values) values.Add(info.MeasuredValues[0]); };
                survey.PortName = "COM72";
                survey.DevInfoInfoArray = new[] { device, unsupported };

                survey.Start();
                Stopwatch watch = Stopwatch.StartNew();
                // Polls until three updates arrive or 10 s pass, then stops the survey.
                while (values.Count < 3 && watch.ElapsedMilliseconds < 10000)
                {
                    Thread.Sleep(50);
                }
                survey.Stop();

                Assert.True(values.Count >= 3);
                // At least two different values show that each poll reads the device anew rather
                // than repeating one reading.
                Assert.True(values.Distinct().Count() > 1);
                Assert.Equal("success", device.UpdateStatus);
                // The unsupported row ends in error while the other keeps being updated.
                Assert.Equal("error", unsupported.UpdateStatus);
            }

            // A port that cannot be opened ends the survey with that error.
            MessageList messages = new MessageList();
            // COM70 has no link in the folder, so opening the port fails.
            DeviceSurvey failing = new DeviceSurvey(messages) { PortName = "COM70", DevInfoInfoArray = new[] { new DevInfo("ЦА9254") } };
            ManualResetEvent completed = new ManualResetEvent(false);
            System.ComponentModel.AsyncCompletedEventArgs result = null;
            failing.SurveyCompleted += e => { result = e; completed.Set(); };
            failing.Start();
            Assert.True(completed.WaitOne(10000));
            Assert.NotNull(result.Error);
            // The error that ends the survey is the same text the dispatcher was asked to show,
            // and it is shown exactly once.
            Assert.Equal(result.Error.Message, messages.Shown.Single());
        }

        /// <summary>
        /// Keeps the messages that an operation shows, where the program shows a message box.
        /// </summary>
        private sealed class MessageList : DispatcherBase
        {
            /// <summary>
            /// Messages in the order shown.
            /// </summary>
            public readonly List<string> Shown = new List<string>();

            /// <summary>
            /// The control overrides do nothing, so operations run on with no window behind them.
            /// </summary>
            public override void Stop() { }

            public override void Terminate() { }

            public override void Resume() { }

            /// <summary>
            /// Takes the message instead of a message box, so the test can assert on it.
            /// </summary>
            public override void ShowMessage(string message, OperationBase operation)
            {
                Shown.Add(message);
            }
        }

        [Fact]
        public void FullReadFillsTheFieldsFromTheDevice()
        {
            using (new DeviceLine("COM73", "4:9600:ЦА9254"))
            {
                // Through the reader that takes an open port.
                System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort("COM73", 9600);
                // The reader built from an open SerialPort makes its own Protocol, which the test
                // reaches to set the timeout and to detect the name.
                port.Open();
                DevInfoReader reader = new DevInfoReader(port);
                reader.Protocol.RTimeout = 500;
                DevInfo info = new DevInfo(Series92Helper.GetDeviceName(reader.Protocol, 4)) { DeviceNumber = 4, PortSpeed = 9600 };
                reader.Read(info);
                port.Close();

                Assert.Equal("ЦА9254", info.DeviceName);
                // The device script reports every capability flag for this model.
                Assert.True(info.HaveRelay && info.HaveAnalogOutput && info.HaveIndicator && info.HaveExtData && info.CanWrite);
                Assert.Equal((byte)15, info.Brightness);
                Assert.Equal(1, info.PointPosition);
                Assert.Equal(1000, info.MaxVisibleValue);
                Assert.Equal((short)0, info.MinVisibleValue);
                Assert.Equal(new double?[] { 80, 20 }, info.RelayTresholdValues);
                Assert.Equal(2.0, info.DisplayMeasureTime);
                Assert.Equal(1.0, info.RelayDelay);
                // Compared to three decimal places, as the sensitivity is a derived floating
                // value.
                Assert.Equal(0.5, info.DisplaySensitivityValue.Value, 3);
                Assert.Equal((ushort)1, info.IndicatorType);
                Assert.Equal((ushort)1, info.AnalogOutputType);
                Assert.Equal(23000004u, info.SerialNumber);
                Assert.Equal("12", info.FirmwareVersion);
                // The displayed float: 500 to 4500 counts of 5000 over the range 0 to 1000.
                Assert.InRange(info.VisibleValues[0].Value, 100, 900);
                // At 500 of 5000 counts the shown value is 1000 × 500 / 5000 = 100, and at 4500 it
                // is 900, which gives the range checked above.
                Assert.Equal("success", info.UpdateStatus);
            }
        }

        [Fact]
        public void FullReadTakesTheSettingsBlockOfModels49And58ByTheirOwnOffsets()
        {
            // Two models on one line, each read through the same open port.
            using (new DeviceLine("COM74", "5:9600:ЦЛ9249", "6:9600:ЦД9258"))
            {
                ModBusProtocol protocol = OpenProtocol("COM74", 9600);
                DevInfo pq = Read(protocol, 5, 9600);
                DevInfo frequency = Read(protocol, 6, 9600);
                protocol.ComPort.Close();

                Assert.Equal(DeviceType.PQMeterX49, pq.DeviceType);
                // The PQ meter has four thresholds, two per relay pair, and all four relay states
                // read back with a value.
                Assert.Equal(new double?[] { 80, 20, 80, 20 }, pq.RelayTresholdValues);
                Assert.Equal(2.0, pq.DisplayMeasureTime);
                Assert.Equal(1.0, pq.RelayDelay);
                Assert.Equal(4, pq.RelayState.Count(s => s.HasValue));
                Assert.Equal(DeviceType.ACFrequencyMeterX58, frequency.DeviceType);
                // The frequency meter's thresholds and times come from its own settings offsets,
                // and it reports no extra data.
                Assert.Equal(new double?[] { 51, 49 }, frequency.RelayTresholdValues);
                Assert.Equal(2.0, frequency.DisplayMeasureTime);
                Assert.False(frequency.HaveExtData);
            }
        }

        [Fact]
        public void WriteThenReadGivesTheWrittenValuesAndMovesTheDevice()
        {
            using (new DeviceLine("COM75", "4:9600:ЦА9254", "8:9600:ЦВ9255"))
            {
                // The older models, as the name detection gives them, are offered speeds up to 19200.
                Assert.Equal(19200u, Series92Helper.GetAvaliblePortSpeedArray("ЦЛ9049").Max());
                // The writer owns its protocol. Reading through that same protocol keeps a single
                // open port for both writing and reading.
                DevInfoWriter writer = new DevInfoWriter();
                writer.Protocol.ComPort.PortName = "COM75";
                writer.Protocol.ComPort.Open();
                writer.Protocol.RTimeout = 500;
                DevInfo info = Read(writer.Protocol, 4, 9600);
                info.Brightness = 20;
                info.MaxVisibleValue = 2000;
                info.RelayTresholdValues[0] = -35;
                info.DisplayMeasureTime = 3;
                info.RelayDelay = 2.5;
                info.IndicatorType = 2;
                info.NewDeviceNumber = 5;
                // A new address and speed make the write also move the device, from 4 at 9600 to 5
                // at 19200.
                info.NewPortSpeed = 19200;

                writer.Write(info);
                DevInfo moved = Read(writer.Protocol, 5, 19200);

                // After the write, info itself carries the new address and speed.
                Assert.Equal(5, info.DeviceNumber);
                Assert.Equal(19200, info.PortSpeed);
                // Every writable field read back from the moved device equals what was written.
                Assert.True(info.Equals(moved, "writable"));
                Assert.Equal((byte)20, moved.Brightness);
                Assert.Equal(-35, moved.RelayTresholdValues[0]);
                Assert.Equal(2.5, moved.RelayDelay);
                Assert.Equal((ushort)2, moved.IndicatorType);
                // Address 4 at 9600 no longer answers.
                Assert.Throws<TimeoutException>(() => Read(writer.Protocol, 4, 9600));

                moved.NewDeviceNumber = 8;
                moved.NewPortSpeed = 9600;
                // Moving to address 8, where the other device sits, is refused with this message.
                Exception refused = Assert.Throws<Exception>(() => writer.Write(moved));
                Assert.Equal("Адрес занят другим устройством.", refused.Message);
                writer.Protocol.ComPort.Close();
            }
        }

        [Fact]
        public void BroadcastBrightnessReachesEveryDevice()
        {
            using (new DeviceLine("COM76", "4:9600:ЦА9254", "9:9600:Е856ЭС-Ц"))
            {
                ModBusProtocol protocol = OpenProtocol("COM76", 9600);

                // After the broadcast, each device is read back on its own address; the pause
                // gives the devices time to apply the setting before the reads.
                Series92Helper.SetBroadcastBrightness(protocol, 7);
                Thread.Sleep(100);

                Assert.Equal((byte)7, Read(protocol, 4, 9600).Brightness);
                Assert.Equal((byte)7, Read(protocol, 9, 9600).Brightness);
                protocol.ComPort.Close();
            }
        }

        [Fact]
        public void ExceptionOrCorruptedAnswerEndsInTimeoutException()
        {
            using (new DeviceLine("COM77", "4:9600:ЦА9254"))
            {
                ModBusProtocol protocol = OpenProtocol("COM77", 9600);
                // 8 coils come in one data byte; the device has 2, so it answers with an exception.
                Assert.Equal(6, protocol.Send(4, 1, 0x0000, 8));
                // The device's exception reply does not come back as data; GetReceivedData ends in
                // TimeoutException.
                Assert.Throws<TimeoutException>(() => protocol.GetReceivedData(new byte[64]));
                // No register 0x0100 in the device: it answers with a Modbus exception.
                protocol.Send(4, 3, 0x0100, 1);
                Assert.Throws<TimeoutException>(() => protocol.GetReceivedData(new byte[64]));
                protocol.ComPort.Close();
            }

            // A line that answers the first request with the request itself, its last CRC byte
            // broken, and the second with a value other than the one written.
            string script = "import os,pty,tty,sys;m,s=pty.openpty();tty.setraw(s);os.path.lexists('COM78') and os.remove('COM78');"
                + "os.symlink(os.ttyname(s),'COM78');print('ready',flush=True);r=os.read(m,8);os.write(m,r[:7]+bytes([r[7]^1]));"
                + "os.read(m,8);os.write(m,bytes.fromhex('04060101ff061851'));sys.stdin.read()";
            // The script runs inline with python -c. Standard input is redirected and left open,
            // so its final sys.stdin.read blocks and keeps the pseudo-terminal alive until Kill.
            using (Process line = Process.Start(new ProcessStartInfo("python3", "-c \"" + script + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true }))
            {
                // Waits for the script's ready line, printed after the link exists.
                line.StandardOutput.ReadLine();
                ModBusProtocol protocol = OpenProtocol("COM78", 9600);
                // This write is answered with its own request whose last CRC byte is flipped, so
                // the reply's check fails.
                protocol.Send(4, 6, 0x0101, 0xFF05);
                Assert.Throws<TimeoutException>(() => protocol.GetReceivedData(new byte[64]));
                // The writer's Send with its last argument true gets back a value other than the
                // one written, and reports that the device did not confirm the write.
                Exception notStored = Assert.Throws<Exception>(() => new DevInfoWriter(protocol).Send(4, 6, 0x0101, new byte[] { 5 }, 0, 1, true));
                Assert.Equal("Прибор не подтвердил запись настроек.", notStored.Message);
                protocol.ComPort.Close();
                line.Kill();
                // The inline script does not remove its link, so the test deletes it.
                System.IO.File.Delete("COM78");
            }
        }
    }
}
