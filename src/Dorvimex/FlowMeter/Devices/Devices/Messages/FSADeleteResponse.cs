/*
 * Treats a delete as done whenever the response's length field, which is read before this parse,
 * is at least 1.
 */
namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSADeleteResponse : FilesystemAccessResponse
    {
        bool result=false;

        public bool Result
        {
            get { return result; }
        }

        public override void ParseFilesystemAccessData()
        {
            result = DataLength >= 1;
        }
    }
}
