using System;

namespace WELTERIX.Interfaces
{
  /// <summary>
  /// Object can create image map.
  /// </summary>
  public interface ISupportImageMapCration
  {
    /// <summary>
    /// Returns the full image map as bytes; SetArray takes the same layout back.
    /// </summary>
    byte[] GetArray();
    /// <summary>
    /// Returns false when the array is not accepted.
    /// </summary>
    bool SetArray(byte[] Array);
    /// <summary>
    /// Byte size of the image map.
    /// </summary>
    int Size
    {
      get;
    }
  }
  /// <summary>
  /// Object with this implementation support value modyfication and notification on them.
  /// </summary>
  public interface ISupportValueModyfication
  {
    /// <summary>
    /// Blacks all PropertyChanged notification. All method based on Set(xxx,yyyy) must call BeginModyfication.
    /// </summary>
    void BeginModyfication();

    /// <summary>
    /// Unblock notification. If NotifyAboutModyfication is set to true then PropertyChanged
    /// is notified the same as all queued operations
    /// </summary>
    /// <param name="NotifyAboutModyfication">Notify about the modifications made</param>
    void EndModyfication(bool NotifyAboutModyfication);
  }
}
