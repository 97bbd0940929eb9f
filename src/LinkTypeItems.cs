/*
 * Keeps link types in memory, filled by Load from a text file and looked up by id; Save writes a
 * given array to such a file without touching the loaded list, so a later Load is needed to see
 * what was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Client.AS;
using System.Windows.Forms;
using Client;

namespace Client
{
    /// <summary>
    /// Holds the link-type list read from and written to a text file, one "id|name" entry per line.
    /// </summary>
    public class LinkTypeItems
    {
        private List<LinkTypeItem> items = new List<LinkTypeItem>();
        /// <summary>
        /// Linear search that returns the first item with the id, or null when none matches,
        /// including after a failed Load.
        /// </summary>
        public LinkTypeItem GetItemById(Int32 id)
        {
            foreach (LinkTypeItem item in items)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }
        public void Load(String path)
        {
            // Clears first, so a failed read leaves the list empty or holding only the lines read
            // before the error.
            items.Clear();
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(path);
                String str;
                String[] separators = new String[] { "|" };
                String[] parts;
                while (sr.Peek() >= 0)
                {
                    str = sr.ReadLine();
                    if (str.Length != 0)
                    {
                        parts = str.Split(separators, StringSplitOptions.None);
                        // Lines without a "|" are skipped, and fields after the second are
                        // ignored, so "3|Name|x" gives id 3 and name "Name".
                        if (parts.Length >= 2)
                        {
                            LinkTypeItem item = new LinkTypeItem();
                            item.Id = Tools.ConvertStringToInt(parts[0]);
                            item.Name = parts[1];
                            items.Add(item);
                        }
                    }
                }
                sr.Close();
            }
            catch 
            {
                if (sr != null) sr.Close();
                // On any error the file is deleted and a warning naming the path is shown; no
                // exception reaches the caller.
                if (File.Exists(path)) File.Delete(path);
                String errorMessage = Localizable.Sprav.ErrorMsgPart1[Localizable.lang] + path + Localizable.Sprav.ErrorMsgPart2[Localizable.lang];
                MessageBox.Show(errorMessage, Localizable.Sprav.WarningCaption[Localizable.lang]);
            }
        }
        public void Save(String path, LinkTypeItem[] list)
        {
            if (list == null)
            {
                MessageBox.Show(Localizable.NetMessage.MsgSaveLangItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return ;
            }
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            foreach (LinkTypeItem item in list)
            {
                sw.WriteLine(item.Id + "|" + Tools.RemoveEscape(item.Name));
            }
            sw.Close();
            fs.Close();
        }
    }
}
