/*
 * Checks that the register database loads into the lookup lists and that each list resolves IDs to
 * texts. It also checks that error texts depend on the electronics type, that the Excel-XML
 * language loader maps keys to the chosen language's text, that the unit helpers convert as
 * expected, and that a localized form takes its title. The tests that read the tables call
 * Database.Load first, so the shared CsvDatabaseManager instance is filled only once however many
 * tests run.
 */
using System;
using System.IO;
using System.Linq;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.FlowMeter.DAL.Registers.DB;
using DORVIMEX.FlowMeter.Devices;
using Xunit;

namespace FlowMeterTool.Tests
{
    /// <summary>
    /// Loads the embedded register database once, as the program does at start.
    /// </summary>
    public static class Database
    {
        /// <summary>
        /// Set only after LoadDefault returns. If it throws, the next caller tries again.
        /// </summary>
        static bool loaded;

        public static void Load()
        {
            // Locking on the type keeps two tests running in parallel from both seeing false and
            // loading the tables twice.
            lock (typeof(Database))
            {
                if (!loaded)
                    CsvDatabaseManager.Instance.LoadDefault();
                loaded = true;
            }
        }
    }

    public class TablesAndUnitsTests
    {
        [Fact]
        public void Database_LoadsEveryTableAndTheListsReadThem()
        {
            Database.Load();
            var parameters = new DataLogParametersList();
            // Load reads from the tables that Database.Load put into the shared manager, so the
            // two calls must come in this order.
            parameters.Load();
            Assert.Equal("Flow direction", parameters.GetName(4101));
            Assert.Equal(1, parameters.Get(4101).EnumTextId);
            // An ID with no row still gets a name, built as "ID: " plus the number, rather than an
            // empty string or an exception.
            Assert.Equal("ID: 7", parameters.GetName(7));

            var enums = new EnumTextList();
            enums.Load();
            Assert.Equal("On", enums.GetText(1, 1));
            // An unknown value within a known enum gives an empty string.
            Assert.Equal(string.Empty, enums.GetText(1, 99));
            // GetValue is the reverse lookup: "Off" in enum 1 gives 0, the counterpart of "On"
            // giving 1 above.
            Assert.Equal(0, enums.GetValue(1, "Off"));

            var totals = new TotalizerTextList();
            totals.Load();
            Assert.Equal("T1+", totals.GetText(1));
        }

        [Fact]
        public void ErrorTexts_M2000HasItsOwnList_OthersTheCommonOne()
        {
            Database.Load();
            var m2000 = new ErrorTextList();
            m2000.Load((int)Dorvimex.FlowMeter.Electronic.ElectronicsType.M2000);
            var other = new ErrorTextList();
            other.Load((int)Dorvimex.FlowMeter.Electronic.ElectronicsType.M5000);
            // The same error code 3 reads differently: M2000 has its own list, and M5000 uses the
            // common one.
            Assert.Equal("Excitation error", m2000.GetText(3));
            Assert.Equal("Overflow", other.GetText(3));
        }

        [Fact]
        public void LanguageLoader_GivesTheTextOfTheChosenLanguage()
        {
            var la = new Dorvimex.Globalization.ExcelXml.Language();
            la.LoadLanguages();
            // The keys come in the order the language file lists its columns.
            Assert.Equal(new[] { "eng", "deu" }, la.Languages.Select(l => l.Key));
            la.LoadByKey("deu");
            Assert.Equal("Beenden", la.Get("MainForm.Menu.Exit"));
            la.LoadByKey("eng");
            Assert.Equal("Exit", la.Get("MainForm.Menu.Exit"));
            // A missing key comes back as "LngErr[key]", so a gap shows in the UI instead of
            // throwing.
            Assert.Equal("LngErr[Nothing]", la.Get("Nothing"));
        }

        [Fact]
        public void UnitConversions()
        {
            // 3600 m3/h divided by 3600 s gives 1 m3/s. The last argument is the number of decimal
            // places compared.
            Assert.Equal(1.0, FlowUnitsHelper.FlowRate2M3s(3600, FlowUnits.M3_H), 9);
            Assert.Equal(2.0, VolumeUnitsHelper.VolumeUserUnits2Metric(2000, VolumeUnits.Liters), 9);
            // 500 pulses with 1000 as the second argument give 500 / 1000 = 0.5 m3.
            Assert.Equal(0.5, VolumeUnitsHelper.Pulses2VolumeM3(500, 1000), 9);
            Assert.Equal(VolumeUnits.Cubic_Meters, VolumeUnitsHelper.Hart2Units(VolumeUnitsHelper.Units2Hart(VolumeUnits.Cubic_Meters)));
            // Compared to one decimal place only.
            Assert.Equal(999.97, FlowUnitsHelper.GetWaterDensityTanaka(4), 1);
        }

        [Fact]
        public void LanguageLoader_SkipsTheHeaderRowsAndCountsCellsWithoutData()
        {
            var la = new Dorvimex.Globalization.ExcelXml.Language();
            la.LoadLanguages();
            la.LoadByKey("eng");
            // The file's header rows are not read as entries, so "Language.Code" from the header
            // is unknown.
            Assert.Equal("LngErr[Language.Code]", la.Get("Language.Code"));

            // The file goes into the Language folder next to the test assembly, where the loader
            // resolves LanguageFile.
            string file = Path.Combine(Path.GetDirectoryName(la.GetType().Assembly.Location), "Language", "EmptyCell.xml");
            // Four empty rows stand where the header rows go. The data row has the key, an empty
            // cell, and then "Hallo". The empty cell still takes a column, so "Hallo" lands in the
            // third column.
            File.WriteAllText(file, "<Workbook><Worksheet><Table><Row/><Row/><Row/><Row/>"
                + "<Row><Cell><Data>Greeting</Data></Cell><Cell/><Cell><Data>Hallo</Data></Cell></Row></Table></Worksheet></Workbook>");
            try
            {
                la.LanguageFile = @"Language\EmptyCell.xml";
                la.LoadByKey("deu");
                Assert.Equal("Hallo", la.Get("Greeting"));
                la.LoadByKey("eng");
                // The English cell holds no data, so the key counts as missing in that language.
                Assert.Equal("LngErr[Greeting]", la.Get("Greeting"));
            }
            finally
            {
                // Deleted in finally so a failed assertion does not leave the file for later runs.
                File.Delete(file);
            }
        }

        [Fact]
        public void LocForm_TakesItsTitleFromTheLanguage()
        {
            var la = new Dorvimex.Globalization.ExcelXml.Language();
            la.LoadLanguages();
            la.LoadByKey("deu");
            using (var form = new LocalizationControls.Controls.LocForm { TextLanguageKey = "MainForm.Menu.Exit" })
            {
                // SetLocalize looks up TextLanguageKey in the given language and puts the result
                // in Text.
                form.SetLocalize(la);
                Assert.Equal("Beenden", form.Text);
            }
        }
    }
}
