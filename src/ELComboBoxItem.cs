/*
 * Pairs a display string with an integer id for list controls; ToString returns the text, so a
 * control that formats items by ToString shows it while the id travels along.
 */
using System.Windows.Forms;

namespace Client
{
    public class ELComboBoxItem
    {
        /// <summary>
        /// A parameterless instance keeps id -1 and empty text until the properties are set.
        /// </summary>
        int id = -1;
        string text = "";
        public ELComboBoxItem()
        {
        }
        public ELComboBoxItem(string text, int id)
        {
            this.text = text;
            this.id = id;
        }
        public override string ToString()
        {
            return text;
        }
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
    }
}
