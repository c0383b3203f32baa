using System;

namespace WELTERIX
{
	/// <summary>
	/// What a command does with a relay.
	/// </summary>
	public enum RelayAction
	{
		Off = 0,
		On = 1,
		NoAction
	}

	/// <summary>
	/// State of a relay: Off = contacts open, On = contacts closed.
	/// </summary>
	public enum RelayState
	{
		Off = 0,
		On = 1
	}

	/// <summary>
	/// Says whether the season windows of a tariff mark its peak or its off-peak time.
	/// </summary>
	public enum Period
	{
		Peak,
		OffPeak
	}

	/// <summary>
	/// Days of the week a tariff season applies to.
	/// </summary>
	[Flags]
	public enum Days
	{
		Monday = 1,
		Tuesday = 2,
		Wednesday = 4,
		Thursday = 8,
		Friday = 16,
		Saturday = 32,
		Sunday = 64,
		Workdays = 31,
		Weekend = 96,
		All = 127
	}
}
