using System.ComponentModel;

namespace Scanner.Device.Tools
{
    /// <summary> Событие - поиск успешно завершен.</summary>
    public delegate void SearchCompletedEventHandler(AsyncCompletedEventArgs args);

    /// <summary> Событие - найдено устройство.</summary>
    public delegate void DeviceFoundEventHandler(DevInfo info);
    /// <summary> Событие - изменился прогресс поиска (процент, скорость, номер, оставшееся время).</summary>
    public delegate void ProgressChangedEventHandler(ProgressChangedEventArgs args);
}
