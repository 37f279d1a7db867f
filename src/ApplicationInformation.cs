using System;
using System.IO;
using System.Reflection;

namespace Scanner
{
    /// <summary>
    /// Сведения о программе для заголовка главного окна и окна «О программе»
    /// </summary>
    public static class ApplicationInformation
    {
        /// <summary>
        /// Версия исполняемой сборки
        /// </summary>
        public static Version ExecutingAssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        /// <summary>
        /// Дата сборки: время записи файла сборки
        /// </summary>
        public static DateTime CompileDate
        {
            get { return File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location); }
        }
    }
}
