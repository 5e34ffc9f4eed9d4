/*
 * Builds a fixed Meter-Bus slave-select frame and passes 0x68 to the base as its function byte.
 */
using Modbus.IO;
using Modbus.Message;
using System.Collections.Generic;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class MeterBusSlaveSelectRequest : BaseRequest
    {
        public const byte MeterBusStartOfFrame = 0x68;

		public enum OpenMode
		{
			Read = 0x00,
			Write = 0x01
		}
		
		public MeterBusSlaveSelectRequest(byte slaveAddress)
			: base(slaveAddress, MeterBusStartOfFrame)
		{
            
        }

		protected override byte[] GetProtocolData()
        {
            List<byte> ret = new List<byte>();
            // The mode is always Read, and it goes into the field labelled A-Feld.
            byte mode = (byte)OpenMode.Read;

            ret.AddRange(new byte[] {  
				0x0b,0x0b,			// start
				MeterBusStartOfFrame,	// Start
				0x53,				// C-Feld
				mode,				// A-Feld
				0x52,				// CI-Feld
				0xff,0xff,0xff,0xff, // ID 
                0xff,0xff,         // Herstellerkennung
                0xff, 0xff,         // Generation
			});

			// The checksum comes from MeterBusTransport.GetCheckSum called on the list with 3 and
			// is appended just before the stop byte.
			byte checkSum = MeterBusTransport.GetCheckSum(ret, 3);

			ret.AddRange(new byte[] {  
				checkSum,
				0x16,				// Stop
			});

			return ret.ToArray();
        }
    }
}
