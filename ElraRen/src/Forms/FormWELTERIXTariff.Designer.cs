namespace ElraRen.Forms
{
	partial class FormWELTERIXTariff
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.ElraRenTreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panelManagerDevice = new Controls.PanelManager();
			this.managedPanel1 = new Controls.ManagedPanel();
			this.labelDevice = new System.Windows.Forms.Label();
			this.labelMemory = new System.Windows.Forms.Label();
			this.labelCopyProgram = new System.Windows.Forms.Label();
			this.comboBox7 = new System.Windows.Forms.ComboBox();
			this.buttonCopyProgram = new System.Windows.Forms.Button();
			this.managedPanel2 = new Controls.ManagedPanel();
			this.listBoxHolidayCommands = new System.Windows.Forms.ListBox();
			this.dateTimePickerHolidayTime = new System.Windows.Forms.DateTimePicker();
			this.comboBoxHolidayCH1 = new System.Windows.Forms.ComboBox();
			this.comboBoxHolidayCH2 = new System.Windows.Forms.ComboBox();
			this.buttonHolidayAdd = new System.Windows.Forms.Button();
			this.buttonHolidayRemove = new System.Windows.Forms.Button();
			this.managedPanel3 = new Controls.ManagedPanel();
			this.labelSetDuration = new System.Windows.Forms.Label();
			this.dateTimePickerSetBegin = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerSetEnd = new System.Windows.Forms.DateTimePicker();
			this.listBoxCommands = new System.Windows.Forms.ListBox();
			this.dateTimePickerCommandTime = new System.Windows.Forms.DateTimePicker();
			this.checkedListBoxDays = new System.Windows.Forms.CheckedListBox();
			this.comboBoxCommandCH1 = new System.Windows.Forms.ComboBox();
			this.comboBoxCommandCH2 = new System.Windows.Forms.ComboBox();
			this.buttonCommandAdd = new System.Windows.Forms.Button();
			this.buttonCommandRemove = new System.Windows.Forms.Button();
			this.managedPanelHolidayCollection = new Controls.ManagedPanel();
			this.holidayCollectionControl1 = new WELTERIX.Controls.HolidayCollectionControl();
			this.managedPanelTimeSettings = new Controls.ManagedPanel();
			this.timeSettingsControl1 = new WELTERIX.Controls.TimeSettingsControl();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addCommandSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeCommandSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMain = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonPdf = new System.Windows.Forms.ToolStripButton();
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.loadToProgrammerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripStatusLabelMemory = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panelManagerDevice.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Size = new System.Drawing.Size(792, 520);
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			this.splitContainer1.Panel2.Controls.Add(this.panelManagerDevice);
			this.splitContainer1.SplitterDistance = 220;
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.Name = "treeView1";
			this.treeView1.Nodes.Add(new System.Windows.Forms.TreeNode("Urządzenie", new System.Windows.Forms.TreeNode[] {
			new System.Windows.Forms.TreeNode("Rozkazy świąteczne", 1, 1),
			new System.Windows.Forms.TreeNode("Zestawy rozkazów", 0, 0),
			new System.Windows.Forms.TreeNode("Lista świąt", 1, 1),
			new System.Windows.Forms.TreeNode("Zmiana czasu", 1, 1)}));
			this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			// 
			// imageList1
			// 
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelManagerDevice
			// 
			this.panelManagerDevice.Controls.Add(this.managedPanel1);
			this.panelManagerDevice.Controls.Add(this.managedPanel2);
			this.panelManagerDevice.Controls.Add(this.managedPanel3);
			this.panelManagerDevice.Controls.Add(this.managedPanelHolidayCollection);
			this.panelManagerDevice.Controls.Add(this.managedPanelTimeSettings);
			this.panelManagerDevice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelManagerDevice.Name = "panelManagerDevice";
			// 
			// managedPanel1
			// 
			this.managedPanel1.Controls.Add(this.labelDevice);
			this.managedPanel1.Controls.Add(this.labelMemory);
			this.managedPanel1.Controls.Add(this.labelCopyProgram);
			this.managedPanel1.Controls.Add(this.comboBox7);
			this.managedPanel1.Controls.Add(this.buttonCopyProgram);
			this.managedPanel1.Name = "managedPanel1";
			// 
			// labelDevice
			// 
			this.labelDevice.Location = new System.Drawing.Point(10, 10);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Size = new System.Drawing.Size(540, 50);
			// 
			// labelMemory
			// 
			this.labelMemory.Location = new System.Drawing.Point(10, 65);
			this.labelMemory.Name = "labelMemory";
			this.labelMemory.Size = new System.Drawing.Size(540, 20);
			// 
			// labelCopyProgram
			// 
			this.labelCopyProgram.AutoSize = true;
			this.labelCopyProgram.Location = new System.Drawing.Point(10, 100);
			this.labelCopyProgram.Name = "labelCopyProgram";
			this.labelCopyProgram.Text = "Kopiuj program z taryfy";
			// 
			// comboBox7
			// 
			this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox7.Location = new System.Drawing.Point(160, 96);
			this.comboBox7.Name = "comboBox7";
			this.comboBox7.Size = new System.Drawing.Size(150, 21);
			// 
			// buttonCopyProgram
			// 
			this.buttonCopyProgram.Location = new System.Drawing.Point(320, 95);
			this.buttonCopyProgram.Name = "buttonCopyProgram";
			this.buttonCopyProgram.Size = new System.Drawing.Size(90, 23);
			this.buttonCopyProgram.Text = "Kopiuj";
			this.buttonCopyProgram.Click += new System.EventHandler(this.buttonCopyProgram_Click);
			// 
			// managedPanel2
			// 
			this.managedPanel2.Controls.Add(this.listBoxHolidayCommands);
			this.managedPanel2.Controls.Add(this.dateTimePickerHolidayTime);
			this.managedPanel2.Controls.Add(this.comboBoxHolidayCH1);
			this.managedPanel2.Controls.Add(this.comboBoxHolidayCH2);
			this.managedPanel2.Controls.Add(this.buttonHolidayAdd);
			this.managedPanel2.Controls.Add(this.buttonHolidayRemove);
			this.managedPanel2.Name = "managedPanel2";
			// 
			// listBoxHolidayCommands
			// 
			this.listBoxHolidayCommands.Location = new System.Drawing.Point(10, 10);
			this.listBoxHolidayCommands.Name = "listBoxHolidayCommands";
			this.listBoxHolidayCommands.Size = new System.Drawing.Size(400, 300);
			// 
			// dateTimePickerHolidayTime
			// 
			this.dateTimePickerHolidayTime.CustomFormat = "HH:mm";
			this.dateTimePickerHolidayTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerHolidayTime.Location = new System.Drawing.Point(10, 320);
			this.dateTimePickerHolidayTime.Name = "dateTimePickerHolidayTime";
			this.dateTimePickerHolidayTime.ShowUpDown = true;
			this.dateTimePickerHolidayTime.Size = new System.Drawing.Size(70, 20);
			// 
			// comboBoxHolidayCH1
			// 
			this.comboBoxHolidayCH1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHolidayCH1.Location = new System.Drawing.Point(90, 320);
			this.comboBoxHolidayCH1.Name = "comboBoxHolidayCH1";
			this.comboBoxHolidayCH1.Size = new System.Drawing.Size(100, 21);
			// 
			// comboBoxHolidayCH2
			// 
			this.comboBoxHolidayCH2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxHolidayCH2.Location = new System.Drawing.Point(200, 320);
			this.comboBoxHolidayCH2.Name = "comboBoxHolidayCH2";
			this.comboBoxHolidayCH2.Size = new System.Drawing.Size(100, 21);
			// 
			// buttonHolidayAdd
			// 
			this.buttonHolidayAdd.Location = new System.Drawing.Point(10, 350);
			this.buttonHolidayAdd.Name = "buttonHolidayAdd";
			this.buttonHolidayAdd.Size = new System.Drawing.Size(90, 23);
			this.buttonHolidayAdd.Text = "Dodaj";
			this.buttonHolidayAdd.Click += new System.EventHandler(this.buttonHolidayAdd_Click);
			// 
			// buttonHolidayRemove
			// 
			this.buttonHolidayRemove.Location = new System.Drawing.Point(110, 350);
			this.buttonHolidayRemove.Name = "buttonHolidayRemove";
			this.buttonHolidayRemove.Size = new System.Drawing.Size(90, 23);
			this.buttonHolidayRemove.Text = "Usuń";
			this.buttonHolidayRemove.Click += new System.EventHandler(this.buttonHolidayRemove_Click);
			// 
			// managedPanel3
			// 
			this.managedPanel3.Controls.Add(this.labelSetDuration);
			this.managedPanel3.Controls.Add(this.dateTimePickerSetBegin);
			this.managedPanel3.Controls.Add(this.dateTimePickerSetEnd);
			this.managedPanel3.Controls.Add(this.listBoxCommands);
			this.managedPanel3.Controls.Add(this.dateTimePickerCommandTime);
			this.managedPanel3.Controls.Add(this.checkedListBoxDays);
			this.managedPanel3.Controls.Add(this.comboBoxCommandCH1);
			this.managedPanel3.Controls.Add(this.comboBoxCommandCH2);
			this.managedPanel3.Controls.Add(this.buttonCommandAdd);
			this.managedPanel3.Controls.Add(this.buttonCommandRemove);
			this.managedPanel3.Name = "managedPanel3";
			// 
			// labelSetDuration
			// 
			this.labelSetDuration.AutoSize = true;
			this.labelSetDuration.Location = new System.Drawing.Point(10, 14);
			this.labelSetDuration.Name = "labelSetDuration";
			this.labelSetDuration.Text = "Obowiązuje od - do";
			// 
			// dateTimePickerSetBegin
			// 
			this.dateTimePickerSetBegin.CustomFormat = "d MMMM";
			this.dateTimePickerSetBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerSetBegin.Location = new System.Drawing.Point(130, 10);
			this.dateTimePickerSetBegin.Name = "dateTimePickerSetBegin";
			this.dateTimePickerSetBegin.Size = new System.Drawing.Size(120, 20);
			this.dateTimePickerSetBegin.ValueChanged += new System.EventHandler(this.dateTimePickerSet_ValueChanged);
			// 
			// dateTimePickerSetEnd
			// 
			this.dateTimePickerSetEnd.CustomFormat = "d MMMM";
			this.dateTimePickerSetEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerSetEnd.Location = new System.Drawing.Point(260, 10);
			this.dateTimePickerSetEnd.Name = "dateTimePickerSetEnd";
			this.dateTimePickerSetEnd.Size = new System.Drawing.Size(120, 20);
			this.dateTimePickerSetEnd.ValueChanged += new System.EventHandler(this.dateTimePickerSet_ValueChanged);
			// 
			// listBoxCommands
			// 
			this.listBoxCommands.Location = new System.Drawing.Point(10, 40);
			this.listBoxCommands.Name = "listBoxCommands";
			this.listBoxCommands.Size = new System.Drawing.Size(400, 270);
			// 
			// dateTimePickerCommandTime
			// 
			this.dateTimePickerCommandTime.CustomFormat = "HH:mm";
			this.dateTimePickerCommandTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerCommandTime.Location = new System.Drawing.Point(10, 320);
			this.dateTimePickerCommandTime.Name = "dateTimePickerCommandTime";
			this.dateTimePickerCommandTime.ShowUpDown = true;
			this.dateTimePickerCommandTime.Size = new System.Drawing.Size(70, 20);
			// 
			// checkedListBoxDays
			// 
			this.checkedListBoxDays.CheckOnClick = true;
			this.checkedListBoxDays.Items.AddRange(new object[] {
			"poniedziałek",
			"wtorek",
			"środa",
			"czwartek",
			"piątek",
			"sobota",
			"niedziela"});
			this.checkedListBoxDays.Location = new System.Drawing.Point(420, 40);
			this.checkedListBoxDays.Name = "checkedListBoxDays";
			this.checkedListBoxDays.Size = new System.Drawing.Size(120, 120);
			// 
			// comboBoxCommandCH1
			// 
			this.comboBoxCommandCH1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCommandCH1.Location = new System.Drawing.Point(90, 320);
			this.comboBoxCommandCH1.Name = "comboBoxCommandCH1";
			this.comboBoxCommandCH1.Size = new System.Drawing.Size(100, 21);
			// 
			// comboBoxCommandCH2
			// 
			this.comboBoxCommandCH2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCommandCH2.Location = new System.Drawing.Point(200, 320);
			this.comboBoxCommandCH2.Name = "comboBoxCommandCH2";
			this.comboBoxCommandCH2.Size = new System.Drawing.Size(100, 21);
			// 
			// buttonCommandAdd
			// 
			this.buttonCommandAdd.Location = new System.Drawing.Point(10, 350);
			this.buttonCommandAdd.Name = "buttonCommandAdd";
			this.buttonCommandAdd.Size = new System.Drawing.Size(90, 23);
			this.buttonCommandAdd.Text = "Dodaj";
			this.buttonCommandAdd.Click += new System.EventHandler(this.buttonCommandAdd_Click);
			// 
			// buttonCommandRemove
			// 
			this.buttonCommandRemove.Location = new System.Drawing.Point(110, 350);
			this.buttonCommandRemove.Name = "buttonCommandRemove";
			this.buttonCommandRemove.Size = new System.Drawing.Size(90, 23);
			this.buttonCommandRemove.Text = "Usuń";
			this.buttonCommandRemove.Click += new System.EventHandler(this.buttonCommandRemove_Click);
			// 
			// managedPanelHolidayCollection
			// 
			this.managedPanelHolidayCollection.Controls.Add(this.holidayCollectionControl1);
			this.managedPanelHolidayCollection.Name = "managedPanelHolidayCollection";
			// 
			// holidayCollectionControl1
			// 
			this.holidayCollectionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.holidayCollectionControl1.Name = "holidayCollectionControl1";
			// 
			// managedPanelTimeSettings
			// 
			this.managedPanelTimeSettings.Controls.Add(this.timeSettingsControl1);
			this.managedPanelTimeSettings.Name = "managedPanelTimeSettings";
			// 
			// timeSettingsControl1
			// 
			this.timeSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.timeSettingsControl1.Name = "timeSettingsControl1";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addCommandSetToolStripMenuItem,
			this.removeCommandSetToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// addCommandSetToolStripMenuItem
			// 
			this.addCommandSetToolStripMenuItem.Name = "addCommandSetToolStripMenuItem";
			this.addCommandSetToolStripMenuItem.Text = "Dodaj zestaw rozkazów";
			this.addCommandSetToolStripMenuItem.Click += new System.EventHandler(this.addCommandSetToolStripMenuItem_Click);
			// 
			// removeCommandSetToolStripMenuItem
			// 
			this.removeCommandSetToolStripMenuItem.Name = "removeCommandSetToolStripMenuItem";
			this.removeCommandSetToolStripMenuItem.Text = "Usuń wybrany zestaw rozkazów";
			this.removeCommandSetToolStripMenuItem.Click += new System.EventHandler(this.removeCommandSetToolStripMenuItem_Click);
			// 
			// toolStripMain
			// 
			this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonSave,
			this.toolStripButtonSaveAs,
			this.toolStripButtonPdf});
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Visible = false;
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Text = "Zapisz";
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			// 
			// toolStripButtonSaveAs
			// 
			this.toolStripButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonSaveAs.Name = "toolStripButtonSaveAs";
			this.toolStripButtonSaveAs.Text = "Zapisz jako...";
			this.toolStripButtonSaveAs.Click += new System.EventHandler(this.toolStripButtonSaveAs_Click);
			// 
			// toolStripButtonPdf
			// 
			this.toolStripButtonPdf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonPdf.Name = "toolStripButtonPdf";
			this.toolStripButtonPdf.Text = "Raport PDF";
			this.toolStripButtonPdf.Click += new System.EventHandler(this.toolStripButtonPdf_Click);
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabelMemory});
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Visible = false;
			// 
			// toolStripStatusLabelMemory
			// 
			this.toolStripStatusLabelMemory.Name = "toolStripStatusLabelMemory";
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem});
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Visible = false;
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.saveToolStripMenuItem,
			this.saveAsToolStripMenuItem,
			this.toolStripSeparator1,
			this.loadToProgrammerToolStripMenuItem});
			this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "Plik";
			this.saveToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.saveToolStripMenuItem.MergeIndex = 2;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Text = "Zapisz";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			this.saveAsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.saveAsToolStripMenuItem.MergeIndex = 3;
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Text = "Zapisz jako...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonSaveAs_Click);
			this.toolStripSeparator1.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.toolStripSeparator1.MergeIndex = 4;
			this.loadToProgrammerToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.loadToProgrammerToolStripMenuItem.MergeIndex = 5;
			this.loadToProgrammerToolStripMenuItem.Name = "loadToProgrammerToolStripMenuItem";
			this.loadToProgrammerToolStripMenuItem.Text = "Załaduj do programatora...";
			this.loadToProgrammerToolStripMenuItem.Click += new System.EventHandler(this.loadToProgrammerToolStripMenuItem_Click);
			// 
			// FormWELTERIXTariff
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStripMain);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.menuStripMain);
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "FormWELTERIXTariff";
			this.Text = "Konfiguracja przełącznika czasowego typu";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panelManagerDevice.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		protected System.Windows.Forms.SplitContainer splitContainer1;
		protected System.Windows.Forms.ElraRenTreeView treeView1;
		protected System.Windows.Forms.ImageList imageList1;
		protected Controls.PanelManager panelManagerDevice;
		protected Controls.ManagedPanel managedPanel1;
		private System.Windows.Forms.Label labelDevice;
		private System.Windows.Forms.Label labelMemory;
		private System.Windows.Forms.Label labelCopyProgram;
		protected System.Windows.Forms.ComboBox comboBox7;
		private System.Windows.Forms.Button buttonCopyProgram;
		protected Controls.ManagedPanel managedPanel2;
		private System.Windows.Forms.ListBox listBoxHolidayCommands;
		private System.Windows.Forms.DateTimePicker dateTimePickerHolidayTime;
		private System.Windows.Forms.ComboBox comboBoxHolidayCH1;
		private System.Windows.Forms.ComboBox comboBoxHolidayCH2;
		private System.Windows.Forms.Button buttonHolidayAdd;
		private System.Windows.Forms.Button buttonHolidayRemove;
		protected Controls.ManagedPanel managedPanel3;
		private System.Windows.Forms.Label labelSetDuration;
		private System.Windows.Forms.DateTimePicker dateTimePickerSetBegin;
		private System.Windows.Forms.DateTimePicker dateTimePickerSetEnd;
		private System.Windows.Forms.ListBox listBoxCommands;
		private System.Windows.Forms.DateTimePicker dateTimePickerCommandTime;
		private System.Windows.Forms.CheckedListBox checkedListBoxDays;
		private System.Windows.Forms.ComboBox comboBoxCommandCH1;
		private System.Windows.Forms.ComboBox comboBoxCommandCH2;
		private System.Windows.Forms.Button buttonCommandAdd;
		private System.Windows.Forms.Button buttonCommandRemove;
		protected Controls.ManagedPanel managedPanelHolidayCollection;
		private WELTERIX.Controls.HolidayCollectionControl holidayCollectionControl1;
		protected Controls.ManagedPanel managedPanelTimeSettings;
		private WELTERIX.Controls.TimeSettingsControl timeSettingsControl1;
		protected System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem addCommandSetToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeCommandSetToolStripMenuItem;
		protected System.Windows.Forms.ToolStrip toolStripMain;
		private System.Windows.Forms.ToolStripButton toolStripButtonSave;
		private System.Windows.Forms.ToolStripButton toolStripButtonSaveAs;
		private System.Windows.Forms.ToolStripButton toolStripButtonPdf;
		protected System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMemory;
		private System.Windows.Forms.MenuStrip menuStripMain;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem loadToProgrammerToolStripMenuItem;
	}
}
