/*
 * Runs a flow meter calibration. It reads device identity, pulse ratio, diameter and full-scale
 * flow from the controller into FlowMeterInfo, builds MeasureRow objects for per-point inputs and
 * results, and feeds them to the CCalculator to get error percentages, a new detector factor and a
 * new hydraulic zero. The calls depend on order: ReadInfo fills QMaxM3H, and the point count,
 * temperature, time, mode and volume-unit setters must run before LoadDefaultMeasures builds rows
 * from them. Compute then reads the rows and writes results back through UpdateErrors. The same
 * row objects sit in the public fields and in measures.Rows, so table edits reach Compute
 * directly.
 */
using System;
using System.Collections.Generic;

using System.Globalization;

using Dorvimex.FlowMeter.Business.Controller;
using DORVIMEX.FlowMeter.Devices;
using Dorvimex.Globalization.Languages;
using CalibrationUploader;


namespace Dorvimex.FlowMeter.Calibration
{
  public class CalibrationManager
  {

    /// <summary>
    /// Device data collected by ReadInfo. The pulse ratio is kept in pulses per litre and the flow
    /// limit in m3/h, whatever units the device itself uses.
    /// </summary>
    public class FlowMeterInfo
    {
      private double detectorFactor;
      public double DetectorFactor
      {
        get { return detectorFactor; }
        set { detectorFactor = value; }
      }

      private double detectorZero;
      public double DetectorZero
      {
        get { return detectorZero; }
        set { detectorZero = value; }
      }

      private double pulseRatioLitres;
      public double PulseRatioLitres
      {
        get { return pulseRatioLitres; }
        set { pulseRatioLitres = value; }
      }

      private double diameterMM;
      public double DiameterMM
      {
        get { return diameterMM; }
        set { diameterMM = value; }
      }

      /// <summary>
      /// Converts the parsed diameter, e.g. 100 mm gives 0.1 m, which the flow/velocity conversions
      /// and the calculator take.
      /// </summary>
      public double DiameterM
      {
        get { return DiameterMM/1000.0; }
      }



      private string diameterString;
      public string DiameterString
      {
        get { return diameterString; }
        set { diameterString = value; }
      }
      private double qMaxM3H;

      /// <summary>
      /// Qmax метры^3 в час
      /// </summary>
      public double QMaxM3H
      {
        get { return qMaxM3H; }
        set { qMaxM3H = value; }
      }

      /// <summary>
      /// Qmax в m^3 в сек
      /// </summary>
      public double QMaxM3s
      {
        get
        {
          return FlowUnitsHelper.ConvertRateM3hToM3s(QMaxM3H);
        }

      }
      private double maxVelocityMSec;
      /// <summary>
      ///  скорость М/сек
      /// </summary>
      public double MaxVelocityMSec
      {
        get { return maxVelocityMSec; }
        set { maxVelocityMSec = value; }
      }

      /// <summary>
      ///  оригинальный qMax
      /// </summary>
      private double sourceQMax;
      /// <summary>
      /// Full-scale flow as read from the device in SourceFlowUnits. On the velocity path of
      /// ReadQMax it is already converted to m3/h.
      /// </summary>
      public double SourceQMax
      {
        get { return sourceQMax; }
        set { sourceQMax = value; }
      }
      /// <summary>
      ///  исходные единицы измерения curFlowRate
      /// </summary>
      private FlowUnits sourceFlowUnits;
      public FlowUnits SourceFlowUnits
      {
        get { return sourceFlowUnits; }
        set { sourceFlowUnits = value; }
      }

      private string productName;
      public string ProductName
      {
        get { return productName; }
        set { productName = value; }
      }
      private string electronicsSN;
      public string ElectronicsSN
      {
        get { return electronicsSN; }
        set { electronicsSN = value; }
      }
      private string fWName;
      public string FWName
      {
        get { return fWName; }
        set { fWName = value; }
      }
      private string currentVersion;
      public string CurrentVersion
      {
        get { return currentVersion; }
        set { currentVersion = value; }
      }

    }

    public class ConditionInfo
    {
      private double waterTemperature;
      /// <summary>
      /// Water temperature °C
      /// </summary>
      public double WaterTemperature
      {
        get { return waterTemperature; }
        set { waterTemperature = value; }
      }

      /// <summary>
      /// Airpressure correction
      /// </summary>
      public double AirPressureCorrection
      {
        get 
        { 
          return 1.0010499954223633; 
        }
      }
      public string AirPressureCorrectionAsString
      {
        get
        {
          return AirPressureCorrection.ToString("0.00000");
        }
      }
    }
    /// <summary>
    /// Each row holds one value per measurement point, measurePointsCount entries after
    /// LoadDefaultMeasures, and stays null until then.
    /// </summary>
    public MeasureRow timeRow;
    public MeasureRow qMaxPercentRow;
    public MeasureRow flowRateTryToSetRow;
    public MeasureRow flowRateSetRealRow;

    public MeasureRow startScaleWeight;
    public MeasureRow endScaleWeight;
    public MeasureRow pulsesCount;

    public MeasureRow oldErrPercent;
    public MeasureRow errPercentNew;

    public MeasureRow waterTemps;
    public MeasureRow waterDensity;

    public MeasureRow etalonVolume;
    public MeasureRow measureVolume;

    public Measures measures;

    /// <summary>
    /// LoadDefaultMeasures sizes every row with this count, and Compute, UpdateErrors and
    /// UpdateWaterDensity index up to it. It must therefore not exceed the row lengths once rows
    /// exist.
    /// </summary>
    public int measurePointsCount = 3;
    /// <summary>
    /// LoadDefaultMeasures copies these defaults into every point of the temperature and time rows.
    /// Later SetTemperature or SetTime calls affect only rows built afterwards.
    /// </summary>
    private double globalTemp = 20;
    private double globalTime = 60;

    /// <summary>
    /// These flags select whether the reference side is entered as weight difference or volume, and
    /// the device side as pulses or volume. They decide which rows LoadDefaultMeasures lists and
    /// which values Compute passes.
    /// </summary>
    private bool isRealInVolume = false;
    private bool isMeasuredInVolume = false;
    private VolumeUnits volumeUnits = default(VolumeUnits);

    #region Props

    private BaseExFlowMeterController c;
    /// <summary>
    /// Контроллер
    /// </summary>
    public BaseExFlowMeterController Controler
    {
      get { return c; }
      set { c = value; }
    }

    private FlowMeterInfo info;
    public FlowMeterInfo Info
    {
      get { return info; }
      set { info = value; }
    }

    private CCalculator.Calculator dfCalc;
    public CCalculator.Calculator DfCalc
    {
      get { return dfCalc; }
    }

    private bool isAlrenoMode;
    public bool IsAlrenoMode
    {
      get { return isAlrenoMode; }
      set { isAlrenoMode = value; }
    }

    private bool isAlrenoNewFormat;
    public bool IsAlrenoNewFormat
    {
      get { return isAlrenoNewFormat; }
      set { isAlrenoNewFormat = value; }
    }
    
    private double alrenoWaterDensity;
    public double AlrenoWaterDensity
    {
      get { return alrenoWaterDensity; }
      set { alrenoWaterDensity = value; }
    }

    private ConditionInfo conditionInfo;
    public ConditionInfo Conditions
    {
      get { return conditionInfo; }
      set { conditionInfo = value; }
    }

    private ILanguage l;

    #endregion //Props

    /// <summary>
    /// Seeds a pulse ratio and source flow limit of 1 and a tolerance from UnknownDevice, so these
    /// fields hold values before ReadInfo replaces them from the connected device.
    /// </summary>
    public CalibrationManager(BaseExFlowMeterController c, ILanguage l)
    {
      this.c = c;
      this.l = l;
      
      this.info = new CalibrationManager.FlowMeterInfo();
      info.PulseRatioLitres = 1;
      info.SourceQMax = 1;
      info.SourceFlowUnits = default(FlowUnits);

      this.conditionInfo = new CalibrationManager.ConditionInfo();

      dfCalc = new CCalculator.Calculator();
      dfCalc.Tolerance = new UnknownDevice().Tolerance;
    }
    
    /// <summary>
    /// Takes effect for rows only when LoadDefaultMeasures runs next. A larger count set after rows
    /// exist makes the loops index past the row ends.
    /// </summary>
    public void SetMeasurePointsCount(int count)
    {
      measurePointsCount = count;
    }

    /// <summary>
    /// Чтение инфы о приборе
    /// </summary>
    public void ReadInfo()
    {
      info.ProductName = c.ReadProductName();
      info.ElectronicsSN = c.ReadSerialNumber();
      info.FWName = c.ReadFWName();
      // The version must be read before ReadQMax, which uses it to pick the M2000 velocity path.
      info.CurrentVersion = c.ReadAppVersion();
      info.DetectorFactor = c.ReadDetectorFactor();
      info.DetectorZero = c.ReadDetectorZero();
      info.DiameterString = c.ReadRegisterValue(Entities.Registers.DetectorDiameterEnum);
      // The diameter is parsed here, ahead of ReadQMax, because the velocity conversions there use
      // DiameterM.
      info.DiameterMM = ParseDiameterMM(info.DiameterString);

      // Pulse ratio ends up in pulses per litre in both branches; here the register holds pulses
      // per m3 and is divided by 1000.
      if (c.IsDorvimexFamily)      
        info.PulseRatioLitres = (c.ReadFloat(Entities.Registers.M5000PulsePulsesPerM3) / 1000.0F);
      else
      {
        info.PulseRatioLitres = c.ReadFloat(Entities.Registers.PulsesPerUnitUserUnits1);
        VolumeUnits volunits = (VolumeUnits)c.ReadTotalizerUnit();
        // Litres in one totalizer unit, e.g. a unit equal to 1 m3 gives 1000, so the register
        // value (pulses per unit) is divided by it to get pulses per litre.
        double mult = VolumeUnitsHelper.VolumeUserUnits2Metric(1.0, volunits) * 1000.0;
        info.PulseRatioLitres = info.PulseRatioLitres / mult;
      }
      info.QMaxM3H = ReadQMax();

      // The tolerance switches from the UnknownDevice default set in the constructor to the
      // connected device's.
      dfCalc.Tolerance = c.Device.Tolerance;
    }

    /// <summary>
    /// Returns the full-scale flow in m3/h and sets SourceQMax, SourceFlowUnits and MaxVelocityMSec
    /// as side effects. M2000 firmware not above 1.9 gives a full-scale velocity, which is turned
    /// into a rate through the pipe diameter. Other devices give a full-scale flow in their
    /// configured unit, which is converted through m3/s (a value already in m3/h passes unchanged),
    /// and the velocity is derived back from it.
    /// </summary>
    private double ReadQMax()
    {
      double qMaxM3h = 0;
      AppVersion appVer = new AppVersion(info.CurrentVersion);
      // This unit is assumed for the velocity path, and the other branch overwrites it with the
      // device's flow unit.
      info.SourceFlowUnits = FlowUnits.M3_H;
      if (c.IsM2000 && !appVer.IsGreaterThan("1.9"))
      {
        double msec = c.ReadFullScaleVelocity();
        info.MaxVelocityMSec = msec;

        double qMaxM3s = FlowUnitsHelper.FlowVelocityMsToRateM3s(msec, info.DiameterM);        
        qMaxM3s = FlowUnitsHelper.ConvertRateM3sToM3h(qMaxM3s);
        qMaxM3h = qMaxM3s;

        info.SourceQMax = qMaxM3h;
      }
      else
      {
        double qMaxM3sCur = c.ReadFullScaleFlowUserUnits();        
        info.SourceQMax = qMaxM3sCur;

        FlowUnits funit = (FlowUnits)c.ReadFlowUnit();
        info.SourceFlowUnits = funit;
        if (funit != FlowUnits.M3_H)
        {
          double qMHsec = FlowUnitsHelper.FlowRate2M3s(qMaxM3sCur, funit);
          // Multiplies m3/s by 3600 seconds, e.g. 0.01 m3/s gives 36 m3/h.
          qMaxM3h = qMHsec * 60.0 * 60.0;
        }
        else
        {
          qMaxM3h = qMaxM3sCur;
        }

        info.MaxVelocityMSec = FlowUnitsHelper.FlowRateM3sToVelocityMs(FlowUnitsHelper.ConvertRateM3hToM3s(qMaxM3h), info.DiameterM);
      }
      return qMaxM3h;
    }

    /// <summary>
    /// Получает число из строки типа 01032 mm
    /// </summary>
    private double ParseDiameterMM(string s)
    {
      // Keeps the text before "mm" and parses it invariantly, e.g. "01032 mm" gives "01032 " and
      // then 1032. If "mm" is absent, IndexOf returns -1 and Substring throws
      // ArgumentOutOfRangeException.
      int m = s.IndexOf("mm");
      s = s.Substring(0, m);
      return double.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Проверяет что все поля в таблице введены
    /// </summary>
    /// <returns></returns>
    public bool GetIsInputEntered()
    {
      // Rows are null before LoadDefaultMeasures, so this returns false in that state, and only
      // pulsesCount is tested for null.
      if (pulsesCount == null)
        return false;

      // Every checked point must be strictly positive, so one zero or negative point makes the
      // result false. Alreno mode checks both volume rows, and other modes check the end weight.
      // The start weight and time rows are not checked and may stay zero.
      bool ok = true;
      foreach (double point in pulsesCount.Points)
      {
        ok &= (point > 0);
      }

      if (isAlrenoMode)
      {
        foreach (double point in etalonVolume.Points)
        {
          ok &= (point > 0);
        }
        foreach (double point in measureVolume.Points)
        {
          ok &= (point > 0);
        }
      }
      else
      {
        foreach (double point in endScaleWeight.Points)
        {
          ok &= (point > 0);
        }
      }

      return ok;
    }

    /// <summary>
    /// форматирует единицы для получения из резурсов типа m3
    /// </summary>
    /// <param name="u"></param>
    /// <returns></returns>
    private string FormatUnitsLowercase(VolumeUnits u)
    {
      return u.ToString().ToLower();
    }

    /// <summary>
    /// Загружает дефолтные данные
    /// </summary>
    public void LoadDefaultMeasures()
    {
      // Rebuilds every row from scratch, discarding earlier table entries and computed results.
      measures = new Measures();

      waterTemps = new MeasureRow();
      for (int i = 0; i < measurePointsCount; i++)
      {
        waterTemps.Points.Add(globalTemp);
      }
      measures.Rows.Add(waterTemps);

      timeRow = new MeasureRow();
      for (int i = 0; i < measurePointsCount; i++)
      {
        timeRow.Points.Add(globalTime);
      }
      measures.Rows.Add(timeRow);

      //25% 50% 75%
      qMaxPercentRow = new MeasureRow();
      // Fills 25, 50 and 75 for the first three points and 75 for any further point, e.g. five
      // points give 25, 50, 75, 75, 75.
      for (int i = 0; i < measurePointsCount; i++)
      {
        if (i == 0)
          qMaxPercentRow.Points.Add(25);
        else if (i == 1)
          qMaxPercentRow.Points.Add(50);
        else if (i == 2)
          qMaxPercentRow.Points.Add(75);
        else
          qMaxPercentRow.Points.Add(75);

      }
      measures.Rows.Add(qMaxPercentRow);

      flowRateTryToSetRow = new MeasureRow();
      flowRateTryToSetRow.IsReadOnly = true;
      for (int i = 0; i < measurePointsCount; i++)
      {
        // The target flow is a percentage of QMaxM3H, e.g. 40 m3/h at 25 gives 10 m3/h. Before
        // ReadInfo, QMaxM3H is 0, so every target is 0.
        flowRateTryToSetRow.Points.Add((Info.QMaxM3H * qMaxPercentRow.Points[i]) / 100.0);
      }
      measures.Rows.Add(flowRateTryToSetRow);

      flowRateSetRealRow = new MeasureRow();
      flowRateSetRealRow.IsReadOnly = true;
      for (int i = 0; i < measurePointsCount; i++)
      {
        flowRateSetRealRow.Points.Add(0);
      }
      measures.Rows.Add(flowRateSetRealRow);

      // The start weight row is created but not added to measures.Rows, and Compute still
      // subtracts it from the end weight.
      startScaleWeight = new MeasureRow();
      for (int i = 0; i < measurePointsCount; i++)
      {
        startScaleWeight.Points.Add(0);
      }

      endScaleWeight = new MeasureRow();
      for (int i = 0; i < measurePointsCount; i++)
      {
        endScaleWeight.Points.Add(0);
      }
      // All rows are created so that Compute can index them, but only those matching the entry
      // mode are listed. Alreno mode lists the end weight and pulses regardless of the volume
      // flags.
      if (!isRealInVolume || isAlrenoMode)
        measures.Rows.Add(endScaleWeight);

      etalonVolume = new MeasureRow();
      for (int i = 0; i < measurePointsCount; i++)
      {
        etalonVolume.Points.Add(0);
      }
      if (isRealInVolume)
        measures.Rows.Add(etalonVolume);

      pulsesCount = new MeasureRow();
      // Zero digits make pulse counts display as whole numbers.
      pulsesCount.DecimalDigits = 0;
      for (int i = 0; i < measurePointsCount; i++)
      {
        pulsesCount.Points.Add(0);
      }
      if (!isMeasuredInVolume || isAlrenoMode)
        measures.Rows.Add(pulsesCount);

      measureVolume = new MeasureRow();
      for (int i = 0; i < measurePointsCount; i++)
      {
        measureVolume.Points.Add(0);
      }
      if (isMeasuredInVolume)
        measures.Rows.Add(measureVolume);

      oldErrPercent = new MeasureRow();
      oldErrPercent.DecimalDigits = 2;
      oldErrPercent.IsReadOnly = true;
      for (int i = 0; i < measurePointsCount; i++)
      {
        oldErrPercent.Points.Add(0);
      }
      measures.Rows.Add(oldErrPercent);

      errPercentNew = new MeasureRow();
      errPercentNew.DecimalDigits = 2;
      errPercentNew.IsReadOnly = true;
      for (int i = 0; i < measurePointsCount; i++)
      {
        errPercentNew.Points.Add(0);
      }
      measures.Rows.Add(errPercentNew);


      // SetCaptions needs every row created above. waterDensity is built after this call and gets
      // no caption.
      SetCaptions();

      waterDensity = new MeasureRow();
      // Density is derived from the temperature row just filled, one value per point.
      UpdateWaterDensity();
    }

    /// <summary>
    /// Устанавливает глобальную температуру 
    /// </summary>
    /// <param name="temp"></param>
    public void SetTemperature(double temp)
    {
      globalTemp = temp;
    }

    /// <summary>
    /// Устанавливает глобальное время в сек
    /// </summary>    
    /// <param name="time"></param>
    public void SetTime(int time)
    {
      globalTime = time;
    }

    /// <summary>
    /// Проводит расчёт
    /// </summary>
    public void Compute()
    {
      //обновить задаваемый расход
      for (int i = 0; i < measurePointsCount; i++)
      {
        // Recomputed here because the percentage row may have been edited since
        // LoadDefaultMeasures.
        this.flowRateTryToSetRow.Points[i] = (this.info.QMaxM3H * qMaxPercentRow.Points[i]) / 100.0;
      }
      List<Entities.RealValue> realValues = new List<Entities.RealValue>();
      List<Entities.MeasuredValue> estimatedValues = new List<Entities.MeasuredValue>();

      for (int i = 0; i < measurePointsCount; i++)
      {
        // The reference amount per point is end minus start weight, passed with the etalon volume,
        // the isRealInVolume flag and volumeUnits.
        Entities.RealValue rv = new Entities.RealValue(this.timeRow.Points[i], this.endScaleWeight.Points[i] - this.startScaleWeight.Points[i], isRealInVolume, etalonVolume.Points[i], volumeUnits);
        realValues.Add(rv);

      }

      for (int i = 0; i < measurePointsCount; i++)
      {
        // The device side per point passes the pulse count together with the measured volume and
        // the isMeasuredInVolume flag.
        Entities.MeasuredValue mv = new Entities.MeasuredValue(this.timeRow.Points[i], pulsesCount.Points[i], isMeasuredInVolume, measureVolume.Points[i], volumeUnits);
        estimatedValues.Add(mv);
      }

            // Pulse ratio is passed as pulses per m3, e.g. 100 pulses per litre gives 100000.
            dfCalc.Calculate(realValues, estimatedValues, info.PulseRatioLitres * 1000.0, info.DiameterM, waterTemps.Points,
              waterDensity.Points, info.DetectorFactor, info.DetectorZero, info.MaxVelocityMSec);

      //обновить значения в таблице
      UpdateErrors();
    }

    /// <summary>
    /// Copies the calculator's per-point results into the read-only rows, so each result list must
    /// hold at least measurePointsCount entries. Real flow falls back to zero when the calculator
    /// produced no RealM3H values.
    /// </summary>
    public void UpdateErrors()
    {
      //обновить значения в таблице
      for (int i = 0; i < measurePointsCount; i++)
      {
        this.oldErrPercent.Points[i] = this.dfCalc.OldErrorPercent[i];
      }
      //new estimations
      for (int i = 0; i < measurePointsCount; i++)
      {
        this.errPercentNew.Points[i] = this.dfCalc.EstimateErrorAfterCorrectionPercent[i];
      }
      //real flow
      for (int i = 0; i < measurePointsCount; i++)
      {
        if (dfCalc.RealM3H.Count > 0)
          this.flowRateSetRealRow.Points[i] = dfCalc.RealM3H[i];
        else
          this.flowRateSetRealRow.Points[i] = 0;
      }
    }

    public double GetNewDF()
    {
      return dfCalc.NewDetectorFactor;
    }
    public string GetNewDFAsString()
    {
      // Rounds to one decimal for display, while GetNewHZAsString keeps four for the hydraulic
      // zero.
      return dfCalc.NewDetectorFactor.ToString("0.0");
    }
    public double GetNewHZ()
    {
      return dfCalc.NewHydraulicZero;
    }
    public string GetNewHZAsString()
    {
      return dfCalc.NewHydraulicZero.ToString("0.0000");
    }

    /// <summary>
    /// Настраивает таблицу
    /// </summary>
    /// <param name="isVolume"></param>
    public void SetIsRealInVolume(bool isVolume)
    {
      // Stores the flag for the next LoadDefaultMeasures and, when rows already exist, flips
      // visibility between volume and weight entry. Alreno mode keeps the end weight visible and
      // read-only, so IsAlrenoMode must be set before this call for that to apply.
      this.isRealInVolume = isVolume;
      if (etalonVolume != null)
        etalonVolume.IsVisible = this.isRealInVolume;
      if (endScaleWeight != null)
        endScaleWeight.IsVisible = !this.isRealInVolume;

      if (isAlrenoMode && endScaleWeight != null)
        endScaleWeight.IsVisible = true;

      if (endScaleWeight != null)
        endScaleWeight.IsReadOnly = this.isAlrenoMode;
    }
    /// <summary>
    /// Настраивает таблицу
    /// </summary>
    /// <param name="isVolume"></param>
    public void SetIsMeasuredInVolume(bool isVolume)
    {
      // The device side follows the same pattern: pulses and measured volume swap visibility, and
      // in Alreno mode the pulses stay visible but read-only.
      this.isMeasuredInVolume = isVolume;
      if (measureVolume != null)
        measureVolume.IsVisible = this.isMeasuredInVolume;
      if (pulsesCount != null)
        pulsesCount.IsVisible = !this.isMeasuredInVolume;

      if (isAlrenoMode && pulsesCount != null)
        pulsesCount.IsVisible = true;

      if (pulsesCount != null)
        pulsesCount.IsReadOnly = this.isAlrenoMode;
    }

    /// <summary>
    /// Устанавливает единицы измерения объёма
    /// </summary>
    /// <param name="u"></param>
    public void SetVolumeUnits(VolumeUnits u)
    {
      // Compute and the volume captions both use this unit, so set it before LoadDefaultMeasures
      // or call SetCaptions again to refresh the unit names.
      volumeUnits = u;
    }

    /// <summary>
    /// Set captions for Calibration.UI section
    /// </summary>
    public void SetCaptions()
    {
      waterTemps.Text = l.Get("Calibration.UI.Temperature");
      timeRow.Text = l.Get("Calibration.UI.MeasureTime");
      qMaxPercentRow.Text = l.Get("Calibration.UI.QMax");
      flowRateTryToSetRow.Text = l.Get("Calibration.UI.FlowToSet");
      flowRateSetRealRow.Text = l.Get("Calibration.UI.RealFlow");
      startScaleWeight.Text = l.Get("Calibration.UI.Scale.StartWeight");
      endScaleWeight.Text = l.Get("Calibration.UI.Scale.EndWeight");
      pulsesCount.Text = l.Get("Calibration.UI.Table.MeasuredPulses");

      oldErrPercent.Text = l.Get("Calibration.UI.CurrentError");
      errPercentNew.Text = l.Get("Calibration.UI.EstimationOfErrors");

      // The localized text is a format pattern that receives the lowercase enum name of the unit.
      measureVolume.Text = string.Format(l.Get("Calibration.UI.Table.MeasuredVolume"), FormatUnitsLowercase(volumeUnits));
      etalonVolume.Text = string.Format(l.Get("Calibration.UI.Table.RealVolume"), FormatUnitsLowercase(volumeUnits));
    }

    /// <summary>
    /// Обновляет плотность воды
    /// </summary>
    public void UpdateWaterDensity()
    {
      // The row is cleared and refilled, so a call after temperatures change replaces every
      // density instead of appending. Outside Alreno mode each point gets the Tanaka density for
      // its own temperature, and in Alreno mode every point gets the same AlrenoWaterDensity.
      waterDensity.Points.Clear();
      for (int i = 0; i < measurePointsCount; i++)
      {
        double d;
        if (!this.IsAlrenoMode)
          d = FlowUnitsHelper.GetWaterDensityTanaka(waterTemps.Points[i]);
        else
          d = alrenoWaterDensity;
        this.waterDensity.Points.Add(d);
      }
    }
  }//class
}// namespace
