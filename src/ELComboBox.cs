using System.Windows.Forms;

namespace Client
{
    public class ELComboBox : ComboBox
    {
        /// <summary>
        /// Returns the ELComboBoxItem with this id, or null when the list holds none.
        /// </summary>
        public ELComboBoxItem GetItemById(int id)
        {
            foreach (object item in Items)
            {
                ELComboBoxItem comboItem = item as ELComboBoxItem;
                if (comboItem != null && comboItem.Id == id)
                    return comboItem;
            }
            return null;
        }
    }
}
