using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GeneralLib.FormUtil
{
    public enum TabStyle
    {
        None,
        Default,
        VS2005,
        Rounded,
        Angled,
        VS2010
    }

    /// <summary>
    /// A TabControl whose tabs are drawn by the TabStyleProvider of its DisplayStyle.
    /// </summary>
    public class ASNTabControl : TabControl
    {
        private TabStyle _Style = TabStyle.Default;
        private TabStyleProvider _StyleProvider;

        public ASNTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            _StyleProvider = TabStyleProvider.CreateProvider(this);
        }

        public TabStyle DisplayStyle
        {
            get { return _Style; }
            set
            {
                _Style = value;
                _StyleProvider = TabStyleProvider.CreateProvider(this);
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabStyleProvider DisplayStyleProvider
        {
            get { return _StyleProvider; }
            set { _StyleProvider = value; Invalidate(); }
        }

        /// <summary>
        /// The mouse position in the control's own coordinates.
        /// </summary>
        public new Point MousePosition
        {
            get { return PointToClient(Control.MousePosition); }
        }

        /// <summary>
        /// The index of the tab under the mouse, or -1.
        /// </summary>
        public int ActiveIndex
        {
            get
            {
                Point position = MousePosition;
                for (int index = 0; index < TabCount; index++)
                {
                    if (GetTabRect(index).Contains(position))
                        return index;
                }
                return -1;
            }
        }

        /// <summary>
        /// The 7x7 square at the right end of a tab where its closer is drawn.
        /// </summary>
        public Rectangle GetTabCloserRect(int index)
        {
            Rectangle tabRect = GetTabRect(index);
            return new Rectangle(tabRect.Right - 11, tabRect.Y + (tabRect.Height - 7) / 2, 7, 7);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (_StyleProvider != null && e.Index >= 0)
                _StyleProvider.PaintTab(e.Index, e.Graphics);
            base.OnDrawItem(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_StyleProvider != null && _StyleProvider.HotTrack)
                Invalidate();
        }
    }
}
