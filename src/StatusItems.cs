/*
 * Keeps an in-memory list of status entries (id, name, raw bytes and image) and stores them in a
 * text file, one "id|name|hex bytes" line per entry. Save writes AS.StatusItem entries to the
 * file. Load reads the file back into StatusItem objects and turns each byte array into an Image.
 * The lookups scan the list from the start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Client
{
    public class StatusItem : SpravCommonItem
    {
        public byte[] Binary;

        public Image Image;
    }

    public class StatusItems
    {
        List<StatusItem> items = new List<StatusItem>();
        /// <summary>
        /// Returns the first entry with the id, or null when none has it.
        /// </summary>
        public StatusItem GetItemById(int id)
        {
            foreach (StatusItem item in items)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }
        /// <summary>
        /// Returns every entry with the name, or an empty list when none has it.
        /// </summary>
        public List<StatusItem> GetItemByName(string name)
        {
            List<StatusItem> arr = new List<StatusItem>();
            foreach (StatusItem item in items)
            {
                if (item.Name == name)
                    arr.Add(item);
            }
            return arr;
        }
        public bool isNameExist(string name)
        {
            foreach (StatusItem item in items)
            {
                if (item.Name == name)
                    return true;
            }
            return false;
        }
        public void Load(string path)
        {
            items.Clear();
            StreamReader file = null;
            try
            {
                file = new StreamReader(path);
                string str;
                while (file.Peek() >= 0)
                {
                    str = file.ReadLine();
                    if (str.Length != 0)
                    {
                        string[] arr = str.Split("|".ToCharArray());
                        // Lines with fewer than three fields are skipped, and fields after the
                        // third are ignored.
                        if (arr.Length >= 3)
                        {
                            StatusItem item = new StatusItem();
                            item.Id = Tools.ConvertStringToInt(arr[0]);
                            item.Name = arr[1];
                            item.Binary = Tools.ConvertStringToByteArr(arr[2]);

                            // An entry whose bytes are not a readable image is still added, with
                            // Image left null.
                            try {
                                MemoryStream ms = new MemoryStream(item.Binary);
                                // Copying into a new Bitmap frees the Image from its stream, which
                                // is closed next.
                                using (Image img = Image.FromStream(ms))
                                    item.Image = new Bitmap(img);
                                ms.Close();
                            }
                            catch { }

                            items.Add(item);
                        }
                    }
                }
                file.Close();
            }
            catch
            {
                // Any failure while reading deletes the file and shows a warning. items keeps the
                // entries read before the failure.
                if (file != null)
                    file.Close();
                if (File.Exists(path))
                    File.Delete(path);
                string errMsg1 = Localizable.Sprav.ErrorMsgPart1[Localizable.lang];
                string errMsg2 = Localizable.Sprav.ErrorMsgPart2[Localizable.lang];
                MessageBox.Show(errMsg1 + path + errMsg2, Localizable.Sprav.WarningCaption[Localizable.lang]);
            }
        }
        public void Save(string path, AS.StatusItem[] list)
        {
            // A null list shows an error and leaves any existing file untouched.
            if (list == null)
            {
                MessageBox.Show(Localizable.NetMessage.MsgSaveStatusItemsError[Localizable.lang], Localizable.Messages.Error[Localizable.lang]);
                return;
            }
            // FileMode.Create empties an existing file before writing.
            FileStream stream = new FileStream(path, FileMode.Create);
            StreamWriter file = new StreamWriter(stream);
            string content;
            foreach(AS.StatusItem item in list)
            {
                content = "";

                // Each byte becomes two uppercase hex digits; e.g. bytes 31 and 160 give "1FA0". A
                // null Binary leaves the third field empty.
                if(item.Binary != null)
                    foreach (byte b in item.Binary)
                        content += b.ToString("X2");

                file.WriteLine(item.Id + "|" + Tools.RemoveEscape(item.Name) + "|" + content);
            }
            file.Close();
            stream.Close();
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<StatusItem> Items
        {
            get { return items; }
        }
    }
}
