using System.Collections.Generic;

namespace Client
{
    /// <summary>
    /// Dialog for choosing document languages for a search, several at once.
    /// </summary>
    public class frmLanguage : frmListPicker
    {
        public frmLanguage() : base(Localizable.frmDocList.Lang, Items())
        {
        }

        static List<ELListBoxItem> Items()
        {
            List<ELListBoxItem> items = new List<ELListBoxItem>();
            foreach (AS.LangItem it in Global.SpravLangs.Items)
            {
                items.Add(new ELListBoxItem(it.Name, it.Id));
            }
            return items;
        }
    }
}
