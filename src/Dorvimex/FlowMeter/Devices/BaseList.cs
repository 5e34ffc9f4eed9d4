 /*
  * Turns rows of the CsvDatabaseManager tables into typed items. BaseList supplies the shared cell
  * converters, and EnumTextList copies the EnumText table on Load and answers lookups by linear
  * search. Load appends without clearing, so a second call duplicates every entry.
  */
 using System;
 using System.Data;

namespace DORVIMEX.FlowMeter.Devices
{
    public class BaseList
    {
         /// <summary>
         /// An empty or DBNull cell reads as 0, and any other text must parse as a byte in 0..255.
         /// </summary>
         public static byte GetByte(string colName, DataRow r)
         {
             return string.IsNullOrEmpty(r[colName].ToString()) ? (byte)0 : Convert.ToByte(r[colName].ToString());
         }

         /// <summary>
         /// An empty cell gives -1, so it cannot match a real id of 0.
         /// </summary>
         public static int GetInt32(string colName, DataRow r)
        {
            return string.IsNullOrEmpty(r[colName].ToString()) ? -1 : Convert.ToInt32(r[colName].ToString());
        }
    }


    public class EnumTextList : BaseList
    {
        private readonly System.Collections.Generic.List<EnumTextInfo> items = new System.Collections.Generic.List<EnumTextInfo>();

     

        public void Load()
        {
          foreach (DataRow r in Dorvimex.FlowMeter.DAL.Registers.DB.CsvDatabaseManager.Instance.TableEnumText.Rows)
          {
              EnumTextInfo item = new EnumTextInfo();
              item.EnumValue = GetInt32("EnumValue", r);
              item.ByteNumber = GetByte("ByteNumber", r);
              item.Text = r["Text"].ToString();
              item.TextId = GetInt32("TextId", r);

              items.Add(item);
          }
        }

        public string GetText(int textId, int enumValue)
        {
            EnumTextInfo item = items.Find(e => e.TextId == textId && e.EnumValue == enumValue);
            return item == null? string.Empty : item.Text;
        }

        /// <summary>
        /// The text must exist under that id, because with no match Find returns null and reading
        /// EnumValue throws.
        /// </summary>
        public int GetValue(int textId, string text)
        {
            return items.Find(e => e.TextId == textId && string.Equals(e.Text, text)).EnumValue;
        }

        /// <summary>
        /// Returns a new list sorted by EnumValue, so values 3, 1, 2 come back as 1, 2, 3.
        /// </summary>
        public System.Collections.Generic.List<EnumTextInfo> GetAllTexts(int textId)
        {
            System.Collections.Generic.List<EnumTextInfo> l = items.FindAll(e => e.TextId == textId);
            l.Sort();
            return l;
        }

        /// <summary>
        /// Unlike the two-argument overload, this requires a match, because reading Text on a null
        /// result throws.
        /// </summary>
        public string GetText(int textId, int enumValue, int bytePositionNumber)
        {
            EnumTextInfo item = items.Find(e => e.TextId == textId && e.EnumValue == enumValue && e.ByteNumber == bytePositionNumber);
            return item.Text;
        }
    }     
}
