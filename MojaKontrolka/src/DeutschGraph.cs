/*
 * Draws a Windows Forms step chart of time ranges over a window of Days days that starts at
 * BeginDate. Each range in TimeSet raises the trace from the low level to the high level at its
 * start and drops it back at its end, and a box is filled under each high stretch. Dashed day
 * lines with date labels, dotted hour lines, the control's Text and an optional frame are drawn
 * around the trace. Each property setter stores its value and calls Invalidate, so all drawing
 * happens in OnPaint from the current fields. Holding the left mouse button shows a vertical
 * cursor that follows the pointer. Cursor is a separate holder of a color, a length and an offset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using MathSet;
using System.Drawing.Drawing2D;

namespace MojaKontrolka {
    public class DeutschGraph : Control {
        private IContainer components;
        /// <summary>
        /// The components container is disposed only when disposing is true, meaning Dispose() was
        /// called rather than the finalizer, and then base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// With FixedSingle, OnPaint draws a one-pixel frame around the whole client area.
        /// </summary>
        private BorderStyle borderStyle = BorderStyle.FixedSingle;
        private DateTime beginDate = new DateTime(2000, 1, 1);
        /// <summary>
        /// OnPaint divides by days when it scales times and spaces grid lines, so it is expected to
        /// be at least 1.
        /// </summary>
        private int days = 1;
        private Set timeSet = new Set();
        private Color lineColor = Color.Blue;
        private Color boxColor = Color.FromArgb(255, 128, 128);
        private Color cursorColor = Color.Black;
        private Color gridColor = Color.LightGray;
        /// <summary>
        /// Both levels are pixel heights above the top of the date-label row: the trace rests
        /// loLevel up and rises to hiLevel during a range.
        /// </summary>
        private int loLevel = 10;
        private int hiLevel = 30;
        /// <summary>
        /// This margin bounds the plot area, the cursor clamp and the title position. With Width
        /// 300, the inner width is 290 pixels.
        /// </summary>
        private Padding innerPadding = new Padding(5);

        public DeutschGraph() {
            InitializeComponent();
            Width = 300;
            Height = 48;
            // These are sample ranges on three consecutive days. With Days 1, only the first is
            // visible, and at 290 pixels its 9:00 start maps to 113 while its 9:01 end maps to
            // 113.95, which truncates to 113. The step is therefore zero pixels wide.
            timeSet.Ranges.Add(new Range(new DateTime(2000, 1, 1, 9, 0, 0), new DateTime(2000, 1, 1, 9, 1, 0)));
            timeSet.Ranges.Add(new Range(new DateTime(2000, 1, 2, 9, 0, 0), new DateTime(2000, 1, 2, 11, 0, 0)));
            timeSet.Ranges.Add(new Range(new DateTime(2000, 1, 3, 9, 0, 0), new DateTime(2000, 1, 3, 12, 0, 0)));
            // Every drag movement invalidates the control, so double buffering keeps the repaint
            // from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        
        public Set TimeSet {
            get {
                return timeSet;
            }
            // Only assigning a new Set repaints from this setter. Edits to the ranges of the
            // returned Set need their own repaint.
            set {
                timeSet = value;
                Invalidate();
            }
        }
        public DateTime BeginDate {
            get {
                return beginDate;
            }
            set {
                beginDate = value;
                Invalidate();
            }
        }
        public int Days {
            get {
                return days;
            }
            set {
                days = value;
                Invalidate();
            }
        }
        public Color LineColor {
            get {
                return lineColor;
            }
            set {
                lineColor = value;
                Invalidate();
            }
        }
        public Color BoxColor {
            get {
                return boxColor;
            }
            set {
                boxColor = value;
                Invalidate();
            }
        }
        public Color CursorColor {
            get {
                return cursorColor;
            }
            set {
                cursorColor = value;
                Invalidate();
            }
        }
        public Color GridColor {
            get {
                return gridColor;
            }
            set {
                gridColor = value;
                Invalidate();
            }
        }


        /// <summary>
        /// drawCursor is true only while the left button is held. cursorPosition is a client x
        /// clamped to the inner area, for example 5 to 294 when Width is 300 with 5-pixel padding.
        /// </summary>
        bool drawCursor = false;
        int cursorPosition;

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) {
                drawCursor = true;
                cursorPosition = e.X;
                if (cursorPosition < innerPadding.Left) {
                    cursorPosition = innerPadding.Left;
                }
                if (cursorPosition > Width - innerPadding.Right - 1) {
                    cursorPosition = Width - innerPadding.Right - 1;
                }
                Invalidate();
            }
        }
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left) {
                // Releasing the button hides the cursor, but the position is still updated and
                // clamped.
                drawCursor = false;
                cursorPosition = e.X;
                if (cursorPosition < innerPadding.Left) {
                    cursorPosition = innerPadding.Left;
                }
                if (cursorPosition > Width - innerPadding.Right - 1) {
                    cursorPosition = Width - innerPadding.Right - 1;
                }
                Invalidate();
            }
        }
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            Invalidate();
        }
        protected override void OnTextChanged(EventArgs e) {
            base.OnTextChanged(e);
            Invalidate();
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Moving with the left button held only moves the cursor. It is OnMouseDown that makes
            // the cursor visible.
            if (e.Button == MouseButtons.Left) {
                cursorPosition = e.X;
                if (cursorPosition < innerPadding.Left) {
                    cursorPosition = innerPadding.Left;
                }
                if (cursorPosition > Width - innerPadding.Right - 1) {
                    cursorPosition = Width - innerPadding.Right - 1;
                }
                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs pe) {
            base.OnPaint(pe);
            Pen p = new Pen(gridColor);

            int x = 0;
            // The trace starts at the low level.
            int y = Height - innerPadding.Bottom - Font.Height - loLevel;

            p.Color = lineColor;
            x = innerPadding.Left;
            // The low box spans the full inner width with height loLevel, under the resting trace.
            pe.Graphics.FillRectangle(new SolidBrush(boxColor), new Rectangle(innerPadding.Left + 1, Height - innerPadding.Bottom - Font.Height - loLevel, Width - innerPadding.Left - innerPadding.Right - 1, loLevel));

            int x2, y2;
            // The walk carries the pen in x and y from edge to edge, so the trace is continuous
            // only when the ranges come in ascending order.
            foreach (Range r in timeSet.Ranges) {
                if (r.Begin.Value >= beginDate) {
                    // A range that starts after the window ends stops the walk at the low level,
                    // and no later range is looked at.
                    if (r.Begin.Value <= beginDate.AddDays(days)) {
                        y = Height - innerPadding.Bottom - Font.Height - loLevel;

                        // The start becomes a fraction of the window scaled to the inner width.
                        // For example, noon on the first day of a 2-day window at Width 300 gives
                        // 0.5 / 2 * 290 + 5 = 77.5, which truncates to 77.
                        x2 = (int)((r.Begin.Value - beginDate).TotalDays / days * (Width - innerPadding.Left - innerPadding.Right) + innerPadding.Left);
                        y2 = Height - innerPadding.Bottom - Font.Height - hiLevel;

                        pe.Graphics.DrawLine(p, x, y, x2, y);
                        pe.Graphics.DrawLine(p, x2, y, x2, y2);
                        x = x2;
                        y = y2;
                    }
                    else {
                        y = Height - innerPadding.Bottom - Font.Height - loLevel;
                        break;
                    }
                }
                // This check also runs for ranges whose start lay before the window, so their
                // falling edge is still drawn; a range that ended before the window is skipped.
                if (r.End.Value >= beginDate) {
                    if (r.End.Value <= beginDate.AddDays(days)) {
                        y = Height - innerPadding.Bottom - Font.Height - hiLevel;

                        x2 = (int)((r.End.Value - beginDate).TotalDays / days * (Width - innerPadding.Left - innerPadding.Right) + innerPadding.Left);
                        y2 = Height - innerPadding.Bottom - Font.Height - loLevel;

                        // y is the high level here, so the box height is hiLevel - loLevel. The
                        // box runs from the rising edge to this falling edge.
                        pe.Graphics.FillRectangle(new SolidBrush(boxColor), new Rectangle(x + 1, Height - innerPadding.Bottom - Font.Height - hiLevel, x2 - x, Height - innerPadding.Bottom - Font.Height - loLevel - y));
                        pe.Graphics.DrawLine(p, x, y, x2, y);
                        pe.Graphics.DrawLine(p, x2, y, x2, y2);
                        x = x2;
                        y = y2;
                    }
                    else {
                        // A range still open past the window stops the walk at the high level, so
                        // the closing segment stays high, and its box filled, to the right edge.
                        y = Height - innerPadding.Bottom - Font.Height - hiLevel;
                        using (SolidBrush box = new SolidBrush(boxColor))
                            pe.Graphics.FillRectangle(box, new Rectangle(x + 1, y, Width - innerPadding.Right - 1 - x, Height - innerPadding.Bottom - Font.Height - loLevel - y));
                        break;
                    }
                }
            }
            // The trace is finished to the right edge at whatever level the walk ended on.
            pe.Graphics.DrawLine(p, x, y, Width - innerPadding.Right - 1, y);

            p.Color = gridColor;
            // The horizontal axis sits one pixel above the date-label row, and the vertical axis
            // runs up the left padding edge to below the title row.
            pe.Graphics.DrawLine(p, innerPadding.Left, Height - innerPadding.Bottom - 1 - Font.Height, Width - innerPadding.Right - 1, Height - innerPadding.Bottom - 1 - Font.Height);
            pe.Graphics.DrawLine(p, innerPadding.Left, Height - innerPadding.Bottom - 1 - Font.Height, innerPadding.Left, innerPadding.Top + Font.Height);

            #region dash line
            // Each day gets a dashed line at its start, its date underneath, and 23 dotted hour
            // lines. With Days 1 and 290 inner pixels, the hour offsets are 290 * j / 24 in
            // integer division, so the first is 12 pixels.
            for (int i = 0; i < days; i++) {
                p.DashStyle = DashStyle.Dash;
                x = (Width - innerPadding.Left - innerPadding.Right) * i / days + innerPadding.Left;
                pe.Graphics.DrawLine(p, x, Height - innerPadding.Bottom - 2 - Font.Height, x, innerPadding.Top + Font.Height);
                // The label is placed in the bottom strip below the axis, left-aligned on the day
                // line.
                pe.Graphics.DrawString(beginDate.AddDays(i).ToString("dd.MM.yyyy"), Font, new SolidBrush(ForeColor), x, Height - 1 - Font.Height);
                for (int j = 1; j < 24; j++) {
                    p.DashStyle = DashStyle.Dot;

                    int l = (Width - innerPadding.Left - innerPadding.Right) * j / (24 * days);

                    pe.Graphics.DrawLine(p, x + l, Height - innerPadding.Bottom - 2 - Font.Height, x + l, innerPadding.Top + Font.Height);
                }
            }
            #endregion

            // The cursor is drawn after the grid and the trace, so it lies on top of them.
            if (drawCursor) {
                p.Color = cursorColor;
                pe.Graphics.DrawLine(p, cursorPosition, Height - innerPadding.Bottom - 2 - Font.Height, cursorPosition, innerPadding.Top + Font.Height);
            }

            // The control's Text is drawn at the top-left inner corner, in the row kept free above
            // the grid lines.
            pe.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), innerPadding.Left, innerPadding.Top);

            if (borderStyle == BorderStyle.FixedSingle) {
                using (Pen border = new Pen(Color.FromArgb(127, 157, 185), 1))
                    pe.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            }
            p.Dispose();
        }
    }

    /// <summary>
    /// Inside this namespace, the name Cursor resolves to this class rather than
    /// System.Windows.Forms.Cursor. Its defaults are black, a length of 24 and an offset of 12.
    /// </summary>
    public class Cursor {
        /// <summary>
        /// Private field representing the Color of this cursor.
        /// </summary>
        private Color color;

        /// <summary>
        /// Private field representing the Length of this cursor.
        /// </summary>
        private int lenght;

        /// <summary>
        /// Private field representing the Offset (X) of this cursor.
        /// </summary>
        private int offset;

        /// <summary>
        /// Initializes a new instance of the MojaKontrolka.Cursor class.
        /// </summary>
        public Cursor() {
            color = Color.Black;
            lenght = 24;
            offset = 12;
        }

        /// <summary>
        /// Initializes a new instance of the MojaKontrolka.Cursor class that has the specified attributes.
        /// </summary>
        public Cursor(Color Color, int Lenght, int Offset) {
            color = Color;
            lenght = Lenght;
            offset = Offset;
        }

        public Color Color {
            get { return color; }
            set { color = value; }
        }
        public int Length {
            get { return lenght; }
            set { lenght = value; }
        }
        public int Offset {
            get { return offset; }
            set { offset = value; }
        }
    }
}
