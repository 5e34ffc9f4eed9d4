/*
 * Gives names to register numbers for several device families, grouped into regions by family or
 * settings form. Every value lies from 0 to 0xFFFF, so any member casts to UInt16, the word type
 * the Convertor methods produce and take, without loss. Members are not declared in numeric order,
 * and several names share one value. Nothing here records how many consecutive numbers an entry
 * occupies; the gap to the next member is all the code shows.
 */
using System;

namespace Entities
{
	/// <summary>
	/// With no base type given, the underlying type is int. Enum.GetValues returns members sorted
	/// by value, not in declaration order. Casting any int to Registers compiles and runs even when
	/// no member has that value, so Enum.IsDefined is the check for a number read from elsewhere.
	/// </summary>
	public enum Registers
	{
      /// <summary>
      /// As an int, 0xFFFF is 65535, not -1. ProductCode is 0, so default(Registers) and an
      /// unassigned field mean ProductCode, not None; an unset register must be set to None
      /// explicitly.
      /// </summary>
      None                                        = 0xFFFF,
      ProductCode                                 = 0x0000,
      ProductName                                 = 0x0001,
      /// <summary>
      /// SerialNumber 0x43 is 16 above OSTime 0x33, which is 16 above OSDate 0x23; BootChecksum
      /// 0x48 is the next value up.
      /// </summary>
      SerialNumber                                = 0x43,
      AmplifierFactor                             = 0x79,

      /// <summary>
      /// VolumeUnit shares 0x84 with TotalizerUnit. For a shared value, Enum.ToString and
      /// Enum.GetName return only one of the names, so logging or parsing by name can turn one into
      /// the other. The two cannot both be case labels in one switch, and they are the same key in
      /// a dictionary.
      /// </summary>
      VolumeUnit                                  = 0x84,
      /// <summary>
      /// The empty-pipe members are scattered: ActualResistance 0x11A, Calibration 0x11E and
      /// MeasureValueVolts 0x120 lie close together, EmptyPipeMode is at 0x124, and
      /// EmptyPipeTreshold is far off at 0x224 among the M5000-prefixed values.
      /// </summary>
      EmptyPipeMode                               = 0x124,
      EmptyPipeActualResistance                   = 0x11A,
      EmptyPipeCalibration                        = 0x11E,
      EmptyPipeTreshold                           = 0x224,
      EmptyPipeMeasureValueVolts                  = 0x120,
      /// <summary>
      /// PowerLineFrequency 0x81 starts a run without gaps up to FullScaleVelocity 0x86:
      /// ExcitationFrequency 0x82, FlowUnit 0x83, VolumeUnit and TotalizerUnit 0x84, UnitMultiplier
      /// 0x85.
      /// </summary>
      PowerLineFrequency                          = 0x81,

      CommandRequest                              = 0x125,
      FlowUnit                                    = 0x83,
      /// <summary>
      /// Same value as DigitalOutput1PulsesActualUnit, 0x9C; the ToString and switch limits noted
      /// at VolumeUnit apply.
      /// </summary>
      PulsesPerUnitUserUnits1                     = 0x9C,
      /// <summary>
      /// Same value as DigitalOutput2PulsesActualUnit, 0xA9.
      /// </summary>
      PulsesPerUnitUserUnits2                     = 0xA9,
      M5000PulsePulsesPerM3                       = 0x202,
      /// <summary>
      /// DetectorDiameterEnum 0x6F and DetectorDiameterOther 0x70 are one apart; from
      /// DetectorFactor 0x71 the values step by two, through DefaultDetectorFactor 0x73 to
      /// DetectorZero 0x75.
      /// </summary>
      DetectorDiameterEnum                        = 0x6F,
      DetectorDiameterOther                       = 0x70,
      DetectorFactor                              = 0x71,
      DetectorZero                                = 0x75,
      DampingFactor                               = 0x93,
      LowFlowCutoff                               = 0x8E,
      FlowDirection                               = 0x92,
      M5000PulsesPerUnitUserUnits                 = 0x222,
      ExcitationFrequency                         = 0x82,
      M5000MeasurePeriod                          = 0x200,
      M5000PulseWidth                             = 0x204,
      RemoteReset                                 = 0x22C,
      Simulation                                  = 0x12A,
      FlowFullScaleActualUnit                     = 0x8A,
      FullScaleVelocity                           = 0x86,
      DateTime                                    = 0x226,
      PasswordControl                             = 0x23D,
      /// <summary>
      /// PasswordSetUser 0x23E, PasswordSetService 0x242 and PasswordSetAdmin 0x246 are four apart,
      /// and M5000SerialInterface 0x24A is four after the last; PasswordControl 0x23D is one below
      /// PasswordSetUser.
      /// </summary>
      PasswordSetUser                             = 0x23E,
      PasswordSetService                          = 0x242,
      PasswordSetAdmin                            = 0x246,
      M5000SerialInterface                        = 0x24A,
      Language                                    = 0x114,
      /// <summary>
      /// FwName 0x09 and AppVersion 0x19 are 16 apart with nothing named between them; AppVersion
      /// is 10 below OSDate 0x23.
      /// </summary>
      FwName                                      = 0x09,
      AppVersion                                  = 0x19,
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
      /// The DigitalOutput1 members are 0x9C, 0xA0, 0xA3 and 0xA4. Each DigitalOutput2 member is
      /// its output 1 counterpart plus 0x0D; for example PulseWidth goes from 0xA0 to 0xA0 + 0x0D =
      /// 0xAD.
      /// </summary>
      DigitalOutput1PulsesActualUnit              = 0x9C,
      DigitalOutput1PulseWidth                    = 0xA0,
      DigitalOutput1Mode                          = 0xA3,
      DigitalOutput1Function                      = 0xA4,
      DigitalOutput2PulsesActualUnit              = 0xA9,
      DigitalOutput2PulseWidth                    = 0xAD,
      DigitalOutput2Mode                          = 0xB0,
      DigitalOutput2Function                      = 0xB1,
      /// <summary>
      /// DigitalOutput3 has FullScaleFreq 0xB2 instead of pulse members, and HardwareSelect is
      /// declared before Mode even though Mode 0xB5 is lower. Each DigitalOutput4 value is its
      /// output 3 counterpart plus 5; for example Mode goes from 0xB5 to 0xBA.
      /// </summary>
      DigitalOutput3FullScaleFreq                 = 0xB2,
      DigitalOutput3HardwareSelect                = 0xB6,
      DigitalOutput3Mode                          = 0xB5,
      DigitalOutput3Function                      = 0xB7,
      DigitalOutput4HardwareSelect                = 0xBB,
      DigitalOutput4Mode                          = 0xBA,
      DigitalOutput4Function                      = 0xBC,
      /// <summary>
      /// The nine PortA counters run without gaps from 0xBD to 0xC5. Each PortB counter is its
      /// PortA counterpart plus 9; for example PortACRCErrors is 0xBF and PortBCRCErrors is 0xC8.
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
      /// <summary>
      /// Unlike the other PortB members, this one lies far from them at 0x118, between DAValue
      /// 0x115 and MeasureCounter 0x119.
      /// </summary>
      PortBExternalNodeAddressProfibusDP          = 0x118,
      UnitMultiplier                              = 0x85,
      /// <summary>
      /// Declared before AnalogCustomerOffset4mA but two above it: the 4 mA offset is 0x133 and the
      /// 20 mA offset is 0x135.
      /// </summary>
      AnalogCustomerOffset20mA                    = 0x135,
      AnalogCustomerOffset4mA                     = 0x133,	
      ErrorEmptyPipeCounterM5000                  = 0x201,
      /// <summary>
      /// The error counters run from 0xF6 to 0x102 without gaps, except at 0xFA and 0xFB, which no
      /// member uses. ErrorEmptyPipeCounterM5000 at 0x201 is a separate value from
      /// ErrorEmptyPipeCounter 0xF7.
      /// </summary>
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
      /// <summary>
      /// The rollover counters 0xE7 and 0xE8 come after the user-unit totals 0xD3, 0xDB and 0xE3,
      /// which are eight apart, and before ActualFlowM3s 0xED.
      /// </summary>
      T1TPlusRolloverCounter                      = 0xE7,
      T2TMinusRolloverCounter                     = 0xE8,
      OSVersion                                   = 0x53,
      OSDate                                      = 0x23,
      OSTime                                      = 0x33,
      /// <summary>
      /// OSChecksum 0x4B is declared before BootChecksum 0x48 though it is higher; between
      /// SerialNumber 0x43 and OSVersion 0x53 the values go 0x48, 0x4B, 0x4E, three apart.
      /// </summary>
      OSChecksum                                  = 0x4B,
      BootVersion                                 = 0x4E,
      BootChecksum                                = 0x48,
      DaughterboardProductType                    = 0x57,
      DaughterboardMajorVersion                   = 0x58,
      DaughterboardMinorVersion                   = 0x59,
      CoilCurrent                                 = 0x7D,
      CurrentLoopPointA                           = 0x126,
      CurrentLoopPointB                           = 0x128,
      T1TPlusUserUnits                            = 0xD3,
      T2TMinusUserUnits                           = 0xDB,
      T3TNUserUnits                               = 0xE3,      
      /// <summary>
      /// TotalizerUnit repeats VolumeUnit's 0x84, so the two are one value, not two register
      /// numbers.
      /// </summary>
      TotalizerUnit                               = 0x84,
      
      /// <summary>
      /// The six totals from M5000T1Plus to M5000T2BiDir run from 0x207 to 0x211 in steps of two.
      /// Each user-unit total below is its counterpart plus 0x0F; for example M5000T1Plus 0x207
      /// pairs with M5000T1PlusUserUnits 0x216. No member uses 0x212 to 0x215.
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

      /// <summary>
      /// The battery members are not contiguous: BurnedCapacity 0x22D is two below BatteryCapacity
      /// 0x22F, BatteryVoltage is at 0x23B, and BatteryRemainingCapacityPercent is far above at
      /// 0x264.
      /// </summary>
      BatteryVoltage                              = 0x23B,      
      BatteryCapacity                             = 0x22F,
      BurnedCapacity                              = 0x22D,
      BatteryRemainingCapacityPercent             = 0x264,

      /// <summary>
      /// Each default factor is two above its matching factor: AmplifierFactor 0x79 and
      /// DefaultAmplifierFactor 0x7B, DetectorFactor 0x71 and DefaultDetectorFactor 0x73.
      /// </summary>
      DefaultAmplifierFactor                      = 0x7B,      
      DefaultDetectorFactor                       = 0x73,
      MenuResetProtection                         = 0x112,
      M5000Display                                = 0x24B,
      InternalDiskFreeSpace                       = 0x25F,
      InternalDiskSize                            = 0x25B,

      /// <summary>
      /// FilterMedian and FilterMoving share 0x267 and 0x268 with iSonicMedian and
      /// iSonicMovingAverage; FilterDisplay 0x269 has no second name.
      /// </summary>
      FilterMedian                                = 0x267,
      FilterMoving                                = 0x268,
      FilterDisplay                               = 0x269,

      DigitalInputState                           = 0x155,

      M7600Mode                                   = 0x283,
      Fault                                       = 0x232,

      #region iSonic 3000 and 4000

      /// <summary>
      /// Six metric members in the 0x300 range have a UserUnits twin exactly 0x80 higher; for
      /// example iSonicTankMaximumM3 0x31C pairs with iSonicTankMaximumUserUnits 0x39C. The water
      /// level offset pair, at 0x380 and 0x398, does not follow this rule.
      /// </summary>
      iSonicTankMaximumM3                         = 0x31C,
      iSonicTankMaximumUserUnits                  = 0x39C,
      iSonicTankCurrentVolumeM3                   = 0x314,
      iSonicTankCurrentVolumeUserUnits            = 0x394,
      /// <summary>
      /// iSonicTankOrOpenChannel 0x300 is followed without gaps by the unit codes 0x301 to 0x303,
      /// the decimal places 0x304 to 0x306 and iSonicOpenchannelEquation 0x307.
      /// </summary>
      iSonicTankOrOpenChannel                     = 0x300,
      iSonicDataLoggerPeriod                      = 0x263,
      iSonicOpenChannelFlow                       = 0x312,
      iSonicOpenChannelUpperRangeM                = 0x31A,
      iSonicOpenChannelUpperRangeUserUnits        = 0x39A,
      iSonicTotalizer                             = 0x316,
      /// <summary>
      /// iSonicMeasureWarmuptime 0x31E and iSonicMeasureInterval 0x31F are one apart. The
      /// designations from 0x320 to 0x360 are 16 apart each, and the next member after 0x360 is
      /// 0x380.
      /// </summary>
      iSonicMeasureWarmuptime                     = 0x31E,
      iSonicMeasureInterval                       = 0x31F,
      //MEASUREMENT CALCULATION PARAMETERS VOLUMETRIC FLOW
      iSonicOpenchannelExponent                   = 0x400,
      /// <summary>
      /// The metric and UserUnits pairs in the 0x400 formula block have no fixed offset: the
      /// coefficient and width pairs differ by 0x12, the radius and surface roughness pairs by
      /// 0x0C.
      /// </summary>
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
      /// iSonicOutLow1 and iSonicOutHigh1 (0xA1, 0xA2) fall between DigitalOutput1PulseWidth 0xA0
      /// and DigitalOutput1Mode 0xA3. The output 2 pair is 0x0D higher, the same offset as between
      /// the DigitalOutput1 and DigitalOutput2 members.
      /// </summary>
      iSonicOutLow1                               = 0x0A1,
      iSonicOutHigh1                              = 0x0A2,
      iSonicOutLow2                               = 0x0AE,
      iSonicOutHigh2                              = 0x0AF,
      /// <summary>
      /// iSonicMedian and iSonicMovingAverage repeat the values of FilterMedian and FilterMoving,
      /// just as iSonicAlarmModeOfAnalogOutput above repeats AnalogOutputAlarmMode 0x12E.
      /// </summary>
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
      iSonicSensorWaterLevelOffsetM3              = 0x380,
      iSonicSensorWaterLevelOffsetUserUnits       = 0x398,
      iSonicOpenchannelWaterLevelMaximumUserUnits = 0x41A,
      
      #endregion

      #region M1000 settings form
      // The M1000 block from 0x160.
      BatchQSamples                               = 0x160,
      /// <summary>
      /// Values here mix steps of one and two: BatchQSamples 0x160, FreeIntegerSamples 0x161 and
      /// SGTimeConstant 0x162 are one apart, while SGFrequencyRestart 0x164 leaves 0x163 unnamed.
      /// </summary>
      FreeIntegerSamples                          = 0x161,
      SGTimeConstant                              = 0x162,
      SGFrequencyRestart                          = 0x164,
      TD2MeasureRange                             = 0x165,
      AtmPressure                                 = 0x166,
      BoardTemperature                            = 0x168,
      BoardHumidity                               = 0x16A,
      TotalEndlessResetCount                      = 0x16C,
      TotalFlashCount                             = 0x16E,
      /// <summary>
      /// Lot 0x170 to MeterSize 0x178, and 0x196 to TotalFlow 0x19E, are the widest steps in this
      /// block at eight each; CalibrationDate 0x190 to 0x196 is six.
      /// </summary>
      Lot                                         = 0x170,
      MeterSize                                   = 0x178,
      MaximumFlow300                              = 0x17A,
      FlowWarning                                 = 0x17C,
      DigitalFunctions                            = 0x17E,
      PulseOutputValue                            = 0x180,
      FrequencyOutputValue                        = 0x182,
      FrequencyOutputsPulse                       = 0x184,
      AnalogExternalCorrection                    = 0x185,
      AnalogInputValue                            = 0x186,
      AnalogInputZero                             = 0x188,
      MeasurementFallbackTime                     = 0x18A,
      NadaViabilityAge                            = 0x18B,
      TransducerPlatinumSetTemperature            = 0x18C,
      TransducerPlatinumCableTemperature          = 0x18E,
      CalibrationDate                             = 0x190,
      DORVIMEXMeterId                             = 0x196,
      TotalFlow                                   = 0x19E,
      /// <summary>
      /// UserDefTotal1 to UserDefTotal6 run from 0x1A0 to 0x1AA in steps of two; 0x1AA is the
      /// highest value below the 0x200 cluster.
      /// </summary>
      UserDefTotal1                               = 0x1A0,
      UserDefTotal2                               = 0x1A2,
      UserDefTotal3                               = 0x1A4,
      UserDefTotal4                               = 0x1A6,
      UserDefTotal5                               = 0x1A8,
      UserDefTotal6                               = 0x1AA,
      #endregion

      #region M5000 settings form
      // New M5000 registers from 0x290.
      Units_of_Volume                             = 0x290,
      /// <summary>
      /// The first four values, 0x290 to 0x293, are one apart; then steps of two follow up to
      /// T1_PERIOD_CNT 0x29A, which is one below T2_PERIOD_CNT 0x29B.
      /// </summary>
      Units_of_Mass                               = 0x291,
      Totals_Status_Word_Set                      = 0x292,
      Auto_Sensor_Type_EEPROM_Enable              = 0x293,
      R_FLOW_ACT_CNT_Meas                         = 0x294,
      K_FACTOR_Cnt_Volume_per_Pulse               = 0x296,
      C_Cnt_per_FLOW_ACT_CNT                      = 0x298,
      T1_PERIOD_CNT                               = 0x29A,
      T2_PERIOD_CNT                               = 0x29B,
      F0_RATE_Raw_Counts                          = 0x29C,
      Meter_Total_Power_Consumption               = 0x29E,
      Force_PID_Control                           = 0x2A0,
      PID_Force_Pulse_Width                       = 0x2A1,
      Pulse_Driver_Pulse_Width                    = 0x2A2,
      PID_Force_PWM_Duty_Cycle                    = 0x2A3,
      PWM_Driver_Duty_Cycle                       = 0x2A4,
      Force_Driver                                = 0x2A5,
      Force_PWM                                   = 0x2A6,
      Force_PID                                   = 0x2A7,
      Pulse_Mode                                  = 0x2A8,
      Cold_Start                                  = 0x2A9,
      Power_Up_Delay                              = 0x2AA,
      Batch_Preset_Cnt                            = 0x2AC,
      Firmware_Version_font_for_ReadFirmWareMain  = 0x2AE,
      Auto_Configure_Type                         = 0x2B6,
      Task_Counter                                = 0x2B8,
      Errors_for_Envelope_flowmeter_error_bits    = 0x2BA,
      Meter_CRC                                   = 0x2BC,
      R_FLOW_ACT_CNT_Actual                       = 0x2BE,
      Actual_Measured_Value                       = 0x2C0,
      T1_LFC_Time                                 = 0x2C2,
      T1_Accumulated_Time                         = 0x2C4,
      T1_HFC_Time                                 = 0x2C6,
      T2_LFC_Time                                 = 0x2C8,
      T2_Accumulated_Time                         = 0x2CA,
      T2_HFC_Time                                 = 0x2CC,
      #endregion

      #region iSonic 4000 settings form
      // New iSonic registers from 0x3A0.
      SensorType                                  = 0x3A0,
      /// <summary>
      /// Values step by two from SensorType 0x3A0 to AdrId 0x3C4, then by one up to
      /// ConfigSerial_Protocol 0x3C8, then by two to DisplayLabel 0x3CA, the highest value below
      /// the 0x400 formula block.
      /// </summary>
      MeasReferenceHight                          = 0x3A2,
      DisplayFormat                               = 0x3A4,
      MEAS_0M0                                    = 0x3A6,
      MEAS_2M0                                    = 0x3A8,
      MEAS_0M0_M                                  = 0x3AA,
      MEAS_2M0_M                                  = 0x3AC,
      MEAS_0M1                                    = 0x3AE,
      MEAS_2M1                                    = 0x3B0,
      SNOW_Threshold                              = 0x3B2,
      Vmax_current                                = 0x3B4,
      HMax_current                                = 0x3B6,
      MEAS_Measurement_distance_value_float       = 0x3B8,
      Test_0309                                   = 0x3BA,
      Test_03_10                                  = 0x3BC,
      Test_0311                                   = 0x3BE,
      CurrentOutput_mA                            = 0x3C0,
      FrequencyOutput_Hz                          = 0x3C2,
      AdrId                                       = 0x3C4,
      Text_Help_Setup_Baud                        = 0x3C5,
      Text_Help_Setup_Format                      = 0x3C6,
      Text_Help_Setup_020C                        = 0x3C7,
      ConfigSerial_Protocol                       = 0x3C8,
      DisplayLabel                                = 0x3CA,
      #endregion

      #region iSonic 4000 formula parameters
      // Open-channel formula parameters, after the formula block at 0x400.
      FormelConstM3S                              = 0x420,
      /// <summary>
      /// These step by two from FormelConstM3S 0x420 to FormelAriFlumeFactor 0x42E, just above the
      /// 0x41C surface roughness member.
      /// </summary>
      FormelConstTimeMinute                       = 0x422,
      FormelParschallThroatM                      = 0x424,
      FormelWeirWAbutmentM                        = 0x426,
      FormelConstUnderwater                       = 0x428,
      FormelAriFlumeV                             = 0x42A,
      FormelAriFlumeA                             = 0x42C,
      FormelAriFlumeFactor                        = 0x42E,
      #endregion

      #region M2000 settings form
      // New M2000 registers from 0xA00, above the iSonic conversion table (0x500-0x8FF).
      REG_SELF_INSPECTION                         = 0xA00,
      /// <summary>
      /// REG_SELF_INSPECTION 0xA00 through REG_VOL_UNIT_CODE 0xA03 are one apart;
      /// REG_FLOW_TUBE_TYPE at 0xA04 starts steps of two.
      /// </summary>
      REG_YEAR_OF_PRODUCTION                      = 0xA01,
      REG_FLOW_COEFF_EXP                          = 0xA02,
      REG_VOL_UNIT_CODE                           = 0xA03,
      REG_FLOW_TUBE_TYPE                          = 0xA04,
      REG_FLOW_FORWARD_RATE                       = 0xA06,
      REG_FLOW_UNIT_SCALING_POWER                 = 0xA08,
      REG_FLOW_UNIT_CUSTOM_NAME                   = 0xA0A,
      REG_FLOW_UNIT_CUSTOM_CONVERSION             = 0xA0E,
      TSPECIAL_1_FUNCTION_SELECTION               = 0xA10,
      REG_FREQ_TF_NTRF_SELECT                     = 0xA11,
      REG_FREQ_LIM                                = 0xA12,
      REG_FREQ_OF_COIL_1                          = 0xA14,
      REG_CREATE_MAGNETIC_FIELD_1                 = 0xA16,
      REG_FREQ_OF_COIL_2                          = 0xA18,
      REG_CREATE_MAGNETIC_FIELD_2                 = 0xA1A,
      REG_IL_MAX                                  = 0xA1C,
      REG_INTERFERENCE_LEVEL                      = 0xA1E,
      REG_IL_CURRENT_VALUE                        = 0xA20,
      REG_COIL_STATUS_1                           = 0xA22,
      REG_IL_MAX_2                                = 0xA24,
      REG_INTERFERENCE_LEVEL_2                    = 0xA26,
      REG_IL_CURRENT_VALUE_2                      = 0xA28,
      REG_TT_MIN                                  = 0xA2A,
      /// <summary>
      /// From REG_NUM_REAL_RECONNECT_TX 0xA2C the values run one apart without gaps up to
      /// REG_BATCH_PRESET 0xA44, which is two below REG_DATE_TIME_FIRST_ERROR 0xA46.
      /// </summary>
      REG_NUM_REAL_RECONNECT_TX                   = 0xA2C,
      REG_NUM_COMPLETE_RECONNECT_TX               = 0xA2D,
      REG_NUM_REAL_RECONNECT_RX                   = 0xA2E,
      REG_NUM_COMPLETE_RECONNECT_RX               = 0xA2F,
      REG_FRAMES_TX                               = 0xA30,
      REG_FRAMES_RX                               = 0xA31,
      REG_FAIL_CARD_RX                            = 0xA32,
      REG_FRAMES_ERROR_TX                         = 0xA33,
      REG_FRAMES_ERROR_RX                         = 0xA34,
      REG_RS_TIMEOUT_RX                           = 0xA35,
      REG_RS_PARITY_ERROR_RX                      = 0xA36,
      REG_RS_FRAMING_ERROR_RX                     = 0xA37,
      REG_RS_UART_ERROR_RX                        = 0xA38,
      REG_RS_RFTOOLONG_ERROR_RX                   = 0xA39,
      REG_FRAME_OVERRUN_ERROR_RX                  = 0xA3A,
      REG_REG_FRAME_ADDRERROR_RX                  = 0xA3B,
      REG_MODBUSS_ADDRESS                         = 0xA3C,
      REG_MODBUSS_SPEED                           = 0xA3D,
      REG_PROTOCOLL_ID                            = 0xA3E,
      REG_ADAPTIVE_AGING                          = 0xA3F,
      REG_COLLECTION_TIME                         = 0xA40,
      REG_MAX_REC_TIME                            = 0xA41,
      REG_NBR_REP_SINGLE                          = 0xA42,
      REG_BATCH_STOP                              = 0xA43,
      REG_BATCH_PRESET                            = 0xA44,
      /// <summary>
      /// REG_DATE_TIME_FIRST_ERROR 0xA46, REG_DATE_TIME_FIRST_WARNING 0xA4C and
      /// REG_NR_OF_CONTINUOUS_WARNINGS 0xA52 are six apart, and so are REG_DATE_TIME_FIRST_INFO
      /// 0xA54 and REG_SIMULATION_MINUTES_DAYS 0xA5A.
      /// </summary>
      REG_DATE_TIME_FIRST_ERROR                   = 0xA46,
      REG_DATE_TIME_FIRST_WARNING                 = 0xA4C,
      REG_NR_OF_CONTINUOUS_WARNINGS               = 0xA52,
      REG_DATE_TIME_FIRST_INFO                    = 0xA54,
      REG_SIMULATION_MINUTES_DAYS                 = 0xA5A,
      REG_HARDWARE_VERSION                        = 0xA5B,
      REG_HARDWARE_REV                            = 0xA5C,
      REG_SOFTWARE_VERSION                        = 0xA5D,
      REG_SOFWARE_REV                             = 0xA5E,
      REG_SOFTWARE_VERSION_COMM_FIX               = 0xA5F,
      REG_SOFTWARE_REV_COMM_FIX                   = 0xA60,
      REG_FW_VER                                  = 0xA62,
      REG_LAST_CHECKED_MONTH                      = 0xA6A,
      REG_LAST_CHECKED_YEAR                       = 0xA6B,
      REG_TOKEN                                   = 0xA6C,
      REG_OLD_VALUE                               = 0xA6E,
      REG_ADDIONAL_INFO                           = 0xA70,
      REG_MTR_NOM_ID                              = 0xA78,
      REG_MBUS_INTERFACE_INFO                     = 0xA7A,
      REG_CX_FACTORY_ID                           = 0xA7E,
      REG_FLUID_NAME                              = 0xA80,
      REG_LOAD_DATE                               = 0xA88,
      #endregion

      #region iRoute data logger
      /// <summary>
      /// FilterTesterDetailInfo 0x480 and FilterTesterRawInfo 0x490 are 16 apart, and they are the
      /// only members between the 0x42E formula member and the 0xA00 block.
      /// </summary>
      FilterTesterDetailInfo                      = 0x480,
      FilterTesterRawInfo                         = 0x490
      #endregion
    }
   
}
