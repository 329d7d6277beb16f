/*
 * Shared static state for the whole application: counter, staff and field values, the two HTTP
 * clients, server URLs, license data, receipt texts and the printer name, plus fixed label
 * constants. readSysIni and checkLicense write several of these fields, and string fields with no
 * initializer stay null until something sets them.
 */
using System.Net.Http;

namespace CounterCaller
{
    class clsVar
    {
        public static string QuayID;
        public static string QuayTen;
        public static string QuaySoDoc;
        /// <summary>
        /// Paths are built by plain concatenation, as in appPath + "config.ini", so this value must
        /// end with a backslash.
        /// </summary>
        public static string appPath = "C:\\";
        public static string LinhVucMa;
        public static string LinhVucTen;
        public static string CanBoMa;
        public static string CanBoTen;
        public static string CanBoGhiChu;
        /// <summary>
        /// Being const, these strings are copied into calling code when it is compiled.
        /// </summary>
        public const string loaiSttTatCa = "Tất cả";
        public const string loaiSttTrucTuyen = "Trực tuyến";
        public const string loaiSttUuTien = "Ưu tiên";
        public const string loaiSttThuong = "Thường";
        public const string loaiSttTrangThaiTatCa = "Tất cả";
        public const string loaiSttTrangThaiDangCho = "Đang chờ";
        public const string loaiSttTrangThaiDangXuLy = "Đang xử lý";
        public const string loaiSttTrangThaiDaXuLy = "Đã xử lý";
        public const string loaiSttTrangThaiBoQua = "Bỏ qua";
        public const string loaiSttTrangThaiVangMat = "Vắng mặt";
        public const string loaiSttTrangThaiBoSungHoSo = "Bổ sung hồ sơ";

        /// <summary>
        /// Live for the whole process; clsApi sets their base addresses and Accept headers once.
        /// </summary>
        public static readonly HttpClient httpClient = new HttpClient();
        public static readonly HttpClient httpClientDocSo = new HttpClient();

        public static string sysServerUrl;
        public static string sysServerUrlDocSo;

        public static string Hdsn;
        public static string Expire;
        /// <summary>
        /// Separator between the expiry part and the serial part of the decoded license text.
        /// </summary>
        public static string licDelimiter = "YPQMS202001COMQ";
        public static string appInfoProductName;

        public static string tieuDe1;
        public static string tieuDe2;
        public static string logo;
        public static string ghiChuTren;
        public static string ghiChuDuoi;
        public static string thongBaoManHinhTong;
        public static string thongBaoNgoaiGioTren;
        public static string thongBaoNgoaiGioDuoi;
        public static string receiptPrinterName;

        public static int soLuongPanel = 2;
        public static int soLuongHang = 8;

        /// <summary>
        /// Replaced by the GioResetSoThuTu key when config.ini has one.
        /// </summary>
        public static string GioResetSTT = "00:00";
    }
}
