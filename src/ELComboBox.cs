using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// ComboBox holding ELComboBoxItem items (plain strings are allowed too).
    /// </summary>
    public class ELComboBox : ComboBox
    {
        /// <summary>
        /// The first ELComboBoxItem with the id, or null; other items are skipped.
        /// </summary>
        public ELComboBoxItem GetItemById(int id)
        {
            foreach (object o in Items)
            {
                ELComboBoxItem item = o as ELComboBoxItem;
                if (item != null && item.Id == id)
                    return item;
            }
            return null;
        }
    }
}
