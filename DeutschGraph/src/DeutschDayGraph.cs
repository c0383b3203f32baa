/*
 * Paints one calendar day as a Windows Forms control. The top 16-pixel band shows the day number
 * and is tinted red on Sundays and on dates the device's holiday collection marks as holidays.
 * Below it, colored stripes show the holiday commands, or else the common commands whose month-day
 * range covers the date. Setting Device subscribes to its Changed event, so any device change
 * repaints the cell, as do new dates and focus changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DeutschGraph
{
	/// <summary>
	/// Calendar day cell showing the holiday and seasonal commands of a tariff device.
	/// </summary>
	public class DeutschDayGraph : System.Windows.Forms.Control
	{
		System.DateTime date = new DateTime();

		/// <summary>
		/// Stripe color by holiday-command index; commands past the array's end get no stripe but
		/// still use a row.
		/// </summary>
		static Color[] holidayColors =
			{
				Color.Red
			};

		/// <summary>
		/// Stripe color by common-command index; commands at index 12 or later are not drawn but
		/// keep their row.
		/// </summary>
		static Color[] seasonColors =
			{
				Color.Yellow, Color.Orange, Color.Red, 
				Color.LightGreen, Color.Green, Color.DarkGreen, 
				Color.LightBlue, Color.Blue, Color.DarkBlue,
				Color.Violet, Color.Brown, Color.Silver
			};

		private WELTERIX.Devices.WELTERIXTariff device = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WELTERIX.Devices.WELTERIXTariff Device
		{
			get
			{
				return device;
			}

			set
			{
				// Unsubscribes the old device first, so its Changed events stop repainting this
				// cell and stop holding a reference to it.
				if (device != null)
				{
					device.Changed -= new EventHandler(device_DeviceChanged);
				}
				device = value;
				if (device != null)
				{
					device.Changed += new EventHandler(device_DeviceChanged);
				}
				Invalidate();
			}
		}
		public System.DateTime Date
		{
			get
			{
				return date;
			}

			set
			{
				date = value;
				Invalidate();
			}
		}

		protected void device_DeviceChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		public DeutschDayGraph()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Width = 22;
			Height = 43;

			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			SetStyle(ControlStyles.Selectable, true);

		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (Enabled)
			{
				bool drawHoliday = false;

				pe.Graphics.FillRectangle(new SolidBrush(Color.White), pe.ClipRectangle);

				Pen pen = new System.Drawing.Pen(Color.Black);
				// Separates the day-number band from the stripe area.
				pe.Graphics.DrawLine(pen, 0, 16, Width-1, 16);

				if (date.DayOfWeek == DayOfWeek.Sunday)
				{
					pe.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(0x20, Color.Red)),
						new RectangleF(0, 0, Width, 16));
				}
				pe.Graphics.DrawString(date.Day.ToString(), Font, new SolidBrush(ForeColor),
					new RectangleF(1, 2, Width - 2, 15));
				if (device != null)
				{
					int offset, index;

					offset = 2;
					pen.Width = 2;
					if ((device.HolidayCollection != null) &&
						device.HolidayCollection.IsHoliday(Date))
					{
						// Only the first holiday command's collection is checked for entries
						// before stripes are drawn for all of them.
						if ((device.HolidayCommands != null) &&
							(device.HolidayCommands[0].HolidayCommandCollection.Count != 0))
						{
							drawHoliday = true;
							for (index = 0; index < device.HolidayCommands.Count; index++)
							{
								if ((holidayColors != null) && (index < holidayColors.Length))
								{
									pen.Color = holidayColors[index];
									pe.Graphics.DrawLine(pen, 0, 16 + offset, Width, 16 + offset);
								}
								offset += 2;
							}
						}

						// The band is tinted for any holiday, even when no holiday stripes are
						// drawn.
						pe.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(0x20, Color.Red)),
							new RectangleF(0, 0, Width, 16));
					}

					// Holiday stripes start at y 18, while common stripes start at y 20 because of
					// the extra 2 added below.
					offset = 2;
					if ((device.CommonCommands != null) && (seasonColors != null) && (!drawHoliday))
					{
						// Pins the year so that only the month and day vary in the comparisons;
						// 2000 is a leap year, so February 29 can be built.
						DateTime time = new DateTime(2000, date.Month, date.Day);

						for (index = 0; index < device.CommonCommands.Count; index++)
						{
							bool draw;

							// Begin after End means a range that wraps past year end. For example,
							// with Begin Nov 1 and End Feb 28, Dec 15 passes the first test, while
							// Mar 10 fails both tests and gets no stripe.
							draw = (device.CommonCommands[index].Duration.Begin <=
								device.CommonCommands[index].Duration.End);
							if (draw)
							{
								draw =  (time >= device.CommonCommands[index].Duration.Begin) &&
									(time <= device.CommonCommands[index].Duration.End);
							}
							else
							{
								draw = (time >= device.CommonCommands[index].Duration.Begin) ||
									(time <= device.CommonCommands[index].Duration.End);
							}
							if (draw)
							{
								if (index < seasonColors.Length)
								{
									pen.Color = seasonColors[index];
									pe.Graphics.DrawLine(pen, 0, 16 + 2 + offset, Width, 16 + 2 + offset);
								}
							}
							// Advances even when nothing is drawn, so each command keeps a fixed
							// row.
							offset += 2;
						}
					}

					// The translucent highlight covers the whole cell, but only when a device is
					// set.
					if (Focused)
					{
						pe.Graphics.FillRectangle(
							new SolidBrush(Color.FromArgb(0x7F, SystemColors.Highlight)),
							0, 0, Width, Height);
					}

				}
				pen.Dispose();
			}
			else
			{
				pe.Graphics.FillRectangle(new SolidBrush(Color.LightGray), pe.ClipRectangle);
			}

			base.OnPaint (pe);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);

			// Taking focus triggers OnGotFocus, which repaints the cell with the highlight; the
			// Selectable style set in the constructor lets the cell take focus.
			Focus();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			Invalidate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Detaches from the device, which outlives the cell.
				Device = null;
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
