/*
 * Parses one directory entry into a File object and can format it as a tab-separated line;
 * FSAOpenResponse reuses this parse. The entry text is split on ';' into attributes, date, name
 * and length.
 */
using System;
using System.Globalization;


namespace DORVIMEX.FlowMeter.Devices.Devices.Messages
{
    public class FSADirResponse : FilesystemAccessResponse
    {
        Dorvimex.FlowMeter.DataLogging.Parser.File file = new Dorvimex.FlowMeter.DataLogging.Parser.File();
        public Dorvimex.FlowMeter.DataLogging.Parser.File File
		{
            get { return file; }
            set { file = value; }
        }

        public override void ParseFilesystemAccessData()
        {
            string dirEntry = base.GetDataAsString(6);
            // An empty entry takes the else branch, which blanks the name and attributes so that
            // GetAsLine returns an empty string.
            if(!string.IsNullOrEmpty(dirEntry))
            {
                string[] values = dirEntry.Split(';');
                file.Attributes = values[0];

                // this seems to be ok because it's a fixed format field
                file.DateAsString = (values[1]);

                file.FileName = values[2];

                // create an invariant date time conversion
                DateTime date = DateTime.MinValue;
                // If the parse fails, TryParse leaves DateTime.MinValue, while DateAsString keeps
                // the raw text.
                DateTime.TryParse(values[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                file.Date = date;

                // a directory is still handled as a file but with a length of 0
                if (file.Attributes.Contains("d"))
                    file.Length = 0;
                else
                {
                    // An empty length field is stored as -1; for example "a;<date>;x.txt;" gives
                    // Length -1.
                    if (String.IsNullOrEmpty(values[3]))
                        file.Length = -1;
                    else
                        file.Length = Convert.ToInt32(values[3]);
                }
            }
            else
            {
                file.Attributes = string.Empty;
                file.FileName = string.Empty;
                file.Length = 0;
            }
        }

        /// <summary>
        /// The columns here are attributes, name, date, length, which is not the order of the
        /// received entry.
        /// </summary>
        public string GetAsLine()
        {
            if(string.IsNullOrEmpty(file.FileName))
                return string.Empty;

            return string.Format("{0}\t{1}\t{2}\t{3}",
                file.Attributes, file.FileName, file.DateAsString, file.Length);
        }
    }
}
