using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Dorvimex.IO.DeviceEnum
{
    /// <summary>
    /// Serial ports of this machine with a description to show beside the port name.
    /// </summary>
    public static class SerialPortEnum
    {
        public class Item
        {
            public string Name { get; set; }
            public string Description { get; set; }
        }

        public static List<Item> Get()
        {
            List<Item> items = new List<Item>();
            foreach (string name in SerialPort.GetPortNames())
                items.Add(new Item { Name = name, Description = name });
            return items;
        }
    }
}
