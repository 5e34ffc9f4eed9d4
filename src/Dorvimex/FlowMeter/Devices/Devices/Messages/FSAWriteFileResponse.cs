/*
 * Counts a write as accepted when the 16-bit value at frame offset 9 is non-zero; the base
 * DataLength is not used.
 */
namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSAWriteFileResponse : FilesystemAccessResponse
    {
        bool isOk;

        public bool IsOk
        {
            get { return isOk; }
        }


        public override void ParseFilesystemAccessData()
        {
            int index = 9;
            ushort dataLength = base.GetUInt16(index);
            isOk = (dataLength > 0);
        }
    }
}
