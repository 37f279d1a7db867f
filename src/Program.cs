/*
 * Entry point. It starts logging, registers a handler that logs unhandled exceptions, and runs the
 * main form through a single-instance Visual Basic application host. When the program is launched
 * a second time, no new window opens; the StartupNextInstance handler brings the running window to
 * the front. Run blocks until the form closes, after which the closing is logged.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using System.Resources;
using Scanner.Device.Series92;

namespace Scanner
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Logger.InitLogger();

            // Registered before the form is built, so exceptions thrown by its constructor are
            // logged too.
            AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(OnUnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainForm mainForm = new MainForm();

            Logger.Log.Debug(Environment.NewLine + "[Programm] [Run]");
            // Blocks here until the main form closes.
            SingleInstanceApplication.Run(mainForm, StartupNextInstanceHandler);
            Logger.Log.Debug("[Programm] [Closing]");

            Application.Exit();
        }

        private static void StartupNextInstanceHandler(object sender, StartupNextInstanceEventArgs e)
        {
            // A second launch brings the existing instance's window to the front.
            e.BringToForeground = true;
        }

        private static void OnUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            Logger.Log.Fatal(string.Format("Unhandled exception: {0}", e.ExceptionObject));
        }
    }

    public class SingleInstanceApplication : WindowsFormsApplicationBase
    {
        /// <summary>
        /// Private, so an instance is only created through Run, which supplies the form and the
        /// startup handler.
        /// </summary>
        private SingleInstanceApplication()
        {
            base.IsSingleInstance = true;
        }

        public static void Run(Form f, StartupNextInstanceEventHandler startupHandler)
        {
            SingleInstanceApplication app = new SingleInstanceApplication();

            app.MainForm = f;

            app.StartupNextInstance += startupHandler;

            // The host uses these arguments to start the message loop for MainForm, and it passes
            // them on to the first instance when a second launch occurs.
            app.Run(Environment.GetCommandLineArgs());
        }
    }
}
