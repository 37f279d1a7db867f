using System;
using System.Windows.Forms;

namespace Scanner.Device.Tools
{
    /// <summary>
    /// Класс базового диспетчера операций обмена данными с устройством
    /// </summary>
    public abstract class DispatcherBase
    {
        /// <summary>
        /// Остановить операции
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Приостановить операции
        /// </summary>
        public abstract void Terminate();

        /// <summary>
        /// Возобновить операции
        /// </summary>
        public abstract void Resume();

        /// <summary>
        /// Вывести сообщение
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="operation">Операция для которой выводится сообщение</param>
        public abstract void ShowMessage(string message, OperationBase operation);
    }

    /// <summary>
    /// Класс диспетчера операций обмена данными с устройством
    /// </summary>
    /// <remarks>Используется в клиенте</remarks>
    public class DeviceOperationDispatcher : DispatcherBase, IDisposable
    {
        /// <summary>
        /// Хранит операцию, которая была приостановлена
        /// </summary>
        private OperationBase terminatedOperation;

        /// <summary>
        /// Получить и задать экземпляр поиска приборов
        /// </summary>
        public DeviceSearcher DeviceSearcher { get; set; }

        /// <summary>
        /// Получить и задать опроса прибора
        /// </summary>
        public DeviceSurvey DeviceSurvey { get; set; }

        /// <summary>
        /// Получить и задать контрол, с которым в дальнейшем будут связаны все выводимые сообщения
        /// </summary>
        public Control Parent { get; set; }

        /// <summary>
        /// Получить признак активности процесса поиска или опроса прибора
        /// </summary>
        public bool IsStart
        {
            get
            {
                // Both operations must be assigned, otherwise this throws.
                if (DeviceSearcher.IsStart || DeviceSurvey.IsStart)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Остановить операции
        /// </summary>
        public override void Stop()
        {
            if (DeviceSearcher != null && DeviceSearcher.IsStart)
            {
                DeviceSearcher.Stop();
            }

            if (DeviceSurvey != null && DeviceSurvey.IsStart)
            {
                DeviceSurvey.Stop();
            }

            // Stops a paused operation again after the calls above, so the one already stopped has
            // Stop run twice.
            if (terminatedOperation != null)
            {
                terminatedOperation.Stop();
                terminatedOperation = null;
            }
        }

        /// <summary>
        /// Приостановить операции
        /// </summary>
        public override void Terminate()
        {
            if (DeviceSearcher != null && DeviceSearcher.IsStart)
            {
                DeviceSearcher.Terminate();
                // When both run, the survey assigned below wins and only it is resumed later.
                terminatedOperation = DeviceSearcher;
            }

            if (DeviceSurvey != null && DeviceSurvey.IsStart)
            {
                DeviceSurvey.Terminate();
                terminatedOperation = DeviceSurvey;
            }
        }

        /// <summary>
        /// Возобновить операции
        /// </summary>
        public override void Resume()
        {
            if (terminatedOperation != null)
            {
                terminatedOperation.Resume();
                // Cleared so a second Resume does nothing until the next pause.
                terminatedOperation = null;
            }
        }

        /// <summary>
        /// Вывести сообщение
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="operation">Операция для которой выводится сообщение</param>
        public override void ShowMessage(string message, OperationBase operation)
        {
            // Operation must not be null.
            string caption = operation.Name;
            if (Parent != null)
            {
                if (Parent.InvokeRequired)
                {
                    // Called from the worker thread, so the box is shown on the UI thread
                    // asynchronously and the worker does not wait for it.
                    Parent.BeginInvoke(new Action(() =>
                        {
                            MessageBox.Show(Parent, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        })
                    );
                }
                else
                {
                    MessageBox.Show(Parent, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Освободить ресурсы
        /// </summary>
        public void Dispose()
        {
            // Stopping first lets worker threads end before their resources go; both operations
            // must be assigned.
            this.Stop();
            DeviceSearcher.Dispose();
            DeviceSurvey.Dispose();
        }
    }
}
