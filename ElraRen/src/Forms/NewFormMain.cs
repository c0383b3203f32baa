using System;
using System.Windows.Forms;
using WELTERIX;
using WELTERIX.Devices;

namespace ElraRen.Forms
{
	/// <summary>
	/// Main window: hosts the editors of the open projects, one tab each, and merges their tool and
	/// status strips into its own.
	/// </summary>
	public partial class NewFormMain : Form
	{
		/// <summary>
		/// Device types a new project can have, with their channel counts and the texts of the menu.
		/// </summary>
		private static readonly object[][] newProjectTypes = new object[][]
		{
			new object[] { "WELTERIX 701, jeden kanał", DeviceType.WELTERIX701CH1, 1 },
			new object[] { "WELTERIX 701, dwa kanały", DeviceType.WELTERIX701CH2, 2 },
			new object[] { "WELTERIX 7A1 (część czasowa)", DeviceType.WELTERIX7A1TAR, 1 },
			new object[] { "WELTERIX 901, jeden kanał", DeviceType.WELTERIX901CH1, 1 },
			new object[] { "WELTERIX 901, dwa kanały", DeviceType.WELTERIX901CH2, 2 },
			new object[] { "WELTERIX 9A1 (część czasowa)", DeviceType.WELTERIX9A1TAR, 1 },
			new object[] { "WELTERIX A03, jeden kanał, tryb standardowy", DeviceType.TTCA03CH1LikeA02CH1, 1 },
			new object[] { "WELTERIX A03, jeden kanał, tryb rozszerzony", DeviceType.TTCA03CH1LikeA03CH1, 1 },
			new object[] { "WELTERIX A03, dwa kanały, tryb standardowy", DeviceType.TTCA03CH2LikeA02CH2, 2 },
			new object[] { "WELTERIX A03, dwa kanały, tryb rozszerzony", DeviceType.TTCA03CH2LikeA03CH2, 2 },
		};

		public NewFormMain()
		{
			InitializeComponent();

			foreach (object[] type in newProjectTypes)
			{
				ToolStripMenuItem item = new ToolStripMenuItem((string)type[0]);
				item.Tag = type;
				item.Click += newProjectItem_Click;
				newProjectToolStripMenuItem.DropDownItems.Add(item);
			}

			WindowState = Properties.Settings.Default.MainWindowState;
		}

		/// <summary>
		/// Tool strip into which the active editor merges its own.
		/// </summary>
		public ToolStrip MainToolStrip
		{
			get { return mainToolStrip; }
		}

		/// <summary>
		/// Status strip into which the active editor merges its own.
		/// </summary>
		public StatusStrip MainStatusStrip
		{
			get { return mainStatusStrip; }
		}

		/// <summary>
		/// Opens the editor of the project's device; false when there is none for its type.
		/// </summary>
		public bool OpenEditor(Project project)
		{
			Form editor = null;
			switch (project.Device.DeviceType)
			{
				case DeviceType.WELTERIX701CH1:
				case DeviceType.WELTERIX701CH2:
				case DeviceType.WELTERIX7A1TAR:
					editor = new FormWELTERIX701(project, tabControlProjects);
					break;
				case DeviceType.WELTERIX901CH1:
				case DeviceType.WELTERIX901CH2:
				case DeviceType.WELTERIX9A1TAR:
					editor = new FormWELTERIX901(project, tabControlProjects);
					break;
				case DeviceType.TTCA03CH1LikeA02CH1:
				case DeviceType.TTCA03CH1LikeA03CH1:
				case DeviceType.TTCA03CH2LikeA02CH2:
				case DeviceType.TTCA03CH2LikeA03CH2:
					editor = new FormTTCA03(project, tabControlProjects);
					break;
			}
			if (editor == null)
			{
				MessageBox.Show("Brak edytora dla urządzenia " + project.Device.Name + ".", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			editor.MdiParent = this;
			editor.WindowState = FormWindowState.Maximized;
			editor.Show();
			return true;
		}

		private void newProjectItem_Click(object sender, EventArgs e)
		{
			object[] type = (object[])((ToolStripItem)sender).Tag;
			WELTERIXDevice device = Project.CreateDevice((DeviceType)type[1], (int)type[2]);
			// A new device starts with the default holiday list.
			foreach (Holiday holiday in Program.GHolidaysInPoland)
				device.HolidayCollection.Add(holiday);
			OpenEditor(new Project(device));
		}

		private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (openProjectFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			Project project;
			try
			{
				project = Project.Open(openProjectFileDialog.FileName);
			}
			catch (Exception)
			{
				MessageBox.Show("Plik '" + openProjectFileDialog.FileName + "' jest uszkodzony i nie zostanie otwarty.", "Błąd ładowania pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			OpenEditor(project);
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (FormSettings settings = new FormSettings())
				settings.ShowDialog(this);
		}

		private void tabControlProjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControlProjects.SelectedTab != null && tabControlProjects.SelectedTab.Tag is Form)
				((Form)tabControlProjects.SelectedTab.Tag).Activate();
		}

		private void NewFormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			Properties.Settings.Default.MainWindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
			Properties.Settings.Default.Save();
		}
	}
}
