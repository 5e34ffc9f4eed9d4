/*
 * Starts the desktop application. It sets an environment variable to the user's local application
 * data folder, then configures log4net and logs the assembly version. It records whether the OS is
 * Windows Vista or newer, hooks logging of unhandled exceptions, and registers and loads the
 * language texts before running FormMain.
 */
using System;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Dorvimex.Globalization.ExcelXml;
using Dorvimex.Globalization.Languages;
using System.Reflection;

namespace FlowMeterTool
{
    internal static class Program
    {

        /// <summary>
        /// Set once in Main; the settings controls use it to pick background colors.
        /// </summary>
        public static bool IsVistaAndNew = false;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs first, so the variable is already set when the logging configuration is loaded.
            SetLocalAppDataEnviromentPath();

            XmlConfigurator.Configure();

            ILog log = LogManager.GetLogger("Mainlog");
            log.DebugFormat("Start {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());

            OperatingSystem os = Environment.OSVersion;
            // Major version 6 and above covers Windows Vista and every later release.
            IsVistaAndNew = os.Version.Major >= 6;
            
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(
               CurrentDomain_UnhandledException);
            
            Dorvimex.Globalization.ExcelXml.Language la = new Dorvimex.Globalization.ExcelXml.Language();
            // The instance is registered before loading, so Language.Instance refers to this
            // loaded object.
            Dorvimex.Globalization.Languages.Language.SetInstance(la);
            la.LoadLanguages();
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
            
        }

        static void CurrentDomain_UnhandledException(object sender,
                                              UnhandledExceptionEventArgs e)
        {
            // Configures logging again before writing the fatal entry.
            XmlConfigurator.Configure();
            ILog log = LogManager.GetLogger("Mainlog");
            log.Fatal("Exception", e.ExceptionObject as Exception);
            // The dialog appears only for a non-empty message and shows the full exception text,
            // including the stack trace.
            if ((e.ExceptionObject as Exception).Message != "") MessageBox.Show(e.ExceptionObject.ToString());
        }

        static void SetLocalAppDataEnviromentPath()
        {
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Environment.SetEnvironmentVariable("MYPRODUCT_LOCALAPPDATA", localAppData);
        }

    }
}
