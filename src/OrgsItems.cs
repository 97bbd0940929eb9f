/*
 * Holds a list of items, each with an Id, a Name and an OName, read from and written to a text
 * file with one "Id|Name|OName" record per line. Load replaces the list with the file's contents,
 * and Save writes a given array in the same format. If reading fails, the file is deleted and a
 * localized warning is shown. Sort orders the list by Name using Tools.CompareStrings.
 */
using System;
using System.Collections.Generic;
using Client.AS;
using System.IO;
using System.Windows.Forms;

namespace Client
{
    public class OrgsItems
    {
        private List<OrgsItem> items = new List<OrgsItem>();

        public List<OrgsItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Linear search that returns the first item with a matching Id, or null if there is none.
        /// </summary>
        public OrgsItem GetItemById(int id)
        {
            foreach (OrgsItem group in items)
                if (group.Id == id)
                    return group;
            return null;
        }

        public bool isNameExist(string name)
        {
            foreach (OrgsItem group in items)
                if (group.Name == name)
                    return true;
            return false;
        }

        public void Load(string path)
        {
            // Cleared before reading, so if reading fails partway, the items parsed before the
            // failure stay in the list.
            items.Clear();
            
            StreamReader sr = null;

            try
            {
                sr = new StreamReader(path);
                while (sr.Peek() >= 0)
                {
                    string s = sr.ReadLine();
                    if (s.Length != 0)
                    {
                        string[] parts = s.Split('|');
                        // Lines with fewer than three fields are skipped, and any fields after the
                        // third are ignored; for example, "5|Acme|A" gives Id 5, Name "Acme" and
                        // OName "A".
                        if (parts.Length >= 3)
                        {
                            OrgsItem item = new OrgsItem();
                            item.Id = Tools.ConvertStringToInt(parts[0]);
                            item.Name = parts[1];
                            item.OName = parts[2];
                            items.Add(item);
                        }
                    }
                }
                sr.Close();
            }
            catch
            {
                if (sr != null)
                {
                    sr.Close();
                }
                // If any exception is thrown while reading, the file is deleted, so later loads do
                // not find it.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                string msgPart1 = Localizable.Sprav.ErrorMsgPart1[Localizable.lang];
                string msgPart2 = Localizable.Sprav.ErrorMsgPart2[Localizable.lang];
                MessageBox.Show(msgPart1 + path + msgPart2, Localizable.Sprav.WarningCaption[Localizable.lang]);
            }
        }

        /// <summary>
        /// Writes the array that is passed in, not Items; FileMode.Create replaces any existing
        /// file, while a null array only shows an error and leaves the file untouched.
        /// </summary>
        public void Save(string path,OrgsItem[] list)
        {
            if (list == null)
            {
                MessageBox.Show(Localizable.NetMessage.MsgSaveOrgsItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return;
            }

            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            foreach (OrgsItem item in list)
            {
                // Uses the same field order and separator that Load parses.
                string line = item.Id + "|" + Tools.RemoveEscape(item.Name) + "|" + Tools.RemoveEscape(item.OName);
                sw.WriteLine(line);
            }
            sw.Close();
            fs.Close();
        }

        public void Sort()
        {
            items.Sort(new OrgsItemNameComparer());
        }
    }

    internal class OrgsItemNameComparer : IComparer<OrgsItem>
    {
        public int Compare(OrgsItem x, OrgsItem y)
        {
            return Tools.CompareStrings(x.Name, y.Name);
        }
    }

}
