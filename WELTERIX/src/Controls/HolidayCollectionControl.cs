/*
 * Lists a HolidayCollection and adds or removes holidays through it. Assigning Holidays swaps the
 * Changed subscription and rebuilds the list. The Add and Remove buttons change only the
 * collection, and the list is rebuilt whenever the collection raises Changed.
 */
using System;
using System.Windows.Forms;

namespace WELTERIX.Controls
{
	/// <summary>
	/// Editor of a device's holiday list: fixed holidays (day and month) and holidays a number of
	/// days from Easter.
	/// </summary>
	public class HolidayCollectionControl : UserControl
	{
		private HolidayCollection holidays;
		private ListView listViewHolidays;
		private TextBox textBoxName;
		private RadioButton radioButtonFixed;
		private RadioButton radioButtonMoveable;
		private DateTimePicker dateTimePickerDate;
		private NumericUpDown numericUpDownOffset;
		private Button buttonAdd;
		private Button buttonRemove;

		public HolidayCollectionControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.listViewHolidays = new ListView();
			this.textBoxName = new TextBox();
			this.radioButtonFixed = new RadioButton();
			this.radioButtonMoveable = new RadioButton();
			this.dateTimePickerDate = new DateTimePicker();
			this.numericUpDownOffset = new NumericUpDown();
			this.buttonAdd = new Button();
			this.buttonRemove = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffset)).BeginInit();
			this.SuspendLayout();
			this.listViewHolidays.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewHolidays.Columns.Add("Nazwa", 250);
			this.listViewHolidays.Columns.Add("Rodzaj", 100);
			this.listViewHolidays.Columns.Add("Data w roku " + DateTime.Today.Year, 150);
			this.listViewHolidays.FullRowSelect = true;
			this.listViewHolidays.HideSelection = false;
			this.listViewHolidays.Location = new System.Drawing.Point(5, 5);
			this.listViewHolidays.Name = "listViewHolidays";
			this.listViewHolidays.Size = new System.Drawing.Size(550, 330);
			this.listViewHolidays.View = View.Details;
			this.textBoxName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.textBoxName.Location = new System.Drawing.Point(5, 345);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(250, 20);
			this.radioButtonFixed.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.radioButtonFixed.Checked = true;
			this.radioButtonFixed.Location = new System.Drawing.Point(5, 372);
			this.radioButtonFixed.Name = "radioButtonFixed";
			this.radioButtonFixed.Size = new System.Drawing.Size(110, 20);
			this.radioButtonFixed.Text = "Święto stałe";
			this.dateTimePickerDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.dateTimePickerDate.CustomFormat = "d MMMM";
			this.dateTimePickerDate.Format = DateTimePickerFormat.Custom;
			this.dateTimePickerDate.Location = new System.Drawing.Point(120, 372);
			this.dateTimePickerDate.Name = "dateTimePickerDate";
			this.dateTimePickerDate.Size = new System.Drawing.Size(135, 20);
			this.radioButtonMoveable.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.radioButtonMoveable.Location = new System.Drawing.Point(5, 398);
			this.radioButtonMoveable.Name = "radioButtonMoveable";
			this.radioButtonMoveable.Size = new System.Drawing.Size(200, 20);
			this.radioButtonMoveable.Text = "Święto ruchome, dni od Wielkanocy";
			this.numericUpDownOffset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.numericUpDownOffset.Location = new System.Drawing.Point(210, 398);
			this.numericUpDownOffset.Minimum = -60;
			this.numericUpDownOffset.Maximum = 100;
			this.numericUpDownOffset.Name = "numericUpDownOffset";
			this.numericUpDownOffset.Size = new System.Drawing.Size(45, 20);
			this.buttonAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonAdd.Location = new System.Drawing.Point(270, 343);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(90, 23);
			this.buttonAdd.Text = "Dodaj";
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			this.buttonRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonRemove.Location = new System.Drawing.Point(270, 372);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(90, 23);
			this.buttonRemove.Text = "Usuń";
			this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
			this.Controls.AddRange(new Control[] { this.listViewHolidays, this.textBoxName, this.radioButtonFixed, this.dateTimePickerDate, this.radioButtonMoveable, this.numericUpDownOffset, this.buttonAdd, this.buttonRemove });
			this.Name = "HolidayCollectionControl";
			this.Size = new System.Drawing.Size(560, 425);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffset)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public HolidayCollection Holidays
		{
			get { return holidays; }
			set
			{
				if (holidays != null)
					holidays.Changed -= holidays_Changed;
				holidays = value;
				if (holidays != null)
					holidays.Changed += holidays_Changed;
				ShowHolidays();
			}
		}

		private void ShowHolidays()
		{
			// The list is rebuilt from scratch on every call, so it never keeps rows for holidays
			// no longer in the collection.
			listViewHolidays.Items.Clear();
			if (holidays == null)
				return;
			foreach (Holiday holiday in holidays)
			{
				ListViewItem item = new ListViewItem(holiday.Name);
				// The offset is shown with a sign: 49 gives "ruchome (+49)", -2 gives "ruchome
				// (-2)" and 0 gives "ruchome (0)".
				item.SubItems.Add(holiday.Type == HolidayType.Moveable ? "ruchome (" + ((HolidayMoveable)holiday).Offset.ToString("+0;-0;0") + ")" : "stałe");
				item.SubItems.Add(holiday.GetDate(DateTime.Today.Year).ToString("d MMMM"));
				// The Tag keeps the holiday so that the Remove button can find it from the
				// selected row.
				item.Tag = holiday;
				listViewHolidays.Items.Add(item);
			}
		}

		private void holidays_Changed(object sender, EventArgs e)
		{
			ShowHolidays();
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only name adds nothing.
			if (holidays == null || textBoxName.Text.Trim().Length == 0)
				return;
			if (radioButtonMoveable.Checked)
				holidays.Add(new HolidayMoveable(textBoxName.Text.Trim(), (int)numericUpDownOffset.Value));
			else
				holidays.Add(new Holiday(textBoxName.Text.Trim(), dateTimePickerDate.Value.Day, dateTimePickerDate.Value.Month));
			textBoxName.Clear();
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			if (holidays == null)
				return;
			foreach (ListViewItem item in listViewHolidays.SelectedItems)
				holidays.Remove((Holiday)item.Tag);
		}
	}
}
