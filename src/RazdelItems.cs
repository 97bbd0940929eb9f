/*
 * Holds a tree of sections as a flat list, each item pointing to its parent through ParentId,
 * loaded from a pipe-separated text file. Save writes that file from server-side AS.RazdelItem
 * objects, first pushing the hidden flag down from hidden ancestors; GetBranch collects a subtree
 * from any id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Client.AS;


namespace Client
{
    public class RazdelItem : SpravCommonItem
    {
        public int ParentId;
        public int Level;
        public int Order;
        public bool IsSystem;
        public bool Hide;
    }

    public class RazdelItems
    {
        List<RazdelItem> items = new List<RazdelItem>();
        //----------------------------------------------

        public RazdelItem GetItemById(int id)
        {
            foreach (RazdelItem item in items)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        public List<RazdelItem> GetItemByName(string name)
        {
            // Returns every item with that exact name in list order, or an empty list when there
            // is none.
            List<RazdelItem> list = new List<RazdelItem>();

            foreach (RazdelItem item in items)
            {
                if (item.Name == name)
                    list.Add(item);
            }

            return list;
        }

        public bool isNameExist(string name)
        {
            foreach (RazdelItem item in items)
            {
                if (item.Name == name)
                    return true;
            }
            return false;
        }

        public void Load(string path)
        {
            items.Clear();
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(path);
                while (sr.Peek() >= 0)
                {
                    string str = sr.ReadLine();
                    if (str.Length > 0)
                    {
                        string[] s = str.Split('|');

                        // Field order is Id|Name|ParentId|Level|IsSystem|Order, plus an optional
                        // seventh Hide field that leaves Hide false when absent; shorter lines are
                        // skipped.
                        if (s.Length >= 6)
                        {
                            RazdelItem item = new RazdelItem();
                            item.Id = Tools.ConvertStringToInt(s[0]);
                            item.Name = s[1];
                            item.ParentId = Tools.ConvertStringToInt(s[2]);
                            item.Level = Tools.ConvertStringToInt(s[3]);
                            item.IsSystem = Tools.ConvertStringToBoolean(s[4]);
                            item.Order = Tools.ConvertStringToInt(s[5]);
                            if (s.Length >= 7)
                            {
                                item.Hide = Tools.ConvertStringToBoolean(s[6]);
                            }

                            items.Add(item);
                        }
                    }
                }
                sr.Close();
            }
            catch
            {
                // On any failure the file is deleted if present and a warning shown; items parsed
                // before the error stay in the list.
                if (sr != null) sr.Close();
                if (File.Exists(path))
                    File.Delete(path);
                MessageBox.Show(Localizable.Sprav.ErrorMsgPart1[Localizable.lang] + path + Localizable.Sprav.ErrorMsgPart2[Localizable.lang], Localizable.Sprav.WarningCaption[Localizable.lang]);
            };
        }

        public void Save(string path, AS.RazdelItem[] list)
        {
            if (list == null)
            {
                MessageBox.Show(Localizable.NetMessage.MsgSaveRazdelItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return;
            }

            // FileMode.Create truncates any existing file; flags are written through bool.ToString
            // as True or False.
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);

            foreach (AS.RazdelItem item in list)
            {
               // Called for its side effect of setting Hide when an ancestor is hidden, before the
               // line is written: with hidden 1, 2 under 1 and 3 under 2, both 2 and 3 are written
               // as True.
               _IsHidden(item, list);

                sw.WriteLine(item.Id + "|" + Tools.RemoveEscape(item.Name) + "|" + item.ParentId + "|" + item.Level + "|" + item.IsSystem + "|" + item.Order + "|" + item.Hide);
            }
            sw.Close();
            sw.Dispose();


            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// True if the item or any ancestor reachable in list is hidden, marking each item on that
        /// path hidden. The parent is the first entry whose Id equals ParentId; when none is found
        /// the item's own flag decides.
        /// </summary>
        bool _IsHidden(AS.RazdelItem item, AS.RazdelItem[] list)
        {
            if (item.Hide == true)
                return true;

            AS.RazdelItem parentItem = null;
            foreach (AS.RazdelItem i in list)
            {
                if (i.Id == item.ParentId)
                {
                    parentItem = i;
                    break;
                }
            }
            if (parentItem == null)
                return item.Hide;
            if (_IsHidden(parentItem, list) == true)
                item.Hide = true;
            return item.Hide;
        }

        public List<RazdelItem> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Returns id then all its descendants depth-first; e.g. 2 and 3 under 1, 4 under 2, listed
        /// 2,3,4, gives [1, 2, 4, 3]. Each level rescans the whole list, and id is included even if
        /// no item has it.
        /// </summary>
        public List<int> GetBranch(int id)
        {
            List<int> list = new List<int>();
            list.Add(id);

            foreach (RazdelItem item in items)
            {
                if (item.ParentId == id)
                    list.AddRange(GetBranch(item.Id));
            }

            return list;
        }

       
    }
}
