/*
 * Paints ToolStrip button, drop-down button and menu item backgrounds with colors read from
 * FormBase.themeManager. Both button handlers fill a selected item with the button highlight color
 * and add a one-pixel border. Otherwise they fall back to the menu item handler. A pressed
 * drop-down button is repainted with the highlight after that fallback. Brushes and pens are
 * created per paint and disposed by using blocks.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DesktopClient
{
    public class ASNRenderer : ToolStripRenderer
    {
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            Rectangle insideRect;
            // The rectangle is in item-local coordinates, so it starts at the origin and covers
            // the whole item.
            insideRect = new Rectangle(Point.Empty, e.Item.Size);
            if (e.Item.Selected)
            {
                using (SolidBrush backgroundBrush = new SolidBrush(FormBase.themeManager.MenuButtonSelectedBackColor))
                {
                    e.Graphics.FillRectangle(backgroundBrush, insideRect);
                }
                using (Pen borderPen = new Pen(FormBase.themeManager.MenuButtonSelectedBorderColor))
                {
                    // The border is inset by one pixel horizontally and uses height minus one so
                    // the pen stays inside the item; for an 80x24 item it spans x 1 to 79 and y 0
                    // to 23.
                    e.Graphics.DrawRectangle(borderPen, 1, 0, insideRect.Width - 2, insideRect.Height - 1);
                }
            }
            else
            {
                // Because the item is not selected here, this reaches the else branch below and
                // fills with MenuButtonSelectedBackColor.
                OnRenderMenuItemBackground(e);
            }
            return;
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            Rectangle insideRect;
            insideRect = new Rectangle(Point.Empty, e.Item.Size);
            if (e.Item.Selected)
            {
                using (SolidBrush backgroundBrush = new SolidBrush(FormBase.themeManager.MenuButtonSelectedBackColor))
                {
                    e.Graphics.FillRectangle(backgroundBrush, insideRect);
                }
                using (Pen borderPen = new Pen(FormBase.themeManager.MenuButtonSelectedBorderColor))
                {
                    e.Graphics.DrawRectangle(borderPen, 1, 0, insideRect.Width - 2, insideRect.Height - 1);
                }
                return;
            }
            OnRenderMenuItemBackground(e);
            // The base fill has already run, so a pressed drop-down button is painted over with
            // the same highlight and border as a selected one.
            if (e.Item is ToolStripDropDownButton && e.Item.Pressed)
            {
                using (SolidBrush backgroundBrush = new SolidBrush(FormBase.themeManager.MenuButtonSelectedBackColor))
                {
                    e.Graphics.FillRectangle(backgroundBrush, insideRect);
                }
                using (Pen borderPen = new Pen(FormBase.themeManager.MenuButtonSelectedBorderColor))
                {
                    e.Graphics.DrawRectangle(borderPen, 1, 0, insideRect.Width - 2, insideRect.Height - 1);
                }
            }
            return;
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            Rectangle insideRect;
            insideRect = new Rectangle(Point.Empty, e.Item.Size);
            // A selected menu item gets its own highlight color and no border, unlike the buttons.
            if (e.Item.Selected)
            {
                using (SolidBrush backgroundBrush = new SolidBrush(FormBase.themeManager.MenuItemSelectedBackColor))
                {
                    e.Graphics.FillRectangle(backgroundBrush, insideRect);
                }
            }
            else
            {
                using (SolidBrush backgroundBrush = new SolidBrush(FormBase.themeManager.MenuButtonSelectedBackColor))
                {
                    e.Graphics.FillRectangle(backgroundBrush, insideRect);
                }
            }
        }
    }
}
