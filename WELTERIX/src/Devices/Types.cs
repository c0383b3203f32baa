using System;

namespace WELTERIX.Devices
{
  /// <summary>
  /// List of the devices types for WELTERIX
  /// </summary>
  public enum DeviceType : byte
  {
    /// <summary>
    /// WELTERIX-A01/CH1 Astronomical time switch, 1 ch. 20A contacts, version 1 or 2
    /// </summary>
		TTCA01CH1 = 0x20, // = 00100000
    /// <summary>
    /// WELTERIX-A01/CH2 Astronomical time switch, 2 ch. 16A contacts, version 1 or 2
    /// </summary>
		TTCA01CH2 = 0xA0, // = 10100000
    /// <summary>
    /// WELTERIX-A03/CH1 (or WELTERIX-A02/CH1) Astronomical time switch, 1 ch. 20A contacts, version 3
    /// </summary>
		TTCA03CH1LikeA02CH1 = 0x2c, // = 00101100
		/// <summary>
		/// WELTERIX-A03/CH1 Astronomical time switch, 1 ch. 20A contacts, version 3
		/// </summary>
		TTCA03CH1LikeA03CH1 = 0x28, // = 00101000
		/// <summary>
		/// WELTERIX-A03/CH2 (or WELTERIX-A02/CH2) Astronomical time switch, 2 ch. 16A contacts, version 3
		/// </summary>
		TTCA03CH2LikeA02CH2 = 0xAC, // = 10101100
		/// <summary>
		/// WELTERIX-A03/CH2 Astronomical time switch, 2 ch. 16A contacts, version 3
		/// </summary>
    TTCA03CH2LikeA03CH2 = 0xA8, // = 10101000
    /// <summary>
    /// WELTERIX-701/CH1 Simple time switch, 1 ch. 20A contacts
    /// </summary>
    WELTERIX701CH1 = 0x01, // = 00000001
    /// <summary>
    /// WELTERIX-701/CH2 Simple time switch, 2 ch. 16A contacts
    /// </summary>
    WELTERIX701CH2 = 0x81, // = 10000001
    /// <summary>
    /// WELTERIX-901/CH1 Simple time switch, 1 ch. 20A contacts
    /// </summary>
    WELTERIX901CH1 = 0x02, // = 00000010
    /// <summary>
    /// WELTERIX-901/CH2 Simple time switch, 2 ch. 16A contacts
    /// </summary>
    WELTERIX901CH2 = 0x82, // = 10000010
    /// <summary>
    /// WELTERIX-7A1/TAR Tariff time switch with astronomical time switch
    /// </summary>
    WELTERIX7A1TAR = 0xA1, // = 10100001
    /// <summary>
    /// WELTERIX-9A1/TAR Simple tariff time switch
    /// </summary>
    WELTERIX9A1TAR = 0xA2, // = 10100010
    /// <summary>
    /// WELTERIX-XA1/AST Tariff time switch with astronomical time switch
    /// </summary>
    TTCXA1AST = 0xA4, // = 10100100
    /// <summary>
    /// Unknown device type.
    /// </summary>
		None = 0xFF // = 11111111
	}

	/// <summary>
	///   List of the families of the devices types for WELTERIX
	/// </summary>
	public enum DeviceFamily
	{
		/// <summary>
		///   Not assigned
		/// </summary>
		None,
		/// <summary>
		///   Astronomical time switch
		/// </summary>
		WELTERIXAstro,
		/// <summary>
		///   Tariff time switch
		/// </summary>
		WELTERIXTariff,
		/// <summary>
		///   Tariff time switch with astronomical time switch
		/// </summary>
		WELTERIXAstroTariff
	}

  /// <summary>
  /// Commands types names for time switch
  /// </summary>
  public enum CommandType
  {
    /// <summary>
    /// Time is not assigned.
    /// </summary>
    Unknown,
    /// <summary>
    /// Start daily cycle
    /// </summary>
    DayBegin,   
    /// <summary>
    /// Stop daily cycle
    /// </summary>
    DayEnd,
    /// <summary>
    /// Sunrise
    /// </summary>
    Sunrise,
    /// <summary>
    /// Sunset
    /// </summary>
    Sunset,
    /// <summary>
    /// Sunrise correction
    /// </summary>
    CorrectedSunrise,
    /// <summary>
    /// Sunset correction
    /// </summary>
    CorrectedSunset,
    /// <summary>
    /// Start night break period
    /// </summary>
    NightBreakBegin,
    /// <summary>
    /// Stop night break period
    /// </summary>
    NightBreakEnd,
    /// <summary>
    /// Date spec for Summer
    /// </summary>
    HDOption,
    /// <summary>
    /// Date spec for Winter.
    /// </summary>
    DHOption,
    /// <summary>
    /// One cycle - start
    /// </summary>
    OnceBegin,
    /// <summary>
    /// One cycle - stop
    /// </summary>
    OnceEnd
	}

	/// <summary>
	/// Commands types for astronomical time switch
	/// </summary>
	public enum AstroCommandType
	{
		/// <summary>
		/// Not set
		/// </summary>
		None,
		/// <summary>
		/// Start daily cycle
		/// </summary>
		DayBegin,
		/// <summary>
		/// Stop daily cycle
		/// </summary>
		DayEnd,
		/// <summary>
		/// Sunrise
		/// </summary>
		Sunrise,
		/// <summary>
		/// Sunset
		/// </summary>
		Sunset,
		/// <summary>
		/// Start night break period
		/// </summary>
		BreakBegin,
		/// <summary>
		/// Stop night break period
		/// </summary>
		BreakEnd,
		/// <summary>
		/// Date spec for Summer
		/// </summary>
		DHOption,
		/// <summary>
		/// Date spec for Winter.
		/// </summary>
		HDOption,
		/// <summary>
		/// One cycle - start
		/// </summary>
		OnceBegin,
		/// <summary>
		/// One cycle - stop
		/// </summary>
		OnceEnd,
		/// <summary>
		/// Time span correction
		/// </summary>
		TimeChange
	}

	/// <summary>
	///   Priority of modyfication in file
	/// </summary>
	/// <summary>
	/// Order of the command sets of a tariff device.
	/// </summary>
	public enum SortOrderType
	{
		Asceding
	}
	public enum CommandPriority
	{
		/// <summary>
		///   Low priority - value will be modyfied only of this field is empty.
		/// </summary>
		Low,
		/// <summary>
		///   Normal priority - standard cases.
		/// </summary>
		Normal,
		/// <summary>
		///   High priority - always modyfied.
		/// </summary>
		High
	}

	/// <summary>
	/// Day of the week list.
	/// </summary>
	[Flags]
	public enum SelectedDays
	{
		None = 0,
		/// <summary>
		/// Monday
		/// </summary>
		Monday = 0x80,
		/// <summary>
		/// Tuesday
		/// </summary>
		Tuesday = 0x40,
		/// <summary>
		/// Wednesday
		/// </summary>
		Wednesday = 0x20,
		/// <summary>
		/// Thursday
		/// </summary>
		Thursday = 0x10,
		/// <summary>
		/// Friday
		/// </summary>
		Friday = 0x08,
		/// <summary>
		/// Saturday
		/// </summary>
		Saturday = 0x04,
		/// <summary>
		/// Sunday
		/// </summary>
		Sunday = 0x02
	}
}
