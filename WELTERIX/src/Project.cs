/*
 * Binds one device to one XML project file. Save writes a Project root that holds the device type,
 * channel count, texts, daylight-saving flag and both times, the device's memory image as Base64,
 * the holidays, and one OnceCommand element per channel of an astro device. Open does the same
 * steps in reverse: it builds an empty device with CreateDevice, loads the image with Write,
 * restores the other settings and then wraps the device in a Project. IsModyfied and IsSaved track
 * the state that Save resets.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using WELTERIX.Devices;
using WELTERIX.Devices.Astro;
using WELTERIX.Devices.AstroA02;
using WELTERIX.Devices.AstroA03;

namespace WELTERIX
{
	/// <summary>
	/// A project: one device with its description, kept in one XML file. The file holds the device
	/// type and memory image and what the image does not: the holidays and the one-time commands.
	/// </summary>
	public class Project
	{
		/// <summary>
		/// Extension of the project files.
		/// </summary>
		public const string Extension = ".erp";

		#region Fields

		private readonly WELTERIXDevice device;
		/// <summary>
		/// This is a relative name, so a Save before ProjectName is set writes into the current
		/// working directory.
		/// </summary>
		private string projectName = "Nowy projekt" + Extension;
		private string description = string.Empty;
		private string programmer = string.Empty;
		private DateTime dateTimeSaved;
		private DateTime dateTimeModyfied;
		private bool isSaved;
		private bool isModyfied;

		#endregion

		public Project(WELTERIXDevice Device)
		{
			if (Device == null)
				throw new ArgumentNullException("Device");
			device = Device;
			// Both times start at construction, so a new project shows equal saved and modified
			// times while IsSaved is still false.
			dateTimeSaved = dateTimeModyfied = DateTime.Now;
		}

		#region Properties

		public WELTERIXDevice Device { get { return device; } }

		/// <summary>
		/// Full path of the project file; a default name before the first save.
		/// </summary>
		public string ProjectName
		{
			get { return projectName; }
			set { projectName = value; }
		}

		/// <summary>
		/// Name of the project: its file name without the extension.
		/// </summary>
		public string FileName
		{
			// For example "C:\p\Lamp.erp" gives "Lamp".
			get { return Path.GetFileNameWithoutExtension(projectName); }
		}

		public string Description
		{
			get { return description; }
			// Null is stored as empty, so the getter and the attribute Save writes are never null.
			set { description = value ?? string.Empty; }
		}

		public string Programmer
		{
			get { return programmer; }
			set { programmer = value ?? string.Empty; }
		}

		public DateTime DateTimeSaved { get { return dateTimeSaved; } }

		public DateTime DateTimeModyfied { get { return dateTimeModyfied; } }

		/// <summary>
		/// True when the project has a file.
		/// </summary>
		public bool IsSaved { get { return isSaved; } }

		/// <summary>
		/// True when the project has changes not yet saved; setting it stamps the modification time.
		/// </summary>
		public bool IsModyfied
		{
			get { return isModyfied; }
			set
			{
				isModyfied = value;
				// Clearing the flag keeps the last modification time. Only setting it to true
				// stamps the current time.
				if (value)
					dateTimeModyfied = DateTime.Now;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Writes the project to ProjectName.
		/// </summary>
		public void Save()
		{
			// The time is taken first but stored only after doc.Save succeeds. If the write
			// throws, DateTimeSaved, IsSaved and IsModyfied keep their old values.
			DateTime saved = DateTime.Now;
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Project");
			doc.AppendChild(root);
			root.SetAttribute("DeviceType", device.DeviceType.ToString());
			root.SetAttribute("Channels", device.NumberOfChannels.ToString());
			root.SetAttribute("Description", description);
			root.SetAttribute("Programmer", programmer);
			root.SetAttribute("DeviceDescription", device.Description);
			root.SetAttribute("DaylightSavingTime", device.TimeSettings.Enabled.ToString());
			// The "o" round-trip format keeps full precision and the DateTimeKind, which Open
			// reads back with DateTimeStyles.RoundtripKind.
			root.SetAttribute("DateTimeSaved", saved.ToString("o"));
			root.SetAttribute("DateTimeModyfied", dateTimeModyfied.ToString("o"));
			XmlElement memory = doc.CreateElement("Memory");
			// The image is whatever the device's Read returns, so its length depends on the model
			// and its channel count.
			memory.InnerText = Convert.ToBase64String(device.Read());
			root.AppendChild(memory);
			XmlElement holidays = doc.CreateElement("Holidays");
			device.HolidayCollection.WriteXml(holidays);
			root.AppendChild(holidays);
			WELTERIXAstroDevice astro = device as WELTERIXAstroDevice;
			if (astro != null)
			{
				// Elements are written in channel order with no index. Open matches them to
				// channels by position.
				foreach (WELTERIXAstroChannel channel in astro.ChannelCollection)
				{
					OnceCommand command = ((WELTERIXAstroA02Channel)channel).OnceCommand;
					XmlElement node = doc.CreateElement("OnceCommand");
					node.SetAttribute("Enabled", command.Enabled.ToString());
					node.SetAttribute("Date", command.Date.ToString("o"));
					node.SetAttribute("Period", command.Period.ToString());
					node.SetAttribute("ChannelState", command.ChannelState.ToString());
					root.AppendChild(node);
				}
			}
			doc.Save(projectName);
			dateTimeSaved = saved;
			isSaved = true;
			isModyfied = false;
		}

		/// <summary>
		/// Reads a project file written by Save. Throws on a bad file.
		/// </summary>
		public static Project Open(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(path);
			XmlElement root = doc.DocumentElement;
			// Enum.Parse throws on a type name the enum does not define.
			DeviceType type = (DeviceType)Enum.Parse(typeof(DeviceType), root.GetAttribute("DeviceType"));
			// The channel count must suit the model: for example WELTERIXAstroA01 rejects any
			// value other than 1 or 2.
			WELTERIXDevice device = CreateDevice(type, int.Parse(root.GetAttribute("Channels")));
			// The memory image is loaded into the fresh device before the remaining settings.
			// Write throws if the image is shorter than the device expects.
			device.Write(Convert.FromBase64String(root["Memory"].InnerText));
			device.Description = root.GetAttribute("DeviceDescription");
			device.HolidayCollection = HolidayCollection.ReadXml(root["Holidays"]);
			device.TimeSettings.Enabled = bool.Parse(root.GetAttribute("DaylightSavingTime"));
			WELTERIXAstroDevice astro = device as WELTERIXAstroDevice;
			if (astro != null)
			{
				XmlNodeList nodes = root.SelectNodes("OnceCommand");
				// The loop stops at the shorter of the two counts. Extra elements are ignored, and
				// channels without an element keep their default command.
				for (int i = 0; i < nodes.Count && i < astro.ChannelCollection.Count; i++)
				{
					XmlElement node = (XmlElement)nodes[i];
					OnceCommand command = ((WELTERIXAstroA02Channel)astro.ChannelCollection[i]).OnceCommand;
					command.Enabled = bool.Parse(node.GetAttribute("Enabled"));
					command.Date = DateTime.Parse(node.GetAttribute("Date"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
					command.Period = TimeSpan.Parse(node.GetAttribute("Period"));
					command.ChannelState = (RelayState)Enum.Parse(typeof(RelayState), node.GetAttribute("ChannelState"));
				}
			}
			// The constructor stamps the current time, which the lines below replace with the
			// file's values. The fields are set directly, so IsModyfied stays false after opening.
			Project project = new Project(device);
			// A full path lets a later Save write back to the same file even if the working
			// directory changes.
			project.projectName = Path.GetFullPath(path);
			project.description = root.GetAttribute("Description");
			project.programmer = root.GetAttribute("Programmer");
			project.dateTimeSaved = DateTime.Parse(root.GetAttribute("DateTimeSaved"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			project.dateTimeModyfied = DateTime.Parse(root.GetAttribute("DateTimeModyfied"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			project.isSaved = true;
			return project;
		}

		/// <summary>
		/// A new device of the type: one model a type.
		/// </summary>
		public static WELTERIXDevice CreateDevice(DeviceType Type, int Channels)
		{
			// The one- and two-channel types of a family map to the same class, which is given
			// Channels. The hybrid types ignore Channels.
			switch (Type)
			{
				case DeviceType.WELTERIX701CH1:
				case DeviceType.WELTERIX701CH2:
					return new WELTERIX701(Channels);
				case DeviceType.WELTERIX7A1TAR:
					return new WELTERIXHybrid7A1();
				case DeviceType.WELTERIX901CH1:
				case DeviceType.WELTERIX901CH2:
					return new WELTERIX901(Channels);
				case DeviceType.WELTERIX9A1TAR:
					return new WELTERIXHybrid9A1();
				case DeviceType.TTCA03CH1LikeA02CH1:
				case DeviceType.TTCA03CH1LikeA03CH1:
				case DeviceType.TTCA03CH2LikeA02CH2:
				case DeviceType.TTCA03CH2LikeA03CH2:
					return new WELTERIXAstroA03Device(Channels, Type);
				case DeviceType.TTCA01CH1:
				case DeviceType.TTCA01CH2:
					return new WELTERIXAstroA02Device(Channels, Type);
				case DeviceType.TTCXA1AST:
					return new WELTERIXHybridXA2(Type);
				// Any type without a case here, None included, cannot be created.
				default:
					throw new NotSupportedException(Type.ToString());
			}
		}

		#endregion
	}
}
