/*
 * Checks that the client's data files come back as they were written: setup.ini through
 * Tools.WriteConfig and Tools.ReadConfig, two reference lists, the recently viewed list and the
 * search history. Each test gets its own empty folder under the temp path, which the constructor
 * makes and Dispose removes. Most tests set values, save them, then clear the values or make a new
 * object, and load again. A passing assertion can then only come from the file.
 */
using System;
using System.IO;
using System.Linq;
using Client;
using Xunit;

namespace Client.Tests
{
    // Global options and the language are static, so the tests that change them run one at a time.
    [Collection("Global state")]
    public class DataLayerTests : IDisposable
    {
        /// <summary>
        /// The GUID in N format (32 hex digits, no hyphens) gives each test instance a folder of
        /// its own, so files from one test never meet another's.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "clienttests-" + Guid.NewGuid().ToString("N"));

        public DataLayerTests() { Directory.CreateDirectory(dir); }
        /// <summary>
        /// Deleting recursively removes the folder and every file the test wrote. xUnit makes a new
        /// instance for each test and calls Dispose after it.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void SetupIniIsWrittenAndReadBack()
        {
            string ini = Path.Combine(dir, "setup.ini");
            Global.Options.Address.Clear();
            Global.Options.Address.Add("http://127.0.0.1:8123/service1.asmx");
            // Non-default values at index 0 of one array and index 1 of the other, plus language
            // 1, make the read-back distinguishable from the reset values below.
            Global.Options._words_Ver[0] = 7;
            Global.Options._orgs_Ver[1] = 3;
            Localizable.lang = 1;
            Tools.WriteConfig(ini);
            Assert.Equal("Config=v2", File.ReadAllLines(ini)[0]);

            // Everything that was written is reset here, so each assertion after ReadConfig can
            // pass only if its value was read from the file.
            Global.Options.Address.Clear();
            Global.Options._words_Ver[0] = 0;
            Global.Options._orgs_Ver[1] = 0;
            Localizable.lang = 0;
            Tools.ReadConfig(ini);
            Assert.Equal(new[] { "http://127.0.0.1:8123/service1.asmx" }, Global.Options.Address);
            Assert.Equal(7, Global.Options._words_Ver[0]);
            Assert.Equal(3, Global.Options._orgs_Ver[1]);
            Assert.Equal(1, Localizable.lang);
            // The language goes back to 0 so that later tests in the collection see the default.
            Localizable.lang = 0;
        }

        [Fact]
        public void AddressWithoutSchemeGetsHttpAndMissingFileGetsDefaults()
        {
            string ini = Path.Combine(dir, "setup.ini");
            File.WriteAllLines(ini, new[] { "Config=v2", "Address=127.0.0.1:8123/service1.asmx" });
            Tools.ReadConfig(ini);
            Assert.Equal(new[] { "http://127.0.0.1:8123/service1.asmx" }, Global.Options.Address);

            // a file with no Config line falls back to the built-in list and is written anew
            File.WriteAllLines(ini, new[] { "Address=http://127.0.0.1:1/service1.asmx" });
            Tools.ReadConfig(ini);
            // Port 1 from the file appears nowhere: the whole Address list becomes DefAddress.
            Assert.Equal(Global.Options.DefAddress, Global.Options.Address);
            Assert.Equal("Config=v2", File.ReadAllLines(ini)[0]);
        }

        [Fact]
        public void ReferenceListSavedFromProxyItemsLoadsBack()
        {
            string path = Path.Combine(dir, "doctype.dat");
            // Save takes the service's proxy items and Load fills the client's list. The Cyrillic
            // name checks the text encoding. The second item has no Binary, so both an item with
            // bytes and one without go through the file.
            new DocTypesItems().Save(path, new[] {
                new AS.DocTypesItem { Id = 4, Name = "Закон", Binary = new byte[] { 1, 2 } },
                new AS.DocTypesItem { Id = 9, Name = "Decree" } });
            DocTypesItems types = new DocTypesItems();
            types.Load(path);
            Assert.Equal(2, types.Items.Count);
            Assert.Equal("Закон", types.GetItemById(4).Name);
            Assert.Equal(new byte[] { 1, 2 }, types.GetItemById(4).Binary);
            // An id that is not in the list (5 lies between 4 and 9) gives null, not an exception.
            Assert.Null(types.GetItemById(5));
        }

        [Fact]
        public void LinkTypeListSavedAndLoadedBack()
        {
            string path = Path.Combine(dir, "linktype.dat");
            new LinkTypeItems().Save(path, new[] {
                new AS.LinkTypeItem { Id = 2, Name = "Изменяет" },
                new AS.LinkTypeItem { Id = 3, Name = "Отменяет" } });
            // The file holds one Id|Name line per item, in the order given, so the format itself
            // is checked before the list is loaded.
            Assert.Equal(new[] { "2|Изменяет", "3|Отменяет" }, File.ReadAllLines(path));
            LinkTypeItems types = new LinkTypeItems();
            types.Load(path);
            Assert.Equal("Отменяет", types.GetItemById(3).Name);
            Assert.Null(types.GetItemById(1));
        }

        [Fact]
        public void RecentListKeepsTheTwoHundredViewedLastWhenSaved()
        {
            string path = Path.Combine(dir, "recent.dat");
            RecentItems recent = new RecentItems();
            // Adds 200 older entries with ids 1000 to 1199, each dated id hours after 1 January
            // 2025. A lower id is therefore an older view, and 1000 is the oldest.
            for (int id = 1000; id < 1200; id++)
                recent.Items.Add(new RecentItem(new AS.SearchResultItem { Id = id, Name = "d" + id, Thematics = new int[0] }) { Date = new DateTime(2025, 1, 1).AddHours(id) });
            // three documents viewed now; the start panel lists them (oldest first)
            foreach (int id in new[] { 1, 2, 3 })
                recent.Add(new AS.SearchResultItem { Id = id, Name = "d" + id, Thematics = new int[0] });
            // GetList runs before Save, as it does when the start panel is shown.
            recent.GetList();
            recent.Save(path);

            RecentItems loaded = new RecentItems();
            loaded.Load(path);
            // Of 203 entries, 200 must come back, including the three just added, and the oldest,
            // id 1000, must be gone.
            Assert.Equal(200, loaded.Items.Count);
            // The ids under 1000 are exactly the three new ones. Sorting makes the check
            // independent of the order in which they are stored.
            Assert.Equal(new[] { 1, 2, 3 }, loaded.Items.Select(i => i.SearchResultItem.Id).Where(id => id < 1000).OrderBy(id => id));
            Assert.Null(loaded.GetItemById(1000));
        }

        [Fact]
        public void HistorySavedAndLoadedBack()
        {
            string path = Path.Combine(dir, "history.dat");
            HistoryItems history = new HistoryItems();
            // The second argument is the number of documents the query found; it comes back with
            // the query as TotalDocs.
            history.AddItem(new AS.SearchQuery { Txt = "налог", Part = new[] { 1, 2 }, DateAccept1 = new DateTime(2010, 5, 1), Visible = 1 }, 4);
            history.AddItem(new AS.SearchQuery { Name = "закон", Visible = 1 }, 2);
            history.AddItem(new AS.SearchQuery { Name = "пусто", Visible = 1 }, 0);   // finds nothing: not kept
            history.AddItem(new AS.SearchQuery { Txt = "налог", Part = new[] { 1, 2 }, DateAccept1 = new DateTime(2010, 5, 1), Visible = 1 }, 4); // repeated: kept once
            history.Save(path);

            HistoryItems loaded = new HistoryItems();
            loaded.Load(path);
            // Four adds leave two entries: the query with zero results is dropped, and the repeat
            // of the first query counts only once.
            Assert.Equal(2, loaded.Items.Count);
            HistoryItem tax = loaded.Items.Find(i => i.Query.Txt == "налог");
            // The Part array and DateAccept1 must survive the file along with the text of the
            // query.
            Assert.Equal(new[] { 1, 2 }, tax.Query.Part);
            Assert.Equal(new DateTime(2010, 5, 1), tax.Query.DateAccept1);
            Assert.Equal(4, tax.TotalDocs);
            Assert.Contains(loaded.Items, i => i.Query.Name == "закон");
        }
    }
}
