/*
 * The work runs in the Shown handler on the UI thread after Load has set the captions, so the
 * window is already on screen while the downloads block it. Each of the seven versioned lists is
 * checked against Global.Options and the file on disk, and then the three unversioned ones follow.
 * Every save calls Step, which moves the bar by one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Client
{
    /// <summary>
    /// Modal progress window run after login. It downloads every reference list whose server
    /// version is newer than the stored one or whose file is missing, and the three lists that
    /// carry no version (sections, languages, link types), saves them to their .dat files, stores
    /// the new versions and closes with OK. The caller then writes the config.
    /// </summary>
    public class frmUpdateSprav : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ELLabel elLabel1;
        private ProgressBar progressBar1;

        /// <summary>
        /// Login answer holding the server version of each versioned list.
        /// </summary>
        AS.OnLogin AdInfo;
        /// <summary>
        /// Connection that all ten downloads go through.
        /// </summary>
        NetCore nc;

        /// <summary>
        /// steps is Tools.GetInvalidSpravCount(adInfo): the three lists without a version plus one
        /// for each stale list, so the bar is full when the last list is saved.
        /// </summary>
        public frmUpdateSprav(AS.OnLogin adInfo, int steps, NetCore nc)
        {
            InitializeComponent();
            AdInfo = adInfo;
            this.nc = nc;
            // Minimum stays at 0 and the bar's Step is 1. With two stale lists, steps is 5 and the
            // bar fills after the fifth Step.
            progressBar1.Maximum = steps;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmUpdateSprav_Load(object sender, EventArgs e)
        {
            Text = Localizable.frmUpdateSprav.Title[Localizable.lang];
            elLabel1.Font = Global.ELTextFont;
            elLabel1.ForeColor = Global.ELForeColor;
            elLabel1.Text = Localizable.frmUpdateSprav.Label[Localizable.lang];
        }

        /// <summary>
        /// The stale test is the one of Tools.GetInvalidSpravCount.
        /// </summary>
        private void frmUpdateSprav_Shown(object sender, EventArgs e)
        {
            // Paints the window before the blocking work, because no paint messages are handled
            // until this handler returns.
            Refresh();
            Cursor = Cursors.WaitCursor;
            // Example: a server DocType_Ver of 5 against a stored 4 downloads the list, while 5
            // stored with the file present skips it. The stored version is raised only after Save
            // returns, so it never runs ahead of the file.
            if (AdInfo.DocType_Ver > Global.Options.DocType_Ver || !File.Exists(Global.SpravDocTypePath))
            {
                Global.SpravDocTypes.Save(Global.SpravDocTypePath, nc.GetSpravDocTypes());
                Global.Options.DocType_Ver = AdInfo.DocType_Ver;
                Step();
            }
            if (AdInfo.Part_Ver > Global.Options.Part_Ver || !File.Exists(Global.SpravPartsPath))
            {
                Global.SpravParts.Save(Global.SpravPartsPath, nc.GetSpravParts());
                Global.Options.Part_Ver = AdInfo.Part_Ver;
                Step();
            }
            if (AdInfo.Status_Ver > Global.Options.Status_Ver || !File.Exists(Global.SpravStatusPath))
            {
                Global.SpravStatus.Save(Global.SpravStatusPath, nc.GetSpravStatus());
                Global.Options.Status_Ver = AdInfo.Status_Ver;
                Step();
            }
            if (AdInfo.Orgs_Ver > Global.Options.Orgs_Ver || !File.Exists(Global.SpravOrgsPath))
            {
                Global.SpravOrgs.Save(Global.SpravOrgsPath, nc.GetSpravOrgs());
                Global.Options.Orgs_Ver = AdInfo.Orgs_Ver;
                Step();
            }
            if (AdInfo.OrgsReg_Ver > Global.Options.OrgsReg_Ver || !File.Exists(Global.SpravOrgsRegPath))
            {
                Global.SpravOrgsReg.Save(Global.SpravOrgsRegPath, nc.GetSpravOrgsReg());
                Global.Options.OrgsReg_Ver = AdInfo.OrgsReg_Ver;
                Step();
            }
            if (AdInfo.Press_Ver > Global.Options.Press_Ver || !File.Exists(Global.SpravPressPath))
            {
                Global.SpravPress.Save(Global.SpravPressPath, nc.GetSpravPress());
                Global.Options.Press_Ver = AdInfo.Press_Ver;
                Step();
            }
            if (AdInfo.Words_Ver > Global.Options.Words_Ver || !File.Exists(Global.SpravWordsPath))
            {
                Global.SpravWords.Save(Global.SpravWordsPath, nc.GetSpravWords());
                Global.Options.Words_Ver = AdInfo.Words_Ver;
                Step();
            }
            // These three have no version and are fetched on every login.
            Global.SpravRazdel.Save(Global.SpravRazdelPath, nc.GetSpravRazdel());
            Step();
            Global.SpravLangs.Save(Global.SpravLangsPath, nc.GetSpravLangs());
            Step();
            Global.SpravLinkType.Save(Global.SpravLinkTypePath, nc.GetSpravLinkType());
            Step();
            Cursor = Cursors.Default;
            // Setting DialogResult closes the modal window and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void Step()
        {
            progressBar1.PerformStep();
            // Repaints the bar at once, because the blocked message loop would not do it until the
            // handler ends.
            progressBar1.Refresh();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.elLabel1 = new Client.ELLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // elLabel1
            // 
            this.elLabel1.Location = new System.Drawing.Point(20, 15);
            this.elLabel1.Name = "elLabel1";
            this.elLabel1.Size = new System.Drawing.Size(300, 20);
            this.elLabel1.TabIndex = 0;
            this.elLabel1.Text = "elLabel1";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 45);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 18);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 1;
            // 
            // frmUpdateSprav
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(340, 80);
            this.ControlBox = false;
            this.Controls.Add(this.elLabel1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmUpdateSprav";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmUpdateSprav";
            this.Load += new System.EventHandler(this.frmUpdateSprav_Load);
            this.Shown += new System.EventHandler(this.frmUpdateSprav_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
