/*
 * Carries one progress report as a plain data holder: a float progress value together with the
 * port speed, device number and time that go with it. The constructor sets all four values, and
 * each property stays writable afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Scanner.Device;
using Scanner.Device.Series92;
using Scanner;

namespace Scanner.Device.Tools
{
    public class ProgressChangedEventArgs
    {
        public ProgressChangedEventArgs(float progress, int portSpeed, byte devNum, int time)
        {
            this.Progress = progress;
            this.PortSpeed = portSpeed;
            this.DeviceNumber = devNum;
            this.Time = time;
        }
        public float Progress
        {
            set;
            get;
        }
        public int PortSpeed
        {
            set;
            get;
        }
        public byte DeviceNumber
        {
            set;
            get;
        }
        public int Time
        {
            set;
            get;
        }
    }
}
