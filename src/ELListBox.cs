/*
 * A list box that stores ELListBoxItem entries, shows them in the application's text font, and
 * finds an entry by id or by its text. Both lookups scan the items in order and return the first
 * match or null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client.AS;

namespace Client
{
    public class ELListBox : ListBox
    {
        private System.ComponentModel.IContainer components;

        public ELListBox()
        {
            InitializeComponent();

            this.Font = Global.ELTextFont;
        }

        /// <summary>
        /// Casts the stored entry, so an entry of any other type throws InvalidCastException.
        /// </summary>
        public new ELListBoxItem this[int n]
        {
            get { return (ELListBoxItem)this.Items[n]; }
        }

        public ELListBoxItem GetItemById(int id)
        {
            // The foreach casts each entry, so every item in the list must be an ELListBoxItem.
            foreach (ELListBoxItem listBoxItem in Items)
                if (listBoxItem.Id == id)
                    return listBoxItem;

            return null;
        }

        public ELListBoxItem GetItemByText(string text)
        {
            foreach (ELListBoxItem listBoxItem in Items)
                if (listBoxItem.Text == text)
                    return listBoxItem;

            return null;
        }

        /// <summary>
        /// Очистить ресурсы, используемые приложением.
        /// </summary>
        /// <param name="disposing">Значение true, если управляемый ресурс должен быть удален. В противном случае — false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases when disposing is true.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
