/*
 * Copies the Totalizer table into TotalizerTextInfo items on Load, appending without clearing, and
 * looks up label text by id with linear search.
 */
using System.Data;
using System.Collections.Generic;

using Dorvimex.FlowMeter.DAL.Registers.DB;
namespace DORVIMEX.FlowMeter.Devices
{
    public class TotalizerTextList : BaseList
    {
        private readonly List<TotalizerTextInfo> items = new List<TotalizerTextInfo>();

        public List<TotalizerTextInfo> Items
        {
            get { return items; }
        }


        public void Load()
        {
            foreach (System.Data.DataRow r in CsvDatabaseManager.Instance.TableTotalizer.Rows)
            {
                TotalizerTextInfo info = new TotalizerTextInfo();
                info.Text = r["Text"].ToString();
                // The id is read from the "Id" column and becomes -1 when that cell is empty.
                info.TextId = GetInt32("Id", r);

                items.Add(info);                
            }
        }

        public string GetText(int textId)
        {
            // An unknown id gives an empty string, and repeated ids return the first match.
            TotalizerTextInfo item = items.Find(e => e.TextId == textId);
            return item == null ? string.Empty : item.Text;
        }        
    }     
}
