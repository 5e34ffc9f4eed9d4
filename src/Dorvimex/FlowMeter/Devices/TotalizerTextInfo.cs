/*
 * Holds one totalizer label. Description appends a cubic-metre suffix when IsShowM3 is set, so
 * "Total" becomes "Total[m³]", while ToString returns the bare text.
 */
namespace DORVIMEX.FlowMeter.Devices
{
    public class TotalizerTextInfo
    {
        /// <summary>
        /// TotalizerTextList.Load leaves this at its default of false.
        /// </summary>
        private bool _isShowM3;
        private string _text;
        private int _textId;

        public bool IsShowM3
        {
            get { return _isShowM3; }
            set { _isShowM3 = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public int TextId
        {
            get { return _textId; }
            set { _textId = value; }
        }

        public string Description
        {
            get { return IsShowM3 ? Text + "[m³]" : Text; }
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
