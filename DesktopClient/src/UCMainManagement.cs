/*
 * Declares the fields behind a Windows Forms user control: split and table layout panels,
 * toolstrips with report, filter, search and export items, a scope tree, a report grid, a context
 * menu, a background worker and a few state values. Its only method releases the shared component
 * container when the control is disposed.
 */
using SELNELIAUtil;
using System.ComponentModel;
using System.Windows.Forms;

namespace DesktopClient
{
  public partial class UCMainManagement : UserControl
  {
    /// <summary>
    /// Container whose contents are released in Dispose; the field stays null until something
    /// assigns it, which is why Dispose checks it.
    /// </summary>
    private IContainer components;
    private SplitContainer splitContainer1;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel pnlHeader;
    private Panel pnlMain;
    /// <summary>
    /// Fields from here to the grid are toolstrip, menu and layout items; only their types and
    /// names are fixed here, and their arrangement and handlers are set elsewhere in the class.
    /// </summary>
    private BindingNavigator bnReport;
    private ToolStripLabel toolStripLabel1;
    private ToolStripLabel toolStripLabel2;
    private ToolStripDropDownButton ddwnFiter;
    private ToolStripButton btnGeneratereport;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripLabel toolStripLabel3;
    private ToolStripDropDownButton ddwnSearchFilter;
    private ToolStripMenuItem allToolStripMenuItem;
    private ToolStripDropDownButton ddwnSearchContain;
    private ToolStripMenuItem startWithToolStripMenuItem;
    private ToolStripMenuItem containsToolStripMenuItem;
    private ToolStripMenuItem endWithToolStripMenuItem;
    private ToolStripMenuItem notContainToolStripMenuItem;
    private ToolStripMenuItem isToolStripMenuItem;
    private ToolStripMenuItem notEqualToolStripMenuItem;
    private ToolStripTextBox tbSearch;
    private ToolStripButton btnSearch;
    private ToolStripButton btnSearchClear;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripDropDownButton ddwnSave;
    private ToolStripMenuItem cSVToolStripMenuItem;
    private ToolStripMenuItem hTMLToolStripMenuItem;
    private ToolStripMenuItem eXCELToolStripMenuItem;
    private ToolStripMenuItem pDFToolStripMenuItem;
    private ToolStripMenuItem wORDToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator4;
    private Panel pnlLeftMain;
    private TreeView tvScope;
    private DataGridView dgvReport;
    private ToolStripDropDownButton ddwnCategory;
    private SplitContainer splitContainer2;
    private BindingNavigator bnRightActions;
    private ToolStripLabel toolStripLabel4;
    private ToolStripButton toolStripButton1;
    private ToolStripButton toolStripButton9;
    private ToolStripButton toolStripButton8;
    private ToolStripButton toolStripButton7;
    private ToolStripButton toolStripButton6;
    private ToolStripButton toolStripButton5;
    private ToolStripButton toolStripButton4;
    private ToolStripButton toolStripButton3;
    private ToolStripButton toolStripButton2;
    private ToolStripButton toolStripButton10;
    private ToolStripLabel toolStripLabel5;
    private ToolStripButton toolStripButton14;
    private ToolStripButton toolStripButton13;
    private ToolStripButton toolStripButton12;
    private ToolStripButton toolStripButton15;
    private ToolStripButton toolStripButton16;
    private ContextMenuStrip cmsMouseRightClick;
    private ToolStripMenuItem featuresToolStripMenuItem;
    private ToolStripMenuItem actionsToolStripMenuItem;
    private ToolStripButton toolStripButton11;
    private Label lblResult;
    /// <summary>
    /// Worker for running work off the UI thread; no handlers or calls to it appear in this part.
    /// </summary>
    private BackgroundWorker bgwReports;
    /// <summary>
    /// State fields follow; _currentScope is the only public one, so code outside the control can
    /// read or change it.
    /// </summary>
    private CommonLib.DisplaySettings _displaySettings;
    private FormProgress _formProgress;
    private bool _isCurrentDomain;
    public string _currentScope;
    private CommonLib.ComputerSelection _computerSelection;
    private FormProgress formProgress;
    private bool stopped;

    /// <summary>
    /// When disposing is false, as on the finalizer path, only the base class cleanup runs and the
    /// managed container is left alone.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      // Runs in both cases and comes last, so the control's own resources are released after its
      // components.
      base.Dispose(disposing);
    }
  }
}
