/*
 * Holds a device's operation mode as a single enum value and carries it to and from a one-byte
 * array, raising Changed when the value moves. Reset brackets its write with BeginModyfication and
 * EndModyfication, which gate OnChanged through a shared flag so a reset can stay silent.
 */
using System;
using WELTERIX.Interfaces;

namespace WELTERIX.Devices.AstroA03
{
	[NewTypeAttribute]
	public class ModeOfOpeartion : ISupportValueModyfication, IResetValue, ISupportImageMapCration
	{
		public enum Mode
		{
			Standard = 0,
			Extended = 1
		}

		private Mode mode;

		/// <summary>
		/// Raises Changed only when the new value differs, so setting the same mode twice notifies
		/// once.
		/// </summary>
		public Mode OperationMode 
		{
			get { return mode; }
			set 
			{ 
				if (mode != value)
				{
					mode = value;
					OnChanged(EventArgs.Empty);
				}
			}
		}

		public virtual int Size { get { return 1; } }

		#region Constructors

		public ModeOfOpeartion()
		{
			mode = Mode.Standard;
		}

		public ModeOfOpeartion(Mode Mode)
		{
			this.mode = Mode;
		}

		#endregion

		#region Reset

		public void Reset(bool NotifyAfterReset)
		{
			((ISupportValueModyfication)this).BeginModyfication();
			mode = Mode.Standard;
			((ISupportValueModyfication)this).EndModyfication(NotifyAfterReset);
		}

		#endregion

		#region ISupportValueModyfication Members

		/// <summary>
		/// Cleared between BeginModyfication and EndModyfication; while false, OnChanged drops
		/// every notification.
		/// </summary>
		private bool allowNotify = true;

		void ISupportValueModyfication.BeginModyfication()
		{
			allowNotify = false;
		}

		void ISupportValueModyfication.EndModyfication(bool NotifyAboutModyfication)
		{
			allowNotify = true;
			if (NotifyAboutModyfication)
				OnChanged(EventArgs.Empty);
		}

		#endregion

		#region ISupportByteArray Members

		public byte[] GetArray()
		{
			byte[] b = new byte[Size];
			// The enum's numeric value is the byte, so Extended becomes 1.
			b[0] = (byte)mode;
			return b;
		}

		public bool SetArray(byte[] Array)
		{
			bool b = false;
			if (Array != null)
			{
				if (Array.Length == Size)
				{
					// A byte such as 5 names no Mode, so it leaves the mode untouched and returns
					// false without notifying; a defined byte notifies even if it equals the
					// current mode.
					if (Enum.IsDefined(typeof(Mode), (Mode)Array[0]))
					{
						mode = (Mode)Array[0];
						OnChanged(EventArgs.Empty);
						b = true;
					}
				}
				else
					throw new ArgumentException("Size must be equal " + Size.ToString() + " items");
			}
			else
				throw new ArgumentNullException("Data can not be null");
			return b;
		}

		#endregion

		#region Changed events

		private event EventHandler changed;

		public event EventHandler Changed
		{
			add { changed += value; }
			remove { changed -= value; }
		}

		protected void OnChanged(EventArgs e)
		{
			if ((changed != null) && allowNotify)
				changed(this, e);
		}

		#endregion
	}
}
