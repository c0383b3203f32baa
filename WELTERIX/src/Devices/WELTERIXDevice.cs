/*
 * Abstract base for a device model that keeps descriptive values, time settings and a holiday
 * collection, and turns changes in those parts into one Changed event. Subclasses fill in the
 * protected setters and convert the model to and from a byte memory image through Read and Write.
 * Callers can wrap bulk edits in BeginModyfication and EndModyfication through the interface,
 * which holds back Changed until the end and can then raise it once; Reset uses that wrapper.
 */
using System;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices
{
	public abstract class WELTERIXDevice : ISupportValueModyfication
	{
		#region Fields (9) 

		/// <summary>
		/// Static and not readonly, so every subclass shares this value and a change to it affects
		/// all devices.
		/// </summary>
		protected static byte EmptyMemorySpace = 0xFF;
		/// <summary>
		/// Only gates Changed; HolidayCollectionChanged and TimeSettingsChanged still fire while it
		/// is false.
		/// </summary>
		private bool allowNotify = true;
		private string description = string.Empty;
		private DeviceType deviceType = DeviceType.None;
		private int fileSize;
		private HolidayCollection holidayCollection;
		private string name = string.Empty;
		private int numberOfChannels;
		private TimeSettings timeSettings;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Subscribing here makes any edit inside the initial parts raise this device's Changed.
		/// </summary>
		public WELTERIXDevice()
		{
			timeSettings = new TimeSettings();
			timeSettings.Changed += device_Changed;
			holidayCollection = new HolidayCollection();
			holidayCollection.Changed += device_Changed;
		}

		#endregion Constructors 

		#region Delegates and Events (6) 

		// Events (6) 

		private event EventHandler changed;

		public event EventHandler Changed
		{
			add
			{ changed += value; }
			remove
			{ changed -= value; }
		}

		private event EventHandler holidayCollectionChanged;

		public event EventHandler HolidayCollectionChanged
		{
			add
			{ holidayCollectionChanged += value; }
			remove
			{ holidayCollectionChanged -= value; }
		}

		private event EventHandler timeSettingsChanged;

		public event EventHandler TimeSettingsChanged
		{
			add
			{ timeSettingsChanged += value; }
			remove
			{ timeSettingsChanged -= value; }
		}

		#endregion Delegates and Events 

		#region Properties (7) 

		public DeviceType DeviceType
		{
			get
			{
				return deviceType;
			}
			protected set
			{
				deviceType = value;
			}
		}

		public HolidayCollection HolidayCollection
		{
			get
			{
				return holidayCollection;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("Holidays");

				// This compares references, so assigning the same instance raises nothing; the old
				// collection is unsubscribed so its later edits no longer reach this device.
				if (holidayCollection != value)
				{
					holidayCollection.Changed -= device_Changed;
					holidayCollection = value;
					holidayCollection.Changed += device_Changed;
	
					OnHolidayCollectionChanged(EventArgs.Empty);
					OnDeviceChanged(EventArgs.Empty);
				}
			}
		}

		public TimeSettings TimeSettings
		{
			get
			{
				return timeSettings;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("TimeSettings");

				// Same swap rule as HolidayCollection: unsubscribe the old instance, subscribe the
				// new one, then raise the specific event and Changed.
				if (timeSettings != value)
				{
					timeSettings.Changed -= device_Changed;
					timeSettings = value;
					timeSettings.Changed += device_Changed;

					OnTimeSettingsChanged(EventArgs.Empty);
					OnDeviceChanged(EventArgs.Empty);
				}
			}
		}

		public int NumberOfChannels
		{
			get
			{
				return numberOfChannels;
			}
			protected set
			{
				numberOfChannels = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			protected set
			{
				name = value;
			}
		}

		public int FileSize
		{
			get
			{
				return fileSize;
			}
			protected set
			{
				fileSize = value;
			}
		}

		#endregion Properties 

		#region Methods

		/// <summary>
		/// Public, unlike the protected DeviceType setter, and raises no event.
		/// </summary>
		public void SetDeviceType(DeviceType newDeviceType)
		{
			deviceType = newDeviceType;
		}

		#region ISupportValueModyfications Members 

		void ISupportValueModyfication.BeginModyfication()
		{
			allowNotify = false;
		}

		/// <summary>
		/// There is no nesting count, so one End call turns notification back on even after two
		/// Begin calls.
		/// </summary>
		void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
		{
			allowNotify = true;
			if (NotifyAboutModyfication)
				OnDeviceChanged(EventArgs.Empty);
		}

		#endregion 
		protected void device_Changed(object sender, EventArgs e)
		{
			OnDeviceChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Events raised by timeSettings.Reset and Clear pass through device_Changed but are held
		/// back, so at most one Changed fires afterward; Name, Description and the other values are
		/// left unchanged.
		/// </summary>
		public virtual void Reset(bool NotifyAfterReset)
		{
			((ISupportValueModyfication)this).BeginModyfication();
			
			timeSettings.Reset(true);
			holidayCollection.Clear();

			((ISupportValueModyfication)this).EndModyfication(NotifyAfterReset);
		}

		protected void OnDeviceChanged(EventArgs e)
		{
			if (changed != null && allowNotify != false)
				changed(this, e);
		}

		protected void OnHolidayCollectionChanged(EventArgs e)
		{
			if (holidayCollectionChanged != null)
				holidayCollectionChanged(this, e);
		}

		protected void OnTimeSettingsChanged(EventArgs e)
		{
			if (timeSettingsChanged != null)
				timeSettingsChanged(this, e);
		}

		public abstract byte[] Read();

		public abstract void Write(byte[] MemoryImage);

		#endregion
	}
}
