/*
 * Draws a three-part stepped line in a WinForms control, and the object assigned to Value decides
 * how two short stretches of that line are drawn. Setting Value hooks that object's Changed event
 * and copies its two flags into DHActive and HDActive. Each of those setters invalidates the
 * control, so the Paint handler redraws. The handler scales hour positions to the control width
 * and draws two separators. It then walks x1 and x2 along the line, switching between a low level
 * and a high level, and the flags pick the shape for the end of the first third and the start of
 * the last.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controls {
    public class HDDHGraph : UserControl {
        private IContainer components;
        private bool dhActive;
        private bool hdActive;
        /// <summary>
        /// Line color used by the Paint handler; the constructor sets it to black.
        /// </summary>
        private Color color;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Winform Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // HDDHGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::HDDHGraph.Properties.Resources.Night3b;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Name = "HDDHGraph";
            this.Size = new System.Drawing.Size( 593, 40 );
            this.Paint += new System.Windows.Forms.PaintEventHandler( this.HDDHGraph_Paint );
            this.ResumeLayout( false );

        }
        #endregion

        [Category( "Global Settings" )]
        [Description( "Gets or sets the color of line" )]
        public Color Color {
            get { return color; }
            // Invalidate queues a repaint, so the new color shows without any other call.
            set { 
                color = value;
                Invalidate();
            }
        }

        [Description("Gets or sets the color of line")]
        [Category("Global Settings")]
        public bool HDActive
        {
            get { return hdActive; }
            set { 
                hdActive = value;
                Invalidate();
            }
        }

        [Description("Gets or sets the color of line")]
        [Category("Global Settings")]
        public bool DHActive
        {
            get { return dhActive; }
            set
            {
                dhActive = value;
                Invalidate();
            }
        }
        /// <summary>
        /// The object currently shown; it is null when none is assigned.
        /// </summary>
        private WELTERIX.Devices.Astro.NightBreakDeactivation deactivation;

        [Browsable(false)]
        [Description("Gets or sets the night break deactivation shown")]
        public WELTERIX.Devices.Astro.NightBreakDeactivation Value
        {
            get { return deactivation; }
            set
            {
                // The old object is unsubscribed first so that its later changes no longer drive
                // this control.
                if (deactivation != null)
                    deactivation.Changed -= deactivation_Changed;
                deactivation = value;
                if (deactivation != null)
                    deactivation.Changed += deactivation_Changed;
                // The handler is called directly so the flags match the new object at once, not
                // only after its next Changed. When the new value is null the handler returns and
                // the flags keep their last values.
                deactivation_Changed(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// DH is the night into the holiday, HD the night after it.
        /// </summary>
        private void deactivation_Changed(object sender, System.EventArgs e)
        {
            if (deactivation == null)
                return;
            DHActive = deactivation.DeactivateNightBreakInDayBeforeHoliday;
            HDActive = deactivation.DeactivateNightBreakInDayAfterHoliday;
        }

#region Constructor
        public HDDHGraph() {
            InitializeComponent();
            color = Color.Black;
            hdActive = false;
            dhActive = false;
           
        }
#endregion

        private void HDDHGraph_Paint(object sender, PaintEventArgs e)
        {
            // The high level sits 4 pixels below the top and the low level 4 pixels above the
            // bottom; with the designer height of 40 these are y = 4 and y = 36.
            int height = 4;
            int bottomline = Height - height;
            Pen linePen = new Pen(color);

            int x1, x2;

            // This pen first draws the separators at one third and two thirds of the width. It is
            // then turned into a white dotted pen for the segments drawn only when a flag is set.
            Pen black = new Pen(Color.Black);
            e.Graphics.DrawLine(black, Width / 3, 0, Width / 3, Height);
            e.Graphics.DrawLine(black, 2 * Width / 3, 0, 2 * Width / 3, Height);
            black.Color = Color.White;
            black.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            x1 = 0;
            // Each x is hour*Width/24/3, placing the hour on a 72-hour span across the control,
            // evaluated left to right with integer truncation. With Width 593, hour 2 gives
            // 1186/24 = 49, then 49/3 = 16.
            x2 = 2*Width/24/3;
            e.Graphics.DrawLine(linePen, x1, bottomline, x2, bottomline);
            e.Graphics.DrawLine(linePen, x2, bottomline, x2, height);
            x1 = x2;
            x2 = 7 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, height, x2, height);
            e.Graphics.DrawLine(linePen, x2, height, x2, bottomline);
            x1 = x2;
            x2 = 19 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, bottomline, x2, bottomline);
            e.Graphics.DrawLine(linePen, x2, bottomline, x2, height);
            x1 = x2;
            x2 = 22 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, height, x2, height);

            // When set, the solid line stays high from hour 22 to 24 and the low path is only
            // outlined in white dots. Otherwise the solid line drops to the low level for that
            // stretch.
            if (dhActive)
            {
                e.Graphics.DrawLine(black, x2, height, x2, bottomline);
                x1 = x2;
                // Hour 24 works out to Width/3, so this point meets the first separator.
                x2 = 24 * Width / 24 / 3;
                e.Graphics.DrawLine(linePen, x1, height, x2, height);
                e.Graphics.DrawLine(black, x1, bottomline, x2, bottomline);
                e.Graphics.DrawLine(black, x2, bottomline, x2, height);
            }else
            {
                e.Graphics.DrawLine(linePen, x2, height, x2, bottomline);
                x1 = x2;
                x2 = 24 * Width / 24 / 3;
                e.Graphics.DrawLine(linePen, x1, bottomline, x2, bottomline);
                e.Graphics.DrawLine(linePen, x2, bottomline, x2, height);
            }
            
            
            // Middle third: high from its hour 0 to 7, low to 19, then high to 24.
            x1 = x2;
            x2 = 31 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, height, x2, height);
            e.Graphics.DrawLine(linePen, x2, height, x2, bottomline);
            x1 = x2;
            x2 = 43 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, bottomline, x2, bottomline);
            e.Graphics.DrawLine(linePen, x2, bottomline, x2, height);
            x1 = x2;
            x2 = 48 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, height, x2, height);
            
            // Same choice as for DHActive, applied to hours 0 to 2 of the last third.
            if (hdActive)
            {
                e.Graphics.DrawLine(black, x2, height, x2, bottomline);
                x1 = x2;
                x2 = 50 * Width / 24 / 3;
                e.Graphics.DrawLine(linePen, x1, height, x2, height);
                e.Graphics.DrawLine(black, x1, bottomline, x2, bottomline);
                e.Graphics.DrawLine(black, x2, bottomline, x2,height);
            }else
            {
                e.Graphics.DrawLine(linePen, x2, height, x2, bottomline);
                x1 = x2;
                x2 = 50 * Width / 24 / 3;
                e.Graphics.DrawLine(linePen, x1, bottomline, x2, bottomline);
                e.Graphics.DrawLine(linePen, x2, bottomline, x2, height);
            }
            
            // Last third: high to its hour 7, low to 19, high to 22, and low to 24.
            x1 = x2;
            x2 = 55 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, height, x2, height);
            e.Graphics.DrawLine(linePen, x2, height, x2, bottomline);
            x1 = x2;
            x2 = 67 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, bottomline, x2, bottomline);
            e.Graphics.DrawLine(linePen, x2, bottomline, x2, height);
            x1 = x2;
            x2 = 70 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, height, x2, height);
            e.Graphics.DrawLine(linePen, x2, bottomline, x2, height);
            x1 = x2;
            // 72*Width/24 is exactly 3*Width, so hour 72 is always Width and the line ends at the
            // right edge.
            x2 = 72 * Width / 24 / 3;
            e.Graphics.DrawLine(linePen, x1, bottomline, x2, bottomline);
            e.Graphics.DrawLine(linePen, x2, bottomline, x2, height);
            // Both pens are created on each paint and released here.
            linePen.Dispose();
            black.Dispose();

        }

    }
}
