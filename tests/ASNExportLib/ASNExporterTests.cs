using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ASNExportLib;
using Xunit;

namespace Tests.ASNExportLib
{
    // Needs a display (Xvfb, DISPLAY set): the exporter works through a hidden WinForms window.
    public class ASNExporterTests
    {
        private static DataTable Table()
        {
            DataTable t = new DataTable();
            t.Columns.Add("Name");
            t.Columns.Add("Mail");
            t.Rows.Add("Alice Smith", "alice@adnm.test");
            t.Rows.Add("Bob Jones", "bob@adnm.test");
            return t;
        }

        // The exporter reports through message boxes: close them as they appear.
        private static System.Windows.Forms.Timer CloseMessageBoxes()
        {
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is FormReportViewer)).ToList())
                    f.Close();
            };
            closer.Start();
            return closer;
        }

        private static void PumpUntil(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ExportsTableToPdfXlsAndDoc()
        {
            string dir = Path.Combine(Path.GetTempPath(), "asnexport-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (CloseMessageBoxes())
            foreach (string ext in new[] { "pdf", "xls", "doc" })
            {
                string file = Path.Combine(dir, "report." + ext);
                ASNExporter exporter = new ASNExporter(Table());
                string message;
                exporter.ExportDataSource(file, out message);
                PumpUntil(() => !exporter.FormControl.Visible);

                string text = File.ReadAllText(file);
                Assert.Contains("Alice Smith", text);
                Assert.Contains("bob@adnm.test", text);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ExportToUnwritablePathGivesMessage()
        {
            string file = Path.Combine(Path.GetTempPath(), "asnexport-missing-" + Guid.NewGuid().ToString("N"), "report.pdf");
            ASNExporter exporter = new ASNExporter(Table());
            string message;
            bool result;
            using (CloseMessageBoxes())
            {
                exporter.FormControl.Show();
                PumpUntil(() => exporter.FormControl.RenderingState == RenderState.Completed);
                result = exporter.ExportDataSource(file, out message);
                exporter.Dispose();
            }

            Assert.False(result);
            Assert.NotEqual("success", message);
            Assert.False(string.IsNullOrEmpty(message));
            Assert.False(File.Exists(file));
        }
    }
}
