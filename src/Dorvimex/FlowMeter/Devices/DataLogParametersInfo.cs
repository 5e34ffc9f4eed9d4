/*
 * Holds one data-log parameter row, and Description and ToString both return Name, so the item
 * displays as its name.
 */
namespace DORVIMEX.FlowMeter.Devices
{
    public class DataLogParametersInfo
    {
        private string _Name;
        private int _id;
        private int _EnumTextId;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// DataLogParametersList.Load sets this to -1 when the cell was empty.
        /// </summary>
        public int EnumTextId
        {
            get { return _EnumTextId; }
            set { _EnumTextId = value; }
        }

        public string Description
        {
            get { return Name; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
