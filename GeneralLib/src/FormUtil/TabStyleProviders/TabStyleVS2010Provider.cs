using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Globalization;

namespace GeneralLib.FormUtil.TabStyleProviders
{
    /// <summary>
    /// Hidden from the designer toolbox so it can't be dropped onto a form on its own.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class TabStyleVS2010Provider : TabStyleRoundedProvider
    {
        /// <summary>
        /// A new brush is created on every call, and the caller is responsible for disposing it.
        /// </summary>
        protected override Brush GetTabBackgroundBrush(int index)
        {
            LinearGradientBrush fillBrush = null;

            // Capture the colors for the tab from the theme for normal and hot track states
            Color startColor = StringToColor("3399FF");
            Color endColor = startColor;

            // Selection is tested first, so a selected tab keeps the selected colours even when it
            // is disabled or hot-tracked.
            if (_TabControl.SelectedIndex == index)
            {
                startColor = StringToColor("3399FF");
                endColor = startColor;
            }
            else if (!_TabControl.TabPages[index].Enabled)
            {
                startColor = StringToColor("3399FF");
                endColor = startColor;
            }
            else if (this.HotTrack && index == _TabControl.ActiveIndex)
            {
                startColor = StringToColor("3399FF");
                endColor = startColor;
            }

            // Get the rectangle for the tab and inflate it to cover the border 
            // and to move under the tab page
            Rectangle backgroundRect = GetTabRect(index);
            // The rectangle grows by 3 on each side and then shifts up and left by one. For
            // example, a tab at (10,0) sized 80x20 becomes (6,-4) sized 86x26, so it covers the
            // border and reaches under the page.
            backgroundRect.Inflate(3, 3);

            backgroundRect.X -= 1;
            backgroundRect.Y -= 1;

            // Create the gradient brush using the appropiate orientation for the tab strip position
            switch (this._TabControl.Alignment)
            {
                case TabAlignment.Left:
                    // Whole tab control strip is vertical, but all text is horizontal, so we need a horizontal gradient fill for vertical tab strips (left alignment)
                    fillBrush = new LinearGradientBrush(backgroundRect, endColor, startColor, LinearGradientMode.Horizontal);
                    break;
                case TabAlignment.Right:
                    // Whole tab control strip is vertical, but all text is horizontal, so we need a horizontal gradient fill for vertical tab strips (right alignment)
                    fillBrush = new LinearGradientBrush(backgroundRect, startColor, endColor, LinearGradientMode.Horizontal);
                    break;
                case TabAlignment.Top:
                    // Whole tab control strip is horizontal, but all text is vertical, so we need a vertical gradient fill for horizontal tab strips (top alignment)
                    fillBrush = new LinearGradientBrush(backgroundRect, endColor, startColor, LinearGradientMode.Vertical);
                    break;
                case TabAlignment.Bottom:
                    // Whole tab control strip is horizontal, but all text is vertical, so we need a vertical gradient fill for horizontal tab strips (bottom alignment)
                    fillBrush = new LinearGradientBrush(backgroundRect, startColor, endColor, LinearGradientMode.Vertical);
                    break;
            }


            // Alter the gradient tones in a natural colour ellipses
            Blend blend = GetBackgroundBlend();

            fillBrush.Blend = blend;

            // Return the end result
            return fillBrush;
        }

        /// <summary>
        /// Expects at least six hex digits as RRGGBB with no leading '#'. Extra characters are
        /// ignored, and alpha is always 255. For example, "3399FF" gives (51,153,255).
        /// </summary>
        public static Color StringToColor(string colorCode)
        {
            int r, g, b;

            r = int.Parse(colorCode.Substring(0, 2), NumberStyles.AllowHexSpecifier);
            g = int.Parse(colorCode.Substring(2, 2), NumberStyles.AllowHexSpecifier);
            b = int.Parse(colorCode.Substring(4, 2), NumberStyles.AllowHexSpecifier);

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// A new brush is created on every call, and the caller is responsible for disposing it.
        /// Only the selected page gets an opaque colour.
        /// </summary>
        public override Brush GetPageBackgroundBrush(int index)
        {
            Color backColor;

            if (_TabControl.SelectedIndex == index)
                backColor = Color.FromArgb(229, 195, 101);
            else if (this._HotTrack && _TabControl.Controls[index].Enabled)
                backColor = Color.Transparent;
            else
                backColor = Color.Transparent;

            return new SolidBrush(backColor);
        }

        protected override void DrawTabCloser(int index, Graphics graphics)
        {
            if (_ShowTabCloser)
            {
                // Get the correct color based on the state and position of the closer
                Rectangle closerRect = _TabControl.GetTabCloserRect(index);

                // Setup for crisp lines
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // Hovering takes precedence over selection, so a hovered closer gets the filled
                // white button even on the selected tab.
                if (closerRect.Contains(_TabControl.MousePosition))
                {
                    // Draw button background
                    using (GraphicsPath closerPath = GetCloserButtonPath(closerRect))
                    {
                        graphics.FillPath(Brushes.White, closerPath);

                        // This outline uses the same colour as the selected page background.
                        using (Pen closerPen = new Pen(Color.FromArgb(229, 195, 101)))
                        {
                            graphics.DrawPath(closerPen, closerPath);
                        }
                    }

                    using (GraphicsPath closerPath = GetCloserPath(closerRect))
                    {
                        using (Pen closerPen = new Pen(_CloserColorActive))
                        {
                            closerPen.Width = 2;
                            graphics.DrawPath(closerPen, closerPath);
                        }
                    }
                }
                else if (index == _TabControl.SelectedIndex)
                {
                    using (GraphicsPath closerPath = GetCloserPath(closerRect))
                    {
                        using (Pen closerPen = new Pen(_CloserColor))
                        {
                            closerPen.Width = 2;
                            graphics.DrawPath(closerPen, closerPath);
                        }
                    }
                }
                else if (index == _TabControl.ActiveIndex)
                {
                    // Draw an X
                    using (GraphicsPath closerPath = GetCloserPath(closerRect))
                    {
                        using (Pen closerPen = new Pen(Color.FromArgb(155, 167, 183)))
                        {
                            closerPen.Width = 2;
                            graphics.DrawPath(closerPen, closerPath);
                        }
                    }
                }
            }
        }

        static GraphicsPath GetCloserButtonPath(Rectangle closerRect)
        {
            GraphicsPath circle = new GraphicsPath();
            // Each edge stops one pixel short of the corner, and the consecutive lines in the
            // figure join diagonally. This gives a frame with bevelled corners that sits two
            // pixels outside the closer rectangle on every side.
            circle.AddLine(closerRect.X - 1, closerRect.Y - 2, closerRect.Right + 1, closerRect.Y - 2);
            circle.AddLine(closerRect.Right + 2, closerRect.Y - 1, closerRect.Right + 2, closerRect.Bottom + 1);
            circle.AddLine(closerRect.Right + 1, closerRect.Bottom + 2, closerRect.X - 1, closerRect.Bottom + 2);
            circle.AddLine(closerRect.X - 2, closerRect.Bottom + 1, closerRect.X - 2, closerRect.Y - 1);
            circle.CloseFigure();
            return circle;
        }
    }
}
