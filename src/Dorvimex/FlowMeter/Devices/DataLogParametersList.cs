/*
 * Copies the DataLogParameters table into DataLogParametersInfo items on Load, appending without
 * clearing, and looks them up by id with linear search. When ids repeat, the first match wins.
 */
using System.Collections.Generic;

using Dorvimex.FlowMeter.DAL.Registers.DB;
namespace DORVIMEX.FlowMeter.Devices
{
    public class DataLogParametersList : BaseList
    {
        private readonly List<DataLogParametersInfo> items = new List<DataLogParametersInfo>();        
        
        public List<DataLogParametersInfo> Items
        {
            get { return items; }
        }

        public void Load()
        {
            foreach (System.Data.DataRow r in CsvDatabaseManager.Instance.TableDataLogParameters.Rows)
            {
                DataLogParametersInfo item = new DataLogParametersInfo();
                item.Id = GetInt32("id", r);
                item.Name = r["Name"].ToString();
                item.EnumTextId = GetInt32("EnumTextId", r);

                items.Add(item);
            }
        }

        public string GetName(int id)
        {
            // An unknown id still yields a label: id 7 gives "ID: 7".
            DataLogParametersInfo item = items.Find(e => e.Id == id);
            return item == null ? "ID: " + id : item.Name;
        }

        public DataLogParametersInfo Get(int id)
        {
            // Returns null for an unknown id, so callers must check the result.
            return items.Find(e => e.Id == id);
        }
    }     
}
