/*
 * Declares Reset, which IAstro inherits, so every sunrise and sunset calculator implements it.
 */
namespace WELTERIX.Interfaces
{
  public interface IResetValue
  {
    void Reset(bool NotifyAfterReset);
  }
}
