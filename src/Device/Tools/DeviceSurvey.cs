/*
 * Repeatedly polls a set of device records over one serial port on a background thread and posts
 * each updated record back through an AsyncOperation. Start groups the records by port speed,
 * opens the port, then loops: for each group it sets the baud rate, reads every supported record,
 * marks unsupported ones "error" and posts an update, then sleeps a second, until isStart is
 * cleared. Stop clears isStart and joins the thread. Terminate makes that thread finish without
 * raising SurveyCompleted, and Resume clears that flag and starts again. Otherwise completion
 * carries any exception and the cancelled flag, and delivering it sets operationCompletedHandle.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using Scanner.Device.Protocols;
using Scanner.Device.Series92;

namespace Scanner.Device.Tools
{
    public delegate void SurveyCompletedEventHandler(AsyncCompletedEventArgs args);
    public delegate void DevInfoUpdatedEventHandler(DevInfo info);
    public delegate void MessageEventHandler(MessageEventArgs args);

    public class DeviceSurvey : OperationBase
    {
        /// <summary>
        /// Manual-reset handle, reset by each Start and set only after the completion callback has
        /// run its handlers.
        /// </summary>
        private EventWaitHandle operationCompletedHandle = new ManualResetEvent(false);

        private ModBusProtocol protocol;
        private Thread surveyThread;
        private string portName = "";
        private bool disposed;
        private Guid taskId;
        private AsyncOperation asyncOperation;
        private byte[] receive = new byte[1024 * 4];
        /// <summary>
        /// Built once in the constructor; asyncOperation.Post runs them on the synchronization
        /// context that was current when Start created the operation.
        /// </summary>
        private SendOrPostCallback surveyCompleted;
        private SendOrPostCallback devInfoUpdated;
        private SendOrPostCallback message;

        public event SurveyCompletedEventHandler SurveyCompleted;
        public event DevInfoUpdatedEventHandler DevInfoUpdated;
        public event MessageEventHandler Message;

        public DeviceSurvey(DispatcherBase dispatcher) : base(dispatcher)
        {
            protocol = new ModBusProtocol();
            reader = new DevInfoReader(protocol);
            surveyCompleted = new SendOrPostCallback(AsyncSurveyCompleted);
            devInfoUpdated = new SendOrPostCallback(AsyncDevInfoUpdated);
            message = new SendOrPostCallback(AsyncMessage);
        }
        
        /// <summary>
        /// Завершение асинхронной операции.
        /// </summary>
        private void AsyncSurveyCompleted(Object arg)
        {
            if(SurveyCompleted != null)
            {
                SurveyCompleted((AsyncCompletedEventArgs)arg);
            }
            // Set after the handlers so anything waiting on the handle wakes only once completion
            // has been delivered.
            operationCompletedHandle.Set();
        }

        /// <summary>
        /// Обновление состояние найденного устройства.
        /// </summary>
        private void AsyncDevInfoUpdated(Object arg)
        {
            if(DevInfoUpdated != null)
            {
                DevInfoUpdated((DevInfo)arg);
            }
        }

        private void AsyncMessage(Object arg)
        {
            Message((MessageEventArgs)arg);
        }

        #region Properties

        /// <summary>
        /// Протокол обмена с устройством.
        /// </summary>
        public ModBusProtocol Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        /// <summary>
        /// Имя COM-порта
        /// </summary>
        public string PortName
        {
            get { return portName; }
            set { portName = value; }
        }

        /// <summary>
        /// Имя операции
        /// </summary>
        public override string Name
        {
            get { return "Опрос"; }
        }

        private bool isStart;
        private bool isTerminate;
        /// <summary> Флаг - опрос запущен. </summary>
        public bool IsStart
        {
            get { return isStart; }
        }

        /// <summary> Прервать операцию? </summary>
        public bool IsTerminate 
        { 
            get { return isTerminate; }
        }

        /// <summary> Провереяемые устройства.</summary>
        public DevInfo[] DevInfoInfoArray { get; set; }

        /// <summary>
        /// Written by Stop and by the survey thread, then read when the completion arguments are
        /// built.
        /// </summary>
        bool cancelled;
        Exception exception;
        private DevInfoReader reader;
        #endregion

        #region Method

        public override void Start()
        {
            Logger.Log.Info("[DeviceSurvey] [Запуск опроса прибора]");
            isStart = true;
            cancelled = false;
            exception = null;

            // A new id per run, passed as user state to the AsyncOperation created next, which
            // captures the caller's synchronization context.
            this.taskId = Guid.NewGuid();
            // Unsignalled again until this run's completion callback sets it.
            operationCompletedHandle.Reset();

            //создание временного объекта
            asyncOperation = AsyncOperationManager.CreateOperation(taskId);

            //группируем устройства по скорости
            var devInfoGroups = from info in DevInfoInfoArray
                group info by info.PortSpeed into infoGroup
                orderby infoGroup.Key
                select infoGroup;

            // devInfoGroups is a deferred query, so grouping and ascending speed order are redone
            // on each pass of the loop; speeds 9600, 19200, 9600 give a 9600 group of two, then
            // 19200.
            surveyThread = new Thread(delegate()
            {
                try
                {
                    // The name must be set before Open; if opening fails, the outer catch records
                    // the error, the finally closes the port and completion is still posted.
                    protocol.ComPort.PortName = portName;
                    protocol.ComPort.Open();
                    protocol.RTimeout = 500;

                    do
                    {
                        foreach(var infoGroup in devInfoGroups)
                        {
                            // Checked before each group and each record so Stop takes effect after
                            // the current read; break leaves only the foreach, and the while test
                            // ends the pass.
                            if(!isStart)
                            {
                                break;
                            }
                            //установка скорости по порта
                            int speed = infoGroup.First().PortSpeed;
                            // Every record in a group has the same PortSpeed, so the first one's
                            // speed serves the whole group.
                            protocol.ComPort.BaudRate = speed;

                            //запрашиваем устройства
                            foreach(var info in infoGroup)
                            {
                                if(!isStart)
                                {
                                    break;
                                }

                                //если устройство неизвестно или не поддерживается
                                if(!info.IsSupported)
                                {
                                    // Unsupported records are not read but are still posted below
                                    // with this status.
                                    info.UpdateStatus = "error";
                                }
                                else
                                {
                                    try
                                    {
                                        // A failing read is swallowed so one device cannot end the
                                        // survey; the record is posted either way.
                                        reader.PartialRead(info);
                                    }
                                    catch 
                                    {
                                    }
                                }
                                //асинхронный вызов события обновления состояния устройства
                                asyncOperation.Post(devInfoUpdated, info);
                            } //foreach
                        } //foreach
                        //подождем перед следующим опросом
                        Thread.Sleep(1000);
                    }
                    // пока не прервал пользователь
                    while(isStart);
                }
                catch(Exception e)
                {
                    // Kept for the completion arguments; the message is shown from the survey
                    // thread.
                    exception = e;
                    dispatcher.ShowMessage(e.Message, this);
                }
                finally
                {
                    // Runs on both normal and failed exits, so the port is closed before
                    // completion is reported.
                    protocol.ComPort.Close();
                }

                // Cleared before completion is posted, so a completion handler may start the
                // survey again.
                isStart = false;

                //завершаем операцию
                if(isTerminate)
                {
                    //принудительный выход из потока
                    asyncOperation.OperationCompleted();
                }
                else
                {
                    // Cancelled is true when Stop ended the loop: a user stop gives (null, true),
                    // a port that won't open gives (exception, false).
                    AsyncCompletedEventArgs e = new AsyncCompletedEventArgs(exception, cancelled, null);
                    // This ends the AsyncOperation, so each Start creates a new one.
                    asyncOperation.PostOperationCompleted(surveyCompleted, e);
                }
            });
            // Start returns at once; results arrive only through the posted callbacks.
            surveyThread.Start();
        }

        /// <summary>
        /// Остановка потока опроса.
        /// </summary>
        public override void Stop()
        {
            // Cancelled is set even when no survey is running, and that value goes into the
            // completion arguments; Start clears it.
            cancelled = true;

            if(isStart)
            {
                Logger.Log.Info("[DeviceSurvey] [Остановка опроса прибора]");
                isStart = false;
                // Waits for the thread to notice isStart, up to the current read plus the
                // one-second sleep.
                surveyThread.Join();
            }
            // Cleared only after Join, so the survey thread has already read it when deciding how
            // to complete.
            isTerminate = false;
        }

        /// <summary>
        /// Принудительное завершение операции.
        /// </summary>
        public override void Terminate()
        {
            // Must be set before Stop: the thread, still running during Join, then completes
            // without posting SurveyCompleted.
            isTerminate = true;
            Stop();
        }

        /// <summary>
        /// Возобновление остановленной операции.
        /// </summary>
        public override void Resume()
        {
            // Cleared so the next run posts its completion normally.
            isTerminate = false;
            Start();
        }

        #endregion

        #region IDispose

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if(!disposed)
            {
                // False when called from the finalizer; then only the flag is set and no other
                // objects are touched.
                if(disposing)
                {
                    //Здесь освобождаем управляемые объекты
                    // The completion callback may still be posted and sets the wait handle,
                    // so only the survey is stopped here.
                    Stop();
                    // Dropping handlers means a completion still queued after Stop only sets the
                    // wait handle.
                    DevInfoUpdated = null;
                    SurveyCompleted = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Деструктор
        /// </summary>
        ~DeviceSurvey()
        {
            Dispose(false);
        }
        #endregion
    }
}
