/*
 * Builds the filesystem-access Read request for a slice of a file. Offset and Length are set after
 * construction, and GetFilesystemAccessData writes the uint offset and then the ushort length,
 * each through the base's GetByteInRightOrder.
 */
using System.Collections.Generic;
using Modbus.Message;

namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSAReadFileRequest : FilesystemAccessRequest
    {

        private uint _offset;

        private ushort _length;

      public uint   Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
            }
        }


      public ushort Length
      {
          get
          {
              return _length;
          }
          set
          {
              _length = value;
          }
      }

      /// <summary>
      /// Both fields start at 0, so a request sent without setting them asks for offset 0 and
      /// length 0.
      /// </summary>
      public  FSAReadFileRequest(byte slaveAddress)  : base(slaveAddress, FilesystemAccessFunction.Read) { }


      #region overrride in concrete implementation
        public override byte[] GetFilesystemAccessData()
        {
            var data = new List<byte>();
            data.AddRange(GetByteInRightOrder(_offset));
            data.AddRange(GetByteInRightOrder(_length));
            return data.ToArray();

        }
        #endregion


        
    }
}
