// Stand-in for the outside Modbus library, written from its callers: the exception for a
// slave's exception reply (function code with 0x80 set).
using System;

namespace Modbus
{
    /// <summary>
    /// Thrown when the meter answers with an exception reply. Never retried.
    /// </summary>
    public class SlaveException : Exception
    {
        private readonly string slaveExceptionMessage;

        public SlaveException(byte functionCode, byte exceptionCode)
            : base(string.Format("Slave exception {0} ({1}) for function 0x{2:X2}",
                exceptionCode, GetCodeName(exceptionCode), functionCode & 0x7F))
        {
            slaveExceptionMessage = Message;
        }

        public string SlaveExceptionMessage
        {
            get { return slaveExceptionMessage; }
        }

        private static string GetCodeName(byte exceptionCode)
        {
            switch (exceptionCode)
            {
                case 1: return "illegal function";
                case 2: return "illegal data address";
                case 3: return "illegal data value";
                case 4: return "slave device failure";
                case 5: return "acknowledge";
                case 6: return "slave device busy";
                default: return "unknown code";
            }
        }
    }
}
