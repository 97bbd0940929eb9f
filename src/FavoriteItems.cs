/*
 * Keeps the favorites as a flat list of folders, each holding its own saved search results, and
 * stores them in a text file with one record per line and fields split by '|'. Load reads the file
 * twice, folders first and then documents, so each document can be attached to a folder already
 * added through AddItem. Save writes each folder line followed by its documents, in the field
 * order Load expects. AddItem keeps newId above every identifier seen, and removal cascades to
 * child folders through ParentId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Client.AS;

namespace Client
{
    /// <summary>
    /// Collection of FavoriteItems. This collection is cached for speed performance
    /// </summary>
    public class FavoriteItems
    {
        /// <summary>
        /// Collection of items
        /// </summary>
        private List<FavoriteItem> items = new List<FavoriteItem>();

        /// <summary>
        /// Cached value for unused identifier
        /// </summary>
        private int newId = 1;

        /// <summary>
        /// Get favorite item by identifier
        /// </summary>
        /// <param name="id">Identifier</param>
        /// <returns>Favorite object</returns>
        public FavoriteItem GetItemById(int id)
        {
            // Linear scan that returns the first folder with a matching Id, or null when none
            // matches.
            foreach (FavoriteItem item in items)
            {
                if (item.Id == id) return item;
            }
            return null;
        }

        /// <summary>
        /// Get search result item by identifier
        /// </summary>
        /// <param name="parentId">Parent identifier</param>
        /// <param name="id">Item identifier</param>
        /// <returns>SearchResultItem object</returns>
        public SearchResultItem GetSearchResultItemById(int parentId, int id)
        {
            FavoriteItem item = GetItemById(parentId);
            // The caller passes the document identifier negated, and it is flipped back before
            // comparing with the stored Id. For example, a stored document with Id 42 is found by
            // passing -42.
            id = -id;
            if (item != null)
            {
                foreach (SearchResultItem sr in item.SearchResultItems)
                {
                    if (sr.Id == id) return sr;
                }
            }
            return null;
        }

        /// <summary>
        /// Remove FavoriteItem from collection by identifier.
        /// All child items would be removed
        /// </summary>
        /// <param name="id">Identifier of item to remove</param>
        public void RemoveItemById(int id)
        {
            FavoriteItem item;
            // Child folders are found by ParentId, so removing a folder also removes every folder
            // below it, along with their search results.
            for (int i = 0; i < items.Count; i++)
            {
                item = items[i];
                if (item.Id == id)
                {
                    items.Remove(item);
                    // Steps back one index so that the element which moved into the removed slot
                    // is not skipped.
                    i--;
                }
                // The removed item is still tested here. Any folder whose parent is the target is
                // removed by a recursive call, which also removes that folder's own children.
                if (item.ParentId == id)
                {
                    RemoveItemById(item.Id);
                    // The recursive call may remove items at any index, so the scan restarts from
                    // the start of the list. For example, with folders 1, 2 (parent 1) and 3
                    // (parent 2), removing 1 removes 2 and 3 in the recursion and then rescans
                    // what is left.
                    i = -1;
                }
            }
        }

        /// <summary>
        /// Remove SearchResultItem from collection by identifier
        /// </summary>
        /// <param name="parentId">Identifier of parent item</param>
        /// <param name="id">Identifier of item to remove</param>
        public void RemoveSearchResultItemById(int parentId, int id)
        {
            FavoriteItem item = GetItemById(parentId);
            // The id is passed through unchanged, so this method uses the same negated-identifier
            // convention as GetSearchResultItemById.
            SearchResultItem sr = GetSearchResultItemById(parentId, id);
            if (item != null && sr != null)
            {
                item.SearchResultItems.Remove(sr);
            }
        }

        /// <summary>
        /// Adding new FavoriteItem object to collection.
        /// If it has Id equals zero new identifier would be assigned
        /// </summary>
        /// <param name="item">New item to add</param>
        public void AddItem(FavoriteItem item)
        {
            // Zero means "no identifier yet". Duplicate identifiers are not checked.
            if (item.Id == 0)
            {
                item.Id = newId;
            }
            items.Add(item);
            // Keeps newId one above the largest Id added. For example, adding Ids 5 and then 2
            // leaves newId at 6.
            if (newId <= item.Id)
            {
                newId = item.Id + 1;
            }
        }

        /// <summary>
        /// Get all favorite items
        /// </summary>
        /// <returns>Collection of FavoriteItems</returns>
        public List<FavoriteItem> GetItems()
        {
            // Returns the live list, so any change the caller makes alters this collection
            // directly.
            return items;
        }

        /// <summary>
        /// Loading favorites database from path
        /// </summary>
        /// <param name="path">Path to database to load</param>
        public void Load(string path)
        {
            // Only the list is cleared, and newId keeps its current value.
            items.Clear();
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(path);

                string line = "";
                string[] values;
                string[] thematics;
                FavoriteItem folder;
                SearchResultItem doc;
                int parentId;
                FavoriteItem parentFolder;
                // The first pass reads only folder records with at least five fields, so parents
                // exist before any document looks them up, whatever order the lines are in.
                while (sr.Peek() >= 0)
                {
                    line = sr.ReadLine();
                    if (line.Length == 0) continue;
                    values = line.Split('|');
                    if (values.Length < 5) continue;
                    if (values[0] == "true")
                    {
                        folder = new FavoriteItem();
                        folder.Id = Tools.ConvertStringToInt(values[1]);
                        folder.Name = values[2];
                        folder.ParentId = Tools.ConvertStringToInt(values[3]);
                        folder.Order = Tools.ConvertStringToInt(values[4]);
                        AddItem(folder);
                    }
                }
                sr.Close();
                // The file is reopened to start the second pass from the beginning.
                sr = new StreamReader(path);

                while (sr.Peek() >= 0)
                {
                    line = sr.ReadLine();
                    if (line.Length == 0) continue;
                    values = line.Split('|');
                    // Document records need all 18 fields, so Save always writes the thematics
                    // field, even when it is empty.
                    if (values.Length < 18) continue;
                    if (values[0] == "false")
                    {
                        doc = new SearchResultItem();
                        parentId = Tools.ConvertStringToInt(values[1]);
                        doc.Id = Tools.ConvertStringToInt(values[2]);
                        doc.Name = values[3];
                        doc.DateAccept = Tools.ConvertStringToDate(values[4]);
                        doc.DateEntry = Tools.ConvertStringToDate(values[5]);
                        doc.DocNumber = values[6];
                        doc.DocType = Tools.ConvertStringToInt(values[7]);
                        doc.Lang = Tools.ConvertStringToInt(values[8]);
                        doc.OSize = Tools.ConvertStringToInt(values[9]);
                        doc.Part = Tools.ConvertStringToInt(values[10]);
                        doc.Size = Tools.ConvertStringToInt(values[11]);
                        doc.Status = Tools.ConvertStringToInt(values[12]);
                        doc.Org = Tools.ConvertStringToInt(values[13]);
                        doc.Press = Tools.ConvertStringToInt(values[14]);
                        doc.OrgReg = Tools.ConvertStringToInt(values[15]);
                        doc.OName = values[16];
                        // Thematic codes share one field, joined by '&'.
                        thematics = values[17].Split('&');
                        doc.Thematics = new int[thematics.Length];
                        int i = 0;
                        foreach (string thematic in thematics)
                        {
                            doc.Thematics[i] = Tools.ConvertStringToInt(thematic);
                            i++;
                        }
                        parentFolder = GetItemById(parentId);
                        // A document whose parent folder was not loaded is dropped.
                        if (parentFolder != null) parentFolder.SearchResultItems.Add(doc);
                    }
                }
                sr.Close();
            }
            catch (Exception e)
            {
                // On any read or parse error the file is closed and deleted, and folders already
                // added stay in the list.
                if (sr != null) sr.Close();
                if(File.Exists(path)) File.Delete(path);
                Tools.ExceptionHandler(e);
            }

            // A missing, empty or deleted file leaves no folders. A default folder is then created
            // with Id 0, so AddItem gives it the next free identifier.
            if (items.Count == 0)
            {
                FavoriteItem folder = new FavoriteItem();
                folder.Name = Localizable.frmAddToFavorite.DefaultFolder[Localizable.lang];
                AddItem(folder);
            }
        }

        /// <summary>
        /// Saving favorite database to path
        /// </summary>
        /// <param name="path">Path to database file to be saved</param>
        public void Save(string path)
        {
            // FileMode.Create overwrites any existing file.
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter swriter = new StreamWriter(fs);
            foreach (FavoriteItem data in items)
            {
                // A '|' in a folder name is written as a space, as it would shift every later
                // field on reload.
                swriter.WriteLine("true" + "|" + data.Id.ToString() + "|" + (data.Name ?? "").Replace('|', ' ') + "|" + data.ParentId.ToString() + "|" + data.Order.ToString());
                // Documents are written directly after their folder line, and the folder's Id is
                // stored as the document's parent.
                if (data.SearchResultItems.Count > 0)
                {
                    foreach (SearchResultItem doc in data.SearchResultItems)
                    {
                        string item = "false" + "|" + data.Id.ToString() + "|" + doc.Id.ToString() + "|" + doc.Name + "|" + 
                            doc.DateAccept + "|" + doc.DateEntry + "|" + 
                            doc.DocNumber + "|" + doc.DocType + "|" + doc.Lang + "|" + 
                            doc.OSize + "|" + doc.Part + "|" + doc.Size + "|" + 
                            doc.Status + "|" + doc.Org + "|" + doc.Press + "|" + doc.OrgReg + "|" + doc.OName;
                        // Thematics are written as the 18th field. For example, {3, 7} becomes
                        // "|3&7".
                        if (doc.Thematics != null && doc.Thematics.Length > 0)
                        {
                            item += "|" + doc.Thematics[0];
                            for (int i = 1; i < doc.Thematics.Length; i++) item += "&" + doc.Thematics[i];
                        }
                        else item += "|";
                        swriter.WriteLine(item);
                    }
                }
            }
            swriter.Close();
            fs.Close();
        }
    }
}
