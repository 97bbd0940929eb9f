using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Base of the modal pickers of the search form. It creates panel1 and the three buttons
    /// before the derived designer code moves and captions them. Add closes the dialog with OK and
    /// Cancel with Cancel; Clear does only what the derived form wires to it.
    /// </summary>
    public class frmSearchModal : Form
    {
        private IContainer components = null;
        protected Panel panel1;
        protected ELButton buttonAdd;
        protected ELButton buttonClear;
        protected ELButton buttonCancel;

        public frmSearchModal()
        {
            InitializeComponent();
            SetImages();
        }

        private void frmSearchModal_Load(object sender, EventArgs e)
        {
            SetLocal();
        }

        /// <summary>
        /// Button captions. The pickers share the captions of the date dialog rather than those of
        /// LButtons.
        /// </summary>
        protected virtual void SetLocal()
        {
            buttonAdd.Text = Localizable.frmDate.ButtonAdd[Localizable.lang];
            buttonClear.Text = Localizable.frmDate.ButtonClear[Localizable.lang];
            buttonCancel.Text = Localizable.frmDate.ButtonCancel[Localizable.lang];
        }

        /// <summary>
        /// Set here, before the derived designer code, so that a form with images in its own .resx
        /// (frmJurisdiction) replaces them.
        /// </summary>
        private void SetImages()
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            buttonAdd.Image = Image.FromStream(myAssembly.GetManifestResourceStream("Client.Resources.Add_16x16.png"));
            buttonClear.Image = Image.FromStream(myAssembly.GetManifestResourceStream("Client.Resources.broom.png"));
            buttonCancel.Image = Image.FromStream(myAssembly.GetManifestResourceStream("Client.Resources.Cancel_16x16.png"));
        }

        public virtual void ClearSelection()
        {
        }

        //
        // Выставляет результаты в контрол
        //
        public virtual void SetResult(List<int> selected)
        {
        }

        //
        // Возвращает результаты контрола
        //
        public virtual List<int> GetResult()
        {
            return new List<int>();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            buttonAdd = new Client.ELButton();
            buttonClear = new Client.ELButton();
            buttonCancel = new Client.ELButton();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.TabIndex = 0;
            // 
            // buttonAdd
            // 
            buttonAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Size = new System.Drawing.Size(103, 27);
            buttonAdd.TabIndex = 2;
            buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            buttonAdd.UseVisualStyleBackColor = true;
            // 
            // buttonClear
            // 
            buttonClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonClear.Name = "buttonClear";
            buttonClear.Size = new System.Drawing.Size(103, 27);
            buttonClear.TabIndex = 1;
            buttonClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            buttonClear.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(94, 27);
            buttonCancel.TabIndex = 3;
            buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // frmSearchModal
            // 
            AcceptButton = buttonAdd;
            CancelButton = buttonCancel;
            Controls.Add(panel1);
            Controls.Add(buttonClear);
            Controls.Add(buttonAdd);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "frmSearchModal";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Load += new System.EventHandler(frmSearchModal_Load);
            ResumeLayout(false);
        }

        #endregion
    }
}
