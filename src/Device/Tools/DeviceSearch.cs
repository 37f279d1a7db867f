using System.ComponentModel;

namespace Scanner.Device.Tools
{
    /// <summary> Событие - поиск успешно завершен.</summary>
    public delegate void SearchCompletedEventHandler(AsyncCompletedEventArgs args);

    /// <summary> Событие - найдено устройство.</summary>
    public delegate void DeviceFoundEventHandler(DevInfo info);
    /// <summary>
    /// This delegate takes the Series92 argument type by its full name, so it carries the same data
    /// as the Series92 delegate of the same name.
    /// </summary>
    public delegate void ProgressChangedEventHandler(Scanner.Device.Series92.ProgressChangedEventArgs args);
}
