/*
 * Thin static accessors on UCMainManagement. Each one performs a single Windows Forms,
 * System.Drawing, BackgroundWorker or CommonLib operation: a property read or write, an event
 * subscription, a collection call or a settings load. Most take their targets as object and cast
 * them to the concrete type inside, so a wrong argument fails at run time with
 * InvalidCastException rather than at compile time. Every method is marked
 * MethodImplOptions.NoInlining, so the JIT keeps each one as its own call. The methods share no
 * state; results come back as object and are passed on to other accessors in chains such as
 * GetSelectedRows → GetSelectedRowAt → GetRowCells → GetCellByName → GetCellValue, or
 * GetTreeViewNodes → GetNodeCount → GetNodeAt.
 */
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
        /// RowCount only sets how many rows the TableLayoutPanel lays out. Per-row sizing comes
        /// from the RowStyles added through AddRowStyle, so the two are normally set together, with
        /// one style per row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowCount(object target, int value) {
            ((System.Windows.Forms.TableLayoutPanel)target).RowCount = value;
        }
        /// <summary>
        /// Returns the index the style took in the collection: the first Add on an empty collection
        /// returns 0 and the next returns 1. The styles argument is expected to be the object
        /// returned by GetRowStyles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddRowStyle(object styles, object style) {
            return ((System.Windows.Forms.TableLayoutRowStyleCollection)styles).Add((System.Windows.Forms.RowStyle)style);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowStyles(object target) {
            return ((System.Windows.Forms.TableLayoutPanel)target).RowStyles;
        }
        /// <summary>
        /// This and the other BindingNavigator setters assign a ToolStripItem to one navigator
        /// role. The navigator then drives that item itself, for example moving to the next record
        /// on click or showing the record total in the count item, so the item needs no Click
        /// handler of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAddNewItem(object target, object value) {
            ((System.Windows.Forms.BindingNavigator)target).AddNewItem = (System.Windows.Forms.ToolStripItem)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCountItem(object target, object value) {
            ((System.Windows.Forms.BindingNavigator)target).CountItem = (System.Windows.Forms.ToolStripItem)value;
        }
        /// <summary>
        /// Returns the strip's live item collection, not a copy, so AddItemRange or FindItems on
        /// the result act on the strip itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object target) {
            return ((System.Windows.Forms.ToolStrip)target).Items;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMoveFirstItem(object target, object value) {
            ((System.Windows.Forms.BindingNavigator)target).MoveFirstItem = (System.Windows.Forms.ToolStripItem)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMoveLastItem(object target, object value) {
            ((System.Windows.Forms.BindingNavigator)target).MoveLastItem = (System.Windows.Forms.ToolStripItem)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMoveNextItem(object target, object value) {
            ((System.Windows.Forms.BindingNavigator)target).MoveNextItem = (System.Windows.Forms.ToolStripItem)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMovePreviousItem(object target, object value) {
            ((System.Windows.Forms.BindingNavigator)target).MovePreviousItem = (System.Windows.Forms.ToolStripItem)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPositionItem(object target, object value) {
            ((System.Windows.Forms.BindingNavigator)target).PositionItem = (System.Windows.Forms.ToolStripItem)value;
        }
        /// <summary>
        /// A null value passes the string cast and is accepted by Control.Text; only a non-string
        /// value fails, at the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object target, object value) {
            ((System.Windows.Forms.Control)target).Text = (string)value;
        }
        /// <summary>
        /// Sets the item's Size directly; the item's own AutoSize setting still decides the final
        /// layout size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object target, System.Drawing.Size value) {
            ((System.Windows.Forms.ToolStripItem)target).Size = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemText(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)target).Text = (string)value;
        }
        /// <summary>
        /// DisplayStyle chooses between image, text or both; for example
        /// ToolStripItemDisplayStyle.Image shows only the image set by SetItemImage and hides the
        /// Text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemDisplayStyle(object target, System.Windows.Forms.ToolStripItemDisplayStyle value) {
            ((System.Windows.Forms.ToolStripItem)target).DisplayStyle = value;
        }
        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has the given name, so a missing
        /// key reaches the caller as null rather than as an exception. The result stays untyped
        /// until SetItemImage casts it to Image.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name) {
            return ((System.Resources.ResourceManager)resources).GetObject((string)name);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemImage(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)target).Image = (System.Drawing.Image)value;
        }
        /// <summary>
        /// Paired with SetItemImageTransparentColor: pixels of exactly this colour in an item's
        /// image are drawn as transparent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetMagentaColor() {
            return System.Drawing.Color.Magenta;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemImageTransparentColor(object target, System.Drawing.Color value) {
            ((System.Windows.Forms.ToolStripItem)target).ImageTransparentColor = value;
        }
        /// <summary>
        /// Each call adds another subscription with +=, so calling it twice with the same handler
        /// makes that handler run twice per click. The clicked child arrives in
        /// ToolStripItemClickedEventArgs and is read back with GetClickedItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDropDownItemClickedHandler(object target, object handler) {
            ((System.Windows.Forms.ToolStripDropDownItem)target).DropDownItemClicked += (System.Windows.Forms.ToolStripItemClickedEventHandler)handler;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemName(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)target).Name = (string)value;
        }
        /// <summary>
        /// Returns the generated resource property as object; the caller hands it to SetItemImage,
        /// which performs the Image cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRunImage() {
            return DesktopClient.Properties.Resources.run;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDropDownItems(object target) {
            return ((System.Windows.Forms.ToolStripDropDownItem)target).DropDownItems;
        }
        /// <summary>
        /// The items argument must really be a ToolStripItem array. Array covariance lets a
        /// ToolStripMenuItem[] pass the cast, but an object[] or a List fails with
        /// InvalidCastException. Items are appended in array order after any existing ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItemRange(object collection, object items) {
            ((System.Windows.Forms.ToolStripItemCollection)collection).AddRange((System.Windows.Forms.ToolStripItem[])items);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSearchImage() {
            return DesktopClient.Properties.Resources.search;
        }
        /// <summary>
        /// Like the other Add…Handler accessors, this only subscribes; nothing here removes a
        /// handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddItemClickHandler(object target, object handler) {
            ((System.Windows.Forms.ToolStripItem)target).Click += (System.EventHandler)handler;
        }
        /// <summary>
        /// Tag holds any object and GetItemTag returns it unchanged, so a value stored here travels
        /// with the item into its click handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemTag(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)target).Tag = value;
        }
        /// <summary>
        /// With false the grid shows no blank new-row placeholder, so the rows returned by
        /// GetGridRows are only the rows actually added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAllowUserToAddRows(object target, bool value) {
            ((System.Windows.Forms.DataGridView)target).AllowUserToAddRows = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoSizeColumnsMode(object target, System.Windows.Forms.DataGridViewAutoSizeColumnsMode value) {
            ((System.Windows.Forms.DataGridView)target).AutoSizeColumnsMode = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEditMode(object target, System.Windows.Forms.DataGridViewEditMode value) {
            ((System.Windows.Forms.DataGridView)target).EditMode = value;
        }
        /// <summary>
        /// Both cell mouse events hand handlers DataGridViewCellMouseEventArgs; GetRowIndex and
        /// GetMouseButton read the row and the button from those args.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellMouseClickHandler(object target, object handler) {
            ((System.Windows.Forms.DataGridView)target).CellMouseClick += (System.Windows.Forms.DataGridViewCellMouseEventHandler)handler;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellMouseDoubleClickHandler(object target, object handler) {
            ((System.Windows.Forms.DataGridView)target).CellMouseDoubleClick += (System.Windows.Forms.DataGridViewCellMouseEventHandler)handler;
        }
        /// <summary>
        /// Returns a system colour that follows the Windows colour scheme, not a fixed RGB value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetButtonHighlightColor() {
            return System.Drawing.SystemColors.ButtonHighlight;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object target, System.Drawing.Color value) {
            ((System.Windows.Forms.Control)target).BackColor = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLabelTextAlign(object target, System.Drawing.ContentAlignment value) {
            ((System.Windows.Forms.Label)target).TextAlign = value;
        }
        /// <summary>
        /// Assigns the item the navigator uses to remove the current record when that item is
        /// clicked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDeleteItem(object target, object value) {
            ((System.Windows.Forms.BindingNavigator)target).DeleteItem = (System.Windows.Forms.ToolStripItem)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLayoutStyle(object target, System.Windows.Forms.ToolStripLayoutStyle value) {
            ((System.Windows.Forms.ToolStrip)target).LayoutStyle = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object target, object value) {
            ((System.Windows.Forms.Control)target).Tag = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemFont(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)target).Font = (System.Drawing.Font)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemImageAlign(object target, System.Drawing.ContentAlignment value) {
            ((System.Windows.Forms.ToolStripItem)target).ImageAlign = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemPadding(object target, System.Windows.Forms.Padding value) {
            ((System.Windows.Forms.ToolStripItem)target).Padding = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemTextAlign(object target, System.Drawing.ContentAlignment value) {
            ((System.Windows.Forms.ToolStripItem)target).TextAlign = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemToolTipText(object target, object value) {
            ((System.Windows.Forms.ToolStripItem)target).ToolTipText = (string)value;
        }
        /// <summary>
        /// Used as a back colour so that the strip's parent shows through.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor() {
            return System.Drawing.Color.Transparent;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolStripBackColor(object target, System.Drawing.Color value) {
            ((System.Windows.Forms.ToolStrip)target).BackColor = value;
        }
        /// <summary>
        /// If WorkerReportsProgress is false, ReportProgress on the worker throws
        /// InvalidOperationException; if WorkerSupportsCancellation is false, CancelAsync throws
        /// likewise. Both flags therefore have to be true before code calls those methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerReportsProgress(object target, bool value) {
            ((System.ComponentModel.BackgroundWorker)target).WorkerReportsProgress = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object target, bool value) {
            ((System.ComponentModel.BackgroundWorker)target).WorkerSupportsCancellation = value;
        }
        /// <summary>
        /// DoWork handlers run on a thread-pool thread and must not touch controls.
        /// RunWorkerCompleted, wired by the next method, is raised on the thread that started the
        /// worker when that thread has a Windows Forms synchronization context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddDoWorkHandler(object target, object handler) {
            ((System.ComponentModel.BackgroundWorker)target).DoWork += (System.ComponentModel.DoWorkEventHandler)handler;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRunWorkerCompletedHandler(object target, object handler) {
            ((System.ComponentModel.BackgroundWorker)target).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)handler;
        }
        /// <summary>
        /// AutoScaleDimensions records the font or DPI size the layout was designed for. When
        /// AutoScaleMode is set, children are scaled by the ratio of the current size to this
        /// value; for example, designed at 6x13 and run at 12x26, sizes double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleDimensions(object target, System.Drawing.SizeF value) {
            ((System.Windows.Forms.ContainerControl)target).AutoScaleDimensions = value;
        }
        /// <summary>
        /// Returns the live child-control collection of the target, not a copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object target) {
            return ((System.Windows.Forms.Control)target).Controls;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object target, System.Drawing.Size value) {
            ((System.Windows.Forms.Control)target).Size = value;
        }
        /// <summary>
        /// ResumeLayout(false) re-enables layout without running it. A later PerformControlLayout
        /// then lays out once, instead of once per property change made while layout was suspended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object target, bool performLayout) {
            ((System.Windows.Forms.Control)target).ResumeLayout(performLayout);
        }
        /// <summary>
        /// Ends batch initialization on a component implementing ISupportInitialize; an object that
        /// does not implement it fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInit(object target) {
            ((System.ComponentModel.ISupportInitialize)target).EndInit();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object target) {
            ((System.Windows.Forms.Control)target).PerformLayout();
        }
        /// <summary>
        /// Performs the same ResumeLayout call as ResumeControlLayout, on whichever control it is
        /// given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeChildLayout(object target, bool performLayout) {
            ((System.Windows.Forms.Control)target).ResumeLayout(performLayout);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
        }
        /// <summary>
        /// Matches items by Name, not by Text; with searchAllChildren true it also searches
        /// drop-down children. The result is a ToolStripItem[] returned as object, empty when
        /// nothing matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindItems(object collection, object key, bool searchAllChildren) {
            return ((System.Windows.Forms.ToolStripItemCollection)collection).Find((string)key, searchAllChildren);
        }
        /// <summary>
        /// PerformClick raises Click only when the item is enabled and available; on a disabled
        /// item the call does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformItemClick(object target) {
            ((System.Windows.Forms.ToolStripItem)target).PerformClick();
        }
        /// <summary>
        /// Example: the format "{0} ({1})" with "Users" and 3 yields "Users (3)". A null argument
        /// prints as empty, and a placeholder such as {2}, which goes past the two arguments,
        /// throws FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg0, object arg1) {
            return string.Format((string)format, arg0, arg1);
        }
        /// <summary>
        /// The renderer replaces the strip's default painting of backgrounds, borders and items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRenderer(object target, object value) {
            ((System.Windows.Forms.ToolStrip)target).Renderer = (System.Windows.Forms.ToolStripRenderer)value;
        }
        /// <summary>
        /// Clears every node at the given level together with all of their descendants.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearTreeNodes(object nodes) {
            ((System.Windows.Forms.TreeNodeCollection)nodes).Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeText(object target) {
            return ((System.Windows.Forms.TreeNode)target).Text;
        }
        /// <summary>
        /// Uses the string != operator, an ordinal, case-sensitive value comparison: "Ab" and "ab"
        /// differ, two nulls do not, and null and "" do differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object first, object second) {
            return (string)first != (string)second;
        }
        /// <summary>
        /// Returns the node the cancellable tree event is about. A handler can set Cancel on the
        /// same args to stop the expand, collapse or select action.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCancelEventNode(object args) {
            return ((System.Windows.Forms.TreeViewCancelEventArgs)args).Node;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChildNodes(object target) {
            return ((System.Windows.Forms.TreeNode)target).Nodes;
        }
        /// <summary>
        /// GetNodeCount and GetNodeAt let a caller walk one node level by index from 0 to Count-1;
        /// an index outside that range throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetNodeCount(object nodes) {
            return ((System.Windows.Forms.TreeNodeCollection)nodes).Count;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNodeAt(object nodes, int index) {
            return ((System.Windows.Forms.TreeNodeCollection)nodes)[index];
        }
        /// <summary>
        /// Checks for null or empty only: null and "" give true, but " " gives false.
        /// IsNullOrWhiteSpace, further down, also treats " " as empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object text) {
            return string.IsNullOrEmpty((string)text);
        }
        /// <summary>
        /// Appends a new TreeNode with the given text to the level and returns it, so the caller
        /// can fill that node's children next through GetChildNodes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddTreeNode(object nodes, object text) {
            return ((System.Windows.Forms.TreeNodeCollection)nodes).Add((string)text);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTreeViewNodes(object target) {
            return ((System.Windows.Forms.TreeView)target).Nodes;
        }
        /// <summary>
        /// Passing null clears the selection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSelectedNode(object target, object node) {
            ((System.Windows.Forms.TreeView)target).SelectedNode = (System.Windows.Forms.TreeNode)node;
        }
        /// <summary>
        /// Reads one colour from the theme object; a target of any other type fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetMainHeaderStartBackColor(object target) {
            return ((ASNThemeManager)target).MainHeaderStartBackColor;
        }
        /// <summary>
        /// The rectangle is given in the split container's client coordinates and moves when the
        /// splitter is dragged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetSplitterRectangle(object target) {
            return ((System.Windows.Forms.SplitContainer)target).SplitterRectangle;
        }
        /// <summary>
        /// Returns null when no node is selected, so callers must check before passing the result
        /// to GetNodeText or GetChildNodes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedNode(object target) {
            return ((System.Windows.Forms.TreeView)target).SelectedNode;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridRows(object target) {
            return ((System.Windows.Forms.DataGridView)target).Rows;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemTag(object target) {
            return ((System.Windows.Forms.ToolStripItem)target).Tag;
        }
        /// <summary>
        /// Expects the collection from GetSelectedRows; an index outside the selection count
        /// throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRowAt(object rows, int index) {
            return ((System.Windows.Forms.DataGridViewSelectedRowCollection)rows)[index];
        }
        /// <summary>
        /// The lookup uses the column's Name; a name that matches no column throws
        /// ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellByName(object cells, object columnName) {
            return ((System.Windows.Forms.DataGridViewCellCollection)cells)[(string)columnName];
        }
        /// <summary>
        /// Value can be null, or DBNull for a data-bound cell, so callers converting it have to
        /// handle both cases.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCellValue(object target) {
            return ((System.Windows.Forms.DataGridViewCell)target).Value;
        }
        /// <summary>
        /// Casts the value to string and assigns it to the selection object's ComputerName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetComputerName(object target, object value) {
            ((CommonLib.ComputerSelection)target).ComputerName = (string)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSelectedRows(object target) {
            return ((System.Windows.Forms.DataGridView)target).SelectedRows;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetClickedItem(object args) {
            return ((System.Windows.Forms.ToolStripItemClickedEventArgs)args).ClickedItem;
        }
        /// <summary>
        /// Passes the type and both flags unchanged to ADPropertiesTemplate.Load and returns the
        /// result as object. LoadTemplateWithValues takes that same object as its template
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadPropertiesTemplate(CommonLib.ObjectType type, bool isCreation, bool isDefault) {
            return CommonLib.ADPropertiesTemplate.Load(type, isCreation, isDefault);
        }
        /// <summary>
        /// All three arguments are cast before forwarding, so the template must be an
        /// ADPropertiesTemplate, such as the one returned by LoadPropertiesTemplate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadTemplateWithValues(object objDn, object scope, object template) {
            SELNELIAUtil.ADActionUtilNative.LoadTemplateWithValues((string)objDn, (string)scope, (CommonLib.ADPropertiesTemplate)template);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object target, System.Windows.Forms.FormBorderStyle value) {
            ((System.Windows.Forms.Form)target).FormBorderStyle = value;
        }
        /// <summary>
        /// ParentForm is null while the control is not placed on a form, and a null result here
        /// would reach ShowChildDialog as its current form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParentForm(object target) {
            return ((System.Windows.Forms.ContainerControl)target).ParentForm;
        }
        /// <summary>
        /// Returns the DialogResult from FormBase.ShowChildDialog unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowChildDialog(object currentForm, object childForm) {
            return FormBase.ShowChildDialog((System.Windows.Forms.Form)currentForm, (System.Windows.Forms.Form)childForm);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadADMgmtSettings() {
            return CommonLib.ADMgmtSettings.Load();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItemText(object target) {
            return ((System.Windows.Forms.ToolStripItem)target).Text;
        }
        /// <summary>
        /// Enum.Parse is case-sensitive here: for a member named Alpha, "Alpha" parses but "alpha"
        /// throws ArgumentException. A numeric string such as "1" parses to that value even when no
        /// member has it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseEnum(System.Type enumType, object text) {
            return System.Enum.Parse(enumType, (string)text);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlText(object target) {
            return ((System.Windows.Forms.Control)target).Text;
        }
        /// <summary>
        /// Works for any BaseCollection, which includes the grid's SelectedRows collection from
        /// GetSelectedRows; other collection types fail the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection) {
            return ((System.Windows.Forms.BaseCollection)collection).Count;
        }
        /// <summary>
        /// DataGridViewCellMouseEventArgs derives from MouseEventArgs, so args from the cell mouse
        /// handlers can be passed here to tell a right click from a left one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.MouseButtons GetMouseButton(object args) {
            return ((System.Windows.Forms.MouseEventArgs)args).Button;
        }
        /// <summary>
        /// Clear throws InvalidOperationException when the grid is bound to a data source; it only
        /// succeeds for grids whose rows were added directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearGridRows(object rows) {
            ((System.Windows.Forms.DataGridViewRowCollection)rows).Clear();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGridColumns(object target) {
            return ((System.Windows.Forms.DataGridView)target).Columns;
        }
        /// <summary>
        /// RowIndex is -1 when a column header is clicked, so handlers must check it before
        /// indexing the rows from GetGridRows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetRowIndex(object args) {
            return ((System.Windows.Forms.DataGridViewCellMouseEventArgs)args).RowIndex;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowCells(object target) {
            return ((System.Windows.Forms.DataGridViewRow)target).Cells;
        }
        /// <summary>
        /// Passes isDefault unchanged and returns the loaded settings as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LoadMailContentSettings(bool isDefault) {
            return CommonLib.MailContentSettings.Load(isDefault);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNullOrWhiteSpace(object text) {
            return string.IsNullOrWhiteSpace((string)text);
        }
        /// <summary>
        /// Current is valid only after MoveNext has returned true; reading it before the first
        /// MoveNext or after the end can throw InvalidOperationException. Used together with
        /// GetCollectionEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator) {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection) {
            return ((System.Windows.Forms.BaseCollection)collection).GetEnumerator();
        }
        /// <summary>
        /// Equals is called on the first argument, so it must not be null. With
        /// StringComparison.OrdinalIgnoreCase, "Name" and "NAME" compare equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool EqualsWithComparison(object first, object second, System.StringComparison comparison) {
            return ((string)first).Equals((string)second, comparison);
        }
        /// <summary>
        /// Returns the column the cell belongs to, which gives access to that column's Name or
        /// header text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOwningColumn(object target) {
            return ((System.Windows.Forms.DataGridViewCell)target).OwningColumn;
        }
        /// <summary>
        /// Ordinal, case-sensitive comparison: "a" and "A" give false, a null second argument gives
        /// false, and a null first argument throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object first, object second) {
            return ((string)first).Equals((string)second);
        }
        /// <summary>
        /// ToLower uses the current culture, so under a Turkish culture "I" becomes a dotless ı
        /// rather than "i". A null argument throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToLowerString(object text) {
            return ((string)text).ToLower();
        }
    }
}
