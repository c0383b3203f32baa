namespace ElraRen.Forms
{
    public partial class FormTTCA03 : FormWELTERIXAstro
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
            this.treeView1 = new System.Windows.Forms.ElraRenTreeView();
            this.PanelLocalization = new Controls.ManagedPanel();
            this.groupBox1 = new System.Windows.Forms.ElraRenGroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.localizationControl1 = new WELTERIX.Controls.Astro.LocalizationControl();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.gpsLatitudeControl1 = new WELTERIX.Controls.Astro.GPSLatitudeControl();
            this.label21 = new System.Windows.Forms.Label();
            this.gpsLongitudeControl1 = new WELTERIX.Controls.Astro.GPSLongitudeControl();
            this.mapControl1 = new WELTERIX.Controls.Astro.MapControl();
            this.PanelModeOfOperation = new Controls.ManagedPanel();
            this.groupBox2 = new System.Windows.Forms.ElraRenGroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.PanelCorrectionsCH1 = new Controls.ManagedPanel();
            this.panelManagerChannel1Correction = new Controls.PanelManager();
            this.PanelCorrectionsChannel1Mode1 = new Controls.ManagedPanel();
            this.groupBox8 = new System.Windows.Forms.ElraRenGroupBox();
            this.seasonCorrectionValueControl1 = new WELTERIX.Controls.Astro.SeasonCorrectionValueControl();
            this.groupBox9 = new System.Windows.Forms.ElraRenGroupBox();
            this.seasonCorrectionValueControl2 = new WELTERIX.Controls.Astro.SeasonCorrectionValueControl();
            this.PanelCorrectionsChannel1Mode2 = new Controls.ManagedPanel();
            this.groupBox12 = new System.Windows.Forms.ElraRenGroupBox();
            this.correctionControl1 = new WELTERIX.Controls.Astro.CorrectionControl();
            this.groupBox13 = new System.Windows.Forms.ElraRenGroupBox();
            this.correctionControl2 = new WELTERIX.Controls.Astro.CorrectionControl();
            this.PanelCorrectionsCH2 = new Controls.ManagedPanel();
            this.panelManagerChannel2Correction = new Controls.PanelManager();
            this.PanelCorrectionsChannel2Mode1 = new Controls.ManagedPanel();
            this.groupBox10 = new System.Windows.Forms.ElraRenGroupBox();
            this.seasonCorrectionValueControl3 = new WELTERIX.Controls.Astro.SeasonCorrectionValueControl();
            this.groupBox11 = new System.Windows.Forms.ElraRenGroupBox();
            this.seasonCorrectionValueControl4 = new WELTERIX.Controls.Astro.SeasonCorrectionValueControl();
            this.PanelCorrectionsChannel2Mode2 = new Controls.ManagedPanel();
            this.groupBox14 = new System.Windows.Forms.ElraRenGroupBox();
            this.correctionControl3 = new WELTERIX.Controls.Astro.CorrectionControl();
            this.groupBox15 = new System.Windows.Forms.ElraRenGroupBox();
            this.correctionControl4 = new WELTERIX.Controls.Astro.CorrectionControl();
            this.PanelNightBreakCH1 = new Controls.ManagedPanel();
            this.panelManagerBreakChannel1 = new Controls.PanelManager();
            this.PanelNightBreakChannel1Mode1 = new Controls.ManagedPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.nightBreakControlChannel1Winter = new WELTERIX.Controls.Astro.NightBreakControl();
            this.nightBreakGraphControlChannel1Winter = new Controls.SetGraph();
            this.label10 = new System.Windows.Forms.Label();
            this.nightBreakControlChannel1Summer = new WELTERIX.Controls.Astro.NightBreakControl();
            this.nightBreakGraphControlChannel1Summer = new Controls.SetGraph();
            this.PanelNightBreakChannel1Mode2 = new Controls.ManagedPanel();
            this.nightBreakControlChannel1 = new WELTERIX.Controls.Astro.NightBreakControl();
            this.nightBreakGraphControlChannel1 = new Controls.SetGraph();
            this.PanelNightBreakCH2 = new Controls.ManagedPanel();
            this.panelManagerBreakChannel2 = new Controls.PanelManager();
            this.PanelNightBreakChannel2Mode1 = new Controls.ManagedPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.nightBreakControlChannel2Winter = new WELTERIX.Controls.Astro.NightBreakControl();
            this.nightBreakGraphControlChannel2Winter = new Controls.SetGraph();
            this.label13 = new System.Windows.Forms.Label();
            this.nightBreakControlChannel2Summer = new WELTERIX.Controls.Astro.NightBreakControl();
            this.nightBreakGraphControlChannel2Summer = new Controls.SetGraph();
            this.PanelNightBreakChannel2Mode2 = new Controls.ManagedPanel();
            this.nightBreakControlChannel2 = new WELTERIX.Controls.Astro.NightBreakControl();
            this.nightBreakGraphControlChannel2 = new Controls.SetGraph();
            this.PanelNightBreakDeactivation = new Controls.ManagedPanel();
            this.groupBox3 = new System.Windows.Forms.ElraRenGroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.selectedDaysControl1 = new WELTERIX.Controls.Astro.SelectedDaysControl();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.hddhGraph1 = new Controls.HDDHGraph();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.loadToProgrammertoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dailyScheduleToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.annualScheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kalendarzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createPdfToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.defaultSettingsToolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelManagerDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.Add(new System.Windows.Forms.TreeNode("Przełącznik astronomiczny", new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("Lokalizacja"),
            new System.Windows.Forms.TreeNode("Tryb pracy"),
            new System.Windows.Forms.TreeNode("Korekty wschodu i zachodu", new System.Windows.Forms.TreeNode[] {
                new System.Windows.Forms.TreeNode("Kanał 1"),
                new System.Windows.Forms.TreeNode("Kanał 2")}),
            new System.Windows.Forms.TreeNode("Przerwa nocna", new System.Windows.Forms.TreeNode[] {
                new System.Windows.Forms.TreeNode("Kanał 1"),
                new System.Windows.Forms.TreeNode("Kanał 2")}),
            new System.Windows.Forms.TreeNode("Deaktywacja przerwy nocnej"),
            new System.Windows.Forms.TreeNode("Zmiana czasu"),
            new System.Windows.Forms.TreeNode("Lista świąt"),
            new System.Windows.Forms.TreeNode("Rozkazy jednorazowe", new System.Windows.Forms.TreeNode[] {
                new System.Windows.Forms.TreeNode("Kanał 1"),
                new System.Windows.Forms.TreeNode("Kanał 2")})}));
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // PanelLocalization
            // 
            this.PanelLocalization.Controls.Add(this.groupBox1);
            this.PanelLocalization.Controls.Add(this.mapControl1);
            this.PanelLocalization.Name = "PanelLocalization";
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.localizationControl1);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.comboBox7);
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.gpsLatitudeControl1);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.gpsLongitudeControl1);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(290, 300);
            this.groupBox1.Text = "Lokalizacja";
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Location = new System.Drawing.Point(10, 20);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Text = "Według strefy";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            this.localizationControl1.Location = new System.Drawing.Point(25, 45);
            this.localizationControl1.Name = "localizationControl1";
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(10, 110);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Text = "Według miejscowości";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            this.comboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox7.Enabled = false;
            this.comboBox7.Location = new System.Drawing.Point(25, 135);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(250, 21);
            this.comboBox7.SelectionChangeCommitted += new System.EventHandler(this.comboBox7_SelectionChangeCommitted);
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(10, 170);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Text = "Według współrzędnych";
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(25, 202);
            this.label20.Text = "Szerokość";
            this.gpsLatitudeControl1.Enabled = false;
            this.gpsLatitudeControl1.Location = new System.Drawing.Point(90, 197);
            this.gpsLatitudeControl1.Name = "gpsLatitudeControl1";
            this.gpsLatitudeControl1.ValueChanged += new System.EventHandler<WELTERIX.Controls.Astro.CoordinateChangedEventArgs>(this.gpsLatitudeControl1_ValueChanged);
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(25, 232);
            this.label21.Text = "Długość";
            this.gpsLongitudeControl1.Enabled = false;
            this.gpsLongitudeControl1.Location = new System.Drawing.Point(90, 227);
            this.gpsLongitudeControl1.Name = "gpsLongitudeControl1";
            this.gpsLongitudeControl1.ValueChanged += new System.EventHandler<WELTERIX.Controls.Astro.CoordinateChangedEventArgs>(this.gpsLongitudeControl1_ValueChanged);
            this.mapControl1.Location = new System.Drawing.Point(305, 10);
            this.mapControl1.Name = "mapControl1";
            this.mapControl1.Size = new System.Drawing.Size(250, 250);
            this.mapControl1.GpsPositionChanged += new System.EventHandler(this.mapControl1_GpsPositionChanged);
            this.mapControl1.SizeChanged += new System.EventHandler(this.mapControl1_SizeChanged);
            // 
            // PanelModeOfOperation
            // 
            this.PanelModeOfOperation.Controls.Add(this.groupBox2);
            this.PanelModeOfOperation.Name = "PanelModeOfOperation";
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Location = new System.Drawing.Point(5, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(500, 80);
            this.groupBox2.Text = "Tryb pracy";
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "Rozszerzony: korekty sezonowe, przerwa nocna zimowa i letnia";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(10, 48);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "Standardowy: korekty roczne, kwartalne lub miesięczne, jedna przerwa nocna";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // PanelCorrectionsCH1
            // 
            this.PanelCorrectionsCH1.Controls.Add(this.panelManagerChannel1Correction);
            this.PanelCorrectionsCH1.Name = "PanelCorrectionsCH1";
            this.panelManagerChannel1Correction.Controls.Add(this.PanelCorrectionsChannel1Mode1);
            this.panelManagerChannel1Correction.Controls.Add(this.PanelCorrectionsChannel1Mode2);
            this.panelManagerChannel1Correction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelManagerChannel1Correction.Name = "panelManagerChannel1Correction";
            this.PanelCorrectionsChannel1Mode1.Controls.Add(this.groupBox8);
            this.PanelCorrectionsChannel1Mode1.Controls.Add(this.groupBox9);
            this.PanelCorrectionsChannel1Mode1.Name = "PanelCorrectionsChannel1Mode1";
            this.groupBox8.Controls.Add(this.seasonCorrectionValueControl1);
            this.groupBox8.Location = new System.Drawing.Point(5, 5);
            this.groupBox8.Size = new System.Drawing.Size(170, 85);
            this.groupBox8.Text = "Korekta wschodu - kanał 1";
            this.seasonCorrectionValueControl1.Location = new System.Drawing.Point(10, 20);
            this.seasonCorrectionValueControl1.Name = "seasonCorrectionValueControl1";
            this.groupBox9.Controls.Add(this.seasonCorrectionValueControl2);
            this.groupBox9.Location = new System.Drawing.Point(185, 5);
            this.groupBox9.Size = new System.Drawing.Size(170, 85);
            this.groupBox9.Text = "Korekta zachodu - kanał 1";
            this.seasonCorrectionValueControl2.Location = new System.Drawing.Point(10, 20);
            this.seasonCorrectionValueControl2.Name = "seasonCorrectionValueControl2";
            this.PanelCorrectionsChannel1Mode2.Controls.Add(this.groupBox12);
            this.PanelCorrectionsChannel1Mode2.Controls.Add(this.groupBox13);
            this.PanelCorrectionsChannel1Mode2.Name = "PanelCorrectionsChannel1Mode2";
            this.groupBox12.Controls.Add(this.correctionControl1);
            this.groupBox12.Location = new System.Drawing.Point(5, 5);
            this.groupBox12.Size = new System.Drawing.Size(475, 115);
            this.groupBox12.Text = "Korekta wschodu - kanał 1 [min]";
            this.correctionControl1.Location = new System.Drawing.Point(10, 20);
            this.correctionControl1.Name = "correctionControl1";
            this.groupBox13.Controls.Add(this.correctionControl2);
            this.groupBox13.Location = new System.Drawing.Point(5, 125);
            this.groupBox13.Size = new System.Drawing.Size(475, 115);
            this.groupBox13.Text = "Korekta zachodu - kanał 1 [min]";
            this.correctionControl2.Location = new System.Drawing.Point(10, 20);
            this.correctionControl2.Name = "correctionControl2";
            // 
            // PanelCorrectionsCH2
            // 
            this.PanelCorrectionsCH2.Controls.Add(this.panelManagerChannel2Correction);
            this.PanelCorrectionsCH2.Name = "PanelCorrectionsCH2";
            this.panelManagerChannel2Correction.Controls.Add(this.PanelCorrectionsChannel2Mode1);
            this.panelManagerChannel2Correction.Controls.Add(this.PanelCorrectionsChannel2Mode2);
            this.panelManagerChannel2Correction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelManagerChannel2Correction.Name = "panelManagerChannel2Correction";
            this.PanelCorrectionsChannel2Mode1.Controls.Add(this.groupBox10);
            this.PanelCorrectionsChannel2Mode1.Controls.Add(this.groupBox11);
            this.PanelCorrectionsChannel2Mode1.Name = "PanelCorrectionsChannel2Mode1";
            this.groupBox10.Controls.Add(this.seasonCorrectionValueControl3);
            this.groupBox10.Location = new System.Drawing.Point(5, 5);
            this.groupBox10.Size = new System.Drawing.Size(170, 85);
            this.groupBox10.Text = "Korekta wschodu - kanał 2";
            this.seasonCorrectionValueControl3.Location = new System.Drawing.Point(10, 20);
            this.seasonCorrectionValueControl3.Name = "seasonCorrectionValueControl3";
            this.groupBox11.Controls.Add(this.seasonCorrectionValueControl4);
            this.groupBox11.Location = new System.Drawing.Point(185, 5);
            this.groupBox11.Size = new System.Drawing.Size(170, 85);
            this.groupBox11.Text = "Korekta zachodu - kanał 2";
            this.seasonCorrectionValueControl4.Location = new System.Drawing.Point(10, 20);
            this.seasonCorrectionValueControl4.Name = "seasonCorrectionValueControl4";
            this.PanelCorrectionsChannel2Mode2.Controls.Add(this.groupBox14);
            this.PanelCorrectionsChannel2Mode2.Controls.Add(this.groupBox15);
            this.PanelCorrectionsChannel2Mode2.Name = "PanelCorrectionsChannel2Mode2";
            this.groupBox14.Controls.Add(this.correctionControl3);
            this.groupBox14.Location = new System.Drawing.Point(5, 5);
            this.groupBox14.Size = new System.Drawing.Size(475, 115);
            this.groupBox14.Text = "Korekta wschodu - kanał 2 [min]";
            this.correctionControl3.Location = new System.Drawing.Point(10, 20);
            this.correctionControl3.Name = "correctionControl3";
            this.groupBox15.Controls.Add(this.correctionControl4);
            this.groupBox15.Location = new System.Drawing.Point(5, 125);
            this.groupBox15.Size = new System.Drawing.Size(475, 115);
            this.groupBox15.Text = "Korekta zachodu - kanał 2 [min]";
            this.correctionControl4.Location = new System.Drawing.Point(10, 20);
            this.correctionControl4.Name = "correctionControl4";
            // 
            // PanelNightBreakCH1
            // 
            this.PanelNightBreakCH1.Controls.Add(this.panelManagerBreakChannel1);
            this.PanelNightBreakCH1.Name = "PanelNightBreakCH1";
            this.panelManagerBreakChannel1.Controls.Add(this.PanelNightBreakChannel1Mode1);
            this.panelManagerBreakChannel1.Controls.Add(this.PanelNightBreakChannel1Mode2);
            this.panelManagerBreakChannel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelManagerBreakChannel1.Name = "panelManagerBreakChannel1";
            this.PanelNightBreakChannel1Mode1.Controls.Add(this.label9);
            this.PanelNightBreakChannel1Mode1.Controls.Add(this.nightBreakControlChannel1Winter);
            this.PanelNightBreakChannel1Mode1.Controls.Add(this.nightBreakGraphControlChannel1Winter);
            this.PanelNightBreakChannel1Mode1.Controls.Add(this.label10);
            this.PanelNightBreakChannel1Mode1.Controls.Add(this.nightBreakControlChannel1Summer);
            this.PanelNightBreakChannel1Mode1.Controls.Add(this.nightBreakGraphControlChannel1Summer);
            this.PanelNightBreakChannel1Mode1.Name = "PanelNightBreakChannel1Mode1";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 8);
            this.label9.Text = "Zima";
            this.nightBreakControlChannel1Winter.Location = new System.Drawing.Point(5, 25);
            this.nightBreakControlChannel1Winter.Name = "nightBreakControlChannel1Winter";
            this.nightBreakGraphControlChannel1Winter.Location = new System.Drawing.Point(5, 85);
            this.nightBreakGraphControlChannel1Winter.Name = "nightBreakGraphControlChannel1Winter";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 160);
            this.label10.Text = "Lato";
            this.nightBreakControlChannel1Summer.Location = new System.Drawing.Point(5, 177);
            this.nightBreakControlChannel1Summer.Name = "nightBreakControlChannel1Summer";
            this.nightBreakGraphControlChannel1Summer.Location = new System.Drawing.Point(5, 237);
            this.nightBreakGraphControlChannel1Summer.Name = "nightBreakGraphControlChannel1Summer";
            this.PanelNightBreakChannel1Mode2.Controls.Add(this.nightBreakControlChannel1);
            this.PanelNightBreakChannel1Mode2.Controls.Add(this.nightBreakGraphControlChannel1);
            this.PanelNightBreakChannel1Mode2.Name = "PanelNightBreakChannel1Mode2";
            this.nightBreakControlChannel1.Location = new System.Drawing.Point(5, 25);
            this.nightBreakControlChannel1.Name = "nightBreakControlChannel1";
            this.nightBreakGraphControlChannel1.Location = new System.Drawing.Point(5, 85);
            this.nightBreakGraphControlChannel1.Name = "nightBreakGraphControlChannel1";
            // 
            // PanelNightBreakCH2
            // 
            this.PanelNightBreakCH2.Controls.Add(this.panelManagerBreakChannel2);
            this.PanelNightBreakCH2.Name = "PanelNightBreakCH2";
            this.panelManagerBreakChannel2.Controls.Add(this.PanelNightBreakChannel2Mode1);
            this.panelManagerBreakChannel2.Controls.Add(this.PanelNightBreakChannel2Mode2);
            this.panelManagerBreakChannel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelManagerBreakChannel2.Name = "panelManagerBreakChannel2";
            this.PanelNightBreakChannel2Mode1.Controls.Add(this.label12);
            this.PanelNightBreakChannel2Mode1.Controls.Add(this.nightBreakControlChannel2Winter);
            this.PanelNightBreakChannel2Mode1.Controls.Add(this.nightBreakGraphControlChannel2Winter);
            this.PanelNightBreakChannel2Mode1.Controls.Add(this.label13);
            this.PanelNightBreakChannel2Mode1.Controls.Add(this.nightBreakControlChannel2Summer);
            this.PanelNightBreakChannel2Mode1.Controls.Add(this.nightBreakGraphControlChannel2Summer);
            this.PanelNightBreakChannel2Mode1.Name = "PanelNightBreakChannel2Mode1";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(5, 8);
            this.label12.Text = "Zima";
            this.nightBreakControlChannel2Winter.Location = new System.Drawing.Point(5, 25);
            this.nightBreakControlChannel2Winter.Name = "nightBreakControlChannel2Winter";
            this.nightBreakGraphControlChannel2Winter.Location = new System.Drawing.Point(5, 85);
            this.nightBreakGraphControlChannel2Winter.Name = "nightBreakGraphControlChannel2Winter";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 160);
            this.label13.Text = "Lato";
            this.nightBreakControlChannel2Summer.Location = new System.Drawing.Point(5, 177);
            this.nightBreakControlChannel2Summer.Name = "nightBreakControlChannel2Summer";
            this.nightBreakGraphControlChannel2Summer.Location = new System.Drawing.Point(5, 237);
            this.nightBreakGraphControlChannel2Summer.Name = "nightBreakGraphControlChannel2Summer";
            this.PanelNightBreakChannel2Mode2.Controls.Add(this.nightBreakControlChannel2);
            this.PanelNightBreakChannel2Mode2.Controls.Add(this.nightBreakGraphControlChannel2);
            this.PanelNightBreakChannel2Mode2.Name = "PanelNightBreakChannel2Mode2";
            this.nightBreakControlChannel2.Location = new System.Drawing.Point(5, 25);
            this.nightBreakControlChannel2.Name = "nightBreakControlChannel2";
            this.nightBreakGraphControlChannel2.Location = new System.Drawing.Point(5, 85);
            this.nightBreakGraphControlChannel2.Name = "nightBreakGraphControlChannel2";
            // 
            // PanelNightBreakDeactivation
            // 
            this.PanelNightBreakDeactivation.Controls.Add(this.groupBox3);
            this.PanelNightBreakDeactivation.Name = "PanelNightBreakDeactivation";
            this.groupBox3.Controls.Add(this.label35);
            this.groupBox3.Controls.Add(this.selectedDaysControl1);
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.Controls.Add(this.checkBox4);
            this.groupBox3.Controls.Add(this.checkBox5);
            this.groupBox3.Controls.Add(this.hddhGraph1);
            this.groupBox3.Location = new System.Drawing.Point(5, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(620, 230);
            this.groupBox3.Text = "Deaktywacja przerwy nocnej";
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 22);
            this.label35.Text = "Dni tygodnia bez przerwy nocnej";
            this.selectedDaysControl1.Location = new System.Drawing.Point(10, 40);
            this.selectedDaysControl1.Name = "selectedDaysControl1";
            this.selectedDaysControl1.ValueChanged += new System.EventHandler(this.selectedDaysControl1_ValueChanged);
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(10, 75);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "Bez przerwy nocnej w święta";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(10, 100);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Text = "DH - bez przerwy nocnej w nocy przed świętem";
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(10, 125);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Text = "HD - bez przerwy nocnej w nocy po święcie";
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            this.hddhGraph1.Location = new System.Drawing.Point(10, 160);
            this.hddhGraph1.Name = "hddhGraph1";
            // 
            // panelManagerDevice
            // 
            this.panelManagerDevice.Controls.Add(this.PanelLocalization);
            this.panelManagerDevice.Controls.Add(this.PanelModeOfOperation);
            this.panelManagerDevice.Controls.Add(this.PanelCorrectionsCH1);
            this.panelManagerDevice.Controls.Add(this.PanelCorrectionsCH2);
            this.panelManagerDevice.Controls.Add(this.PanelNightBreakCH1);
            this.panelManagerDevice.Controls.Add(this.PanelNightBreakCH2);
            this.panelManagerDevice.Controls.Add(this.PanelNightBreakDeactivation);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripButton1,
            this.toolStripButton11,
            this.toolStripButton12,
            this.toolStripButton3,
            this.toolStripButton13,
            this.toolStripSeparator2,
            this.toolStripButton5,
            this.toolStripButton4,
            this.toolStripButton6});
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Visible = false;
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Text = "Zapisz";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "Projekt";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Kalkulator";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton11.Name = "toolStripButton11";
            this.toolStripButton11.Text = "Harmonogram dzienny";
            this.toolStripButton11.Click += new System.EventHandler(this.toolStripButton11_Click);
            this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton12.Name = "toolStripButton12";
            this.toolStripButton12.Text = "Harmonogram roczny";
            this.toolStripButton12.Click += new System.EventHandler(this.toolStripButton12_Click);
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Kalendarz";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Text = "Raport PDF";
            this.toolStripButton13.Click += new System.EventHandler(this.toolStripButton13_Click);
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Text = "Ustawienia domyślne";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "OK";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Text = "Test";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Visible = false;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator4,
            this.loadToProgrammertoolStripMenuItem});
            this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "Plik";
            this.saveToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.saveToolStripMenuItem.MergeIndex = 2;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "Zapisz";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.saveAsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.saveAsToolStripMenuItem.MergeIndex = 3;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Zapisz jako...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            this.toolStripSeparator4.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparator4.MergeIndex = 4;
            this.loadToProgrammertoolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.loadToProgrammertoolStripMenuItem.MergeIndex = 5;
            this.loadToProgrammertoolStripMenuItem.Name = "loadToProgrammertoolStripMenuItem";
            this.loadToProgrammertoolStripMenuItem.Text = "Załaduj do programatora...";
            this.loadToProgrammertoolStripMenuItem.Click += new System.EventHandler(this.loadToProgrammertoolStripMenuItem_Click);
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calculatorToolStripMenuItem,
            this.dailyScheduleToolStripMenuItem4,
            this.annualScheduleToolStripMenuItem,
            this.kalendarzToolStripMenuItem,
            this.createPdfToolStripMenuItem6,
            this.toolStripSeparator3,
            this.defaultSettingsToolStripMenuItem7});
            this.toolsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Narzędzia";
            this.calculatorToolStripMenuItem.Name = "calculatorToolStripMenuItem";
            this.calculatorToolStripMenuItem.Text = "Kalkulator";
            this.calculatorToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton1_Click);
            this.dailyScheduleToolStripMenuItem4.Name = "dailyScheduleToolStripMenuItem4";
            this.dailyScheduleToolStripMenuItem4.Text = "Harmonogram dzienny";
            this.dailyScheduleToolStripMenuItem4.Click += new System.EventHandler(this.toolStripButton11_Click);
            this.annualScheduleToolStripMenuItem.Name = "annualScheduleToolStripMenuItem";
            this.annualScheduleToolStripMenuItem.Text = "Harmonogram roczny";
            this.annualScheduleToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton12_Click);
            this.kalendarzToolStripMenuItem.Name = "kalendarzToolStripMenuItem";
            this.kalendarzToolStripMenuItem.Text = "Kalendarz";
            this.kalendarzToolStripMenuItem.Click += new System.EventHandler(this.toolStripButton3_Click);
            this.createPdfToolStripMenuItem6.Name = "createPdfToolStripMenuItem6";
            this.createPdfToolStripMenuItem6.Text = "Raport PDF";
            this.createPdfToolStripMenuItem6.Click += new System.EventHandler(this.toolStripButton13_Click);
            this.defaultSettingsToolStripMenuItem7.Name = "defaultSettingsToolStripMenuItem7";
            this.defaultSettingsToolStripMenuItem7.Text = "Ustawienia domyślne";
            this.defaultSettingsToolStripMenuItem7.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Visible = false;
            this.toolStripStatusLabel3.Enabled = false;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Text = "Zapisywanie...";
            this.toolStripStatusLabel3.EnabledChanged += new System.EventHandler(this.toolStripStatusLabel3_EnabledChanged);
            // 
            // FormTTCA03
            // 
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormTTCA03";
            this.Activated += new System.EventHandler(this.FormTTCA03_Activated);
            this.Deactivate += new System.EventHandler(this.FormTTCA03_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTTCA03_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelManagerDevice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private WELTERIX.Controls.Astro.NightBreakControl nightBreakControlChannel1;
        private WELTERIX.Controls.Astro.MapControl mapControl1;
        private WELTERIX.Controls.Astro.LocalizationControl localizationControl1;
        private System.Windows.Forms.ElraRenGroupBox groupBox7;
        private System.Windows.Forms.ElraRenGroupBox groupBox6;
        private System.Windows.Forms.ElraRenGroupBox groupBox5;
        private System.Windows.Forms.ElraRenGroupBox groupBox3;
        private System.Windows.Forms.ElraRenGroupBox groupBox2;
        protected System.Windows.Forms.ComboBox comboBox7;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.RadioButton radioButton4;
        protected System.Windows.Forms.RadioButton radioButton5;
        protected System.Windows.Forms.Label label20;
        protected System.Windows.Forms.Label label21;
        protected System.Windows.Forms.RadioButton radioButton3;
        private Controls.ManagedPanel PanelNightBreakDeactivation;
        private Controls.ManagedPanel PanelNightBreakCH2;
        private Controls.ManagedPanel PanelNightBreakCH1;
        private Controls.ManagedPanel PanelCorrectionsCH2;
        private Controls.ManagedPanel PanelCorrectionsCH1;
        private Controls.ManagedPanel PanelModeOfOperation;
        private System.Windows.Forms.ElraRenGroupBox groupBox1;
        private Controls.ManagedPanel PanelLocalization;
        private System.Windows.Forms.ElraRenTreeView treeView1;
        protected System.Windows.Forms.ToolStripButton toolStripButton13;
        protected System.Windows.Forms.ToolStripButton toolStripButton12;
        protected System.Windows.Forms.ToolStripButton toolStripButton11;
        protected System.Windows.Forms.ToolStripButton toolStripButton1;
        private WELTERIX.Controls.Astro.GPSLatitudeControl gpsLatitudeControl1;
        private WELTERIX.Controls.Astro.GPSLongitudeControl gpsLongitudeControl1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        protected System.Windows.Forms.CheckBox checkBox5;
        protected System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.CheckBox checkBox1;
        private Controls.SetGraph nightBreakGraphControlChannel1;
        private Controls.PanelManager panelManagerBreakChannel1;
        private Controls.ManagedPanel PanelNightBreakChannel1Mode1;
        private Controls.ManagedPanel PanelNightBreakChannel1Mode2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private WELTERIX.Controls.Astro.NightBreakControl nightBreakControlChannel1Summer;
        private Controls.SetGraph nightBreakGraphControlChannel1Summer;
        private WELTERIX.Controls.Astro.NightBreakControl nightBreakControlChannel1Winter;
        private Controls.SetGraph nightBreakGraphControlChannel1Winter;
        private Controls.PanelManager panelManagerBreakChannel2;
        private Controls.ManagedPanel PanelNightBreakChannel2Mode1;
        private Controls.ManagedPanel PanelNightBreakChannel2Mode2;
        private WELTERIX.Controls.Astro.NightBreakControl nightBreakControlChannel2;
        private Controls.SetGraph nightBreakGraphControlChannel2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private WELTERIX.Controls.Astro.NightBreakControl nightBreakControlChannel2Summer;
        private Controls.SetGraph nightBreakGraphControlChannel2Summer;
        private WELTERIX.Controls.Astro.NightBreakControl nightBreakControlChannel2Winter;
        private Controls.SetGraph nightBreakGraphControlChannel2Winter;
        protected System.Windows.Forms.PictureBox pictureBox5;
        protected System.Windows.Forms.PictureBox pictureBox6;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.Label label15;
        private Controls.PanelManager panelManagerChannel1Correction;
        private Controls.ManagedPanel PanelCorrectionsChannel1Mode1;
        private Controls.ManagedPanel PanelCorrectionsChannel1Mode2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ElraRenGroupBox groupBox8;
        private System.Windows.Forms.ElraRenGroupBox groupBox9;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label label22;
        protected System.Windows.Forms.PictureBox pictureBox13;
        protected System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.ElraRenGroupBox groupBox4;
        private Controls.PanelManager panelManagerChannel2Correction;
        private Controls.ManagedPanel PanelCorrectionsChannel2Mode1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.ElraRenGroupBox groupBox10;
        private System.Windows.Forms.ElraRenGroupBox groupBox11;
        private Controls.ManagedPanel PanelCorrectionsChannel2Mode2;
        private WELTERIX.Controls.Astro.CorrectionControl correctionControl4;
        private WELTERIX.Controls.Astro.CorrectionControl correctionControl3;
        private WELTERIX.Controls.Astro.CorrectionControl correctionControl1;
        private WELTERIX.Controls.Astro.CorrectionControl correctionControl2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.ElraRenGroupBox groupBox12;
        private System.Windows.Forms.ElraRenGroupBox groupBox13;
        private WELTERIX.Controls.Astro.SeasonCorrectionValueControl seasonCorrectionValueControl2;
        protected System.Windows.Forms.PictureBox pictureBox19;
        protected System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.ElraRenGroupBox groupBox14;
        private WELTERIX.Controls.Astro.SeasonCorrectionValueControl seasonCorrectionValueControl3;
        private System.Windows.Forms.ElraRenGroupBox groupBox15;
        private WELTERIX.Controls.Astro.SeasonCorrectionValueControl seasonCorrectionValueControl4;
        private WELTERIX.Controls.Astro.SelectedDaysControl selectedDaysControl1;
        private System.Windows.Forms.Label label35;
        protected System.Windows.Forms.PictureBox pictureBox35;
        protected System.Windows.Forms.PictureBox pictureBox36;
        protected System.Windows.Forms.PictureBox pictureBox33;
        protected System.Windows.Forms.PictureBox pictureBox34;
        protected System.Windows.Forms.PictureBox pictureBox27;
        protected System.Windows.Forms.PictureBox pictureBox28;
        protected System.Windows.Forms.PictureBox pictureBox31;
        protected System.Windows.Forms.PictureBox pictureBox32;
        protected System.Windows.Forms.PictureBox pictureBox29;
        protected System.Windows.Forms.PictureBox pictureBox30;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        protected System.Windows.Forms.Label label38;
        protected System.Windows.Forms.Label label39;
        protected System.Windows.Forms.Label label36;
        protected System.Windows.Forms.Label label37;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label label42;
        protected System.Windows.Forms.Label label43;
        protected System.Windows.Forms.Label label40;
        protected System.Windows.Forms.Label label41;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        protected System.Windows.Forms.PictureBox pictureBox37;
        protected System.Windows.Forms.PictureBox pictureBox38;
        protected System.Windows.Forms.Label label44;
        protected System.Windows.Forms.Label label45;
        protected System.Windows.Forms.Label label46;
        protected System.Windows.Forms.Label label47;
        private Controls.HDDHGraph hddhGraph1;
        protected System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.PictureBox pictureBox2;
        private WELTERIX.Controls.Astro.SeasonCorrectionValueControl seasonCorrectionValueControl1;
        protected System.Windows.Forms.PictureBox pictureBox3;
        protected System.Windows.Forms.PictureBox pictureBox4;
        protected System.Windows.Forms.PictureBox pictureBox9;
        protected System.Windows.Forms.PictureBox pictureBox7;
        protected System.Windows.Forms.PictureBox pictureBox8;
        protected System.Windows.Forms.Label label16;
        protected System.Windows.Forms.Label label18;
        protected System.Windows.Forms.PictureBox pictureBox10;
        protected System.Windows.Forms.PictureBox pictureBox11;
        protected System.Windows.Forms.Label label19;
        protected System.Windows.Forms.Label label24;
        protected System.Windows.Forms.PictureBox pictureBox14;
        protected System.Windows.Forms.PictureBox pictureBox17;
        protected System.Windows.Forms.Label label27;
        protected System.Windows.Forms.Label label28;
        protected System.Windows.Forms.PictureBox pictureBox18;
        protected System.Windows.Forms.PictureBox pictureBox16;
        protected System.Windows.Forms.Label label26;
        protected System.Windows.Forms.Label label25;
        protected System.Windows.Forms.PictureBox pictureBox15;
        protected System.Windows.Forms.PictureBox pictureBox23;
        protected System.Windows.Forms.Label label31;
        protected System.Windows.Forms.Label label32;
        protected System.Windows.Forms.PictureBox pictureBox24;
        protected System.Windows.Forms.PictureBox pictureBox22;
        protected System.Windows.Forms.Label label30;
        protected System.Windows.Forms.Label label29;
        protected System.Windows.Forms.PictureBox pictureBox21;
        protected System.Windows.Forms.PictureBox pictureBox39;
        protected System.Windows.Forms.Label label48;
        protected System.Windows.Forms.Label label49;
        protected System.Windows.Forms.PictureBox pictureBox40;
        protected System.Windows.Forms.PictureBox pictureBox25;
        protected System.Windows.Forms.Label label33;
        protected System.Windows.Forms.Label label34;
        protected System.Windows.Forms.PictureBox pictureBox26;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calculatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dailyScheduleToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem annualScheduleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createPdfToolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem defaultSettingsToolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem loadToProgrammertoolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripMenuItem kalendarzToolStripMenuItem;

        private bool updating;
        private WELTERIX.Devices.DeviceType newDeviceType;
        private FormDailySheduleA03 DailyScheduleFormA03;
        private FormAstroCalculator AstroCalculatorForm;
        private FormAnnualScheduleA03 AnnualScheduleFormA03;
        private System.Xml.XmlDocument xRaport;
        private ElraRen.Forms.WELTERIXDevicesForms.WELTERIXAstroForms.FormCallendar CallendarForm;
    }
}
