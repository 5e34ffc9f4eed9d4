using System;

namespace Entities
{
	/// <summary>
	/// Addresses of 16-bit device registers. Several names share one address, so parsing or
	/// ToString on a shared value can give either name.
	/// </summary>
	public enum Registers
	{
      /// <summary>
      /// This marker lies outside the map and means no register.
      /// </summary>
      None                                        = 0xFFFF,
      ProductCode                                 = 0x0000,
      ProductName                                 = 0x0001,
      /// <summary>
      /// Multi-register values take up the following addresses, so the next entry comes several
      /// addresses later.
      /// </summary>
      SerialNumber                                = 0x43,
      AmplifierFactor                             = 0x79,

      /// <summary>
      /// Same address as TotalizerUnit.
      /// </summary>
      VolumeUnit                                  = 0x84,
      EmptyPipeMode                               = 0x124,
      EmptyPipeActualResistance                   = 0x11A,
      EmptyPipeCalibration                        = 0x11E,
      EmptyPipeTreshold                           = 0x224,
      EmptyPipeMeasureValueVolts                  = 0x120,
      PowerLineFrequency                          = 0x81,

      CommandRequest                              = 0x125,
      FlowUnit                                    = 0x83,
      /// <summary>
      /// Same address as DigitalOutput1PulsesActualUnit.
      /// </summary>
      PulsesPerUnitUserUnits1                     = 0x9C,
      /// <summary>
      /// Same address as DigitalOutput2PulsesActualUnit.
      /// </summary>
      PulsesPerUnitUserUnits2                     = 0xA9,
      /// <summary>
      /// The M5000 register block starts at 0x200, separate from the shared map below it.
      /// </summary>
      M5000PulsePulsesPerM3                       = 0x202,
      DetectorDiameterEnum                        = 0x6F,
      DetectorDiameterOther                       = 0x70,
      DetectorFactor                              = 0x71,
      DetectorZero                                = 0x75,
      DampingFactor                               = 0x93,
      LowFlowCutoff                               = 0x8E,
      FlowDirection                               = 0x92,
      /// <summary>
      /// Gaps of two between M5000 entries mean each value spans two registers.
      /// </summary>
      M5000PulsesPerUnitUserUnits                 = 0x222,
      ExcitationFrequency                         = 0x82,
      M5000MeasurePeriod                          = 0x200,
      M5000PulseWidth                             = 0x204,
      RemoteReset                                 = 0x22C,
      Simulation                                  = 0x12A,
      FlowFullScaleActualUnit                     = 0x8A,
      FullScaleVelocity                           = 0x86,
      /// <summary>
      /// The address gaps in the password block show that each password takes four registers.
      /// </summary>
      DateTime                                    = 0x226,
      PasswordControl                             = 0x23D,
      PasswordSetUser                             = 0x23E,
      PasswordSetService                          = 0x242,
      PasswordSetAdmin                            = 0x246,
      M5000SerialInterface                        = 0x24A,
      Language                                    = 0x114,
      /// <summary>
      /// Firmware name, OS date, OS time and application version start every 0x10 addresses, so
      /// each text spans up to sixteen registers.
      /// </summary>
      FwName                                      = 0x09,
      AppVersion                                  = 0x19,
      /// <summary>
      /// A 32-bit value spans two registers; combine them with Convertor.ToUInt32, high word first.
      /// </summary>
      ActualFlowM3s                               = 0xED,
      ActualFlowUserUnits                         = 0xF1,
      DAValue                                     = 0x115,
      MeasureCounter                              = 0x119,
      SecurityStatus                              = 0x11C,
      ScaleFactor                                 = 0x10B,
      FullScaleFlowUserUnits                      = 0x90,
      AnalogOutputRange                           = 0x95,
      AnalogOutputAlarmMode                       = 0x12E,
      DigitalInputFunction                        = 0x94,
      /// <summary>
      /// The pulses value takes four registers before the pulse width at 0xA0.
      /// </summary>
      DigitalOutput1PulsesActualUnit              = 0x9C,
      DigitalOutput1PulseWidth                    = 0xA0,
      DigitalOutput1Mode                          = 0xA3,
      DigitalOutput1Function                      = 0xA4,
      DigitalOutput2PulsesActualUnit              = 0xA9,
      DigitalOutput2PulseWidth                    = 0xAD,
      DigitalOutput2Mode                          = 0xB0,
      DigitalOutput2Function                      = 0xB1,
      DigitalOutput3FullScaleFreq                 = 0xB2,
      DigitalOutput3HardwareSelect                = 0xB6,
      /// <summary>
      /// For outputs 3 and 4, Mode sits at a lower address than HardwareSelect, against the order
      /// of the names.
      /// </summary>
      DigitalOutput3Mode                          = 0xB5,
      DigitalOutput3Function                      = 0xB7,
      DigitalOutput4HardwareSelect                = 0xBB,
      DigitalOutput4Mode                          = 0xBA,
      DigitalOutput4Function                      = 0xBC,
      /// <summary>
      /// Port counters take one register each and are numbered in a row, port A from 0xBD and port
      /// B from 0xC6.
      /// </summary>
      PortAPacketsProcessed                       = 0xBD,
      PortABroadcastPackets                       = 0xBE,
      PortACRCErrors                              = 0xBF,
      PortAPacketsReceived                        = 0xC0,
      PortAPacketsSent                            = 0xC1,
      PortAParityErrors                           = 0xC2,
      PortAFramingErrors                          = 0xC3,
      PortAOverrunErrors                          = 0xC4,
      PortABreakDetects                           = 0xC5,
      PortBPacketsProcessed                       = 0xC6,
      PortBBroadcastPackets                       = 0xC7,
      PortBCRCErrors                              = 0xC8,
      PortBPacketsReceived                        = 0xC9,
      PortBPacketsSent                            = 0xCA,
      PortBParityErrors                           = 0xCB,
      PortBFramingErrors                          = 0xCC,
      PortBOverrunErrors                          = 0xCD,
      PortBBreakDetects                           = 0xCE,
      PortBExternalNodeAddressProfibusDP          = 0x118,
      UnitMultiplier                              = 0x85,
      AnalogCustomerOffset20mA                    = 0x135,
      /// <summary>
      /// The 4 mA offset sits below the 20 mA offset, each spanning two registers.
      /// </summary>
      AnalogCustomerOffset4mA                     = 0x133,	
      ErrorEmptyPipeCounterM5000                  = 0x201,
      ErrorDetectorErrorCounter                   = 0xF6,
      ErrorEmptyPipeCounter                       = 0xF7,
      ErrorFullScaleCounter                       = 0xF8,
      ErrorTotalizerOverflowCounter               = 0xF9,
      ErrorPulseSyncCounter                       = 0xFC,
      ErrorADCInterruptCounter                    = 0xFD,
      ErrorADCRangeCounter                        = 0xFE,
      ErrorSystemResets                           = 0xFF,
      ErrorSystemResetID                          = 0x100,
      ErrorSystemErrorNumber                      = 0x101,
      ErrorTokenErrors                            = 0x102,	
      T1TPlusRolloverCounter                      = 0xE7,
      T2TMinusRolloverCounter                     = 0xE8,
      OSVersion                                   = 0x53,
      OSDate                                      = 0x23,
      OSTime                                      = 0x33,
      OSChecksum                                  = 0x4B,
      BootVersion                                 = 0x4E,
      BootChecksum                                = 0x48,
      DaughterboardProductType                    = 0x57,
      DaughterboardMajorVersion                   = 0x58,
      DaughterboardMinorVersion                   = 0x59,
      CoilCurrent                                 = 0x7D,
      CurrentLoopPointA                           = 0x126,
      CurrentLoopPointB                           = 0x128,
      /// <summary>
      /// The totalizers take eight registers apart from one another.
      /// </summary>
      T1TPlusUserUnits                            = 0xD3,
      T2TMinusUserUnits                           = 0xDB,
      T3TNUserUnits                               = 0xE3,      
      /// <summary>
      /// Shares 0x84 with VolumeUnit.
      /// </summary>
      TotalizerUnit                               = 0x84,
      
      /// <summary>
      /// The M5000 totalizers are two registers apart, and their user-unit copies start at 0x216.
      /// </summary>
      M5000T1Plus                                 = 0x207,
      M5000T1Minus                                = 0x209,
      M5000T1BiDir                                = 0x20B,
      M5000T2Plus                                 = 0x20D,
      M5000T2Minus                                = 0x20F,
      M5000T2BiDir                                = 0x211,
      M5000T1PlusUserUnits                        = 0x216,
      M5000T1MinusUserUnits                       = 0x218,
      M5000T1BiDirUserUnits                       = 0x21A,
      M5000T2PlusUserUnits                        = 0x21C,
      M5000T2MinusUserUnits                       = 0x21E,
      M5000T2BiDirUserUnits                       = 0x220,

      BatteryVoltage                              = 0x23B,      
      BatteryCapacity                             = 0x22F,
      BurnedCapacity                              = 0x22D,
      BatteryRemainingCapacityPercent             = 0x264,

      DefaultAmplifierFactor                      = 0x7B,      
      DefaultDetectorFactor                       = 0x73,
      MenuResetProtection                         = 0x112,
      M5000Display                                = 0x24B,
      InternalDiskFreeSpace                       = 0x25F,
      InternalDiskSize                            = 0x25B,

      /// <summary>
      /// Same addresses as iSonicMedian and iSonicMovingAverage.
      /// </summary>
      FilterMedian                                = 0x267,
      FilterMoving                                = 0x268,
      FilterDisplay                               = 0x269,

      DigitalInputState                           = 0x155,

      M7600Mode                                   = 0x283,
      Fault                                       = 0x232,

      #region iSonic 3000 and 4000

      /// <summary>
      /// In the iSonic block, a user-unit register usually sits 0x80 above its SI twin, for example
      /// 0x31C and 0x39C.
      /// </summary>
      iSonicTankMaximumM3                         = 0x31C,
      iSonicTankMaximumUserUnits                  = 0x39C,
      iSonicTankCurrentVolumeM3                   = 0x314,
      iSonicTankCurrentVolumeUserUnits            = 0x394,
      /// <summary>
      /// The value here selects tank mode or open-channel mode, which decides whether the
      /// conversion table holds volume or flow.
      /// </summary>
      iSonicTankOrOpenChannel                     = 0x300,
      iSonicDataLoggerPeriod                      = 0x263,
      iSonicOpenChannelFlow                       = 0x312,
      iSonicOpenChannelUpperRangeM                = 0x31A,
      iSonicOpenChannelUpperRangeUserUnits        = 0x39A,
      iSonicTotalizer                             = 0x316,
      iSonicMeasureWarmuptime                     = 0x31E,
      iSonicMeasureInterval                       = 0x31F,
      //MEASUREMENT CALCULATION PARAMETERS VOLUMETRIC FLOW
      iSonicOpenchannelExponent                   = 0x400,
      iSonicOpenchannelCoefficientM               = 0x402,
      iSonicOpenchannelCoefficientUserUnits       = 0x414,
      iSonicOpenchannelWidthM                     = 0x404,
      iSonicOpenchannelWidthUserUnits             = 0x416,
      iSonicOpenchannelAngle                      = 0x406,
      iSonicOpenchannelRadiusM                    = 0x40C,
      iSonicOpenchannelRadiusUserUnits            = 0x418,
      iSonicOpenchannelWatersurfaceslope          = 0x40E,
      iSonicOpenchannelSurfaceroughnessMM         = 0x410,
      iSonicOpenchannelSurfaceroughnessUserUnits  = 0x41C,

      //TEXT SETUPS    
      iSonicDesignationCurrent                    = 0x320,
      iSonicDesignationWaterlevel                 = 0x330,
      iSonicDesignationFlow                       = 0x340,
      iSonicDesignationVolume                     = 0x350,
      iSonicDesignationTag                        = 0x360,
      //DIGITAL DATA SETTINGS      
      iSonicOpenchannelEquation                   = 0x307,
      iSonicDecimalplacesLength                   = 0x304,
      iSonicDecimalplacesVolumetricflow           = 0x305,
      iSonicDecimalplacesVolume                   = 0x306,
      iSonicUnitcodesLength                       = 0x301,
      iSonicUnitcodesVolumetricflow               = 0x302,
      iSonicUnitcodesVolume                       = 0x303,
      //DIGITAL OUTPUT PARAMETERS
      iSonicAlarmModeOfAnalogOutput               = 0x12E,
      /// <summary>
      /// Shares the digital output area of the general map, between 0xA0 and 0xAF.
      /// </summary>
      iSonicOutLow1                               = 0x0A1,
      iSonicOutHigh1                              = 0x0A2,
      iSonicOutLow2                               = 0x0AE,
      iSonicOutHigh2                              = 0x0AF,
      iSonicMedian                                = 0x267,
      iSonicMovingAverage                         = 0x268,
      //MEASUREMENT CALCULATION PARAMETERS WATER LEVEL      
      iSonicAnalogOutputK                         = 0x279,
      iSonicAnalogOutputQ                         = 0x281,
      iSonicSensorUpperRangeValueKM               = 0x308,
      iSonicSensorUpperRangeValueKUserUnits       = 0x388,
      iSonicSensorLowerRangeValueM                = 0x30A,
      iSonicSensorLowerRangeValueUserUnits        = 0x38A,
      iSonicSensorDivisiontocurrentK              = 0x30C,
      iSonicSensorDivisiontocurrentQ              = 0x30E,
      iSonicSensorWaterLevelM3                    = 0x310,
      iSonicSensorWaterLevelUserUnits             = 0x390,
      iSonicSensorCurrent                         = 0x318,
      /// <summary>
      /// Its user-unit version is at 0x398, not 0x80 higher like the other entries.
      /// </summary>
      iSonicSensorWaterLevelOffsetM3              = 0x380,
      iSonicSensorWaterLevelOffsetUserUnits       = 0x398,
      iSonicOpenchannelWaterLevelMaximumUserUnits = 0x41A,
      
      #endregion

      #region iRoute data logger
      /// <summary>
      /// Each iRoute block spans sixteen registers.
      /// </summary>
      FilterTesterDetailInfo                      = 0x480,
      FilterTesterRawInfo                         = 0x490
      #endregion
    }
   
}
