using System.Configuration;

namespace ElraRen.Settings
{
	/// <summary>
	/// User settings of the program: the programmer link, the holiday file and the password policy.
	/// They are kept in the user's configuration file and read again at the next start.
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool RS232Enable
		{
			get { return (bool)this["RS232Enable"]; }
			set { this["RS232Enable"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool USBEnable
		{
			get { return (bool)this["USBEnable"]; }
			set { this["USBEnable"] = value; }
		}

		/// <summary>
		/// Serial port name; "Brak" when none is chosen.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("Brak")]
		public string RS232PortName
		{
			get { return (string)this["RS232PortName"]; }
			set { this["RS232PortName"] = value; }
		}

		/// <summary>
		/// Name of the default holiday file, with ".xml"; at first the application's default.
		/// </summary>
		[UserScopedSetting]
		public string HolidayFilename
		{
			get
			{
				string name = (string)this["HolidayFilename"];
				return string.IsNullOrEmpty(name) ? global::ElraRen.Properties.Settings.Default.HolidayFileName : name;
			}
			set { this["HolidayFilename"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool AskPasswordIfSecured
		{
			get { return (bool)this["AskPasswordIfSecured"]; }
			set { this["AskPasswordIfSecured"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultPassword
		{
			get { return (string)this["DefaultPassword"]; }
			set { this["DefaultPassword"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool UseEmptyPassword
		{
			get { return (bool)this["UseEmptyPassword"]; }
			set { this["UseEmptyPassword"] = value; }
		}
	}
}
