/*
 * Lets the user pick either one exact date or a from/to range and exposes the choice through Date1
 * and Date2, with DateTime.MinValue meaning no date. The choice is made by the two radio buttons:
 * the exact-date box is enabled only while the first is checked, and the two range boxes only
 * while it is not. Each calendar icon opens a month calendar bound to its text box. Pressing the
 * select button converts the valid boxes into Date1 and Date2 and remembers which mode was used,
 * so the next Load restores it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
	public partial class frmDate : frmSearchModal
	{
		/// <summary>
		/// Read by SetLocal, which runs from Load, so it has to be set before the form is shown for
		/// the title to match.
		/// </summary>
		private DateTypes frmDateType;
		public DateTypes FrmDateType
		{
			get { return frmDateType; }
			set { frmDateType = value; }
		}

		/// <summary>
		/// Remembered mode: buttonAdd_Click saves it, frmDate_Load reapplies it, and ClearSelection
		/// resets it to exact.
		/// </summary>
		private bool radio1Checked = true;
		public enum DateTypes
		{
			/// <summary>
			/// Дата принятия
			/// </summary>
			IssueDate,
			/// <summary>
			/// Дата вступления в силу
			/// </summary>
			ComeIntoForceDate
		}
		/// <summary>
		/// In exact mode Date1 holds the date and Date2 stays MinValue; in range mode they hold the
		/// start and end.
		/// </summary>
		public DateTime Date1 = DateTime.MinValue;
		public DateTime Date2 = DateTime.MinValue;

		#region Форма
		public frmDate()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Загрузка формы
		/// </summary>
		private void frmDate_Load(object sender, EventArgs e)
		{
			// Going from unchecked to checked raises CheckedChanged, which sets which boxes are
			// enabled.
			elRadioButton1.Checked = radio1Checked;
			// The resource name is the entry point type's namespace plus the image path; the three
			// icons load the same picture separately.
			this.pictureBox1.Image = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.ReflectedType.Namespace + ".Resources.calendar_24x24.png"));
			this.pictureBox2.Image = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.ReflectedType.Namespace + ".Resources.calendar_24x24.png"));
			this.pictureBox3.Image = Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.ReflectedType.Namespace + ".Resources.calendar_24x24.png"));
			SetLocal();
			SetFont();
		}

		/// <summary>
		/// Локализация
		/// </summary>
		protected override void SetLocal()
		{
			// The title is the localized date label up to its first colon, so "X:" gives "X".
			if (this.frmDateType == DateTypes.IssueDate)
				this.Text = Localizable.frmDocList.DateAccept[Localizable.lang].Substring(0, Localizable.frmDocList.DateAccept[Localizable.lang].IndexOf(":"));
			else
				this.Text = Localizable.frmDocList.DateEntry[Localizable.lang].Substring(0, Localizable.frmDocList.DateEntry[Localizable.lang].IndexOf(":"));

			this.elRadioButton1.Text = Localizable.frmDate.Exactly[Localizable.lang];
			this.elRadioButton2.Text = Localizable.frmDate.Period[Localizable.lang];
			this.elLabel1.Text = Localizable.frmDate.From[Localizable.lang];
			this.elLabel2.Text = Localizable.frmDate.To[Localizable.lang];

			base.SetLocal();
		}

		/// <summary>
		/// Установка шрифта
		/// </summary>
		private void SetFont()
		{
			this.elRadioButton1.Font = Global.ELTextFont;
			this.elRadioButton2.Font = Global.ELTextFont;
			this.elDateTextBox1.Font = Global.ELTextFont;
			this.elDateTextBox2.Font = Global.ELTextFont;
			this.elDateTextBox3.Font = Global.ELTextFont;
		}
		#endregion Форма

		#region Обработчики событий
		/// <summary>
		/// Нажатие кнопки очистка
		/// </summary>
		private void buttonClear_Click(object sender, EventArgs e)
		{
			ClearSelection();
		}

		/// <summary>
		/// Очистка элементов выбора
		/// </summary>
		public override void ClearSelection()
		{
			this.elDateTextBox1.Text = "";
			this.elDateTextBox2.Text = "";
			this.elDateTextBox3.Text = "";
			this.radio1Checked = true;
			elRadioButton1.Checked = true;
		}

		private void elRadioButton1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.elRadioButton1.Checked)
			{
				this.elDateTextBox1.Enabled = true;
				this.pictureBox1.Enabled = true;

				this.elDateTextBox2.Enabled = false;
				this.pictureBox2.Enabled = false;
				this.elDateTextBox3.Enabled = false;
				this.pictureBox3.Enabled = false;
			}
			else
			{
				this.elDateTextBox2.Enabled = true;
				this.pictureBox2.Enabled = true;
				this.elDateTextBox3.Enabled = true;
				this.pictureBox3.Enabled = true;

				this.elDateTextBox1.Enabled = false;
				this.pictureBox1.Enabled = false;
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			radio1Checked = elRadioButton1.Checked;
			// An invalid or empty box yields MinValue rather than an exception.
			if (elRadioButton1.Checked)
			{
				if (this.elDateTextBox1.IsDateValid())
					this.Date1 = Convert.ToDateTime(this.elDateTextBox1.Text);
				else
					this.Date1 = DateTime.MinValue;
				this.Date2 = DateTime.MinValue;
			}
			else
			{
				if (this.elDateTextBox2.IsDateValid())
					this.Date1 = Convert.ToDateTime(this.elDateTextBox2.Text);
				else
					this.Date1 = DateTime.MinValue;
				if (this.elDateTextBox3.IsDateValid())
					this.Date2 = Convert.ToDateTime(this.elDateTextBox3.Text);
				else
					this.Date2 = DateTime.MinValue;
				// A reversed range is swapped. For example, from 10 May to 1 March becomes 1 March
				// to 10 May. An empty end date is never swapped in, so an open range keeps its
				// start in Date1.
				if (this.Date1 > this.Date2 && this.Date2 != DateTime.MinValue)
				{
					DateTime tempDate = this.Date1;
					this.Date1 = this.Date2;
					this.Date2 = tempDate;
				}
			}
		}

		private void elDateTextBox2_TextChanged(object sender, EventArgs e)
		{
			// Once ten characters are typed into the start box, focus jumps to the end box with
			// its text selected, so typing replaces it.
			if (this.elDateTextBox2.Text.Length == 10)
			{
				this.elDateTextBox3.Focus();
				this.elDateTextBox3.SelectionStart = 0;
				this.elDateTextBox3.SelectionLength = this.elDateTextBox3.Text.Length;
			}
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			ShowMonthCalendar(elDateTextBox1);
		}

		private void pictureBox2_Click(object sender, EventArgs e)
		{
			ShowMonthCalendar(elDateTextBox2);
		}

		private void pictureBox3_Click(object sender, EventArgs e)
		{
			ShowMonthCalendar(elDateTextBox3);
		}

		private void ShowMonthCalendar(TextBox textbox)
		{
			// Saved so that a cancelled calendar leaves the box unchanged, even if the calendar
			// edited it meanwhile.
			string oldtext = textbox.Text;
			frmMonthCalendar frmmc = new frmMonthCalendar(textbox);
			// Places the calendar just below the text box, converting the box's position inside
			// panel1 to screen coordinates.
			frmmc.Location = this.PointToScreen(new Point(this.panel1.Left + textbox.Left, this.panel1.Top + textbox.Bottom));
			if (frmmc.ShowDialog() == DialogResult.Cancel)
				textbox.Text = oldtext;
		}
		#endregion Обработчики событий
	}
}
