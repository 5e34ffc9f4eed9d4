/*
 * Holds one error text and its numeric id, and Description prefixes the text with the id.
 */
using System;

namespace DORVIMEX.FlowMeter.Devices
{
    public class ErrorTextInfo
    {
        private string _Text;
        private int _textId;

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public int TextId
        {
            get { return _textId; }
            set { _textId = value; }
        }

        /// <summary>
        /// TextId 12 with Text "Overflow" gives "#12 Overflow".
        /// </summary>
        public string Description
        {
            get { return String.Format("#{0} {1}", TextId, Text); }
        } 

        public override string ToString()
        {
            return Text;
        }
    }    
}
