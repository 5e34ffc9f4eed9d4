/*
 * Calibrates a flow meter from paired reference and meter readings. Calculate stores its inputs
 * and turns each reading pair into a real and a measured velocity in m/s. If no reading is empty,
 * it fits a line from measured to real velocity and derives a new detector factor and hydraulic
 * zero from the old ones. Update then maps every measured velocity through the new settings and
 * fills the error lists. The read-only properties expose these as the same list objects, refilled
 * on every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Entities;
using Dorvimex.FlowMeter.Business.Controller;
using Approximation;
using Statistics;
using FlowMeter.Entities;



namespace CCalculator
{
    public class Calculator
    {
        /// <summary>
        /// realValues and measuredValues are the caller's own lists, held by reference from
        /// Calculate, so Clear empties the caller's lists too.
        /// </summary>
        private List<RealValue> realValues;
        private List<MeasuredValue> measuredValues;
        private double maximumFlowVelocityMSec;
        private double pulseRatioM3;
        private double diameterMetres;
        private List<double> temperatures;
        /// <summary>
        /// Settings the meter had while the readings were taken; the fitted line corrects relative
        /// to them.
        /// </summary>
        private double oldDetectorFactor;
        private double oldHydraulicZero;
        /// <summary>
        /// Result of the last fit, or 0 after incomplete input or Clear.
        /// </summary>
        private double newDetectorFactor;

        public List<double> RealM3H
        {
            get { return realM3H; }
        }

        public List<double> RealFRValues
        {
            get { return realVelocityValuesM; }
        }

        public List<double> MeasuredFRValues
        {
            get { return measuredVelocityValues; }
        }

        /// <summary>
        /// Velocities the meter would report under the new settings, one per measured value.
        /// </summary>
        public List<double> EstimateAfterCorrectionValuesM
        {
            get { return estimateAfterCorrectionValuesM; }
        }

        public List<double> OldErrorMM
        {
            get { return oldErrorMM; }
        }

        public List<double> EstimateErrorAfterCorrectionMM
        {
            get { return estimateErrorAfterCorrectionMM; }
        }

        public List<double> OldErrorPercent
        {
            get { return oldErrorPercent; }
        }

        public List<double> EstimateErrorAfterCorrectionPercent
        {
            get { return estimateErrorAfterCorrectionPercent; }
        }

        public List<double> RealLitres
        {
            get { return realLitres; }
        }

        public List<double> MeasuredLitres
        {
            get { return measuredLitres; }
        }

        private double newHydraulicZero;

        /// <summary>
        /// Writable, so a caller can adjust the result and call Update to see the new estimates and
        /// errors without refitting.
        /// </summary>
        public double NewDetectorFactor
        {
            get { return newDetectorFactor; }
            set { newDetectorFactor = value; }
        }

        public double NewHydraulicZero
        {
            get { return newHydraulicZero; }
            set { newHydraulicZero = value; }
        }

        /// <summary>
        /// Line from the last fit, b0 as intercept and b1 as slope; it is not reassigned on
        /// incomplete input, so it may still hold an earlier run's fit.
        /// </summary>
        private LinearLeastSquares.Parameters model;

        public LinearLeastSquares.Parameters LastModel
        {
            get { return model; }
        }

        private Tolerance flowErrorTolerance;

        public Tolerance Tolerance
        {
            get { return flowErrorTolerance; }
            set { flowErrorTolerance = value; }
        }

        private List<double> waterDensities;

        public Calculator()
        {
        }

        /// <summary>
        /// Result lists are created once and cleared, not replaced, on each run, so references
        /// taken from the properties stay valid across runs.
        /// </summary>
        private List<double> realM3H = new List<double>();
        private List<double> realVelocityValuesM = new List<double>();
        private List<double> measuredVelocityValues = new List<double>();
        private List<double> estimateAfterCorrectionValuesM = new List<double>();
        private List<double> oldErrorMM = new List<double>();
        private List<double> estimateErrorAfterCorrectionMM = new List<double>();
        private List<double> oldErrorPercent = new List<double>();
        private List<double> estimateErrorAfterCorrectionPercent = new List<double>();
        private List<double> realLitres = new List<double>();
        private List<double> measuredLitres = new List<double>();

        /// <summary>
        /// Each list is indexed by reading position, so temperatures, waterDensities and
        /// measuredValues need at least as many items as realValues.
        /// </summary>
        public void Calculate(List<RealValue> realValues, List<MeasuredValue> measuredValues, double pulseRatioM3, double diameterMetres, List<double> temperatures, List<double> waterDensities, double oldDetectorFactor, double oldHydraulicZero, double maximumFlowVelocityMSec)
        {
            this.realValues = realValues;
            this.measuredValues = measuredValues;
            this.pulseRatioM3 = pulseRatioM3;
            this.diameterMetres = diameterMetres;
            this.temperatures = temperatures;
            this.oldDetectorFactor = oldDetectorFactor;
            this.oldHydraulicZero = oldHydraulicZero;
            this.maximumFlowVelocityMSec = maximumFlowVelocityMSec;
            this.waterDensities = waterDensities;

            // The fit and Update read the velocity lists this fills, so it runs before them.
            ConvertDataToFlowRatioAndVelocity();

            bool isIncompleteInput = GetIsIncompleteInput();

            if (!isIncompleteInput)
            {
                // Two points fix the line exactly, so the plain helper serves; any other count
                // goes to the regression weighted by 1/real velocity.
                if (measuredVelocityValues.Count == 2)
                    model = GetModelParameters(false);
                else
                    model = GetModelParameters(true);


                // With v = DF*signal + HZ (the estimate in Update), the line b1*v + b0 scales the
                // factor by b1 and maps the zero through it, e.g. b1=1.02 on factor 1.5 gives 1.53.
                newDetectorFactor = oldDetectorFactor * model.b1;
                newHydraulicZero = oldHydraulicZero * model.b1 + model.b0;
            }
            else
            {
                // With factor and zero both 0, Update yields estimates of 0 for any nonzero old
                // factor, so each estimate error equals minus the real velocity.
                newDetectorFactor = 0;
                newHydraulicZero = 0;
            }

            Update();
        }

        /// <summary>
        /// Input is incomplete if any single reading in either list is empty; empty lists never
        /// count as incomplete.
        /// </summary>
        private bool GetIsIncompleteInput()
        {
            int incompleteInputRealCount = 0;

            foreach (RealValue v in realValues)
            {
                if (v.GetIsEmpty())
                    ++incompleteInputRealCount;
            }


            int incompleteInputMeasuredCount = 0;
            foreach (MeasuredValue v in measuredValues)
            {
                if (v.GetIsEmpty())
                    ++incompleteInputMeasuredCount;
            }

            return (incompleteInputRealCount > 0 || incompleteInputMeasuredCount > 0);
        }

        /// <summary>
        /// Estimates come first because ComputeErrorsEstimates indexes
        /// estimateAfterCorrectionValuesM.
        /// </summary>
        public void Update()
        {
            UpdateMeasuredValuesEstimateAfterCorrection();
            ComputeErrorsAndEstimates();
        }

        private void UpdateMeasuredValuesEstimateAfterCorrection()
        {
            estimateAfterCorrectionValuesM.Clear();

            double newV;

            foreach (double d in measuredVelocityValues)
            {
                // Recovers the raw signal as (d - old zero) / old factor and reapplies the new
                // settings; with fitted settings this equals b1*d + b0, e.g. b1=1.02, b0=-0.01,
                // d=1.0 gives 1.01.
                newV = ((d - oldHydraulicZero) * newDetectorFactor) / oldDetectorFactor + newHydraulicZero;

                estimateAfterCorrectionValuesM.Add(newV);
            }
        }

        private void ComputeErrorsAndEstimates()
        {
            ComputeErrors();
            ComputeErrorsEstimates();
        }

        private void ComputeErrors()
        {
            oldErrorMM.Clear();
            oldErrorPercent.Clear();

            // realVelocityValuesM is indexed in step; conversion fills both lists to the same
            // length.
            for (int i = 0; i < measuredVelocityValues.Count; ++i)
            {
                // Times 1000 turns an m/s difference into mm/s, e.g. measured 1.02 against real
                // 1.00 gives 20.
                oldErrorMM.Add((measuredVelocityValues[i] - realVelocityValuesM[i]) * 1000);

                // A real velocity of zero or below gets 0% rather than a division by it; 1.02
                // against 1.00 gives 2%.
                if (realVelocityValuesM[i] > 0)
                {
                    oldErrorPercent.Add((measuredVelocityValues[i] - realVelocityValuesM[i]) / realVelocityValuesM[i] * 100);
                }
                else
                {
                    oldErrorPercent.Add(0);
                }
            }
        }

        private void ComputeErrorsEstimates()
        {
            estimateErrorAfterCorrectionMM.Clear();
            estimateErrorAfterCorrectionPercent.Clear();

            for (int i = 0; i < measuredVelocityValues.Count; ++i)
            {
                // Same formulas as ComputeErrors, applied to the corrected estimates instead of
                // the raw measured velocities.
                estimateErrorAfterCorrectionMM.Add((estimateAfterCorrectionValuesM[i] - realVelocityValuesM[i]) * 1000);

                if (realVelocityValuesM[i] > 0)
                {
                    estimateErrorAfterCorrectionPercent.Add((estimateAfterCorrectionValuesM[i] - realVelocityValuesM[i]) / realVelocityValuesM[i] * 100);
                }
                else
                {
                    estimateErrorAfterCorrectionPercent.Add(0);
                }
            }
        }

        /// <summary>
        /// Rebuilds every per-reading list from scratch, one entry per index of realValues.
        /// </summary>
        private void ConvertDataToFlowRatioAndVelocity()
        {
            realVelocityValuesM.Clear();
            measuredVelocityValues.Clear();
            realLitres.Clear();
            realM3H.Clear();
            measuredLitres.Clear();

            for (int i = 0; i < realValues.Count; ++i)
            {
                double f = FlowUnitsHelper.GetWaterDensityTanaka(temperatures[i]);

                double realFlowRate;

                // A volume reading is converted to metric and multiplied by 1000 for litres, which
                // LitresTime2FlowM3s turns into a flow rate over the reading time.
                if (realValues[i].IsInVolume)
                {
                    realFlowRate = FlowUnitsHelper.LitresTime2FlowM3s(realValues[i].Time, VolumeUnitsHelper.VolumeUserUnits2Metric(realValues[i].Volume, realValues[i].VolumeUnits) * 1000);
                    realLitres.Add(VolumeUnitsHelper.VolumeUserUnits2Metric(realValues[i].Volume, realValues[i].VolumeUnits) * 1000);
                }
                else
                {
                    // Weighed readings take the supplied density for the flow rate but the
                    // temperature for the litres figure.
                    realFlowRate = FlowUnitsHelper.WeightTimeDensity2FlowM3s(realValues[i].Time, realValues[i].Weight, waterDensities[i]);
                    realLitres.Add(FlowUnitsHelper.ConvertWeight2Litres(realValues[i].Weight, temperatures[i]));
                }

                realM3H.Add(FlowUnitsHelper.ConvertRateM3sToM3h(realFlowRate));

                // Velocity is derived from the flow rate and the pipe diameter.
                realVelocityValuesM.Add(FlowUnitsHelper.FlowRateM3sToVelocityMs(realFlowRate, diameterMetres));

                if (measuredValues[i].IsInVolume)
                {
                    // Measured volume divided by time gives the rate directly, with no litre step.
                    measuredVelocityValues.Add(FlowUnitsHelper.FlowRateM3sToVelocityMs(VolumeUnitsHelper.VolumeUserUnits2Metric(measuredValues[i].Volume, measuredValues[i].VolumeUnits) / measuredValues[i].Time, diameterMetres));
                    measuredLitres.Add(VolumeUnitsHelper.VolumeUserUnits2Metric(measuredValues[i].Volume, measuredValues[i].VolumeUnits) * 1000);
                }
                else
                {
                    // Pulse readings become a rate through pulseRatioM3, and a volume the same way
                    // for the litres list.
                    measuredVelocityValues.Add(FlowUnitsHelper.FlowRateM3sToVelocityMs(FlowUnitsHelper.TimePulses2FlowM3s(measuredValues[i].Time, measuredValues[i].Pulses, pulseRatioM3), diameterMetres));
                    measuredLitres.Add(VolumeUnitsHelper.Pulses2VolumeM3(measuredValues[i].Pulses, pulseRatioM3) * 1000);
                }
            }
        }

        /// <summary>
        /// The flag selects the weighted regression; it has nothing to do with weighed readings.
        /// </summary>
        public LinearLeastSquares.Parameters GetModelParameters(bool isWeight)
        {
            if (isWeight)
            {
                int number = measuredVelocityValues.Count;
                int numVars = 1;

                // Real velocity is the dependent variable, so the fitted line maps measured
                // velocity to real velocity.
                double[] y = realVelocityValuesM.ToArray();

                // Row 0 holds the constant 1 for the intercept and row 1 the measured velocity;
                // with numVars 1 the inner loop runs once, giving a straight line.
                double[,] xMatrix = new double[numVars + 1, number];

                double[] weights = new double[number];

                for (int jj = 0; jj < number; jj++)
                {
                    xMatrix[0, jj] = 1; // constant term in linear regression which will be determined

                    double tmp = measuredVelocityValues[jj];
                    double prod = tmp;

                    for (int kk = 1; kk <= numVars; kk++)
                    {
                        xMatrix[kk, jj] = prod;
                        prod *= tmp; //prod = tmp ^kk
                    }

                    // Weighting by 1/real velocity gives slow points more pull, e.g. 0.5 m/s
                    // weighs 2 and 2 m/s weighs 0.5.
                    weights[jj] = 1 / realVelocityValuesM[jj];
                }


                LinearRegression linearRegression = new LinearRegression();

                bool status = linearRegression.Regress(y, xMatrix, weights);

                if (!status)
                {
                    // A failed regression throws instead of returning a model, so Calculate leaves
                    // the settings unchanged.
                    throw new Exception("Error: LinearRegression.Regress failed!!!");
                }

                // C[0] and C[1] are read as intercept and slope, matching rows 0 and 1 of xMatrix.
                return new LinearLeastSquares.Parameters() { b0 = linearRegression.C[0], b1 = linearRegression.C[1] };
            }
            else
            {
                LinearLeastSquares llsm = new LinearLeastSquares();
                // Passes measured velocities first and real velocities second.
                return llsm.Get(measuredVelocityValues, realVelocityValuesM);
            }
        }

        /// <summary>
        /// Zeroes the settings and the fit, and empties the caller's input lists and the measured
        /// velocities; the other result lists keep their contents until the next Calculate.
        /// </summary>
        public void Clear()
        {
            newDetectorFactor = 0;
            newHydraulicZero = 0;

            if (realValues != null)
                realValues.Clear();

            if (measuredValues != null)
                measuredValues.Clear();

            if (measuredVelocityValues != null)
                MeasuredFRValues.Clear();

            model.b0 = 0;
            model.b1 = 0;
        }
    }
}
