using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GeneralLib.FormUtil.TabStyleProviders;

namespace GeneralLib.FormUtil
{
    /// <summary>
    /// Draws the tabs of an ASNTabControl: the outline from AddTabBorder, filled with the tab's
    /// background brush, then its text and closer.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class TabStyleProvider : Component
    {
        protected ASNTabControl _TabControl;
        protected int _Radius = 1;
        protected bool _HotTrack = true;
        protected bool _ShowTabCloser;
        protected Color _CloserColor = Color.DarkGray;
        protected Color _CloserColorActive = Color.Black;

        protected TabStyleProvider()
        {
        }

        protected TabStyleProvider(ASNTabControl tabControl)
        {
            _TabControl = tabControl;
        }

        public static TabStyleProvider CreateProvider(ASNTabControl tabControl)
        {
            TabStyleProvider provider;
            switch (tabControl.DisplayStyle)
            {
                case TabStyle.None:
                    return new TabStyleNoneProvider(tabControl);
                case TabStyle.Angled:
                    provider = new TabStyleAngledProvider();
                    break;
                case TabStyle.VS2010:
                    provider = new TabStyleVS2010Provider();
                    break;
                default:
                    provider = new TabStyleRoundedProvider();
                    break;
            }
            provider._TabControl = tabControl;
            return provider;
        }

        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Color BorderColorHot { get; set; } = SystemColors.ControlDark;
        public Color BorderColorSelected { get; set; } = SystemColors.ControlDark;
        public Color TextColor { get; set; } = SystemColors.ControlText;
        public Color TextColorDisabled { get; set; } = SystemColors.ControlDark;
        public Color TextColorSelected { get; set; } = SystemColors.ControlText;
        public Color TabDarkBackColor { get; set; } = SystemColors.ControlDark;
        public Color TabLightBackColor { get; set; } = SystemColors.ControlLightLight;
        public bool FocusTrack { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public float Opacity { get; set; } = 1F;
        public int Overlap { get; set; }

        public Color CloserColor
        {
            get { return _CloserColor; }
            set { _CloserColor = value; }
        }

        public bool HotTrack
        {
            get { return _HotTrack; }
            set { _HotTrack = value; }
        }

        public int Radius
        {
            get { return _Radius; }
            set { _Radius = value; }
        }

        public bool ShowTabCloser
        {
            get { return _ShowTabCloser; }
            set { _ShowTabCloser = value; }
        }

        public Point Padding
        {
            get { return _TabControl.Padding; }
            set { _TabControl.Padding = value; }
        }

        public abstract void AddTabBorder(GraphicsPath path, Rectangle tabBounds);

        protected virtual Brush GetTabBackgroundBrush(int index)
        {
            Color color = _TabControl.SelectedIndex == index ? TabDarkBackColor : TabLightBackColor;
            return new LinearGradientBrush(GetTabRect(index), TabLightBackColor, color, LinearGradientMode.Vertical);
        }

        public virtual Brush GetPageBackgroundBrush(int index)
        {
            return new SolidBrush(TabLightBackColor);
        }

        protected virtual void DrawTabCloser(int index, Graphics graphics)
        {
            if (_ShowTabCloser)
            {
                using (GraphicsPath closerPath = GetCloserPath(_TabControl.GetTabCloserRect(index)))
                using (Pen closerPen = new Pen(_CloserColor, 2))
                {
                    graphics.DrawPath(closerPen, closerPath);
                }
            }
        }

        protected Rectangle GetTabRect(int index)
        {
            return _TabControl.GetTabRect(index);
        }

        protected Blend GetBackgroundBlend()
        {
            Blend blend = new Blend();
            blend.Factors = new float[] { 0F, 0.5F, 1F };
            blend.Positions = new float[] { 0F, 0.5F, 1F };
            return blend;
        }

        protected GraphicsPath GetCloserPath(Rectangle closerRect)
        {
            GraphicsPath closerPath = new GraphicsPath();
            closerPath.AddLine(closerRect.X, closerRect.Y, closerRect.Right, closerRect.Bottom);
            closerPath.CloseFigure();
            closerPath.AddLine(closerRect.Right, closerRect.Y, closerRect.X, closerRect.Bottom);
            closerPath.CloseFigure();
            return closerPath;
        }

        public void PaintTab(int index, Graphics graphics)
        {
            Rectangle tabBounds = GetTabRect(index);
            bool selected = _TabControl.SelectedIndex == index;
            using (GraphicsPath path = new GraphicsPath())
            {
                AddTabBorder(path, tabBounds);
                using (Brush brush = GetTabBackgroundBrush(index))
                {
                    graphics.FillRectangle(brush, tabBounds);
                }
                using (Pen pen = new Pen(selected ? BorderColorSelected : _HotTrack && index == _TabControl.ActiveIndex ? BorderColorHot : BorderColor))
                {
                    graphics.DrawPath(pen, path);
                }
            }
            TabPage page = _TabControl.TabPages[index];
            Color textColor = !page.Enabled ? TextColorDisabled : selected ? TextColorSelected : TextColor;
            TextRenderer.DrawText(graphics, page.Text, _TabControl.Font, tabBounds, textColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            DrawTabCloser(index, graphics);
        }
    }

    /// <summary>
    /// Tabs with rounded top corners of the provider's Radius.
    /// </summary>
    [ToolboxItem(false)]
    public class TabStyleRoundedProvider : TabStyleProvider
    {
        public override void AddTabBorder(GraphicsPath path, Rectangle tabBounds)
        {
            int diameter = Math.Max(1, _Radius * 2);
            path.AddLine(tabBounds.X, tabBounds.Bottom, tabBounds.X, tabBounds.Y + _Radius);
            path.AddArc(tabBounds.X, tabBounds.Y, diameter, diameter, 180, 90);
            path.AddArc(tabBounds.Right - diameter, tabBounds.Y, diameter, diameter, 270, 90);
            path.AddLine(tabBounds.Right, tabBounds.Y + _Radius, tabBounds.Right, tabBounds.Bottom);
        }
    }
}
