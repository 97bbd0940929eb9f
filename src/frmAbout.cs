/*
 * Shows the About dialog. On Load it replaces the background with an image embedded in the
 * assembly, applies the shared Global fonts and color, fills each label from the Localizable
 * tables for the current language and appends the product version. Paint draws two separator
 * lines, and the button closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Client
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        private void frmAbout_Load(object sender, EventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name is this namespace plus ".Resources.aboutBG.png", for example
            // Client.Resources.aboutBG.png. If no resource has that name, the stream is null and
            // loading the image fails.
            String ns = assembly.EntryPoint.ReflectedType.Namespace;
            // Загрузить картинку из сборки
            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(ns + ".Resources.aboutBG.png"));

            this.Text = Localizable.frmAbout.Title[Localizable.lang];

            elLabelText1.Font = Global.ELBoldTextFont;
            elLabelText2.Font = Global.ELTextFontSmall;
            elLabelText3.Font = Global.ELTextFont;
            elLabelText4.Font = Global.ELTextFontSmall;
            elLabelText5.Font = Global.ELTextFontSmall;

            elLabelText1.ForeColor = Global.ELForeColor;
            elLabelText2.ForeColor = Global.ELForeColor;
            elLabelText3.ForeColor = Global.ELForeColor;
            elLabelText4.ForeColor = Global.ELForeColor;
            elLabelText5.ForeColor = Global.ELForeColor;
            elButton1.ForeColor = Global.ELForeColor;

            elLabelText1.Text = Localizable.frmAbout.Text1[Localizable.lang];
            // The version is appended with no separator, so any separator has to be part of Text2.
            elLabelText2.Text = Localizable.frmAbout.Text2[Localizable.lang] + Application.ProductVersion;
            elLabelText3.Text = Localizable.frmAbout.Text3[Localizable.lang];
            elLabelText4.Text = Localizable.frmAbout.Text4[Localizable.lang];
            elLabelText5.Text = Localizable.frmAbout.Text5[Localizable.lang];

            elLabelMain.ForeColor = Global.ELForeColor;
            elLabelMain.Text = Localizable.frmAbout.TextMain[Localizable.lang];

        }

        private void elButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmAbout_Paint(object sender, PaintEventArgs e)
        {
            // Each separator is a dark gray 1-pixel line with a white 2-pixel line one pixel lower
            // and to the right, which gives an etched edge. y 260 is the bottom of elLabelMain and
            // y 310 lies below elLabelText5. The right end follows the outer Width, so with Width
            // 540 the gray line ends at x 516.
            e.Graphics.DrawLine(new Pen(Color.White, 2), new Point(20 + 1, 260 + 1), new Point(20 + Width - 42, 260 + 1));
            e.Graphics.DrawLine(new Pen(Color.DarkGray, 1), new Point(20, 260), new Point(20 + Width - 44, 260));
            e.Graphics.DrawLine(new Pen(Color.White, 2), new Point(20 + 1, 310 + 1), new Point(20 + Width - 42, 310 + 1));
            e.Graphics.DrawLine(new Pen(Color.DarkGray, 1), new Point(20, 310), new Point(20 + Width - 44, 310));

        }
    }
}
