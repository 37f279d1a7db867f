/*
 * Gives the program one log4net logger for the Logger type and configures log4net from log.config
 * in the application base directory. The configuration file is watched, so edits to it take effect
 * while the program runs. ByteArrayToString formats raw byte buffers as hex for log lines.
 */
using System;
using System.Linq;
using System.Text;
using log4net;
using log4net.Config;
using System.IO;

namespace Scanner
{
    public static class Logger
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Logger));

        public static ILog Log
        {
            get { return log; }
        }

        public static void InitLogger()
        {            
            string logConfigFile = ConfigPath;

            FileInfo info = new FileInfo(logConfigFile);
            // Nothing here calls InitLogger itself, so log output follows log4net's defaults until
            // it has been called.
            XmlConfigurator.ConfigureAndWatch(info);
        }

        public static string ConfigPath
        {
            get 
            {
                // The file name is appended directly to BaseDirectory, with no path combining.
                return AppDomain.CurrentDomain.BaseDirectory + "log.config";
            }
        }

        public static string DefaultLogPath
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory + "log.txt";
            }
        }

        /// <summary>
        /// Перевести массив в читаемую строку.
        /// </summary>        
        /// <param name="data">Массив с исходными данными.</param>
        /// <param name="length">Длина массива.</param>
        /// <returns>Строка с исходными данными, записанными в hex виде.</returns>
        public static string ByteArrayToString(byte[] data, int length)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);
            // length must not exceed data.Length, or indexing throws. Example: {0x0A, 0xFF} with
            // length 2 gives "0A FF ", with a trailing space.
            for (int i = 0; i < length; ++i)
            {
                sb.Append(data[i].ToString("X2") + " ");
            }
            return sb.ToString();
        }
    }
}
