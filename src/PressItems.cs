/*
 * Holds PressItem records read from and written to a text file, one record per line as
 * id|Name|OName. Load replaces the list from the file, GetItemById and isNameExist search it
 * linearly, and Sort orders it by name through PressItemNameComparer. Save writes an array passed
 * in, not the loaded list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Client.AS;

namespace Client
{
    public class PressItems
    {
        private List<PressItem> items = new List<PressItem>();

        public List<PressItem> Items
        {
            get { return items; }          
        }

        /// <summary>
        /// Linear search; returns the first item with the id, or null.
        /// </summary>
        public PressItem GetItemById(int id)
        {
            foreach (PressItem item in items)
            {
                if (item.Id == id) return item;
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive comparison with string ==.
        /// </summary>
        public bool isNameExist(string name)
        {
            foreach (PressItem item in items)
            {
                if (item.Name == name) return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the list first; blank lines and lines with fewer than three '|' fields are
        /// skipped, and extra fields are ignored. On any exception the reader is closed, the file
        /// is deleted and a localized warning naming the path is shown. Items read before the
        /// failure stay in the list.
        /// </summary>
        public void Load(string path)
        {
            items.Clear();
            StreamReader sr = null;

            try
            {
                sr = new StreamReader(path);

                string line;
                string[] fields;
                PressItem item;

                while (sr.Peek() >= 0)
                {
                    line = sr.ReadLine();

                    if (line.Length != 0)
                    {
                        fields = line.Split('|');

                        if (fields.Length >= 3)
                        {
                            item = new PressItem();
                            item.Id = Tools.ConvertStringToInt(fields[0]);
                            item.Name = fields[1];
                            item.OName = fields[2];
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
                
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                string text1 = Localizable.Sprav.ErrorMsgPart1[Localizable.lang];
                string text2 = Localizable.Sprav.ErrorMsgPart2[Localizable.lang];   
                MessageBox.Show(text1 + path + text2,
                         Localizable.Sprav.WarningCaption[Localizable.lang]);
            }
        }

        /// <summary>
        /// A null list shows an error and leaves the file untouched; otherwise the file is created
        /// or overwritten. Names pass through Tools.RemoveEscape and the id is written as is, in
        /// the same layout Load reads.
        /// </summary>
        public void Save(string path, PressItem[] list)
        {
            if (list == null)
            {
                MessageBox.Show(Localizable.NetMessage.MsgSavePressItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return;
            }

            FileStream fsr = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fsr);

            foreach (PressItem item in list)
            {
                sw.WriteLine(item.Id + "|" +
                             Tools.RemoveEscape(item.Name) + "|" +
                             Tools.RemoveEscape(item.OName));
            }
            sw.Close();
            fsr.Close();
        }

        #region Sorting

        public void Sort()
        {
            items.Sort(new PressItemNameComparer());
        }

        #endregion
    }
        
    #region PressItemNameComparer

    /// <summary>
    /// Orders items by Name using Tools.CompareStrings.
    /// </summary>
    class PressItemNameComparer : IComparer<PressItem>
    {
        #region IComparer<PressItem> Members

        public int Compare(PressItem x, PressItem y)
        {
            return Tools.CompareStrings(x.Name, y.Name);
        }

        #endregion
    }

    #endregion
}
