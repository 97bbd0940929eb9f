/*
 * Keeps an in-memory list of parts, each with id, name, raw image bytes, decoded image and
 * optional synonym, filled from a pipe-separated text file by Load. Save writes that file from an
 * array of server-side AS.PartsItem objects and leaves the in-memory list untouched, so the list
 * changes only through Load and Sort. Lookups scan the list linearly.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Client.AS;

namespace Client
{
    public class PartsItem : SpravCommonItem
    {
        /// <summary>
        /// Raw image bytes as read from the file; Image holds the decoded copy, or stays null when
        /// they don't decode.
        /// </summary>
        public byte[] Binary;
        public Image Image;
        public string Synonym = "";        
    }

    public class PartsItems
    {
        List<PartsItem> items = new List<PartsItem>();
        //----------------------------------------------

        public PartsItem GetItemById(int id)
        {
            // The first item with a matching id wins; null when none matches.
            foreach (PartsItem item in items)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        public bool isNameExist(string name)
        {
            // Exact, case-sensitive match, since string == compares ordinally.
            foreach (PartsItem item in items)
            {
                if (item.Name == name)
                    return true;
            }
            return false;
        }
        
        public void Load(string path)
        {
            // Clearing first means a failed read leaves only the lines parsed before the error.
            items.Clear();
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(path);
                while(sr.Peek() >= 0)
                {
                    string str = sr.ReadLine();
                    if (str.Length > 0)
                    {
                        string[] s = str.Split('|');

                        // Lines with fewer than three fields are dropped silently; a fourth field
                        // becomes the synonym, and any further fields are ignored.
                        if (s.Length >= 3)
                        {
                            PartsItem item = new PartsItem();
                            item.Id = Tools.ConvertStringToInt(s[0]);
                            item.Name = s[1];
                            item.Binary = Tools.ConvertStringToByteArr(s[2]);
                            if (s.Length > 3)
                            {
                                item.Synonym = s[3];
                            }

                            // A decode failure is swallowed and the item is still added with Image
                            // null. The Bitmap copy is kept because an image from Image.FromStream
                            // needs its stream open, and here both are closed.
                            try
                            {
                                MemoryStream mem = new MemoryStream(item.Binary);
                                using (Image img = Image.FromStream(mem))
                                {
                                    item.Image = new Bitmap(img);
                                }
                                mem.Close();
                            }
                            catch { };

                            items.Add(item);
                        }
                    }
                }
                sr.Close();
            }
            catch 
            {
                // Any failure, a missing file included, closes the reader, deletes the file if
                // present and shows a warning naming the path; no exception reaches the caller.
                if (sr != null) sr.Close();
                if (File.Exists(path))
                    File.Delete(path);
                MessageBox.Show(Localizable.Sprav.ErrorMsgPart1[Localizable.lang] + path + Localizable.Sprav.ErrorMsgPart2[Localizable.lang], Localizable.Sprav.WarningCaption[Localizable.lang]);
            };

           
        }

        public void Save(string path, AS.PartsItem[] list)
        {
            if (list == null)
            {
                MessageBox.Show(Localizable.NetMessage.MsgSavePartsItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return;
            }
            // FileMode.Create truncates an existing file; each line is Id|Name|hex|Synonym, the
            // field order Load reads.
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            string sbin;
            foreach(AS.PartsItem item in list)
            {
                sbin = "";
                if (item.Binary != null)
                {
                    foreach (byte bt in item.Binary)
                    {
                        // Each byte becomes two uppercase hex digits, e.g. bytes 10 and 255 give
                        // "0AFF"; a null Binary leaves the field empty.
                        sbin += bt.ToString("X2");
                    }
                }
                sw.WriteLine(item.Id + "|" + Tools.RemoveEscape(item.Name) + "|" + sbin + "|" + Tools.RemoveEscape(item.Synonym));
            }
            sw.Close();
            sw.Dispose();
            
           
            fs.Close();
            fs.Dispose();
        }

        public void Sort()
        {
            items.Sort(new PartsItemNameComparer());
        }

        public List<PartsItem> Items
        {
            get
            {
                // Returns the live list, so callers' changes alter this collection.
                return items;
            }
        }

    }

    class PartsItemNameComparer : IComparer<PartsItem>
    {

        public int Compare(PartsItem x, PartsItem y)
        {
            return Tools.CompareStrings(x.Name, y.Name);
        }
    } 
}
