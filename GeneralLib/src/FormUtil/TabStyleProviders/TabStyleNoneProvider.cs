/*
 * Supplies a tab drawing style that contributes no border shape, leaving all other tab behaviour
 * to the base provider.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GeneralLib.FormUtil.TabStyleProviders
{
	/// <summary>
	/// Summary description for TabStyleNoneProvider.
	/// </summary>
	[ToolboxItem(false)]
	public class TabStyleNoneProvider : TabStyleProvider
	{
		public TabStyleNoneProvider(ASNTabControl tabControl): base(tabControl)
		{
		}

		/// <summary>
		/// Leaves the path unchanged, so no outline is added for any tab.
		/// </summary>
		public override void AddTabBorder(GraphicsPath path, Rectangle tabBounds)
		{
			// NO BORDER
		}
	}
}
