/*
 * Prints a queue ticket receipt with System.Drawing on the printer named in
 * clsVar.receiptPrinterName. Callers set the write-only text properties, then call
 * printReceiptNumberCounter, which builds a PrintDocument whose PrintPage handler does the
 * drawing. The handler draws an optional logo from clsVar.logo, the heading, field text, ticket
 * number, optional notes and the print time. Every text item goes through printText, which wraps
 * on spaces and moves the shared offsetTop field down after each line, so the order of calls sets
 * the layout from top to bottom.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using sysHelper;

namespace CounterCaller
{
    class clsPrintExt
    {
        /// <summary>
        /// Drawing width, which printReceiptNumberCounter replaces with the paper size width before
        /// printing.
        /// </summary>
        private Int32 pageWidth = 360;
        /// <summary>
        /// Running vertical position. The logo block and each printText call add to it and nothing
        /// here sets it back, so a fresh instance starts at the top.
        /// </summary>
        private Int32 offsetTop = 1;
        private Int32 marginLeft = 1;
        private Int32 marginRight = 1;

        private string tieuDe1;
        private string tieuDe2;
        private string ghiChuTren;
        private string ghiChuDuoi;
        private string tenLinhVuc;
        private string soThuTuTiepTheo;
        private string quayPhucVu;
        /// <summary>
        /// Holds the last font printText created; printText disposes the previous one before making
        /// the next.
        /// </summary>
        private Font fontPrint;

        /// <summary>
        /// These properties have setters only, and any that is never set stays null.
        /// </summary>
        public string TieuDe1
        {
            set { tieuDe1 = value; }
        }

        public string TieuDe2
        {
            set { tieuDe2 = value; }
        }

        public string GhiChuTren
        {
            set { ghiChuTren = value; }
        }

        public string GhiChuDuoi
        {
            set { ghiChuDuoi = value; }
        }

        public string TenLinhVuc
        {
            set { tenLinhVuc = value; }
        }

        public string SoThuTuTiepTheo
        {
            set { soThuTuTiepTheo = value; }
        }

        public string QuayPhucVu
        {
            set { quayPhucVu = value; }
        }

        /// <summary>
        /// Only the PrintPage handler draws content, and StandardPrintController prints without the
        /// status dialog. Any failure, an unknown printer name included, ends in one popup naming
        /// the printer.
        /// </summary>
        public void printReceiptNumberCounter()
        {
            try
            {

                PaperSize psize = new PaperSize("Receipt 80", 280, 12897);
                // PaperSize sizes are in hundredths of an inch. pageWidth reuses that figure to
                // scale the logo and size the text rectangles.
                pageWidth = psize.Width;

                PrintDocument pd = new PrintDocument();
                pd.DefaultPageSettings.PaperSize = psize;
                PrinterSettings mySettings = new PrinterSettings();
                mySettings.PrinterName = clsVar.receiptPrinterName;
                pd.PrinterSettings = mySettings;
                pd.PrintController = new StandardPrintController();
                pd.PrintPage += new PrintPageEventHandler(printReceiptText);
                pd.Print();
            }
            catch (Exception)
            {
                sysHelperMain.MsgBoxPopup("Không thể in ra máy in " + clsVar.receiptPrinterName);
            }
        }

        /// <summary>
        /// Never sets e.HasMorePages, so everything must fit on one page. Each printText call's
        /// line count and offsets decide where the next item starts.
        /// </summary>
        private void printReceiptText(object sender, PrintPageEventArgs e)
        {
            try
            {
                string strSeparate = "---------------------------------------------------------------------------------------------------------";
                
                // The logo is read as base64 image bytes. Text that is not valid base64, or not an
                // image, throws here, and the receipt ends in the message box before any text is
                // drawn.
                if (clsVar.logo != null && clsVar.logo != "")
                {
                    byte[] bytes= Convert.FromBase64String(clsVar.logo);
                    Image logoImg;
                    MemoryStream ms = new MemoryStream(bytes);
                    logoImg = Image.FromStream(ms);
                    int logoWidth = logoImg.Width;
                    int logoHeight = logoImg.Height;
                    // Only logos wider than the page are scaled, keeping their aspect ratio. A 560
                    // by 200 logo on a 280-wide page gets ratio 0.5 and is drawn 280 by 100, then
                    // offsetTop moves down 110. Narrower logos keep their natural size.
                    if (logoImg.Width > pageWidth)
                    {
                        decimal ratio = (Decimal)pageWidth / logoImg.Width;
                        logoWidth = (Int32)Math.Round(logoImg.Width * ratio);
                        logoHeight = (Int32)Math.Round(logoImg.Height * ratio);
                    }
                    // Drawn from the page's top-left corner; offsetTop affects only what follows.
                    e.Graphics.DrawImage(logoImg, 0, 0, logoWidth, logoHeight);
                    logoImg.Dispose();
                    ms.Dispose();
                    offsetTop += logoHeight + 10;

                }

                // The int after the alignment code is printText's space limit per line, so this
                // title wraps after every fifth space.
                printText(e.Graphics, tieuDe1, "Times New Roman", 13, true, false, "1", 5, true);
                printText(e.Graphics, strSeparate, "Times New Roman", 6, false, false, "1", 1, true);
                printText(e.Graphics, tenLinhVuc, "Times New Roman", 12, true, false, "1", 6, true, 0,0,5);
                // A single space with a topDistance of 8 leaves a gap before the label.
                printText(e.Graphics, " ", "Times New Roman", 6, false, false, "1", 1, true,0,0,8);
                printText(e.Graphics, "SỐ THỨ TỰ", "Times New Roman", 12, false, false, "1", 3, true);
                printText(e.Graphics, soThuTuTiepTheo, "Times New Roman", 48, true, false, "1", 7, true);

                // Each note is followed by a small blank line.
                if (ghiChuTren != "")
                {
                    printText(e.Graphics, ghiChuTren, "Times New Roman", 10, false, false, "1", 11, true);
                    printText(e.Graphics, " ", "Times New Roman", 5, false, false, "1", 1, true);
                }

                if (ghiChuDuoi != "")
                {
                    printText(e.Graphics, ghiChuDuoi, "Times New Roman", 10, false, false, "1", 11, true);
                    printText(e.Graphics, " ", "Times New Roman", 5, false, false, "1", 1, true);
                }

                // Print time from the local clock, in 24-hour time then day/month/year.
                printText(e.Graphics, DateTime.Now.ToString("HH:mm:ss dd/MM/yyyy"), "Times New Roman", 10, false, false, "1", 9, true);
            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBox(ex.ToString(), true, "printReceiptText");
            }
        }
        /// <summary>
        /// Wraps by counting words, not by measuring width: maxLenText is the number of spaces
        /// allowed on one line. With "A B C D" and maxLenText 2 there are three spaces, so the scan
        /// stops at the second space and draws "A B", then moves down a line. "C D" then fits in
        /// one piece, and enterNewline adds one more line after it.
        /// </summary>
        private void printText(Graphics graphics, string strTextToPrint, string fontName, int fontSize, bool fontBold, bool fontItalic, string textAlign, int maxLenText, bool enterNewline=true, int leftDistance = 0, int rightDistance = 0, int topDistance=0)
        {
            try
            {

                if (fontName == null)
                {
                    fontName = "Times New Roman";
                }

                StringFormat oStfA = new StringFormat();
                oStfA.LineAlignment = StringAlignment.Center;
                // Codes "0", "1" and "2" map to near, center and far; any other code falls back to
                // near.
                switch (textAlign)
                {
                    case "0":
                        oStfA.Alignment = StringAlignment.Near;
                        break;
                    case "1":
                        oStfA.Alignment = StringAlignment.Center;
                        break;
                    case "2":
                        oStfA.Alignment = StringAlignment.Far;
                        break;
                    default:
                        oStfA.Alignment = StringAlignment.Near;
                        break;
                }

                // NoClip lets text taller than the one-line rectangle still show instead of being
                // cut.
                oStfA.FormatFlags = StringFormatFlags.NoClip;
                FontStyle style = FontStyle.Regular;
                if (fontBold)
                {
                    style |= FontStyle.Bold;
                }
                if (fontItalic)
                {
                    style |= FontStyle.Italic;
                }
                if (fontPrint != null)
                {
                    fontPrint.Dispose();
                }
                fontPrint = new Font(fontName, fontSize, style, GraphicsUnit.Point);

                // Each line steps down by the font's line spacing plus two.
                int linespacing = 2;
                int offsetLine = (int)fontPrint.GetHeight() + linespacing;
                // topDistance is applied once, before the first line.
                offsetTop += topDistance;

                // Recorded before the loop empties the string, so the closing line feed is added
                // only for non-empty text. An empty string draws nothing and moves down only by
                // topDistance.
                bool conditionLoop = strTextToPrint.Length > 0;

                while (strTextToPrint.Length > 0)
                {
                    int iCountSpace = 0;
                    string strLine = "";

                    // Split length minus one is the number of spaces. When it is within the limit,
                    // the whole remainder becomes the last line and no extra step is taken,
                    // because nothing is left.
                    if ((strTextToPrint.Split(' ').Length - 1) <= maxLenText)
                    {
                        strLine = strTextToPrint;
                        strTextToPrint = "";

                        Rectangle drawRectA = new Rectangle(marginLeft + leftDistance, offsetTop, pageWidth - (marginLeft + marginRight + leftDistance + rightDistance), offsetLine);
                        graphics.DrawString(strLine, fontPrint, Brushes.Black, drawRectA, oStfA);
                        if (strTextToPrint.Length > 0)
                        {
                            offsetTop += offsetLine;
                        }
                    }

                    // The scan starts at index 1, so a leading space is never a break point. At
                    // the maxLenText-th space, the line takes the text before it, the space itself
                    // is dropped, and the rest is carried into the next pass.
                    for (Int32 i = 1; i <= strTextToPrint.Length - 1; i++)
                    {
                        if (strTextToPrint.Substring(i, 1) == " ")
                        {
                            iCountSpace += 1;
                        }

                        if (iCountSpace >= maxLenText)
                        {
                            strLine = strTextToPrint.Substring(0, i);
                            strTextToPrint = strTextToPrint.Substring(i + 1, strTextToPrint.Length - strLine.Length - 1);

                            Rectangle drawRectB = new Rectangle(marginLeft + leftDistance, offsetTop, pageWidth - (marginLeft + marginRight + leftDistance + rightDistance), offsetLine);
                            graphics.DrawString(strLine, fontPrint, Brushes.Black, drawRectB, oStfA);
                            if (strTextToPrint.Length > 0)
                            {
                                offsetTop += offsetLine;
                            }
                            break;
                        }
                    }
                }

                // Adds the gap below the item, so the next call starts on a fresh line.
                if (conditionLoop)
                {
                    if (enterNewline)
                    {
                        offsetTop += offsetLine;
                    }
                }
            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBoxPopup("printText\n" + ex.ToString());
            }
        }

    }

    
}
