/*
 * Checks the supporting libraries: MathSet algebra over DateTime ranges, the Geography coordinate
 * types and their TypeDescriptor converters, Astronomy sunrise and Easter calculations, and three
 * drawing controls. The graph facts paint a control onto white and probe single pixels for ink.
 * Their coordinates therefore depend on each control's layout at the size given.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AstronomyCalculations;
using Geography;
using MathSet;
using Xunit;

namespace ElraRen.Tests
{
    public class MathSetTests
    {
        /// <summary>
        /// Hours from 1 January 2025; H(24) is the next midnight.
        /// </summary>
        static DateTime H(int hour) { return new DateTime(2025, 1, 1).AddHours(hour); }
        /// <summary>
        /// Builds a set from begin/end pairs; an odd count throws IndexOutOfRangeException at the
        /// last pair.
        /// </summary>
        static Set S(params int[] hours)
        {
            Set s = new Set();
            for (int i = 0; i < hours.Length; i += 2) s.Ranges.Add(new MathSet.Range(H(hours[i]), H(hours[i + 1])));
            return s;
        }

        [Fact]
        public void UnionIntersectionComplementAndTotalTime()
        {
            // [1,4] and [3,6] overlap into [1,6]; [8,10] and [10,12] touch and merge into [8,12],
            // for 5 + 4 = 9 hours.
            Set union = S(1, 4, 8, 10) | S(3, 6, 10, 12);
            Assert.Equal(new[] { H(1), H(6), H(8), H(12) }, union.Steps.ConvertAll(s => s.Value));
            Assert.Equal(TimeSpan.FromHours(9), union.TotalTime);

            // [1,4] ∩ [3,9] = [3,4] and [8,10] ∩ [3,9] = [8,9].
            Set cut = S(1, 4, 8, 10) & S(3, 9);
            Assert.Equal(new[] { H(3), H(4), H(8), H(9) }, cut.Steps.ConvertAll(s => s.Value));

            // The complement of [1,4] is cut to the day [0,24], leaving 1 + 20 = 21 hours.
            Set off = !S(1, 4) & S(0, 24);
            Assert.Equal(new[] { H(0), H(1), H(4), H(24) }, off.Steps.ConvertAll(s => s.Value));
            Assert.Equal(TimeSpan.FromHours(21), off.TotalTime);
        }
    }

    public class GeographyTests
    {
        /// <summary>
        /// Passed to every converter call, so the input and output do not depend on the machine's
        /// locale.
        /// </summary>
        static readonly CultureInfo C = CultureInfo.InvariantCulture;

        static T From<T>(string text) { return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(null, C, text); }
        static string To<T>(T value) { return (string)TypeDescriptor.GetConverter(typeof(T)).ConvertTo(null, C, value, typeof(string)); }

        [Fact]
        public void ConvertersReadAndWriteText()
        {
            // Degrees, minutes and seconds as comma-separated parts; a positive latitude prints N
            // and a positive longitude prints E.
            Assert.Equal("52°14'00\"N", To(From<GPSLatitude>("52,14,0")));
            Assert.Equal("21°00'30\"E", To(From<GPSLongitude>("21,0,30")));
            // A position reads its longitude first, then its latitude, inside braces.
            GPSPosition warsaw = From<GPSPosition>("{21,0,0,52,14,0}");
            Assert.Equal("21°00'00\"E, 52°14'00\"N", To(warsaw));
            // Twelve numbers, three per value; the text keeps that order, with only the first two
            // values joined by a comma.
            GPSArea area = From<GPSArea>("14,0,0,49,0,0,10,0,0,6,0,0");
            Assert.Equal("14°00'00\"E, 49°00'00\"N 10°00'00\"E 6°00'00\"N", To(area));
            NamedGPSPosition named = From<NamedGPSPosition>("Warszawa,21,0,0,52,14,0");
            // A named position converts to its name only; its coordinates stay in Position.
            Assert.Equal("Warszawa", To(named));
            Assert.Equal(warsaw.ToString(), named.Position.ToString());
            // A property grid edits a value as text only where its converter takes strings.
            foreach (Type t in new[] { typeof(GPSLatitude), typeof(GPSLongitude), typeof(GPSPosition), typeof(GPSArea), typeof(NamedGPSPosition) })
                Assert.True(TypeDescriptor.GetConverter(t).CanConvertFrom(typeof(string)), t.Name);
        }

        [Fact]
        public void NegativeValuesRoundTripThroughPartsAndDesignerCode()
        {
            // 12×3600 + 30×60 + 15 = 45015 seconds, stored negative and printed as W.
            GPSLongitude west = new GPSLongitude(-12, 30, 15);
            Assert.Equal("12°30'15\"W", west.ToString());
            Assert.Equal(-45015, west.TotalSeconds);

            foreach (object value in new object[] { west, new GPSLatitude(-1800) })
            {
                // InstanceDescriptor is what designer serialization uses to emit constructor code;
                // invoking it must rebuild an equal value.
                InstanceDescriptor d = (InstanceDescriptor)TypeDescriptor.GetConverter(value).ConvertTo(value, typeof(InstanceDescriptor));
                Assert.Equal(value.ToString(), d.Invoke().ToString());
            }
            // -1800 seconds is half a degree, printed as S.
            Assert.Equal("0°30'00\"S", new GPSLatitude(-1800).ToString());
        }
    }

    public class AstronomyTests
    {
        [Fact]
        public void SunriseIsLocalTimeForTheGivenPosition()
        {
            GPSPosition warsaw = new GPSPosition(new GPSLongitude(21, 0, 0), new GPSLatitude(52, 14, 0));
            // The last argument is the UTC offset of the local time returned: +2 in June, +1 in
            // December.
            TimeSpan summer = Astronomy.AstronomicalSunrise(new DateTime(2024, 6, 21), warsaw, TimeSpan.FromHours(2));
            Assert.InRange(summer, new TimeSpan(4, 10, 0), new TimeSpan(4, 18, 0));
            TimeSpan winter = Astronomy.AstronomicalSunrise(new DateTime(2024, 12, 21), warsaw, TimeSpan.FromHours(1));
            Assert.InRange(winter, new TimeSpan(7, 38, 0), new TimeSpan(7, 48, 0));
        }

        [Fact]
        public void EasterDayAndItsRange()
        {
            // Gregorian Easter Sunday; 2100 is expected to throw ArgumentException.
            Assert.Equal(new DateTime(2025, 4, 20), Astronomy.EasterDay(2025));
            Assert.Equal(new DateTime(2024, 3, 31), Astronomy.EasterDay(2024));
            Assert.Equal(new DateTime(1981, 4, 19), Astronomy.EasterDay(1981));
            Assert.Throws<ArgumentException>(() => Astronomy.EasterDay(2100));
        }
    }

    public class GraphControlTests
    {
        /// <summary>
        /// Clears any background image and paints white, so every non-white pixel comes from the
        /// control's own drawing.
        /// </summary>
        static Bitmap Draw(Control c)
        {
            Bitmap b = new Bitmap(c.Width, c.Height);
            c.BackgroundImage = null;
            c.BackColor = Color.White;
            c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
            return b;
        }
        static bool Ink(Bitmap b, int x, int y) { return b.GetPixel(x, y).ToArgb() != Color.White.ToArgb(); }

        [Fact]
        public void SetGraphIsLowInsideTheBreakAcrossMidnight()
        {
            // 240 pixels for 24 hours gives 10 per hour; at height 40, y 36 is the low line and y
            // 4 the high line, and the graph is low from 22:00 across midnight to 02:00.
            Controls.SetGraph g = new Controls.SetGraph { Width = 240, Height = 40, Begin = TimeSpan.FromHours(22), End = TimeSpan.FromHours(2) };
            Bitmap b = Draw(g);
            Assert.True(Ink(b, 10, 36));  // 01:00 low
            Assert.False(Ink(b, 10, 4));
            Assert.True(Ink(b, 120, 4));  // 12:00 high
            Assert.False(Ink(b, 120, 36));
            Assert.True(Ink(b, 230, 36)); // 23:00 low
        }

        [Fact]
        public void HDDHGraphKeepsTheLampOnBeforeAHolidayWhenActive()
        {
            // 10 pixels per hour, so 720 pixels hold three days; x 230 is day 1, 23:00.
            Controls.HDDHGraph g = new Controls.HDDHGraph { Width = 720, Height = 40, Color = Color.Red };
            int x = 230; // day 1, 23:00
            Bitmap off = Draw(g);
            Assert.True(off.GetPixel(x, 36).ToArgb() == Color.Red.ToArgb());
            Assert.False(off.GetPixel(x, 4).ToArgb() == Color.Red.ToArgb());
            // With DHActive the 23:00 pixel moves from the low line to the high line.
            g.DHActive = true;
            Bitmap on = Draw(g);
            Assert.True(on.GetPixel(x, 4).ToArgb() == Color.Red.ToArgb());
            Assert.True(on.GetPixel(200, 4).ToArgb() == Color.Red.ToArgb()); // 20:00 on either way
        }

        /// <summary>
        /// Hours count from 1 January 2000, so values past 24 fall on later days; box, grid and
        /// text are white, so only the trace leaves ink.
        /// </summary>
        static MojaKontrolka.DeutschGraph Deutsch(DateTime begin, params int[] hours)
        {
            Set s = new Set();
            for (int i = 0; i < hours.Length; i += 2)
                s.Ranges.Add(new MathSet.Range(new DateTime(2000, 1, 1).AddHours(hours[i]), new DateTime(2000, 1, 1).AddHours(hours[i + 1])));
            return new MojaKontrolka.DeutschGraph { Width = 250, Height = 80, TimeSet = s, BeginDate = begin, Days = 1, BoxColor = Color.White, GridColor = Color.White, ForeColor = Color.White };
        }

        [Fact]
        public void DeutschGraphDrawsHighInsideARangeAndLowOutside()
        {
            MojaKontrolka.DeutschGraph g = Deutsch(new DateTime(2000, 1, 1), 6, 18);
            Bitmap b = Draw(g);
            // Trace heights are 10 (low) and 30 (high) pixels above the strip kept for the time
            // labels at the bottom.
            int lo = g.Height - 5 - g.Font.Height - 10, hi = g.Height - 5 - g.Font.Height - 30;
            Assert.True(Ink(b, 30, lo));   // 02:00
            Assert.False(Ink(b, 30, hi));
            Assert.True(Ink(b, 125, hi));  // 12:00
            Assert.False(Ink(b, 125, lo));

            // A range still on at the window's end is high and filled up to it.
            g = Deutsch(new DateTime(2000, 1, 1), 6, 8, 18, 30);
            g.BoxColor = Color.Red;
            b = Draw(g);
            Assert.True(Ink(b, 235, hi));  // 23:00
            // At x 215, 10 pixels below the high line, lies inside the box filled for the open
            // range.
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(215, hi + 10).ToArgb());
        }

        [Fact]
        public void DeutschGraphStaysLowForRangesOutsideTheWindow()
        {
            // One range that ended the day before, one that begins the day after.
            MojaKontrolka.DeutschGraph g = Deutsch(new DateTime(2000, 1, 2), 6, 18, 54, 60);
            // With the window on 2 January, [6,18] ended on 1 January, and [54,60] begins on 3
            // January at 06:00.
            Bitmap b = Draw(g);
            int lo = g.Height - 5 - g.Font.Height - 10, hi = g.Height - 5 - g.Font.Height - 30;
            Assert.True(Ink(b, 125, lo));
            Assert.False(Ink(b, 125, hi));
            // A set with no ranges draws the low line as well.
            MojaKontrolka.DeutschGraph empty = Deutsch(new DateTime(2000, 1, 2));
            Bitmap e = Draw(empty);
            Assert.True(Ink(e, 125, lo));
        }
    }
}
