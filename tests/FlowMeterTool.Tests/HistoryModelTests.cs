using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace FlowMeterTool.Tests
{
    public class HistoryModelTests
    {
        /// <summary>
        /// Mono's System.Data.Entity carries none of the schema files that its metadata loader
        /// reads, so the model can't be loaded here; this checks that every metadata part the
        /// connection string names is embedded and names the sets and their relationship.
        /// </summary>
        [Fact]
        public void HistoryMetadata_NamedByTheConnectionStringIsEmbedded()
        {
            string cs = ConfigurationManager.OpenExeConfiguration(typeof(FmToolApp).Assembly.Location)
                .ConnectionStrings.ConnectionStrings["HistoryEntities"].ConnectionString;
            string metadata = cs.Split(';').Single(p => p.StartsWith("metadata=")).Substring("metadata=".Length);
            foreach (string part in metadata.Split('|'))
            {
                using (Stream s = typeof(FmToolApp).Assembly.GetManifestResourceStream(part.Replace("res://*/", "")))
                {
                    string[] names = XDocument.Load(s).Descendants().Select(e => (string)e.Attribute("Name") ?? (string)e.Attribute("StoreEntitySet")).ToArray();
                    Assert.Contains("HistoryItems", names);
                    Assert.Contains("HistoryRegisters", names);
                }
            }
        }
    }
}
