/*
 * Text box for a date typed as two digits, a dot, two digits, a dot, then more digits, up to 10
 * characters. OnKeyPress lets through only digits and backspace. OnTextChanged inserts or strips
 * the dots and tints the background by whether the full text parses as a date. OnEnabledChanged
 * swaps that tint for the disabled color and back. The private back flag carries a backspace from
 * OnKeyPress to the next OnTextChanged.
 */
namespace Client
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ELDateTextBox : ELTextBox
    {
        private bool back;
        private Color prevBackColor;
        private IContainer components;

        public ELDateTextBox()
        {
            InitializeComponent();
            this.prevBackColor = this.BackColor;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b')
            {
                this.back = true;
            }
            if (char.IsDigit(e.KeyChar))
            {
                // At 10 characters a digit is dropped unless text is selected, so typing can still
                // replace a selection.
                if ((this.Text.Length >= 10) && ((e.KeyChar != '\b') && (this.SelectionLength == 0)))
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar != '\b')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!this.back)
            {
                // Typing the second or fifth character appends a dot, e.g. "1" then "2" gives
                // "12."; setting Text re-enters this method, where length 3 changes nothing.
                if ((this.Text.Length == 2) || (this.Text.Length == 5))
                {
                    this.Text = this.Text + ".";
                    this.SelectionStart = this.Text.Length;
                }
            }
            else if ((this.Text.Length == 2) || (this.Text.Length == 5))
            {
                // After a backspace that leaves 2 or 5 characters, one more is removed: deleting
                // the dot of "12.03." leaves "12.03", which is trimmed to "12.0".
                this.Text = this.Text.Substring(0, this.Text.Length - 1);
                this.SelectionStart = this.Text.Length;
            }
            this.back = false;
            if (!base.DesignMode)
            {
                if (this.Text.Length != 10)
                {
                    this.BackColor = SystemColors.Window;
                }
                else if (this.IsDateValid())
                {
                    this.BackColor = Color.LightGreen;
                }
                else
                {
                    this.BackColor = Color.LightCoral;
                }
                if (!base.Enabled)
                {
                    // While the box is disabled, the computed tint is stored so that
                    // OnEnabledChanged can restore it.
                    this.prevBackColor = this.BackColor;
                    this.BackColor = SystemColors.Control;
                }
            }
            base.OnTextChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (base.Enabled)
            {
                if (this.Text.Length == 10)
                {
                    this.BackColor = this.prevBackColor;
                }
                else
                {
                    this.BackColor = SystemColors.Window;
                }
            }
            else
            {
                this.prevBackColor = this.BackColor;
                this.BackColor = SystemColors.Control;
            }
            base.OnEnabledChanged(e);
        }

        public bool IsDateValid()
        {
            try
            {
                Convert.ToDateTime(this.Text);
                return true;
            }
            catch
            {
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
