using System;

using Scanner.Device.Protocols;
using Scanner.Device.Series92;

namespace Scanner.Device.Tools
{
    /// <summary>   
    /// Определяет базовый класс для выполнения любой операции 
    /// </summary>
    public abstract class OperationBase : IDisposable
    {
        /// <summary>
        /// Kept for the derived operation, which reports errors through it.
        /// </summary>
        protected DispatcherBase dispatcher;

        /// <summary>
        /// Получить имя операции
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Запустить операцию
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Остановить операцию
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Приостановить операцию
        /// </summary>
        public abstract void Terminate();

        /// <summary>
        /// Возобновить операцию
        /// </summary>
        public abstract void Resume();

        /// <summary>
        /// Освободить ресурсы
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// Базовый конструктор
        /// </summary>
        /// <param name="dispatcher">Диспетчер операций</param>
        public OperationBase(DispatcherBase dispatcher)
        {
            this.dispatcher = dispatcher;
        }
    }
}
