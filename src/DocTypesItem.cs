/*
 * Holds the document types read from a pipe-delimited text file and turns each line into an item
 * with an id, a name, raw bytes and the image built from those bytes. Load rebuilds the list from
 * that file. Save writes an array of service-side items back in the same three-field layout, with
 * the bytes as two hex digits each. Sort orders the list by name through DocTypesItemNameComparer.
 * Lookups by id or name scan the list in order and return the first match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// A reference item that also carries the raw bytes from the file and the picture made from
    /// them; Image stays null when the bytes cannot be read as an image.
    /// </summary>
    public class DocTypesItem : SpravCommonItem
    {
        public byte[] Binary;
        public Image Image;
    }

    public class DocTypesItems
    {
        /// <summary>
        /// Backing list used by the lookups, Load and Sort; Items returns this same instance, so
        /// changes made through it affect this collection.
        /// </summary>
        List<DocTypesItem> items = new List<DocTypesItem>();
        public List<DocTypesItem> Items { get { return items; } }

        /// <summary>
        /// Linear scan; returns the first item with the id, or null when none matches.
        /// </summary>
        public DocTypesItem GetItemById(int id)
        {
            foreach (DocTypesItem item in items)
                if (item.Id == id)
                    return item;

            return null;
        }

        /// <summary>
        /// Uses string ==, so the match is exact and case-sensitive.
        /// </summary>
        public bool isNameExist(string name)
        {
            foreach (DocTypesItem item in items)
                if (item.Name == name)
                    return true;

            return false;
        }

        #region Load/Save

        /// <summary>
        /// Clears the list first; empty lines and lines with fewer than three pipe-separated fields
        /// are skipped, and fields after the third are ignored.
        /// </summary>
        public void Load(string path)
        {
            items.Clear();

            System.IO.StreamReader file = null;
            try
            {
                file = new System.IO.StreamReader(path);

                while (file.Peek() >= 0)
                {
                    string line = file.ReadLine();
                    if (line.Length != 0)
                    {
                        string[] parsedStroka = line.Split('|');
                        // For example "5|Invoice|0AFF" splits into three fields and is kept, while
                        // "5|Invoice" is dropped.
                        if (parsedStroka.Length >= 3)
                        {
                            DocTypesItem docTypesItem = new DocTypesItem();

                            docTypesItem.Id = Tools.ConvertStringToInt(parsedStroka[0]);
                            docTypesItem.Name = parsedStroka[1];
                            docTypesItem.Binary = Tools.ConvertStringToByteArr(parsedStroka[2]);

                            // A bad picture only leaves Image null; the item is still added below.
                            try
                            {
                                //вытаскиваем картинку из списков
                                System.IO.Stream s = new System.IO.MemoryStream(docTypesItem.Binary);
                                using (System.Drawing.Image img = System.Drawing.Image.FromStream(s))
                                    docTypesItem.Image = new System.Drawing.Bitmap(img);
                                s.Close();
                            }
                            catch { }


                            items.Add(docTypesItem);
                        }
                    }
                }
                file.Close();

            }
            catch
            {
                if (file != null)
                    file.Close();
                //если не можем загрузить, значит файл кривой и удаляем его
                if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path);

                // The message puts the failing path between the two localized parts.
                string msgPart1 = Localizable.Sprav.ErrorMsgPart1[Localizable.lang];
                string msgPart2 = Localizable.Sprav.ErrorMsgPart2[Localizable.lang];

                MessageBox.Show(msgPart1 + path + msgPart2, Localizable.Sprav.WarningCaption[Localizable.lang]);

            }
        }

        /// <summary>
        /// A null list only shows an error, so the existing file is left as it was; otherwise
        /// FileMode.Create replaces the file's contents.
        /// </summary>
        public void Save(string path, AS.DocTypesItem[] list)
        {
            if (list == null)
            {
                MessageBox.Show(Localizable.NetMessage.MsgSaveDocTypesItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return;
            }

            System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Create);
            System.IO.StreamWriter writer = new System.IO.StreamWriter(file);

            foreach (AS.DocTypesItem docTypesItem in list)
            {
                // For example bytes 0x0A and 0xFF give "0AFF"; a null Binary writes an empty third
                // field.
                string binary = "";
                if (docTypesItem.Binary != null)
                    foreach (byte b in docTypesItem.Binary)
                        binary += b.ToString("X2");

                writer.WriteLine(docTypesItem.Id + "|" + Tools.RemoveEscape(docTypesItem.Name) + "|" + binary);
            }

            writer.Close();
            file.Close();
        }

        public void Sort()
        {
            items.Sort(new DocTypesItemNameComparer());
        }
        #endregion
    }

    class DocTypesItemNameComparer : IComparer<DocTypesItem>
    {
        #region IComparer<DocTypesItem> Members

        public int Compare(DocTypesItem x, DocTypesItem y)
        {
            return Tools.CompareStrings(x.Name, y.Name);
        }

        #endregion
    }
}
