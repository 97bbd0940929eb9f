/*
 * Keeps an in-memory list of OrgsRegItem records that Load fills from a pipe-delimited file. Save
 * writes a caller-supplied array to that file and does not touch the list, so callers must call
 * Load again to see saved data. Lookups scan the list linearly, and Sort orders it by Name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Client.AS;

namespace Client
{
    public class OrgsRegItems
    {
        private List<OrgsRegItem> items = new List<OrgsRegItem>();
        public List<OrgsRegItem> Items { get { return items; } }

        /// <summary>
        /// Returns the first item with a matching Id, or null when none matches or the list is
        /// empty.
        /// </summary>
        public OrgsRegItem GetItemById(int id)
        {
            foreach (OrgsRegItem item in items)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Uses exact, case-sensitive string equality, so "Acme" and "acme" count as different
        /// names.
        /// </summary>
        public bool isNameExist(string name)
        {
            foreach (OrgsRegItem item in items)
            {
                if (item.Name == name)
                    return true;
            }
            return false;
        }

        public void Load(string path)
        {
            // The list is cleared first, so a failed read leaves only the records parsed before
            // the error.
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
                    // Lines with fewer than three fields are skipped, and fields after the third
                    // are ignored.
                    if (strs.Length < 3) continue;

                    OrgsRegItem item = new OrgsRegItem();
                    item.Id = Tools.ConvertStringToInt(strs[0]);
                    item.Name = strs[1];
                    item.OName = strs[2];
                    items.Add(item);
                }
                rd.Close();
            }
            catch
            {
                // Any read or parse failure closes the reader, deletes the file and shows a
                // localized warning containing the path, so no exception leaves the method.
                if (rd != null)
                    rd.Close();

                if (File.Exists(path))
                    File.Delete(path);

                string partCaption1 = Localizable.Sprav.ErrorMsgPart1[Localizable.lang];
                string partCaption2 = Localizable.Sprav.ErrorMsgPart2[Localizable.lang];
                MessageBox.Show(partCaption1 + path + partCaption2, Localizable.Sprav.WarningCaption[Localizable.lang]);
            }
        }

        public void Save(string path, OrgsRegItem[] list)
        {
            // A null array shows an error and returns before the file is opened, so the existing
            // file keeps its contents.
            if (list == null)
            {
                MessageBox.Show(Localizable.NetMessage.MsgSaveOrgsRegItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return;
            }

            // FileMode.Create truncates any existing file, and each record becomes an
            // "Id|Name|OName" line in the layout Load reads.
            FileStream file = new FileStream(path, FileMode.Create);
            StreamWriter wr = new StreamWriter(file);
            foreach (OrgsRegItem item in list)
            {
                wr.WriteLine(item.Id + "|" + Tools.RemoveEscape(item.Name) + "|" + Tools.RemoveEscape(item.OName));
            }
            wr.Close();
            file.Close();
        }

        public void Sort()
        {
            items.Sort(new OrgsRegItemNameComparer());
        }
    }

    class OrgsRegItemNameComparer : IComparer<OrgsRegItem>
    {
        public int Compare(OrgsRegItem x, OrgsRegItem y)
        {
            return Tools.CompareStrings(x.Name, y.Name);
        }
    }
}
