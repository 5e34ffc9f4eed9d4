/*
 * Reads a tab-separated text resource embedded in the assembly into five in-memory DataTables,
 * reached through one lazily created shared instance. LoadDefault reads the whole resource and
 * passes it to Load, which replaces all five tables with new ones, so a table reference taken
 * before a reload keeps the old data. In the text, a marker line picks the target table, the next
 * non-empty line gives its column names, and later lines become rows until the next marker. The
 * table properties are null until LoadDefault has run.
 */
using System;
using System.IO;
using System.Reflection;
using System.Data;
namespace Dorvimex.FlowMeter.DAL.Registers.DB
{
	public class CsvDatabaseManager
	{
		#region SingleTon
		
		private static volatile CsvDatabaseManager instance;
        private static object syncRoot = new Object();
        
        public static CsvDatabaseManager Instance 
        {
            get 
            {
               // Double-checked locking: the outer test skips the lock once the instance exists,
               // and the inner test stops two threads that both saw null from each creating one.
               if (instance == null)
               {
                  lock (syncRoot) 
                  {
                      if (instance == null) 
                          instance = new CsvDatabaseManager();
                  }
               }

               return instance;
            }
        }
        #endregion  
		
		#region Tables

		private DataTable tableEnumText;
		private DataTable tableReadRegister;
		private DataTable tableDataLogParameters;
		private DataTable tableError;
        private DataTable tableTotalizer;        

		public DataTable TableEnumText
		{
			get { return tableEnumText; }
		}

		public DataTable TableReadRegister
		{
			get { return tableReadRegister; }
		}

		public DataTable TableDataLogParameters
		{
			get { return tableDataLogParameters; }
		}	

		public DataTable TableError
		{
			get { return tableError; }
		}

        public DataTable TableTotalizer
        {
            get { return tableTotalizer; }
        }

		#endregion

		public void LoadDefault()
		{			
			var assembly = Assembly.GetExecutingAssembly();
			const string resourceName = "Dorvimex.FlowMeter.DAL.Registers.Resources.FlowMeterToolDB.csv";

			// The name must match the embedded resource exactly, because a missing resource yields
			// a null stream, which StreamReader rejects.
			using (var stream = assembly.GetManifestResourceStream(resourceName))
			{
				using (var reader = new StreamReader(stream))
				{
					var fileContent = reader.ReadToEnd();
					Load(fileContent);
				}								
			}
		}

	    /// <summary>
	    /// Counts every piece of the split text, empty ones included, so content ending in CRLF
	    /// counts one more than its visible lines.
	    /// </summary>
	    private int lines ;

        public int Lines
	    {
            get { return lines; }
	    }

        private readonly char tab = '\t';

		private void Load(string csvFileContent)
		{
			DataTable currentTable = null;
			bool reload = false;

			tableEnumText = new DataTable();
			tableReadRegister = new DataTable();
			tableDataLogParameters = new DataTable();			
			tableError = new DataTable();
		    tableTotalizer = new DataTable();

			// Only CRLF ends a line, so a lone LF stays inside the line and ends up in its last
			// value.
			var separator = new[] {"\r\n"};
			
			var lines = csvFileContent.Split(separator, StringSplitOptions.None );
				this.lines = lines.Length;
			
			foreach (var line in lines)
			{
				if (line.Length > 0)
				{
					if (line.Contains("#TableName:ReadRegister"))
					{
						currentTable = tableReadRegister;
						reload = true;
					}
					else if (line.Contains("#TableName:EnumText"))
					{
						currentTable = tableEnumText;
						reload = true;
					}
					else if (line.Contains("#TableName:DataLogParameters"))
					{
						currentTable = tableDataLogParameters;
						reload = true;
					}					
					else if (line.Contains("#TableName:Error"))
					{
						currentTable = tableError;
						reload = true;
					}
                    else if (line.Contains("#TableName:Totalizer"))
                    {
                        currentTable = tableTotalizer;
                        reload = true;
                    }					
					else
					{
						// A data line before any marker has no target table, so the content must
						// start with a marker.
						var values = line.Split(tab);
						if (reload)
						{
							reload= false;
							foreach (var column in values)
							{
								currentTable.Columns.Add(column);
							}
						}
						else
						{
							// Values fill columns by position, and a line with fewer values than
							// header columns leaves the rest DBNull.
							currentTable.Rows.Add(values);
						}
					}
				}
			}			
		}
	}
}
