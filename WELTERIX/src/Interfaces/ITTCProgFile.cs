using System;
using WELTERIX.Devices;

namespace WELTERIX.Interfaces
{
  /// <summary>
  /// Common interface for all devices type.
  /// </summary>
  public interface ITTCProgFile : ISupportValueModyfication, ISupportImageMapCration
  {
    /// <summary>
    /// Program file name, stored apart from Memory in the header.
    /// </summary>
    string Name
    {
      get;
      set;
    }
    /// <summary>
    /// Read-only, so a file's device type is fixed once it exists.
    /// </summary>
    DeviceType DeviceType
    {
      get;
    }
    /// <summary>
    /// Gets or sets the file contents as an byte array without 
    /// the header (device type, flags and file name).
    /// </summary>
    byte[] Memory
    {
      get;
      set;
    }
  }
}
