/*
 * Adds the outline of one tab to a GraphicsPath as a trapezoid whose two sides lean inward toward
 * the tab's outer edge. The shape follows whichever edge the tab control puts its tabs on, and
 * _Radius sets how far the sides lean.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GeneralLib.FormUtil.TabStyleProviders {
	[ToolboxItem(false)]
	public class TabStyleAngledProvider : TabStyleProvider {
        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void AddTabBorder(System.Drawing.Drawing2D.GraphicsPath path, Rectangle tabBounds) {
            // For Top with X=10, Y=0, Right=110, Bottom=20 and _Radius=6, the segments run
            // (10,20)-(14,2), (16,0)-(104,0) and (106,2)-(110,20). GraphicsPath joins the 2-pixel
            // gaps between segments with short lines, which bevels the corners.
            switch (_TabControl.Alignment)
            {
                case TabAlignment.Top:
                    AddBorderLine(path, tabBounds.X, tabBounds.Bottom, tabBounds.X + _Radius - 2, tabBounds.Y + 2);
                    AddBorderLine(path, tabBounds.X + _Radius, tabBounds.Y, tabBounds.Right - _Radius, tabBounds.Y);
                    AddBorderLine(path, tabBounds.Right - _Radius + 2, tabBounds.Y + 2, tabBounds.Right, tabBounds.Bottom);
                    break;
                // The bottom edge is traced right to left, mirroring Top so that the slanted sides
                // meet the bottom edge.
                case TabAlignment.Bottom:
                    path.AddLine(tabBounds.Right, tabBounds.Y, tabBounds.Right - _Radius + 2, tabBounds.Bottom - 2);
                    AddBorderLine(path, tabBounds.Right - _Radius, tabBounds.Bottom, tabBounds.X + _Radius, tabBounds.Bottom);
                    AddBorderLine(path, tabBounds.X + _Radius - 2, tabBounds.Bottom - 2, tabBounds.X, tabBounds.Y);
                    break;
                // Left and Right swap the roles of the axes: the sides lean along Y, and the outer
                // edge is the vertical line at X or at Right.
                case TabAlignment.Left:
                    AddBorderLine(path, tabBounds.Right, tabBounds.Bottom, tabBounds.X + 2, tabBounds.Bottom - _Radius + 2);
                    path.AddLine(tabBounds.X, tabBounds.Bottom - _Radius, tabBounds.X, tabBounds.Y + _Radius);
                    path.AddLine(tabBounds.X + 2, tabBounds.Y + _Radius - 2, tabBounds.Right, tabBounds.Y);
                    break;
                case TabAlignment.Right:
                    AddBorderLine(path, tabBounds.X, tabBounds.Y, tabBounds.Right - 2, tabBounds.Y + _Radius - 2);
                    path.AddLine(tabBounds.Right, tabBounds.Y + _Radius, tabBounds.Right, tabBounds.Bottom - _Radius);
                    AddBorderLine(path, tabBounds.Right - 2, tabBounds.Bottom - _Radius + 2, tabBounds.X, tabBounds.Bottom);
                    break;
            }
		}

        /// <summary>
        /// Has the same effect as calling GraphicsPath.AddLine directly, so switching between the
        /// two in AddTabBorder does not change the shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBorderLine(object path, int x1, int y1, int x2, int y2)
        {
            ((GraphicsPath)path).AddLine(x1, y1, x2, y2);
        }
    }
}
