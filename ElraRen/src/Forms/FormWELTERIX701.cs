using System;
using System.ComponentModel;
using System.Windows.Forms;

using WELTERIX;
using WELTERIX.Devices;

namespace ElraRen.Forms {
	public partial class FormWELTERIX701 : FormWELTERIXTariff {
		#region Own components

		IContainer components = null;

		#endregion
		public FormWELTERIX701(Project project,TabControl tabControl)
			: base(project,tabControl) {
			InitializeComponent();
			// Captured before the device and project names are appended; the WELTERIX7A1TAR case
			// replaces both values.
			this.defaultFormName=Text;
			switch(Device.DeviceType) {
				case DeviceType.WELTERIX701CH1:
					Text=Text+" "+Device.Name+" - "+project.ProjectName;
					break;
				case DeviceType.WELTERIX701CH2:
					this.Text=this.Text+" "+Device.Name+" - "+project.ProjectName;
					break;
				case DeviceType.WELTERIX7A1TAR:
					this.Text="Konfiguracja przełącznika czasowo - astronomicznego typu "+Device.Name+" - "+project.ProjectName;
					this.defaultFormName="Konfiguracja przełącznika czasowo - astronomicznego typu";
					break;
				default:
					// Unsupported types throw before BeginModyfication is called.
					throw new ArgumentException("Incorrect device type");
			}
			((WELTERIX.Interfaces.ISupportValueModyfication)Device).BeginModyfication();
			AddTariffsToCopyProgram(Device);
			maximumNumberOfCommandSets=1;
			Device.MemoryUsageChanged+=new WELTERIXTariff.MemoryUsageChangedEvent(device_MemoryUsageChanged);

			this.treeView1.Nodes[0].Text=Device.Name;
			// A holiday set is added only where the device has none, so it keeps exactly one.
			if(this.Device.HolidayCommands.Count==0)
				this.Device.HolidayCommands.Add(new WELTERIXTariff.HolidayCommandSet());
			this.treeView1.Nodes[0].Nodes[1].Text="Rozkazy tygodniowe";
			treeView1.ExpandAll();
			treeView1.SelectedNode=treeView1.Nodes[0];
			Device.Changed+=new EventHandler(device_DeviceChanged);

			// The baseline image is read after the holiday command set is added, so that set
			// counts as unchanged.
			this.initialMemoryImage=Device.Read();
			((WELTERIX.Interfaces.ISupportValueModyfication)Device).EndModyfication(false);
		}
		/// <summary>
		/// Adds the allowed tariffs to comboBox7.
		/// </summary>
		/// <param name="device">Device of which tariffs are to be added.</param>
		protected void AddTariffsToCopyProgram(WELTERIXTariff device) {
			// Only WELTERIX701 devices get entries; other device types leave comboBox7 empty.
			if(device is WELTERIX701) {
				string[] allowedTariffs={"B12","B22(2)","C12a(3)","C12b","C12b(2)","C12b(3)","C12bp","C12NN","C12NW","C12o","C12r","C12w","C12w(2)","C22a(2)","C22b","C22w(2)","G12","G12(2)","G12(3)","G12e","G12e(2)","G12g","G12NN","G12NW","G12p","G12r","G12r(2)","G12r(3)","G12w","G12w(2)","G12w(3)","G12w(4)","G12w(5)","O12","O12(2)"};
				foreach(string name in allowedTariffs) {
					// The break keeps only the first tariff with a matching name from each list.
					foreach(WELTERIX.Tariff t in Program.GTariffs) {
						if(t.Name==name) {
							this.comboBox7.Items.Add(t);
							break;
						}
					}
				}
				// Second pass appends the high-receive tariffs after all regular ones, so a name
				// present in both lists appears twice in comboBox7.
				foreach(string name in allowedTariffs) {
					foreach(WELTERIX.Tariff t in Program.GHighReceiveTariffs) {
						if(t.Name==name) {
							this.comboBox7.Items.Add(t);
							break;
						}
					}
				}
			}
		}

		private void FormWELTERIX701_Activated(object sender,EventArgs e) {
			ToolStripManager.Merge(this.toolStripMain,((NewFormMain)this.MdiParent).MainToolStrip);
			ToolStripManager.Merge(this.statusStripMain,((NewFormMain)this.MdiParent).MainStatusStrip);
		}

		private void FormWELTERIX701_Deactivate(object sender,EventArgs e) {
			// Undoes the merges made in FormWELTERIX701_Activated, so each activation starts from an
			// unmerged main strip.
			ToolStripManager.RevertMerge(((NewFormMain)this.MdiParent).MainToolStrip);
			ToolStripManager.RevertMerge(((NewFormMain)this.MdiParent).MainStatusStrip);
		}

	}
}
