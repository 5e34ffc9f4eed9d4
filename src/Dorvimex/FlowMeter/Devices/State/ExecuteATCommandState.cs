/*
 * Sends a raw ASCII command directly over the master's serial port, outside Modbus framing, and
 * collects the reply as text. Execute applies Timeout when it is positive, clears pending input,
 * writes the command and reads a first reply. It then polls every 200 ms with a 100 ms read
 * timeout until data stops arriving or the time budget is used up. Each reply is logged and
 * appended to Comlog, which grows across calls. Execute writes to the log, so it needs the
 * instance built by the two-argument constructor.
 */
using System;
using System.Text;
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public class ExecuteATCommandState : DeviceBaseState
    {
        private log4net.ILog log;

        public string Command { get; set; }

        public string Comlog
        {
            get { return comlog.ToString(); }
        }

        private int timeout;
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        System.Text.StringBuilder comlog = new System.Text.StringBuilder();

        public ExecuteATCommandState(BaseElectronics flowmeter, log4net.ILog log)
            : base(flowmeter)
        {
            this.log = log;
        }

        public ExecuteATCommandState()
        {
        }

        protected override void Execute()
        {
            // Saved so the caller's read timeout can be put back at the end of Execute.
            int oldTimeout = fcom.Master.Transport.SerialResource.ReadTimeout;

            if (timeout > 0)
                fcom.Master.Transport.SerialResource.ReadTimeout = timeout;

            log.DebugFormat("Modem: send command: {0}", Command);
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(Command);
            int commandLength = buffer.Length;

            fcom.Master.Transport.SerialResource.DiscardInBuffer();
            fcom.Master.Transport.SerialResource.Write(buffer, 0, commandLength);

            //read answer
            string answer = string.Empty;
            buffer = new byte[1000];
            bool ok = false;
            int bytesReadTotal = 0;
            // The time budget in ms is taken from the effective read timeout. With Timeout 3000,
            // the loop below runs at most 15 rounds of 200 ms.
            int counter = fcom.Master.Transport.SerialResource.ReadTimeout;

            //read first answer

            System.Threading.Thread.Sleep(200);

            int bytesRead = 0;

            try
            {
                // The first read is capped at the command's length. A timeout or any other
                // exception is swallowed and leaves answer empty.
                bytesRead = fcom.Master.Transport.SerialResource.Read(buffer, 0, commandLength);
                answer = System.Text.Encoding.ASCII.GetString(buffer, 0, bytesRead);
            }
            catch (Exception)
            { }

            // A short timeout suits polling, since GetDataAvailable already gates each read.
            fcom.Master.Transport.SerialResource.ReadTimeout = 100;

            do
            {
                System.Threading.Thread.Sleep(200);
                counter -= 200;

                bytesRead = 0;

                if (fcom.Master.Transport.SerialResource.GetDataAvailable())
                {
                    try
                    {
                        // Reads append at bytesReadTotal, at most 400 bytes at a time and never
                        // past the 1000-byte buffer. bytesReadTotal starts at 0, so the first
                        // reply's bytes are overwritten here, but that text is already stored in
                        // answer.
                        bytesRead = fcom.Master.Transport.SerialResource.Read(buffer, bytesReadTotal, Math.Min(400, buffer.Length - bytesReadTotal));
                    }
                    catch (Exception)
                    {
                    }
                }
                if (bytesRead > 0)
                {
                    bytesReadTotal += bytesRead;
                    ok = true;
                }
                else
                {
                    // A quiet round ends the loop only once some data has arrived. Before that,
                    // silence only uses up the budget until counter reaches 0.
                    if (ok)
                    {
                        //ok is true and data are reads, incoming data are ended
                        break;
                    }
                }
            }
            while (counter > 0);

            answer += System.Text.Encoding.ASCII.GetString(buffer, 0, bytesReadTotal);

            log.DebugFormat("Modem: read answer: {0}", answer);

            comlog.Append(answer);

            fcom.Master.Transport.SerialResource.ReadTimeout = oldTimeout;

        }

        bool waitForEndLine;
        public bool WaitForEndLine
        {
            get
            {
                return waitForEndLine;
            }
            set
            {
                waitForEndLine = value;
            }


        }

    }




}
