using System;
using System.Windows.Forms;
using WELTERIX;
using WELTERIX.Devices.Astro;
using WELTERIX.Devices.AstroA02;

namespace ElraRen.Forms
{
	/// <summary>
	/// Base editor of the astronomical switches: the device, its time settings, holiday list and
	/// one-time commands; the derived form adds its own pages to the tree and the panel manager.
	/// </summary>
	public partial class FormWELTERIXAstro : FormProjectEditor
	{
		private WELTERIXAstroDevice device;

		protected FormWELTERIXAstro()
		{
			InitializeComponent();
		}

		public FormWELTERIXAstro(Project project, TabControl tabControl)
			: base(project, tabControl)
		{
			InitializeComponent();
			device = (WELTERIXAstroDevice)project.Device;
			timeSettingsControl1.TimeSettings = device.TimeSettings;
			holidayCollectionControl1.Holidays = device.HolidayCollection;
			// The one-time commands are kept in the project, not in the image.
			foreach (WELTERIXAstroChannel channel in device.ChannelCollection)
				if (channel is WELTERIXAstroA02Channel)
					((WELTERIXAstroA02Channel)channel).OnceCommand.Changed += settings_Changed;
			device.Changed += device_DeviceChanged;
		}

		protected WELTERIXAstroDevice Device
		{
			get { return device; }
			set { device = value; }
		}
	}
}
