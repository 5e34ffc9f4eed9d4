/*
 * Common base for states that each perform one exchange with a meter. Callers set FlowMeter and,
 * where needed, Register, then call DoExecute, which runs the subclass Execute and records the
 * outcome. Results stay on the object in Data, IsError and LastErrorMessage. fcom is looked up
 * from the flowmeter each time, so it follows whichever link SetCommunication last attached.
 */
using DORVIMEX.FlowMeter.Entities;
using DORVIMEX.FlowMeter.Communication;
using System;
using Modbus;
using System.Threading;


namespace DORVIMEX.FlowMeter.Devices.State
{
    public abstract class DeviceBaseState : BaseState
    {
        private bool isError =false;
        private bool isMoveToNextRegister = true;
        private CommunicationExceptionDelegate onCommunicationException;
        private BaseElectronics flowmeter;
        /// <summary>
        /// Holds the registers returned by the last Execute.
        /// </summary>
        protected ushort[] data;
        /// <summary>
        /// ExecuteState, GetValueState, ReadHoldingRegisterState and ReadIdentificationState read
        /// this to pick the function and address; LoginState builds its own.
        /// </summary>
        protected RegisterValue register;
        private string lastErrorMessage;

        public bool IsError
        {
            get { return isError; }
            set { isError = value; }
        }

        public CommunicationExceptionDelegate OnCommunicationException
        {
            get { return onCommunicationException; }
            set { onCommunicationException = value; }
        }
        public BaseElectronics FlowMeter
        {
            get { return flowmeter; }
            set { flowmeter = value; }
        }

        public bool IsMoveToNextRegister
        {
            get { return isMoveToNextRegister; }
            set { isMoveToNextRegister = value; }
        }
        private int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        protected FlowMeterModbusCommunication fcom
        {
            get
            {
                return flowmeter != null ? flowmeter.GetCommunication () : null;
            }
        }

        public RegisterValue Register
        {
            get { return register; }
            set { register = value; }
        }

        public ushort[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public string LastErrorMessage
        {
            get { return lastErrorMessage; }
            set { lastErrorMessage = value; }
        }

        public DeviceBaseState(BaseElectronics flowmeter)
        {
            this.flowmeter = flowmeter;
        }

        /// <summary>
        /// Leaves flowmeter null, so FlowMeter must be assigned before DoExecute, which reads its
        /// CommunicationMode.
        /// </summary>
        protected DeviceBaseState():
            base()
        {
        }

        protected abstract void Execute();

        public void DoExecute ()
        {
            // Cleared on every run so that an earlier failure does not carry over.
            IsError = false;

            try
            {
                Execute();

				if (flowmeter.CommunicationMode == CommunicationMode.COM)
				{
					int bd = (flowmeter.GetCommunication () as ComFlowMeterCommunication).DeviceInfo.BaudRate;
				}
				else
				{	
					// Non-COM links pause 10 ms after each successful exchange; COM links do not
					// pause.
					Thread.Sleep(10);
				}
            }
            catch (Modbus.SlaveException ex)
            {
                // Slave exceptions are reported through IsError, LastErrorMessage and the optional
                // callback, and are not rethrown.
                IsError = true;
                LastErrorMessage = string.Format ("ERROR: {0}", ex.SlaveExceptionMessage);
                if (onCommunicationException != null)
                    onCommunicationException (ex,this);
            }
            catch (Exception)
            {
                // Any other exception is flagged and then rethrown to the caller.
                IsError = true;
                throw;
            }
        }
    }
}
