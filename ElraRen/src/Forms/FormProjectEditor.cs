using System;
using System.Windows.Forms;
using WELTERIX;
using WELTERIX.Devices;
using WELTERIX.RemoteControl;

namespace ElraRen.Forms
{
	/// <summary>
	/// What the editors of the tariff and astronomical switches share: the project, its tab in the
	/// main window, the modified mark, saving, and the question before closing a modified project.
	/// </summary>
	public class FormProjectEditor : Form
	{
		#region Fields

		/// <summary>
		/// Title of the window without the device and project names.
		/// </summary>
		protected string defaultFormName = string.Empty;
		/// <summary>
		/// Memory image of the device when it was last saved or opened.
		/// </summary>
		protected byte[] initialMemoryImage;
		protected SaveFileDialog saveDeviceFileDialog;
		private readonly Project project;
		private readonly TabPage tabPage;
		/// <summary>
		/// True when the holidays or time settings, which the image does not hold, were edited.
		/// </summary>
		private bool settingsChanged;

		#endregion

		/// <summary>
		/// For the designer.
		/// </summary>
		public FormProjectEditor()
		{
		}

		/// <param name="tabControl">Element TabControl w którym wyświetlany jest formularz</param>
		public FormProjectEditor(Project project, TabControl tabControl)
		{
			this.project = project;
			saveDeviceFileDialog = new SaveFileDialog();
			saveDeviceFileDialog.Filter = "Projekt ElraRen (*" + Project.Extension + ")|*" + Project.Extension;
			saveDeviceFileDialog.DefaultExt = Project.Extension;
			saveDeviceFileDialog.Title = "Zapisz projekt";
			project.Device.HolidayCollection.Changed += settings_Changed;
			project.Device.TimeSettings.Changed += settings_Changed;
			if (tabControl != null)
			{
				tabPage = new TabPage(project.FileName);
				tabPage.Tag = this;
				tabControl.TabPages.Add(tabPage);
			}
		}

		#region Properties

		public Project Project
		{
			get { return project; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Marks the project modified when the device image differs from the saved one or its
		/// holidays or time settings were edited.
		/// </summary>
		protected void device_DeviceChanged(object sender, EventArgs e)
		{
			project.IsModyfied = settingsChanged || initialMemoryImage == null || !ImagesEqual(project.Device.Read(), initialMemoryImage);
			UpdateTitle();
		}

		/// <summary>
		/// For the parts of the project that the image does not hold.
		/// </summary>
		protected void settings_Changed(object sender, EventArgs e)
		{
			settingsChanged = true;
			device_DeviceChanged(sender, e);
		}

		private static bool ImagesEqual(byte[] a, byte[] b)
		{
			if (a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}

		/// <summary>
		/// Title: the form's name, the device and the project file, with a star when modified.
		/// </summary>
		protected void UpdateTitle()
		{
			Text = defaultFormName + " " + project.Device.Name + " - " + project.ProjectName + (project.IsModyfied ? " *" : string.Empty);
			if (tabPage != null)
				tabPage.Text = project.FileName + (project.IsModyfied ? " *" : string.Empty);
		}

		/// <summary>
		/// Saves the project; one never saved asks for its file. False when the user cancels.
		/// </summary>
		public bool SaveProject()
		{
			if (!project.IsSaved)
				return SaveProjectAs();
			project.Save();
			Saved();
			return true;
		}

		/// <summary>
		/// Saves the project to a file the user chooses. False when the user cancels.
		/// </summary>
		public bool SaveProjectAs()
		{
			saveDeviceFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(project.ProjectName);
			if (saveDeviceFileDialog.ShowDialog(this) != DialogResult.OK)
				return false;
			project.ProjectName = saveDeviceFileDialog.FileName;
			project.Save();
			Saved();
			return true;
		}

		/// <summary>
		/// Takes what was just saved as the state that later changes are compared with.
		/// </summary>
		protected void Saved()
		{
			initialMemoryImage = project.Device.Read();
			settingsChanged = false;
			UpdateTitle();
		}

		/// <summary>
		/// Loads the project's device into a slot of the programmer that the user chooses, and
		/// reports the outcome in the main window's status strip.
		/// </summary>
		public void LoadToProgrammer()
		{
			WELTERIXProg programmer = Program.RemoteControl;
			if (programmer == null)
			{
				MessageBox.Show("Nie wybrano połączenia z programatorem. Połączenie można wybrać w ustawieniach programu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Status status = programmer.Connect(AskPassword);
			if (status == Status.OK)
				status = programmer.ReadFiles(Program.GFiles);
			if (status == Status.OK)
			{
				ListBox slots = new ListBox();
				for (int i = 0; i < Program.GFiles.Length; i++)
					slots.Items.Add((i + 1) + ": " + (Program.GFiles[i].DeviceType == DeviceType.None ? "<pusty>" : Program.GFiles[i].Name));
				slots.SelectedIndex = 0;
				if (Ask("Wybierz miejsce w programatorze", slots))
				{
					DeviceFile file = new DeviceFile(project.Device.DeviceType, project.FileName, project.Device.Read());
					status = programmer.WriteFile(slots.SelectedIndex, file);
					if (status == Status.OK)
						Program.GFiles[slots.SelectedIndex] = file;
				}
				else
					status = Status.TerminatedByUser;
			}
			programmer.Disconnect();
			string outcome = status == Status.OK ? "Projekt " + project.FileName + " załadowano do programatora." : "Projektu nie załadowano do programatora: " + status + ".";
			NewFormMain main = MdiParent as NewFormMain;
			if (main != null)
				main.MainStatusStrip.Items["toolStripStatusLabelMain"].Text = outcome;
		}

		/// <summary>
		/// The password for a secured programmer, as the settings say: asked of the user, saved, or
		/// empty; null when the user gives none.
		/// </summary>
		private string AskPassword()
		{
			if (!Program.GSettings.AskPasswordIfSecured)
				return Program.GSettings.UseEmptyPassword ? string.Empty : Program.GSettings.DefaultPassword;
			TextBox password = new TextBox();
			password.MaxLength = 8;
			password.PasswordChar = '*';
			return Ask("Programator jest zabezpieczony hasłem. Podaj hasło", password) ? password.Text : null;
		}

		/// <summary>
		/// A dialog with the control and OK and Cancel; true for OK.
		/// </summary>
		private bool Ask(string title, Control input)
		{
			using (Form dialog = new Form())
			{
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
				input.Dock = DockStyle.Fill;
				dialog.Controls.AddRange(new Control[] { input, ok, cancel });
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ClientSize = new System.Drawing.Size(300, input is ListBox ? 280 : 70);
				dialog.Text = title;
				return dialog.ShowDialog(this) == DialogResult.OK;
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (tabPage != null && tabPage.Parent != null)
				((TabControl)tabPage.Parent).SelectedTab = tabPage;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (project == null || e.Cancel || !project.IsModyfied)
				return;
			switch (MessageBox.Show("Projekt " + project.FileName + " został zmieniony. Zapisać zmiany?", "Pytanie", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					e.Cancel = !SaveProject();
					break;
				case DialogResult.Cancel:
					e.Cancel = true;
					break;
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (tabPage != null && tabPage.Parent != null)
				tabPage.Parent.Controls.Remove(tabPage);
			base.OnFormClosed(e);
		}

		#endregion
	}
}
