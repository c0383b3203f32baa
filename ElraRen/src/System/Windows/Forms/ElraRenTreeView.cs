using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    /// <summary>
    /// Represents a Windows tree view control, which displays a hierarchical collection of labeled items each represented by a <see cref="TreeNode"/>.
    /// </summary>
    public class ElraRenTreeView : TreeView
    {
        /// <summary>
        /// Initializes a new instance of the ElraRenTreeView class.
        /// </summary>
        public ElraRenTreeView()
        {
            // Only the label is owner-drawn: the system still draws lines, expand glyphs, check
            // boxes and images, so OnDrawNode only has to paint the text area.
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
            HotTracking = true;
        }
        /// <summary>
        /// Raises the <see cref="TreeView.DrawNode"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.DrawTreeNodeEventArgs"/> that contains the event data.</param>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // Normal raises no DrawNode, and OwnerDrawAll leaves the whole row to handlers, so
            // this painting only runs in OwnerDrawText mode.
            if (this.DrawMode == TreeViewDrawMode.Normal || this.DrawMode == TreeViewDrawMode.OwnerDrawAll)
            {
                base.OnDrawNode(e);
                return;
            }

            Font nodeFont = e.Node.NodeFont;
            Color foreColor = e.Node.ForeColor;
            if (foreColor.IsEmpty)
                foreColor = ForeColor;

            if (nodeFont == null)
                nodeFont = this.Font;

            // The fill is sized to the measured label width at the node's left edge, so the
            // highlight hugs the text instead of spanning the row.
            Rectangle r = new Rectangle(e.Node.Bounds.Location, new Size(TextRenderer.MeasureText(e.Node.Text, nodeFont).Width, e.Node.Bounds.Height));
            if (e.Node.IsSelected)
            {
                // IsSelected can be true while the state lacks Selected (for example when the tree
                // lacks focus); that case gets the muted fill.
                if ((e.State & TreeNodeStates.Selected) != 0)
                    using (SolidBrush fill = new SolidBrush(Color.FromArgb(255, 236, 181))) e.Graphics.FillRectangle(fill, r);
                else
                    using (SolidBrush fill = new SolidBrush(Color.FromArgb(236, 233, 216))) e.Graphics.FillRectangle(fill, r);
            }
            else
                using (SolidBrush fill = new SolidBrush(e.Node.TreeView.BackColor)) e.Graphics.FillRectangle(fill, r);

            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
            TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, r, foreColor, flags);

            if ((e.State & TreeNodeStates.Hot) != 0)
            {
                using (Pen p = new Pen(Color.FromArgb(229, 195, 101)))
                {
                    // DrawRectangle covers one pixel more than its size on the right and bottom,
                    // so shrinking by one keeps the outline inside r.
                    Rectangle rc = new Rectangle(r.Location,new Size(r.Width-1,r.Height-1));
                    e.Graphics.DrawRectangle(p, rc);
                }
            }
        }
    }
}
