/*
 * Favorites tree that, after the base class has handled a label edit, passes the edited label to
 * the dSetFolderName delegate when one is set.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Client
{
    /// <summary>
    /// Работа с деревом.
    /// </summary>
    public class ELFavoriteTreeReduced : Client.ELFavoriteTree
    {
        /// <summary>
        /// Событие для изменения имени папки.
        /// </summary>
        public dSetFolderName dSetFolderName;

        #region -> переиопределенные функции для событий
        /// <summary>
        /// После переименования папки.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            // The base call runs first, so a valid label is already stored in the data. The
            // delegate also receives the null or empty label of a rejected edit.
            base.OnAfterLabelEdit(e);
            if (dSetFolderName != null) dSetFolderName(e.Label);
        }
        #endregion

        #region -> компоненты
        private IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region -> конструкторы
        public ELFavoriteTreeReduced()
        {
            InitializeComponent();
        }
        #endregion
    }
}
