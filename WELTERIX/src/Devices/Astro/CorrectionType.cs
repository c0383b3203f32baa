/*
 * Each value equals the number of corrections in a year: 1 yearly, 4 quarterly, 12 monthly.
 */
namespace WELTERIX.Devices.Astro
{
	public enum CorrectionType
	{
		OnePerYear = 1,
		OnePerQuarter = 4,
		OnePerMonth = 12
	}
}
