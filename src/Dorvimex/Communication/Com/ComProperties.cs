/*
 * Supplies the selectable serial-port options, each as a small wrapper class. Each class has a
 * static GetValues that builds a new list of instances and a ToString that gives its display text.
 * Parity and StopBits wrap the System.IO.Ports enums by casting integers, while BaudRate and
 * DataBits hold plain integers. No class overrides Equals, so instances from separate GetValues
 * calls compare unequal.
 */
using System.Collections.Generic;
using System.IO.Ports;
namespace DORVIMEX.Communication.Com
{
    public class ComProperties
    {
        public class Parity
        {
            public System.IO.Ports.Parity Value { get; set; }

            public override string ToString()
            {
                // Returns the enum member name, so Value = Parity.Even gives "Even".
                return Value.ToString();
            }

            public static List<Parity> GetValues()
            {
                List<Parity> item = new List<Parity>();
                // Casts 0 through 4, yielding None, Odd, Even, Mark and Space in that order.
                for (int i = 0; i <= 4; i++)
                {
                    item.Add(new Parity { Value = (System.IO.Ports.Parity)i });
                }
                return item;
            }
        }

        public class StopBits
        {
            public System.IO.Ports.StopBits Value { get; set; }

            public override string ToString()
            {
                return Value.ToString();
            }

            public static List<StopBits> GetValues()
            {
                List<StopBits> item = new List<StopBits>();
                // Casts 0 through 3, yielding None, One, Two and OnePointFive in that order.
                for (int i = 0; i <= 3; i++)
                {
                    item.Add(new StopBits { Value = (System.IO.Ports.StopBits)i });
                }
                return item;
            }
        }

        public class BaudRate
        {
            public bool IsAutoDetect { get; set; }
            public int Value { get; set; }

            public override string ToString()
            {
                // The autodetect entry shows this text instead of its Value of -1.
                return ((IsAutoDetect) ?
                    "Detect automatically" : Value.ToString());
            }

            public static List<BaudRate> GetValues()
            {
                // The first entry is the autodetect choice, marked by IsAutoDetect with Value set
                // to -1; the rest are fixed rates from 300 up to 115200.
                return new List<BaudRate> {
                    new BaudRate { Value = -1, IsAutoDetect = true },
                    new BaudRate { Value = 300 },
                    new BaudRate { Value = 1200 },
                    new BaudRate { Value = 2400 },
                    new BaudRate { Value = 4800 },
                    new BaudRate { Value = 9600 },
                    new BaudRate { Value = 19200 },
                    new BaudRate { Value = 38400 },
                    new BaudRate { Value = 115200 }
                };
            }
        }

        public class DataBits
        {
            public int Value { get; set; }

            public override string ToString()
            {
                return Value.ToString();
            }

            public static List<DataBits> GetValues()
            {
                // Offers 5 through 8 data bits in ascending order.
                return new List<DataBits> { new DataBits { Value = 5 }, new DataBits { Value = 6 }, new DataBits { Value = 7 }, new DataBits { Value = 8 } };
            }
        }
    }
}
