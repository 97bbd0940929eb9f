/*
 * Tracks recently opened search results as RecentItem entries, each pairing a SearchResultItem
 * with the time it was added or loaded. Add replaces an earlier entry with the same Id by
 * appending a fresh one. Load and Save move the list to and from a pipe-delimited file, and Save
 * first trims it to the newest 200 entries. The SortBy methods reorder the shared list in place.
 * GetList and GetSortedList copy it into a SearchResult, and GetList re-sorts by date first. The
 * comparers order entries by date, by text, or by a name looked up in a Global reference list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Client.AS;

namespace Client
{
    public class RecentItem
    {
        public DateTime Date;
        public SearchResultItem SearchResultItem;

        /// <summary>
        /// Load uses this constructor: it creates an empty SearchResultItem so the parsed fields
        /// can be assigned directly, and Date keeps its default value until it is parsed.
        /// </summary>
        public RecentItem()
        {
            SearchResultItem = new SearchResultItem();
        }

        /// <summary>
        /// Stamps the entry with the current local time, which date sorting and the trimming in
        /// Save both rely on.
        /// </summary>
        public RecentItem(SearchResultItem item)
        {
            SearchResultItem = item;
            Date = DateTime.Now;
        }
    }

    public class RecentItems
    {
        private List<RecentItem> items = new List<RecentItem>();
        public List<RecentItem> Items { get { return items; } }

        /// <summary>
        /// Returns the first entry whose document Id matches, or null.
        /// </summary>
        public RecentItem GetItemById(int id)
        {
            foreach (RecentItem item in items)
            {
                if (item.SearchResultItem.Id == id)
                    return item;
            }
            return null;
        }

        private void RemoveDoubles(int id)
        {
            List<int> indexes = new List<int>();
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].SearchResultItem.Id == id)
                    indexes.Add(i);
            }

            if (indexes.Count > 0)
            {
                for (int i = 0; i < indexes.Count; i++)
                    items.RemoveAt(indexes[i]);
            }
        }

        /// <summary>
        /// Re-adding a document drops its earlier entry and appends a new one stamped with the
        /// current time, which makes it the newest.
        /// </summary>
        public void Add(SearchResultItem item)
        {
            RemoveDoubles(item.Id);
            items.Add(new RecentItem(item));
        }

        /// <summary>
        /// Sorts the shared list oldest first before copying, so any order left by an earlier
        /// SortBy call is lost. TotalDocs equals the entry count.
        /// </summary>
        public SearchResult GetList()
        {
            SearchResult result = new SearchResult();

            result.Items = new SearchResultItem[items.Count];
            SortBy(SortOrder.Ascending);
            for (int i = 0; i < items.Count; i++)
                result.Items[i] = items[i].SearchResultItem;
            
            result.TotalDocs = items.Count;

            return result;
        }

        /// <summary>
        /// Copies the entries in their current order, which is whatever the last SortBy call
        /// produced.
        /// </summary>
        public SearchResult GetSortedList()
        {
            SearchResult result = new SearchResult();

            result.Items = new SearchResultItem[items.Count];
            for (int i = 0; i < items.Count; i++)
                result.Items[i] = items[i].SearchResultItem;

            result.TotalDocs = items.Count;

            return result;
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
                    // A line needs 17 fields, in order: Date, Id, Name, DateAccept, DateEntry,
                    // DocNumber, DocType, Lang, OSize, Part, Size, Status, Org, Press, OrgReg,
                    // OName and Thematics. An optional 18th field holds Visible. Shorter lines are
                    // skipped.
                    if (strs.Length < 17) continue;

					RecentItem item = new RecentItem();
					item.Date = Tools.ConvertStringToDate(strs[0]);
					item.SearchResultItem.Id = Tools.ConvertStringToInt(strs[1]);
                    item.SearchResultItem.Name = strs[2];
                    item.SearchResultItem.DateAccept = Tools.ConvertStringToDate(strs[3]);
					item.SearchResultItem.DateEntry = Tools.ConvertStringToDate(strs[4]);
					item.SearchResultItem.DocNumber = strs[5];
					item.SearchResultItem.DocType = Tools.ConvertStringToInt(strs[6]);		
					item.SearchResultItem.Lang = Tools.ConvertStringToInt(strs[7]);	
					item.SearchResultItem.OSize = Tools.ConvertStringToInt(strs[8]);
					item.SearchResultItem.Part = Tools.ConvertStringToInt(strs[9]);			
					item.SearchResultItem.Size = Tools.ConvertStringToInt(strs[10]);									
					item.SearchResultItem.Status = Tools.ConvertStringToInt(strs[11]);
					item.SearchResultItem.Org = Tools.ConvertStringToInt(strs[12]);
					item.SearchResultItem.Press = Tools.ConvertStringToInt(strs[13]);
					item.SearchResultItem.OrgReg = Tools.ConvertStringToInt(strs[14]);
                    item.SearchResultItem.OName = strs[15];
                    // Thematics ids are joined by '&'. Splitting an empty field still gives one
                    // empty string, so the array always has at least one element.
                    string[] thematics = strs[16].Split('&');
                    item.SearchResultItem.Thematics = new int[thematics.Length];
                    int q = 0;
                    foreach (string s in thematics)
                    {
                        item.SearchResultItem.Thematics[q] = Tools.ConvertStringToInt(s);
                        q++;
                    }

                    // Visible is read only when present; otherwise the value set by the new
                    // SearchResultItem is kept.
                    if (strs.Length >= 18)
                        item.SearchResultItem.Visible = Tools.ConvertStringToInt(strs[17]);
					items.Add(item);
				}

				rd.Close();
			}
			catch (Exception ex)
			{
				// On failure the reader is closed, the file is deleted and the exception goes to
				// Tools.ExceptionHandler. Entries parsed before the failure stay in the list.
				if (rd != null)
					rd.Close();

				if (File.Exists(path))
					File.Delete(path);

                Tools.ExceptionHandler(ex);
			}
		}

		/// <summary>
		/// Keeps the maxItems most recently viewed items and then rewrites the file, also when the
		/// list is empty.
		/// </summary>
		public void Save(string path)
		{
            // Example: with 250 entries the list is sorted newest first and the 50 oldest are
            // removed, and the list stays in that order afterwards. With 200 or fewer entries the
            // order is left unchanged.
            int maxItems = 200;
            if (items.Count > maxItems)
            {
                SortBy(SortOrder.Descending);
                items.RemoveRange(maxItems, items.Count - maxItems);
            }

			try
			{
				// FileMode.Create truncates the file, so the lines written here replace its old
				// contents.
				FileStream file = new FileStream(path, FileMode.Create);
				StreamWriter wr = new StreamWriter(file);
				foreach (RecentItem item in items)
				{
					// Fields are written in the same order Load reads them, with dates and numbers
					// in their default string form.
					string str = item.Date + "|" + item.SearchResultItem.Id + "|" + item.SearchResultItem.Name + "|" +
									item.SearchResultItem.DateAccept + "|" + item.SearchResultItem.DateEntry + "|" +
									item.SearchResultItem.DocNumber + "|" + item.SearchResultItem.DocType + "|" +
									item.SearchResultItem.Lang + "|" + item.SearchResultItem.OSize + "|" + item.SearchResultItem.Part + "|" +
									item.SearchResultItem.Size + "|" + item.SearchResultItem.Status + "|" +
									item.SearchResultItem.Org + "|" + item.SearchResultItem.Press + "|" + item.SearchResultItem.OrgReg + "|" + item.SearchResultItem.OName;
                    // Ids are written as "a&b&c". An empty array writes an empty field, which
                    // keeps Visible in the 18th position.
                    if (item.SearchResultItem != null && item.SearchResultItem.Thematics.Length > 0)
                    {
                        str += "|" + item.SearchResultItem.Thematics[0];
                        for (int q = 1; q < item.SearchResultItem.Thematics.Length; q++)
                            str += "&" + item.SearchResultItem.Thematics[q];
                    }
                    else
                        str += "|";

                    // Visible becomes the 18th field, and the trailing '|' adds an empty 19th
                    // piece that Load ignores.
                    str += "|" + item.SearchResultItem.Visible + "|";
					wr.WriteLine(str);
				}
				wr.Close();
				file.Close();
			}
			catch (Exception ex)
			{
				Tools.ExceptionHandler(ex);
			}
		}

        /// <summary>
        /// Sorts oldest first and reverses the list for Descending; any other SortOrder value
        /// leaves it oldest first.
        /// </summary>
        public void SortBy(SortOrder sortOrder)
        {
            items.Sort(new RecentDateComparer());
            if(sortOrder == SortOrder.Descending)
                items.Reverse();
        }

        /// <summary>
        /// A SortBy value not listed here leaves the order unchanged, but Descending still reverses
        /// the list.
        /// </summary>
        public void SortBy(AS.SortBy sortby, SortOrder sortOrder)
        {
            switch (sortby)
            {
                case AS.SortBy.Name: items.Sort(new NameComparer()); break;
                case AS.SortBy.DocNumber: items.Sort(new DocNumberComparer()); break;
                case AS.SortBy.DateAccept: items.Sort(new AcceptDateComparer()); break;
                case AS.SortBy.DateEntry: items.Sort(new EntryDateComparer()); break;
                case AS.SortBy.DocType: items.Sort(new DocTypeComparer()); break;
                case AS.SortBy.Status: items.Sort(new StatusComparer()); break;
                case AS.SortBy.Part: items.Sort(new PartComparer()); break;
                case AS.SortBy.Org: items.Sort(new OrgComparer()); break;
                case AS.SortBy.Publisher: items.Sort(new PublisherComparer()); break;
                case AS.SortBy.Regulator: items.Sort(new RegulatorComparer()); break;
            }

            if (sortOrder == SortOrder.Descending)
                items.Reverse();
        }
    }

    /// <summary>
    /// Orders entries by the time they were added or loaded, using Tools.CompareDates.
    /// </summary>
    public class RecentDateComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            return Tools.CompareDates(x.Date, y.Date);
        }
    }

    public class AcceptDateComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            return Tools.CompareDates(x.SearchResultItem.DateAccept, y.SearchResultItem.DateAccept);
        }
    }

    public class EntryDateComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            return Tools.CompareDates(x.SearchResultItem.DateEntry, y.SearchResultItem.DateEntry);
        }
    }

    public class NameComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            return Tools.CompareStrings(x.SearchResultItem.Name, y.SearchResultItem.Name);
        }
    }

    public class DocNumberComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            return Tools.CompareStrings(x.SearchResultItem.DocNumber, y.SearchResultItem.DocNumber);
        }
    }

    /// <summary>
    /// Compares by the document type name looked up in Global.SpravDocTypes rather than by the
    /// numeric id, and an id with no match compares as an empty name. The Status, Part, Org,
    /// Publisher and Regulator comparers follow the same pattern with their own lists.
    /// </summary>
    public class DocTypeComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            DocTypesItem xdocTypeItem = Global.SpravDocTypes.GetItemById(x.SearchResultItem.DocType);
            DocTypesItem ydocTypeItem = Global.SpravDocTypes.GetItemById(y.SearchResultItem.DocType);

            string xstr = xdocTypeItem == null ? "" : xdocTypeItem.Name;
            string ystr = ydocTypeItem == null ? "" : ydocTypeItem.Name;

            return Tools.CompareStrings(xstr, ystr);
        }
    }

    public class StatusComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            StatusItem xstatusItem = Global.SpravStatus.GetItemById(x.SearchResultItem.Status);
            StatusItem ystatusItem = Global.SpravStatus.GetItemById(y.SearchResultItem.Status);

            string xstr = xstatusItem == null ? "" : xstatusItem.Name;
            string ystr = ystatusItem == null ? "" : ystatusItem.Name;

            return Tools.CompareStrings(xstr, ystr);
        }
    }

    public class PartComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            PartsItem xpartItem = Global.SpravParts.GetItemById(x.SearchResultItem.Part);
            PartsItem ypartItem = Global.SpravParts.GetItemById(y.SearchResultItem.Part);

            string xstr = xpartItem == null ? "" : xpartItem.Name;
            string ystr = ypartItem == null ? "" : ypartItem.Name;

            return Tools.CompareStrings(xstr, ystr);
        }
    }

    public class OrgComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            OrgsItem xorgItem = Global.SpravOrgs.GetItemById(x.SearchResultItem.Org);
            OrgsItem yorgItem = Global.SpravOrgs.GetItemById(y.SearchResultItem.Org);

            string xstr = xorgItem == null ? "" : xorgItem.Name;
            string ystr = yorgItem == null ? "" : yorgItem.Name;

            return Tools.CompareStrings(xstr, ystr);
        }
    }

    public class PublisherComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            PressItem xpressItem = Global.SpravPress.GetItemById(x.SearchResultItem.Press);
            PressItem ypressItem = Global.SpravPress.GetItemById(y.SearchResultItem.Press);

            string xstr = xpressItem == null ? "" : xpressItem.Name;
            string ystr = ypressItem == null ? "" : ypressItem.Name;

            return Tools.CompareStrings(xstr, ystr);
        }
    }

    public class RegulatorComparer : IComparer<RecentItem>
    {
        public int Compare(RecentItem x, RecentItem y)
        {
            OrgsRegItem xorgsregItem = Global.SpravOrgsReg.GetItemById(x.SearchResultItem.OrgReg);
            OrgsRegItem yorgsregItem = Global.SpravOrgsReg.GetItemById(y.SearchResultItem.OrgReg);

            string xstr = xorgsregItem == null ? "" : xorgsregItem.Name;
            string ystr = yorgsregItem == null ? "" : yorgsregItem.Name;

            return Tools.CompareStrings(xstr, ystr);
        }
    }
}
