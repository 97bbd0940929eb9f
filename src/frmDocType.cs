using System.Collections.Generic;

namespace Client
{
    /// <summary>
    /// Dialog for choosing document types for a search, several at once.
    /// </summary>
    public class frmDocType : frmListPicker
    {
        public frmDocType() : base(Localizable.frmDocList.DocType, Items())
        {
        }

        static List<ELListBoxItem> Items()
        {
            List<ELListBoxItem> items = new List<ELListBoxItem>();
            foreach (DocTypesItem it in Global.SpravDocTypes.Items)
            {
                items.Add(new ELListBoxItem(it.Name, it.Id));
            }
            return items;
        }
    }
}
