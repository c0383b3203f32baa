namespace ElraRen.Forms
{
    partial class FormSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Język");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Lista świąt");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Połączenie");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Hasło");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.checkBoxUseNullPassword = new System.Windows.Forms.CheckBox();
            this.buttonChange = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxPassword = new System.Windows.Forms.GroupBox();
            this.radioButtonUseSavedPassword = new System.Windows.Forms.RadioButton();
            this.radioButtonAskPassword = new System.Windows.Forms.RadioButton();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelHolidayFileLastActualizationValue = new System.Windows.Forms.Label();
            this.labelHolidayFileLanguageValue = new System.Windows.Forms.Label();
            this.labelHolidayFileActualization = new System.Windows.Forms.Label();
            this.labelHolidayFileLanguage = new System.Windows.Forms.Label();
            this.labelHolidayFileInfo = new System.Windows.Forms.Label();
            this.labelDefaultHolidayFileName = new System.Windows.Forms.Label();
            this.comboBoxHolidayFile = new System.Windows.Forms.ComboBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panelManager1 = new Controls.PanelManager();
            this.ManagedPanelLanguage = new Controls.ManagedPanel();
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.labelChooseLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.ManagedPanelHolidays = new Controls.ManagedPanel();
            this.ManagedPanelConnection = new Controls.ManagedPanel();
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.pictureBoxConnectionImage = new System.Windows.Forms.PictureBox();
            this.labelConnectionWarning = new System.Windows.Forms.Label();
            this.radioButtonConnectionUsb = new System.Windows.Forms.RadioButton();
            this.radioButtonConnectionCom = new System.Windows.Forms.RadioButton();
            this.panelManager2 = new Controls.PanelManager();
            this.ManagedPanelConnectionCom = new Controls.ManagedPanel();
            this.comboBoxComPort = new System.Windows.Forms.ComboBox();
            this.labelActualPortCom = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelConnectUsingComPort = new System.Windows.Forms.Label();
            this.ManagedPanelConnectionUsb = new Controls.ManagedPanel();
            this.labelConnectUsingPort = new System.Windows.Forms.Label();
            this.ManagedPanelSecurity = new Controls.ManagedPanel();
            this.groupBoxPassword.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelManager1.SuspendLayout();
            this.ManagedPanelLanguage.SuspendLayout();
            this.groupBoxLanguage.SuspendLayout();
            this.ManagedPanelHolidays.SuspendLayout();
            this.ManagedPanelConnection.SuspendLayout();
            this.groupBoxConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectionImage)).BeginInit();
            this.panelManager2.SuspendLayout();
            this.ManagedPanelConnectionCom.SuspendLayout();
            this.ManagedPanelSecurity.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxUseNullPassword
            // 
            this.checkBoxUseNullPassword.AutoSize = true;
            this.checkBoxUseNullPassword.Enabled = false;
            this.checkBoxUseNullPassword.Location = new System.Drawing.Point(216, 72);
            this.checkBoxUseNullPassword.Name = "checkBoxUseNullPassword";
            this.checkBoxUseNullPassword.Size = new System.Drawing.Size(117, 17);
            this.checkBoxUseNullPassword.TabIndex = 0;
            this.checkBoxUseNullPassword.Text = "Użyj pustego hasła";
            this.checkBoxUseNullPassword.UseVisualStyleBackColor = true;
            this.checkBoxUseNullPassword.CheckedChanged += new System.EventHandler(this.checkBoxUseNullPassword_CheckedChanged);
            // 
            // buttonChange
            // 
            this.buttonChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChange.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonChange.Location = new System.Drawing.Point(433, 290);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(75, 23);
            this.buttonChange.TabIndex = 1;
            this.buttonChange.Text = "Zmień";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(514, 290);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Anuluj";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxPassword
            // 
            this.groupBoxPassword.Controls.Add(this.checkBoxUseNullPassword);
            this.groupBoxPassword.Controls.Add(this.radioButtonUseSavedPassword);
            this.groupBoxPassword.Controls.Add(this.radioButtonAskPassword);
            this.groupBoxPassword.Controls.Add(this.labelPassword);
            this.groupBoxPassword.Controls.Add(this.textBoxPassword);
            this.groupBoxPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPassword.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPassword.Name = "groupBoxPassword";
            this.groupBoxPassword.Size = new System.Drawing.Size(398, 279);
            this.groupBoxPassword.TabIndex = 1;
            this.groupBoxPassword.TabStop = false;
            this.groupBoxPassword.Text = "Hasło";
            // 
            // radioButtonUseSavedPassword
            // 
            this.radioButtonUseSavedPassword.AutoSize = true;
            this.radioButtonUseSavedPassword.Location = new System.Drawing.Point(6, 47);
            this.radioButtonUseSavedPassword.Name = "radioButtonUseSavedPassword";
            this.radioButtonUseSavedPassword.Size = new System.Drawing.Size(192, 17);
            this.radioButtonUseSavedPassword.TabIndex = 5;
            this.radioButtonUseSavedPassword.TabStop = true;
            this.radioButtonUseSavedPassword.Text = "Użyj hasła zapisanego w programie";
            this.radioButtonUseSavedPassword.UseVisualStyleBackColor = true;
            this.radioButtonUseSavedPassword.CheckedChanged += new System.EventHandler(this.radioButtonUseSavedPassword_CheckedChanged);
            // 
            // radioButtonAskPassword
            // 
            this.radioButtonAskPassword.AutoSize = true;
            this.radioButtonAskPassword.Location = new System.Drawing.Point(6, 24);
            this.radioButtonAskPassword.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.radioButtonAskPassword.Name = "radioButtonAskPassword";
            this.radioButtonAskPassword.Size = new System.Drawing.Size(231, 17);
            this.radioButtonAskPassword.TabIndex = 4;
            this.radioButtonAskPassword.TabStop = true;
            this.radioButtonAskPassword.Text = "Pytaj o hasło przy każdej próbie połączenia";
            this.radioButtonAskPassword.UseVisualStyleBackColor = true;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Enabled = false;
            this.labelPassword.Location = new System.Drawing.Point(22, 73);
            this.labelPassword.Margin = new System.Windows.Forms.Padding(3);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(36, 13);
            this.labelPassword.TabIndex = 3;
            this.labelPassword.Text = "Hasło";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Enabled = false;
            this.textBoxPassword.Location = new System.Drawing.Point(110, 70);
            this.textBoxPassword.MaxLength = 8;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.ShortcutsEnabled = false;
            this.textBoxPassword.Size = new System.Drawing.Size(100, 20);
            this.textBoxPassword.TabIndex = 2;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelHolidayFileLastActualizationValue);
            this.groupBox2.Controls.Add(this.labelHolidayFileLanguageValue);
            this.groupBox2.Controls.Add(this.labelHolidayFileActualization);
            this.groupBox2.Controls.Add(this.labelHolidayFileLanguage);
            this.groupBox2.Controls.Add(this.labelHolidayFileInfo);
            this.groupBox2.Controls.Add(this.labelDefaultHolidayFileName);
            this.groupBox2.Controls.Add(this.comboBoxHolidayFile);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(398, 279);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Wybór domyślnej listy świąt";
            // 
            // labelHolidayFileLastActualizationValue
            // 
            this.labelHolidayFileLastActualizationValue.AutoSize = true;
            this.labelHolidayFileLastActualizationValue.Location = new System.Drawing.Point(120, 109);
            this.labelHolidayFileLastActualizationValue.Name = "labelHolidayFileLastActualizationValue";
            this.labelHolidayFileLastActualizationValue.Size = new System.Drawing.Size(61, 13);
            this.labelHolidayFileLastActualizationValue.TabIndex = 6;
            this.labelHolidayFileLastActualizationValue.Text = "2010-10-10";
            // 
            // labelHolidayFileLanguageValue
            // 
            this.labelHolidayFileLanguageValue.AutoSize = true;
            this.labelHolidayFileLanguageValue.Location = new System.Drawing.Point(120, 87);
            this.labelHolidayFileLanguageValue.Name = "labelHolidayFileLanguageValue";
            this.labelHolidayFileLanguageValue.Size = new System.Drawing.Size(20, 13);
            this.labelHolidayFileLanguageValue.TabIndex = 5;
            this.labelHolidayFileLanguageValue.Text = "PL";
            // 
            // labelHolidayFileActualization
            // 
            this.labelHolidayFileActualization.AutoSize = true;
            this.labelHolidayFileActualization.Location = new System.Drawing.Point(6, 109);
            this.labelHolidayFileActualization.Name = "labelHolidayFileActualization";
            this.labelHolidayFileActualization.Size = new System.Drawing.Size(64, 13);
            this.labelHolidayFileActualization.TabIndex = 4;
            this.labelHolidayFileActualization.Text = "Aktualizacja";
            // 
            // labelHolidayFileLanguage
            // 
            this.labelHolidayFileLanguage.AutoSize = true;
            this.labelHolidayFileLanguage.Location = new System.Drawing.Point(6, 87);
            this.labelHolidayFileLanguage.Name = "labelHolidayFileLanguage";
            this.labelHolidayFileLanguage.Size = new System.Drawing.Size(34, 13);
            this.labelHolidayFileLanguage.TabIndex = 3;
            this.labelHolidayFileLanguage.Text = "Język";
            // 
            // labelHolidayFileInfo
            // 
            this.labelHolidayFileInfo.AutoSize = true;
            this.labelHolidayFileInfo.Location = new System.Drawing.Point(6, 62);
            this.labelHolidayFileInfo.Name = "labelHolidayFileInfo";
            this.labelHolidayFileInfo.Size = new System.Drawing.Size(93, 13);
            this.labelHolidayFileInfo.TabIndex = 2;
            this.labelHolidayFileInfo.Text = "Informacje o pliku:";
            // 
            // labelDefaultHolidayFileName
            // 
            this.labelDefaultHolidayFileName.AutoSize = true;
            this.labelDefaultHolidayFileName.Location = new System.Drawing.Point(6, 24);
            this.labelDefaultHolidayFileName.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelDefaultHolidayFileName.Name = "labelDefaultHolidayFileName";
            this.labelDefaultHolidayFileName.Size = new System.Drawing.Size(172, 13);
            this.labelDefaultHolidayFileName.TabIndex = 1;
            this.labelDefaultHolidayFileName.Text = "Załaduj domyślną listę świąt z pliku";
            // 
            // comboBoxHolidayFile
            // 
            this.comboBoxHolidayFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxHolidayFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHolidayFile.FormattingEnabled = true;
            this.comboBoxHolidayFile.Location = new System.Drawing.Point(221, 21);
            this.comboBoxHolidayFile.Name = "comboBoxHolidayFile";
            this.comboBoxHolidayFile.Size = new System.Drawing.Size(171, 21);
            this.comboBoxHolidayFile.TabIndex = 0;
            this.comboBoxHolidayFile.SelectedIndexChanged += new System.EventHandler(this.comboBoxHolidayFile_SelectedIndexChanged);
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.Location = new System.Drawing.Point(5, 5);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "Node0";
            treeNode1.Text = "Język";
            treeNode2.Name = "Node1";
            treeNode2.Text = "Lista świąt";
            treeNode3.Name = "Node2";
            treeNode3.Text = "Połączenie";
            treeNode4.Name = "Node0";
            treeNode4.Text = "Hasło";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            this.treeView1.Size = new System.Drawing.Size(180, 279);
            this.treeView1.TabIndex = 6;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panelManager1
            // 
            this.panelManager1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelManager1.Controls.Add(this.ManagedPanelLanguage);
            this.panelManager1.Controls.Add(this.ManagedPanelHolidays);
            this.panelManager1.Controls.Add(this.ManagedPanelConnection);
            this.panelManager1.Controls.Add(this.ManagedPanelSecurity);
            this.panelManager1.Location = new System.Drawing.Point(191, 5);
            this.panelManager1.Name = "panelManager1";
            this.panelManager1.SelectedIndex = 2;
            this.panelManager1.SelectedPanel = this.ManagedPanelConnection;
            this.panelManager1.Size = new System.Drawing.Size(398, 279);
            this.panelManager1.TabIndex = 7;
            // 
            // ManagedPanelLanguage
            // 
            this.ManagedPanelLanguage.Controls.Add(this.groupBoxLanguage);
            this.ManagedPanelLanguage.Location = new System.Drawing.Point(0, 0);
            this.ManagedPanelLanguage.Name = "ManagedPanelLanguage";
            this.ManagedPanelLanguage.Size = new System.Drawing.Size(398, 279);
            this.ManagedPanelLanguage.Text = "Language";
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.labelChooseLanguage);
            this.groupBoxLanguage.Controls.Add(this.comboBoxLanguage);
            this.groupBoxLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLanguage.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new System.Drawing.Size(398, 279);
            this.groupBoxLanguage.TabIndex = 0;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "Język";
            // 
            // labelChooseLanguage
            // 
            this.labelChooseLanguage.AutoSize = true;
            this.labelChooseLanguage.Location = new System.Drawing.Point(6, 24);
            this.labelChooseLanguage.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelChooseLanguage.Name = "labelChooseLanguage";
            this.labelChooseLanguage.Size = new System.Drawing.Size(141, 13);
            this.labelChooseLanguage.TabIndex = 1;
            this.labelChooseLanguage.Text = "Język interfejsu użytkownika";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            "Polski"});
            this.comboBoxLanguage.Location = new System.Drawing.Point(215, 21);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(171, 21);
            this.comboBoxLanguage.TabIndex = 0;
            // 
            // ManagedPanelHolidays
            // 
            this.ManagedPanelHolidays.Controls.Add(this.groupBox2);
            this.ManagedPanelHolidays.Location = new System.Drawing.Point(0, 0);
            this.ManagedPanelHolidays.Name = "ManagedPanelHolidays";
            this.ManagedPanelHolidays.Size = new System.Drawing.Size(398, 279);
            this.ManagedPanelHolidays.Text = "managedPanel2";
            // 
            // ManagedPanelConnection
            // 
            this.ManagedPanelConnection.Controls.Add(this.groupBoxConnection);
            this.ManagedPanelConnection.Location = new System.Drawing.Point(0, 0);
            this.ManagedPanelConnection.Name = "ManagedPanelConnection";
            this.ManagedPanelConnection.Size = new System.Drawing.Size(398, 279);
            this.ManagedPanelConnection.Text = "managedPanel1";
            // 
            // groupBoxConnection
            // 
            this.groupBoxConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxConnection.Controls.Add(this.pictureBoxConnectionImage);
            this.groupBoxConnection.Controls.Add(this.labelConnectionWarning);
            this.groupBoxConnection.Controls.Add(this.radioButtonConnectionUsb);
            this.groupBoxConnection.Controls.Add(this.radioButtonConnectionCom);
            this.groupBoxConnection.Controls.Add(this.panelManager2);
            this.groupBoxConnection.Controls.Add(this.labelConnectUsingPort);
            this.groupBoxConnection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(398, 279);
            this.groupBoxConnection.TabIndex = 0;
            this.groupBoxConnection.TabStop = false;
            this.groupBoxConnection.Text = "Połączenie";
            // 
            // pictureBoxConnectionImage
            // 
            this.pictureBoxConnectionImage.Image = global::ElraRen.Properties.Resources.Warning2;
            this.pictureBoxConnectionImage.Location = new System.Drawing.Point(6, 247);
            this.pictureBoxConnectionImage.Name = "pictureBoxConnectionImage";
            this.pictureBoxConnectionImage.Size = new System.Drawing.Size(26, 26);
            this.pictureBoxConnectionImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxConnectionImage.TabIndex = 6;
            this.pictureBoxConnectionImage.TabStop = false;
            this.pictureBoxConnectionImage.Visible = false;
            // 
            // labelConnectionWarning
            // 
            this.labelConnectionWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelConnectionWarning.Location = new System.Drawing.Point(38, 247);
            this.labelConnectionWarning.Margin = new System.Windows.Forms.Padding(3);
            this.labelConnectionWarning.Name = "labelConnectionWarning";
            this.labelConnectionWarning.Size = new System.Drawing.Size(354, 26);
            this.labelConnectionWarning.TabIndex = 5;
            this.labelConnectionWarning.Text = "Uwaga: Ustawienia połączenia można edytować tylko wtedy, gdy programator nie jest podłączony.";
            this.labelConnectionWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelConnectionWarning.Visible = false;
            // 
            // radioButtonConnectionUsb
            // 
            this.radioButtonConnectionUsb.AutoSize = true;
            this.radioButtonConnectionUsb.Location = new System.Drawing.Point(9, 66);
            this.radioButtonConnectionUsb.Name = "radioButtonConnectionUsb";
            this.radioButtonConnectionUsb.Size = new System.Drawing.Size(47, 17);
            this.radioButtonConnectionUsb.TabIndex = 4;
            this.radioButtonConnectionUsb.Text = "USB";
            this.radioButtonConnectionUsb.UseVisualStyleBackColor = true;
            this.radioButtonConnectionUsb.CheckedChanged += new System.EventHandler(this.radioButtonConnectionUsb_CheckedChanged);
            // 
            // radioButtonConnectionCom
            // 
            this.radioButtonConnectionCom.AutoSize = true;
            this.radioButtonConnectionCom.Checked = true;
            this.radioButtonConnectionCom.Location = new System.Drawing.Point(9, 43);
            this.radioButtonConnectionCom.Name = "radioButtonConnectionCom";
            this.radioButtonConnectionCom.Size = new System.Drawing.Size(49, 17);
            this.radioButtonConnectionCom.TabIndex = 3;
            this.radioButtonConnectionCom.TabStop = true;
            this.radioButtonConnectionCom.Text = "COM";
            this.radioButtonConnectionCom.UseVisualStyleBackColor = true;
            this.radioButtonConnectionCom.CheckedChanged += new System.EventHandler(this.radioButtonConnectionCom_CheckedChanged);
            // 
            // panelManager2
            // 
            this.panelManager2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelManager2.Controls.Add(this.ManagedPanelConnectionCom);
            this.panelManager2.Controls.Add(this.ManagedPanelConnectionUsb);
            this.panelManager2.Location = new System.Drawing.Point(4, 89);
            this.panelManager2.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.panelManager2.Name = "panelManager2";
            this.panelManager2.SelectedIndex = 0;
            this.panelManager2.SelectedPanel = this.ManagedPanelConnectionCom;
            this.panelManager2.Size = new System.Drawing.Size(390, 152);
            this.panelManager2.TabIndex = 2;
            // 
            // ManagedPanelConnectionCom
            // 
            this.ManagedPanelConnectionCom.Controls.Add(this.comboBoxComPort);
            this.ManagedPanelConnectionCom.Controls.Add(this.labelActualPortCom);
            this.ManagedPanelConnectionCom.Controls.Add(this.label10);
            this.ManagedPanelConnectionCom.Controls.Add(this.labelConnectUsingComPort);
            this.ManagedPanelConnectionCom.Location = new System.Drawing.Point(0, 0);
            this.ManagedPanelConnectionCom.Name = "ManagedPanelConnectionCom";
            this.ManagedPanelConnectionCom.Size = new System.Drawing.Size(390, 152);
            this.ManagedPanelConnectionCom.Text = "managedPanel1";
            // 
            // comboBoxComPort
            // 
            this.comboBoxComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComPort.FormattingEnabled = true;
            this.comboBoxComPort.Location = new System.Drawing.Point(266, 37);
            this.comboBoxComPort.Name = "comboBoxComPort";
            this.comboBoxComPort.Size = new System.Drawing.Size(121, 21);
            this.comboBoxComPort.Sorted = true;
            this.comboBoxComPort.TabIndex = 3;
            // 
            // labelActualPortCom
            // 
            this.labelActualPortCom.AutoSize = true;
            this.labelActualPortCom.Location = new System.Drawing.Point(3, 8);
            this.labelActualPortCom.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelActualPortCom.Name = "labelActualPortCom";
            this.labelActualPortCom.Size = new System.Drawing.Size(178, 13);
            this.labelActualPortCom.TabIndex = 0;
            this.labelActualPortCom.Text = "Aktualnie ustawiony port szeregowy:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(263, 8);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.label10.Name = "label10";
            this.label10.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label10.Size = new System.Drawing.Size(124, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "COM";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelConnectUsingComPort
            // 
            this.labelConnectUsingComPort.AutoSize = true;
            this.labelConnectUsingComPort.Location = new System.Drawing.Point(3, 40);
            this.labelConnectUsingComPort.Margin = new System.Windows.Forms.Padding(3, 16, 3, 3);
            this.labelConnectUsingComPort.Name = "labelConnectUsingComPort";
            this.labelConnectUsingComPort.Size = new System.Drawing.Size(115, 13);
            this.labelConnectUsingComPort.TabIndex = 2;
            this.labelConnectUsingComPort.Text = "Połącz używając portu";
            // 
            // ManagedPanelConnectionUsb
            // 
            this.ManagedPanelConnectionUsb.Location = new System.Drawing.Point(0, 0);
            this.ManagedPanelConnectionUsb.Name = "ManagedPanelConnectionUsb";
            this.ManagedPanelConnectionUsb.Size = new System.Drawing.Size(390, 152);
            this.ManagedPanelConnectionUsb.Text = "managedPanel2";
            // 
            // labelConnectUsingPort
            // 
            this.labelConnectUsingPort.AutoSize = true;
            this.labelConnectUsingPort.Location = new System.Drawing.Point(6, 24);
            this.labelConnectUsingPort.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelConnectUsingPort.Name = "labelConnectUsingPort";
            this.labelConnectUsingPort.Size = new System.Drawing.Size(196, 13);
            this.labelConnectUsingPort.TabIndex = 0;
            this.labelConnectUsingPort.Text = "Połącz z programatorem używając portu";
            // 
            // ManagedPanelSecurity
            // 
            this.ManagedPanelSecurity.Controls.Add(this.groupBoxPassword);
            this.ManagedPanelSecurity.Location = new System.Drawing.Point(0, 0);
            this.ManagedPanelSecurity.Name = "ManagedPanelSecurity";
            this.ManagedPanelSecurity.Size = new System.Drawing.Size(398, 279);
            this.ManagedPanelSecurity.Text = "managedPanel1";
            // 
            // FormSettings
            // 
            this.AcceptButton = this.buttonChange;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(594, 318);
            this.Controls.Add(this.panelManager1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonChange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia";
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.groupBoxPassword.ResumeLayout(false);
            this.groupBoxPassword.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panelManager1.ResumeLayout(false);
            this.ManagedPanelLanguage.ResumeLayout(false);
            this.groupBoxLanguage.ResumeLayout(false);
            this.groupBoxLanguage.PerformLayout();
            this.ManagedPanelHolidays.ResumeLayout(false);
            this.ManagedPanelConnection.ResumeLayout(false);
            this.groupBoxConnection.ResumeLayout(false);
            this.groupBoxConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectionImage)).EndInit();
            this.panelManager2.ResumeLayout(false);
            this.ManagedPanelConnectionCom.ResumeLayout(false);
            this.ManagedPanelConnectionCom.PerformLayout();
            this.ManagedPanelSecurity.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox checkBoxUseNullPassword;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelHolidayFileInfo;
        private System.Windows.Forms.Label labelDefaultHolidayFileName;
        private System.Windows.Forms.ComboBox comboBoxHolidayFile;
        private System.Windows.Forms.Label labelHolidayFileActualization;
        private System.Windows.Forms.Label labelHolidayFileLanguage;
        private System.Windows.Forms.TreeView treeView1;
        private Controls.PanelManager panelManager1;
        private Controls.ManagedPanel ManagedPanelLanguage;
        private Controls.ManagedPanel ManagedPanelHolidays;
        private Controls.ManagedPanel ManagedPanelSecurity;
        private System.Windows.Forms.GroupBox groupBoxLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private Controls.ManagedPanel ManagedPanelConnection;
        private System.Windows.Forms.GroupBox groupBoxConnection;
        private System.Windows.Forms.Label labelConnectUsingPort;
        private Controls.PanelManager panelManager2;
        private Controls.ManagedPanel ManagedPanelConnectionCom;
        private Controls.ManagedPanel ManagedPanelConnectionUsb;
        private System.Windows.Forms.RadioButton radioButtonConnectionCom;
        private System.Windows.Forms.RadioButton radioButtonConnectionUsb;
        private System.Windows.Forms.Label labelChooseLanguage;
        private System.Windows.Forms.Label labelConnectUsingComPort;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelActualPortCom;
        private System.Windows.Forms.ComboBox comboBoxComPort;
        private System.Windows.Forms.Label labelHolidayFileLastActualizationValue;
        private System.Windows.Forms.Label labelHolidayFileLanguageValue;
        private System.Windows.Forms.RadioButton radioButtonUseSavedPassword;
        private System.Windows.Forms.RadioButton radioButtonAskPassword;
        private System.Windows.Forms.Label labelConnectionWarning;
        private System.Windows.Forms.PictureBox pictureBoxConnectionImage;
    }
}
