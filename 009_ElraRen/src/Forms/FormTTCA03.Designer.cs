namespace ElraRen.Forms
{
    public partial class FormTTCA03 : FormTTCAstro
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

        private TTC.Controls.Astro.NightBreakControl nightBreakControlChannel1;
        private TTC.Controls.Astro.MapControl mapControl1;
        private TTC.Controls.Astro.LocalizationControl localizationControl1;
        private System.Windows.Forms.TtcStudioGroupBox groupBox7;
        private System.Windows.Forms.TtcStudioGroupBox groupBox6;
        private System.Windows.Forms.TtcStudioGroupBox groupBox5;
        private System.Windows.Forms.TtcStudioGroupBox groupBox3;
        private System.Windows.Forms.TtcStudioGroupBox groupBox2;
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
        private System.Windows.Forms.TtcStudioGroupBox groupBox1;
        private Controls.ManagedPanel PanelLocalization;
        private System.Windows.Forms.TtcStudioTreeView treeView1;
        protected System.Windows.Forms.ToolStripButton toolStripButton13;
        protected System.Windows.Forms.ToolStripButton toolStripButton12;
        protected System.Windows.Forms.ToolStripButton toolStripButton11;
        protected System.Windows.Forms.ToolStripButton toolStripButton1;
        private TTC.Controls.Astro.GPSLatitudeControl gpsLatitudeControl1;
        private TTC.Controls.Astro.GPSLongitudeControl gpsLongitudeControl1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        protected System.Windows.Forms.CheckBox checkBox5;
        protected System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.CheckBox checkBox1;
        private TTC.Controls.Astro.NightBreakGraphControl nightBreakGraphControlChannel1;
        private Controls.PanelManager panelManagerBreakChannel1;
        private Controls.ManagedPanel PanelNightBreakChannel1Mode1;
        private Controls.ManagedPanel PanelNightBreakChannel1Mode2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private TTC.Controls.Astro.NightBreakControl nightBreakControlChannel1Summer;
        private TTC.Controls.Astro.NightBreakGraphControl nightBreakGraphControlChannel1Summer;
        private TTC.Controls.Astro.NightBreakControl nightBreakControlChannel1Winter;
        private TTC.Controls.Astro.NightBreakGraphControl nightBreakGraphControlChannel1Winter;
        private Controls.PanelManager panelManagerBreakChannel2;
        private Controls.ManagedPanel PanelNightBreakChannel2Mode1;
        private Controls.ManagedPanel PanelNightBreakChannel2Mode2;
        private TTC.Controls.Astro.NightBreakControl nightBreakControlChannel2;
        private TTC.Controls.Astro.NightBreakGraphControl nightBreakGraphControlChannel2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private TTC.Controls.Astro.NightBreakControl nightBreakControlChannel2Summer;
        private TTC.Controls.Astro.NightBreakGraphControl nightBreakGraphControlChannel2Summer;
        private TTC.Controls.Astro.NightBreakControl nightBreakControlChannel2Winter;
        private TTC.Controls.Astro.NightBreakGraphControl nightBreakGraphControlChannel2Winter;
        protected System.Windows.Forms.PictureBox pictureBox5;
        protected System.Windows.Forms.PictureBox pictureBox6;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.Label label15;
        private Controls.PanelManager panelManagerChannel1Correction;
        private Controls.ManagedPanel PanelCorrectionsChannel1Mode1;
        private Controls.ManagedPanel PanelCorrectionsChannel1Mode2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TtcStudioGroupBox groupBox8;
        private System.Windows.Forms.TtcStudioGroupBox groupBox9;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label label22;
        protected System.Windows.Forms.PictureBox pictureBox13;
        protected System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.TtcStudioGroupBox groupBox4;
        private Controls.PanelManager panelManagerChannel2Correction;
        private Controls.ManagedPanel PanelCorrectionsChannel2Mode1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.TtcStudioGroupBox groupBox10;
        private System.Windows.Forms.TtcStudioGroupBox groupBox11;
        private Controls.ManagedPanel PanelCorrectionsChannel2Mode2;
        private TTC.Controls.Astro.CorrectionControl correctionControl4;
        private TTC.Controls.Astro.CorrectionControl correctionControl3;
        private TTC.Controls.Astro.CorrectionControl correctionControl1;
        private TTC.Controls.Astro.CorrectionControl correctionControl2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.TtcStudioGroupBox groupBox12;
        private System.Windows.Forms.TtcStudioGroupBox groupBox13;
        private TTC.Controls.Astro.SeasonCorrectionValueControl seasonCorrectionValueControl2;
        protected System.Windows.Forms.PictureBox pictureBox19;
        protected System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.TtcStudioGroupBox groupBox14;
        private TTC.Controls.Astro.SeasonCorrectionValueControl seasonCorrectionValueControl3;
        private System.Windows.Forms.TtcStudioGroupBox groupBox15;
        private TTC.Controls.Astro.SeasonCorrectionValueControl seasonCorrectionValueControl4;
        private TTC.Controls.Astro.SelectedDaysControl selectedDaysControl1;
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
        private TTC.Controls.Astro.HDDHGraph hddhGraph1;
        protected System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.PictureBox pictureBox2;
        private TTC.Controls.Astro.SeasonCorrectionValueControl seasonCorrectionValueControl1;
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
        private ElraRen.Forms.TTCDevicesForms.TTCAstroForms.FormCallendar CallendarForm;
    }
}
