namespace Client
{
    partial class frmDocView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocView));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.elTab1 = new ELTab();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.elSplitCont1 = new ELSplitCont();
            this.demoMessagePanelOrig = new ELSemiTransparentPanel();
            this.elSemiTransparentPanel1 = new ELSemiTransparentPanel();
            this.editor1 = new OdfEditor.Editor();
            this.demoMessagePanelTrans = new ELSemiTransparentPanel();
            this.elSemiTransparentPanel2 = new ELSemiTransparentPanel();
            this.editor2 = new OdfEditor.Editor();
            this.elSplitCont2 = new ELSplitCont();
            this.toolStripOrig = new ELToolStrip();
            this.toolStrip = new ELToolStrip();
            this.elTab1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.elSplitCont1.Panel1.SuspendLayout();
            this.elSplitCont1.Panel2.SuspendLayout();
            this.elSplitCont1.SuspendLayout();
            this.elSplitCont2.Panel1.SuspendLayout();
            this.elSplitCont2.Panel2.SuspendLayout();
            this.elSplitCont2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // elTab1
            // 
            this.elTab1.Controls.Add(this.tabPage1);
            this.elTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elTab1.ItemSize = new System.Drawing.Size(0, 15);
            this.elTab1.Location = new System.Drawing.Point(0, 32);
            this.elTab1.Name = "elTab1";
            this.elTab1.Padding = new System.Drawing.Point(9, 0);
            this.elTab1.SelectedIndex = 0;
            this.elTab1.ShowCloseButton = true;
            this.elTab1.ShowToolTips = true;
            this.elTab1.Size = new System.Drawing.Size(987, 533);
            this.elTab1.TabIndex = 7;
            this.elTab1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.elTab1_Selecting);
            this.elTab1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.elTab1_MouseDown);
            this.elTab1.MouseHover += new System.EventHandler(this.elTab1_MouseHover);
            this.elTab1.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.elTab1_Deselecting);
            this.elTab1.OnClose += new ELTab.OnHeaderCloseDelegate(this.elTab1_OnClose);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 19);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(979, 510);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.elSplitCont1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(979, 510);
            this.panel1.TabIndex = 0;
            // 
            // elSplitCont1
            // 
            this.elSplitCont1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.elSplitCont1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elSplitCont1.IsSplitterFixed = true;
            this.elSplitCont1.Location = new System.Drawing.Point(0, 0);
            this.elSplitCont1.Name = "elSplitCont1";
            // 
            // elSplitCont1.Panel1
            // 
            this.elSplitCont1.Panel1.Controls.Add(this.demoMessagePanelOrig);
            this.elSplitCont1.Panel1.Controls.Add(this.elSemiTransparentPanel1);
            this.elSplitCont1.Panel1.Controls.Add(this.editor1);
            // 
            // elSplitCont1.Panel2
            // 
            this.elSplitCont1.Panel2.Controls.Add(this.demoMessagePanelTrans);
            this.elSplitCont1.Panel2.Controls.Add(this.elSemiTransparentPanel2);
            this.elSplitCont1.Panel2.Controls.Add(this.editor2);
            this.elSplitCont1.Size = new System.Drawing.Size(979, 510);
            this.elSplitCont1.SplitterDistance = 463;
            this.elSplitCont1.TabIndex = 0;
            this.elSplitCont1.Resize += new System.EventHandler(this.elSplitCont1_Resize);
            this.elSplitCont1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.elSplitCont1_SplitterMoved);
            // 
            // demoMessagePanelOrig
            // 
            this.demoMessagePanelOrig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.demoMessagePanelOrig.BorderColor = System.Drawing.Color.Empty;
            this.demoMessagePanelOrig.Location = new System.Drawing.Point(329, 0);
            this.demoMessagePanelOrig.Name = "demoMessagePanelOrig";
            this.demoMessagePanelOrig.PanelColor = System.Drawing.Color.Empty;
            this.demoMessagePanelOrig.Size = new System.Drawing.Size(115, 14);
            this.demoMessagePanelOrig.TabIndex = 2;
            this.demoMessagePanelOrig.Text = null;
            // 
            // elSemiTransparentPanel1
            // 
            this.elSemiTransparentPanel1.BorderColor = System.Drawing.Color.Empty;
            this.elSemiTransparentPanel1.Location = new System.Drawing.Point(0, 0);
            this.elSemiTransparentPanel1.Name = "elSemiTransparentPanel1";
            this.elSemiTransparentPanel1.PanelColor = System.Drawing.Color.Empty;
            this.elSemiTransparentPanel1.Size = new System.Drawing.Size(115, 14);
            this.elSemiTransparentPanel1.TabIndex = 1;
            this.elSemiTransparentPanel1.Text = null;
            // 
            // editor1
            // 
            this.editor1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.editor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor1.Location = new System.Drawing.Point(0, 0);
            this.editor1.Name = "editor1";
            this.editor1.Size = new System.Drawing.Size(461, 508);
            this.editor1.TabIndex = 0;
            this.editor1.MouseHover += new System.EventHandler(this.elTab1_MouseHover);
            this.editor1.XLinkClick += new OdfEditor.dXLinkClick(this.editor1_XLinkClick);
            // 
            // demoMessagePanelTrans
            // 
            this.demoMessagePanelTrans.BorderColor = System.Drawing.Color.Empty;
            this.demoMessagePanelTrans.Location = new System.Drawing.Point(0, 0);
            this.demoMessagePanelTrans.Name = "demoMessagePanelTrans";
            this.demoMessagePanelTrans.PanelColor = System.Drawing.Color.Empty;
            this.demoMessagePanelTrans.Size = new System.Drawing.Size(115, 14);
            this.demoMessagePanelTrans.TabIndex = 2;
            this.demoMessagePanelTrans.Text = null;
            // 
            // elSemiTransparentPanel2
            // 
            this.elSemiTransparentPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.elSemiTransparentPanel2.BorderColor = System.Drawing.Color.Empty;
            this.elSemiTransparentPanel2.Location = new System.Drawing.Point(378, 0);
            this.elSemiTransparentPanel2.Name = "elSemiTransparentPanel2";
            this.elSemiTransparentPanel2.PanelColor = System.Drawing.Color.Empty;
            this.elSemiTransparentPanel2.Size = new System.Drawing.Size(115, 14);
            this.elSemiTransparentPanel2.TabIndex = 2;
            this.elSemiTransparentPanel2.Text = null;
            // 
            // editor2
            // 
            this.editor2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.editor2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor2.Location = new System.Drawing.Point(0, 0);
            this.editor2.Name = "editor2";
            this.editor2.Size = new System.Drawing.Size(510, 508);
            this.editor2.TabIndex = 0;
            this.editor2.MouseHover += new System.EventHandler(this.elTab1_MouseHover);
            this.editor2.XLinkClick += new OdfEditor.dXLinkClick(this.editor2_XLinkClick);
            // 
            // elSplitCont2
            // 
            this.elSplitCont2.Dock = System.Windows.Forms.DockStyle.Top;
            this.elSplitCont2.IsSplitterFixed = true;
            this.elSplitCont2.Location = new System.Drawing.Point(0, 0);
            this.elSplitCont2.Margin = new System.Windows.Forms.Padding(0);
            this.elSplitCont2.Name = "elSplitCont2";
            // 
            // elSplitCont2.Panel1
            // 
            this.elSplitCont2.Panel1.Controls.Add(this.toolStripOrig);
            // 
            // elSplitCont2.Panel2
            // 
            this.elSplitCont2.Panel2.Controls.Add(this.toolStrip);
            this.elSplitCont2.Size = new System.Drawing.Size(987, 32);
            this.elSplitCont2.SplitterDistance = 467;
            this.elSplitCont2.TabIndex = 6;
            // 
            // toolStripOrig
            // 
            this.toolStripOrig.Location = new System.Drawing.Point(0, 0);
            this.toolStripOrig.Name = "toolStripOrig";
            this.toolStripOrig.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripOrig.Size = new System.Drawing.Size(467, 25);
            this.toolStripOrig.TabIndex = 0;
            this.toolStripOrig.Text = "toolStripOrig";
            // 
            // toolStrip
            // 
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Margin = new System.Windows.Forms.Padding(3);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(516, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // frmDocView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(987, 565);
            this.Controls.Add(this.elTab1);
            this.Controls.Add(this.elSplitCont2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "frmDocView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Deactivate += new System.EventHandler(this.frmDocView_Deactivate);
            this.Load += new System.EventHandler(this.frmDocDetails_Load);
            this.Activated += new System.EventHandler(this.frmDocView_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmDocView_MouseDown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDocView_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocView_KeyDown);
            this.elTab1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.elSplitCont1.Panel1.ResumeLayout(false);
            this.elSplitCont1.Panel2.ResumeLayout(false);
            this.elSplitCont1.ResumeLayout(false);
            this.elSplitCont2.Panel1.ResumeLayout(false);
            this.elSplitCont2.Panel1.PerformLayout();
            this.elSplitCont2.Panel2.ResumeLayout(false);
            this.elSplitCont2.Panel2.PerformLayout();
            this.elSplitCont2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private ELSplitCont elSplitCont2;
        private ELToolStrip toolStripOrig;
        private ELToolStrip toolStrip;
        private ELTab elTab1;
        private System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.Panel panel1;
        private ELSplitCont elSplitCont1;
        private OdfEditor.Editor editor1;
        private OdfEditor.Editor editor2;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private ELSemiTransparentPanel elSemiTransparentPanel1;
        private ELSemiTransparentPanel elSemiTransparentPanel2;
        private ELSemiTransparentPanel demoMessagePanelTrans;
        private ELSemiTransparentPanel demoMessagePanelOrig;
    }
}
