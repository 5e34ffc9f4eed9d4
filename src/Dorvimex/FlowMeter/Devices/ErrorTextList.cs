/*
 * Copies the error rows that match a device selector into ErrorTextInfo items on Load and looks up
 * text by id. Load appends without clearing, so a second call adds more items.
 */
using System.Collections.Generic;
using System.Data;

using Dorvimex.FlowMeter.DAL.Registers.DB;
namespace DORVIMEX.FlowMeter.Devices
{
    public class ErrorTextList : BaseList
    {
        private readonly List<ErrorTextInfo> items = new List<ErrorTextInfo>();


        public List<ErrorTextInfo> Items
        {
            get
            {
                return items;
            }
        }

        public void Load(int deviceId)
        {
            foreach (DataRow r in CsvDatabaseManager.Instance.TableError.Rows)
            {
                bool isNull = string.IsNullOrEmpty(r["DeviceId"].ToString());
                // Since && binds before ||, a nonzero deviceId keeps only rows with an empty
                // DeviceId, and deviceId 0 keeps only rows whose DeviceId parses to 0. Load(5)
                // therefore takes the generic rows, and rows tagged with any other number are
                // never loaded.
                if (deviceId != 0 && isNull
                    || deviceId == 0 && isNull == false && GetInt32("DeviceId", r) == 0)
                {
                    ErrorTextInfo item = new ErrorTextInfo();
                    item.Text = r["Text"].ToString();
                    item.TextId = GetInt32("TextID", r);
                    items.Add(item);
                }
            }
        }

        public string GetText(int textId)
        {
            ErrorTextInfo item = items.Find(e => e.TextId == textId);
            // An unknown id gives an empty string instead of null.
            return item == null ? string.Empty : item.Text;
        }
    }
}
