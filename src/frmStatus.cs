using System.Collections.Generic;

namespace Client
{
    /// <summary>
    /// Dialog for choosing document statuses for a search, several at once.
    /// </summary>
    public class frmStatus : frmListPicker
    {
        public frmStatus() : base(Localizable.frmDocList.Status, Items())
        {
        }

        static List<ELListBoxItem> Items()
        {
            List<ELListBoxItem> items = new List<ELListBoxItem>();
            foreach (StatusItem it in Global.SpravStatus.Items)
            {
                items.Add(new ELListBoxItem(it.Name, it.Id));
            }
            return items;
        }
    }
}
