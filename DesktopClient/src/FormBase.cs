/*
 * Restyles a WinForms form and all its nested controls with colors from one shared static theme
 * manager, and offers static painting helpers for header labels, menu panels, rounded shapes and
 * modal child dialogs. On load, SetControlStyles walks the whole control tree. It sets properties
 * by control type and attaches owner-draw handlers for tree views, combo boxes and grid headers.
 * SetComponentsStyle then restyles the tooltips and context menus held in the components
 * container. The static helpers read the same themeManager, which the static constructor creates
 * before any instance or static member is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;

namespace DesktopClient
{
    public class FormBase : Form
    {             
        /// <summary>
        /// InitializeComponent here never assigns this container, so Dispose and SetComponentsStyle
        /// both skip it while it is null.
        /// </summary>
        protected System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared by every instance and every static paint handler, so replacing it changes the
        /// colors used by all later styling and repaints.
        /// </summary>
        public static ASNThemeManager themeManager;
        public static bool IsTrialVersion;

        /// <summary>
        /// Runs before the first instance is built or any static member is touched, so handlers
        /// that read themeManager never see it unset.
        /// </summary>
        static FormBase()
        {
            themeManager = new ASNThemeManager(CommonLib.ASNThemes.Red);
            IsTrialVersion = true;
        }

        public FormBase()
        {
            InitializeComponent();
        }

        #region FormMethods

        /// <summary>
        /// Disposes the components container only on explicit disposal, not during finalization,
        /// and then lets Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);            
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase));
            this.SuspendLayout();
            // 
            // FormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(284, 262);            
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormBase";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormBase_Paint);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The first matching type branch wins for each control. Each call adds the DrawNode,
        /// DrawItem and CellPainting handlers again, so a second call would make them run twice per
        /// paint.
        /// </summary>
        public void SetControlStyles()
        {
            // Collects every descendant up front, so one flat loop covers controls nested at any
            // depth inside panels, tabs and group boxes.
            List<Control> list = new List<Control>();
            GetAllControl(this, list);
            foreach (Control c in list)
            {
                if (c is TextBox)
                {
                    TextBox txt = c as TextBox;
                    txt.BorderStyle = BorderStyle.FixedSingle;
                }
                else if (c is GeneralLib.FormUtil.ASNTabControl)
                {
                    GeneralLib.FormUtil.ASNTabControl tab = c as GeneralLib.FormUtil.ASNTabControl;
                    tab.DisplayStyle = GeneralLib.FormUtil.TabStyle.VS2005;
                    (tab.DisplayStyleProvider as GeneralLib.FormUtil.TabStyleProvider).TabDarkBackColor = themeManager.DataGridViewHeaderMainBackColor;
                    (tab.DisplayStyleProvider as GeneralLib.FormUtil.TabStyleProvider).TabLightBackColor = themeManager.DataGridViewHeaderEdgeBackColor;
                    (tab.DisplayStyleProvider as GeneralLib.FormUtil.TabStyleProvider).TextColorSelected = themeManager.DataGridViewSelectionForeColor;
                    (tab.DisplayStyleProvider as GeneralLib.FormUtil.TabStyleProvider).TextColor = Color.White;
                }
                else if (c is BindingNavigator)
                {
                    BindingNavigator navigator = c as BindingNavigator;
                    navigator.Renderer = new ASNRenderer();
                    // Tag is compared through ToString, so both the string "1" and the integer 1
                    // select the themed back color; a null or any other tag gives a transparent
                    // navigator.
                    if (c.Tag != null && "1".Equals(c.Tag.ToString()))
                    {
                        navigator.BackColor = themeManager.DataGridViewSelectedCellBackColor; ;
                    }
                    else
                        navigator.BackColor = Color.Transparent;                    
                }
                else if (c is TreeView)
                {
                    TreeView treeView = c as TreeView;
                    treeView.FullRowSelect = true;
                    // OwnerDrawText hands only the node text to treeView_DrawNode, while the
                    // system still draws lines, glyphs and images.
                    treeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
                    treeView.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);
                }
                else if (c is Button)
                {
                    (c as Button).FlatStyle = FlatStyle.Flat;
                    (c as Button).BackColor = themeManager.ButtonBackColor;
                    (c as Button).ForeColor = Color.White;
                }
                else if (c is ComboBox)
                {
                    ComboBox cmb = c as ComboBox;
                    // DrawItem fires only in an owner-draw mode, so cmb_DrawItem depends on this
                    // setting.
                    cmb.DrawMode = DrawMode.OwnerDrawFixed;
                    (c as ComboBox).BackColor = StringToColor("777777");
                    (c as ComboBox).ForeColor = Color.White;
                    (c as ComboBox).FlatStyle = FlatStyle.Flat;
                    cmb.DrawItem += new DrawItemEventHandler(cmb_DrawItem);
                }
                else if (c is DataGridView)
                {
                    DataGridView dgv = c as DataGridView;
                    dgv.BackgroundColor = Color.White;
                    dgv.ColumnHeadersHeight = 50;
                    dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                    dgv.DefaultCellStyle.SelectionBackColor = themeManager.DataGridViewSelectedCellBackColor;
                    dgv.DefaultCellStyle.SelectionForeColor = themeManager.DataGridViewSelectionForeColor;
                    dgv.DefaultCellStyle.ForeColor = StringToColor("666666");
                    dgv.CellPainting +=new DataGridViewCellPaintingEventHandler(dataGridView_CellPainting);
                    // Only columns already present at this point get flat themed buttons; columns
                    // added later keep their defaults.
                    foreach (DataGridViewColumn column in dgv.Columns)
                    {
                        if (column is DataGridViewButtonColumn)
                        {
                            (column as DataGridViewButtonColumn).FlatStyle = FlatStyle.Flat;
                            (column as DataGridViewButtonColumn).DefaultCellStyle.BackColor = themeManager.ButtonBackColor;
                            (column as DataGridViewButtonColumn).DefaultCellStyle.ForeColor = Color.White;
                        }
                    }
                }
            }
            // Components are not in the Controls tree, so tooltips and context menus need this
            // separate pass.
            SetComponentsStyle();
        }

        public void SetComponentsStyle()
        {
            if (components != null)
            {
                foreach (System.ComponentModel.Component c in components.Components)
                {
                    if (c is ToolTip)
                    {
                        ToolTip tt = c as ToolTip;
                        tt.IsBalloon = true;
                        tt.ForeColor = themeManager.DataGridViewSelectionForeColor;
                        tt.BackColor = themeManager.DataGridViewSelectedCellBackColor;
                    }
                    else if (c is ContextMenuStrip)
                        (c as ContextMenuStrip).Renderer = new ASNRenderer();
                }
            }
        }        

        /// <summary>
        /// base.OnLoad raises the Load event first, so controls that a derived form's Load handler
        /// adds are styled too.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetControlStyles();
        }

        /// <summary>
        /// Static so any Label can use it as a Paint handler. Tag is checked with object Equals, so
        /// only a string "1" picks a vertical gradient, unlike the ToString check used for
        /// navigators. The Red and White colors given to the brush constructor are replaced by the
        /// blend, which runs from the theme color at the edges to white in the middle.
        /// </summary>
        public static void PaintHeaderLabel(object sender, PaintEventArgs e)
        {
            Label lbl = sender as Label;
            LinearGradientBrush b = new LinearGradientBrush(lbl.ClientRectangle, Color.Red, Color.White, lbl.Tag != null && "1".Equals(lbl.Tag) ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);

            ColorBlend cb = new ColorBlend();
            Color c1 = themeManager.LabelHeaderBackColor;
            Color c2 = StringToColor("ffffff");
            Color c3 = themeManager.LabelHeaderBackColor;
            cb.Colors = new Color[] { c1, c2, c3 };
            cb.Positions = new float[] { 0, .5f, 1 };
            b.InterpolationColors = cb;
            e.Graphics.FillRectangle(b, (sender as Label).ClientRectangle);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // Draws the text centered both ways in bold Tahoma 9.5 over the whole client area,
            // replacing the label's normal text rendering.
            Font fontBold = new Font(new FontFamily("Tahoma"), 9.5f, FontStyle.Bold);
            e.Graphics.DrawString((sender as Label).Text, fontBold, new SolidBrush(themeManager.LabelHeaderForeColor), (sender as Label).ClientRectangle, sf);
        }

        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // A node without its own font falls back to the tree's font.
            Font nodeFont = e.Node.NodeFont ?? e.Node.TreeView.Font;
            Color foreColor = themeManager.DataGridViewSelectionForeColor;
            // Only the selected node gets a filled background and a focus rectangle; other nodes
            // draw just their text, in the same theme fore color.
            if (e.Node == e.Node.TreeView.SelectedNode)
            {
                Color backColor = themeManager.DataGridViewSelectedCellBackColor;
                Brush brush = new SolidBrush(backColor);
                Rectangle bounds = e.Bounds;
                e.Graphics.FillRectangle(brush, bounds);
                ControlPaint.DrawFocusRectangle(e.Graphics, bounds, foreColor, backColor);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, bounds, foreColor, TextFormatFlags.Default);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, foreColor, TextFormatFlags.Default);
            }
        }

        private void cmb_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            // Tests the Selected flag bit, because State can combine several flags such as Focus
            // and Selected.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                e.Graphics.FillRectangle(new SolidBrush(themeManager.ComboBoxSelectionBackColor), e.Bounds);
            else
                e.Graphics.FillRectangle(new SolidBrush(themeManager.ComboBoxBackColor), e.Bounds);

            // Index is -1 when there is no item to draw, for example an empty selection box, so
            // only the background is filled.
            if (e.Index >= 0)
            {
                e.Graphics.DrawString(cmb.Items[e.Index].ToString(), e.Font, new SolidBrush(Color.White), new PointF(e.Bounds.X, e.Bounds.Y));
            }
        }

        private void btn_MouseHover(object sender, EventArgs e)
        {
            Color c1 = StringToColor("3a95bf");
            Color c2 = StringToColor("5cb7d0");
            Color c3 = StringToColor("3a95bf");
            Button btn = sender as Button;
            btn.ForeColor = Color.White;
            LinearGradientBrush b = new LinearGradientBrush(btn.Bounds, c1, c3, 90f, true);
            ColorBlend cb = new ColorBlend();
            cb.Positions = new float[] { 0, .5f, 1 };
            cb.Colors = new Color[] { c1, c2, c3 };
            b.InterpolationColors = cb;
            btn.CreateGraphics();
        }

        /// <summary>
        /// Fills two overlapping rectangles, one full width and one full height, to form a cross.
        /// Then each corner square is filled as a circle or as a square, depending on its flag in
        /// corners. Example: for a 100x40 rectangle at 0,0 with radius 5, the diameter is 10,
        /// recMid is (0,5,100,30), recTop is (5,0,90,40), right is 89 and bottom is 29.
        /// </summary>
        public static void DrawRoundedRectangle(Graphics g, Color color, Rectangle rec, int radius, RoundedCorners corners)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                int left = rec.X;
                int top = rec.Y;
                int diameter = radius * 2;

                Rectangle recMid = new Rectangle(left, top + radius, rec.Width, rec.Height - diameter);
                Rectangle recTop = new Rectangle(left + radius, top, rec.Width - diameter, rec.Height);
                g.FillRectangle(brush, recMid);
                g.FillRectangle(brush, recTop);

                int right = left + rec.Width - (diameter + 1);
                int bottom = top + rec.Height - (diameter + 1);

                if ((corners & RoundedCorners.TopLeft) == RoundedCorners.TopLeft)
                    g.FillEllipse(brush, left, top, diameter, diameter);
                else
                    g.FillRectangle(brush, left, top, diameter, diameter);

                if ((corners & RoundedCorners.TopRight) == RoundedCorners.TopRight)
                    g.FillEllipse(brush, right, top, diameter, diameter);
                else
                    g.FillRectangle(brush, right, top, diameter, diameter);

                if ((corners & RoundedCorners.BottomLeft) == RoundedCorners.BottomLeft)
                    g.FillEllipse(brush, left, bottom, diameter, diameter);
                else
                    g.FillRectangle(brush, left, bottom, diameter, diameter);

                if ((corners & RoundedCorners.BottomRight) == RoundedCorners.BottomRight)
                    g.FillEllipse(brush, right, bottom, diameter, diameter);
                else
                    g.FillRectangle(brush, right, bottom, diameter, diameter);
            }
        }

        /// <summary>
        /// Expects at least six hex digits without a leading '#', read as RR, GG and BB. For
        /// example, "3a95bf" gives red 58, green 149 and blue 191, fully opaque. A shorter string
        /// throws ArgumentOutOfRangeException, and non-hex text throws FormatException.
        /// </summary>
        public static Color StringToColor(string colorCode)
        {
            int red = int.Parse(colorCode.Substring(0, 2), NumberStyles.AllowHexSpecifier);
            int green = int.Parse(colorCode.Substring(2, 2), NumberStyles.AllowHexSpecifier);
            int blue = int.Parse(colorCode.Substring(4, 2), NumberStyles.AllowHexSpecifier);
            return Color.FromArgb(red, green, blue);
        }

        private void btn_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Builds a ring on a temporary bitmap and uses green as a transparency key. The bitmap is
        /// cleared to green, the outer shape is filled in color, and an inset shape is refilled in
        /// green. Green pixels are then dropped when the bitmap is drawn onto g. Example: for a
        /// 100x40 rectangle with border 2 and radius 5, the inner shape is (2,2,96,36) with radius
        /// 3. Any green in color itself also turns transparent.
        /// </summary>
        public static void DrawRoundedBorder(Graphics g, Color color, Rectangle rec, int radius, int borderWidth, RoundedCorners corners)
        {
            using (Bitmap bmp = new Bitmap(rec.Width, rec.Height))
            {
                using (Graphics bmpGraphics = Graphics.FromImage(bmp))
                {
                    Rectangle inner = new Rectangle(0, 0, rec.Width, rec.Height);
                    bmpGraphics.Clear(Color.Green);
                    DrawRoundedRectangle(bmpGraphics, color, inner, radius, corners);

                    // Shifting left by one doubles borderWidth, so the border is taken off both
                    // opposite sides.
                    inner.Height -= borderWidth << 1;
                    inner.Width -= borderWidth << 1;
                    inner.X += borderWidth;
                    inner.Y += borderWidth;
                    DrawRoundedRectangle(bmpGraphics, Color.Green, inner, radius - borderWidth, corners);

                    ImageAttributes attributes = new ImageAttributes();
                    attributes.SetColorKey(Color.Green, Color.Green);
                    g.DrawImage(bmp, rec, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attributes);
                }
            }
        }

        /// <summary>
        /// RowIndex -1 marks the column-header row, including the top-left corner cell; row headers
        /// have RowIndex 0 or more and keep their default painting.
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                Color c1 = themeManager.DataGridViewHeaderEdgeBackColor;
                Color c2 = themeManager.DataGridViewHeaderMainBackColor;
                Color c3 = themeManager.DataGridViewHeaderEdgeBackColor;
                // With angle 90 the blend runs top to bottom: edge color, main color at the
                // middle, then edge color again.
                LinearGradientBrush b = new LinearGradientBrush(e.CellBounds, c1, c3, 90f, true);
                ColorBlend cb = new ColorBlend();
                cb.Positions = new float[] { 0, .5f, 1 };
                cb.Colors = new Color[] { c1, c2, c3 };
                b.InterpolationColors = cb;
                e.Graphics.FillRectangle(b, e.CellBounds);
                // Setting Handled stops the grid's default painting, so the gradient fill must
                // come before PaintContent draws the header text and glyphs on top.
                e.PaintContent(e.ClipBounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Depth-first and pre-order: each parent is added before its own children.
        /// </summary>
        private void GetAllControl(Control c, List<Control> list)
        {
            foreach (Control child in c.Controls)
            {
                list.Add(child);
                GetAllControl(child, list);
            }
        }

        private Point GetLocationRelativeToForm(Control c)
        {
            // Converts the location from the parent's client space to screen space, then into the
            // owning form's client space; it throws if the control has no parent or no form.
            return c.FindForm().PointToClient(c.Parent.PointToScreen(c.Location));
        }

        private void FormBase_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Styles only direct RadioButton children of the panel, not nested ones, and attaches
        /// pnl_Paint again on each call.
        /// </summary>
        public static void ApplyFirstMenuDesign(Panel pnl)
        {
            foreach (Control c in pnl.Controls)
            {
                RadioButton rdo = c as RadioButton;
                if (c is RadioButton)
                {
                    rdo.Padding = new Padding(5);
                    rdo.FlatAppearance.CheckedBackColor = themeManager.HeaderItemSelectedBackColor;
                    rdo.BackColor = Color.Transparent;
                    rdo.Height = 33;
                    rdo.ForeColor = Color.White;
                    rdo.Font = new Font(new FontFamily("Tahoma"), 9.5f);
                    rdo.FlatAppearance.BorderSize = 0;
                    rdo.FlatAppearance.MouseOverBackColor = themeManager.HeaderItemHoverBackColor;
                }
            }
            pnl.Paint += new PaintEventHandler(pnl_Paint);
        }

        private static void pnl_Paint(object sender, PaintEventArgs e)
        {
            if (sender is Panel)
            {
                // Horizontal blend: the start color at the left edge, the center color at 75% of
                // the width, then white at the right edge.
                LinearGradientBrush b1 = new LinearGradientBrush((sender as Panel).ClientRectangle, Color.Red, Color.White, LinearGradientMode.Horizontal);
                ColorBlend cb = new ColorBlend();
                Color c1 = themeManager.MainHeaderStartBackColor;
                Color c2 = themeManager.MainHeaderCenterBackColor;
                Color c3 = StringToColor("ffffff");
                cb.Colors = new Color[] { c1, c2, c3 };
                cb.Positions = new float[] { 0, .75f, 1 };
                b1.InterpolationColors = cb;
                e.Graphics.FillRectangle(b1, (sender as Panel).ClientRectangle);
            }
        }

        public static void ApplySecondMenuDesign(Panel pnlSecond)
        {
            foreach (Control c in pnlSecond.Controls)
            {
                RadioButton rdo = c as RadioButton;
                if (c is RadioButton)
                {
                    rdo.FlatAppearance.CheckedBackColor = themeManager.SecondHeaderItemSelectedBackColor;
                    rdo.BackColor = Color.Transparent;
                    rdo.ForeColor = Color.White;
                    rdo.Font = new Font(new FontFamily("Tahoma"), 9.25f);
                    rdo.FlatAppearance.BorderSize = 0;
                    rdo.FlatAppearance.MouseOverBackColor = themeManager.HeaderItemHoverBackColor;
                }
            }
            pnlSecond.Paint += new PaintEventHandler(pnlSecond_Paint);
        }

        /// <summary>
        /// A modal current form just shows the child with no overlay. Otherwise the child loses its
        /// border unless it is sizable. An ASNPanel docked to fill the host is brought to the front
        /// for as long as ShowDialog blocks. The panel is then removed and the host is repainted
        /// with all its children.
        /// </summary>
        public static DialogResult ShowChildDialog(Form currentForm, Form childForm)
        {
            DialogResult result = DialogResult.Cancel;

            if (currentForm.Modal)
            {
                result = childForm.ShowDialog();
                return result;
            }

            if (childForm.FormBorderStyle != FormBorderStyle.Sizable)
                childForm.FormBorderStyle = FormBorderStyle.None;
            currentForm.AllowTransparency = true;

            ASNPanel overlay = null;
            overlay = new ASNPanel();
            overlay.Margin = new System.Windows.Forms.Padding(0);
            overlay.Dock = DockStyle.Fill;

            // For a form hosted inside a parent form, the overlay covers the parent rather than
            // just the child area.
            Form host = currentForm.ParentForm ?? currentForm;
            host.Controls.Add(overlay);

            overlay.BringToFront();
            result = childForm.ShowDialog();
            overlay.SendToBack();

            host = currentForm.ParentForm ?? currentForm;
            host.Controls.Remove(overlay);
            host = currentForm.ParentForm ?? currentForm;
            // Invalidate(true) also repaints child controls, so areas that the overlay covered
            // redraw.
            host.Invalidate(true);
            return result;
        }

        private void childForm_Shown(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// The sender must be an ASNPanel, or the cast yields null and Size throws. The fill is
        /// black at alpha 90 of 255, roughly 35% opaque, so the content underneath stays visible.
        /// </summary>
        public static void pnlTransparent_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rec = new Rectangle();
            rec = new Rectangle(Point.Empty, (sender as ASNPanel).Size);
            SolidBrush bs = new SolidBrush(Color.FromArgb(90, Color.Black));
            e.Graphics.FillRectangle(bs, rec);

            // Width - 2 and Height - 1 keep the outline's right and bottom edges inside the panel
            // bounds.
            e.Graphics.DrawRectangle(Pens.Orange, 1, 0, rec.Width - 2, rec.Height - 1);
        } 
        #endregion

        /// <summary>
        /// Same horizontal three-stop blend as pnl_Paint, but it starts from the selected-item
        /// color and its middle stop uses the second header's center color.
        /// </summary>
        private static void pnlSecond_Paint(object sender, PaintEventArgs e)
        {
            ColorBlend cb = new ColorBlend();
            Color c1 = themeManager.HeaderItemSelectedBackColor;
            Color c2 = themeManager.SecondHeaderCenterBackColor;
            Color c3 = StringToColor("ffffff");
            cb.Colors = new Color[] { c1, c2, c3 };
            cb.Positions = new float[] { 0, .75f, 1 };
            LinearGradientBrush b = new LinearGradientBrush((sender as Panel).ClientRectangle, Color.Red, Color.White, LinearGradientMode.Horizontal);
            b.InterpolationColors = cb;
            e.Graphics.FillRectangle(b, (sender as Panel).ClientRectangle);
        }
    }
}
