/*
 * Holds one EnumText row and orders items by EnumValue alone, which EnumTextList.GetAllTexts uses
 * when it sorts.
 */
using System;

namespace DORVIMEX.FlowMeter.Devices
{
    public class EnumTextInfo : IComparable<EnumTextInfo>
    {
        private string _text;
        private int _textId;
        private int _enumValue;
        /// <summary>
        /// Filled through GetByte, so an empty cell becomes 0.
        /// </summary>
        private int _byteNumber;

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

        public int EnumValue
        {
            get { return _enumValue; }
            set { _enumValue = value; }
        }

        public int ByteNumber
        {
            get { return _byteNumber; }
            set { _byteNumber = value; }
        }

        public override string ToString()
        {
            return Text;
        }

        #region Implementation of IComparable<EnumTextInfo>

        /// <summary>
        /// Items with equal EnumValue compare as 0, and List.Sort is unstable, so their relative
        /// order is not fixed. A null argument throws.
        /// </summary>
        public int CompareTo(EnumTextInfo other)
        {
            return EnumValue.CompareTo(other.EnumValue);
        }

        #endregion
    }
}
