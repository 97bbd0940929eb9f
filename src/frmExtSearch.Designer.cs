namespace Client
{
    partial class frmExtSearch
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            Link link1 = new Link();
            Link link2 = new Link();
            Link link3 = new Link();
            Link link4 = new Link();
            Link link5 = new Link();
            Link link6 = new Link();
            Link link7 = new Link();
            Link link8 = new Link();
            Link link9 = new Link();
            Link link10 = new Link();
            Link link11 = new Link();
            Link link12 = new Link();
            Link link13 = new Link();
            Link link14 = new Link();
            Link link15 = new Link();
            Link link16 = new Link();
            Link link17 = new Link();
            Link link18 = new Link();
            Link link19 = new Link();
            Link link20 = new Link();
            Link link21 = new Link();
            Link link22 = new Link();
            Link link23 = new Link();
            Link link24 = new Link();
            Link link25 = new Link();
            Link link26 = new Link();
            Link link27 = new Link();
            Link link28 = new Link();
            Link link29 = new Link();
            Link link30 = new Link();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExtSearch));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.elComboBox1 = new ELComboBox();
            this.elLabel3 = new ELLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbKeywordsOrg = new System.Windows.Forms.RadioButton();
            this.rbKeywordRus = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbTitleOrg = new System.Windows.Forms.RadioButton();
            this.rbTitleRus = new System.Windows.Forms.RadioButton();
            this.ELLID = new ELLabel();
            this.ELLLanguage = new ELLabel();
            this.ELLThematics = new ELLabel();
            this.ELLPublisher = new ELLabel();
            this.ELLRegulator = new ELLabel();
            this.ELLIssuedOrg = new ELLabel();
            this.ELLStatus = new ELLabel();
            this.ELLIntoForceDate = new ELLabel();
            this.ELLIssueDate = new ELLabel();
            this.ELLDocType = new ELLabel();
            this.ELLJurisdiction = new ELLabel();
            this.ELLDocNumber = new ELLabel();
            this.ELLKeywords = new ELLabel();
            this.ELLTitle = new ELLabel();
            this.pLang = new System.Windows.Forms.Panel();
            this.bClearLanguage = new ELButton();
            this.ELLLanguageRes = new ELLabel();
            this.pThematics = new System.Windows.Forms.Panel();
            this.bClearThematics = new ELButton();
            this.ELLThematicsRes = new ELLabel();
            this.pPublisher = new System.Windows.Forms.Panel();
            this.bClearPublisher = new ELButton();
            this.ELLPublisherRes = new ELLabel();
            this.pReg = new System.Windows.Forms.Panel();
            this.bClearRegulator = new ELButton();
            this.ELLRegulatorRes = new ELLabel();
            this.pOrg = new System.Windows.Forms.Panel();
            this.bClearOrganization = new ELButton();
            this.ELLIssuedOrgRes = new ELLabel();
            this.pStatus = new System.Windows.Forms.Panel();
            this.bClearStatus = new ELButton();
            this.ELLStatusRes = new ELLabel();
            this.pEnterDate = new System.Windows.Forms.Panel();
            this.bClearEnterDate = new ELButton();
            this.ELLEnterDateRes = new ELLabel();
            this.pAcceptDate = new System.Windows.Forms.Panel();
            this.ELLIssueDateRes = new ELLabel();
            this.bClearIssueDate = new ELButton();
            this.pType = new System.Windows.Forms.Panel();
            this.ELLDocTypesRes = new ELLabel();
            this.bClearType = new ELButton();
            this.pDocNumber = new System.Windows.Forms.Panel();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.bClearNumber = new ELButton();
            this.pJur = new System.Windows.Forms.Panel();
            this.ELLJurisdictionRes = new ELLabel();
            this.bClearJurisdiction = new ELButton();
            this.pKeyWords = new System.Windows.Forms.Panel();
            this.elLKeywordsRes = new ELLabel();
            this.bClearKeywords = new ELButton();
            this.pTitle = new System.Windows.Forms.Panel();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.bClearTitle = new ELButton();
            this.pID = new System.Windows.Forms.Panel();
            this.bClearID = new ELButton();
            this.tbID = new System.Windows.Forms.TextBox();
            this.ELBClearAll = new ELButton();
            this.bCancel = new ELButton();
            this.bAccept = new ELButton();
            this.elLabel1 = new ELLabel();
            this.elLabel2 = new ELLabel();
            this.elLabel4 = new ELLabel();
            this.elLabel5 = new ELLabel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pLang.SuspendLayout();
            this.pThematics.SuspendLayout();
            this.pPublisher.SuspendLayout();
            this.pReg.SuspendLayout();
            this.pOrg.SuspendLayout();
            this.pStatus.SuspendLayout();
            this.pEnterDate.SuspendLayout();
            this.pAcceptDate.SuspendLayout();
            this.pType.SuspendLayout();
            this.pDocNumber.SuspendLayout();
            this.pJur.SuspendLayout();
            this.pKeyWords.SuspendLayout();
            this.pTitle.SuspendLayout();
            this.pID.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel1.Controls.Add(this.elComboBox1);
            this.splitContainer1.Panel1.Controls.Add(this.elLabel3);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.pLang);
            this.splitContainer1.Panel1.Controls.Add(this.pThematics);
            this.splitContainer1.Panel1.Controls.Add(this.pPublisher);
            this.splitContainer1.Panel1.Controls.Add(this.pReg);
            this.splitContainer1.Panel1.Controls.Add(this.pOrg);
            this.splitContainer1.Panel1.Controls.Add(this.pStatus);
            this.splitContainer1.Panel1.Controls.Add(this.pEnterDate);
            this.splitContainer1.Panel1.Controls.Add(this.pAcceptDate);
            this.splitContainer1.Panel1.Controls.Add(this.pType);
            this.splitContainer1.Panel1.Controls.Add(this.pDocNumber);
            this.splitContainer1.Panel1.Controls.Add(this.pJur);
            this.splitContainer1.Panel1.Controls.Add(this.pKeyWords);
            this.splitContainer1.Panel1.Controls.Add(this.pTitle);
            this.splitContainer1.Panel1.Controls.Add(this.pID);
            this.splitContainer1.Panel1.MouseHover += new System.EventHandler(this.frmExtSearch_MouseHover);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel2.Controls.Add(this.ELBClearAll);
            this.splitContainer1.Panel2.Controls.Add(this.bCancel);
            this.splitContainer1.Panel2.Controls.Add(this.bAccept);
            this.splitContainer1.Panel2.MouseHover += new System.EventHandler(this.frmExtSearch_MouseHover);
            this.splitContainer1.Size = new System.Drawing.Size(1023, 616);
            this.splitContainer1.SplitterDistance = 550;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // elComboBox1
            // 
            this.elComboBox1.FormattingEnabled = true;
            this.elComboBox1.Items.AddRange(new object[] {
            "Заблокирован",
            "Опубликован",
            "Требует авторизации",
            "Отклонен",
            "Все документы"});
            this.elComboBox1.Location = new System.Drawing.Point(727, 8);
            this.elComboBox1.Name = "elComboBox1";
            this.elComboBox1.Size = new System.Drawing.Size(264, 21);
            this.elComboBox1.TabIndex = 164;
            this.elComboBox1.Visible = false;
            this.elComboBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frmExtSearch_PreviewKeyDown);
            this.elComboBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyUp);
            this.elComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyDown);
            // 
            // elLabel3
            // 
            this.elLabel3.AutoSize = true;
            link1.Enable = false;
            link1.ForeColor = System.Drawing.Color.Blue;
            link1.Underline = true;
            this.elLabel3.Link = link1;
            this.elLabel3.Location = new System.Drawing.Point(604, 12);
            this.elLabel3.MinimumSize = new System.Drawing.Size(92, 13);
            this.elLabel3.Name = "elLabel3";
            this.elLabel3.Size = new System.Drawing.Size(92, 13);
            this.elLabel3.TabIndex = 163;
            this.elLabel3.Text = "Область поиска:";
            this.elLabel3.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.ELLID);
            this.panel1.Controls.Add(this.ELLLanguage);
            this.panel1.Controls.Add(this.ELLThematics);
            this.panel1.Controls.Add(this.ELLPublisher);
            this.panel1.Controls.Add(this.ELLRegulator);
            this.panel1.Controls.Add(this.ELLIssuedOrg);
            this.panel1.Controls.Add(this.ELLStatus);
            this.panel1.Controls.Add(this.ELLIntoForceDate);
            this.panel1.Controls.Add(this.ELLIssueDate);
            this.panel1.Controls.Add(this.ELLDocType);
            this.panel1.Controls.Add(this.ELLJurisdiction);
            this.panel1.Controls.Add(this.ELLDocNumber);
            this.panel1.Controls.Add(this.ELLKeywords);
            this.panel1.Controls.Add(this.ELLTitle);
            this.panel1.Location = new System.Drawing.Point(1, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(217, 514);
            this.panel1.TabIndex = 162;
            this.panel1.MouseHover += new System.EventHandler(this.frmExtSearch_MouseHover);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbKeywordsOrg);
            this.panel2.Controls.Add(this.rbKeywordRus);
            this.panel2.Location = new System.Drawing.Point(23, 128);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(192, 23);
            this.panel2.TabIndex = 195;
            // 
            // rbKeywordsOrg
            // 
            this.rbKeywordsOrg.AutoSize = true;
            this.rbKeywordsOrg.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbKeywordsOrg.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rbKeywordsOrg.Location = new System.Drawing.Point(38, 3);
            this.rbKeywordsOrg.Name = "rbKeywordsOrg";
            this.rbKeywordsOrg.Size = new System.Drawing.Size(79, 17);
            this.rbKeywordsOrg.TabIndex = 30;
            this.rbKeywordsOrg.Text = "оригинал";
            this.rbKeywordsOrg.UseVisualStyleBackColor = true;
            this.rbKeywordsOrg.CheckedChanged += new System.EventHandler(this.rbKeywordsOrg_CheckedChanged);
            // 
            // rbKeywordRus
            // 
            this.rbKeywordRus.AutoSize = true;
            this.rbKeywordRus.Checked = true;
            this.rbKeywordRus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbKeywordRus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rbKeywordRus.Location = new System.Drawing.Point(121, 3);
            this.rbKeywordRus.Name = "rbKeywordRus";
            this.rbKeywordRus.Size = new System.Drawing.Size(75, 17);
            this.rbKeywordRus.TabIndex = 29;
            this.rbKeywordRus.TabStop = true;
            this.rbKeywordRus.Text = "перевод";
            this.rbKeywordRus.UseVisualStyleBackColor = true;
            this.rbKeywordRus.CheckedChanged += new System.EventHandler(this.rbKeywordRus_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbTitleOrg);
            this.panel3.Controls.Add(this.rbTitleRus);
            this.panel3.Location = new System.Drawing.Point(23, 85);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(192, 23);
            this.panel3.TabIndex = 194;
            // 
            // rbTitleOrg
            // 
            this.rbTitleOrg.AutoSize = true;
            this.rbTitleOrg.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbTitleOrg.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rbTitleOrg.Location = new System.Drawing.Point(38, 4);
            this.rbTitleOrg.Name = "rbTitleOrg";
            this.rbTitleOrg.Size = new System.Drawing.Size(79, 17);
            this.rbTitleOrg.TabIndex = 27;
            this.rbTitleOrg.TabStop = true;
            this.rbTitleOrg.Text = "оригинал";
            this.rbTitleOrg.UseVisualStyleBackColor = true;
            this.rbTitleOrg.CheckedChanged += new System.EventHandler(this.rbTitleOrg_CheckedChanged);
            // 
            // rbTitleRus
            // 
            this.rbTitleRus.AutoSize = true;
            this.rbTitleRus.Checked = true;
            this.rbTitleRus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbTitleRus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rbTitleRus.Location = new System.Drawing.Point(121, 4);
            this.rbTitleRus.Name = "rbTitleRus";
            this.rbTitleRus.Size = new System.Drawing.Size(75, 17);
            this.rbTitleRus.TabIndex = 26;
            this.rbTitleRus.TabStop = true;
            this.rbTitleRus.Text = "перевод";
            this.rbTitleRus.UseVisualStyleBackColor = true;
            this.rbTitleRus.CheckedChanged += new System.EventHandler(this.rbTitleRus_CheckedChanged);
            // 
            // ELLID
            // 
            this.ELLID.Font = new System.Drawing.Font("Verdana", 9.75F);
            link2.Enable = false;
            link2.ForeColor = System.Drawing.Color.Blue;
            link2.Underline = true;
            this.ELLID.Link = link2;
            this.ELLID.Location = new System.Drawing.Point(12, 476);
            this.ELLID.Name = "ELLID";
            this.ELLID.Size = new System.Drawing.Size(202, 20);
            this.ELLID.TabIndex = 183;
            this.ELLID.Text = "Код документа в Системе";
            this.ELLID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ELLID.MouseEnter += new System.EventHandler(this.ELLID_MouseEnter);
            // 
            // ELLLanguage
            // 
            this.ELLLanguage.AutoEllipsis = true;
            this.ELLLanguage.Font = new System.Drawing.Font("Verdana", 9.75F);
            link3.Enable = false;
            link3.ForeColor = System.Drawing.Color.Blue;
            link3.Underline = true;
            this.ELLLanguage.Link = link3;
            this.ELLLanguage.Location = new System.Drawing.Point(12, 446);
            this.ELLLanguage.Name = "ELLLanguage";
            this.ELLLanguage.Size = new System.Drawing.Size(202, 20);
            this.ELLLanguage.TabIndex = 193;
            this.ELLLanguage.TabStop = true;
            this.ELLLanguage.Text = "Язык оригинала";
            this.ELLLanguage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLLanguage.Click += new System.EventHandler(this.ELLLanguage_Click);
            this.ELLLanguage.MouseHover += new System.EventHandler(this.ELLLanguage_MouseHover);
            // 
            // ELLThematics
            // 
            this.ELLThematics.Font = new System.Drawing.Font("Verdana", 9.75F);
            link4.Enable = false;
            link4.ForeColor = System.Drawing.Color.Blue;
            link4.Underline = true;
            this.ELLThematics.Link = link4;
            this.ELLThematics.Location = new System.Drawing.Point(21, 39);
            this.ELLThematics.Name = "ELLThematics";
            this.ELLThematics.Size = new System.Drawing.Size(193, 20);
            this.ELLThematics.TabIndex = 189;
            this.ELLThematics.Text = "Тематика";
            this.ELLThematics.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLThematics.Click += new System.EventHandler(this.ELLThematics_Click);
            this.ELLThematics.MouseHover += new System.EventHandler(this.ELLThematics_MouseHover);
            // 
            // ELLPublisher
            // 
            this.ELLPublisher.AutoEllipsis = true;
            this.ELLPublisher.Font = new System.Drawing.Font("Verdana", 9.75F);
            link5.Enable = false;
            link5.ForeColor = System.Drawing.Color.Blue;
            link5.Underline = true;
            this.ELLPublisher.Link = link5;
            this.ELLPublisher.Location = new System.Drawing.Point(12, 413);
            this.ELLPublisher.Name = "ELLPublisher";
            this.ELLPublisher.Size = new System.Drawing.Size(202, 20);
            this.ELLPublisher.TabIndex = 188;
            this.ELLPublisher.TabStop = true;
            this.ELLPublisher.Text = "Публикующий орган";
            this.ELLPublisher.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLPublisher.Click += new System.EventHandler(this.ELLPublisher_Click);
            this.ELLPublisher.MouseHover += new System.EventHandler(this.ELLPublisher_MouseHover);
            // 
            // ELLRegulator
            // 
            this.ELLRegulator.AutoEllipsis = true;
            this.ELLRegulator.Font = new System.Drawing.Font("Verdana", 9.75F);
            link6.Enable = false;
            link6.ForeColor = System.Drawing.Color.Blue;
            link6.Underline = true;
            this.ELLRegulator.Link = link6;
            this.ELLRegulator.Location = new System.Drawing.Point(12, 378);
            this.ELLRegulator.Name = "ELLRegulator";
            this.ELLRegulator.Size = new System.Drawing.Size(202, 20);
            this.ELLRegulator.TabIndex = 191;
            this.ELLRegulator.TabStop = true;
            this.ELLRegulator.Text = "Регулятор";
            this.ELLRegulator.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLRegulator.Click += new System.EventHandler(this.ELLRegulator_Click);
            this.ELLRegulator.MouseHover += new System.EventHandler(this.ELLRegulator_MouseHover);
            // 
            // ELLIssuedOrg
            // 
            this.ELLIssuedOrg.Font = new System.Drawing.Font("Verdana", 9.75F);
            link7.Enable = false;
            link7.ForeColor = System.Drawing.Color.Blue;
            link7.Underline = true;
            this.ELLIssuedOrg.Link = link7;
            this.ELLIssuedOrg.Location = new System.Drawing.Point(6, 343);
            this.ELLIssuedOrg.Name = "ELLIssuedOrg";
            this.ELLIssuedOrg.Size = new System.Drawing.Size(208, 20);
            this.ELLIssuedOrg.TabIndex = 187;
            this.ELLIssuedOrg.TabStop = true;
            this.ELLIssuedOrg.Text = "Орган, принявший документ";
            this.ELLIssuedOrg.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLIssuedOrg.Click += new System.EventHandler(this.ELLIssuedOrg_Click);
            this.ELLIssuedOrg.MouseHover += new System.EventHandler(this.ELLIssuedOrg_MouseHover);
            // 
            // ELLStatus
            // 
            this.ELLStatus.AutoEllipsis = true;
            this.ELLStatus.Font = new System.Drawing.Font("Verdana", 9.75F);
            link8.Enable = false;
            link8.ForeColor = System.Drawing.Color.Blue;
            link8.Underline = true;
            this.ELLStatus.Link = link8;
            this.ELLStatus.Location = new System.Drawing.Point(12, 308);
            this.ELLStatus.Name = "ELLStatus";
            this.ELLStatus.Size = new System.Drawing.Size(202, 20);
            this.ELLStatus.TabIndex = 192;
            this.ELLStatus.TabStop = true;
            this.ELLStatus.Text = "Статус";
            this.ELLStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLStatus.Click += new System.EventHandler(this.ELLStatus_Click);
            this.ELLStatus.MouseHover += new System.EventHandler(this.ELLStatus_MouseHover);
            // 
            // ELLIntoForceDate
            // 
            this.ELLIntoForceDate.Font = new System.Drawing.Font("Verdana", 9.75F);
            link9.Enable = false;
            link9.ForeColor = System.Drawing.Color.Blue;
            link9.Underline = true;
            this.ELLIntoForceDate.Link = link9;
            this.ELLIntoForceDate.Location = new System.Drawing.Point(12, 273);
            this.ELLIntoForceDate.Name = "ELLIntoForceDate";
            this.ELLIntoForceDate.Size = new System.Drawing.Size(202, 20);
            this.ELLIntoForceDate.TabIndex = 186;
            this.ELLIntoForceDate.TabStop = true;
            this.ELLIntoForceDate.Text = "Дата вступления в силу";
            this.ELLIntoForceDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLIntoForceDate.Click += new System.EventHandler(this.ELLIntoForceDate_Click);
            this.ELLIntoForceDate.MouseHover += new System.EventHandler(this.ELLIntoForceDate_MouseHover);
            // 
            // ELLIssueDate
            // 
            this.ELLIssueDate.Font = new System.Drawing.Font("Verdana", 9.75F);
            link10.Enable = false;
            link10.ForeColor = System.Drawing.Color.Blue;
            link10.Underline = true;
            this.ELLIssueDate.Link = link10;
            this.ELLIssueDate.Location = new System.Drawing.Point(12, 238);
            this.ELLIssueDate.Name = "ELLIssueDate";
            this.ELLIssueDate.Size = new System.Drawing.Size(202, 20);
            this.ELLIssueDate.TabIndex = 185;
            this.ELLIssueDate.TabStop = true;
            this.ELLIssueDate.Text = "Дата принятия";
            this.ELLIssueDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLIssueDate.Click += new System.EventHandler(this.ELLIssueDate_Click);
            this.ELLIssueDate.MouseHover += new System.EventHandler(this.ELLIssueDate_MouseHover);
            // 
            // ELLDocType
            // 
            this.ELLDocType.Font = new System.Drawing.Font("Verdana", 9.75F);
            link11.Enable = false;
            link11.ForeColor = System.Drawing.Color.Blue;
            link11.Underline = true;
            this.ELLDocType.Link = link11;
            this.ELLDocType.Location = new System.Drawing.Point(12, 168);
            this.ELLDocType.Name = "ELLDocType";
            this.ELLDocType.Size = new System.Drawing.Size(202, 20);
            this.ELLDocType.TabIndex = 190;
            this.ELLDocType.Text = "Тип документа";
            this.ELLDocType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLDocType.Click += new System.EventHandler(this.ELLDocType_Click);
            this.ELLDocType.MouseHover += new System.EventHandler(this.ELLDocType_MouseHover);
            // 
            // ELLJurisdiction
            // 
            this.ELLJurisdiction.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            link12.Enable = false;
            link12.ForeColor = System.Drawing.Color.Blue;
            link12.Underline = true;
            this.ELLJurisdiction.Link = link12;
            this.ELLJurisdiction.Location = new System.Drawing.Point(12, 4);
            this.ELLJurisdiction.MaximumSize = new System.Drawing.Size(202, 20);
            this.ELLJurisdiction.MinimumSize = new System.Drawing.Size(202, 20);
            this.ELLJurisdiction.Name = "ELLJurisdiction";
            this.ELLJurisdiction.Size = new System.Drawing.Size(202, 20);
            this.ELLJurisdiction.TabIndex = 4;
            this.ELLJurisdiction.Text = "Юрисдикция";
            this.ELLJurisdiction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ELLJurisdiction.Click += new System.EventHandler(this.ELLJurisdiction_Click);
            this.ELLJurisdiction.MouseHover += new System.EventHandler(this.ELLJurisdiction_MouseHover);
            // 
            // ELLDocNumber
            // 
            this.ELLDocNumber.Font = new System.Drawing.Font("Verdana", 9.75F);
            link13.Enable = false;
            link13.ForeColor = System.Drawing.Color.Blue;
            link13.Underline = true;
            this.ELLDocNumber.Link = link13;
            this.ELLDocNumber.Location = new System.Drawing.Point(31, 203);
            this.ELLDocNumber.Name = "ELLDocNumber";
            this.ELLDocNumber.Size = new System.Drawing.Size(183, 20);
            this.ELLDocNumber.TabIndex = 182;
            this.ELLDocNumber.Text = "Номер документа";
            this.ELLDocNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ELLDocNumber.MouseHover += new System.EventHandler(this.ELLDocNumber_MouseHover);
            // 
            // ELLKeywords
            // 
            this.ELLKeywords.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ELLKeywords.ForeColor = System.Drawing.SystemColors.WindowText;
            link14.Enable = false;
            link14.ForeColor = System.Drawing.Color.Blue;
            link14.Underline = true;
            this.ELLKeywords.Link = link14;
            this.ELLKeywords.Location = new System.Drawing.Point(19, 112);
            this.ELLKeywords.Name = "ELLKeywords";
            this.ELLKeywords.Size = new System.Drawing.Size(195, 20);
            this.ELLKeywords.TabIndex = 184;
            this.ELLKeywords.Text = "Ключевые слова";
            this.ELLKeywords.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.ELLKeywords.MouseHover += new System.EventHandler(this.ELLKeywords_MouseHover);
            // 
            // ELLTitle
            // 
            this.ELLTitle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ELLTitle.ForeColor = System.Drawing.Color.SteelBlue;
            link15.Enable = false;
            link15.ForeColor = System.Drawing.Color.Blue;
            link15.Underline = true;
            this.ELLTitle.Link = link15;
            this.ELLTitle.Location = new System.Drawing.Point(19, 68);
            this.ELLTitle.Name = "ELLTitle";
            this.ELLTitle.Size = new System.Drawing.Size(195, 20);
            this.ELLTitle.TabIndex = 181;
            this.ELLTitle.Text = "Название документа";
            this.ELLTitle.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.ELLTitle.MouseHover += new System.EventHandler(this.ELLTitle_MouseHover);
            // 
            // pLang
            // 
            this.pLang.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pLang.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pLang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pLang.Controls.Add(this.bClearLanguage);
            this.pLang.Controls.Add(this.ELLLanguageRes);
            this.pLang.Location = new System.Drawing.Point(223, 479);
            this.pLang.Name = "pLang";
            this.pLang.Size = new System.Drawing.Size(766, 20);
            this.pLang.TabIndex = 161;
            // 
            // bClearLanguage
            // 
            this.bClearLanguage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearLanguage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearLanguage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearLanguage.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearLanguage.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearLanguage.FlatAppearance.BorderSize = 0;
            this.bClearLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearLanguage.Location = new System.Drawing.Point(746, 0);
            this.bClearLanguage.Name = "bClearLanguage";
            this.bClearLanguage.Size = new System.Drawing.Size(18, 18);
            this.bClearLanguage.TabIndex = 159;
            this.bClearLanguage.UseVisualStyleBackColor = false;
            this.bClearLanguage.Click += new System.EventHandler(this.bClearLanguage_Click);
            this.bClearLanguage.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // ELLLanguageRes
            // 
            this.ELLLanguageRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLLanguageRes.AutoEllipsis = true;
            this.ELLLanguageRes.BackColor = System.Drawing.Color.WhiteSmoke;
            link16.Enable = false;
            link16.ForeColor = System.Drawing.Color.Blue;
            link16.Underline = true;
            this.ELLLanguageRes.Link = link16;
            this.ELLLanguageRes.Location = new System.Drawing.Point(0, 0);
            this.ELLLanguageRes.Name = "ELLLanguageRes";
            this.ELLLanguageRes.Size = new System.Drawing.Size(766, 18);
            this.ELLLanguageRes.TabIndex = 134;
            this.ELLLanguageRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLLanguageRes.MouseLeave += new System.EventHandler(this.ELLLanguageRes_MouseLeave);
            this.ELLLanguageRes.Click += new System.EventHandler(this.ELLLanguage_Click);
            this.ELLLanguageRes.MouseHover += new System.EventHandler(this.ELLLanguageRes_MouseHover);
            this.ELLLanguageRes.MouseEnter += new System.EventHandler(this.ELLLanguageRes_MouseEnter);
            // 
            // pThematics
            // 
            this.pThematics.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pThematics.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pThematics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pThematics.Controls.Add(this.bClearThematics);
            this.pThematics.Controls.Add(this.ELLThematicsRes);
            this.pThematics.Location = new System.Drawing.Point(223, 74);
            this.pThematics.Name = "pThematics";
            this.pThematics.Size = new System.Drawing.Size(766, 20);
            this.pThematics.TabIndex = 161;
            // 
            // bClearThematics
            // 
            this.bClearThematics.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearThematics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearThematics.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearThematics.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearThematics.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearThematics.FlatAppearance.BorderSize = 0;
            this.bClearThematics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearThematics.Location = new System.Drawing.Point(746, 0);
            this.bClearThematics.Name = "bClearThematics";
            this.bClearThematics.Size = new System.Drawing.Size(18, 18);
            this.bClearThematics.TabIndex = 158;
            this.bClearThematics.UseVisualStyleBackColor = false;
            this.bClearThematics.Click += new System.EventHandler(this.bClearThematics_Click);
            this.bClearThematics.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // ELLThematicsRes
            // 
            this.ELLThematicsRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLThematicsRes.AutoEllipsis = true;
            this.ELLThematicsRes.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ELLThematicsRes.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            link17.Enable = false;
            link17.ForeColor = System.Drawing.Color.Blue;
            link17.Underline = true;
            this.ELLThematicsRes.Link = link17;
            this.ELLThematicsRes.Location = new System.Drawing.Point(0, 0);
            this.ELLThematicsRes.Name = "ELLThematicsRes";
            this.ELLThematicsRes.Size = new System.Drawing.Size(766, 18);
            this.ELLThematicsRes.TabIndex = 115;
            this.ELLThematicsRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLThematicsRes.MouseLeave += new System.EventHandler(this.ELLThematicsRes_MouseLeave);
            this.ELLThematicsRes.Click += new System.EventHandler(this.ELLThematics_Click);
            this.ELLThematicsRes.MouseHover += new System.EventHandler(this.ELLThematicsRes_MouseHover);
            this.ELLThematicsRes.MouseEnter += new System.EventHandler(this.ELLThematicsRes_MouseEnter);
            // 
            // pPublisher
            // 
            this.pPublisher.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pPublisher.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pPublisher.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pPublisher.Controls.Add(this.bClearPublisher);
            this.pPublisher.Controls.Add(this.ELLPublisherRes);
            this.pPublisher.Location = new System.Drawing.Point(223, 446);
            this.pPublisher.Name = "pPublisher";
            this.pPublisher.Size = new System.Drawing.Size(764, 18);
            this.pPublisher.TabIndex = 161;
            // 
            // bClearPublisher
            // 
            this.bClearPublisher.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearPublisher.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearPublisher.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearPublisher.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearPublisher.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearPublisher.FlatAppearance.BorderSize = 0;
            this.bClearPublisher.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearPublisher.Location = new System.Drawing.Point(744, 0);
            this.bClearPublisher.Name = "bClearPublisher";
            this.bClearPublisher.Size = new System.Drawing.Size(18, 16);
            this.bClearPublisher.TabIndex = 157;
            this.bClearPublisher.UseVisualStyleBackColor = false;
            this.bClearPublisher.Click += new System.EventHandler(this.bClearPublisher_Click);
            this.bClearPublisher.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // ELLPublisherRes
            // 
            this.ELLPublisherRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLPublisherRes.AutoEllipsis = true;
            this.ELLPublisherRes.BackColor = System.Drawing.Color.WhiteSmoke;
            link18.Enable = false;
            link18.ForeColor = System.Drawing.Color.Blue;
            link18.Underline = true;
            this.ELLPublisherRes.Link = link18;
            this.ELLPublisherRes.Location = new System.Drawing.Point(0, 0);
            this.ELLPublisherRes.Name = "ELLPublisherRes";
            this.ELLPublisherRes.Size = new System.Drawing.Size(766, 18);
            this.ELLPublisherRes.TabIndex = 124;
            this.ELLPublisherRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLPublisherRes.MouseLeave += new System.EventHandler(this.ELLPublisherRes_MouseLeave);
            this.ELLPublisherRes.Click += new System.EventHandler(this.ELLPublisher_Click);
            this.ELLPublisherRes.MouseHover += new System.EventHandler(this.ELLPublisherRes_MouseHover);
            this.ELLPublisherRes.MouseEnter += new System.EventHandler(this.ELLPublisherRes_MouseEnter);
            // 
            // pReg
            // 
            this.pReg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pReg.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pReg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pReg.Controls.Add(this.bClearRegulator);
            this.pReg.Controls.Add(this.ELLRegulatorRes);
            this.pReg.Location = new System.Drawing.Point(223, 411);
            this.pReg.Name = "pReg";
            this.pReg.Size = new System.Drawing.Size(766, 20);
            this.pReg.TabIndex = 161;
            // 
            // bClearRegulator
            // 
            this.bClearRegulator.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearRegulator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearRegulator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearRegulator.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearRegulator.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearRegulator.FlatAppearance.BorderSize = 0;
            this.bClearRegulator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearRegulator.Location = new System.Drawing.Point(746, 0);
            this.bClearRegulator.Name = "bClearRegulator";
            this.bClearRegulator.Size = new System.Drawing.Size(18, 18);
            this.bClearRegulator.TabIndex = 156;
            this.bClearRegulator.UseVisualStyleBackColor = false;
            this.bClearRegulator.Click += new System.EventHandler(this.bClearRegulator_Click);
            this.bClearRegulator.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // ELLRegulatorRes
            // 
            this.ELLRegulatorRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLRegulatorRes.AutoEllipsis = true;
            this.ELLRegulatorRes.BackColor = System.Drawing.Color.WhiteSmoke;
            link19.Enable = false;
            link19.ForeColor = System.Drawing.Color.Blue;
            link19.Underline = true;
            this.ELLRegulatorRes.Link = link19;
            this.ELLRegulatorRes.Location = new System.Drawing.Point(0, 0);
            this.ELLRegulatorRes.Name = "ELLRegulatorRes";
            this.ELLRegulatorRes.Size = new System.Drawing.Size(766, 18);
            this.ELLRegulatorRes.TabIndex = 130;
            this.ELLRegulatorRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLRegulatorRes.MouseLeave += new System.EventHandler(this.ELLRegulatorRes_MouseLeave);
            this.ELLRegulatorRes.Click += new System.EventHandler(this.ELLRegulator_Click);
            this.ELLRegulatorRes.MouseHover += new System.EventHandler(this.ELLRegulatorRes_MouseHover);
            this.ELLRegulatorRes.MouseEnter += new System.EventHandler(this.ELLRegulatorRes_MouseEnter);
            // 
            // pOrg
            // 
            this.pOrg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pOrg.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pOrg.Controls.Add(this.bClearOrganization);
            this.pOrg.Controls.Add(this.ELLIssuedOrgRes);
            this.pOrg.Location = new System.Drawing.Point(223, 376);
            this.pOrg.Name = "pOrg";
            this.pOrg.Size = new System.Drawing.Size(766, 20);
            this.pOrg.TabIndex = 161;
            // 
            // bClearOrganization
            // 
            this.bClearOrganization.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearOrganization.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearOrganization.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearOrganization.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearOrganization.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearOrganization.FlatAppearance.BorderSize = 0;
            this.bClearOrganization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearOrganization.Location = new System.Drawing.Point(746, 0);
            this.bClearOrganization.Name = "bClearOrganization";
            this.bClearOrganization.Size = new System.Drawing.Size(18, 18);
            this.bClearOrganization.TabIndex = 155;
            this.bClearOrganization.UseVisualStyleBackColor = false;
            this.bClearOrganization.Click += new System.EventHandler(this.bClearOrganization_Click);
            this.bClearOrganization.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // ELLIssuedOrgRes
            // 
            this.ELLIssuedOrgRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLIssuedOrgRes.AutoEllipsis = true;
            this.ELLIssuedOrgRes.BackColor = System.Drawing.Color.WhiteSmoke;
            link20.Enable = false;
            link20.ForeColor = System.Drawing.Color.Blue;
            link20.Underline = true;
            this.ELLIssuedOrgRes.Link = link20;
            this.ELLIssuedOrgRes.Location = new System.Drawing.Point(0, 0);
            this.ELLIssuedOrgRes.Name = "ELLIssuedOrgRes";
            this.ELLIssuedOrgRes.Size = new System.Drawing.Size(766, 18);
            this.ELLIssuedOrgRes.TabIndex = 122;
            this.ELLIssuedOrgRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLIssuedOrgRes.MouseLeave += new System.EventHandler(this.ELLIssuedOrgRes_MouseLeave);
            this.ELLIssuedOrgRes.Click += new System.EventHandler(this.ELLIssuedOrg_Click);
            this.ELLIssuedOrgRes.MouseHover += new System.EventHandler(this.ELLIssuedOrgRes_MouseHover);
            this.ELLIssuedOrgRes.MouseEnter += new System.EventHandler(this.ELLIssuedOrgRes_MouseEnter);
            // 
            // pStatus
            // 
            this.pStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pStatus.Controls.Add(this.bClearStatus);
            this.pStatus.Controls.Add(this.ELLStatusRes);
            this.pStatus.Location = new System.Drawing.Point(223, 341);
            this.pStatus.Name = "pStatus";
            this.pStatus.Size = new System.Drawing.Size(766, 20);
            this.pStatus.TabIndex = 161;
            // 
            // bClearStatus
            // 
            this.bClearStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearStatus.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearStatus.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearStatus.FlatAppearance.BorderSize = 0;
            this.bClearStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearStatus.Location = new System.Drawing.Point(746, 0);
            this.bClearStatus.Name = "bClearStatus";
            this.bClearStatus.Size = new System.Drawing.Size(18, 18);
            this.bClearStatus.TabIndex = 154;
            this.bClearStatus.UseVisualStyleBackColor = false;
            this.bClearStatus.Click += new System.EventHandler(this.bClearStatus_Click);
            this.bClearStatus.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // ELLStatusRes
            // 
            this.ELLStatusRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLStatusRes.AutoEllipsis = true;
            this.ELLStatusRes.BackColor = System.Drawing.Color.WhiteSmoke;
            link21.Enable = false;
            link21.ForeColor = System.Drawing.Color.Blue;
            link21.Underline = true;
            this.ELLStatusRes.Link = link21;
            this.ELLStatusRes.Location = new System.Drawing.Point(0, 0);
            this.ELLStatusRes.Name = "ELLStatusRes";
            this.ELLStatusRes.Size = new System.Drawing.Size(766, 18);
            this.ELLStatusRes.TabIndex = 132;
            this.ELLStatusRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLStatusRes.MouseLeave += new System.EventHandler(this.ELLStatusRes_MouseLeave);
            this.ELLStatusRes.Click += new System.EventHandler(this.ELLStatus_Click);
            this.ELLStatusRes.MouseHover += new System.EventHandler(this.ELLStatusRes_MouseHover);
            this.ELLStatusRes.MouseEnter += new System.EventHandler(this.ELLStatusRes_MouseEnter);
            // 
            // pEnterDate
            // 
            this.pEnterDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pEnterDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pEnterDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pEnterDate.Controls.Add(this.bClearEnterDate);
            this.pEnterDate.Controls.Add(this.ELLEnterDateRes);
            this.pEnterDate.Location = new System.Drawing.Point(223, 306);
            this.pEnterDate.Name = "pEnterDate";
            this.pEnterDate.Size = new System.Drawing.Size(766, 20);
            this.pEnterDate.TabIndex = 161;
            // 
            // bClearEnterDate
            // 
            this.bClearEnterDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearEnterDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearEnterDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearEnterDate.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearEnterDate.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearEnterDate.FlatAppearance.BorderSize = 0;
            this.bClearEnterDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearEnterDate.Location = new System.Drawing.Point(746, 0);
            this.bClearEnterDate.Name = "bClearEnterDate";
            this.bClearEnterDate.Size = new System.Drawing.Size(18, 18);
            this.bClearEnterDate.TabIndex = 153;
            this.bClearEnterDate.UseVisualStyleBackColor = false;
            this.bClearEnterDate.Click += new System.EventHandler(this.bClearIntoForceDate_Click);
            this.bClearEnterDate.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // ELLEnterDateRes
            // 
            this.ELLEnterDateRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLEnterDateRes.AutoEllipsis = true;
            this.ELLEnterDateRes.BackColor = System.Drawing.Color.WhiteSmoke;
            link22.Enable = false;
            link22.ForeColor = System.Drawing.Color.Blue;
            link22.Underline = true;
            this.ELLEnterDateRes.Link = link22;
            this.ELLEnterDateRes.Location = new System.Drawing.Point(0, 0);
            this.ELLEnterDateRes.Name = "ELLEnterDateRes";
            this.ELLEnterDateRes.Size = new System.Drawing.Size(766, 18);
            this.ELLEnterDateRes.TabIndex = 120;
            this.ELLEnterDateRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLEnterDateRes.MouseLeave += new System.EventHandler(this.ELLEnterDateRes_MouseLeave);
            this.ELLEnterDateRes.Click += new System.EventHandler(this.ELLIntoForceDate_Click);
            this.ELLEnterDateRes.MouseHover += new System.EventHandler(this.ELLEnterDateRes_MouseHover);
            this.ELLEnterDateRes.MouseEnter += new System.EventHandler(this.ELLEnterDateRes_MouseEnter);
            // 
            // pAcceptDate
            // 
            this.pAcceptDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pAcceptDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pAcceptDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAcceptDate.Controls.Add(this.ELLIssueDateRes);
            this.pAcceptDate.Controls.Add(this.bClearIssueDate);
            this.pAcceptDate.Location = new System.Drawing.Point(223, 271);
            this.pAcceptDate.Name = "pAcceptDate";
            this.pAcceptDate.Size = new System.Drawing.Size(766, 20);
            this.pAcceptDate.TabIndex = 161;
            // 
            // ELLIssueDateRes
            // 
            this.ELLIssueDateRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLIssueDateRes.AutoEllipsis = true;
            this.ELLIssueDateRes.BackColor = System.Drawing.Color.WhiteSmoke;
            link23.Enable = false;
            link23.ForeColor = System.Drawing.Color.Blue;
            link23.Underline = true;
            this.ELLIssueDateRes.Link = link23;
            this.ELLIssueDateRes.Location = new System.Drawing.Point(0, 0);
            this.ELLIssueDateRes.Name = "ELLIssueDateRes";
            this.ELLIssueDateRes.Size = new System.Drawing.Size(766, 18);
            this.ELLIssueDateRes.TabIndex = 118;
            this.ELLIssueDateRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLIssueDateRes.MouseLeave += new System.EventHandler(this.ELLAcceptDateRes_MouseLeave);
            this.ELLIssueDateRes.Click += new System.EventHandler(this.ELLIssueDate_Click);
            this.ELLIssueDateRes.MouseEnter += new System.EventHandler(this.ELLAcceptDateRes_MouseEnter);
            // 
            // bClearIssueDate
            // 
            this.bClearIssueDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearIssueDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearIssueDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearIssueDate.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearIssueDate.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearIssueDate.FlatAppearance.BorderSize = 0;
            this.bClearIssueDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearIssueDate.Location = new System.Drawing.Point(746, 0);
            this.bClearIssueDate.Name = "bClearIssueDate";
            this.bClearIssueDate.Size = new System.Drawing.Size(18, 18);
            this.bClearIssueDate.TabIndex = 140;
            this.bClearIssueDate.UseVisualStyleBackColor = false;
            this.bClearIssueDate.Click += new System.EventHandler(this.bClearAcceptDate_Click);
            this.bClearIssueDate.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // pType
            // 
            this.pType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pType.Controls.Add(this.ELLDocTypesRes);
            this.pType.Controls.Add(this.bClearType);
            this.pType.Location = new System.Drawing.Point(223, 201);
            this.pType.Name = "pType";
            this.pType.Size = new System.Drawing.Size(766, 20);
            this.pType.TabIndex = 161;
            // 
            // ELLDocTypesRes
            // 
            this.ELLDocTypesRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLDocTypesRes.AutoEllipsis = true;
            this.ELLDocTypesRes.BackColor = System.Drawing.Color.WhiteSmoke;
            link24.Enable = false;
            link24.ForeColor = System.Drawing.Color.Blue;
            link24.Underline = true;
            this.ELLDocTypesRes.Link = link24;
            this.ELLDocTypesRes.Location = new System.Drawing.Point(0, 0);
            this.ELLDocTypesRes.Name = "ELLDocTypesRes";
            this.ELLDocTypesRes.Size = new System.Drawing.Size(766, 18);
            this.ELLDocTypesRes.TabIndex = 116;
            this.ELLDocTypesRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLDocTypesRes.MouseLeave += new System.EventHandler(this.ELLDocTypesRes_MouseLeave);
            this.ELLDocTypesRes.Click += new System.EventHandler(this.ELLDocType_Click);
            this.ELLDocTypesRes.MouseHover += new System.EventHandler(this.ELLDocTypesRes_MouseHover);
            this.ELLDocTypesRes.MouseEnter += new System.EventHandler(this.ELLDocTypesRes_MouseEnter);
            // 
            // bClearType
            // 
            this.bClearType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearType.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearType.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearType.FlatAppearance.BorderSize = 0;
            this.bClearType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearType.Location = new System.Drawing.Point(746, 0);
            this.bClearType.Name = "bClearType";
            this.bClearType.Size = new System.Drawing.Size(18, 18);
            this.bClearType.TabIndex = 151;
            this.bClearType.UseVisualStyleBackColor = false;
            this.bClearType.Click += new System.EventHandler(this.bClearType_Click);
            this.bClearType.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // pDocNumber
            // 
            this.pDocNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pDocNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pDocNumber.Controls.Add(this.tbNumber);
            this.pDocNumber.Controls.Add(this.bClearNumber);
            this.pDocNumber.Location = new System.Drawing.Point(223, 236);
            this.pDocNumber.Name = "pDocNumber";
            this.pDocNumber.Size = new System.Drawing.Size(766, 20);
            this.pDocNumber.TabIndex = 161;
            // 
            // tbNumber
            // 
            this.tbNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbNumber.Location = new System.Drawing.Point(2, 0);
            this.tbNumber.MaximumSize = new System.Drawing.Size(2000, 20);
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.Size = new System.Drawing.Size(766, 19);
            this.tbNumber.TabIndex = 3;
            this.tbNumber.TextChanged += new System.EventHandler(this.tbNumber_TextChanged);
            this.tbNumber.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frmExtSearch_PreviewKeyDown);
            this.tbNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyDown);
            this.tbNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyUp);
            this.tbNumber.MouseHover += new System.EventHandler(this.tbNumber_MouseHover);
            // 
            // bClearNumber
            // 
            this.bClearNumber.BackColor = System.Drawing.Color.White;
            this.bClearNumber.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearNumber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearNumber.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearNumber.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearNumber.FlatAppearance.BorderSize = 0;
            this.bClearNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearNumber.Location = new System.Drawing.Point(746, 0);
            this.bClearNumber.Name = "bClearNumber";
            this.bClearNumber.Size = new System.Drawing.Size(18, 18);
            this.bClearNumber.TabIndex = 39;
            this.bClearNumber.UseVisualStyleBackColor = false;
            this.bClearNumber.Click += new System.EventHandler(this.bClearNumber_Click);
            this.bClearNumber.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // pJur
            // 
            this.pJur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pJur.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pJur.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pJur.Controls.Add(this.ELLJurisdictionRes);
            this.pJur.Controls.Add(this.bClearJurisdiction);
            this.pJur.Location = new System.Drawing.Point(223, 39);
            this.pJur.Name = "pJur";
            this.pJur.Size = new System.Drawing.Size(766, 20);
            this.pJur.TabIndex = 161;
            // 
            // ELLJurisdictionRes
            // 
            this.ELLJurisdictionRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ELLJurisdictionRes.AutoEllipsis = true;
            this.ELLJurisdictionRes.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ELLJurisdictionRes.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            link25.Enable = false;
            link25.ForeColor = System.Drawing.Color.Blue;
            link25.Underline = true;
            this.ELLJurisdictionRes.Link = link25;
            this.ELLJurisdictionRes.Location = new System.Drawing.Point(0, 0);
            this.ELLJurisdictionRes.MinimumSize = new System.Drawing.Size(300, 2);
            this.ELLJurisdictionRes.Name = "ELLJurisdictionRes";
            this.ELLJurisdictionRes.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.ELLJurisdictionRes.Size = new System.Drawing.Size(765, 18);
            this.ELLJurisdictionRes.TabIndex = 5;
            this.ELLJurisdictionRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELLJurisdictionRes.MouseLeave += new System.EventHandler(this.ELLJurisdictionRes_MouseLeave);
            this.ELLJurisdictionRes.Click += new System.EventHandler(this.ELLJurisdiction_Click);
            this.ELLJurisdictionRes.MouseHover += new System.EventHandler(this.ELLJurisdictionRes_MouseHover);
            this.ELLJurisdictionRes.MouseEnter += new System.EventHandler(this.ELLJurisdictionRes_MouseEnter);
            // 
            // bClearJurisdiction
            // 
            this.bClearJurisdiction.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearJurisdiction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearJurisdiction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearJurisdiction.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearJurisdiction.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.bClearJurisdiction.FlatAppearance.BorderSize = 0;
            this.bClearJurisdiction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearJurisdiction.Location = new System.Drawing.Point(746, 0);
            this.bClearJurisdiction.Name = "bClearJurisdiction";
            this.bClearJurisdiction.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.bClearJurisdiction.Size = new System.Drawing.Size(18, 18);
            this.bClearJurisdiction.TabIndex = 139;
            this.bClearJurisdiction.UseVisualStyleBackColor = false;
            this.bClearJurisdiction.Click += new System.EventHandler(this.bClearJurisdiction_Click);
            this.bClearJurisdiction.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // pKeyWords
            // 
            this.pKeyWords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pKeyWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pKeyWords.Controls.Add(this.elLKeywordsRes);
            this.pKeyWords.Controls.Add(this.bClearKeywords);
            this.pKeyWords.Location = new System.Drawing.Point(223, 158);
            this.pKeyWords.Name = "pKeyWords";
            this.pKeyWords.Size = new System.Drawing.Size(766, 20);
            this.pKeyWords.TabIndex = 161;
            // 
            // elLKeywordsRes
            // 
            this.elLKeywordsRes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elLKeywordsRes.AutoEllipsis = true;
            this.elLKeywordsRes.BackColor = System.Drawing.Color.WhiteSmoke;
            this.elLKeywordsRes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.elLKeywordsRes.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            link26.Enable = false;
            link26.ForeColor = System.Drawing.Color.Blue;
            link26.Underline = true;
            this.elLKeywordsRes.Link = link26;
            this.elLKeywordsRes.Location = new System.Drawing.Point(0, 0);
            this.elLKeywordsRes.MinimumSize = new System.Drawing.Size(300, 2);
            this.elLKeywordsRes.Name = "elLKeywordsRes";
            this.elLKeywordsRes.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.elLKeywordsRes.Size = new System.Drawing.Size(766, 18);
            this.elLKeywordsRes.TabIndex = 140;
            this.elLKeywordsRes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.elLKeywordsRes.MouseLeave += new System.EventHandler(this.elLKeywordsRes_MouseLeave);
            this.elLKeywordsRes.Click += new System.EventHandler(this.elLKeywordsRes_Click);
            this.elLKeywordsRes.MouseHover += new System.EventHandler(this.elLKeywordsRes_MouseHover);
            this.elLKeywordsRes.MouseEnter += new System.EventHandler(this.elLKeywordsRes_MouseEnter);
            // 
            // bClearKeywords
            // 
            this.bClearKeywords.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bClearKeywords.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearKeywords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearKeywords.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearKeywords.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearKeywords.FlatAppearance.BorderSize = 0;
            this.bClearKeywords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearKeywords.Location = new System.Drawing.Point(746, 0);
            this.bClearKeywords.Name = "bClearKeywords";
            this.bClearKeywords.Size = new System.Drawing.Size(18, 18);
            this.bClearKeywords.TabIndex = 37;
            this.bClearKeywords.UseVisualStyleBackColor = false;
            this.bClearKeywords.Click += new System.EventHandler(this.bClearKeywords_Click);
            this.bClearKeywords.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // pTitle
            // 
            this.pTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pTitle.Controls.Add(this.tbTitle);
            this.pTitle.Controls.Add(this.bClearTitle);
            this.pTitle.Location = new System.Drawing.Point(223, 116);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new System.Drawing.Size(766, 20);
            this.pTitle.TabIndex = 161;
            // 
            // tbTitle
            // 
            this.tbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbTitle.Location = new System.Drawing.Point(2, 0);
            this.tbTitle.MaximumSize = new System.Drawing.Size(2000, 20);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(766, 13);
            this.tbTitle.TabIndex = 1;
            this.tbTitle.TextChanged += new System.EventHandler(this.tbTitle_TextChanged);
            this.tbTitle.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frmExtSearch_PreviewKeyDown);
            this.tbTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyDown);
            this.tbTitle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyUp);
            this.tbTitle.MouseHover += new System.EventHandler(this.tbTitle_MouseHover);
            // 
            // bClearTitle
            // 
            this.bClearTitle.BackColor = System.Drawing.Color.White;
            this.bClearTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearTitle.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearTitle.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearTitle.FlatAppearance.BorderSize = 0;
            this.bClearTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearTitle.Location = new System.Drawing.Point(748, 0);
            this.bClearTitle.Name = "bClearTitle";
            this.bClearTitle.Size = new System.Drawing.Size(16, 18);
            this.bClearTitle.TabIndex = 36;
            this.bClearTitle.UseVisualStyleBackColor = false;
            this.bClearTitle.Click += new System.EventHandler(this.bClearTitle_Click);
            this.bClearTitle.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // pID
            // 
            this.pID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pID.Controls.Add(this.bClearID);
            this.pID.Controls.Add(this.tbID);
            this.pID.Location = new System.Drawing.Point(224, 514);
            this.pID.Name = "pID";
            this.pID.Size = new System.Drawing.Size(766, 20);
            this.pID.TabIndex = 160;
            // 
            // bClearID
            // 
            this.bClearID.BackColor = System.Drawing.Color.White;
            this.bClearID.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bClearID.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bClearID.Dock = System.Windows.Forms.DockStyle.Right;
            this.bClearID.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.bClearID.FlatAppearance.BorderSize = 0;
            this.bClearID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClearID.Location = new System.Drawing.Point(746, 0);
            this.bClearID.Name = "bClearID";
            this.bClearID.Size = new System.Drawing.Size(18, 18);
            this.bClearID.TabIndex = 39;
            this.bClearID.UseVisualStyleBackColor = false;
            this.bClearID.Click += new System.EventHandler(this.bClearID_Click);
            this.bClearID.MouseHover += new System.EventHandler(this.bClearTitle_MouseHover);
            // 
            // tbID
            // 
            this.tbID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbID.Location = new System.Drawing.Point(2, 0);
            this.tbID.MaximumSize = new System.Drawing.Size(2000, 20);
            this.tbID.Name = "tbID";
            this.tbID.Size = new System.Drawing.Size(766, 13);
            this.tbID.TabIndex = 3;
            this.tbID.TextChanged += new System.EventHandler(this.tbID_TextChanged);
            this.tbID.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frmExtSearch_PreviewKeyDown);
            this.tbID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyDown);
            this.tbID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyUp);
            this.tbID.MouseHover += new System.EventHandler(this.tbID_MouseHover);
            // 
            // ELBClearAll
            // 
            this.ELBClearAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ELBClearAll.Location = new System.Drawing.Point(26, 10);
            this.ELBClearAll.Name = "ELBClearAll";
            this.ELBClearAll.Size = new System.Drawing.Size(94, 26);
            this.ELBClearAll.TabIndex = 26;
            this.ELBClearAll.Text = "ELBClearAll";
            this.ELBClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ELBClearAll.UseVisualStyleBackColor = true;
            this.ELBClearAll.Click += new System.EventHandler(this.ELBClearAll_Click);
            this.ELBClearAll.MouseHover += new System.EventHandler(this.ELBClearAll_MouseHover);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bCancel.Location = new System.Drawing.Point(894, 10);
            this.bCancel.Name = "bCancel";
            this.bCancel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.bCancel.Size = new System.Drawing.Size(94, 26);
            this.bCancel.TabIndex = 25;
            this.bCancel.Text = "button1";
            this.bCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.bCancel.MouseHover += new System.EventHandler(this.bCancel_MouseHover);
            // 
            // bAccept
            // 
            this.bAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bAccept.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bAccept.Location = new System.Drawing.Point(740, 10);
            this.bAccept.Name = "bAccept";
            this.bAccept.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.bAccept.Size = new System.Drawing.Size(136, 26);
            this.bAccept.TabIndex = 24;
            this.bAccept.Text = "button2";
            this.bAccept.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bAccept.UseVisualStyleBackColor = true;
            this.bAccept.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frmExtSearch_PreviewKeyDown);
            this.bAccept.Click += new System.EventHandler(this.bAccept_Click);
            this.bAccept.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyUp);
            this.bAccept.MouseHover += new System.EventHandler(this.bAccept_MouseHover);
            this.bAccept.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyDown);
            // 
            // elLabel1
            // 
            this.elLabel1.AutoEllipsis = true;
            this.elLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.elLabel1.Font = new System.Drawing.Font("Verdana", 9.75F);
            link27.Enable = false;
            link27.ForeColor = System.Drawing.Color.Blue;
            link27.Underline = true;
            this.elLabel1.Link = link27;
            this.elLabel1.Location = new System.Drawing.Point(-19, 0);
            this.elLabel1.Name = "elLabel1";
            this.elLabel1.Size = new System.Drawing.Size(202, 20);
            this.elLabel1.TabIndex = 129;
            this.elLabel1.TabStop = true;
            this.elLabel1.Text = "Регулятор";
            this.elLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // elLabel2
            // 
            this.elLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elLabel2.AutoEllipsis = true;
            this.elLabel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.elLabel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            link28.Enable = false;
            link28.ForeColor = System.Drawing.Color.Blue;
            link28.Underline = true;
            this.elLabel2.Link = link28;
            this.elLabel2.Location = new System.Drawing.Point(3, 0);
            this.elLabel2.Name = "elLabel2";
            this.elLabel2.Size = new System.Drawing.Size(750, 20);
            this.elLabel2.TabIndex = 130;
            this.elLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // elLabel4
            // 
            this.elLabel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.elLabel4.Font = new System.Drawing.Font("Verdana", 9.75F);
            link29.Enable = false;
            link29.ForeColor = System.Drawing.Color.Blue;
            link29.Underline = true;
            this.elLabel4.Link = link29;
            this.elLabel4.Location = new System.Drawing.Point(-19, 0);
            this.elLabel4.Name = "elLabel4";
            this.elLabel4.Size = new System.Drawing.Size(202, 20);
            this.elLabel4.TabIndex = 126;
            this.elLabel4.Text = "Тематика";
            this.elLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // elLabel5
            // 
            this.elLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elLabel5.AutoEllipsis = true;
            this.elLabel5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.elLabel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.elLabel5.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            link30.Enable = false;
            link30.ForeColor = System.Drawing.Color.Blue;
            link30.Underline = true;
            this.elLabel5.Link = link30;
            this.elLabel5.Location = new System.Drawing.Point(4, 0);
            this.elLabel5.Name = "elLabel5";
            this.elLabel5.Size = new System.Drawing.Size(749, 20);
            this.elLabel5.TabIndex = 115;
            this.elLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmExtSearch
            // 
            this.AcceptButton = this.bAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(1023, 616);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(375, 38);
            this.Name = "frmExtSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmExtSearch";
            this.Deactivate += new System.EventHandler(this.frmExtSearch_Deactivate);
            this.Load += new System.EventHandler(this.frmTestExtSearch_Load);
            this.Activated += new System.EventHandler(this.frmTestExtSearch_Activated);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyUp);
            this.Resize += new System.EventHandler(this.frmExtSearch_Resize);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExtSearch_HelpRequested);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.frmExtSearch_PreviewKeyDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExtSearch_KeyDown);
            this.MouseHover += new System.EventHandler(this.frmExtSearch_MouseHover);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pLang.ResumeLayout(false);
            this.pThematics.ResumeLayout(false);
            this.pPublisher.ResumeLayout(false);
            this.pReg.ResumeLayout(false);
            this.pOrg.ResumeLayout(false);
            this.pStatus.ResumeLayout(false);
            this.pEnterDate.ResumeLayout(false);
            this.pAcceptDate.ResumeLayout(false);
            this.pType.ResumeLayout(false);
            this.pDocNumber.ResumeLayout(false);
            this.pDocNumber.PerformLayout();
            this.pJur.ResumeLayout(false);
            this.pKeyWords.ResumeLayout(false);
            this.pTitle.ResumeLayout(false);
            this.pTitle.PerformLayout();
            this.pID.ResumeLayout(false);
            this.pID.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox tbNumber;
        private System.Windows.Forms.TextBox tbTitle;
        private ELLabel ELLLanguageRes;
        private ELLabel ELLStatusRes;
        private ELLabel ELLRegulatorRes;
        private ELLabel ELLJurisdictionRes;
        private ELLabel ELLPublisherRes;
        private ELLabel ELLIssuedOrgRes;
        private ELLabel ELLEnterDateRes;
        private ELLabel ELLIssueDateRes;
        private ELLabel ELLDocTypesRes;
        private ELLabel ELLThematicsRes;
        protected ELButton bAccept;
        private ELButton bClearType;
        private ELButton bClearEnterDate;
        private ELButton bClearIssueDate;
        private ELButton bClearStatus;
        private ELButton bClearOrganization;
        private ELButton bClearThematics;
        private ELButton bClearPublisher;
        private ELButton bClearRegulator;
        private ELLabel elLabel1;
        private ELLabel elLabel2;
        private ELLabel elLabel4;
        private ELLabel elLabel5;
        private ELButton bClearLanguage;
        private ELButton bClearJurisdiction;
        private ELButton ELBClearAll;
        private ELButton bClearID;
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.Panel pKeyWords;
        private System.Windows.Forms.Panel pTitle;
        private System.Windows.Forms.Panel pID;
        private System.Windows.Forms.Panel pType;
        private System.Windows.Forms.Panel pDocNumber;
        private System.Windows.Forms.Panel pJur;
        private System.Windows.Forms.Panel pEnterDate;
        private System.Windows.Forms.Panel pAcceptDate;
        private System.Windows.Forms.Panel pOrg;
        private System.Windows.Forms.Panel pStatus;
        private System.Windows.Forms.Panel pReg;
        private System.Windows.Forms.Panel pLang;
        private System.Windows.Forms.Panel pThematics;
        private System.Windows.Forms.Panel pPublisher;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbKeywordsOrg;
        private System.Windows.Forms.RadioButton rbKeywordRus;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbTitleOrg;
        private System.Windows.Forms.RadioButton rbTitleRus;
        private ELLabel ELLID;
        private ELLabel ELLLanguage;
        private ELLabel ELLThematics;
        private ELLabel ELLPublisher;
        private ELLabel ELLRegulator;
        private ELLabel ELLIssuedOrg;
        private ELLabel ELLStatus;
        private ELLabel ELLIntoForceDate;
        private ELLabel ELLIssueDate;
        private ELLabel ELLDocType;
        private ELLabel ELLDocNumber;
        private ELLabel ELLJurisdiction;
        private ELLabel ELLKeywords;
        private ELLabel ELLTitle;
        private ELButton bClearNumber;
        private ELButton bClearKeywords;
        private ELButton bClearTitle;
        private ELButton bCancel;
        private ELLabel elLKeywordsRes;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private ELComboBox elComboBox1;
        private ELLabel elLabel3;
    }
}
