using System;
using System.Text;
using WELTERIX.Devices;
using WELTERIX.Interfaces;

namespace WELTERIX.RemoteControl
{
	/// <summary>
	/// One file slot of the programmer: a header (device type, flags, file name) and the device's
	/// memory image. An empty slot has DeviceType.None and empty memory.
	/// Image layout (GetArray/SetArray): byte 0 device type, byte 1 flags, bytes 2-17 the name in
	/// ASCII padded with zeros, then MemorySize bytes of memory padded with 0xFF.
	/// </summary>
	public class DeviceFile : ITTCProgFile
	{
		#region Types

		[Flags]
		public enum ChangeType
		{
			FileName = 1,
			DeviceIdentifier = 2,
			Memory = 4
		}

		public class ChangedEventArgs : EventArgs
		{
			private readonly ChangeType changeType;

			public ChangedEventArgs(ChangeType ChangeType)
			{
				changeType = ChangeType;
			}

			public ChangeType ChangeType { get { return changeType; } }
		}

		public delegate void ChangedEvent(object sender, ChangedEventArgs e);

		#endregion

		#region Fields

		/// <summary>
		/// Largest memory image of a device (WELTERIX901).
		/// </summary>
		public const int MemorySize = 312;
		public const int NameLength = 16;
		public const int HeaderSize = 2 + NameLength;

		private DeviceType deviceType = DeviceType.None;
		private byte flags;
		private string name = string.Empty;
		private byte[] memory = EmptyMemoryImage;
		private bool allowNotify = true;
		private ChangeType held;

		#endregion

		public event ChangedEvent Changed;

		public DeviceFile()
		{
		}

		public DeviceFile(DeviceType DeviceType, string Name, byte[] Memory)
		{
			deviceType = DeviceType;
			name = Name;
			this.Memory = Memory;
		}

		/// <summary>
		/// A new memory image of MemorySize bytes, all 0xFF.
		/// </summary>
		public static byte[] EmptyMemoryImage
		{
			get
			{
				byte[] image = new byte[MemorySize];
				for (int i = 0; i < image.Length; i++)
					image[i] = 0xFF;
				return image;
			}
		}

		#region ITTCProgFile Members

		public string Name
		{
			get { return name; }
			set
			{
				name = value ?? string.Empty;
				OnChanged(ChangeType.FileName);
			}
		}

		public DeviceType DeviceType
		{
			get { return deviceType; }
		}

		/// <summary>
		/// Memory image; a shorter image is padded with 0xFF to MemorySize.
		/// </summary>
		public byte[] Memory
		{
			get { return (byte[])memory.Clone(); }
			set
			{
				if (value == null || value.Length > MemorySize)
					throw new ArgumentException("Memory");
				memory = EmptyMemoryImage;
				Array.Copy(value, memory, value.Length);
				OnChanged(ChangeType.Memory);
			}
		}

		public int Size
		{
			get { return HeaderSize + MemorySize; }
		}

		public byte[] GetArray()
		{
			byte[] array = new byte[Size];
			array[0] = (byte)deviceType;
			array[1] = flags;
			byte[] text = Encoding.ASCII.GetBytes(name);
			Array.Copy(text, 0, array, 2, Math.Min(text.Length, NameLength));
			Array.Copy(memory, 0, array, HeaderSize, MemorySize);
			return array;
		}

		public bool SetArray(byte[] Array)
		{
			if (Array == null || Array.Length != Size)
				return false;
			ChangeType change = ChangeType.FileName | ChangeType.Memory;
			if (deviceType != (DeviceType)Array[0])
				change |= ChangeType.DeviceIdentifier;
			deviceType = (DeviceType)Array[0];
			flags = Array[1];
			name = Encoding.ASCII.GetString(Array, 2, NameLength).TrimEnd('\0');
			System.Array.Copy(Array, HeaderSize, memory, 0, MemorySize);
			OnChanged(change);
			return true;
		}

		void ISupportValueModyfication.BeginModyfication()
		{
			allowNotify = false;
		}

		void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
		{
			allowNotify = true;
			ChangeType change = held;
			held = 0;
			if (NotifyAboutModyfication && change != 0)
				OnChanged(change);
		}

		#endregion

		protected void OnChanged(ChangeType change)
		{
			if (!allowNotify)
				held |= change;
			else if (Changed != null)
				Changed(this, new ChangedEventArgs(change));
		}
	}
}
