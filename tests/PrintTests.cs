/*
 * Checks that a report opens as a dialog listing the DataSet's rows, that a missing report file or
 * unknown printer gives one message, and that a printed ticket carries its text.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace CounterCaller.Tests
{
    public class PrintTests
    {
        [Fact]
        public void ReportShowsTableRowsInDialog()
        {
            clsVar.appPath = Path.GetTempPath();
            // The report is looked up as appPath + name + ".rpt", and loading only needs the file
            // to exist, so an empty file is enough.
            File.WriteAllText(clsVar.appPath + "BaoCaoSoDaGoi.rpt", "");
            var table = new DataTable();
            table.Columns.Add("SoThuTu");
            table.Rows.Add("1001");
            table.Rows.Add("1002");
            clsPrint.dsReport = new DataSet();
            clsPrint.dsReport.Tables.Add(table);
            int rows = -1;

            // The read callback counts the viewer's rows while the dialog is still open, before
            // Modal.Run closes it; the title "Báo cáo" is the only text noted.
            var texts = Modal.Run(() => clsPrint.ExcuteReport("BaoCaoSoDaGoi"),
                form => rows = ((frmCrystalReport)form).crystalReportViewer.Rows.Count);

            Assert.Equal(new[] { "Báo cáo" }, texts);
            // Two data rows give exactly 2 because the viewer does not add the extra new-row line.
            Assert.Equal(2, rows);
        }

        [Fact]
        public void ReportWithoutFileShowsMessage()
        {
            clsVar.appPath = Path.GetTempPath();

            var texts = Modal.Run(() => clsPrint.ExcuteReport("KhongCoBaoCao"));

            Assert.Contains("KhongCoBaoCao.rpt", Assert.Single(texts));
        }

        [Fact]
        public void TicketPrintsToReceiptPrinter()
        {
            string pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(pdfFolder);
            // One second of slack for file timestamp resolution.
            DateTime start = DateTime.Now.AddSeconds(-1);
            using (var logo = new Bitmap(40, 20))
            using (var png = new MemoryStream())
            {
                logo.Save(png, ImageFormat.Png);
                clsVar.logo = Convert.ToBase64String(png.ToArray());
            }
            // The test expects this printer to write its output as a PDF into the user's PDF
            // folder.
            clsVar.receiptPrinterName = "Receipt80";
            var ticket = new clsPrintExt
            {
                TieuDe1 = "UBND PHƯỜNG",
                TenLinhVuc = "Hộ tịch",
                SoThuTuTiepTheo = "1024",
                GhiChuTren = "",
                GhiChuDuoi = "Vui lòng chờ gọi số",
            };

            Assert.Empty(Modal.Run(ticket.printReceiptNumberCounter));

            string pdf = null;
            // Polls every 500 ms for up to 120 tries, about 60 seconds, for a PDF newer than
            // start.
            for (int i = 0; i < 120 && pdf == null; i++)
            {
                Thread.Sleep(500);
                pdf = Directory.GetFiles(pdfFolder, "*.pdf").FirstOrDefault(file => File.GetLastWriteTime(file) > start);
            }
            Assert.NotNull(pdf);
            Thread.Sleep(1000);
            // pdftotext with "-" writes the text to standard output, read as UTF-8 so the
            // Vietnamese diacritics compare exactly.
            var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8,
            });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            // "SỐ THỨ TỰ" is not among the fields set, so it is a fixed label on the ticket.
            foreach (string part in new[] { "UBND PHƯỜNG", "Hộ tịch", "SỐ THỨ TỰ", "1024", "Vui lòng chờ gọi số" })
            {
                Assert.Contains(part, text);
            }
        }

        [Fact]
        public void TicketToUnknownPrinterShowsMessage()
        {
            clsVar.receiptPrinterName = "KhongCoMayIn";

            var texts = Modal.Run(new clsPrintExt().printReceiptNumberCounter);

            Assert.Equal(new[] { "Không thể in ra máy in KhongCoMayIn" }, texts);
        }
    }
}
