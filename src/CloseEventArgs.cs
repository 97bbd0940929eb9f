/*
 * Carries a tab index as event data; it starts at -1, is set by the constructor, and the public
 * setter lets a handler overwrite it afterwards.
 */
using System;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// CloseEventArgs - Заполненный класс передается при генерировании
    /// события TabClosing
    /// </summary>
    public class CloseEventArgs : System.EventArgs
    {
        private int nTabIndex = -1;
        public CloseEventArgs(int nTabIndex)
        {
            this.nTabIndex = nTabIndex;
        }

        public int TabIndex
        {
            set
            {
                this.nTabIndex = value;
            }
            get
            {
                return nTabIndex;
            }
        }
    }
}
