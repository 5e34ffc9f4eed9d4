/*
 * Drives the connection to a flow-meter device on top of the base controller's states. Connect
 * opens the link, searching serial baud rates when that is allowed, then dials a modem if
 * configured and detects the device type. Login hands a password to the login state, but only for
 * the device families it checks. WaitUntilCommunicate retries Connect once a second until it
 * succeeds or the progress callback cancels. With modem dialing enabled, the AT-command dial runs
 * right after the link opens and the hang-up runs before every Disconnect, both through the same
 * Device.
 */
using Dorvimex.FlowMeter.Business.Controller;
using DORVIMEX.FlowMeter.Devices;
using DORVIMEX.FlowMeter.Devices.State;
using DORVIMEX.FlowMeter.Communication;
using Dorvimex.FlowMeter.Electronic;
using log4net;
using DORVIMEX.FlowMeter.Entities;
using System;
using System.Collections.Generic;
using System.Threading;

namespace FlowMeterTool.Business
{
    public class FlowMeterController: BaseExFlowMeterController
    {
        private bool isModemDialEnabled;
        private List<string> atCommandsEnd;
        private List<string> atCommandsStart;
        private ILog log;
        private string password;
        private string phoneNumber;

        private string _modemLog;
        public string ModemLog
        {
            get { return _modemLog; }
            set { _modemLog = value; }
        }

        /// <summary>
        /// isModemDialEnabled and phoneNumber are fixed here; the dial and hang-up sequences read
        /// them on every Connect and Disconnect.
        /// </summary>
        public FlowMeterController(BaseElectronics device,List<string> atCommandsStart, List<string> atCommandsEnd, string phoneNumber, bool isModemDialEnabled,ILog log)
            :base(device)
        {
            this.device = device;
            this.atCommandsStart = atCommandsStart;
            this.atCommandsEnd = atCommandsEnd;
            this.phoneNumber = phoneNumber;
            this.isModemDialEnabled = isModemDialEnabled;
            this.log = log;
        }

  

        public bool Connect()
        {
            try
            {                
                DeviceType = ElectronicsType.FLOW;
                FlowMeterModbusCommunication communication = Device.GetCommunication();
                // The baud-rate search applies only to a serial link that is not yet open; an open
                // or non-serial link goes straight to connectState.
                if (!communication.IsConnected && communication is ComFlowMeterCommunication)
                {
                   // Auto detection only runs when no baud rate is stored (<= 0); a stored rate is
                   // trusted as it is, and a detection that finds none stores none.
                   if ((communication as ComFlowMeterCommunication).DeviceInfo.IsBaudRateAutodetect && (communication as ComFlowMeterCommunication).DeviceInfo.BaudRate <= 0)
                   {
                       //Search the correct baudrate
                       for (int i = 0; i < 7; i++)
                       {
                           (communication as ComFlowMeterCommunication).DeviceInfo.BaudRate = GetBaurateFromStep(i);
                           // Each pass opens the port at the candidate rate set just above.
                           connectState.DoExecute();
                           if (communication.IsConnected)
                           {
                               try
                               {
                                   // An open port does not prove the device answers at that rate,
                                   // so reading the product code is the probe; on success the rate
                                   // stays in DeviceInfo, and on an exception the port is closed
                                   // and the next step is tried.
                                   ReadProductCode(false);
                                   break;
                               }
                               catch (Exception)
                               {
                                   communication.Disconnect();
                               }
                           }
                       }
                       if (!communication.IsConnected)
                           (communication as ComFlowMeterCommunication).DeviceInfo.BaudRate = -1;
                   }
                   else
                   {
                        connectState.DoExecute();     
                   }
                   
                }
                else
                {  
                connectState.DoExecute();
                }

                if (communication.IsConnected)
                {
                    // The modem transcript is kept in ModemLog so callers can show it after
                    // connecting.
                    ModemLog = ModemDialIfNeedIt();
                    DetectDeviceType();
                    return true;
                }
                // False means the link did not open without any exception being raised.
                return false;                
            }
            catch (Exception e)
            {
                // Any exception, including one from dialing or type detection, is rethrown as a
                // plain Exception that carries only the message text.
                throw new Exception("Connection failed (" + e.Message + ")");          
            }
        }
        public bool Login(string password)
        {
            // The password is stored even when the device family skips the login attempt.
            this.password = password;

            if (IsDorvimexFamily || IsM2000)
            {
                LoginState loginState = this.loginState;
                loginState.Password = password;
                loginState.DoExecute();

                // A login state error returns false first; otherwise the result comes from
                // Device.IsLogged.
                if (loginState.IsError) return false;
                return Device.IsLogged;
            }
            else
            {
                return false;
            }
        }

        public void WaitUntilCommunicate(OnProgressDelegate onProgressDelegate)
        {
            // Disconnect also hangs up the modem, so each retry starts from a closed link.
            Disconnect();
            Thread.Sleep(5000);

            while (true)
            {
                try
                {
                    // Exceptions are swallowed so that a failed attempt just leads to the next
                    // one.
                    if (Connect()) return;
                }
                catch (Exception)
                {
                }

                if (onProgressDelegate != null)
                {
                    bool isCancel;
                    // The callback is called with 0 and 0 only to ask whether to cancel; with a
                    // null callback the loop ends only when Connect succeeds.
                    onProgressDelegate(0, 0, out isCancel);
                    if (isCancel) return;
                }

                Thread.Sleep(1000);
            }
        }

        public override void Disconnect()
        {
            // The hang-up commands are sent through Device, so they must go before the base class
            // closes the link.
            ModemHangUpIfNeedIt();
            base.Disconnect();
        }

        #region Modem Support
        private string ModemDialIfNeedIt()
        {
            if (isModemDialEnabled)
            {
                ExecuteATCommandState exeCommandState = new ExecuteATCommandState(Device, log);
                exeCommandState.Timeout = 1000;
                // The Hayes escape sequence "+++" is sent without waiting for an end of line, with
                // a 1 s timeout.
                exeCommandState.Command = "+++";
                exeCommandState.WaitForEndLine = false;
                try
                {
                    exeCommandState.DoExecute();
                }
                catch (Exception ex)
                {
                    // Each step's failure is only logged, so the sequence goes on: ATH hangs up
                    // any call still open, then ATD dials phoneNumber.
                    log.Warn("ModemDialIfNeedIt: Execute Command" + ex.Message);
                }
                exeCommandState.WaitForEndLine = true;
                exeCommandState.Command = "ATH\r\n";
                try
                {
                    exeCommandState.DoExecute();
                }
                catch (Exception ex)
                {
                    log.Warn("ModemDialIfNeedIt: Execute Command" + ex.Message);
                }
                // The dial gets a 90 000 ms timeout, far longer than the 1 000 ms used for the two
                // commands before it.
                exeCommandState.Timeout = 90000;
                exeCommandState.Command = "ATD" + phoneNumber + "\r\n";
                
                try
                {
                    exeCommandState.DoExecute();
                }
                catch (Exception ex)
                {
                    log.Warn("ModemDialIfNeedIt: Execute Command" + ex.Message);
                }
                // One state object runs all three commands, and its Comlog is returned.
                return exeCommandState.Comlog;
            }
            return string.Empty;
        }


        private string ModemHangUpIfNeedIt()
        {
            if (isModemDialEnabled)
            {
                ExecuteATCommandState exeCommandState = new ExecuteATCommandState(Device, log);
                exeCommandState.Timeout = 1000;
                exeCommandState.Command = "+++";
                exeCommandState.WaitForEndLine = false;                                
                try
                {
                    exeCommandState.DoExecute();
                }
                catch (Exception ex)
                {
                    log.Warn("ModemDialIfNeedIt: Execute Command" + ex.Message);
                }
                exeCommandState.WaitForEndLine = true;
                exeCommandState.Command = "ATH\r\n";
                try
                {
                    exeCommandState.DoExecute();
                }
                catch (Exception ex)
                {
                    log.Warn("ModemDialIfNeedIt: Execute Command" + ex.Message);
                }
                
                // Disconnect ignores this return value.
                return exeCommandState.Comlog;
            }
            return string.Empty;
        }
        #endregion
    }
}
