/*
 * Keeps the query text as an ordered list of CompositionItem segments, each with a
 * SearchQueryField, an ID and a StartIndex into the whole text. It also keeps the global
 * Global.QSDocTypes, QSJurisdictions and QSThematics id lists in step with the typed segments.
 * OnTextEdited compares new text against the concatenated segment values, rewrites the touched
 * segments, and uses CheckSearchFields to turn new text into dictionary-typed pieces. Every
 * insert, edit or removal shifts later StartIndex values through CorrectIndices, driven by each
 * item's Modifier. FinalizeText runs last: it types keyword segments that match a dictionary,
 * merges adjacent keywords and marks a leading title.
 */
using System;
using System.Collections.Generic;

namespace Client
{
    public class CompositionItems
    {
        /// <summary>
        /// Segments in text order; OnTextEdited treats the concatenation of their Value strings as
        /// the previous text.
        /// </summary>
        public List<CompositionItem> Items = new List<CompositionItem>();
        /// <summary>
        /// Last segment touched; set by the lookup and by every editing method, and set to null by
        /// RemoveItem when that segment is removed.
        /// </summary>
        public CompositionItem CurrentItem = new CompositionItem();
        
        #region Основные операции

        /// <summary>
        /// Returns the first segment whose isPositionInItem accepts p and makes it CurrentItem;
        /// with no match it returns null and CurrentItem keeps its old value.
        /// </summary>
        public CompositionItem GetItemByPosition(int p)
        {
            foreach (CompositionItem item in Items)
            {
                if (item.isPositionInItem(p))
                {
                    this.CurrentItem = item;
                    return CurrentItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Modifier works as a temporary delta. It first holds the length change, so CorrectIndices
        /// moves later segments by it. It is then reset to minus the new length, the value
        /// RemoveItem and JoinItems later use to pull followers back. Example: replacing "ab" with
        /// "xyz" sets Modifier to 1, moves later StartIndex values up by 1, then leaves Modifier at
        /// -3.
        /// </summary>
        public void EditItem(int i, string value)
        {
            Items[i].Modifier = value.Length - Items[i].Value.Length;
            Items[i].Value = value;
            CorrectIndices(Items[i]);
            Items[i].Modifier = -Items[i].Value.Length;
            CurrentItem = Items[i];
        }

        /// <summary>
        /// Same as the two-argument overload but also replaces ID; the SearchQueryField is left as
        /// it is, so no global id list is updated here.
        /// </summary>
        public void EditItem(int i, string value, int id)
        {
            Items[i].ID = id;
            Items[i].Modifier = value.Length - Items[i].Value.Length;
            Items[i].Value = value;
            CorrectIndices(Items[i]);
            Items[i].Modifier = -Items[i].Value.Length;
            CurrentItem = Items[i];
        }

        /// <summary>
        /// Full rewrite of a segment: type, ID and an explicit StartIndex are set before the length
        /// delta is applied. Callers keep the global id lists in step themselves.
        /// </summary>
        public void EditItem(int i, SearchQueryField sqf, int StartIndex, string value, int id)
        {
            Items[i].SearchQueryField = sqf;
            Items[i].ID = id;
            Items[i].StartIndex = StartIndex;
            Items[i].Modifier = value.Length - Items[i].Value.Length;           
            Items[i].Value = value;
            CorrectIndices(Items[i]);
            Items[i].Modifier = -Items[i].Value.Length;         
            CurrentItem = Items[i];
        }

        /// <summary>
        /// Adds startItem.Modifier to the StartIndex of every segment that isLessOrEqual does not
        /// place at or before startItem. It reads the Modifier as it stands, so callers set it to
        /// the intended delta first.
        /// </summary>
        public void CorrectIndices(CompositionItem startItem)
        {
            foreach (CompositionItem item in Items)
            {
                if (!item.isLessOrEqual(startItem))
                {
                    item.StartIndex += startItem.Modifier;
                }
            }
        }

        /// <summary>
        /// Drops the segment's ID from the global list matching its type, only for Jurisdictions,
        /// Thematics and DocTypes and only with a positive ID; other types leave the globals alone.
        /// CorrectIndices runs before Items.Remove and uses the segment's Modifier, normally minus
        /// its length, so following segments move back by the removed text.
        /// </summary>
        public void RemoveItem(CompositionItem item)
        {
            switch (item.SearchQueryField)
            {
                case SearchQueryField.Jurisdictions:
                    if (Global.QSJurisdictions.Count > 0 && item.ID > 0)
                    {
                        Global.QSJurisdictions.Remove(item.ID);
                    }
                    break;

                case SearchQueryField.Thematics:

                    if (Global.QSThematics.Count > 0 && item.ID > 0)
                    {
                        Global.QSThematics.Remove(item.ID);
                    }
                    break;

                case SearchQueryField.DocTypes:

                    if (Global.QSDocTypes.Count > 0 && item.ID > 0)
                    {
                        Global.QSDocTypes.Remove(item.ID);
                    }
                    break;
            }
            CorrectIndices(item);
            // Compares list positions rather than references; clears CurrentItem when it is the
            // segment being removed.
            if (Items.IndexOf(item) == Items.IndexOf(CurrentItem)) CurrentItem = null;
            Items.Remove(item);
        }

        /// <summary>
        /// Removes a segment like RemoveItem but leaves every global id list untouched, so a doc
        /// type id stays registered in QSDocTypes.
        /// </summary>
        public void RemoveDocTypeItem(CompositionItem item)
        {
            CorrectIndices(item);    
            if (Items.IndexOf(item) == Items.IndexOf(CurrentItem)) CurrentItem = null;
            Items.Remove(item);         
        }

        /// <summary>
        /// Inserts at ind and shifts later segments forward by the new segment's length. It then
        /// stores minus that length in Modifier so a later removal undoes the shift. The new
        /// segment's StartIndex is taken as given, and it becomes CurrentItem.
        /// </summary>
        public void InsertItem(int ind, CompositionItem item)
        {
            item.Modifier = item.Value.Length;
            Items.Insert(ind, item);
            CorrectIndices(item);
            Items[ind].Modifier = -Items[ind].Value.Length;
            CurrentItem = Items[ind];
        }

        #endregion

        #region Ввод

        /// <summary>
        /// Reconciles the segments with the edited text. The loop grows lStr with each segment
        /// until text no longer contains it; lStr is then cut back to the prefix that still
        /// matches, and Left marks the first segment affected. Three cases follow: the text was cut
        /// off, the edit was a pure insertion after that prefix, or Left..Right is widened over the
        /// replaced segments. The replacement text goes back in as dictionary or keyword segments
        /// before the old ones are removed. With no segments nothing is inserted and null is
        /// returned.
        /// </summary>
        public CompositionItem OnTextEdited(string text)
        {
            List<CompositionItem> toDeleteItems = new List<CompositionItem>();
         
            string lStr = "";
            int Left = -1;
            int Right = -1;
            int j, k;
            int ret = 0;
          
            // Concatenation of all old values; later trimmed from the front and used as the
            // unchanged tail that must still appear in text.
            string testString = "";
            
            foreach (CompositionItem item in Items)
            {
                testString += item.Value;
            }

            for (int i = 0; i < Items.Count; i++)
            {
                lStr += Items[i].Value;
                if (text.IndexOf(lStr) == -1)
                {
                    lStr = lStr.Substring(0, lStr.Length - Items[i].Value.Length);

                    //очищаем без сохранения
                    if (text.Length == lStr.Length)
                    {
                        // Text ends exactly where segment i began, so segment i and all after it
                        // are removed through RemoveItem, which also drops their ids from the
                        // global lists. The last remaining segment, or null, is returned.
                        Left = i;
                        for (j = Left; j < Items.Count; j++)
                        {
                            toDeleteItems.Add(Items[j]);                           
                        }
                        foreach (CompositionItem item in toDeleteItems)
                        {
                            RemoveItem(item);
                        }

                        if (Items.Count > 0)
                        {
                            CurrentItem = Items[Items.Count - 1];
                            return CurrentItem;
                        }
                        else
                        {
                            return null;
                        }
                    }

                    // Pure insertion: the old text after the matching prefix still appears in text
                    // at or after the prefix end. The inserted characters are appended to the
                    // segment before i, or to segment 0 when i is 0. Example: segments "ab", "cd",
                    // "ef" and text "abXcdef". The prefix "abcd" fails at i = 1 and lStr falls
                    // back to "ab"; "cdef" is found at 3, so segment 0 becomes "ab" + "X" = "abX"
                    // and later starts move up by 1.
                    if (text.IndexOf(testString.Substring(testString.IndexOf(lStr) + lStr.Length), lStr.Length) > -1)
                    {
                        Left = i == 0 ? 0 : i - 1;
                        lStr = Items[Left].Value + text.Substring(lStr.Length, text.Length - lStr.Length - testString.Substring(testString.IndexOf(lStr) + lStr.Length).Length);
                        EditItem(Left, lStr);
                        CurrentItem = Items[Left];
                        return CurrentItem;
                    }                   
                  

                    // Otherwise segment i is the first one replaced. The next loop drops segment
                    // values from the front of testString while it cannot be found in text at or
                    // after the prefix end. The loop after it drops following segments, moving
                    // Right up, until the remaining old tail appears in text or is used up.
                    Left = Right = i;

                    for (j = 0; j <= Left; j++)
                    {
                        if (text.IndexOf(testString, lStr.Length) == -1)
                        {
                            testString = testString.Substring(Items[j].Value.Length);
                        }
                    }

                    for (k = 1; i + k < Items.Count; k++)
                    {
                        if (testString == "" || text.IndexOf(testString) > -1)
                        {
                            break;
                        }
                        testString = testString.Substring(Items[i + k].Value.Length);
                        Right++;
                    }
                }
             
                // Stops at the first mismatch; if every prefix matched, Left and Right stay -1 and
                // no segment is queued for deletion below.
                if (Left > -1) break;
            }

            // Picks the text to insert, in this order. Text before the kept prefix, when the
            // prefix appears later in text; insertion then goes at segment 0. Nothing, when text
            // starts with the old tail. The text between the prefix and the tail. Or, with no tail
            // left, everything after the prefix.
            if (lStr != "" && lStr != " " && text.IndexOf(lStr) > 0)
            {
                lStr = text.Substring(0, text.IndexOf(lStr));
                Left = 0;
            }
            else if (testString != "" && testString != " " && text.IndexOf(testString) == 0)
            {
                lStr = "";
            }
            else if (testString != "" && testString != " ")
            {
                lStr = text.Substring(lStr.Length, text.IndexOf(testString) - lStr.Length);
            }
            else
            {
                lStr = text.Substring(lStr.Length, text.Length - lStr.Length);
            }

            // Segments ret..Right are queued for deletion. New segments are inserted at ret with
            // the old segment's StartIndex, and the queued old objects are removed only
            // afterwards, so the inserted ones stay. A string matching no dictionary becomes one
            // Keywords segment; an empty one inserts nothing.
            ret = Left < 0 ? 0 : Left;
            for (j = ret; j <= Right; j++)
            {
                toDeleteItems.Add(Items[j]);
            }

            List<CompositionItem> newItems;
            if (ret < Items.Count)
            {
                newItems = CheckSearchFields(lStr, Items[ret].StartIndex);
                if (newItems != null)
                {
                    foreach (CompositionItem item in newItems)
                    {
                        InsertItem(ret, item);
                        ret++;
                    }
                }
                else if (lStr.Length > 0)
                {
                    InsertItem(ret, new CompositionItem(SearchQueryField.Keywords, Items[ret].StartIndex, lStr, 0));
                }
            }

            foreach (CompositionItem item in toDeleteItems)
            {
                RemoveItem(item);
            }

            // Returns the segment now at ret, the last segment if ret ran past the end, or null
            // when no segment is left.
            if (Items.Count == 0)
            {
                return null;
            }
            else
            {
                if (ret > Items.Count - 1) return Items[Items.Count - 1];
                else return Items[ret];
            }
        }

        /// <summary>
        /// Merges each run of consecutive Keywords segments among indices 0..last into the run's
        /// first segment; last must be below Items.Count. Absorbed segments are removed only after
        /// the scan, so indices stay valid while scanning. Example: Keywords "a ", Keywords "b",
        /// DocTypes "x" with last 2 gives Keywords "a b" followed by "x".
        /// </summary>
        public void JoinKeywords(int last)
        {
            List<CompositionItem> delItems = new List<CompositionItem>();
            int i = 0;
            int j = 0;

            while (i <= last)
            {
                j = 1;
                if (Items[i].SearchQueryField == SearchQueryField.Keywords)
                {
                    while (i + j <= last && Items[i + j].SearchQueryField == SearchQueryField.Keywords)
                    {
                        EditItem(i, Items[i].Value + Items[i + j].Value);
                        CurrentItem = Items[i];
                        delItems.Add(Items[i + j]);
                        j++;
                    }
                }
                i += j;
                j = 1;
            }

            foreach (CompositionItem item in delItems)
            {
                RemoveItem(item);
            }
        }

        /// <summary>
        /// Matches stringToTry case-insensitively against the dictionaries in this order: doc
        /// types, parts by name or any comma-separated synonym, then razdel entries. The first hit
        /// registers its id in the matching global list if absent and returns the typed segments;
        /// empty input or no hit returns null. Each doc type is checked for an exact match and then
        /// a prefix match before the next one, so a prefix match on an earlier entry wins over an
        /// exact match on a later one.
        /// </summary>
        public List<CompositionItem> CheckSearchFields(string stringToTry, int StartIndex)
        {
            if (stringToTry.Length == 0) return null;

            List<CompositionItem> retVal = new List<CompositionItem>();
            
            foreach (DocTypesItem item in Global.SpravDocTypes.Items)
            {
                if (string.Compare(item.Name, stringToTry, true) == 0)
                {
                    if (!Global.QSDocTypes.Contains(item.Id))
                    {
                        Global.QSDocTypes.Add(item.Id);
                    }
                    retVal.Add(new CompositionItem(SearchQueryField.DocTypes, StartIndex, stringToTry, item.Id));
                    return retVal;
                }
                else if (stringToTry.StartsWith(item.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!Global.QSDocTypes.Contains(item.Id))
                    {
                        Global.QSDocTypes.Add(item.Id);
                    }
                    // Prefix match splits the input: the doc type name's length becomes a DocTypes
                    // segment and the rest a Keywords segment starting that many characters later.
                    // Example: a doc type named "abcde" and input "abcde xyz" at StartIndex 10
                    // give "abcde" at 10 and " xyz" at 15.
                    retVal.Add(new CompositionItem(SearchQueryField.DocTypes, StartIndex, stringToTry.Substring(0, item.Name.Length), item.Id));
                    retVal.Add(new CompositionItem(SearchQueryField.Keywords, StartIndex + retVal[0].Value.Length, stringToTry.Substring(item.Name.Length), 0));
                    return retVal;
                }
            }
            foreach (PartsItem item in Global.SpravParts.Items)
            {
                if (string.Compare(item.Name, stringToTry, true) == 0)
                {
                    if (!Global.QSJurisdictions.Contains(item.Id))
                    {
                        Global.QSJurisdictions.Add(item.Id);
                    }
                    // The segment keeps the input text, not the dictionary name, here and in the
                    // synonym case below.
                    retVal.Add(new CompositionItem(SearchQueryField.Jurisdictions, StartIndex, stringToTry, item.Id));
                    return retVal;
                }
                else
                {
                    foreach (string s in item.Synonym.Split(','))
                    {
                        if (string.Compare(s.Trim(), stringToTry, true) == 0)                        
                        {
                            if (!Global.QSJurisdictions.Contains(item.Id))
                            {
                                Global.QSJurisdictions.Add(item.Id);
                            }
                            retVal.Add(new CompositionItem(SearchQueryField.Jurisdictions, StartIndex, stringToTry, item.Id));
                            return retVal;                        
                        }
                    }                    
                }
            }
            foreach (RazdelItem item in Global.SpravRazdel.Items)
            {
                if (string.Compare(item.Name, stringToTry, true) == 0)
                {
                    if (!Global.QSThematics.Contains(item.Id))
                    {
                        Global.QSThematics.Add(item.Id);
                    }
                    retVal.Add(new CompositionItem(SearchQueryField.Thematics, StartIndex, stringToTry, item.Id));
                    return retVal;
                }
            }
            return null;
        }

        /// <summary>
        /// Turns a typed segment back into a keyword, dropping its id from the jurisdiction or
        /// thematic list; a DocTypes id stays in QSDocTypes. Value and start are unchanged, so the
        /// edit moves no other segment.
        /// </summary>
        public void ConvertToKeywords(int index)
        {
            switch (Items[index].SearchQueryField)
            {
                case SearchQueryField.Jurisdictions:
                    Global.QSJurisdictions.Remove(Items[index].ID);
                    break;
                case SearchQueryField.Thematics:
                    Global.QSThematics.Remove(Items[index].ID);
                    break;
            }
            EditItem(index, SearchQueryField.Keywords, Items[index].StartIndex, Items[index].Value, 0);
        }

        /// <summary>
        /// Merges a doc type segment with its Keywords neighbours into one DocTitle segment, first
        /// removing its id from QSDocTypes unless toAddToQuery is set. The following keyword is
        /// merged first, so index still points at the doc type when the preceding keyword then
        /// absorbs it.
        /// </summary>
        public void ConvertToDocTitle(int index, bool toAddToQuery)
        {
            if (!toAddToQuery)
            {
                Global.QSDocTypes.Remove(Items[index].ID);
            }          
            
            if (index + 1 < Items.Count && Items[index + 1].SearchQueryField == SearchQueryField.Keywords)
            {
                JoinItems(index);
            }

            if (index - 1 >= 0 && Items[index - 1].SearchQueryField == SearchQueryField.Keywords)
            {
                JoinItems(index - 1);
            }
        }

        /// <summary>
        /// True when the next segment is a Keywords segment with some non-whitespace text; the
        /// segment at index itself is not inspected.
        /// </summary>
        public bool IsDocTitle(int index)
        {
            return (index + 1 < Items.Count && Items[index + 1].SearchQueryField == SearchQueryField.Keywords
                    && Items[index + 1].Value.Trim().Length > 0);
        }

        /// <summary>
        /// Appends the next segment to this one and retypes it as DocTitle. Later segments are
        /// first moved forward by the absorbed length, then moved back when RemoveItem applies the
        /// absorbed segment's Modifier, which InsertItem and EditItem leave at minus its length.
        /// </summary>
        private void JoinItems(int index)
        {
            CurrentItem = Items[index];
            Items[index].SearchQueryField = SearchQueryField.DocTitle;
            Items[index].Value = Items[index].Value + Items[index + 1].Value;
            Items[index].Modifier = Items[index + 1].Value.Length;
            CorrectIndices(Items[index]);
            Items[index].Modifier = -Items[index].Value.Length;
            RemoveItem(Items[index + 1]);
        }

        /// <summary>
        /// Registers the doc type id, then splits the segment into optional leading spaces, a
        /// trimmed DocTypes segment and optional trailing spaces; both space runs become Keywords
        /// segments. The spaces come from the segment's current value; value is only used trimmed.
        /// Example: " abc  " at StartIndex 10 becomes " " at 10, "abc" at 11 and "  " at 14.
        /// </summary>
        public void ConvertToDocTypeItem(int index, DocTypesItem item, string value)
        {
            //добавляем в массив типов документов
            if (Global.QSDocTypes.IndexOf(item.Id) == -1)
            {
                Global.QSDocTypes.Add(item.Id);
            }

            int lStartStringIndex = Items[index].StartIndex;
            
            string lStartSpaces = GetStartSpaces(index);
            string lEndSpaces = GetEndSpaces(index);

            if (lStartSpaces.Length > 0) 
            {
                InsertItem(index, new CompositionItem(SearchQueryField.Keywords, Items[index].StartIndex, lStartSpaces, 0));
                index++;
                lStartStringIndex += lStartSpaces.Length;
            }

            EditItem(index, SearchQueryField.DocTypes, lStartStringIndex, value.Trim(), item.Id);
            lStartStringIndex += value.Trim().Length;
            index++;

            if (lEndSpaces.Length > 0) 
            {
                if (index < Items.Count) 
                {
                    InsertItem(index, new CompositionItem(SearchQueryField.Keywords, lStartStringIndex, lEndSpaces, 0)); 
                }
                else
                {
                    // At the end of the list the trailing spaces are appended directly, with no
                    // index correction since nothing follows; its Modifier is not set here.
                    Items.Add(new CompositionItem(SearchQueryField.Keywords, lStartStringIndex, lEndSpaces, 0));
                }
            }
        }

        /// <summary>
        /// Same split as ConvertToDocTypeItem, producing a Thematics segment and registering the id
        /// in QSThematics.
        /// </summary>
        public void ConvertToThemItem(int index, RazdelItem item, string value)
        {
            //добавляем в массив тематик
            if (Global.QSThematics.IndexOf(item.Id) == -1)
            {
                Global.QSThematics.Add(item.Id);
            }

            int lStartStringIndex = Items[index].StartIndex;

            string lStartSpaces = GetStartSpaces(index);
            string lEndSpaces = GetEndSpaces(index);

            if (lStartSpaces.Length > 0) 
            {
                InsertItem(index, new CompositionItem(SearchQueryField.Keywords, Items[index].StartIndex, lStartSpaces, 0));
                index++;
                lStartStringIndex += lStartSpaces.Length;
            }

            EditItem(index, SearchQueryField.Thematics, lStartStringIndex, value.Trim(), item.Id);
            lStartStringIndex += value.Trim().Length;
            index++;

            if (lEndSpaces.Length > 0)
            {
                if (index < Items.Count)
                {
                    InsertItem(index, new CompositionItem(SearchQueryField.Keywords, lStartStringIndex, lEndSpaces, 0));
                }
                else
                {
                    Items.Add(new CompositionItem(SearchQueryField.Keywords, lStartStringIndex, lEndSpaces, 0));
                }
            }
        }

        /// <summary>
        /// Same split as ConvertToDocTypeItem, producing a Jurisdictions segment and registering
        /// the id in QSJurisdictions.
        /// </summary>
        public void ConvertToJurItem(int index, PartsItem item, string value)
        {
            //добавляем в массив юрисдикций
            if (Global.QSJurisdictions.IndexOf(item.Id) == -1)
            {
                Global.QSJurisdictions.Add(item.Id);
            }

            int lStartStringIndex = Items[index].StartIndex;
            
            string lStartSpaces = GetStartSpaces(index);
            string lEndSpaces = GetEndSpaces(index);

            if (lStartSpaces.Length > 0) 
            {
                InsertItem(index, new CompositionItem(SearchQueryField.Keywords, Items[index].StartIndex, lStartSpaces, 0)); 
                index++;
                lStartStringIndex += lStartSpaces.Length;
            }      
            
            EditItem(index, SearchQueryField.Jurisdictions, lStartStringIndex, value.Trim(), item.Id);
            lStartStringIndex += value.Trim().Length;
            index++;

            if (lEndSpaces.Length > 0)
            {
                if (index < Items.Count)
                {
                    InsertItem(index, new CompositionItem(SearchQueryField.Keywords, lStartStringIndex, lEndSpaces, 0));
                }
                else
                {
                    Items.Add(new CompositionItem(SearchQueryField.Keywords, lStartStringIndex, lEndSpaces, 0));
                }
            }            
        }

        /// <summary>
        /// Final pass over the segments. The conversion loop reads Items.Count on every pass, so
        /// segments inserted by a conversion are visited too. Only the first DocTypes segment then
        /// adds every doc type whose name contains its value. After keyword runs are merged, a
        /// leading keyword whose first word is in QuickSearchTools.TitlePrepositions becomes
        /// DocTitle.
        /// </summary>
        public void FinalizeText()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                ConvertValues(i);
            }

            foreach (CompositionItem item in Items)
            {
                if (item.SearchQueryField == SearchQueryField.DocTypes)
                {
                    foreach (DocTypesItem dt in Global.SpravDocTypes.Items)
                    {
                        if (dt.Name.IndexOf(item.Value, StringComparison.CurrentCultureIgnoreCase) > -1 && !Global.QSDocTypes.Contains(dt.Id))
                        {
                            Global.QSDocTypes.Add(dt.Id);
                        }
                    }
                    break;
                }
            }

            // With no segments last is -1 and JoinKeywords does nothing.
            JoinKeywords(Items.Count - 1);

            if (Items.Count > 0)
            {
                if (Items[0].SearchQueryField == SearchQueryField.Keywords)
                {
                    // An empty separator array splits on whitespace, so temp[0] is the text before
                    // the first whitespace character, empty when the value starts with one.
                    string[] temp = Items[0].Value.Split(new char[0]);

                    foreach (string s in QuickSearchTools.TitlePrepositions)
                    {
                        if (string.Compare(temp[0], s, StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            EditItem(0, SearchQueryField.DocTitle, Items[0].StartIndex, Items[0].Value, Items[0].ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a Keywords segment is converted, and only on an exact case-insensitive match of its
        /// trimmed value. Doc type names are tried first, then part names and non-blank synonyms,
        /// then razdel names. Unlike CheckSearchFields there is no prefix matching, and the first
        /// match converts and returns.
        /// </summary>
        public void ConvertValues(int index)
        {
            if (Items[index].SearchQueryField == SearchQueryField.Keywords)
            {
                foreach (DocTypesItem dt in Global.SpravDocTypes.Items)
                {
                    if (string.Compare(Items[index].Value.Trim(), dt.Name, true) == 0)               
                    {
                        ConvertToDocTypeItem(index, dt, Items[index].Value.Trim());
                        return;
                    }
                }
                foreach (PartsItem it in Global.SpravParts.Items)
                {
                    if (string.Compare(Items[index].Value.Trim(), it.Name, true) == 0)
                    {
                        ConvertToJurItem(index, it, Items[index].Value.Trim());
                        return;
                    }
                    foreach (string s in it.Synonym.Split(','))
                    {
                        if (s.Trim() != "" && string.Compare(Items[index].Value.Trim(), s.Trim(), true) == 0)
                        {
                            ConvertToJurItem(index, it, Items[index].Value.Trim());
                            return;
                        }
                    }
                }                
                foreach (RazdelItem th in Global.SpravRazdel.Items)
                {
                    if (string.Compare(Items[index].Value.Trim(), th.Name, true) == 0)       
                    {
                        ConvertToThemItem(index, th, Items[index].Value.Trim());
                        return;
                    }
                }                
            }
        }
    
        /// <summary>
        /// Counts ' ' characters at the end of the value and returns that many spaces; any other
        /// character stops the count, and an empty value gives "".
        /// </summary>
        private string GetEndSpaces(int index)
        {
            int i = Items[index].Value.Length;
            string lTempString = "";

            while (i > 0 && Items[index].Value[i - 1] == ' ')
            {
                lTempString += " ";
                i--;
            }
            return lTempString;
        }

        /// <summary>
        /// Collects leading ' ' characters but never the last character, so a value of three spaces
        /// yields two and a one-character value yields "".
        /// </summary>
        private string GetStartSpaces(int index)
        {
            int i = 0;  
            while (i < Items[index].Value.Length - 1 && Items[index].Value[i] == ' ')
            {
                i++;
            }
            return Items[index].Value.Substring(0, i);
        }
        #endregion
    }
}
