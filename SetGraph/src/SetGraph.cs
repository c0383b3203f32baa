/*
 * Draws a timeline across the control's width, treating the width as one day, with the line
 * stepping between a high and a low level at the begin and end times. The values come from the
 * properties or from a NightBreak object. When a NightBreak is set, its Changed event copies
 * Active, Begin and End into the fields and repaints. The paint handler maps each TimeSpan to an x
 * position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Controls
{
    public partial class SetGraph : UserControl
    {
        TimeSpan begin, end;
        Boolean active;
        Color color;

        [Category("Global Settings")]
        [Description("Gets or sets the begin of break")]
        public TimeSpan Begin
        {
            get { return begin; }
            set
            {
                begin = value;
                // Repaints only while active, because the inactive drawing ignores begin and end.
                if (active) this.Invalidate();
            }
        }
        [Category("Global Settings")]
        [Description("Gets or sets the end of break")]
        public TimeSpan End
        {
            get { return end; }
            set
            {
                end = value;
                if (active) this.Invalidate();
            }
        }
        [Category("Global Settings")]
        [Description("Gets or sets the color of line")]
        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                Invalidate();
            }
        }
        [Category("Global Settings")]
        [Description("Gets or sets the color of line")]
        public Boolean Active
        {
            get { return active; }
            set
            {
                active = value;
                Invalidate();
            }
        }
        WELTERIX.Devices.Astro.NightBreak nightBreak;

        [Browsable(false)]
        [Description("Gets or sets the night break shown")]
        public WELTERIX.Devices.Astro.NightBreak NightBreak
        {
            get { return nightBreak; }
            set
            {
                // Unhooks the previous object first so that its later changes no longer overwrite
                // this control's values.
                if (nightBreak != null)
                    nightBreak.Changed -= nightBreak_Changed;
                nightBreak = value;
                if (nightBreak != null)
                    nightBreak.Changed += nightBreak_Changed;
                // Called directly to take the new object's values at once; for null the handler
                // returns early, keeping the old values and skipping the repaint.
                nightBreak_Changed(this, EventArgs.Empty);
            }
        }

        private void nightBreak_Changed(object sender, EventArgs e)
        {
            if (nightBreak == null)
                return;
            // Sets the fields rather than the properties, so all three values change together and
            // cause one Invalidate.
            active = nightBreak.Active;
            begin = nightBreak.Begin;
            end = nightBreak.End;
            Invalidate();
        }

        public SetGraph()
        {
            InitializeComponent();
            begin = new TimeSpan();
            end = new TimeSpan();
            color = Color.Black;
            active = true;
        }

        private void SetGraph_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(color);
            // Converts a time to a fraction of a day times Width: 6 hours in the default 350-wide
            // control gives 0.25 * 350 = 87. Times of a day or more, or negative ones, fall
            // outside the control.
            int pos1 = (int)(begin.TotalDays * Width); //renders begin of break
            int pos2 = (int)(end.TotalDays * Width);   //render end of the break
            // With the default height of 63 the line levels are y=4 (hi) and y=59 (lo).
            int hi = 4;
            int lo = Height - hi;   //Controls allowed drawing area
            if (active)
            {
                // When begin is before end the line is high outside the interval and low inside
                // it. When end is before begin the interval wraps past midnight, so the line is
                // low from 0 to pos2, high between pos2 and pos1, and low again after pos1.
                if (begin < end)
                {
                    //def hi
                    e.Graphics.DrawLine(p, 0, hi, pos1, hi);
                    //def <
                    e.Graphics.DrawLine(p, pos1, hi, pos1, lo);
                    e.Graphics.DrawLine(p, pos1, lo, pos2, lo);
                    e.Graphics.DrawLine(p, pos2, lo, pos2, hi);
                    //def >
                    e.Graphics.DrawLine(p, pos2, hi, Width, hi);
                }
                else if (end < begin)
                {
                    //def lo
                    e.Graphics.DrawLine(p, 0, lo, pos2, lo);
                    //defs
                    e.Graphics.DrawLine(p, pos2, lo, pos2, hi);
                    e.Graphics.DrawLine(p, pos2, hi, pos1, hi);
                    e.Graphics.DrawLine(p, pos1, hi, pos1, lo);
                    e.Graphics.DrawLine(p, pos1, lo, Width, lo);
                }
                else
                {
                    // Equal begin and end leave no interval, so the line is drawn flat at hi, the
                    // same as the inactive case.
                    e.Graphics.DrawLine(p, 0, hi, Width, hi);
                }
            }
            else
            {
                e.Graphics.DrawLine(p, 0, hi, Width, hi);
            }
            // Frees the pen created for this paint.
            p.Dispose();
        }
    }
}
