/*
 * Starts MeterStandIn.exe under mono for one meter model, on a loopback port found free just
 * before, with a FilesDir under a per-process temp Config.Path. Disposing kills the process. The
 * constructor also calls Database.Load and sets a BaseLanguage when none is set, so the program's
 * code can run inside tests. Select writes TCP/IP settings into Config.Instance, and Connect
 * builds an FmToolApp that reads them. Test parallelization is turned off for the assembly, since
 * every instance shares Config.Instance.Settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dorvimex.Configs;
using Dorvimex.Globalization.Languages;
using log4net;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlowMeterTool.Tests
{
    /// <summary>
    /// Runs the stand-in meter on a free local port with its own file folder, and points the
    /// program's settings at it.
    /// </summary>
    public class StandIn : IDisposable
    {
        /// <summary>
        /// Given to the process on its command line and used by the login test.
        /// </summary>
        public const string Password = "12345678";
        private Process process;

        public int Port { get; private set; }
        public string FilesDir { get; private set; }
        public string Model { get; private set; }

        public StandIn() : this("M5000v2") { }

        /// <summary>
        /// Protected, so only subclasses choose another model; the public constructor uses M5000v2.
        /// </summary>
        protected StandIn(string model)
        {
            Model = model;
            Database.Load();
            if (Language.Instance == null)
                Language.SetInstance(new BaseLanguage());
            // Config.Path is set once per test process, so all instances share one temp folder and
            // differ only by their meter-<model> subfolder; two instances of the same model share
            // a FilesDir.
            if (Config.Path == null)
            {
                Config.Path = Path.Combine(Path.GetTempPath(), "fmt-tests-" + Process.GetCurrentProcess().Id);
                Directory.CreateDirectory(Config.Path);
            }
            FilesDir = Path.Combine(Config.Path, "meter-" + model);
            Directory.CreateDirectory(FilesDir);
            // Port 0 makes the system pick a free port, which is read back and released at once so
            // the child process can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(StandIn).Assembly.Location), "MeterStandIn.exe");
            // The paths are quoted; the model and password are passed bare.
            process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --model {2} --files \"{3}\" --password {4}", exe, Port, model, FilesDir, Password))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Blocks until the child prints its first line, so a connect does not start before
            // that. If the child exits first, ReadLine returns null and the constructor returns
            // anyway.
            process.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Settings as the communication dialog stores them: TCP/IP to the stand-in.
        /// </summary>
        public void Select(string deviceType, int port = 0)
        {
            var s = Config.Instance.Settings;
            // Port 0 means this meter's own port; any other value, such as 1 in the closed-port
            // test, is used as given.
            s.lastComPort = string.Format("TCPIP,127.0.0.1,{0}", port == 0 ? Port : port);
            s.lastDeviceType = deviceType;
            s.modbusAddress = 1;
            s.Retries = 2;
            s.password = null;
            // The edited settings are stored back before an FmToolApp is built to read them.
            Config.Instance.Settings = s;
        }

        public FmToolApp Connect(string deviceType = "Auto detect")
        {
            Select(deviceType);
            FmToolApp app = new FmToolApp(LogManager.GetLogger("Mainlog"));
            // LoadFromDB runs before Connect; the closed-port test builds its app without it.
            app.LoadFromDB();
            app.Connect();
            return app;
        }

        /// <summary>
        /// A new folder on this machine, beside the meter's files.
        /// </summary>
        public string LocalDir()
        {
            // FilesDir/.. is Config.Path, so each local folder sits beside meter-<model>, not
            // inside it.
            string dir = Path.Combine(FilesDir, "..", "local-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Fits the progress callbacks of the transfer calls and never asks to break.
        /// </summary>
        public static void NoProgress(uint current, uint max, out bool isBreak)
        {
            isBreak = false;
        }

        public void Dispose()
        {
            // Kill is only called while the process still runs; Dispose follows either way.
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }
}
