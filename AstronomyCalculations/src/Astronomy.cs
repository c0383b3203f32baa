/*
 * Computes a local sunrise time from a date, a position and a UTC offset, and the date of Easter
 * Sunday for a year. Sunrise takes the Sun's orbital elements at a whole-day count since 1 January
 * 2000. It turns them into ecliptic and then equatorial coordinates, and from those gets the hour
 * of transit and the span either side of it. The public helpers rev, atan2d, atan2 and sqrt work
 * in degrees and handle the edge cases for that path.
 */
using System;
using Geography;

namespace AstronomyCalculations
{
    public static class Astronomy
    {
        /// <summary>
        /// Multiply by RADEG to turn radians into degrees, and by DEGRAD for the reverse.
        /// </summary>
        const double RADEG = 180d / Math.PI;
        const double DEGRAD = Math.PI / 180d;



        public static TimeSpan AstronomicalSunrise(DateTime Date, GPSPosition Position, TimeSpan UTC)
        {
            TimeSpan days = Date - new DateTime(2000, 01, 1);
            // Only whole days count, so the time of day in Date has no effect, and dates before
            // 2000 give a negative d.
            int d = days.Days;
            double w = 282.9404 + 4.70935E-5 * d;
            double e = 0.016709 - 1.151E-9 *d; // eccentricity

            double M = 356.0470 + 0.9856002585 * d; // mean anomoly
            M = rev(M);

            double o = 23.4393 - 3.563E-7 * d; // obliquity of the elliptic = tilt of Earth's axis of rotation (23.4 deg)

            double SunMeanLongitude = w + M;
            if (SunMeanLongitude < 0 || SunMeanLongitude > 360)
                SunMeanLongitude = rev(SunMeanLongitude);

            // First-order solution of Kepler's equation: M in degrees plus e, scaled to degrees by
            // RADEG, times sin M corrected by (1 + e cos M).
            double TrueAnomaly = (M + (e * RADEG) * Math.Sin(DEGRAD * M) * (1 + e * Math.Cos(DEGRAD * M)));

            // x and y place the Sun in its orbital plane with the semi-major axis as unit, so v is
            // the true anomaly and r the distance.
            double x = Math.Cos(DEGRAD * TrueAnomaly) - e;
            double y = Math.Sin(DEGRAD * TrueAnomaly) * sqrt(1 - e * e);
            if (y == double.NaN)
                y = 0;

            double v = atan2d(y, x); //true anomaly

            double r = sqrt(x * x + y * y);
            if (r == double.NaN)
                r = 0;

            double TrueLongitude = v + w;
            if (TrueLongitude < 0 || TrueLongitude > 360)
                TrueLongitude = rev(TrueLongitude);

            double SunXPos = r * Math.Cos(DEGRAD * TrueLongitude);
            double SunYPos = r * Math.Sin(DEGRAD * TrueLongitude);

            double xequat = SunXPos;
            // Rotates about the x axis by the obliquity to go from ecliptic to equatorial
            // coordinates, with ecliptic z taken as zero.
            double yequat = SunYPos * Math.Cos(DEGRAD * o);
            double zequat = SunYPos * Math.Sin(DEGRAD * o);

            double RightAscension = atan2d(yequat, xequat);
            double Declination = atan2d(zequat, sqrt(xequat * xequat + yequat * yequat));

            double StandardZenith = -0.014538592669112763;
            double Gmst0 = SunMeanLongitude + 180;
            if (Gmst0 < 0 || Gmst0 > 360)
                Gmst0 = rev(Gmst0);

            double localLongitudeRadians = Position.Longitude.Degrees * Math.PI / 180;
            double localLatitudeRadians = Position.Latitude.Degrees * Math.PI / 180;

            // Hour of the Sun's transit in universal time: degrees divided by 15 degrees per hour,
            // with the longitude turned back from radians first.
            double AST = (RightAscension - Gmst0 - localLongitudeRadians * 180 / Math.PI) / 15;



            // A negative transit hour is moved into the day by adding 24 once.
            if (AST < 0)
            {
                AST = AST + 24;
            }

            // Cosine of the local hour angle at which the Sun reaches the standard zenith
            // altitude. Outside -1..1 the Sun never crosses that altitude that day, hence the
            // exception.
            double SinSunAlt = (Math.Sin(StandardZenith) - Math.Sin(localLatitudeRadians) * Math.Sin(DEGRAD * Declination))
                                / (Math.Cos(localLatitudeRadians) * Math.Cos(DEGRAD * Declination));


            if (SinSunAlt > -1 && SinSunAlt < 1)
            {
                // The scaled arccos is used as the hours from transit back to sunrise and on to
                // sunset.
                SinSunAlt = 3.819718634205488 * Math.Acos(SinSunAlt);
            }
            else
            {
                throw (new ArgumentException("No sunrise,No sunset"));
            }

            double sunrise = AST - SinSunAlt;
            double sunset = AST + SinSunAlt;

            // Minutes are the truncated fractional hour, so 5.75 gives 5 h 45 min, and seconds are
            // dropped.
            int mins = (int)((sunrise - (int)sunrise) * 60);

            // The result is local time: universal time plus the UTC offset.
            return (new TimeSpan((int)sunrise, mins, 0) + UTC);

       }

        /// <summary>
        /// Reduces an angle to (0, 360] by removing whole turns with truncation, then adding 360 if
        /// zero or negative: 400 gives 40, -30 gives 330, 720 gives 360.
        /// </summary>
        public static double rev(double X)
        {

            X -= (int)(X / 360) * 360;
            if (X <= 0)
                X += 360;
            return X;
        }

        public static double atan2d(double y, double x)
        {

            return RADEG * atan2(y, x);
        }
        // other better/native options are Math.Atan2(y,x);

        public static double atan2(double ys, double xs)
        {
            double a;

            // Math.Atan covers only the right half-plane, so half a turn is added for negative x:
            // x -1, y 0 gives π.
            if (xs != 0)
            {
                a = Math.Atan(ys / xs);
                if (xs < 0)
                    a += Math.PI;

            }
            else if (ys < 0)
            {
                a = 4.71238898038469;
            }
            else
            {
                // x zero with y zero or positive, the origin included, gives a quarter turn.
                a = Math.PI / 2;
            }




            return a;
        }

        public static double sqrt(double x)
        {
            // Zero, negative or NaN input returns 0, so a value rounded below zero cannot turn
            // into NaN.
            if (x > 0)
                x = Math.Sqrt(x);
            else
                x = 0;
            return x;
        }

        public static TimeSpan AstronomicalSunset(DateTime Date)
        {
            TimeSpan sunset = new TimeSpan(0);
            return sunset;
        }

        public static DateTime EasterDay(int Year)
        {
            // Gauss's Easter rule for the Gregorian calendar, in a form that holds only for
            // 1900–2099; other years throw.
            if (Year >= 1900 && Year < 2100)
            {
                // n is the number of days from 22 March to the paschal full moon, and q the days
                // from there to the following Sunday.
                int n = (19 * (Year % 19) + 24) % 30;
                int q = (2 * (Year % 4) + 4 * (Year % 7) + 6 * n + 5) % 7;
                // With q 6, an n of 29 or 28 is cut by a week so Easter falls no later than 25
                // April.
                if (q == 6)
                {
                    if (n == 28 || n == 29)
                    {
                        n = n - 7;
                    }
                }
                DateTime easter = new DateTime(Year, 3, 22);
               // Example 2000: n = 119 % 30 = 29 and q = 199 % 7 = 3, so 22 March plus 32 days
               // gives 23 April.
               return easter.AddDays(n + q);
            }

            else
                throw (new ArgumentException("Year must be in range of 1900 to 2099"));
        }
    }

}
