/*
 * Tracks documents placed under watch, each an OnControlItem tied to a favourites folder (Parent)
 * and holding, per link type, the ids of linked documents already accepted. Newly found links wait
 * in NewLinks. GetText sums them up as localized messages, and AcceptNewLink or AcceptAllNewLinks
 * move them into the per-type lists, after which NeedsToUpdate and ContainsLink treat them as
 * known. OnControlItems finds items by document and folder id, follows folder changes and
 * deletions, and saves or loads one '&'-separated line per item; its Load adds what it parses to
 * Global.SpravControl.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Client
{
    public class OnControlItem
    {
        public int docID;
        /// <summary>
        /// One list of accepted document ids per slot, where a slot is a link type code mapped by
        /// ConvertLinkTypeToIndex.
        /// </summary>
        public List<int>[] linkTypeList;
        public string Text;
        public List<AS.DocLinkItem> NewLinks
        {get; set;}

        public FavoriteItem Parent
        {get; set;}

        /// <summary>
        /// Creates Global.LinkTypesCount empty lists, so that value must be set before any item is
        /// built. ConvertItemToString writes one field per list, and Load needs the same count to
        /// read them back.
        /// </summary>
        public OnControlItem(int docID, FavoriteItem tn)
        {
            this.docID = docID;
            linkTypeList = new List<int>[Global.LinkTypesCount];
            for (int i = 0; i < Global.LinkTypesCount; i++)
            {
                linkTypeList[i] = new List<int>();
            }
            NewLinks = new List<AS.DocLinkItem>();
            Text = "";
            Parent = tn;
        }


        /// <summary>
        /// Moves the first pending link with DocId equal to linkId into its type's list. The loop
        /// stops right after Remove, since continuing a foreach over a changed List throws. The
        /// link's type must be a mapped code, as -1 is no valid slot.
        /// </summary>
        public void AcceptNewLink(int linkId)
        {
            foreach (AS.DocLinkItem item in NewLinks)
            {
                if (item.DocId == linkId)
                {
                    linkTypeList[ConvertLinkTypeToIndex(item.LinkType)].Add(item.DocId);
                    NewLinks.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Records every pending link in its slot and then empties NewLinks; every pending link
        /// must have a mapped type.
        /// </summary>
        public void AcceptAllNewLinks()
        {
            foreach (AS.DocLinkItem item in NewLinks)
            {
                linkTypeList[ConvertLinkTypeToIndex(item.LinkType)].Add(item.DocId);
            }
            NewLinks.Clear();
        }
        
        
        /// <summary>
        /// нужно ли обновлять текущий, если повешен маяк на связанный с ним док
        /// </summary>
        /// <param name="item"> обновивший документ </param>
        /// <returns></returns>
        public bool NeedsToUpdate(AS.DocLinkItem item)
        {
            // Returns false when the link is already recorded, and also when its type is unmapped,
            // because ContainsLink reports unmapped types as present.
            if (ContainsLink(item.LinkType, item.DocId))
                return false;
            return true;
        }
        /// <summary>
        /// Для записи элемента в файл
        /// </summary>
        /// <returns></returns>
        public string ConvertItemToString()
        {
            // Layout: folder Id|Name|ParentId|Order, then '&' and docID, then one '&' field per
            // slot with ids joined by '|'. Name has '|' and '&' replaced by spaces so that Load
            // can split it. E.g. folder 5 named "A&B", parent 1, order 2, doc 10 and slots [11,
            // 12] and [] give "5|A B|1|2&10&11|12&".
            string ret = Parent.Id.ToString() + "|" + (Parent.Name ?? "").Replace('|', ' ').Replace('&', ' ') + "|" + Parent.ParentId.ToString() + "|" + Parent.Order.ToString();
            ret += "&" + docID.ToString();
            foreach (List<int> list in linkTypeList)
            {
                ret += "&";
                foreach (int ID in list)
                {
                    // An id right after '&' starts its slot; each later id in the slot gets a '|'
                    // before it.
                    if (!ret.EndsWith("&"))
                        ret += "|";
                    ret += ID.ToString();
                }
            }
            return ret;
        }
        //для переноса наблюдаемого в другую папку при наблюдении
        //не папки, а СЕБЯ любимого
        public bool isInSameFolder(int id)
        {
            return (Parent.Id == id);
        }

        public void ChangeParentFolder(FavoriteItem newParent)
        {
            Parent = newParent;
        }

        /// <summary>
        /// по типу связи получаем индекс, под которым док хранится в БД
        /// </summary>
        /// <param name="lt"> тип связи</param>
        /// <returns></returns>
        private int ConvertLinkTypeToIndex(int lt)
        {
            // Slots follow the order of the codes, e.g. type 6 is slot 3; every other code gives
            // -1, which ContainsLink treats as present.
            switch (lt)
            {
                case 2: return 0;
                case 3: return 1;
                case 4: return 2;
                case 6: return 3;
                case 7: return 4;
                case 8: return 5;
                default: return -1;
            }
        }


        #region otl
        /// <summary>
        /// Linear search of the slot for lt; unmapped link types count as contained.
        /// </summary>
        public bool ContainsLink(int lt, int id)
        {
            if (ConvertLinkTypeToIndex(lt) == -1)
                return true;
            foreach (int ID in linkTypeList[ConvertLinkTypeToIndex(lt)])
            {
                if (ID == id)
                    return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Rebuilds Text on each call from the pending links only, so accepted links are never
        /// reported. Messages are joined by CRLF and each type appears at most once. A second link
        /// of the same type switches its message to the plural form, except type 4, whose single
        /// message is never made plural.
        /// </summary>
        public string GetText()
        {



            //проверка новых документов
            Text = "";
            foreach (AS.DocLinkItem item in NewLinks)
            {
                switch (item.LinkType)
                {
                    case 2://внесены изменения
                        {
                            ManageText(Localizable.DocsOnControlMessages.Amend[Localizable.lang],
                                Localizable.DocsOnControlMessages.AmendP[Localizable.lang]);
                            break;
                        }
                    case 3://признан утратившим
                        {
                            ManageText(Localizable.DocsOnControlMessages.Repeal[Localizable.lang],
                                Localizable.DocsOnControlMessages.RepealP[Localizable.lang]);
                            break;
                        }
                    case 4://принят взамен
                        {
                            if (Text == "")
                                Text += Localizable.DocsOnControlMessages.Revise[Localizable.lang];
                            else if (Text.IndexOf(Localizable.DocsOnControlMessages.Revise[Localizable.lang]) == -1)
                            {
                                Text += "\r\n";
                                Text += Localizable.DocsOnControlMessages.Revise[Localizable.lang];
                            }
                            break;
                        }
                    case 6://Разъяснен документом:
                        {
                            ManageText(Localizable.DocsOnControlMessages.Interpret[Localizable.lang],
                                Localizable.DocsOnControlMessages.InterpretP[Localizable.lang]);
                            break;
                        }
                    case 7://Дополнен документом
                        {
                            ManageText(Localizable.DocsOnControlMessages.Addition[Localizable.lang],
                                Localizable.DocsOnControlMessages.AdditionP[Localizable.lang]);
                            break;
                        }
                    case 8://Обстоятельства рассмотрены документом
                        {
                            ManageText(Localizable.DocsOnControlMessages.Cases[Localizable.lang],
                                Localizable.DocsOnControlMessages.CasesP[Localizable.lang]);
                            break;
                        }
                }
            }
            return Text;




        }
        /// <summary>
        /// The first link of a type adds str, and a later one replaces str with strP; once strP is
        /// present nothing more changes. E.g. two amendment links give Amend, then AmendP.
        /// </summary>
        private void ManageText(string str, string strP)
        {
            if (Text == "")
                Text += str;
            else
            {
                if (Text.IndexOf(strP) == -1)
                {
                    if (Text.IndexOf(str) > -1)
                    {
                        Text = Text.Replace(str, strP);
                    }
                    else
                    {
                        Text += "\r\n";
                        Text += str;
                    }
                }
            }
        }
    }

    public class OnControlItems
    {
        public List<OnControlItem> Items;

        public OnControlItems()
        {
            Items = new List<OnControlItem>();
        }

        public OnControlItem GetItem(int id, int parentId)
        {
            // Id 0 never matches. A document may be watched in several folders, so both the
            // document id and the folder id must match.
            if (id == 0)
            {
                return null;            }
            foreach (OnControlItem item in Items)
            {
                if (item.docID == id && item.Parent.Id == parentId)
                    return item;
            }
            return null;
        }

        public void OnParentChange(FavoriteItem oldParent, FavoriteItem newParent)
        {
            // Matching is by folder id, not by reference, because Load gives each item its own
            // FavoriteItem instance.
            foreach (OnControlItem item in Items)
            {
                if (item.Parent.Id == oldParent.Id)
                    item.Parent = newParent;
            }
        }

        public void OnParentDelete(FavoriteItem Parent)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                OnControlItem item = Items[i];
                if (item.Parent.Id == Parent.Id)
                {
                    Items.Remove(item);
                    // i steps back after a removal so that the element shifted into slot i is
                    // checked as well.
                    i--;
                }

            }
        }

        public bool isContainingControlItem(FavoriteItem Parent)
        {
            foreach (OnControlItem item in Items)
            {
                if (item.Parent.Id == Parent.Id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Overwrites path with one ConvertItemToString line per item.
        /// </summary>
        public void Save(string path)
        {
            try
            {
                FileStream fs = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
                string str;
                foreach (OnControlItem item in Items)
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
        /// Clears Items, then parses each non-empty line: prop[0] holds the folder fields, prop[1]
        /// the document id, and prop[2] onward the slot lists.
        /// </summary>
        public void Load(string path)
        {
            int i;
            Items.Clear();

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
                    prop = s.Split('&');
                    if (prop.Length >= Global.LinkTypesCount + 2) // с учётом того,
                                                                  // что Global.LinkTypesCount уже инициализирован
                    {
                        string[] docData;
                        docData = prop[0].Split('|');
                        if (docData.Length >= 4)
                        {
                            // A new FavoriteItem is built for each line from the saved folder
                            // fields, so items are linked to folders only through Id.
                            FavoriteItem item = new FavoriteItem();
                            item.Id = Tools.ConvertStringToInt(docData[0]);
                            item.Name = docData[1];
                            item.ParentId = Tools.ConvertStringToInt(docData[2]);
                            item.Order = Tools.ConvertStringToInt(docData[3]);
                            OnControlItem tmp = new OnControlItem(Tools.ConvertStringToInt(prop[1]), item);
                            for (i = 2; i < prop.Length; i++)
                            {
                                idsInStr = prop[i].Split('|');
                                foreach (string ids in idsInStr)
                                {
                                    // Ids that convert to 0 are not added.
                                    if (Tools.ConvertStringToInt(ids) != 0)
                                        tmp.linkTypeList[i - 2].Add(Tools.ConvertStringToInt(ids));
                                }
                            }
                            // Parsed items go into Global.SpravControl.Items, and into this
                            // instance's Items only when the two are the same object.
                            Global.SpravControl.Items.Add(tmp);
                        }
                    }
                }
            }
            f.Close();
            }
            catch (Exception exc)
            {
                
                // On any failure the file is deleted if it exists; items added before the failure
                // remain.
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
        }
    }
}
