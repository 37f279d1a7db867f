/*
 * Starts the Python device script for one test on a pseudo-terminal linked under the port name in
 * the current folder, so SerialPort can open it by that name. On Dispose it kills the script and
 * deletes the link. The assembly attribute runs the tests one at a time, so no two scripts or
 * windows run together.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Scanner.Tests
{
    /// <summary>
    /// Starts the device stand-in (stubs/device/device.py) on a line linked as portName in the
    /// current folder, where Mono's SerialPort opens it, and stops it on Dispose.
    /// </summary>
    public sealed class DeviceLine : IDisposable
    {
        private readonly Process process;
        private readonly string portName;

        public DeviceLine(string portName, params string[] devices)
        {
            string script = Path.Combine(FindRoot(), "stubs", "device", "device.py");
            // Device arguments are passed on as they are; the tests write them as
            // number:speed:name, such as 3:9600:ЦА9254.
            process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + portName + " " + string.Join(" ", devices))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Blocks until the script prints its first line, so the link is checked only once the
            // script has got that far.
            process.StandardOutput.ReadLine();
            Assert.True(File.Exists(portName), "the stand-in did not start");
            this.portName = portName;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder to the first folder that holds stubs.
            // TrimEnd is needed because GetDirectoryName of a path with a trailing separator
            // returns that same folder, and the loop would never move.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        public void Dispose()
        {
            // The process is waited for before the link is deleted.
            process.Kill();
            process.WaitForExit();
            File.Delete(portName);
        }
    }
}
