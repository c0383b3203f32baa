/*
 * Dialog that shows a project's editable fields and a read-only summary, and on OK writes the
 * edits back to the project and marks it modified.
 */
using System;
using System.Windows.Forms;

namespace WELTERIX.Forms
{
	/// <summary>
	/// Information about a project: its name, description and programmer, which can be edited, and
	/// its device, file and dates.
	/// </summary>
	public class FormProjectInformation : Form
	{
		private readonly Project project;
		private Label labelName;
		private TextBox textBoxName;
		private Label labelDescription;
		private TextBox textBoxDescription;
		private Label labelProgrammer;
		private TextBox textBoxProgrammer;
		private Label labelInformation;
		private Button buttonOK;
		private Button buttonCancel;

		public FormProjectInformation(Project Project)
		{
			project = Project;
			InitializeComponent();
			textBoxName.Text = project.FileName;
			textBoxDescription.Text = project.Description;
			textBoxProgrammer.Text = project.Programmer;
			// Dates use the current culture's month names; an unsaved project shows a note instead
			// of its file path.
			labelInformation.Text = "Urządzenie: " + project.Device.Name + " - " + project.Device.Description +
				"\nPlik: " + (project.IsSaved ? project.ProjectName : "projekt nie jest zapisany") +
				"\nData zapisu: " + project.DateTimeSaved.ToString("d MMMM yyyy HH:mm:ss") +
				"\nData modyfikacji: " + project.DateTimeModyfied.ToString("d MMMM yyyy HH:mm:ss");
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelName = new Label();
			this.textBoxName = new TextBox();
			this.labelDescription = new Label();
			this.textBoxDescription = new TextBox();
			this.labelProgrammer = new Label();
			this.textBoxProgrammer = new TextBox();
			this.labelInformation = new Label();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(10, 14);
			this.labelName.Text = "Nazwa projektu";
			this.textBoxName.Location = new System.Drawing.Point(120, 10);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(300, 20);
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(10, 44);
			this.labelDescription.Text = "Opis";
			this.textBoxDescription.Location = new System.Drawing.Point(120, 40);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(300, 60);
			this.labelProgrammer.AutoSize = true;
			this.labelProgrammer.Location = new System.Drawing.Point(10, 114);
			this.labelProgrammer.Text = "Programujący";
			this.textBoxProgrammer.Location = new System.Drawing.Point(120, 110);
			this.textBoxProgrammer.Name = "textBoxProgrammer";
			this.textBoxProgrammer.Size = new System.Drawing.Size(300, 20);
			this.labelInformation.Location = new System.Drawing.Point(10, 145);
			this.labelInformation.Name = "labelInformation";
			this.labelInformation.Size = new System.Drawing.Size(410, 70);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(264, 225);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(345, 225);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Anuluj";
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(430, 258);
			this.Controls.AddRange(new Control[] { this.labelName, this.textBoxName, this.labelDescription, this.textBoxDescription, this.labelProgrammer, this.textBoxProgrammer, this.labelInformation, this.buttonOK, this.buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProjectInformation";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Informacje o projekcie";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// The name of a project is its file's name: a new name gives the file, in the same folder,
		/// that the next save writes.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			string name = textBoxName.Text.Trim();
			// With nothing changed the handler returns without touching the project, so IsModyfied
			// is not set; a blank name counts as unchanged.
			if (textBoxDescription.Text == project.Description && textBoxProgrammer.Text == project.Programmer && (name.Length == 0 || name == project.FileName))
				return;
			project.Description = textBoxDescription.Text;
			project.Programmer = textBoxProgrammer.Text;
			if (name.Length > 0 && name != project.FileName)
				project.ProjectName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(project.ProjectName), name + Project.Extension);
			project.IsModyfied = true;
		}
	}
}
