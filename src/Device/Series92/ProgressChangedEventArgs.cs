/*
 * Holds one progress figure, passed to ProgressChangedEventHandler subscribers; the value is
 * settable after construction and has no range check.
 */
using System;
namespace Scanner.Device.Series92
{
    // Предоставляет данные для события ProgressChanged.
    public class ProgressChangedEventArgs
    {
        public ProgressChangedEventArgs(float progress)
        {
            Progress = progress;
        }

        public float Progress
        {
            get;
            set;
        }
    }

    public delegate void ProgressChangedEventHandler(ProgressChangedEventArgs args);
}
