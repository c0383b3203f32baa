using System;
using System.Drawing;
using System.Windows.Forms;
using Geography;
using WELTERIX.Devices.Astro;

namespace WELTERIX.Controls.Astro
{
	/// <summary>
	/// The device's GPS area with its zone grid, the selected zone and a marker at the chosen
	/// position. When MouseSelectEnable is set a click picks the position; the zone containing the
	/// position becomes the device's localization.
	/// </summary>
	public class MapControl : UserControl
	{
		private Localization localization;
		private GPSPosition gpsPosition;
		private bool mouseSelectEnable = true;

		/// <summary>
		/// Raised when the position really changes.
		/// </summary>
		public event EventHandler GpsPositionChanged;

		public MapControl()
		{
			BackColor = Color.White;
			DoubleBuffered = true;
			Name = "MapControl";
			Size = new Size(250, 250);
		}

		public Localization Localization
		{
			get { return localization; }
			set
			{
				if (localization != null)
					localization.Changed -= localization_Changed;
				localization = value;
				if (localization != null)
				{
					localization.Changed += localization_Changed;
					gpsPosition = localization.GPSPosition;
				}
				Invalidate();
			}
		}

		public GPSPosition GPSPosition
		{
			get { return gpsPosition; }
			set
			{
				if (gpsPosition == value)
					return;
				gpsPosition = value;
				SelectZone();
				Invalidate();
				if (GpsPositionChanged != null)
					GpsPositionChanged(this, EventArgs.Empty);
			}
		}

		public bool MouseSelectEnable
		{
			get { return mouseSelectEnable; }
			set { mouseSelectEnable = value; }
		}

		private double West { get { return localization.GPSArea.Position.Longitude.TotalSeconds; } }
		private double South { get { return localization.GPSArea.Position.Latitude.TotalSeconds; } }
		private double Width2 { get { return localization.GPSArea.Width.TotalSeconds; } }
		private double Height2 { get { return localization.GPSArea.Height.TotalSeconds; } }

		/// <summary>
		/// Makes the zone containing the position the device's localization.
		/// </summary>
		private void SelectZone()
		{
			if (localization == null)
				return;
			((WELTERIX.Interfaces.ISupportValueModyfication)localization).BeginModyfication();
			localization.Longitude = ZoneLongitude;
			localization.Latitude = ZoneLatitude;
			((WELTERIX.Interfaces.ISupportValueModyfication)localization).EndModyfication(true);
		}

		/// <summary>
		/// Column of the zone containing the position.
		/// </summary>
		private int ZoneLongitude
		{
			get { return (int)Math.Floor((gpsPosition.Longitude.TotalSeconds - West) / Width2 * localization.Longitudes); }
		}

		/// <summary>
		/// Row of the zone containing the position; row 0 is the northern edge.
		/// </summary>
		private int ZoneLatitude
		{
			get { return localization.Latitudes - 1 - (int)Math.Floor((gpsPosition.Latitude.TotalSeconds - South) / Height2 * localization.Latitudes); }
		}

		/// <summary>
		/// A zone chosen elsewhere moves the marker to its centre.
		/// </summary>
		private void localization_Changed(object sender, EventArgs e)
		{
			if (ZoneLongitude != localization.Longitude || ZoneLatitude != localization.Latitude)
				gpsPosition = localization.GPSPosition;
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (!mouseSelectEnable || localization == null)
				return;
			int longitude = (int)(West + (double)e.X / ClientSize.Width * Width2);
			int latitude = (int)(South + (1 - (double)e.Y / ClientSize.Height) * Height2);
			GPSPosition = new GPSPosition(new GPSLongitude(longitude), new GPSLatitude(latitude));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (localization == null)
				return;
			float cellWidth = (float)ClientSize.Width / localization.Longitudes;
			float cellHeight = (float)ClientSize.Height / localization.Latitudes;
			using (Brush zone = new SolidBrush(Color.FromArgb(255, 236, 181)))
				e.Graphics.FillRectangle(zone, localization.Longitude * cellWidth, localization.Latitude * cellHeight, cellWidth, cellHeight);
			for (int i = 0; i <= localization.Longitudes; i++)
				e.Graphics.DrawLine(Pens.Gray, i * cellWidth, 0, i * cellWidth, ClientSize.Height);
			for (int i = 0; i <= localization.Latitudes; i++)
				e.Graphics.DrawLine(Pens.Gray, 0, i * cellHeight, ClientSize.Width, i * cellHeight);
			float x = (float)((gpsPosition.Longitude.TotalSeconds - West) / Width2 * ClientSize.Width);
			float y = (float)((1 - (gpsPosition.Latitude.TotalSeconds - South) / Height2) * ClientSize.Height);
			e.Graphics.FillEllipse(Brushes.Red, x - 4, y - 4, 8, 8);
		}
	}
}
