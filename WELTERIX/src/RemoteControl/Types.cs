using System;

namespace WELTERIX.RemoteControl
{
	/// <summary>
	///   Lightning indication
	/// </summary>
  public enum Lighting
  {
    /// <summary>
    ///   Lightning indication disabled
    /// </summary>
    Disabled,
    /// <summary>
    ///   Lightning indication enabled
    /// </summary>
    Enabled,
  }

	/// <summary>
	///   List of the states of time switch
	/// </summary>
	[Flags]
	public enum State
	{
		/// <summary>
		///   State is not assigned to any flags.
		/// </summary>
		None = 0x00,
		/// <summary>
		///   Last time settings in time switch was set by PC.
		/// </summary>
		LastSynchronizedByPC = 0x02,
		/// <summary>
		///   Last time settings in time switch was set by DCF77 receiver.
		/// </summary>
		LastSynchronizedByDCF = 0x01,
		/// <summary>
		///   DCF77 receiver is enabled.
		/// </summary>
		DCFSignalEnable = 0x40,
		/// <summary>
		///   Power is OK - relay contacts are closed
		/// </summary>
		PowerOK = 0x20,
		/// <summary>
		///   Fresh connection with DCF77 and PC
		/// </summary>
		Synchronized = 0x80
	}

	/// <summary>
	///   List of the results of the communication with time switch
	/// </summary>
	public enum Status
	{
		/// <summary>
		///   No error occurred during the communication
		/// </summary>
	  OK, 
		/// <summary>
		///   Invalid CRC 
		/// </summary>
	  CRCError, 
		/// <summary>
		///   Invalid frame
		/// </summary>
		FrameError, 
		/// <summary>
		///   Time-out elapsed
		/// </summary>
		TimeOut,
		/// <summary>
		///   Communication error.
		/// </summary>
		CommunicationError,
		/// <summary>
		///   Port is already closed.
		/// </summary>
		PortClosed,
		/// <summary>
		///   Communication is locked by secure system.
		/// </summary>
		Secured,
		/// <summary>
		///   Time switch or other WELTERIX device not found
		/// </summary>
		NotFound,
		/// <summary>
		///   Not connected to any device
		/// </summary>
		NotConnected,
		/// <summary>
		///   Connection process was aborted by user.
		/// </summary>
		TerminatedByUser,
		/// <summary>
		///   Incompatible version detected and connection has been aborted by user.
		/// </summary>
		IncompatibleVersionTerminatedByUser
	}

	/// <summary>
	///   List of the warning types
	/// </summary>
	public enum Warnings
	{
		/// <summary>
		///   Incompatible version detected
		/// </summary>
		IncompatibleVersionDetected,
		/// <summary>
		///   Incompatible version detected and data transmission cannot be continued.
		/// </summary>
		IncompatibleVersionInUse,
		/// <summary>
		///   Transmission of the whole (or part) of the file aborted by user.
		/// </summary>
		TransmissionAborted
	}

	/// <summary>
	///   List of the type of the remote control
	/// </summary>
	public enum RemoteControlType
	{
		/// <summary>
		///   Remote control for time switch
		/// </summary>
		WELTERIX,
		/// <summary>
		///   Remote control for video time ticles
		/// </summary>
		VTC
	}

	/// <summary>
	///   List of the physical interfaces for time switch
	/// </summary>
	[Flags]
	public enum PcInterface
	{
		/// <summary>
		///   Serial port suport
		/// </summary>
		RS232 = 0x02,
		/// <summary>
		///   USB port support
		/// </summary>
		USB = 0x04
	}

	/// <summary>
	///   List of the physical interfaces
	/// </summary>
	public enum WelterixInterface
	{
		/// <summary>
		///   Not defined or not supported
		/// </summary>
		None = 0x00,
		/// <summary>
		///   Infrared port support
		/// </summary>
		Infrared = 0x01,
		/// <summary>
		///   Bluetooth port support
		/// </summary>
		Bluetooth = 0x02
	}

  /// <summary>
  ///   List of the peripheral elements in time switch
  /// </summary>
  [Flags]
  public enum Peripherals
  {
    /// <summary>
    ///   DCF77 signal receiver present and supported
    /// </summary>
    DCF = 0x01,
  }

  /// <summary>
  ///   List of the time switch versions
  /// </summary>
  public enum MemoryBanks
  {
    /// <summary>
    ///   Standard size memory (64kB)
    /// </summary>
    Standard,
    /// <summary>
    ///   Extended size memory (241kB)
    /// </summary>
    Extended
  }

	/// <summary>
	///   Bit mask of actions to carry out when connecting to time switch.
	/// </summary>
	[Flags]
	public enum ConnectOptions : byte
	{
		/// <summary>
		///   Read time setting from time switch.
		/// </summary>
		ReadTimeSettings = 0x01,
		/// <summary>
		///   Read files from time switch.
		/// </summary>
		ReadFiles = 0x02,
		/// <summary>
		///   Read holidays from time switch.
		/// </summary>
		ReadHolidays = 0x04,
		/// <summary>
		///   Read one cycle events from time switch.
		/// </summary>
		ReadOnceCommands = 0x08,
		/// <summary>
		///   Read tariff settings for each once cycle commands from time switch.
		/// </summary>
		ReadTarrif = 0x10,
    /// <summary>
    /// Read all data from time switch.
    /// </summary>
    ReadAll = 0xff
	}
}
