/*
 * Holds dictionary words whose translations and descriptions are packed into single strings, and
 * loads them from a pipe-delimited file. WordsItem unpacks those strings: translations are
 * '^'-separated "partOfSpeech#abbreviation#text" entries, and descriptions are '^'-separated
 * lines. WordsItems sorts the list by original text after a successful load and offers linear
 * lookups by Id or by exact original text. Save writes an AS.WordsItem array passed in by the
 * caller, not the in-memory list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace Client
{
    public class WordsItem
    {
        public int Id;
        public string Original;
        public string Translate;
        public string Desc;
        public int Lang_Id;

        public List<TranslateItem> GetTranslateItems()
        {
            List<TranslateItem> items = new List<TranslateItem>();

            string str = Translate;
            // Text without any '^' is a plain translation and becomes a single item with only
            // Translate set.
            if (!str.Contains("^"))
            {
                TranslateItem item = new TranslateItem();
                item.Translate = str;
                items.Add(item);
                return items;
            }

            // Example: "^noun#n#house^verb#v#to house" gives two items, noun/n/house and verb/v/to
            // house. The empty piece before the first '^' is dropped.
            string[] strArr = str.Split(new string[] { "^" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var s in strArr)
            {
                string[] subStr = s.Split('#');
                // The first piece with fewer than three '#' parts ends parsing and returns the
                // items found so far; parts after the third are ignored.
                if (subStr.Length < 3)
                    return items;
                TranslateItem item = new TranslateItem();
                item.PartSpeech = subStr[0];
                item.PartAbbr = subStr[1];
                item.Translate = subStr[2];
                items.Add(item);
            }

            return items;
        }

        public List<string> GetDescItems()
        {
            List<string> items = new List<string>();

            string str = Desc;
            // Empty pieces are dropped, so "a^^b" gives the two lines "a" and "b".
            string[] strArr = str.Split('^');
            foreach (var s in strArr)
            {
                if (s != null && s != "")
                items.Add(s);
            }

            return items;
        }

        public override string ToString()
        {
            return Original;
        }
    }

    public class WordsItems
    {
        private List<WordsItem> items = new List<WordsItem>();
        public List<WordsItem> Items { get { return items; } }
        
        public WordsItem GetItemById(int id)
        {
            foreach (WordsItem item in items)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        public WordsItem GetItemByName(string name)
        {
            foreach (WordsItem item in items)
            {
                // Case-sensitive exact match; the first matching word is returned.
                if (item.Original == name)
                    return item;
            }
            return null;
        }

        public void Load(string path)
        {
            items.Clear();

            StreamReader rd = null;
            try
            {
                rd = new StreamReader(path);

                string str;
                while (rd.Peek() >= 0)
                {
                    str = rd.ReadLine();
                    if (str.Length == 0) continue;        
                    string[] strs = str.Split('|');
                    // Lines with fewer than five fields are skipped.
                    if (strs.Length < 5) continue;

                    WordsItem item = new WordsItem();
                    item.Id = Tools.ConvertStringToInt(strs[0]);
                    item.Original = strs[1];
                    item.Translate = strs[2];
                    item.Desc = strs[3];
                    item.Lang_Id = Tools.ConvertStringToInt(strs[4]);
                    items.Add(item);
                }
                rd.Close();

                // Sorting happens only after a complete read, so a failed load leaves the partial
                // list in file order.
                Sort();
            }
            catch
            {
                // On failure the reader is closed, the file is deleted and a localized warning
                // containing the path is shown.
                if (rd != null)
                    rd.Close();

                if (File.Exists(path))
                    File.Delete(path);

                string partCaption1 = Localizable.Sprav.ErrorMsgPart1[Localizable.lang];
                string partCaption2 = Localizable.Sprav.ErrorMsgPart2[Localizable.lang];
                MessageBox.Show(partCaption1 + path + partCaption2, Localizable.Sprav.WarningCaption[Localizable.lang]);
            }
        }

        public void Save(string path, AS.WordsItem[] list)
        {
            if (list == null) 
            {
                MessageBox.Show(Localizable.NetMessage.MsgSaveWordsItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return;
            }

            // Truncates the file and writes one "Id|Original|Translate|Desc|Lang_Id" line per
            // word, the layout Load reads, with the text fields passed through Tools.RemoveEscape.
            FileStream file = new FileStream(path, FileMode.Create);
            StreamWriter wr = new StreamWriter(file);
            foreach(AS.WordsItem item in list)
            {
                wr.WriteLine(item.Id + "|" + Tools.RemoveEscape(item.Original) + "|" + Tools.RemoveEscape(item.Translate) + "|" + Tools.RemoveEscape(item.Desc) + "|" + item.Lang_Id);
            }
            wr.Close();
            file.Close();
        }

        public void Sort()
        {
            items.Sort(new WordsComparer());
        }
    }
    
	public class TranslateItem
	{
		public string PartSpeech;
		public string PartAbbr;
		public string Translate;

        public override string ToString()
        {
            // Builds one "^part#abbr#text" segment, so joining the segments of a word's items
            // gives the packed form that GetTranslateItems parses.
            return "^" + PartSpeech + "#" + PartAbbr + "#" + Translate;
        }
    }

    public class WordsComparer : IComparer<WordsItem>
    {
        public int Compare(WordsItem x, WordsItem y)
        {
            return Tools.CompareStrings(x.Original, y.Original);
        }
    }
}
