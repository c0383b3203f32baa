using System;

namespace WELTERIX.Interfaces
{
	/// <summary>
	/// Any class that implements this interface is able to calculate time of sunraise and sunset.
	/// </summary>
	public interface IAstro : IResetValue
	{
		/// <summary>
		/// Calculation of the daily sunrise time
		/// </summary>
		/// <param name="Date">Date for calculation</param>
		/// <returns>Sunrise time</returns>
		TimeSpan Sunrise(DateTime Date);
		/// <summary>
		/// Calculation of the daily sunset time
		/// </summary>
		/// <param name="Date">Date for calculation</param>
		/// <returns>Sunset time</returns>
		TimeSpan Sunset(DateTime Date);
	}
}
