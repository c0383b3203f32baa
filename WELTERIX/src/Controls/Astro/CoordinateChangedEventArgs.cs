using System;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// Change of a coordinate entered by the user: Partial while it is being typed, Complete when the
	/// edit is committed.
	/// </summary>
	public class CoordinateChangedEventArgs : EventArgs
	{
		public enum ModyficationType
		{
			Partial,
			Complete
		}

		private readonly ModyficationType modyfication;

		public CoordinateChangedEventArgs(ModyficationType Modyfication)
		{
			modyfication = Modyfication;
		}

		public ModyficationType Modyfication
		{
			get { return modyfication; }
		}
	}
}
