/*
 * Keeps a history of run searches: each HistoryItem holds its own copy of a SearchQuery, the time
 * it was recorded and the document total. HistoryItems keeps these in a list with the most recent
 * entry at index 0. AddItem inserts at the front after dropping an equal earlier query, and
 * AscendItem moves an entry back to the front. Save writes one pipe-separated line per item
 * through ConvertItemToString. Load parses those lines back, drops entries whose visibility flag
 * is not 1, and re-sorts newest first with DateComparer. FormatStringForGrid turns a query into
 * localized multi-line text, resolving ids through the Global dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Client.AS;
using System.Windows.Forms;
using System.Globalization;



namespace Client
{
    /// <summary>
    /// One history entry: the query searched, when it was recorded and how many documents it was to
    /// return.
    /// </summary>
    public class HistoryItem
    {
        public SearchQuery Query;
        public DateTime Date;
        public int TotalDocs;

        /// <summary>
        /// Empty entry that Load fills field by field from a saved line; Date starts as
        /// DateTime.MinValue, which DateComparer ranks below every set date.
        /// </summary>
        public HistoryItem()
        {
            Query = new SearchQuery();
            Date = new DateTime();
            TotalDocs = 0;
        }

        /// <summary>
        /// Builds a new SearchQuery and copies each field of query into it, copying the five id
        /// arrays element by element so the caller can change its arrays later without altering the
        /// history. Null or empty arrays are not copied, so those fields stay as a new SearchQuery
        /// sets them. Date is taken as the current local time.
        /// </summary>
        public HistoryItem(SearchQuery query, int tdocs)
        {
            Query = new SearchQuery();
            Query.Name = query.Name;
            Query.OName = query.OName;
            Query.Txt = query.Txt;
            Query.OTxt = query.OTxt;
            if (query.Part != null && query.Part.Length > 0)
            {
                Query.Part = new int[query.Part.Length];
                for (int i = 0; i < query.Part.Length; i++)
                {
                    Query.Part[i] = query.Part[i];
                }
            }
            Query.DocNumber = query.DocNumber;
            if (query.DocType != null && query.DocType.Length > 0)
            {
                Query.DocType = new int[query.DocType.Length];
                for (int i = 0; i < query.DocType.Length; i++)
                {
                    Query.DocType[i] = query.DocType[i];
                }
            }
            Query.DateAccept1 = query.DateAccept1;
            Query.DateAccept2 = query.DateAccept2;
            Query.DateEntry1 = query.DateEntry1;
            Query.DateEntry2 = query.DateEntry2;
            if (query.Status != null && query.Status.Length > 0)
            {
                Query.Status = new int[query.Status.Length];
                for (int i = 0; i < query.Status.Length; i++)
                {
                    Query.Status[i] = query.Status[i];
                }
            }
            Query.Organization = query.Organization;
            Query.OrgRegulator = query.OrgRegulator;
            Query.Press = query.Press;
            if (query.Types != null && query.Types.Length > 0)
            {
                Query.Types = new int[query.Types.Length];
                for (int i = 0; i < query.Types.Length; i++)
                {
                    Query.Types[i] = query.Types[i];
                }
            }
            if (query.Lang != null && query.Lang.Length > 0)
            {
                Query.Lang = new int[query.Lang.Length];
                for (int i = 0; i < query.Lang.Length; i++)
                {
                    Query.Lang[i] = query.Lang[i];
                }
            }
            Query.Id = query.Id;

            Date = DateTime.Now;

            TotalDocs = tdocs;

            Query.Visible = query.Visible;
        }

        /// <summary>
        /// Writes the entry as 21 fields joined by '|', in the order Load reads them: Name, OName,
        /// Txt, OTxt, Part, DocNumber, DocType, four dates, Status, Organization, OrgRegulator,
        /// Press, Types, Lang, Id, Date, TotalDocs, Visible. Arrays become '&amp;'-joined ids, e.g.
        /// Part {3, 5} gives "|3&amp;5". A null or empty array, an unset date and an Id of 0 or
        /// below each give an empty field.
        /// </summary>
        public string ConvertItemToString()
        {
            string ret;
            int i;

            // Null strings concatenate as empty text, so a missing name still keeps its field
            // position.
            ret = Query.Name + "|" + Query.OName + "|" + Query.Txt + "|" + Query.OTxt;
            if (Query.Part != null && Query.Part.Length > 0)
            {
                ret += "|" + Query.Part[0];
                for (i = 1; i < Query.Part.Length; i++)
                {
                    ret += "&" + Query.Part[i];
                }
            }
            else
            {
                ret += "|";
            }
            ret += "|" + Query.DocNumber;
            if (Query.DocType != null && Query.DocType.Length > 0)
            {
                ret += "|" + Query.DocType[0];
                for (i = 1; i < Query.DocType.Length; i++)
                {
                    ret += "&" + Query.DocType[i];
                }
            }
            else
            {
                ret += "|";
            }
            // Query dates use the current culture's long date pattern, and DateTime.MinValue marks
            // an unset bound that is written as an empty field.
            if (Query.DateAccept1 != DateTime.MinValue)
            {
                ret += "|" + Query.DateAccept1.ToLongDateString();
            }
            else
            {
                ret += "|";
            }
            if (Query.DateAccept2 != DateTime.MinValue)
            {
                ret += "|" + Query.DateAccept2.ToLongDateString();
            }
            else
            {
                ret += "|";
            }
            if (Query.DateEntry1 != DateTime.MinValue)
            {
                ret += "|" + Query.DateEntry1.ToLongDateString();
            }
            else
            {
                ret += "|";
            }
            if (Query.DateEntry2 != DateTime.MinValue)
            {
                ret += "|" + Query.DateEntry2.ToLongDateString();
            }
            else
            {
                ret += "|";
            }
            if (Query.Status != null && Query.Status.Length > 0)
            {
                ret += "|" + Query.Status[0];
                for (i = 1; i < Query.Status.Length; i++)
                {
                    ret += "&" + Query.Status[i];
                }
            }
            else
            {
                ret += "|";
            }
            ret += "|" + Query.Organization + "|" + Query.OrgRegulator + "|" + Query.Press;
            if (Query.Types != null && Query.Types.Length > 0)
            {
                ret += "|" + Query.Types[0];
                for (i = 1; i < Query.Types.Length; i++)
                {
                    ret += "&" + Query.Types[i];
                }
            }
            else
            {
                ret += "|";
            }
            if (Query.Lang != null && Query.Lang.Length > 0)
            {
                ret += "|" + Query.Lang[0];
                for (i = 1; i < Query.Lang.Length; i++)
                {
                    ret += "&" + Query.Lang[i];
                }
            }
            else
            {
                ret += "|";
            }

            if (Query.Id > 0)
            {
                ret += "|" + Query.Id;
            }
            else
            {
                ret += "|";
            }

            // The record date and Visible use default ToString formatting, unlike the query dates
            // above.
            ret += "|" + Date.ToString();

            ret += "|" + TotalDocs;

            ret += "|" + Query.Visible.ToString();

            return ret;
        }

        /// <summary>
        /// Builds one line per filled criterion: a localized label, an em dash and the value, with
        /// lines joined by newlines. Null strings, empty arrays, MinValue dates and ids of 0 or
        /// below add nothing. Each label is its localized string cut at the first ':', so every
        /// such string must contain a colon or Substring throws. Ids become names through the
        /// Global dictionaries, in the language selected by Localizable.lang.
        /// </summary>
        public string FormatStringForGrid()
        {
            string ret = "";
            int i;

            //наименование
            if (Query.Name != null)
            {
                // A separator is added only once something has been written, so the text never
                // starts with an empty line.
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.Name[Localizable.lang].Substring(0,
                    Localizable.frmDocList.Name[Localizable.lang].IndexOf(":"))
                    + " — " + Query.Name;
            }
            //для обозначения
            if (Query.OName != null)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.OName[Localizable.lang].Substring(0,
                    Localizable.frmDocList.OName[Localizable.lang].IndexOf(":"))
                    + " — " + Query.OName;
            }
            //ключевые слова
            if (Query.Txt != null)
            {
                if (ret != "")
                {
                    ret += "\n";
                }

                // The stored keyword text is passed through Tools.Keywords to get the form shown
                // to the user.
                Tools.Keywords keywords = new Client.Tools.Keywords(Query.Txt);
                ret += Localizable.frmExtendedSearch.Keywords[Localizable.lang]
                    + " — " + keywords.GetStringToDisplay();
            }
            //ключевые слова для обозначений
            if (Query.OTxt  != null)
            {
                if (ret != "")
                {
                    ret += "\n\r";
                }
                Tools.Keywords keywords = new Client.Tools.Keywords(Query.OTxt);
                ret += Localizable.frmExtendedSearch.Keywords[Localizable.lang]
                    + " — " + keywords.GetStringToDisplay();
            }
            //вид документа
            if (Query.Part != null && Query.Part.Length > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.Part[Localizable.lang].Substring(0,
                    Localizable.frmDocList.Part[Localizable.lang].IndexOf(":"))
                    + " — ";
                // Later Part ids that are not found in the dictionary are skipped.
                if (Global.SpravParts.GetItemById(Query.Part[0]) != null)
                {
                    ret += Global.SpravParts.GetItemById(Query.Part[0]).Name;
                    for (i = 1; i < Query.Part.Length; i++)
                    {
                        if (Global.SpravParts.GetItemById(Query.Part[i]) != null)
                        {
                            ret += ", " + Global.SpravParts.GetItemById(Query.Part[i]).Name;
                        }
                    }
                }
                else
                {
                    // When the first id has no dictionary entry, the line ends at the dash and the
                    // remaining ids are not looked up.
                    ret = ret ?? "";
                }
            }
            //номер докуммента
            if (Query.DocNumber != null)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.DocNumber[Localizable.lang].Substring(0,
                    Localizable.frmDocList.DocNumber[Localizable.lang].IndexOf(":"))
                    + " — " + Query.DocNumber;
            }
            //тип документа
            if (Query.DocType != null && Query.DocType.Length > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.DocType[Localizable.lang].Substring(0,
                    Localizable.frmDocList.DocType[Localizable.lang].IndexOf(":"))
                    + " — ";
                if (Global.SpravDocTypes.GetItemById(Query.DocType[0]) != null)
                {
                    ret += Global.SpravDocTypes.GetItemById(Query.DocType[0]).Name;
                    for (i = 1; i < Query.DocType.Length; i++)
                    {
                        if (Global.SpravDocTypes.GetItemById(Query.DocType[i]) != null)
                        {
                            ret += ", " + Global.SpravDocTypes.GetItemById(Query.DocType[i]).Name;
                        }
                    }
                }
                else
                {
                    ret = ret ?? "";
                }
            }
            //дата принятия
            if (Query.DateAccept1 != DateTime.MinValue)
            {
                if (ret != "")
                {
                    ret += "\n";
                }

                // With no upper bound only the start date is shown; otherwise the line reads
                // label, dash, From start To end. GetDateTimeFormats('d') takes the first short
                // date format of the current culture.
                if (Query.DateAccept2 == DateTime.MinValue)
                {
                    ret += Localizable.frmDocList.DateAccept[Localizable.lang].Substring(0,
                        Localizable.frmDocList.DateAccept[Localizable.lang].IndexOf(":"))
                        + " — " + Query.DateAccept1.GetDateTimeFormats('d', CultureInfo.CurrentCulture)[0];
                }
                else
                {
                    ret += Localizable.frmDocList.DateAccept[Localizable.lang].Substring(0,
                        Localizable.frmDocList.DateAccept[Localizable.lang].IndexOf(":"))
                        + " — " + Localizable.Inform.From[Localizable.lang] + ' '
                        + Query.DateAccept1.GetDateTimeFormats('d', CultureInfo.CurrentCulture)[0] + ' '
                        + Localizable.Inform.To[Localizable.lang] + ' '
                        + Query.DateAccept2.GetDateTimeFormats('d', CultureInfo.CurrentCulture)[0];
                }
            }
            //дата ввода в действие
            if (Query.DateEntry1 != DateTime.MinValue)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                // The entry dates follow the same single-date-or-range rule as the acceptance
                // dates.
                if (Query.DateEntry2 == DateTime.MinValue)
                {
                    ret += Localizable.frmDocList.DateEntry[Localizable.lang].Substring(0,
                    Localizable.frmDocList.DateEntry[Localizable.lang].IndexOf(":"))
                        + " — " + Query.DateEntry1.GetDateTimeFormats('d', CultureInfo.CurrentCulture)[0];
                }
                else
                {
                    ret += Localizable.frmDocList.DateEntry[Localizable.lang].Substring(0,
                    Localizable.frmDocList.DateEntry[Localizable.lang].IndexOf(":"))
                        + " — " + Localizable.Inform.From[Localizable.lang] + ' '
                        + Query.DateEntry1.GetDateTimeFormats('d', CultureInfo.CurrentCulture)[0] + ' '
                        + Localizable.Inform.To[Localizable.lang] + ' '
                        + Query.DateEntry2.GetDateTimeFormats('d', CultureInfo.CurrentCulture)[0];
                }
            }
            //статус
            if (Query.Status != null && Query.Status.Length > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.Status[Localizable.lang].Substring(0,
                    Localizable.frmDocList.Status[Localizable.lang].IndexOf(":"))
                    + " — ";
                if (Global.SpravStatus.GetItemById(Query.Status[0]) != null)
                {
                    ret += Global.SpravStatus.GetItemById(Query.Status[0]).Name;
                    for (i = 1; i < Query.Status.Length; i++)
                    {
                        if (Global.SpravStatus.GetItemById(Query.Status[i]) != null)
                        {
                            ret += ", " + Global.SpravStatus.GetItemById(Query.Status[i]).Name;
                        }
                    }
                }
                else
                {
                    ret = ret ?? "";
                }
            }
            //принявший орган
            if (Query.Organization > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.Org[Localizable.lang].Substring(0,
                    Localizable.frmDocList.Org[Localizable.lang].IndexOf(":"))
                    + " — ";
                // A single id is looked up; an unknown one leaves the line ending at the dash.
                if (Global.SpravOrgs.GetItemById(Query.Organization) != null)
                {
                    ret += Global.SpravOrgs.GetItemById(Query.Organization).Name;
                }
                else
                {
                    ret = ret ?? "";
                }
            }
            //регулирующий орган
            if (Query.OrgRegulator > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.Regulator[Localizable.lang].Substring(0,
                    Localizable.frmDocList.Regulator[Localizable.lang].IndexOf(":"))
                    + " — ";
                if (Global.SpravOrgsReg.GetItemById(Query.OrgRegulator) != null)
                {
                    ret += Global.SpravOrgsReg.GetItemById(Query.OrgRegulator).Name;
                }
                else
                {
                    ret = ret ?? "";
                }
            }
            //издательство
            if (Query.Press > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.Publisher[Localizable.lang].Substring(0,
                    Localizable.frmDocList.Publisher[Localizable.lang].IndexOf(":"))
                    + " — ";
                if (Global.SpravPress.GetItemById(Query.Press) != null)
                {
                    ret += Global.SpravPress.GetItemById(Query.Press).Name;
                }
                else
                {
                    ret = ret ?? "";
                }
            }
            //тематики
            if (Query.Types != null && Query.Types.Length > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.Thematics[Localizable.lang].Substring(0,
                    Localizable.frmDocList.Thematics[Localizable.lang].IndexOf(":"))
                    + " — ";
                // Thematic names come from Tools.ThematicsToShow; if it returns null or an empty
                // list, the line ends at the dash.
                List<string> termNames = Tools.ThematicsToShow(Query.Types);
                if (termNames != null && termNames.Count > 0)
                {
                    ret += termNames[0];
                    for (i = 1; i < termNames.Count; i++)
                    {
                        ret += ", " + termNames[i];
                    }
                }
            }
            //язык документа
            if (Query.Lang != null && Query.Lang.Length > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                ret += Localizable.frmDocList.Lang[Localizable.lang].Substring(0,
                    Localizable.frmDocList.Lang[Localizable.lang].IndexOf(":"))
                    + " — ";
                if (Global.SpravLangs.GetItemById(Query.Lang[0]) != null)
                {
                    ret += Global.SpravLangs.GetItemById(Query.Lang[0]).Name;
                    for (i = 1; i < Query.Lang.Length; i++)
                    {
                        if (Global.SpravLangs.GetItemById(Query.Lang[i]) != null)
                        {
                            ret += ", " + Global.SpravLangs.GetItemById(Query.Lang[i]).Name;
                        }
                    }
                }
                else
                {
                    ret = ret ?? "";
                }
            }
            //идентификатор
            if (Query.Id > 0)
            {
                if (ret != "")
                {
                    ret += "\n";
                }
                // The id is shown as its number, with no dictionary lookup.
                ret += Localizable.frmDocList.DocId[Localizable.lang].Substring(0,
                    Localizable.frmDocList.DocId[Localizable.lang].IndexOf(":"))
                    + " — " + Query.Id.ToString();
            }

            return ret;
        }
    }


    /// <summary>
    /// List of history entries. AddItem, AscendItem and Load keep the newest first, the Sort
    /// methods reorder it for display, and Save trims it in whatever order it holds at the time.
    /// </summary>
    public class HistoryItems
    {
        /// <summary>
        /// Linear search by Query.Id that returns the first match, or null when none matches.
        /// </summary>
        public HistoryItem GetItemById(int id)
        {
            foreach (HistoryItem item in items)
            {
                if (item.Query.Id == id)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Добавление запроса к истории
        /// </summary>
        /// <param name="query"></param>
        /// <param name="tDocs"> сколько всего документов надо было получить</param>
        public void AddItem(SearchQuery query, int tDocs)
        {
            // Searches whose total is 0 or below are not recorded.
            if (tDocs > 0)
            {
                HistoryItem item = new HistoryItem(query, tDocs);
                if (items.Count > 0)
                {
                    // An earlier query that Tools.IsSearchQueryEqual finds equal is removed, so
                    // repeating a search moves it to the top instead of adding a duplicate.
                    int index = isDoubledQuery(item);
                    if (index > -1)
                    {
                        items.RemoveAt(index);
                    }
                }

                // The new entry goes to index 0; Save later keeps only the first 200.
                items.Insert(0, item);
            }
        }

        /// <summary>
        /// Moves the entry at ind to the front. E.g. [A, B, C] with ind 2 becomes [C, A, B]. An ind
        /// outside the list throws ArgumentOutOfRangeException.
        /// </summary>
        public void AscendItem(int ind)
        {
            HistoryItem item = items[ind];
            items.RemoveAt(ind);
            items.Insert(0, item);
        }

        /// <summary>
        /// Returns the index of the first stored item whose query equals item's, or -1; item is not
        /// yet in the list, so it cannot match itself.
        /// </summary>
        private int isDoubledQuery(HistoryItem item)
        {
            foreach (HistoryItem itm in items)
            {
                if (Tools.IsSearchQueryEqual(itm.Query, item.Query))
                {
                    // IndexOf finds itm by reference, because HistoryItem does not override
                    // Equals.
                    return items.IndexOf(itm);
                }
            }
            return -1;
        }

        /// <summary>
        /// Replaces the list with entries parsed from path, one per non-empty line in the
        /// ConvertItemToString layout.
        /// </summary>
        public void Load(string path)
        {
            int i, j;
            items.Clear();

            StreamReader f = null;
            try
            {
                f = new StreamReader(path);


                while (f.Peek() >= 0)
                {
                    string s = f.ReadLine();
                    if (s.Length != 0)
                    {
                        string[] prop;
                        string[] idsInStr;
                        prop = s.Split('|');
                        // Twenty fields cover Name through TotalDocs; lines with fewer are
                        // skipped, and a 21st field, when present, is the visibility flag.
                        if (prop.Length >= 20)
                        {
                            HistoryItem item = new HistoryItem();
                            // Empty text fields come back as null, mirroring how null strings were
                            // written as empty.
                            item.Query.Name = (prop[0] == "" ? null : prop[0]);
                            item.Query.OName = (prop[1] == "" ? null : prop[1]);
                            item.Query.Txt = (prop[2] == "" ? null : prop[2]);
                            item.Query.OTxt = (prop[3] == "" ? null : prop[3]);
                            if (prop[4] != "")
                            {
                                // '&' separates ids inside one field, e.g. "3&5" becomes {3, 5};
                                // an empty field restores a null array.
                                idsInStr = prop[4].Split('&');
                                item.Query.Part = new int[idsInStr.Length];
                                j = 0;
                                foreach (string ids in idsInStr)
                                {
                                    item.Query.Part[j] = Tools.ConvertStringToInt(ids);
                                    j++;
                                }
                            }
                            else
                            {
                                item.Query.Part = null;
                            }
                            item.Query.DocNumber = (prop[5] == "" ? null : prop[5]);
                            if (prop[6] != "")
                            {
                                idsInStr = prop[6].Split('&');
                                item.Query.DocType = new int[idsInStr.Length];
                                j = 0;
                                foreach (string ids in idsInStr)
                                {
                                    item.Query.DocType[j] = Tools.ConvertStringToInt(ids);
                                    j++;
                                }
                            }
                            else
                            {
                                item.Query.DocType = null;
                            }
                            item.Query.DateAccept1 = Tools.ConvertStringToDate(prop[7]);
                            item.Query.DateAccept2 = Tools.ConvertStringToDate(prop[8]);
                            item.Query.DateEntry1 = Tools.ConvertStringToDate(prop[9]);
                            item.Query.DateEntry2 = Tools.ConvertStringToDate(prop[10]);
                            if (prop[11] != "")
                            {
                                idsInStr = prop[11].Split('&');
                                item.Query.Status = new int[idsInStr.Length];
                                j = 0;
                                foreach (string ids in idsInStr)
                                {
                                    item.Query.Status[j] = Tools.ConvertStringToInt(ids);
                                    j++;
                                }
                            }
                            else
                            {
                                item.Query.Status = null;
                            }
                            item.Query.Organization = Tools.ConvertStringToInt(prop[12]);
                            item.Query.OrgRegulator = Tools.ConvertStringToInt(prop[13]);
                            item.Query.Press = Tools.ConvertStringToInt(prop[14]);
                            if (prop[15] != "")
                            {
                                idsInStr = prop[15].Split('&');
                                item.Query.Types = new int[idsInStr.Length];
                                j = 0;
                                foreach (string ids in idsInStr)
                                {
                                    item.Query.Types[j] = Tools.ConvertStringToInt(ids);
                                    j++;
                                }
                            }
                            else
                            {
                                item.Query.Types = null;
                            }
                            if (prop[16] != "")
                            {
                                idsInStr = prop[16].Split('&');
                                item.Query.Lang = new int[idsInStr.Length];
                                j = 0;
                                foreach (string ids in idsInStr)
                                {
                                    item.Query.Lang[j] = Tools.ConvertStringToInt(ids);
                                    j++;
                                }
                            }
                            else
                            {
                                item.Query.Lang = null;
                            }
                            item.Query.Id = Tools.ConvertStringToInt(prop[17]);
                            item.Date = Tools.ConvertStringToDate(prop[18]);
                            item.TotalDocs = Tools.ConvertStringToInt(prop[19]);

                            if (prop.Length == 21)
                            {
                                item.Query.Visible = Tools.ConvertStringToInt(prop[20]);
                            }
                            else
                            {
                                // Lines without the flag count as visible.
                                item.Query.Visible = 1;
                            }

                            //если зашку не видно, не показываем
                            if (item.Query.Visible != 1)
                            {
                                // Entries flagged anything other than 1 are dropped here, so the
                                // next Save no longer writes them.
                                item = null;
                            }
                            if (item != null)
                            {
                                items.Add(item);
                            }
                        }
                    }
                }
                f.Close();
            }
            catch (Exception exc)
            {
                // On any failure while opening or parsing, the file is deleted if it exists;
                // entries added before the failure stay in the list.
                if (f != null)
                {
                    f.Close();
                }
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                Tools.ExceptionHandler(exc);
            }


            // Runs after both success and failure and puts the newest Date first, so entries with
            // an unset Date end up last.
            SortByDate(SortOrder.Descending);
        }

        /// <summary>
        /// Writes one ConvertItemToString line per item, overwriting path. The cut to the first 200
        /// entries also shortens the in-memory list, e.g. 250 items become 200, with indices 200 to
        /// 249 removed.
        /// </summary>
        public void Save(string path)
        {
            int max = 200;
            if (items.Count > max)
            {
                items.RemoveRange(max, items.Count - max);
            }
            try
            {
                FileStream fs = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
                string str;
                foreach (HistoryItem item in Items)
                {
                    str = item.ConvertItemToString();
                    sw.WriteLine(str);
                }
                sw.Close();
                fs.Close();
            }
            catch (Exception exc)
            {
                Tools.ExceptionHandler(exc);
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers that change it change the history.
        /// </summary>
        public List<HistoryItem> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// DateComparer sorts ascending; descending order is that result reversed.
        /// </summary>
        public void SortByDate(SortOrder sortOrder)
        {
            DateComparer c = new DateComparer();
            items.Sort(c);
            if (sortOrder == SortOrder.Descending)
            {
                items.Reverse();
            }
        }

        /// <summary>
        /// Same scheme as SortByDate, using TotalDocComparer.
        /// </summary>
        public void SortByTotalDocs(SortOrder sortOrder)
        {
            TotalDocComparer c = new TotalDocComparer();
            items.Sort(c);
            if (sortOrder == SortOrder.Descending)
            {
                items.Reverse();
            }
        }

        private List<HistoryItem> items = new List<HistoryItem>();
    }

    /// <summary>
    /// Orders entries by Date ascending, with DateTime.MinValue as the lowest value: two unset
    /// dates compare equal and an unset date comes before any set one. With dates {t2, MinValue,
    /// t1} where t1 &lt; t2, the result is {MinValue, t1, t2}, and the descending sort puts
    /// MinValue last.
    /// </summary>
    public class DateComparer : IComparer<HistoryItem>
    {
        #region IComparer<HistoryItem> Members
        public int Compare(HistoryItem x, HistoryItem y)
        {
            HistoryItem v1 = x;
            HistoryItem v2 = y;

            if (v1.Date == DateTime.MinValue)
            {
                if (v2.Date == DateTime.MinValue)
                {
                    return 0;
                }
                return -1;
            }

            if (v2.Date == DateTime.MinValue)
            {
                return 1;
            }
            return (v1.Date.CompareTo(v2.Date));
        }

        #endregion
    }

    /// <summary>
    /// Orders entries by TotalDocs ascending, except that 0 ranks below every other value,
    /// negatives included. E.g. {7, 0, -1} sorts to {0, -1, 7}.
    /// </summary>
    public class TotalDocComparer : IComparer<HistoryItem>
    {
        #region IComparer<HistoryItem> Members
        public int Compare(HistoryItem x, HistoryItem y)
        {
            HistoryItem v1 = x;
            HistoryItem v2 = y;

            if (v1.TotalDocs == 0)
            {
                if (v2.TotalDocs == 0)
                {
                    return 0;
                }
                return -1;
            }

            if (v2.TotalDocs == 0)
            {
                return 1;
            }
            return (v1.TotalDocs.CompareTo(v2.TotalDocs));
        }

        #endregion
    }
}
