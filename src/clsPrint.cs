/*
 * Shows Crystal Reports files from the application folder in a modal viewer, bound to the first
 * table of the shared dsReport. Callers fill dsReport before calling ExcuteReport, and
 * objCrystalReport is replaced on every call.
 */
using System;
using System.Data;
using sysHelper;
using System.Windows.Forms;

namespace CounterCaller
{
    class clsPrint
    {
        /// <summary>
        /// Shared, so data left by one report stays until a caller replaces it.
        /// </summary>
        public static DataSet dsReport = new DataSet();
        static CrystalDecisions.CrystalReports.Engine.ReportDocument objCrystalReport;

        /// <summary>
        /// The path is clsVar.appPath plus the name plus ".rpt", so "Sales" gives "C:\Sales.rpt"
        /// with the default appPath. An empty dsReport makes Tables[0] throw, which ends in the
        /// message box.
        /// </summary>
        public static void ExcuteReport(string ReportName)
        {
            try
            {
                objCrystalReport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                objCrystalReport.Load(clsVar.appPath + ReportName + ".rpt");
                objCrystalReport.SetDataSource(dsReport.Tables[0]);
                frmCrystalReport frm = new frmCrystalReport();
                frm.crystalReportViewer.ReportSource = objCrystalReport;
                // Blocks until the viewer window is closed.
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBox(ex.ToString(), true, "ExcuteReport");
            }
        }

        /// <summary>
        /// Loads a report into the shared field without binding data or showing it.
        /// </summary>
        static bool setObjCrystalReport(string ReportName)
        {
            bool bReturn = false;
            try
            {
                objCrystalReport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                objCrystalReport.Load(clsVar.appPath + ReportName + ".rpt");
            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBox(ex.ToString(), true, "setObjCrystalReport");
            }
            return bReturn;
        }

    }
}
