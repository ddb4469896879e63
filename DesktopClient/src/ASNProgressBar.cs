/*
 * Paints the progress bar itself: the native track is drawn into an off-screen bitmap, the
 * completed share is filled with a vertical gradient in theme colors, and the bitmap is then
 * copied to the screen. Marquee style is left unpainted.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DesktopClient
{
	internal class ASNProgressBar : ProgressBar
	{
		public ASNProgressBar()
		{
			this.SetStyle (ControlStyles.UserPaint, true); //required
		}

		// suppress background redrawing
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}
		protected override void OnPaint(PaintEventArgs e) 
		{
			if (Style == ProgressBarStyle.Marquee)
			{
				return;
			}
			using (Image bmp = new Bitmap(Width, Height))
			{
				using (Graphics g = Graphics.FromImage (bmp))
				{
					Rectangle rect = new Rectangle (0, 0, Width, Height);
					if (ProgressBarRenderer.IsSupported)
					{
						ProgressBarRenderer.DrawHorizontalBar (g, rect);
					}
					rect.Inflate (new Size (0, 0));
					// Filled width scales by Value/Maximum: Width 200, Value 30, Maximum 100 gives
					// 60 pixels.
					rect.Width = (int)((double)rect.Width * ((double) Value / (double) Maximum));
					// A zero width is raised to one pixel so the gradient brush gets a non-empty
					// rectangle.
					if (rect.Width == 0)
					{
						rect.Width = 1;
					}
					LinearGradientBrush brush = new LinearGradientBrush (rect, FormBase.themeManager.DataGridViewSelectedCellBackColor, FormBase.themeManager.DataGridViewHeaderMainBackColor, LinearGradientMode.Vertical);
					g.FillRectangle (brush, 0, 0, rect.Width, rect.Height);
					e.Graphics.DrawImage (bmp, 0, 0);
					bmp.Dispose ();
				}
			}
		}
	}
}
