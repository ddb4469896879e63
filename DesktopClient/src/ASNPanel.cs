using System.Drawing;
using System.Windows.Forms;

namespace DesktopClient
{
    /// <summary>
    /// The see-through panel FormBase.ShowChildDialog lays over a window while a child dialog is
    /// open; it paints itself dimmed through FormBase.pnlTransparent_Paint.
    /// </summary>
    public class ASNPanel : Panel
    {
        public ASNPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Paint += new PaintEventHandler(FormBase.pnlTransparent_Paint);
        }
    }
}
