namespace ElraRen.Forms
{
	partial class FormWELTERIXAstro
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
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.panelManagerDevice = new Controls.PanelManager();
			this.managedPanelTimeSettings = new Controls.ManagedPanel();
			this.timeSettingsControl1 = new WELTERIX.Controls.TimeSettingsControl();
			this.managedPanelHolidayCollection = new Controls.ManagedPanel();
			this.holidayCollectionControl1 = new WELTERIX.Controls.HolidayCollectionControl();
			this.managedPanelOnceCommandCH1 = new Controls.ManagedPanel();
			this.onceCommandControl1 = new WELTERIX.Controls.Astro.OnceCommandControl();
			this.managedPanelOnceCommandCH2 = new Controls.ManagedPanel();
			this.onceCommandControl2 = new WELTERIX.Controls.Astro.OnceCommandControl();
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
			this.splitContainer1.Panel2.Controls.Add(this.panelManagerDevice);
			this.splitContainer1.Size = new System.Drawing.Size(792, 520);
			this.splitContainer1.SplitterDistance = 220;
			// 
			// panelManagerDevice
			// 
			this.panelManagerDevice.Controls.Add(this.managedPanelTimeSettings);
			this.panelManagerDevice.Controls.Add(this.managedPanelHolidayCollection);
			this.panelManagerDevice.Controls.Add(this.managedPanelOnceCommandCH1);
			this.panelManagerDevice.Controls.Add(this.managedPanelOnceCommandCH2);
			this.panelManagerDevice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelManagerDevice.Name = "panelManagerDevice";
			// 
			// managedPanelTimeSettings
			// 
			this.managedPanelTimeSettings.Controls.Add(this.timeSettingsControl1);
			this.managedPanelTimeSettings.Name = "managedPanelTimeSettings";
			this.timeSettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.timeSettingsControl1.Name = "timeSettingsControl1";
			// 
			// managedPanelHolidayCollection
			// 
			this.managedPanelHolidayCollection.Controls.Add(this.holidayCollectionControl1);
			this.managedPanelHolidayCollection.Name = "managedPanelHolidayCollection";
			this.managedPanelHolidayCollection.Size = new System.Drawing.Size(562, 486);
			this.holidayCollectionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.holidayCollectionControl1.Name = "holidayCollectionControl1";
			// 
			// managedPanelOnceCommandCH1
			// 
			this.managedPanelOnceCommandCH1.Controls.Add(this.onceCommandControl1);
			this.managedPanelOnceCommandCH1.Name = "managedPanelOnceCommandCH1";
			this.onceCommandControl1.Location = new System.Drawing.Point(10, 10);
			this.onceCommandControl1.Name = "onceCommandControl1";
			// 
			// managedPanelOnceCommandCH2
			// 
			this.managedPanelOnceCommandCH2.Controls.Add(this.onceCommandControl2);
			this.managedPanelOnceCommandCH2.Name = "managedPanelOnceCommandCH2";
			this.onceCommandControl2.Location = new System.Drawing.Point(10, 10);
			this.onceCommandControl2.Name = "onceCommandControl2";
			// 
			// FormWELTERIXAstro
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.splitContainer1);
			this.Name = "FormWELTERIXAstro";
			this.Text = "Konfiguracja przełącznika astronomicznego typu";
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panelManagerDevice.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		protected System.Windows.Forms.SplitContainer splitContainer1;
		protected Controls.PanelManager panelManagerDevice;
		protected Controls.ManagedPanel managedPanelTimeSettings;
		private WELTERIX.Controls.TimeSettingsControl timeSettingsControl1;
		protected Controls.ManagedPanel managedPanelHolidayCollection;
		private WELTERIX.Controls.HolidayCollectionControl holidayCollectionControl1;
		protected Controls.ManagedPanel managedPanelOnceCommandCH1;
		protected WELTERIX.Controls.Astro.OnceCommandControl onceCommandControl1;
		protected Controls.ManagedPanel managedPanelOnceCommandCH2;
		protected WELTERIX.Controls.Astro.OnceCommandControl onceCommandControl2;
	}
}
