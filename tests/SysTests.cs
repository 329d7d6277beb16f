/*
 * Covers config reading, licence checks and font fitting, each run against a fresh app folder or
 * the shipped data folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace CounterCaller.Tests
{
    public class SysTests
    {
        /// <summary>
        /// A new GUID-named folder per test keeps earlier files out, and its trailing "/" lets file
        /// names be appended directly.
        /// </summary>
        static string NewAppPath()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void ReadSysIniFillsSettings()
        {
            clsVar.appPath = NewAppPath();
            // The ini's empty printer_name must leave this preset value as it is, and the unknown
            // key "other" must be ignored.
            clsVar.receiptPrinterName = "before";
            File.WriteAllText(clsVar.appPath + "config.ini",
                "so_quay=7\nserverurl=http://localhost:8080\nserverurlDocSo=http://localhost:8081\nprinter_name=\nGioResetSoThuTu=06:30\nother=x\n");

            Assert.True(clsSys.readSysIni());
            Assert.Equal("7", clsVar.QuayID);
            Assert.Equal("http://localhost:8080", clsVar.sysServerUrl);
            Assert.Equal("http://localhost:8081", clsVar.sysServerUrlDocSo);
            Assert.Equal("before", clsVar.receiptPrinterName);
            Assert.Equal("06:30", clsVar.GioResetSTT);
        }

        [Fact]
        public void ReadSysIniWithoutFileShowsMessage()
        {
            clsVar.appPath = NewAppPath();
            bool result = true;

            // With no config.ini, readSysIni returns false after one message naming the file.
            var texts = Modal.Run(() => result = clsSys.readSysIni());

            Assert.False(result);
            Assert.Contains("config.ini", Assert.Single(texts));
        }

        [Fact]
        public void CheckLicenseWithoutFileRefuses()
        {
            clsVar.appPath = NewAppPath();
            // This future date must come back as "01/01/0001", the earliest DateTime in
            // dd/MM/yyyy, when no licence file exists.
            clsVar.Expire = "31/12/2099";
            string strDes = null;
            bool result = true;

            var texts = Modal.Run(() => result = clsSys.checkLicense(out strDes));

            Assert.False(result);
            Assert.Contains("License.lic", strDes);
            // The refusal text returned through strDes is the same text the single message box
            // shows.
            Assert.Equal(strDes, Assert.Single(texts));
            Assert.Equal("01/01/0001", clsVar.Expire);
        }

        [Fact]
        public void CheckLicenseRefusesOtherSerialAndPastDate()
        {
            // The data folder beside the test assembly holds a licence with expiry 01/01/2020 and
            // serial NOTTHISPC, as the expected text shows.
            clsVar.appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data") + "/";
            clsVar.Hdsn = null;
            string strDes = null;
            bool result = true;

            Assert.Empty(Modal.Run(() => result = clsSys.checkLicense(out strDes)));
            Assert.False(result);
            Assert.StartsWith("exp 01/01/2020 seri NOTTHISPC ", strDes);
            Assert.EndsWith(" serial not match", strDes);

            // Once Hdsn equals the licence serial, the serial check passes, so the past expiry
            // alone refuses it.
            clsVar.Hdsn = "NOTTHISPC";
            Assert.Empty(Modal.Run(() => result = clsSys.checkLicense(out strDes)));
            Assert.False(result);
            Assert.EndsWith(" expired", strDes);
            clsVar.Hdsn = null;
        }

        [Fact]
        public void FontSizeFitsTextInBoxAndListTakesSmallest()
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                var font = new Font("Times New Roman", 12);
                string shortText = "Hộ tịch";
                string longText = "Đăng ký kinh doanh và cấp giấy phép xây dựng nhà ở riêng lẻ";

                float shortSize = clsSys.getFontSizeByWidthHeightAndContent(shortText, 300, 60, font, graphics);
                float longSize = clsSys.getFontSizeByWidthHeightAndContent(longText, 300, 60, font, graphics);

                // MeasureString wraps at 300 pixels wide, so the fitted size must keep the long
                // text within 60 high.
                Assert.True(graphics.MeasureString(longText, new Font(font.FontFamily, longSize), 300).Height <= 60);
                Assert.True(longSize < shortSize);

                var list = new List<LinhVuc> { new LinhVuc { linhVucTen = shortText }, new LinhVuc { linhVucTen = longText } };
                // The list version must return the smallest fitted size among its entries, here
                // the long text's.
                Assert.Equal(longSize, clsSys.getFontByWidthHeightAndContentAverageSizeOfList(list, 300, 60, font, graphics).Size);
            }
        }
    }
}
