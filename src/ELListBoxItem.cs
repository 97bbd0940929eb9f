/*
 * Pairs an integer id with a text; ToString returns the text, so a list control that shows items
 * through ToString displays the text while the id stays attached to it.
 */
namespace Client
{
    public class ELListBoxItem
    {
        int id = -1;
        string text = "";
        /// <summary>
        /// A null text is stored as is, and ToString then returns null.
        /// </summary>
        public ELListBoxItem(string text, int id)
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
