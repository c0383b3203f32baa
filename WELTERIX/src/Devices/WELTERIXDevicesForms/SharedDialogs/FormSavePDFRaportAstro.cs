/*
 * Dialog that collects the PDF report options and exposes them through read-only properties for
 * the caller to read after it closes with OK.
 */
using System;
using System.Windows.Forms;

namespace WELTERIX.Devices.WELTERIXDevicesForms.SharedDialogs
{
	/// <summary>
	/// Options of a PDF report: the calculator's results, the list of switchings over a span of
	/// days, and opening the file once it is made.
	/// </summary>
	public class FormSavePDFRaportAstro : Form
	{
		private CheckBox checkBoxCalculations;
		private CheckBox checkBoxSwitchInformations;
		private Label labelFrom;
		private DateTimePicker dateTimePickerFrom;
		private Label labelTo;
		private DateTimePicker dateTimePickerTo;
		private CheckBox checkBoxOpen;
		private Button buttonOK;
		private Button buttonCancel;

		/// <param name="enableAddCalculations">True when the calculator has results to add.</param>
		public FormSavePDFRaportAstro(bool enableAddCalculations)
		{
			InitializeComponent();
			// A disabled calculations box also makes AddCalculationsToRaport false, even if it is
			// checked.
			checkBoxCalculations.Enabled = enableAddCalculations;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.checkBoxCalculations = new CheckBox();
			this.checkBoxSwitchInformations = new CheckBox();
			this.labelFrom = new Label();
			this.dateTimePickerFrom = new DateTimePicker();
			this.labelTo = new Label();
			this.dateTimePickerTo = new DateTimePicker();
			this.checkBoxOpen = new CheckBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.checkBoxCalculations.AutoSize = true;
			this.checkBoxCalculations.Location = new System.Drawing.Point(10, 10);
			this.checkBoxCalculations.Name = "checkBoxCalculations";
			this.checkBoxCalculations.Text = "Dołącz wyniki kalkulatora";
			this.checkBoxSwitchInformations.AutoSize = true;
			this.checkBoxSwitchInformations.Location = new System.Drawing.Point(10, 35);
			this.checkBoxSwitchInformations.Name = "checkBoxSwitchInformations";
			this.checkBoxSwitchInformations.Text = "Dołącz godziny przełączeń (załącznik A)";
			this.checkBoxSwitchInformations.CheckedChanged += new EventHandler(this.checkBoxSwitchInformations_CheckedChanged);
			this.labelFrom.AutoSize = true;
			this.labelFrom.Location = new System.Drawing.Point(30, 64);
			this.labelFrom.Text = "od";
			this.dateTimePickerFrom.Enabled = false;
			this.dateTimePickerFrom.Format = DateTimePickerFormat.Short;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(60, 60);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(100, 20);
			this.labelTo.AutoSize = true;
			this.labelTo.Location = new System.Drawing.Point(170, 64);
			this.labelTo.Text = "do";
			this.dateTimePickerTo.Enabled = false;
			this.dateTimePickerTo.Format = DateTimePickerFormat.Short;
			this.dateTimePickerTo.Location = new System.Drawing.Point(200, 60);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(100, 20);
			this.dateTimePickerTo.Value = DateTime.Today.AddDays(6);
			this.checkBoxOpen.AutoSize = true;
			this.checkBoxOpen.Checked = true;
			this.checkBoxOpen.Location = new System.Drawing.Point(10, 90);
			this.checkBoxOpen.Name = "checkBoxOpen";
			this.checkBoxOpen.Text = "Otwórz plik po utworzeniu";
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(144, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(225, 120);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Anuluj";
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(310, 153);
			this.Controls.AddRange(new Control[] { this.checkBoxCalculations, this.checkBoxSwitchInformations, this.labelFrom, this.dateTimePickerFrom, this.labelTo, this.dateTimePickerTo, this.checkBoxOpen, this.buttonOK, this.buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSavePDFRaportAstro";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Raport PDF";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public bool AddCalculationsToRaport
		{
			get { return checkBoxCalculations.Enabled && checkBoxCalculations.Checked; }
		}

		public bool AddSwitchInformations
		{
			get { return checkBoxSwitchInformations.Checked; }
		}

		public DateTime AddSwitchInformationsFrom
		{
			// Both dates drop the time of day; with the defaults the span runs from today to six
			// days later, seven days in all.
			get { return dateTimePickerFrom.Value.Date; }
		}

		public DateTime AddSwitchInformationsTo
		{
			get { return dateTimePickerTo.Value.Date; }
		}

		public bool OpenFileAfterCreate
		{
			get { return checkBoxOpen.Checked; }
		}

		private void checkBoxSwitchInformations_CheckedChanged(object sender, EventArgs e)
		{
			// The date pickers start disabled and are usable only while switch information is
			// requested.
			dateTimePickerFrom.Enabled = dateTimePickerTo.Enabled = checkBoxSwitchInformations.Checked;
		}
	}
}
