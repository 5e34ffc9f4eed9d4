/*
 * Exercises the connection layer directly against the StandIn meter shared by the class fixture.
 * It covers auto-detection, file listing and transfer, register reads and writes, login, the
 * failure paths and the read-registers thread. Most tests connect through StandIn.Connect, act
 * through app.Controler and disconnect at the end. The failure tests instead point the settings,
 * or the live communication, at port 1 to drive the error and cancel paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Entities;
using Dorvimex.FlowMeter.Electronic;
using FlowMeterTool.Business;
using Xunit;

namespace FlowMeterTool.Tests
{
    public class MeterLinkTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// One process serves all tests in the class, so files one test writes into its FilesDir
        /// remain for the others.
        /// </summary>
        private readonly StandIn meter;

        public MeterLinkTests(StandIn meter)
        {
            this.meter = meter;
        }

        [Fact]
        public void Connect_AutoDetectsTheModelTheMeterPlays()
        {
            FmToolApp app = meter.Connect();
            // Connect passes "Auto detect", so this type is whatever detection read from the
            // meter; the default StandIn plays M5000v2.
            Assert.Equal(ElectronicsType.M5000v2MBUS, app.Controler.DeviceType);
            Assert.True(app.IsM5000v2Family);
            Assert.StartsWith("12345678", app.ElectronicsSN);
            app.Disconnect();
            // The test requires that disconnecting also drops the controller.
            Assert.Null(app.Controler);
        }

        [Fact]
        public void Files_ListDownloadUploadDelete()
        {
            byte[] log = Enumerable.Range(0, 700).Select(i => (byte)i).ToArray();
            // The file is placed on the meter's side directly, and RefreshFiles must then list it
            // with its 700-byte length.
            File.WriteAllBytes(Path.Combine(meter.FilesDir, "LOG1.DLT"), log);
            FmToolApp app = meter.Connect();
            app.RefreshFiles();
            var remote = app.Files.Single(f => f.FileName == "LOG1.DLT");
            Assert.Equal(700, remote.Length);

            string local = meter.LocalDir();
            app.Controler.DownloadFile(remote, local, StandIn.NoProgress);
            Assert.Equal(log, File.ReadAllBytes(Path.Combine(local, "LOG1.DLT")));

            string up = Path.Combine(local, "UP.BIN");
            // The reversed bytes make the upload differ from LOG1.DLT, so a mix-up between the two
            // files fails the compare.
            File.WriteAllBytes(up, Enumerable.Reverse(log).ToArray());
            app.Controler.UploadFile(up, "UP.BIN", StandIn.NoProgress);
            Assert.Equal(File.ReadAllBytes(up), File.ReadAllBytes(Path.Combine(meter.FilesDir, "UP.BIN")));

            app.Controler.DeleteFile("UP.BIN");
            Assert.False(File.Exists(Path.Combine(meter.FilesDir, "UP.BIN")));
            app.Disconnect();
        }

        [Fact]
        public void SlaveException_ShowsAsAnErrorValue()
        {
            FmToolApp app = meter.Connect();
            // Address 0x1000 draws a slave exception from the meter. ReadRegister must report it
            // through IsError and a Value starting "ERROR:", since a throw would fail the test.
            RegisterValue r = new RegisterValue { Address = 0x1000, Quantity = 1, Type = "uint16", Function = 3, Name = "Outside" };
            app.Controler.ReadRegister(r);
            Assert.True(r.IsError);
            Assert.StartsWith("ERROR:", r.Value);
            app.Disconnect();
        }

        [Fact]
        public void Login_OnlyTheMetersPasswordIsAccepted()
        {
            FmToolApp app = meter.Connect();
            // A wrong password first and then the one the process was started with, both over the
            // same link.
            Assert.False(app.Controler.Login("wrongpwd"));
            Assert.True(app.Controler.Login(StandIn.Password));
            app.Disconnect();
        }

        [Fact]
        public void Connect_ToAClosedPortFails()
        {
            // The settings name port 1 instead of the meter's port. Assert.Throws<Exception> needs
            // exactly the Exception type, not a subclass, with a message starting "Connection
            // failed (" and no Controler left behind.
            meter.Select("Auto detect", 1);
            FmToolApp app = new FmToolApp(log4net.LogManager.GetLogger("Mainlog"));
            Exception ex = Assert.Throws<Exception>(() => app.Connect());
            Assert.StartsWith("Connection failed (", ex.Message);
            Assert.Null(app.Controler);
        }

        [Fact]
        public void WaitUntilCommunicate_AFailingConnectStillAsksTheCallbackWhichCancels()
        {
            // Connects as a named model, then moves the live communication to port 1 so that the
            // reconnect inside WaitUntilCommunicate fails.
            FmToolApp app = meter.Connect("M5000 v. 2");
            ((TcpIpFlowMeterCommunication)app.Controler.Device.GetCommunication()).DeviceInfo.Port = 1;
            int asked = 0;
            // Running on a task turns a hang into a timeout. The callback counts its calls and
            // cancels on the first, so exactly one call is expected.
            Task wait = Task.Run(() => app.Controler.WaitUntilCommunicate((uint c, uint m, out bool isCancel) => { asked++; isCancel = true; }));
            // If the cancel is not honoured, the task is still running at 15000 ms and the assert
            // shows "still waiting".
            Assert.True(wait.Wait(15000), "still waiting");
            Assert.Equal(1, asked);
        }

        [Fact]
        public void ReadRegistersThread_ACancelEndsRepeatMode()
        {
            FmToolApp app = meter.Connect("M5000 v. 2");
            int passes = 0;
            // The callback cancels on its first pass. In repeat mode that cancel must end the
            // loop, so after 1.5 s only one pass may have been counted.
            var thread = new ReadRegistersThread(app.Controler, false, null,
                (int n, int count, RegisterValue r, out bool isCancel) => { passes++; isCancel = true; }, null);
            // Only the serial number register is read, which keeps each pass short.
            thread.SetRegisters(app.Device.RegisterValues.Where(r => r.Address == (ushort)global::Entities.Registers.SerialNumber).ToList());
            thread.IsRepeatMode = true;
            thread.StartThread();
            // The sleep leaves time for further passes if the cancel were ignored; StopThread ends
            // the thread either way.
            Thread.Sleep(1500);
            thread.StopThread();
            Assert.Equal(1, passes);
            app.Disconnect();
        }

        [Fact]
        public void SignedAndInt32Registers_WriteTheWordsTheyAreReadFrom()
        {
            FmToolApp app = meter.Connect();
            // Traced through the asserts: with DecimalPoint 1, writing "50" as sint16 stores a
            // word that reads raw as "5", and reading it as sint16 again gives "50".
            RegisterValue signed = new RegisterValue { Address = 0x0A02, Quantity = 1, Type = "sint16", Function = 3, Name = "Signed", DecimalPoint = 1, Value = "50" };
            RegisterValue raw = new RegisterValue { Address = 0x0A02, Quantity = 1, Type = "uint16", Function = 3, Name = "Raw" };
            Assert.True(app.Controler.WriteRegister(signed));
            app.Controler.ReadRegister(raw);
            Assert.Equal("5", raw.Value);
            app.Controler.ReadRegister(signed);
            Assert.Equal("50", signed.Value);

            // Two words at the same address hold an int32. -100000 does not fit one word, so this
            // round trip checks both words and the sign.
            RegisterValue int32 = new RegisterValue { Address = 0x0A02, Quantity = 2, Type = "int32", Function = 3, Name = "Int32", Value = "-100000" };
            Assert.True(app.Controler.WriteRegister(int32));
            app.Controler.ReadRegister(int32);
            Assert.Equal("-100000", int32.Value);
            app.Disconnect();
        }

        [Fact]
        public void SetDevice_ReadsAndListsFilesThroughTheNewDevice()
        {
            File.WriteAllText(Path.Combine(meter.FilesDir, "SET.DLT"), "log");
            // Two apps connect to the same meter. The first takes over the second's device and its
            // old link is closed, so its later reads and listing can only go through the new
            // device.
            FmToolApp first = meter.Connect();
            FmToolApp second = meter.Connect();
            var old = first.Controler.Device;
            first.Controler.SetDevice(second.Controler.Device);
            old.GetCommunication().Disconnect();
            Assert.StartsWith("12345678", first.Controler.ReadSerialNumber());
            Assert.Contains(first.Controler.GetFileFist(), f => f.FileName == "SET.DLT");
            // first now holds the same device object, so disconnecting second ends both.
            second.Disconnect();
        }
    }
}
