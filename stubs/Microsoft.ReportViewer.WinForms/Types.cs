// Stand-in for the small types of the ReportViewer controls (Microsoft.Reporting.WinForms),
// which are served nowhere: only the members this program's callers use.
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode { Normal, PrintLayout }

    public enum PageCountMode { Estimate, Actual }

    /// <summary>A message about the rendering; this renderer gives none.</summary>
    public sealed class Warning
    {
        public string Message { get; internal set; }
    }

    /// <summary>An output format LocalReport.Render accepts ("PDF", "Excel", "Word").</summary>
    public sealed class RenderingExtension
    {
        internal RenderingExtension(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public sealed class RenderingCompleteEventArgs : EventArgs
    {
        public Warning[] Warnings { get; internal set; }
    }

    public sealed class ReportViewerStatus
    {
        public bool CanExport { get; internal set; }
    }

    /// <summary>Named data for the data set of the same name in the report definition.</summary>
    public sealed class ReportDataSource
    {
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, DataTable dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }
}
