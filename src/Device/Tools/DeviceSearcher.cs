using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;

using Scanner.Device.Protocols;
using Scanner.Device.Series92;

namespace Scanner.Device.Tools
{  
    /// <summary>
    /// Класс описывающий операцию поиска
    /// </summary>
    public class DeviceSearcher : OperationBase
    {
        /// <summary>
        /// Created in the constructor and shared with the reader; Protocol replaces it in both.
        /// </summary>
        private ModBusProtocol protocol;

        /// <summary>
        /// Поток операции
        /// </summary>
        private Thread searchThread;

        /// <summary>
        /// Указывает, был ли освобожден объект
        /// </summary>
        private bool disposed = false;

        private AsyncOperation asyncOperation;
        private SendOrPostCallback progressChanged;
        private SendOrPostCallback searchCompleted;
        private SendOrPostCallback deviceFound;
        private SendOrPostCallback message;

        /// <summary>
        /// Происходит когда изменяется прогресс
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Происходит когда операция завершается
        /// </summary>
        public event SearchCompletedEventHandler SearchCompleted;

        /// <summary>
        /// Происходит когда найдено устройство
        /// </summary>
        public event DeviceFoundEventHandler DeviceFound;

        /// <summary>
        /// Происходит когда произошла ошибка
        /// </summary>
        public event MessageEventHandler Message;

        /// <summary>
        /// Создает экземпляр объекта
        /// </summary>
        /// <param name="dispatcher">Диспетчер операций</param>
        public DeviceSearcher(DispatcherBase dispatcher) : base(dispatcher)
        {
            protocol = new ModBusProtocol();
            reader = new DevInfoReader(protocol);

            this.progressChanged = new SendOrPostCallback(AsyncProgressChanged);
            this.searchCompleted = new SendOrPostCallback(AsyncSearchCompleted);
            this.deviceFound = new SendOrPostCallback(AsyncDeviceFound);
            this.message = new SendOrPostCallback(AsyncMessage);
        }

        /// <summary>
        /// Обработка события уведомления о прогрессе
        /// </summary>
        /// <param name="arg">Аргумент события</param>
        private void AsyncProgressChanged(object arg)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged((ProgressChangedEventArgs)arg);
            }
        }

        /// <summary>
        /// Обработка события уведомления о завершении операции
        /// </summary>
        /// <param name="arg">Аргумент события</param>
        private void AsyncSearchCompleted(object arg)
        {
            if (SearchCompleted != null)
            {
                SearchCompleted((AsyncCompletedEventArgs)arg);
            }
        }

        /// <summary>
        /// Обработка события уведомления об обнаружении устройства
        /// </summary>
        /// <param name="arg">Аргумент события</param>
        private void AsyncDeviceFound(object arg)
        {
            if (DeviceFound != null)
            {
                DeviceFound((DevInfo)arg);
            }
        }

        /// <summary>
        /// Обработка события об ошибке
        /// </summary>
        /// <param name="arg">Аргумент события</param>
        private void AsyncMessage(object arg)
        {
            // Unlike the other handlers, this one does not check for subscribers and throws if
            // none are attached.
            Message((MessageEventArgs)arg);
        }

        /// <summary>
        /// Получить протокол обмена
        /// </summary>
        public ModBusProtocol Protocol
        {
            get
            {
                return protocol;
            }
            set
            {
                protocol = value;
                reader.Protocol = value;
            }
        }

        /// <summary>
        /// Наименование порта
        /// </summary>
        private string portName = "";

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

        /// <summary>
        /// Достпупные скорости порта
        /// </summary>
        private int[] avaliblePortSpeedArray = new int[] { 1200, 2400, 4800, 9600, 19200, 28800, 38400, 57600, 115200 };

        /// <summary>
        /// Время ожидания ответа на запросы при выбранной скорости обмена в мс
        /// </summary>
        private int[] defaultTimeoutArray = new int[] { 235, 170, 100, 100, 100, 100, 100, 100, 100 };

        /// <summary>
        /// Получить и задать скорости порта для поиска
        /// </summary>
        private int[] portSpeedArray = null;

        public int[] PortSpeedArray
        {
            get
            {
                return portSpeedArray;
            }
            set
            {
                portSpeedArray = value;
            }
        }

        /// <summary>
        /// Получить и задать сетевые номера устройств для поиска
        /// </summary>
        private byte[] devNumArray = null;

        public byte[] DevNumArray
        {
            get
            {
                return devNumArray;
            }
            set
            {
                devNumArray = value;
            }
        }

        /// <summary>
        /// Получить имя операции
        /// </summary>
        public override string Name
        {
            get
            {
                return "Поиск";
            }
        }

        /// <summary>
        /// Выполняется ли поиск
        /// </summary>
        private bool isStart = false;

        public bool IsStart
        {
            get
            {
                return isStart;
            }
        }

        /// <summary>
        /// Была ли операция приостановлена
        /// </summary>
        private bool isTerminate = false;

        public bool IsTerminate
        {
            get
            {
                return isTerminate;
            }
        }

        //Бесконечный цикл запросов
        public bool Repeat { get; set; }

        //При объединении нескольких компьютеров в сеть RS-485 время выполнения запросов увеличивается в весьма широких пределах
        //Возможность регулировки времени ожидания ответа от устройства
        private float timeOutMultiplayer = 1.0F;

        public float TimeOutMultiplayer
        {
            get
            {
                return timeOutMultiplayer;
            }
            set
            {
                timeOutMultiplayer = value;
            }
        }

        /// <summary>
        /// Speeds not in the list get 500 ms without the multiplier; listed ones are scaled, e.g.
        /// 2400 baud with multiplier 2.0 gives 340 ms.
        /// </summary>
        private int GetTimeOutByPortSpeed(int portSpeed)
        {
            int retTimeout = 500;

            for (int i = 0; i < avaliblePortSpeedArray.Length; i++)
            {
                if (portSpeed == avaliblePortSpeedArray[i])
                {
                    retTimeout = (int)(defaultTimeoutArray[i] * timeOutMultiplayer);
                    break;
                }
            }

            return retTimeout;
        }

        /// <summary>
        /// Returns -1 in endless mode since no end time exists. Otherwise uses the full request
        /// time for the current speed but only the reply timeout for later speeds, so the estimate
        /// is rough.
        /// </summary>
        private int GetTimeLeft()
        {
            if (Repeat)
            {
                return -1;
            }

            int timeLeft = 0;

            //Подсчет осташегося времени
            //Время выполнения одного запроса на текущей скорости
            int currentSpeedReqTime = currentTimeout + protocol.CalcRWTimeout(7, currentPortSpeed) + protocol.CalcSilenceTimeout(currentPortSpeed);

            //Количество оставшихся запросов на текущей скорости
            int reqCount = (devNumArray.Length - currentDeviceNumberIndex);

            //Время выполнения оставшихся запросов на текущей скорости
            timeLeft = reqCount * currentSpeedReqTime;

            //Добавление времени обмена для оставшихся скоростей
            for (int i = currentPortIndex + 1; i < portSpeedArray.Length; i++)
            {
                timeLeft += devNumArray.Length * GetTimeOutByPortSpeed(portSpeedArray[i]);
            }

            return timeLeft;
        }
        
        /// <summary>
        /// Создает и запускает выполнение операции в отдельном потоке
        /// </summary>
        public override void Start()
        {
            if (this.isStart)
            {
                return;
            }

            Logger.Log.Info("[DeviceSurvey] [Запуск поиска приборов]");
            this.isStart = true;
            this.isTerminate = false;
            this.cancelled = false;
            this.exception = null;

            float progress = 0.0F;
            // Both arrays must be set before Start; a null one throws here on the caller's thread.
            int requestCount = portSpeedArray.Length * devNumArray.Length;

            // Created on the calling thread so that later Post calls run the event handlers on
            // that thread's context.
            asyncOperation = AsyncOperationManager.CreateOperation(null);

            // Both events are signalled so the worker does not block before the first request and
            // a pause can proceed at once.
            terminateHandle.Set();
            rwOperationCompletedHandle.Set();

            // Called directly, not posted; nothing is raised when no handler is attached.
            AsyncProgressChanged(new ProgressChangedEventArgs(0.0F, 0, 0, 0));

            searchThread = new Thread(() =>
                {
                    try
                    {
                        protocol.ComPort.PortName = portName;
                        protocol.ComPort.Open();

                        do
                        {
                            for (int portIndex = 0; portIndex < portSpeedArray.Length && isStart; portIndex++)
                            {
                                currentPortIndex = portIndex;
                                currentPortSpeed = portSpeedArray[portIndex];

                                currentTimeout = GetTimeOutByPortSpeed(currentPortSpeed);

                                protocol.ComPort.BaudRate = currentPortSpeed;
                                protocol.RTimeout = currentTimeout;

                                for (int devNumIndex = 0; devNumIndex < devNumArray.Length && isStart; devNumIndex++)
                                {
                                    currentDeviceNumberIndex = devNumIndex;

                                    currentDeviceNumber = devNumArray[devNumIndex];

                                    //Ожидание продолжения операции после приостановки
                                    terminateHandle.WaitOne();

                                    //Если операция была остановлена
                                    if (!isStart)
                                    {
                                        break;
                                    }

                                    // Cleared while a request is on the line so that Terminate
                                    // waits for it before closing the port.
                                    rwOperationCompletedHandle.Reset();

                                    //Если прибор отвечает на корректное значение
                                    try
                                    {
                                        //Первый запрос для установления связи
                                        //Команда "Считать входной сигнал компоратора, Завершение работы ЦОС
                                        //и кода неисправности входного сигнала" = 4 из таблицы 11 Руководства по эксплуатации
                                        protocol.Send(currentDeviceNumber, 4, 0x0000, 1);
                                        protocol.GetReceivedData(receive, false);

                                        // The follow-up reads use a fixed 500 ms timeout, restored
                                        // to the per-speed value afterwards on both success and
                                        // failure.
                                        protocol.RTimeout = 500;

                                        //Имя
                                        string name = Series92Helper.GetDeviceName(protocol,currentDeviceNumber);
                                        DevInfo devInfo = new DevInfo(name);

                                        devInfo.PortSpeed = currentPortSpeed;
                                        devInfo.DeviceNumber = currentDeviceNumber;

                                        reader.Read(devInfo);

                                        reader.Protocol.RTimeout = currentTimeout;
                                        // Signalled only once the name and parameter reads are
                                        // done, so a pause does not close the port under them.
                                        rwOperationCompletedHandle.Set();

                                        //Если устройство найдено
                                        asyncOperation.Post(deviceFound, devInfo);
                                    }
                                    catch (Exception)
                                    {
                                        // No reply means no device at this address; the error is
                                        // ignored and the scan moves on.
                                        reader.Protocol.RTimeout = currentTimeout;
                                        rwOperationCompletedHandle.Set();
                                    }

                                    // Fraction of speed/address pairs done; e.g. 2 speeds and 10
                                    // addresses, at the second speed's third address: (10+2+1)/20
                                    // gives 65%.
                                    progress = ((float)(portIndex * devNumArray.Length + devNumIndex + 1) / requestCount) * 100.0F;

                                    asyncOperation.Post(progressChanged, new ProgressChangedEventArgs(progress, currentPortSpeed, currentDeviceNumber, GetTimeLeft()));
                                }
                            }
                        } while(Repeat && isStart);
                    }
                    catch (Exception exc)
                    {
                        this.exception = exc;
                        dispatcher.ShowMessage(exc.Message, this);
                    }
                    finally
                    {
                        protocol.ComPort.Close();
                    }

                    // Cleared before completion is posted, so a completion handler may start a
                    // new search.
                    isStart = false;

                    // Progress is reset and completion is posted even after an error, since the
                    // port is closed in finally first.
                    asyncOperation.Post(progressChanged, new ProgressChangedEventArgs(0.0F, 0, 0, 0));

                    AsyncCompletedEventArgs args = new AsyncCompletedEventArgs(this.exception, this.cancelled, null);
                    asyncOperation.PostOperationCompleted(searchCompleted, args);
                }
            );

            searchThread.Start();
            
        }

        /// <summary>
        /// Отмена выполнения операции
        /// </summary>
        public override void Stop()
        {
            // Set on every call, even when nothing runs; Start clears it.
            cancelled = true;

            if (this.isStart)
            {
                Logger.Log.Info("[DeviceSurvey] [Остановка поиска приборов]");
                this.isStart = false;

                // A paused worker waits on the pause event, so it is released here to see the stop
                // flag and exit before Join.
                if (this.isTerminate)
                {
                    terminateHandle.Set();
                }

                // Blocks until the worker ends; calling this from the context that must run posted
                // callbacks does not deadlock because Post does not wait.
                searchThread.Join();
            }
        }

        //Манипуляторы событий - Признак того, что события не наступали
        private EventWaitHandle terminateHandle = new ManualResetEvent(true);
        private EventWaitHandle rwOperationCompletedHandle = new ManualResetEvent(false);

        /// <summary>
        /// Суспендирование выполнения метода (используется для временного прерывания обмена данными)
        /// </summary>
        public override void Terminate()
        {
            if (this.isStart)
            {
                isTerminate = true;
                // Waits for any request in progress to finish so the port is not closed
                // mid-exchange.
                rwOperationCompletedHandle.WaitOne();
                terminateHandle.Reset();
                protocol.ComPort.Close();
            }
        }

        public override void Resume()
        {
            if (this.isStart)
            {
                // The port was closed by Terminate, so it is reopened and its speed and timeout
                // restored before the worker is released.
                if (!protocol.ComPort.IsOpen)
                {
                    protocol.ComPort.Open();
                }

                this.isTerminate = false;
                protocol.ComPort.BaudRate = currentPortSpeed;
                protocol.RTimeout = currentTimeout;
                terminateHandle.Set();
            }
        }

        //Дополнительные вещи для сервиса
        private bool cancelled = false;
        private Exception exception = null;
        private DevInfoReader reader;
        
        private int currentPortSpeed = 0;
        private int currentPortIndex = 0;
        private byte currentDeviceNumber = 0;
        private int currentDeviceNumberIndex = 0;
        private int currentTimeout = 0;

        private byte[] receive = new byte[0x1000];

        #region ReleaseResources

        /// <summary>
        /// Освобождение ресурсов, занятых объектом
        /// </summary>
        public override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Освобождение ресурсов, занятых объектом
        /// </summary>
        /// <param name="disposing">True - вызов из метода Dispose, False - вызов из деструктора</param>
        /// <remarks>Необходимо очищать только управляемые ресурсы</remarks>
        protected virtual void Dispose(bool disposing)
        {
            // A running search is stopped and the wait handles are released. Message handlers are
            // kept.
            if (!disposed)
            {
                if (disposing)
                {
                    this.Stop();
                    terminateHandle.Close();
                    rwOperationCompletedHandle.Close();
                    this.ProgressChanged = null;
                    this.SearchCompleted = null;
                    this.DeviceFound = null;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Деструктор класса (Finalize в C#)
        /// </summary>
        ~DeviceSearcher()
        {
            Dispose(false);
        }
        #endregion
    }
}
