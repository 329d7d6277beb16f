/*
 * Static helpers for fitting fonts, reading start-up settings and checking the license. The two
 * font methods shrink a trial size until MeasureString says the text fits a box, and the list
 * version keeps the smallest result. readSysIni copies key=value lines from config.ini into
 * clsVar. checkLicense reads License.lic, shifts its characters with decodeString, splits the text
 * on clsVar.licDelimiter, and compares the serial and expiry with this machine and the clock. Both
 * files come from clsVar.appPath, and each method shows its own exceptions in a message box and
 * returns a default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using sysHelper;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace CounterCaller
{
    class clsSys
    {

        /// <summary>
        /// Tries sizes from 72 down in steps of 1 while the text, wrapped at intWidth, measures
        /// taller than intHeight. It stops once the text fits or the size reaches 5, then subtracts
        /// 2 as a margin. If 30 is the first size that fits, 28 comes back; if nothing fits the
        /// loop stops at 5 and 3 comes back. An exception returns 14.
        /// </summary>
        public static Single getFontSizeByWidthHeightAndContent(string strText, Int32 intWidth, Int32 intHeight, Font font, Graphics graphics)
        {
            Single fReturn = 14;
            try
            {
                Single fTempSize = 72;
                // Starting one above the limit makes the loop body run at least once.
                Single fHeight = intHeight + 1;

                while (fTempSize > 5 && fHeight > intHeight)
                {
                    // Uses only the passed font's family, with the default style and unit; its
                    // size and style are ignored.
                    Font fTemp = new Font(font.FontFamily, fTempSize);
                    fHeight = graphics.MeasureString(strText, fTemp, intWidth).Height;
                    fTemp.Dispose();
                    if (fHeight > intHeight)
                    {
                        fTempSize -= 1;
                    }
                }
                fTempSize -= 2;

                fReturn = fTempSize;
            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBox(ex.ToString(), true, "getFontSizeByWidthHeightAndContent");
            }
            return fReturn;
        }


        /// <summary>
        /// Takes the smallest, not an average, of the per-entry sizes, so every linhVucTen fits the
        /// same box. Sizes 28, 20 and 34 give a 20-point font. An empty list gives 72 points, and
        /// an exception returns fFont unchanged.
        /// </summary>
        public static Font getFontByWidthHeightAndContentAverageSizeOfList(List<LinhVuc> listLinhVuc, Int32 intWidth, Int32 intHeight, Font fFont, Graphics graphics)
        {
            Font fReturn = fFont;
            try
            {
                Single fTempSize = 72;

                // The counter is one-based, so entries are read at i-1.
                for (Int32 i = 1; i <= listLinhVuc.Count; i++)
                {
                    Single fNewSize = getFontSizeByWidthHeightAndContent(listLinhVuc[i-1].linhVucTen, intWidth, intHeight, fFont, graphics);
                    if (fTempSize > fNewSize)
                    {
                        fTempSize = fNewSize;
                    }
                }

                fReturn = new Font(fFont.FontFamily, fTempSize); 
            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBox(ex.ToString(), true, "getFontByWidthHeightAndContentAverageSizeOfList");
            }
            return fReturn;
        }

        /// <summary>
        /// Reads config.ini as UTF-8 line by line and matches each line against fixed,
        /// case-sensitive prefixes, taking everything after the prefix as the value. "so_quay = 3"
        /// matches no prefix and is skipped. A line must be longer than its prefix, so an empty
        /// value leaves the earlier value, and a repeated key keeps its last line. Returns true
        /// only after the whole file is read; a missing file gives false after the message box.
        /// </summary>
        public static bool readSysIni()
        {
            bool bReturn = false;

            try
            {
                string strKey = "";
                string strTmp = "";
                StreamReader sr = new StreamReader((clsVar.appPath) + "config.ini", Encoding.UTF8);
                while (!sr.EndOfStream)
                {
                    strTmp = sr.ReadLine();
                    strKey = "so_quay=";
                    if (strTmp.Length > strKey.Length)
                    {
                        if (strTmp.Substring(0, strKey.Length) == strKey)
                        {
                            clsVar.QuayID = strTmp.Substring(strKey.Length, strTmp.Length - strKey.Length);
                            continue;
                        }
                    }

                    // "serverurlDocSo=" does not start with "serverurl=", because its tenth
                    // character is D rather than =, so neither key captures the other's line.
                    strKey = "serverurl=";
                    if (strTmp.Length > strKey.Length)
                    {
                        if (strTmp.Substring(0, strKey.Length) == strKey)
                        {
                            clsVar.sysServerUrl = strTmp.Substring(strKey.Length, strTmp.Length - strKey.Length);
                            continue;
                        }
                    }

                    strKey = "serverurlDocSo=";
                    if (strTmp.Length > strKey.Length)
                    {
                        if (strTmp.Substring(0, strKey.Length) == strKey)
                        {
                            clsVar.sysServerUrlDocSo = strTmp.Substring(strKey.Length, strTmp.Length - strKey.Length);
                            continue;
                        }
                    }

                    strKey = "printer_name=";
                    if (strTmp.Length > strKey.Length)
                    {
                        if (strTmp.Substring(0, strKey.Length) == strKey)
                        {
                            clsVar.receiptPrinterName = strTmp.Substring(strKey.Length, strTmp.Length - strKey.Length);
                            continue;
                        }
                    }

                    strKey = "GioResetSoThuTu=";
                    if (strTmp.Length > strKey.Length)
                    {
                        if (strTmp.Substring(0, strKey.Length) == strKey)
                        {
                            clsVar.GioResetSTT = strTmp.Substring(strKey.Length, strTmp.Length - strKey.Length);
                            continue;
                        }
                    }

                }
                sr.Close();

                bReturn = true;

            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBox(ex.ToString(), true, "readSysIni");
            }
            return bReturn;
        }

        /// <summary>
        /// Returns true only when the serial matches and the expiry is not past. strDes comes back
        /// as "Ok", or as a diagnostic listing the expiry, serial, current time, machine value and
        /// product name, followed by the reason. clsVar.Expire keeps the raw expiry text, except on
        /// a serial mismatch or exception, where it gets the minimum date as dd/MM/yyyy.
        /// </summary>
        public static bool checkLicense(out string strDes)
        {
            bool bReturn = false;
            strDes = "";
            try
            {
                // The machine value and the product name are cached in clsVar and fetched only
                // while empty or null.
                if (clsVar.Hdsn == "" || clsVar.Hdsn ==null)
                {
                    clsVar.Hdsn = Hdsn.getHdsn();
                }

                if (clsVar.appInfoProductName == "" || clsVar.appInfoProductName == null)
                {
                    Assembly currentAssem = Assembly.GetExecutingAssembly();
                    // The product name comes from the running assembly's file version information.
                    FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(currentAssem.Location);
                    string appInfoFileVersion = myFileVersionInfo.FileVersion;
                    clsVar.appInfoProductName = myFileVersionInfo.ProductName;
                }

                string strLicData = "";
                // A missing License.lic throws into the catch, while an empty file leaves
                // strLicData empty.
                StreamReader sr = new StreamReader((clsVar.appPath) + "License.lic", Encoding.ASCII);
                if (!sr.EndOfStream)
                {
                    strLicData = sr.ReadToEnd();
                }
                sr.Close();

                strLicData = decodeString(strLicData);

                string[] strTmp;
                // The decoded text must contain the delimiter at least once. With fewer than two
                // parts, strTmp[1] throws and the catch sets the minimum date; parts after the
                // second are ignored.
                strTmp = strLicData.Split(new string[] { clsVar.licDelimiter }, StringSplitOptions.None);
                string expire = strTmp[0];
                string serial = strTmp[1];

                clsVar.Expire = expire;

                strDes = "exp " + expire + " seri " + serial + " now " + DateTime.Now.ToString() +" hdsn "+ clsVar.Hdsn + " prodname " + clsVar.appInfoProductName;
                // The serial may equal either the machine value or the product name.
                if (serial == clsVar.Hdsn || serial == clsVar.appInfoProductName)
                {
                    var dDate = DateTime.MinValue;
                    // The first attempt parses with the current culture.
                    if (DateTime.TryParse(expire, out dDate))
                    {

                        // A date-only expiry parses to midnight at the start of that day, so the
                        // check fails from the first moment of the expiry day.
                        if (dDate >= DateTime.Now)
                        {
                            bReturn = true;
                            strDes = "Ok";
                        }
                        else
                        {
                            strDes = strDes + " expired";
                        }
                    }
                    else
                    {
                        // The fallback swaps the first two fields of 10-character dd/MM/yyyy text,
                        // so "25/12/2030" becomes "12/25/2030" for a culture that reads the month
                        // first. Shorter text makes Substring throw, which ends in the catch.
                        expire = expire.Substring(3, 2) + "/" + expire.Substring(0, 2) + "/" + expire.Substring(6, 4);
                        if (DateTime.TryParse(expire, out dDate))
                        {

                            if (dDate >= DateTime.Now)
                            {
                                bReturn = true;
                                strDes = "Ok";
                            }
                            else
                            {
                                strDes = strDes + " expired";
                            }
                        }
                        else
                        {
                            strDes = strDes + " failed to parse exp";
                        }
                    }
                }
                else
                {
                    strDes = strDes + " serial not match";
                    clsVar.Expire = DateTime.MinValue.ToString("dd/MM/yyyy");
                }            


            }
            catch (Exception ex)
            {
                strDes = ex.Message;
                sysHelperMain.MsgBox(ex.Message, true, "checkLicense");

                clsVar.Expire = DateTime.MinValue.ToString("dd/MM/yyyy");
            }
            return bReturn;
        }

        /// <summary>
        /// Subtracts the input's total length from every character code, so in a 3-character input
        /// code 100 becomes 97. Empty input gives an empty string, and so does any exception.
        /// </summary>
        public static string decodeString(string strIn)
        {
            string strReturn = "";
            string strTemp = "";
            try
            {
                for (int i = 0; i < strIn.Length; i++)
                {
                    // The shift depends on the whole input's length, so the same character decodes
                    // differently in inputs of different lengths.
                    strTemp = strTemp + Microsoft.VisualBasic.Strings.ChrW(Microsoft.VisualBasic.Strings.AscW(strIn.Substring(i, 1)) - strIn.Length).ToString();
                }
                strReturn = strTemp;
            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBox(ex.Message, true, "decStr");
            }
            return strReturn;
        }
        
        
    }
}
