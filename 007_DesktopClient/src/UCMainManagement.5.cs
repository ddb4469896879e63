using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using SELNELIAUtil;

namespace DesktopClient
{
    public partial class UCMainManagement : UserControl
    {
        /// <summary>
        /// Every helper here takes its target as object and casts it on entry, so a wrong type
        /// fails with InvalidCastException inside the helper, not at the caller. A null target
        /// passes the cast and then fails with NullReferenceException. NoInlining keeps each helper
        /// a real call that the JIT never folds into its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowCount(object c, int e) {
            ((System.Windows.Forms.TableLayoutPanel)c).RowCount = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddRowStyle(object c, object e) {
            // Returns the index the new style got in the collection, which is its position among
            // the row styles.
            return ((System.Windows.Forms.TableLayoutRowStyleCollection)c).Add((System.Windows.Forms.RowStyle)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowStyles(object c) {
            // This is the panel's own collection, so styles added through AddRowStyle change the
            // panel's layout directly.
            return ((System.Windows.Forms.TableLayoutPanel)c).RowStyles;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAddNewItem(object c, object e) {
            ((System.Windows.Forms.BindingNavigator)c).AddNewItem = (System.Windows.Forms.ToolStripItem)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCountItem(object c, object e) {
            ((System.Windows.Forms.BindingNavigator)c).CountItem = (System.Windows.Forms.ToolStripItem)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object c) {
            // Returns the strip's live item collection. Items added to it appear on the strip.
            return ((System.Windows.Forms.ToolStrip)c).Items;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMoveFirstItem(object c, object e) {
            ((System.Windows.Forms.BindingNavigator)c).MoveFirstItem = (System.Windows.Forms.ToolStripItem)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMoveLastItem(object c, object e) {
            ((System.Windows.Forms.BindingNavigator)c).MoveLastItem = (System.Windows.Forms.ToolStripItem)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMoveNextItem(object c, object e) {
            ((System.Windows.Forms.BindingNavigator)c).MoveNextItem = (System.Windows.Forms.ToolStripItem)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMovePreviousItem(object c, object e) {
            ((System.Windows.Forms.BindingNavigator)c).MovePreviousItem = (System.Windows.Forms.ToolStripItem)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPositionItem(object c, object e) {
            ((System.Windows.Forms.BindingNavigator)c).PositionItem = (System.Windows.Forms.ToolStripItem)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object c, object e) {
            ((System.Windows.Forms.Control)c).Text = (string)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object c, System.Drawing.Size e) {
            ((System.Windows.Forms.ToolStripItem)c).Size = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemText(object c, object e) {
            ((System.Windows.Forms.ToolStripItem)c).Text = (string)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemDisplayStyle(object c, System.Windows.Forms.ToolStripItemDisplayStyle e) {
            ((System.Windows.Forms.ToolStripItem)c).DisplayStyle = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object c, object e) {
            // GetObject returns null when no resource has that name, so callers of this and
            // SetItemImage can end up with a null image and no error.
            return ((System.Resources.ResourceManager)c).GetObject((string)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemImage(object c, object e) {
            ((System.Windows.Forms.ToolStripItem)c).Image = (System.Drawing.Image)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetMagentaColor() {
            // Used as the image transparent colour, so pixels of exactly this colour are not
            // drawn.
            return System.Drawing.Color.Magenta;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemImageTransparentColor(object c, System.Drawing.Color e) {
            ((System.Windows.Forms.ToolStripItem)c).ImageTransparentColor = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDropDownItemClickedHandler(object c, object e) {
            ((System.Windows.Forms.ToolStripDropDownItem)c).DropDownItemClicked += (System.Windows.Forms.ToolStripItemClickedEventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemName(object c, object e) {
            ((System.Windows.Forms.ToolStripItem)c).Name = (string)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRunImage() {
            return DesktopClient.Properties.Resources.run;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object c) {
            return ((System.Windows.Forms.ToolStripDropDownItem)c).DropDownItems;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItemRange(object c, object e) {
            ((System.Windows.Forms.ToolStripItemCollection)c).AddRange((System.Windows.Forms.ToolStripItem[])e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSearchImage() {
            return DesktopClient.Properties.Resources.search;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItemClickHandler(object c, object e) {
            ((System.Windows.Forms.ToolStripItem)c).Click += (System.EventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemTag(object c, object e) {
            ((System.Windows.Forms.ToolStripItem)c).Tag = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object c, bool e) {
            ((System.Windows.Forms.DataGridView)c).AllowUserToAddRows = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoSizeColumnsMode(object c, System.Windows.Forms.DataGridViewAutoSizeColumnsMode e) {
            ((System.Windows.Forms.DataGridView)c).AutoSizeColumnsMode = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditMode(object c, System.Windows.Forms.DataGridViewEditMode e) {
            ((System.Windows.Forms.DataGridView)c).EditMode = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellMouseClickHandler(object c, object e) {
            ((System.Windows.Forms.DataGridView)c).CellMouseClick += (System.Windows.Forms.DataGridViewCellMouseEventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellMouseDoubleClickHandler(object c, object e) {
            ((System.Windows.Forms.DataGridView)c).CellMouseDoubleClick += (System.Windows.Forms.DataGridViewCellMouseEventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetButtonHighlightColor() {
            // A system colour, so it follows the Windows colour scheme, not a fixed value.
            return System.Drawing.SystemColors.ButtonHighlight;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object c, System.Drawing.Color e) {
            ((System.Windows.Forms.Control)c).BackColor = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object c, System.Drawing.ContentAlignment e) {
            ((System.Windows.Forms.Label)c).TextAlign = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDeleteItem(object c, object e) {
            ((System.Windows.Forms.BindingNavigator)c).DeleteItem = (System.Windows.Forms.ToolStripItem)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLayoutStyle(object c, System.Windows.Forms.ToolStripLayoutStyle e) {
            ((System.Windows.Forms.ToolStrip)c).LayoutStyle = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object c, object e) {
            ((System.Windows.Forms.Control)c).Tag = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemFont(object c, object e) {
            ((System.Windows.Forms.ToolStripItem)c).Font = (System.Drawing.Font)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemImageAlign(object c, System.Drawing.ContentAlignment e) {
            ((System.Windows.Forms.ToolStripItem)c).ImageAlign = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemPadding(object c, System.Windows.Forms.Padding e) {
            ((System.Windows.Forms.ToolStripItem)c).Padding = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemTextAlign(object c, System.Drawing.ContentAlignment e) {
            ((System.Windows.Forms.ToolStripItem)c).TextAlign = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemToolTipText(object c, object e) {
            ((System.Windows.Forms.ToolStripItem)c).ToolTipText = (string)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor() {
            return System.Drawing.Color.Transparent;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripBackColor(object c, System.Drawing.Color e) {
            ((System.Windows.Forms.ToolStrip)c).BackColor = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerReportsProgress(object c, bool e) {
            ((System.ComponentModel.BackgroundWorker)c).WorkerReportsProgress = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object c, bool e) {
            ((System.ComponentModel.BackgroundWorker)c).WorkerSupportsCancellation = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDoWorkHandler(object c, object e) {
            ((System.ComponentModel.BackgroundWorker)c).DoWork += (System.ComponentModel.DoWorkEventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRunWorkerCompletedHandler(object c, object e) {
            ((System.ComponentModel.BackgroundWorker)c).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object c, System.Drawing.SizeF e) {
            ((System.Windows.Forms.ContainerControl)c).AutoScaleDimensions = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object c) {
            return ((System.Windows.Forms.Control)c).Controls;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object c, System.Drawing.Size e) {
            ((System.Windows.Forms.Control)c).Size = e;
        }
        /// <summary>
        /// With true, layout suspended earlier runs at once. With false, it waits for the next
        /// layout pass. Every call must pair with an earlier SuspendLayout on the same control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object c, bool e) {
            ((System.Windows.Forms.Control)c).ResumeLayout(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInit(object c) {
            ((System.ComponentModel.ISupportInitialize)c).EndInit();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object c) {
            ((System.Windows.Forms.Control)c).PerformLayout();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeChildLayout(object c, bool e) {
            ((System.Windows.Forms.Control)c).ResumeLayout(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindItems(object c, object e, bool g) {
            // Matches items by Name and returns an array, empty when none match. With true, items
            // inside drop-downs are searched as well. A null or empty key throws.
            return ((System.Windows.Forms.ToolStripItemCollection)c).Find((string)e, g);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformItemClick(object c) {
            ((System.Windows.Forms.ToolStripItem)c).PerformClick();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatString(object c, object e, object g) {
            // Fills {0} and {1} only. Example: "{0} ({1})" with "Users" and 3 gives "Users (3)". A
            // null format throws ArgumentNullException, and a placeholder such as {2} throws
            // FormatException.
            return string.Format((string)c, e, g);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRenderer(object c, object e) {
            ((System.Windows.Forms.ToolStrip)c).Renderer = (System.Windows.Forms.ToolStripRenderer)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearTreeNodes(object c) {
            ((System.Windows.Forms.TreeNodeCollection)c).Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeText(object c) {
            return ((System.Windows.Forms.TreeNode)c).Text;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object c, object e) {
            // String != compares contents, not references. Two nulls count as equal, while null
            // and "" differ.
            return (string)c != (string)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCancelEventNode(object c) {
            return ((System.Windows.Forms.TreeViewCancelEventArgs)c).Node;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildNodes(object c) {
            return ((System.Windows.Forms.TreeNode)c).Nodes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetNodeCount(object c) {
            return ((System.Windows.Forms.TreeNodeCollection)c).Count;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeAt(object c, int e) {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException.
            return ((System.Windows.Forms.TreeNodeCollection)c)[e];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object c) {
            // True for null and "". Whitespace such as "  " gives false here, unlike
            // IsNullOrWhiteSpace.
            return string.IsNullOrEmpty((string)c);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddTreeNode(object c, object e) {
            // Creates a node with this text, appends it after existing siblings and returns the
            // new node.
            return ((System.Windows.Forms.TreeNodeCollection)c).Add((string)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTreeViewNodes(object c) {
            return ((System.Windows.Forms.TreeView)c).Nodes;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectedNode(object c, object e) {
            ((System.Windows.Forms.TreeView)c).SelectedNode = (System.Windows.Forms.TreeNode)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetMainHeaderStartBackColor(object c) {
            return ((ASNThemeManager)c).MainHeaderStartBackColor;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetSplitterRectangle(object c) {
            // The rectangle is in the split container's client coordinates.
            return ((System.Windows.Forms.SplitContainer)c).SplitterRectangle;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedNode(object c) {
            // Null when no node is selected, so callers must check before use.
            return ((System.Windows.Forms.TreeView)c).SelectedNode;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridRows(object c) {
            return ((System.Windows.Forms.DataGridView)c).Rows;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemTag(object c) {
            return ((System.Windows.Forms.ToolStripItem)c).Tag;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRowAt(object c, int e) {
            return ((System.Windows.Forms.DataGridViewSelectedRowCollection)c)[e];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object c, object e) {
            // Looks the cell up by column name. An unknown name throws ArgumentException.
            return ((System.Windows.Forms.DataGridViewCellCollection)c)[(string)e];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object c) {
            // The value can be null, or DBNull for data-bound cells, so callers must not assume a
            // string.
            return ((System.Windows.Forms.DataGridViewCell)c).Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComputerName(object c, object e) {
            ((CommonLib.ComputerSelection)c).ComputerName = (string)e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRows(object c) {
            return ((System.Windows.Forms.DataGridView)c).SelectedRows;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetClickedItem(object c) {
            return ((System.Windows.Forms.ToolStripItemClickedEventArgs)c).ClickedItem;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadPropertiesTemplate(CommonLib.ObjectType c, bool e, bool g) {
            return CommonLib.ADPropertiesTemplate.Load(c, e, g);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadTemplateWithValues(object c, object e, object g) {
            SELNELIAUtil.ADActionUtilNative.LoadTemplateWithValues((string)c, (string)e, (CommonLib.ADPropertiesTemplate)g);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object c, System.Windows.Forms.FormBorderStyle e) {
            ((System.Windows.Forms.Form)c).FormBorderStyle = e;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParentForm(object c) {
            // Null when the control is not currently hosted on a form.
            return ((System.Windows.Forms.ContainerControl)c).ParentForm;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowChildDialog(object c, object e) {
            return FormBase.ShowChildDialog((System.Windows.Forms.Form)c, (System.Windows.Forms.Form)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadADMgmtSettings() {
            return CommonLib.ADMgmtSettings.Load();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemText(object c) {
            return ((System.Windows.Forms.ToolStripItem)c).Text;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseEnum(System.Type c, object e) {
            // Matching is case-sensitive, and a string that matches no member throws
            // ArgumentException. A numeric string such as "5" parses even when no member has that
            // value.
            return System.Enum.Parse(c, (string)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlText(object c) {
            return ((System.Windows.Forms.Control)c).Text;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object c) {
            return ((System.Windows.Forms.BaseCollection)c).Count;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.MouseButtons GetMouseButton(object c) {
            return ((System.Windows.Forms.MouseEventArgs)c).Button;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearGridRows(object c) {
            ((System.Windows.Forms.DataGridViewRowCollection)c).Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object c) {
            return ((System.Windows.Forms.DataGridView)c).Columns;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetRowIndex(object c) {
            // -1 when a column header is clicked, so this index must be checked before use in
            // Rows.
            return ((System.Windows.Forms.DataGridViewCellMouseEventArgs)c).RowIndex;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object c) {
            return ((System.Windows.Forms.DataGridViewRow)c).Cells;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadMailContentSettings(bool c) {
            return CommonLib.MailContentSettings.Load(c);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrWhiteSpace(object c) {
            return string.IsNullOrWhiteSpace((string)c);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object c) {
            // Only valid after MoveNext has returned true. Before the first move or past the end,
            // reading Current is outside the enumerator contract.
            return ((System.Collections.IEnumerator)c).Current;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object c) {
            return ((System.Windows.Forms.BaseCollection)c).GetEnumerator();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool EqualsWithComparison(object c, object e, System.StringComparison g) {
            // The comparison rule comes from the caller. For example, "Users" equals "users" with
            // OrdinalIgnoreCase but not with Ordinal. A null first string throws
            // NullReferenceException, while a null second string gives false.
            return ((string)c).Equals((string)e, g);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOwningColumn(object c) {
            return ((System.Windows.Forms.DataGridViewCell)c).OwningColumn;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object c, object e) {
            // Ordinal and case-sensitive, so "Users" and "users" differ. A null first string
            // throws.
            return ((string)c).Equals((string)e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToLowerString(object c) {
            // Lowering uses the current culture. Under a Turkish culture, "I" becomes a dotless i,
            // so results compared with ordinal rules can differ between machines. A null input
            // throws.
            return ((string)c).ToLower();
        }
    }
}
