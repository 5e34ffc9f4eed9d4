/*
 * Plain pair of a name and an integer value, with no behaviour of its own.
 */
namespace FlowMeterDAL
{
    public class CommandItem
    {
        private string _name;
        private int _value;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }	
}
