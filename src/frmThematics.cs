using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Dialog for choosing thematic sections for a search in the section tree. The chosen ids are
    /// kept in Global.SpravRazdelResult until the tree is built.
    /// </summary>
    public class frmThematics : Client.frmSearchModal
    {
        private IContainer components = null;
        private ImageList imageList1;
        private ELTreeView elTreeView1;

        public frmThematics()
        {
            InitializeComponent();
        }

        private void frmThematics_Load(object sender, EventArgs e)
        {
            Text = Localizable.frmDocList.Thematics[Localizable.lang].
                Substring(0, Localizable.frmDocList.Thematics[Localizable.lang].
                IndexOf(":"));
            // The sections are read on a background thread after login, so the tree is built only
            // when the dialog is first shown, and the choice set before that is ticked then.
            elTreeView1.RefreshData();
            elTreeView1.Restore(Global.SpravRazdelResult);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearSelection();
        }

        public override void ClearSelection()
        {
            elTreeView1.ClearAll();
        }

        //
        // Выставляет результаты в контрол
        //
        public override void SetResult(List<int> selected)
        {
            Global.SpravRazdelResult = selected;
            elTreeView1.Restore(selected);
        }

        //
        // Возвращает результаты контрола
        //
        public override List<int> GetResult()
        {
            return elTreeView1.GetResult();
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
            components = new System.ComponentModel.Container();
            imageList1 = new System.Windows.Forms.ImageList(components);
            elTreeView1 = new Client.ELTreeView(Global.SpravRazdel, imageList1);
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // imageList1
            // 
            // 0 is an unticked section, 1 a ticked one, 2 one outside the licence.
            imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imageList1.ImageSize = new System.Drawing.Size(16, 16);
            imageList1.Images.Add(Properties.Resources.folder_vertical);
            imageList1.Images.Add(Properties.Resources.folder_vertical_check);
            imageList1.Images.Add(Properties.Resources.folder_horizontal);
            // 
            // buttonAdd
            // 
            buttonAdd.Location = new System.Drawing.Point(651, 484);
            // 
            // panel1
            // 
            panel1.Controls.Add(elTreeView1);
            panel1.Size = new System.Drawing.Size(842, 460);
            // 
            // buttonClear
            // 
            buttonClear.Location = new System.Drawing.Point(12, 484);
            buttonClear.Click += new System.EventHandler(buttonClear_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(760, 484);
            // 
            // frmThematics
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(866, 523);
            Name = "frmThematics";
            Load += new System.EventHandler(frmThematics_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
