// Stand-in for SAP Crystal Reports, a report renderer that no registry serves.
// ReportDocument reads no layout: Load only checks that the report file is there, and
// SetDataSource keeps the table. CrystalReportViewer is a plain read-only grid of that table's rows.
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        internal DataTable dataSource;

        public void Load(string filename)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Report file not found.", filename);
            }
        }

        public void SetDataSource(DataTable dataTable)
        {
            dataSource = dataTable;
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : DataGridView
    {
        public CrystalReportViewer()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
        }

        public object ReportSource
        {
            set { DataSource = ((CrystalDecisions.CrystalReports.Engine.ReportDocument)value).dataSource; }
        }
    }
}
