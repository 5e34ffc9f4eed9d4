/*
 * Runs the program's download, upload and firmware update threads, and the main form's CSV export,
 * against the StandIn meter the class fixture shares. Each test then checks the bytes that end up
 * on each side. Files reach the meter by being written straight into its FilesDir, and come back
 * into a fresh LocalDir folder. Every thread is started and waited on before its IsError flag is
 * checked, so the asserts only see finished work.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Dorvimex.Globalization.Languages;
using FlowMeterTool.Download;
using FlowMeterTool.FWUpdate;
using FlowMeterTool.Upload;
using Xunit;

namespace FlowMeterTool.Tests
{
    /// <summary>
    /// The file jobs of the main window's menus, through the program's threads, against the
    /// stand-in meter.
    /// </summary>
    public class FileJobTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// One process and one FilesDir serve every test in the class, so files a test leaves there
        /// are still present for the next.
        /// </summary>
        private readonly StandIn meter;

        public FileJobTests(StandIn meter)
        {
            this.meter = meter;
        }

        [Fact]
        public void DownloadThenUpload_GivesTheSameBytesTwiceInARow()
        {
            FmToolApp app = meter.Connect();
            string local = meter.LocalDir();
            // The two rounds use different contents and lengths (500 bytes, then 537; for example,
            // byte 1 of round 1 is 1*7+1 = 8), so a second transfer on the same connection has to
            // deliver the new bytes and not the first round's.
            for (int round = 0; round < 2; round++)
            {
                byte[] data = Enumerable.Range(0, 500 + round * 37).Select(i => (byte)(i * 7 + round)).ToArray();
                System.IO.File.WriteAllBytes(Path.Combine(meter.FilesDir, "LOG.DLT"), data);
                // The file was written behind the program's back, so the list has to be refreshed
                // before app.Files can hold it.
                app.RefreshFiles();
                var download = new DownloadThread(app, StandIn.NoProgress, (n, i, last) => { });
                // The filter keeps other files left in the shared folder out of the job.
                download.Files = app.Files.Where(f => f.FileName == "LOG.DLT").ToList();
                download.DestinationDir = local;
                download.StartThread();
                download.WaitUntilEnd();
                Assert.False(download.IsError);
                Assert.Equal(data, System.IO.File.ReadAllBytes(Path.Combine(local, "LOG.DLT")));

                // The just-downloaded copy goes up under a new name, so the compare reads a file
                // that the download did not write.
                var upload = new FileUploadThread(app, Path.Combine(local, "LOG.DLT"), "COPY.DLT", StandIn.NoProgress, null);
                upload.StartThread();
                upload.WaitUntilEnd();
                Assert.False(upload.IsError);
                Assert.Equal(data, System.IO.File.ReadAllBytes(Path.Combine(meter.FilesDir, "COPY.DLT")));
            }
            app.Disconnect();
        }

        [Fact]
        public void FirmwareUpdate_UploadsResetsAndReconnects()
        {
            FmToolApp app = meter.Connect();
            byte[] image = new byte[1024];
            // A minimal image: its length in the first four bytes, an ASCII tag at offset 16, and
            // a CRC over all but the last four bytes stored in the last two. CheckFwFile has to
            // accept it and gives the size the thread takes.
            BitConverter.GetBytes(image.Length).CopyTo(image, 0);
            Encoding.ASCII.GetBytes("BP015_EFM32G890").CopyTo(image, 16);
            ushort crc = DORVIMEX.FlowMeter.Devices.CRC.Crc1021.Crc1021_Get(image, 0, image.Length - 4);
            BitConverter.GetBytes(crc).CopyTo(image, image.Length - 2);
            string file = Path.Combine(meter.LocalDir(), "fw.bin");
            System.IO.File.WriteAllBytes(file, image);
            ulong size;
            Assert.True(app.Controler.CheckFwFile(file, out size));

            bool wasReset = false;
            // The reset callback only sets wasReset, which shows that the thread reached the call.
            var thread = new FWUpdateThread(app, file, StandIn.NoProgress, null, () => wasReset = true, size);
            thread.StartThread();
            thread.WaitUntilEnd();
            Assert.False(thread.IsError);
            Assert.True(wasReset);
            Assert.Equal(image, System.IO.File.ReadAllBytes(Path.Combine(meter.FilesDir, "update.bin")));
            // A serial number read afterwards shows that the app talks to the meter again after
            // the reset.
            Assert.StartsWith("12345678", app.Controler.ReadSerialNumber());
            app.Disconnect();
        }

        [Fact]
        public void ExportToCsv_WritesTheRecordsOfADownloadedLog()
        {
            FmToolApp app = meter.Connect();
            app.AppVersion4 = "1.0.0.0";
            string log = Path.Combine(meter.LocalDir(), "TOTALS.DLT");
            System.IO.File.WriteAllBytes(log, Encoding.ASCII.GetBytes("Sn=1;CRC0\0DATA:").Concat(new byte[] {
                0x1a, 0x01, 0x18, 0x03, 0x0f, 0x0a, 0x14, 0x1e, 0x01, 0x05, 0x00, 0xff, 0x01, 0x00, 0x00, 0x48, 0x41, 0xff }).ToArray());
            using (FormMain form = new FormMain())
            {
                // The form is never shown, so the connected app is put into its private fmToolApp
                // field by reflection before the export.
                typeof(FormMain).GetField("fmToolApp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, app);
                form.ExportLogToCsv(log, log + ".csv");
            }
            string[] lines = System.IO.File.ReadAllLines(log + ".csv");
            // Columns are split by the current culture's list separator, so the expected lines are
            // built with it rather than with a fixed comma.
            string d = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            Assert.Contains(lines, l => l.StartsWith("Date" + d + "T1+" + d + "T1-"));
            Assert.Contains(new DateTime(2024, 3, 15, 10, 20, 30) + d + "12.5" + d + d + d + d + d + d + d + "5" + d + d + d, lines);
            app.Disconnect();
        }

        /// <summary>
        /// An upload under a name that the meter does not open ends as failed; the progress stops
        /// it after a while should it keep trying.
        /// </summary>
        [Fact]
        public void Upload_UnderANameTheMeterDoesNotOpen_Fails()
        {
            FmToolApp app = meter.Connect();
            string file = Path.Combine(meter.LocalDir(), "LOG:1.DLT");
            System.IO.File.WriteAllText(file, "log");
            int steps = 0;
            // isBreak turns true on the 101st progress call, so the test ends even if the upload
            // keeps retrying.
            var upload = new FileUploadThread(app, file, Path.GetFileName(file), (uint current, uint max, out bool isBreak) => isBreak = ++steps > 100, null);
            upload.StartThread();
            upload.WaitUntilEnd();
            Assert.True(upload.IsError);
            app.Disconnect();
        }
    }
}
