/*
 * Pulls the file bytes out of a read reply.
 */
using System;


namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSAReadFileResponse : FilesystemAccessResponse
    {

        private byte[] fileData;
        public byte[] FileData
        {
            get { return fileData; }
        }


        public override void ParseFilesystemAccessData()
        {
            // The length sits at offset 9 and the data starts at 11. In a 20-byte frame at most 9
            // bytes fit, so a length of 10 throws before anything is copied.
            int index = 9;
            ushort dataLength = base.GetUInt16(index);
            index += 2;
            if (dataLength > frame.Length - index)
                throw new FormatException("File data length exceeds the received frame.");
            fileData = new byte[dataLength];
            Array.Copy(frame, index, fileData, 0, dataLength);
        }
    }
}
