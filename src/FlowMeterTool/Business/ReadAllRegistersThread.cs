/*
 * Makes each loop step of the register-reading thread first hand the connected device's full
 * RegisterValues list to SetRegisters, and then run the base step.
 */
using System;
using System.Windows.Forms;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.FlowMeter.Electronic;
using DORVIMEX.FlowMeter.Devices;

namespace FlowMeterTool.Business
{
    public class ReadAllRegistersThread : ReadRegistersThread
    {
        public ReadAllRegistersThread(FlowMeterController c, Boolean isManufacturingTool,
            OnFinishedDelegate onFinished, OnProgressDelegate onProgress, OnErrorDelegate onError)
            : base(c, isManufacturingTool, onFinished, onProgress, onError)
        {
        }

        protected override void RunLoopStep()
        {
            // The device is re-read from the controller on every step, not cached when the thread
            // is built.
            BaseElectronics dev = c.Device;
            SetRegisters(dev.RegisterValues);
            base.RunLoopStep();
        }
    }
}
