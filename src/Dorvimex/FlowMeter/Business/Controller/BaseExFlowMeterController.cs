/*
 * Controller methods for a family of flow-meter electronics, built on the base controller's
 * register reads and writes (ReadFloat, ReadUInt16, ReadString, SaveUInt16, SaveFloat32) and on
 * its file-transfer state objects. Most members map one device setting or command to one register.
 * Commands go through WriteSystemActionCommand, which writes a CommandActionRequest code to the
 * command register. DetectDeviceType reads the product and firmware names and sets the device
 * type, which the Is... properties then test to choose behaviour such as how totalizers are
 * cleared or whether logout is sent. File work is a loop of DoExecute calls on one shared state
 * field per operation (directory list, upload, download, delete), with that field's inputs set
 * before the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DORVIMEX.FlowMeter.Devices;
using DORVIMEX.FlowMeter.Entities;
using Entities;
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Devices.State;
using System.IO;
using System.Globalization;
using log4net;
using Rennefen.Zenlebex.Common.Tools;
using Dorvimex.FlowMeter.DataLogging.Parser;
using Dorvimex.FlowMeter.Electronic;
using DORVIMEX.FlowMeter.Devices.CRC;

namespace Dorvimex.FlowMeter.Business.Controller
{
    public abstract class BaseExFlowMeterController : BaseFlowMeterController
    {
        /// <summary>
        /// productName and fwName are filled by DetectDeviceType and keep the values read there
        /// until it runs again; before that they are null.
        /// </summary>
        protected string productName;
        protected string fwName;
        public string ProductName { get { return productName; } }
        public string FwName { get { return fwName; } }


        /// <summary>
        /// Set only by DetectDeviceType, and only for firmware names containing "LCUBM" with an
        /// underscore after the first character; otherwise it keeps its previous value, which
        /// starts as false.
        /// </summary>
        private bool isWaterUtilityMeter23AndBetter = false;

        public BaseExFlowMeterController(BaseElectronics device)
            : base(device)
        {
        }

        #region WRITING

        #region Reset MANUAL VERIFY Commands


        /// <summary>
        /// True for the original M5000 and both v2 variants; IsM5000v2Family below drops the
        /// original.
        /// </summary>
        public bool IsM5000Family
        {
            get
            {
                return DeviceType == ElectronicsType.M5000 || DeviceType == ElectronicsType.M5000v2MBUS || DeviceType == ElectronicsType.M5000v2RS485;
            }
        }
        public bool IsM5000v2Family
        {
            get
            {
                return DeviceType == ElectronicsType.M5000v2MBUS || DeviceType == ElectronicsType.M5000v2RS485;
            }
        }

        
        public bool IsUnknown
        {
            get { return DeviceType == ElectronicsType.Unknown; }
        }

        /// <summary>
        /// Covers every ElectronicsType tested in this class except M2000 and Unknown;
        /// ClearAllTotalizers and Logout branch on it.
        /// </summary>
        public bool IsDorvimexFamily
        {
            get { return DeviceType == ElectronicsType.M5000 || DeviceType == ElectronicsType.M5000v2MBUS || DeviceType == ElectronicsType.WaterUtilityMeter || DeviceType == ElectronicsType.M1000R || DeviceType == ElectronicsType.M5000v2RS485 || DeviceType == ElectronicsType.iSonic4000; }
        }

        /// <summary>
        /// Decided purely by type, with nothing read from the device: only the M5000-family types
        /// and the water utility meter count as battery powered.
        /// </summary>
        public bool IsBatteryPowered
        {
            get { return IsM5000Family || IsWaterUtilityMeter; }

        }
        public bool IsM2000
        {
            get { return DeviceType == ElectronicsType.M2000; }

        }
        // M1000R = M1000 + M1000RT6 + M1000BP
        // M1000RB = M1000RB
        public bool IsM1000R
        {
            get { return DeviceType == ElectronicsType.M1000R; }

        }
        /// <summary>
        /// iSonic4000 is grouped with M1000R here, so a test on this property also matches iSonic
        /// devices, while IsM1000R does not.
        /// </summary>
        public bool IsM1000RFamily
        {
            get { return DeviceType == ElectronicsType.M1000R || DeviceType == ElectronicsType.iSonic4000; }

        }

        public bool IsM5000
        {

            get { return DeviceType == ElectronicsType.M5000; }
        }

        public bool IsiSonic4000
        {

            get { return DeviceType == ElectronicsType.iSonic4000; }
        }

        public bool IsWaterUtilityMeter
        {
            get { return DeviceType == ElectronicsType.WaterUtilityMeter; }
        }

        /// <summary>
        /// Returns the flag cached by DetectDeviceType and reads nothing from the device; it stays
        /// false until detection has parsed a version of 23 or more.
        /// </summary>
        public bool IsWaterUtilityMeter23AndBetter
        {
            get { return isWaterUtilityMeter23AndBetter; }
        }

        public bool GetIsConnected()
        {
            return Device.GetCommunication().IsConnected;
        }

        #region WRITING

        /// <summary>
        /// Sends the reset code with auto-repeat off, and swallows any exception from the write, so
        /// a failed or unanswered reset never reaches the caller.
        /// </summary>
        public void WriteResetCommand()
        {
            try
            {
                WriteSystemActionCommand(CommandActionRequest.Reset, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a raw command code to the command register with SaveUInt16's default options, for
        /// codes that CommandActionRequest does not list.
        /// </summary>
        public bool WriteSystemActionCommand(ushort command)
        {
            return SaveUInt16(Registers.CommandRequest, command);
        }
        /// <summary>
        /// This enum overload passes the command's name along with its code, and lets the caller
        /// turn off automatic repeat on error, which is on by default.
        /// </summary>
        public bool WriteSystemActionCommand(CommandActionRequest command, bool isAutoRepeatOnError = true)
        {
            return SaveUInt16(Registers.CommandRequest, (ushort)command, isAutoRepeatOnError, command.ToString(), false);
        }

        #endregion

        public bool Save1PulsesPerUnitUserUnits(Double pulses)
        {
            return SaveFloat32(Registers.PulsesPerUnitUserUnits1, pulses);
        }
        public void WriteFullScaleVelocity(double fullScaleVelocity)
        {
            SaveFloat32(Registers.FullScaleVelocity, fullScaleVelocity);
        }

        public virtual double ReadDetectorFactor()
        {
            return ReadFloat(Registers.DetectorFactor);
        }

        public virtual string ReadDetectorDiameterEnum()
        {
            return ReadRegisterValue(Registers.DetectorDiameterEnum);
        }

        public virtual int ReadTotalizerUnit()
        {
            return ReadUInt16(Registers.TotalizerUnit, true);
        }

        public virtual double ReadPulsesPerUnitUserUnits1()
        {
            return ReadFloat(Registers.PulsesPerUnitUserUnits1);
        }

        public double ReadDefaultDetectorFactor()
        {
            return ReadFloat(Registers.DefaultDetectorFactor);
        }

        public double ReadDefaultAmplifierFactor()
        {
            return ReadFloat(Registers.DefaultAmplifierFactor);
        }

        public virtual double ReadDetectorZero()
        {
            return ReadFloat(Registers.DetectorZero);
        }

        /// <summary>
        /// Acts as a connection probe: the product code is read with auto-repeat and the value is
        /// thrown away, so only an error raised by ReadUInt16 reaches the caller.
        /// </summary>
        public void TestIfConnectionIsOk()
        {
            ReadProductCode(true);
        }

        public int ReadProductCode(bool isAutoRepeatOnError = true)
        {
            return ReadUInt16(Registers.ProductCode, isAutoRepeatOnError);
        }

        public double ReadCoilCurrent()
        {
            return ReadFloat(Registers.CoilCurrent);
        }

        public virtual string ReadSerialNumber()
        {
            return ReadString(Registers.SerialNumber, 5);
        }

        public virtual  string ReadProductName()
        {
            return ReadString(Registers.ProductName, 8);
        }

        public double ReadAmplifierFactor()
        {
            return ReadFloat(Registers.AmplifierFactor);
        }


        /// <summary>
        /// Reads the same register as ReadDetectorDiameterEnum, but returns a number instead of the
        /// text value.
        /// </summary>
        public ushort ReadDiameterEnum()
        {
            return ReadUInt16(Registers.DetectorDiameterEnum, true);
        }

        public ushort ReadM5000MeasurePeriod()
        {
            return ReadUInt16(Registers.M5000MeasurePeriod, true);
        }

        public UInt64 ReadInternalDiskFreeSpace()
        {
            return ReadUInt64(Registers.InternalDiskFreeSpace);
        }

        public UInt64 ReadInternalDiskSize()
        {
            return ReadUInt64(Registers.InternalDiskSize);
        }

        protected bool WriteDetectorDiameterEnum(ushort detectorDiameterEnum)
        {
            return SaveUInt16(Registers.DetectorDiameterEnum, detectorDiameterEnum);
        }

        protected bool WriteDetectorDiameterOther(ushort detectorDiameterMM)
        {
            return SaveUInt16(Registers.DetectorDiameterEnum, detectorDiameterMM);
        }


        /// <summary>
        /// true writes 1 and false writes 0 to the password-control register.
        /// </summary>
        public bool SetPasswordControl(bool isOn)
        {
            return SaveUInt16(Registers.PasswordControl, (ushort)(isOn ? 1 : 0));
        }


        public bool SetM5000MeasurePeriod(ushort period)
        {
            return SaveUInt16(Registers.M5000MeasurePeriod, period);
        }

        public bool SaveExcitationFrequency(ushort value)
        {
            return SaveUInt16(Registers.ExcitationFrequency, value);
        }

        /// <summary>
        /// Writes the host's local clock (DateTime.Now), not UTC, to the device.
        /// </summary>
        public bool SaveActualDateTime()
        {
            return SaveDateTime(Registers.DateTime, DateTime.Now);
        }


        public bool SaveSimulation(ushort state)
        {
            return SaveUInt16(Registers.Simulation, state);
        }

        public bool M5000SavePulsesWidth(ushort width)
        {
            return SaveUInt16(Registers.M5000PulseWidth, width);
        }

        public bool M1000SetMedianFilter(ushort width)
        {
            return SaveUInt16(Registers.FilterMedian, width);
        }
        public bool M1000SetMovingFilter(ushort width)
        {
            return SaveUInt16(Registers.FilterMoving, width);
        }
        public bool M1000SetDisplayFilter(ushort width)
        {
            return SaveUInt16(Registers.FilterDisplay, width);
        }

        public bool SaveOut1OutputFunction(DigitalOutputFunction function)
        {
            return SaveUInt16(Registers.DigitalOutput1Function, (ushort)function);
        }

        public bool SaveOut1OutputMode(DigitalOutputMode mode)
        {
            return SaveUInt16(Registers.DigitalOutput1Mode, (ushort)mode);
        }
        public bool SaveOut2OutputFunction(DigitalOutputFunction function)
        {
            return SaveUInt16(Registers.DigitalOutput2Function, (ushort)function);
        }

        public bool SaveOut2OutputMode(DigitalOutputMode mode)
        {
            return SaveUInt16(Registers.DigitalOutput2Mode, (ushort)mode);
        }

        public bool SaveOut3OutputFunction(DigitalOutputFunction function)
        {
            return SaveUInt16(Registers.DigitalOutput3Function, (ushort)function);
        }

        public bool SaveOut3OutputMode(DigitalOutputMode mode)
        {
            return SaveUInt16(Registers.DigitalOutput3Mode, (ushort)mode);
        }

        public bool SaveOut4OutputFunction(DigitalOutputFunction function)
        {
            return SaveUInt16(Registers.DigitalOutput4Function, (ushort)function);
        }

        public bool SaveOut4OutputMode(DigitalOutputMode mode)
        {
            return SaveUInt16(Registers.DigitalOutput4Mode, (ushort)mode);
        }

        public bool Save2PulsesPerUnitUserUnits(Double pulses)
        {
            return SaveFloat32(Registers.PulsesPerUnitUserUnits2, pulses);
        }

        /// <summary>
        /// Values are written unchanged to the power-line frequency register: Fr50 as 0 and Fr60 as
        /// 1.
        /// </summary>
        public enum PowerLineFrequency
        {
            Fr50 = 0,
            Fr60 = 1
        }

        public bool WritePowerLineFrequency(PowerLineFrequency value)
        {
            return SaveUInt16(Registers.PowerLineFrequency, (ushort)value);
        }
        /// <summary>
        /// Units are converted with their ToInt extension before writing. The volume unit goes to
        /// the totalizer-unit register, the same one ReadTotalizerUnit reads back.
        /// </summary>
        public bool SaveVolumeUnit(VolumeUnits unit)
        {
            return SaveUInt16(Registers.TotalizerUnit, unit.ToInt());
        }
        public bool SaveFlowUnit(FlowUnits unit)
        {
            return SaveUInt16(Registers.FlowUnit, unit.ToInt());
        }
        public bool SaveDetectorFactor(double detectorFactor)
        {
            return SaveFloat32(Registers.DetectorFactor, detectorFactor);
        }

        public bool SaveDetectorZero(double detectorZero)
        {
            return SaveFloat32(Registers.DetectorZero, detectorZero);
        }
        public bool SaveLowFlowCutoff(double value)
        {
            return SaveFloat32(Registers.LowFlowCutoff, value);
        }
        public bool SaveFlowDirection(FlowDirection value)
        {
            return SaveUInt16(Registers.FlowDirection, (ushort)value);
        }
        public bool SetBurnedCapacity(double value)
        {
            return SaveFloat32(Registers.BurnedCapacity, value);
        }
        public bool SetBatteryCapacity(double value)
        {
            return SaveFloat32(Registers.BatteryCapacity, value);
        }

        public bool M5000SavePulsesPerUnitUserUnits(Double pulses)
        {
            return SaveFloat32(Registers.M5000PulsesPerUnitUserUnits, pulses);
        }

        /// <summary>
        /// Any exception from the write is swallowed and the result is dropped, so the caller
        /// cannot tell whether the interface was turned off.
        /// </summary>
        public void M5000SetSerialInterfaceOff()
        {
            try
            {
                base.SaveUInt16(Registers.M5000SerialInterface, 0);
            }
            catch (Exception)
            {
            }
        }

        #region Empty Pipe

        /// <summary>
        /// Empty-pipe detection is a 0/1 mode register: Disable writes 0 and Enable writes 1.
        /// </summary>
        public bool DisableEmptyPipe()
        {
            return SaveUInt16(Registers.EmptyPipeMode, 0);
        }

        public bool EnableEmptyPipe()
        {
            return SaveUInt16(Registers.EmptyPipeMode, 1);
        }
        #endregion
        #region Current Loop
        public bool Write_CurrentLoopPointA(float value)
        {
            return SaveFloat32(Registers.CurrentLoopPointA, value);
        }
        public double ReadCurrentLoopPointA()
        {
            return ReadFloat(Registers.CurrentLoopPointA);
        }

        public bool Write_CurrentLoopPointB(float value)
        {

            return SaveFloat32(Registers.CurrentLoopPointB, value);
        }
        public double ReadCurrentLoopPointB()
        {
            return ReadFloat(Registers.CurrentLoopPointB);
        }

        public bool WriteAmplifierFactor(double amplifierFactor)
        {
            return SaveFloat32(Registers.AmplifierFactor, amplifierFactor);
        }


        /// <summary>
        /// Both store commands discard the write result, while WriteReloadFromEeprom returns it.
        /// </summary>
        public void WriteStoreToEeprom()
        {
            WriteSystemActionCommand(CommandActionRequest.CONFIG_SAVE);
        }

        public void WriteStoreToEepromRemote()
        {
            WriteSystemActionCommand(CommandActionRequest.CONFIG_SAVE_Remote);
        }

        public bool WriteReloadFromEeprom()
        {
            return WriteSystemActionCommand(CommandActionRequest.CONFIG_RESTORE);

        }

        /// <summary>
        /// M2000 clears all totalizers with one command. The other IsDorvimexFamily types clear T1
        /// and then T2. A type in neither group sends nothing and returns true. The &amp;= operator
        /// evaluates both sides, so T2 is still cleared if clearing T1 failed, and one failure
        /// makes the result false.
        /// </summary>
        public bool ClearAllTotalizers()
        {
            bool ret = true;

            if (IsM2000)
            {
                ret &= WriteClearAllTotalizersCommand();
            }
            else if (IsDorvimexFamily) //should be all
            {
                ret &= WriteClearT1Command();
                ret &= WriteClearT2Command();
            }

            return ret;
        }

        public bool WriteClearT1Command()
        {
            return WriteSystemActionCommand(CommandActionRequest.ClearT1);
        }

        public bool WriteClearT2Command()
        {
            return WriteSystemActionCommand(CommandActionRequest.ClearT2);
        }

        public bool WriteClearAllTotalizersCommand()
        {
            return WriteSystemActionCommand(CommandActionRequest.ClearAllTotalizers);

        }

        /// <summary>
        /// These three CurrentLoop-named methods send the CoilCurrentSetPointA,
        /// CoilCurrentSetPointB and CoilCurrentCalComplete codes.
        /// </summary>
        public bool WriteCommand_CurrentLoopSetPointA()
        {
            return WriteSystemActionCommand(CommandActionRequest.CoilCurrentSetPointA);
        }

        public bool WriteCommand_CurrentLoopSetPointB()
        {
            return WriteSystemActionCommand(CommandActionRequest.CoilCurrentSetPointB);
        }

        public bool WriteCommand_CurrentLoopCalibrationFinished()
        {
            return WriteSystemActionCommand(CommandActionRequest.CoilCurrentCalComplete);
        }

        public virtual string ReadFWName()
        {

            return ReadString(Registers.FwName, 16);
        }


        #endregion

        #endregion

        #endregion

        #region READ

        public virtual string ReadAppVersion()
        {
            return ReadString(Registers.AppVersion, 10);
        }
        #region READING

        public double ReadActualFlowM3s()
        {
            return ReadFloat(Registers.ActualFlowM3s);   //debug remember it is in m3/s !!!
        }

        public double ReadLowFlowCutoff()
        {
            return ReadFloat(Registers.LowFlowCutoff);
        }

        public virtual  ushort ReadFlowUnit()
        {
            return ReadUInt16(Registers.FlowUnit, true);
        }

        public virtual double ReadFullScaleFlowUserUnits()
        {
            return ReadFloat(Registers.FullScaleFlowUserUnits);
        }

        public double ReadFullScaleVelocity()
        {
            return ReadFloat(Registers.FullScaleVelocity);
        }

        /// <summary>
        /// Reads every entry of Device.RegisterValues in turn, so each RegisterValue holds fresh
        /// data before formatting; an exception from ReadRegister ends the loop and passes to the
        /// caller, and no text is returned.
        /// </summary>
        public string ReadAllParamatersAndFormatFile(string deviceInfo)
        {
            this.Device.RegisterValues.ForEach(regVal => this.ReadRegister(regVal));

            return FormatCurrentParametersFile(deviceInfo);
        }

        #endregion

        public ushort ReadMeasureCounter()
        {
            return ReadUInt16(Registers.MeasureCounter, true);
        }

        #region Filter Tester Voltages

        /// <summary>
        /// Decodes in host byte order through BitConverter, which puts the least significant byte
        /// first on little-endian hosts.
        /// </summary>
        public UInt16 Get2byteLSBAsUInt16(byte[] m, int startPosition)
        {
            return (System.BitConverter.ToUInt16(m, startPosition));
        }

        public float Get4byteLSBAsFloat(byte[] m, int startPosition)
        {
            return (System.BitConverter.ToSingle(m, startPosition));
        }

        /// <summary>
        /// Reverses the two bytes into a temporary array before BitConverter, so big-endian input
        /// decodes on a little-endian host. For example, bytes 0x12, 0x34 at startPosition become
        /// Temp = {0x34, 0x12}, which reads as 0x1234.
        /// </summary>
        public UInt16 Get2byteMSBAsUInt16(byte[] m, int startPosition)
        {
            byte[] Temp = new byte[2];
            int t = 1;
            for (int i = 0; i < 2; i++)
            {
                Temp[t] = m[startPosition + i];
                t--;
            }
            return (System.BitConverter.ToUInt16(Temp, 0));
        }
        /// <summary>
        /// Does the same reversal over four bytes; startPosition + 3 must be inside m.
        /// </summary>
        public float Get4byteMSBAsFloat(byte[] m, int startPosition)
        {
            byte[] Temp = new byte[4];
            int t = 3;
            for (int i = 0; i < 4; i++)
            {
                Temp[t] = m[startPosition + i];
                t--;
            }
            return (System.BitConverter.ToSingle(Temp, 0));
        }
        public Int32 Get4byteMSBAsInt32(byte[] m, int startPosition)
        {
            byte[] Temp = new byte[4];
            int t = 3;
            for (int i = 0; i < 4; i++)
            {
                Temp[t] = m[startPosition + i];
                t--;
            }
            return (System.BitConverter.ToInt32(Temp, 0));
        }
        /// <summary>
        /// Returns the detailed filter data set for use in the Filter Tester.
        /// Element 0 is the leading UInt16 value, elements 1 to 7 are the following floats.
        /// </summary>
        /// <returns></returns>
        public object[] ReadDetailFilterTesterInfo()
        {
            int i;
            object[] DetailFilterTesterInfo = new object[8];
            // The parse uses bytes 0 to 29 of the reply: one big-endian UInt16 at offset 0, then
            // seven big-endian floats at offsets 2, 6, and so on up to 26.
            byte[] hex = ReadHex(Registers.FilterTesterDetailInfo, 15);

            DetailFilterTesterInfo[0] = Get2byteMSBAsUInt16(hex, 0); //big endian first data

            // Float i starts at byte 2 + 4i, so the last one (i = 6) takes bytes 26 to 29.
            for (i = 0; i < 7; i++)  //7 floats
                DetailFilterTesterInfo[i + 1] = Get4byteMSBAsFloat(hex, 2 + i * 4);

            return DetailFilterTesterInfo;
        }
        /// <summary>
        /// Returns the raw EEP filter data set for use in the Filter Tester.
        /// Element 0 is the leading UInt16 value, elements 1 to 24 are the following Int32 values.
        /// </summary>
        /// <returns></returns>
        public object[] ReadRawFilterTesterInfo()
        {
            int i;
            object[] RawFilterTesterInfo = new object[25];
            // The parse uses bytes 0 to 97: a big-endian UInt16, then 24 big-endian Int32 values
            // at offsets 2, 6, and so on up to 94.
            byte[] hex = ReadHex(Registers.FilterTesterRawInfo, 49);

            RawFilterTesterInfo[0] = Get2byteMSBAsUInt16(hex, 0); //big endian first data
            for (i = 0; i < 24; i++)  //24 ints
                RawFilterTesterInfo[i + 1] = Get4byteMSBAsInt32(hex, 2 + i * 4);

            return RawFilterTesterInfo;
        }

        public double ReadDAValue()
        {
            return ReadFloat(Registers.DAValue);
        }
        #endregion

        #endregion

        #region FILES

        /// <summary>
        /// Builds semicolon-separated text in this order: a line with the given name and the
        /// current time in invariant culture, a column header, a row of empty fields, then one row
        /// per register. The rows use whatever RegisterValues currently hold, so the registers must
        /// be read first. For example, a register Unit with AddressHex "1A" and value 3 gives
        /// "Unit;0x1A;3;3".
        /// </summary>
        public string FormatCurrentParametersFile(string deviceName)
        {
            StringBuilder str = new StringBuilder();
            str.AppendFormat("{0};{1};;\r\n", deviceName, DateTime.Now.ToString(CultureInfo.InvariantCulture));
            str.AppendLine("Name;Address;Value;Raw Value");
            str.AppendLine(";;;");

            foreach (RegisterValue regValue in Device.RegisterValues)
            {
                str.AppendLine(string.Format("{0};0x{1};{2};{3}", regValue.Name, regValue.AddressHex, regValue.Value, regValue.GetValueAsObject()));
            }

            return str.ToString();
        }

        /// <summary>
        /// Opens the file read-only just to get its length; a missing file throws from
        /// File.OpenRead.
        /// </summary>
        public static long GetFileLength(string path)
        {
            long ret = 0;
            using (FileStream reader = System.IO.File.OpenRead(path))
            {
                ret = reader.Length;
                reader.Close();
            }
            return ret;
        }
      
        /// <summary>
        /// The progress callback receives the current and maximum byte positions; setting isBreak
        /// to true stops the transfer.
        /// </summary>
        public delegate void OnProgressDelegate(uint current, uint max, out bool isBreak);
        /// <summary>
        /// Sends a local file to the device in chunks through writeFileState, reports progress
        /// after each chunk, and then checks the device's directory listing to confirm the result.
        /// </summary>
        public void UploadFile(string sourceFile, string targetFileName, OnProgressDelegate onProgress)
        {
            // writeFileState is a shared field, so every input is reset here and nothing carries
            // over from an earlier upload.
            writeFileState.FileName = sourceFile;
            writeFileState.Index = 0;
            writeFileState.IsOpen = false;
            writeFileState.Offset = 0;
            writeFileState.TargetFileName = targetFileName;
            writeFileState.IsOpen = false;

            bool isBreak = false;
            // The local file size is taken once, up front; it ends the loop and is compared with
            // the device's listing afterwards.
            uint fileSize = (uint)GetFileLength(sourceFile);

            while (true)
            {

                writeFileState.DoExecute();
                // Every step must leave the file open and error-free; otherwise the upload stops
                // with an exception.
                if (writeFileState.IsError || !writeFileState.IsOpen)
                    throw new Exception("Upload Failed");
                bool isExitLoop = false;
                // Offset advances by one chunk per step. For a 1000-byte file with Length 256, the
                // offsets are 256, 512, 768 and 1024, and the loop ends after the fourth step.
                writeFileState.Offset += writeFileState.Length;
                if (writeFileState.Offset >= fileSize)
                {
                    isExitLoop = true;
                }

                if (onProgress != null)
                {
                    // Exceptions thrown by the callback are ignored, so a faulty progress handler
                    // cannot abort the upload; only isBreak can.
                    try
                    {
                        onProgress(writeFileState.Offset, fileSize, out isBreak);
                    }
                    catch (Exception)
                    {
                    }

                    if (isBreak) break;
                }
                if (isExitLoop) break;
            }

            // After the loop, the device directory is listed and the target is looked up by name
            // with ToUpper on both sides. A missing entry, or a length that differs from the local
            // size, fails the upload unless the user broke off.
            List<Dorvimex.FlowMeter.DataLogging.Parser.File> files = GetFileFist();
            Dorvimex.FlowMeter.DataLogging.Parser.File foundFile = files.Find(f => f.FileName.ToUpper() == targetFileName.ToUpper());

            if (!isBreak && (foundFile == null || foundFile.Length != fileSize))
                throw new Exception("Upload Failed");

        }

        /// <summary>
        /// Steps dirListState.Index up from 0, and each DoExecute fetches the entry at that index.
        /// A non-empty line is parsed into a File and the index advances; an empty line ends the
        /// list. An error stops the loop and returns the files read so far, without an exception.
        /// </summary>
        public List<Dorvimex.FlowMeter.DataLogging.Parser.File> GetFileFist()
        {
            dirListState.Index = 0;
            List<Dorvimex.FlowMeter.DataLogging.Parser.File> ret = new List<Dorvimex.FlowMeter.DataLogging.Parser.File>();

            do
            {

                dirListState.DoExecute();
                if (!dirListState.IsError)
                {
                    if (!string.IsNullOrEmpty(dirListState.GetLine()))
                    {
                        Dorvimex.FlowMeter.DataLogging.Parser.File newFile = dirListState.GetFile();
                        ret.Add(newFile);

                        dirListState.Index += 1;
                    }
                }
                else
                {
                    break;
                }
            } while (dirListState != null && !string.IsNullOrEmpty(dirListState.GetLine()));

            return ret;
        }
        /// <summary>
        /// Copies one device file into destDirectory chunk by chunk through downloadFileState,
        /// appending each chunk to the local file and reporting progress.
        /// </summary>
        public void DownloadFile(Dorvimex.FlowMeter.DataLogging.Parser.File f, string destDirectory, OnProgressDelegate onProgress)
        {

            downloadFileState.FileName = f.FileName;
            downloadFileState.Index = 0;
            downloadFileState.Offset = 0;
            downloadFileState.IsOpen = false;
            // Each request asks for the device's maximum data length; a reply shorter than that
            // marks the last chunk.
            downloadFileState.Length = Device.GetMaxDataLength();

            while (true)
            {
                // oldIsOpen records whether the file was open before this step, so the first
                // DoExecute, which starts with IsOpen false, writes no data; only later steps
                // carry file contents.
                bool oldIsOpen = downloadFileState.IsOpen;
                downloadFileState.DoExecute();
                if (!downloadFileState.IsError)
                {
                    bool exitLoop = false;

                    if (oldIsOpen)
                    {
                        string target = GetDownloadTargetPath(destDirectory, downloadFileState.FileName);
                        byte[] data = downloadFileState.GetFileData();
                        // The chunk at Offset 0 creates or overwrites the local file, and later
                        // chunks are appended at its end; every write also sets the modified time
                        // to the device file's date.
                        if (downloadFileState.Offset == 0)
                        {
                            System.IO.File.WriteAllBytes(target, data);
                            System.IO.File.SetLastWriteTime(target, f.Date);
                        }
                        else
                        {
                            using (FileStream reader = System.IO.File.OpenWrite(target))
                            {
                                reader.Seek(0, SeekOrigin.End); //goto the end of front data file
                                reader.Write(data, 0, data.Length);  //write the rest of data file
                            }
                            System.IO.File.SetLastWriteTime(target, f.Date);
                        }
                        // For a 1000-byte file with Length 256, the chunks are 256, 256, 256 and
                        // 232; the short last one ends the loop. If the size is an exact multiple
                        // of Length, the loop goes on until the device returns a shorter reply.
                        downloadFileState.Offset += downloadFileState.Length;

                        if (data.Length < downloadFileState.Length)
                        {
                            //in some case the firmware return Offset rather than Length, so change the way that we stop the loop
                            exitLoop = true;
                        }

                         if (onProgress != null)
                        {
                            bool isBreak = false;
                            try
                            {
                                // Offset can run past the file size on the last chunk (1024 for a
                                // 1000-byte file), so it is capped at f.Length before it is
                                // reported.
                                uint valu = downloadFileState.Offset;
                                if(valu > f.Length)
                                    valu = (uint)f.Length;

                                onProgress(valu, (uint)f.Length, out isBreak);
                            }
                            catch (Exception)
                            {
                            }

                            // A break request returns at once and leaves the partial local file in
                            // place.
                            if (isBreak) return;
                        }


                    }
                    else
                    {
                        //File is new empty file
                        if (!downloadFileState.IsOpen) return;
                    }
                    if (exitLoop) return;

                }
                else
                {
                    // Any step that reports an error surfaces as a TimeoutException, whatever the
                    // cause.
                    throw new TimeoutException();
                }
            }
        }

        /// <summary>
        /// Joins the directory and the device file name with a backslash and resolves both with
        /// Path.GetFullPath; the name must resolve strictly inside destDirectory. For example,
        /// "..\X.DLT" resolves to the parent directory and an empty name resolves to the directory
        /// itself, and both throw IOException. The unresolved joined path is what gets returned.
        /// </summary>
        private static string GetDownloadTargetPath(string destDirectory, string fileName)
        {
            string target = destDirectory + '\\' + fileName;
            string baseFull = Path.GetFullPath(destDirectory + '\\');
            string targetFull = Path.GetFullPath(target);
            // The length test rejects names that resolve to the directory itself, and the prefix
            // test, which ignores case, rejects names that resolve outside it.
            if (targetFull.Length <= baseFull.Length || !targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Invalid file name: " + fileName);
            return target;
        }

        /// <summary>
        /// Deletes only files whose names contain ".DLT" anywhere, matched case-sensitively; all
        /// other files are kept.
        /// </summary>
        public void DeleteAllLogFiles()
        {
            List<Dorvimex.FlowMeter.DataLogging.Parser.File> list = GetFileFist();
            List<Dorvimex.FlowMeter.DataLogging.Parser.File> onlyLogfiles = new List<Dorvimex.FlowMeter.DataLogging.Parser.File>();

            foreach (Dorvimex.FlowMeter.DataLogging.Parser.File f in list)
            {
                if (f.FileName.Contains(".DLT"))
                    onlyLogfiles.Add(f);
            }

            DeleteFiles(onlyLogfiles);
        }
        public void DeleteFiles(List<Dorvimex.FlowMeter.DataLogging.Parser.File> files)
        {
            foreach (Dorvimex.FlowMeter.DataLogging.Parser.File f in files)
            {
                DeleteFile(f.FileName);
            }
        }
        /// <summary>
        /// Sets the name and runs one step without checking the error state, so a failed delete is
        /// not reported.
        /// </summary>
        public void DeleteFile(string fileName)
        {
            deleteFileState.FileName = fileName;

            deleteFileState.DoExecute();
        }

        #endregion

        #region util

        /// <summary>
        /// Checks run in a fixed order, and a later match overrides an earlier one. The product
        /// name first gives M5000 or else M2000, then M1000 and then "isonic" in any case; the
        /// firmware-name checks for BP015, BP015 with 485, LCUBM and "iSonic_A_" follow. For
        /// example, a product "M5000" whose firmware name contains "BP015" and "485" ends as
        /// M5000v2RS485.
        /// </summary>
        protected void DetectDeviceType()
        {

            productName = ReadProductName();
            fwName = ReadFWName();

            deviceType = productName.Contains("M5000") ? ElectronicsType.M5000 : ElectronicsType.M2000;

            if (productName.Contains("M1000"))
                DeviceType = ElectronicsType.M1000R;

            if (productName.ToLower().Contains("isonic"))
                DeviceType = ElectronicsType.iSonic4000;

            if (fwName.Contains("BP015"))
                DeviceType = ElectronicsType.M5000v2MBUS;

            if (fwName.Contains("BP015") && fwName.Contains("485"))
            {
                DeviceType = ElectronicsType.M5000v2RS485;
            }

            if (fwName.Contains("LCUBM"))
            {
                DeviceType = ElectronicsType.WaterUtilityMeter;

                // For water utility firmware, the text before the first underscore is passed
                // through RemoveNonDigitChars and parsed as a version; 23 or above sets the flag.
                // No underscore, or one at index 0, leaves the flag unchanged.
                int indexCD = fwName.IndexOf('_');
                if (indexCD > 0)
                {
                    string wmVersionAsStr = fwName.Substring(0, indexCD);
                    wmVersionAsStr = Dorvimex.ToolsLibrary.StringTool.RemoveNonDigitChars(wmVersionAsStr);
                    int wmVersionAsInt = Convert.ToInt32(wmVersionAsStr);

                    isWaterUtilityMeter23AndBetter = wmVersionAsInt >= 23;
                }



            }

            if (fwName.Contains("iSonic_A_"))
            {
                DeviceType = ElectronicsType.iSonic4000;
            }

        }

        /// <summary>
        /// Reads the whole image, returns its size through fileSize, and checks length, CRC and an
        /// identifying text according to the type of the connected Device. Types other than the
        /// M5000 family and M1000R return true with no checks, although the firmware name is still
        /// read first.
        /// </summary>
        public bool CheckFwFile(string sourceFile, out ulong fileSize)
        {
            byte[] data = System.IO.File.ReadAllBytes(sourceFile);
            fileSize = (ulong)data.Length;

            string nexSearch = string.Empty;
            bool uniIsOk = true;

            string fwName = ReadFWName();
            // The M5000 image layout is chosen from the firmware name read fresh from the device
            // here; the cached fwName field is not used.
            bool isBP015 = fwName.Contains("BP015");

            UInt32 fileLength;
            UInt16 crc, crcExpected;
            switch (Device.DeviceType)
            {
                case ElectronicsType.M5000:
                case ElectronicsType.M5000v2MBUS:
                case ElectronicsType.M5000v2RS485:
                    
                    nexSearch = (isBP015)? "BP015_EFM32G890" :  "BP012_MSP430F449"; 

                    if (isBP015)
                    {
                        // In this layout the first four bytes give the total length, least
                        // significant byte first. That length must equal the file size and be a
                        // multiple of 512, and the CRC over all bytes except the last four must
                        // match the last two bytes read low byte first. For example, a header of
                        // 00 02 00 00 means 512.
                        fileLength = (UInt32)(data[3] << 24 | data[2] << 16 | data[1] << 8 | data[0]);
                        uniIsOk = data.Length == fileLength;
                        uniIsOk &= (data.Length % 512 == 0);
                        crc = Crc1021.Crc1021_Get(data, 0, data.Length - 4);
                        crcExpected = (UInt16)(data[data.Length - 1] << 8 | data[data.Length - 2]);
                        uniIsOk &= crc == crcExpected;
                    }
                    else   //BP012
                    {
                        // In this layout the file must have a fixed size, and the CRC over the
                        // bytes after the first two is compared with the first two bytes, read low
                        // byte first.
                        uniIsOk = (data.Length == 57088);
                        crc = Crc1021.Crc1021_Get(data, 2, data.Length - 2);
                        crcExpected = (UInt16)(data[1] << 8 | data[0]);
                        uniIsOk &= crc == crcExpected;
                    }
                    break;
                case ElectronicsType.M1000R:
                    nexSearch = "M1000R";
                    // M1000R images use the same header, length and CRC rules as BP015, except
                    // that the size must be a multiple of 2048.
                    fileLength = (UInt32)(data[3] << 24 | data[2] << 16 | data[1] << 8 | data[0]);
                    uniIsOk = data.Length == fileLength;
                    uniIsOk &= (data.Length % 2048 == 0);
                    crc = Crc1021.Crc1021_Get(data, 0, data.Length - 4);
                    crcExpected = (UInt16)(data[data.Length - 1] << 8 | data[data.Length - 2]);
                    uniIsOk &= crc == crcExpected;
                    break;

                default: return true;

            }

            // The text chosen in the switch must give a FindString result above zero; &= keeps any
            // earlier failed check in the result.
            uniIsOk &= ArrayTools.FindString(data, nexSearch, 0) > 0;

            return uniIsOk;
        }

        public int ReadSecurityStatus()
        {
            return ReadUInt16(Registers.SecurityStatus, true);
        }

        public int ReadOpenChannelMode()
        {
            return ReadUInt16(Registers.iSonicOpenchannelEquation, true);
        }

        /// <summary>
        /// Logout goes only to IsDorvimexFamily and M2000 types, any other type sends nothing, and
        /// the write result is discarded.
        /// </summary>
        public void Logout()
        {
            if (IsDorvimexFamily || IsM2000)
            {
                WriteSystemActionCommand(CommandActionRequest.Logout);
            }
        }

        #region static

        /// <summary>
        /// Creates a new device object for the requested type; each known type gets its own class,
        /// and any other value, Unknown included, gets an UnknownDevice that keeps the requested
        /// type.
        /// </summary>
        public static BaseElectronics GetDeviceByDesiredType(ElectronicsType deviceTypeIdWeWant)
        {
            BaseElectronics device = null;
            switch (deviceTypeIdWeWant)
            {
                case ElectronicsType.M2000:
                    device = new M2000Device();
                    break;
                case ElectronicsType.M5000:
                    device = new M5000Device();
                    break;
                case ElectronicsType.M5000v2MBUS:
                    device = new M5000v2MBUSDevice();
                    break;
                case ElectronicsType.M5000v2RS485:
                    device = new M5000v2RS485Device();
                    break;
                case ElectronicsType.M1000R:
                    device = new M1000Device();
                    break;
                case ElectronicsType.WaterUtilityMeter:
                    device = new UtilityMeterDevice();
                    break;
                case ElectronicsType.iSonic4000:
                    device = new iSonic4000();
                    break;
                default:
                    device = new UnknownDevice(deviceTypeIdWeWant);
                    break;
            }

            return device;
        }

        /// <summary>
        /// Returns one password for M2000 and another for every other type, Unknown included.
        /// </summary>
        protected string GetGodLevelPassword()
        {
            if (IsM2000)
                return "<M2000_SERVICE_PASSWORD>";
            else
                return "<SERVICE_PASSWORD>";
        }

        /// <summary>
        /// Maps a step index to a baud rate: steps 0 to 6 give 9600, 115200, 38400, 19200, 4800,
        /// 2400 and 1200. Any other step falls back to 9600, so step 0 and out-of-range steps give
        /// the same rate.
        /// </summary>
        protected int GetBaurateFromStep(int i)
        {
            switch (i)
            {
                case 0:
                    return 9600;
                case 1:
                    return 115200;
                case 2:
                    return 38400;
                case 3:
                    return 19200;
                case 4:
                    return 4800;
                case 5:
                    return 2400;
                case 6:
                    return 1200;
                default:
                    return 9600;
            }
        }


        #endregion
        #endregion
    }
    /// <summary>
    /// The enum overload of WriteSystemActionCommand casts these codes to ushort and writes them to
    /// the command register, passing each code's name along with it.
    /// </summary>
    public enum CommandActionRequest
    {
        /// <summary>
        /// Save
        /// </summary>
        CONFIG_SAVE = 1,
        /// <summary>
        /// Restore
        /// </summary>
        CONFIG_RESTORE = 2,
        /// <summary>
        /// Release Verification Device As Owner
        /// </summary>
        RELEASE_VERIFICATION_DEVICE_AS_OWNER = 4,
        SaveTotalizers = 6,//0x06,
        ClearT1=7,//0x07,
        ClearT2 = 8, //0x08,
        ClearTn =9,
        ClearAllTotalizers = 10, //0x0A,
        ClearDiagnosticCounterPortA = 11, //0x0b
        ClearDiagnosticCounterPortB = 12, //0x0c
        ClearAllErrorCounts = 13,//0x0d

        /// <summary>
        /// Coil Current Set Point A
        /// </summary>
        CoilCurrentSetPointA = 14,
        /// <summary>
        /// Coil Current Set Point B
        /// </summary>
        CoilCurrentSetPointB = 15,
        /// <summary>
        /// Coil Current Calibration Complete
        /// </summary>
        CoilCurrentCalComplete = 16,

        ClearTpwrOff = 0x15,

        ResetBatchAmount = 0x1B,
        BackupFactoryCalibrationDataAsDefault = 0x16,

        /// <summary>
        /// Old value is 53, but must now pass 23 to reset the unit. To clear Tpwr should pass 0x15.
        /// </summary>
        Reset = 0x17,
        /// <summary>
        /// Restore Default Settings
        /// </summary>
        RestoreDefaultSettings = 24,

        /// <summary>
        /// 26 = 0x1a
        /// </summary>
        MakeFilesystem = 26,
        Logout = 28,
        CONFIG_SAVE_Remote = 29, //0x1d
        


        M5000ButtonUp = 34,
        M5000ButtonLeft = 35, //0x23
        M5000ButtonExitSave = 36, //0x24

        MakeScreenshot = 38, //0x26
        LogCreate = 39, //0x27
        iSonicCalculateUpperRangeValue = 41,
        iSonicUseDefaultWaterLevel = 42,

        // Commands with no code above; they take free codes after 42.
        ClearDiagnosticCounters = 43, //0x2b
        ClearCommunicationCounters = 44, //0x2c
        ClearEN = 45, //0x2d
        ClearMassTotal = 46, //0x2e
        ClearOverTotal = 47, //0x2f
        ResetTotals = 48, //0x30
        DetectorfactorDefault = 49, //0x31
        JumpToStartUp = 50, //0x32
        DeleteAllRevisons = 51, //0x33
        LoadDefaultValuesForSelectedFormula = 52, //0x34
        DeleteCBH300Logs = 53, //0x35
        DeleteDailyEnergySummaryLog = 54, //0x36
    }
    /// <summary>
    /// Only these three output functions are named; SaveOutNOutputFunction casts them to ushort and
    /// writes them to the matching digital output's function register.
    /// </summary>
    public enum DigitalOutputFunction
    {
        PulseForward = 4,
        VerificationTest = 10,
        Quadrature = 13
    }

    public enum DigitalOutputMode
    {
        NormallyOpen = 0,
        NormallyClosed = 1
    }

    /// <summary>
    /// SaveFlowDirection casts this value to ushort and writes it to the flow-direction register.
    /// </summary>
    public enum FlowDirection
    {
        UniDirectional = 0,
        BiDirectional = 1
    }
}
