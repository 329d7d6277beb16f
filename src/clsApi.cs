/*
 * Sets up the two shared HTTP clients kept in clsVar and defines plain property classes for
 * request parameters and replies. HttpClientInit and HttpClientDocSoInit each point one client at
 * a server URL from clsVar with "/api/" appended, and ask for JSON replies. readSysIni must fill
 * those URLs first, and each init should run once before its client sends anything. The Para
 * classes group the values a request carries, such as counter, staff and field codes. Most Return
 * classes start with result and description strings, followed by data specific to one call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using sysHelper;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Net.Http.Headers;

namespace CounterCaller
{
    class clsApi
    {

        public static void HttpClientInit()
        {
            try
            {
                clsVar.httpClient.BaseAddress = new Uri(clsVar.sysServerUrl + "/api/");
                // Clearing first keeps a repeated call from stacking duplicate Accept entries.
                clsVar.httpClient.DefaultRequestHeaders.Accept.Clear();
                clsVar.httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            }
            catch (Exception ex)
            {
                // If serverurl was missing from config.ini, the string is just "/api/". The Uri
                // constructor rejects that relative text, so the failure shows here as a popup and
                // the client keeps no base address.
                sysHelperMain.MsgBoxPopup(ex.ToString());
            }

        }

        /// <summary>
        /// Same setup as HttpClientInit for the second client, using clsVar.sysServerUrlDocSo from
        /// the serverurlDocSo key. The two clients are independent, so one can fail to initialise
        /// while the other works.
        /// </summary>
        public static void HttpClientDocSoInit()
        {
            try
            {
                clsVar.httpClientDocSo.BaseAddress = new Uri(clsVar.sysServerUrlDocSo + "/api/");
                clsVar.httpClientDocSo.DefaultRequestHeaders.Accept.Clear();
                clsVar.httpClientDocSo.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            }
            catch (Exception ex)
            {
                sysHelperMain.MsgBoxPopup(ex.ToString());
            }

        }

    }


    /// <summary>
    /// Reply carrying only the result and description strings that most Return classes begin with.
    /// </summary>
    public class SimpleReturn
    {
        public string result { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// Login request: the credentials plus the counter identifier, all as strings.
    /// </summary>
    public class LoginPara
    {
        public string LoginID { get; set; }
        public string LoginPassword { get; set; }
        public string QuayID { get; set; }
    }

    /// <summary>
    /// Login reply in which every field is a string, serverExpire included, so any date in it is
    /// left for the caller to parse.
    /// </summary>
    public class LoginReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public string canBoMa { get; set; }
        public string canBoTen { get; set; }
        public string linhVucMa { get; set; }
        public string linhVucTen { get; set; }
        public string ghiChu { get; set; }
        public string serverHdsn { get; set; }
        public string serverExpire { get; set; }
        public string quayTen { get; set; }
        public string quaySoDoc { get; set; }
    }

    /// <summary>
    /// Logout request naming the login, the counter and the field code.
    /// </summary>
    public class LogoutPara
    {
        public string LoginID { get; set; }
        public string QuayID { get; set; }
        public string LinhVucMa { get; set; }
    }

    /// <summary>
    /// Generic reply with one string value next to result and description.
    /// </summary>
    public class StringReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public string returnValueString { get; set; }
    }

    /// <summary>
    /// Password change request holding both the current and the new password.
    /// </summary>
    public class ChangePassPara
    {
        public string LoginID { get; set; }
        public string LoginPassword { get; set; }
        public string LoginPasswordNew { get; set; }

    }

    /// <summary>
    /// Identifies the caller by field code, counter and staff code. BoQuaSoPara, GoiLaiSoPara and
    /// ChuyenQuayPara repeat these three strings and add an int ticket number.
    /// </summary>
    public class GoiSoTiepTheoPara
    {
        public string LinhVucMa { get; set; }
        public string QuayID { get; set; }
        public string CanBoMa { get; set; }

    }

    /// <summary>
    /// Reply with two int ticket numbers and a string. An int property that is never set reads 0,
    /// so 0 cannot be told apart from an absent number.
    /// </summary>
    public class GoiSoTiepTheoReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public int soCuoiCung { get; set; }
        public int soTiepTheo { get; set; }
        public string hinhChup { get; set; }
    }

    /// <summary>
    /// GoiSoTiepTheoPara's three identifiers plus the int ticket number the request applies to.
    /// </summary>
    public class BoQuaSoPara
    {
        public string LinhVucMa { get; set; }
        public string QuayID { get; set; }
        public string CanBoMa { get; set; }
        public int SoBoQua { get; set; }

    }

    /// <summary>
    /// Same shape as BoQuaSoPara, but its int property name starts lower case.
    /// </summary>
    public class GoiLaiSoPara
    {
        public string LinhVucMa { get; set; }
        public string QuayID { get; set; }
        public string CanBoMa { get; set; }
        public int soGoiLai { get; set; }
    }

    /// <summary>
    /// Request carrying only a field code.
    /// </summary>
    public class LaySoDangChoPara
    {
        public string LinhVucMa { get; set; }
    }

    /// <summary>
    /// Reply with the same two int numbers as GoiSoTiepTheoReturn, without the extra string.
    /// </summary>
    public class LaySoDangChoReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public int soCuoiCung { get; set; }
        public int soTiepTheo { get; set; }
    }

    /// <summary>
    /// Reply with a single int count, which reads 0 when unset.
    /// </summary>
    public class LayTongSoLuotDangChoCuaLinhVucReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public int soLuotCho { get; set; }
    }

    /// <summary>
    /// Request with counter and staff identifiers as strings.
    /// </summary>
    public class CheckinPeriodPara
    {
        public string QuayID { get; set; }
        public string CanBoID { get; set; }
    }

    /// <summary>
    /// Pairs a code with display text. clsSys measures each entry's linhVucTen to pick one font
    /// size that fits them all.
    /// </summary>
    public class LinhVuc
    {
        public string linhVucMa { get; set; }
        public string linhVucTen { get; set; }
    }

    /// <summary>
    /// Reply with setup data for a ticket screen: LinhVuc and GioLamViec lists, text blocks, a logo
    /// string and an int column count. The lists stay null unless filled, so check them before
    /// iterating.
    /// </summary>
    public class GetInfoLaySoThuTuReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public List<LinhVuc> listLinhVuc { get; set; }
        public string serverHdsn { get; set; }
        public string serverExpire { get; set; }
        public string tenDonVi { get; set; }
        public string tenBoPhan { get; set; }
        public string diaChi { get; set; }
        public string logo { get; set; }
        public string thongBaoManHinhTong { get; set; }
        public string ThongBaoNgoaiGioTren { get; set; }
        public string ThongBaoNgoaiGioDuoi { get; set; }
        /// <summary>
        /// An unset value reads 0.
        /// </summary>
        public int SoLuongCot { get; set; }       
        public string ghiChuTren { get; set; }
        public string ghiChuDuoi { get; set; }
        public List<GioLamViec> listGioLamViec { get; set; }
    }

    /// <summary>
    /// One schedule entry. batDau and ketThuc are TimeSpan values, so they hold a time of day or a
    /// duration with no date.
    /// </summary>
    public class GioLamViec
    {
        public string thu { get; set; }
        public string ten { get; set; }
        public TimeSpan batDau { get; set; }
        public TimeSpan ketThuc { get; set; }
    }

    /// <summary>
    /// The next ticket number arrives as a string here, unlike the int numbers in
    /// GoiSoTiepTheoReturn. clsPrintExt.SoThuTuTiepTheo also takes a string.
    /// </summary>
    public class LaySoThuTuTiepTheoReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public string soThuTuTiepTheo { get; set; }
    }

    /// <summary>
    /// Wraps a single string so it can be sent as an object body.
    /// </summary>
    public class StringPara
    {
        public string stringParaInput { get; set; }

    }

    /// <summary>
    /// Reply giving the ticket in progress and its call time, both as strings.
    /// </summary>
    public class GetInfoQuayIpLedReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public string soThuTuDangXuLy { get; set; }
        public string soThuTuDangXuLyThoiGianGoi { get; set; }
    }

    /// <summary>
    /// One entry per field: code, text and an int count of waiting turns.
    /// </summary>
    public class ListSoDangChoTatCaLinhVuc
    {
        public string linhVucMa { get; set; }
        public string linhVucTen { get; set; }
        public int soLuotCho { get; set; }
    }

    /// <summary>
    /// Reply listing ListSoDangChoTatCaLinhVuc entries; the list is null unless filled.
    /// </summary>
    public class LaySoDangChoTatCaLinhVucReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public List<ListSoDangChoTatCaLinhVuc> listLinhVucDangCho { get; set; }
    }

    /// <summary>
    /// Request with a single field code, named in lower case unlike LinhVucMa in LaySoDangChoPara.
    /// </summary>
    public class LinhVucMaPara
    {
        public string linhVucMa { get; set; }

    }

    /// <summary>
    /// Reply listing ticket numbers as strings.
    /// </summary>
    public class LaySoDaBoQuaCuaLinhVucReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public List<string> listSoDaBoQua { get; set; }
    }

    /// <summary>
    /// The three shared identifiers plus the int ticket to move and the field code it moves to.
    /// </summary>
    public class ChuyenQuayPara
    {
        public string LinhVucMa { get; set; }
        public string QuayID { get; set; }
        public string CanBoMa { get; set; }
        public int SoCanChuyenQuay { get; set; }
        public string LinhVucMaChuyenDen { get; set; }
    }

    /// <summary>
    /// Reply carrying only the LinhVuc list.
    /// </summary>
    public class GetInfoListLinhVucReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public List<LinhVuc> listLinhVuc { get; set; }
    }

    /// <summary>
    /// One report row, with every value, time included, kept as a string.
    /// </summary>
    public class SoDaGoiBaoCaoInfo
    {
        public string SoThuTu { get; set; }
        public string Gio { get; set; }
        public string Loai { get; set; }
        public string TrangThai { get; set; }
    }

    /// <summary>
    /// Reply wrapping the report rows; the list is null unless filled.
    /// </summary>
    public class BaoCaoSoDaGoiReturn
    {
        public string result { get; set; }
        public string description { get; set; }

        public List<SoDaGoiBaoCaoInfo> listSoDaGoi { get; set; }
    }

    /// <summary>
    /// Variant of GetInfoLaySoThuTuReturn whose list items carry font settings. It adds a
    /// background string and has no SoLuongCot.
    /// </summary>
    public class GetInfoLaySoThuTuWithFontSizeLinhVucReturn
    {
        public string result { get; set; }
        public string description { get; set; }
        public List<LinhVucWithReceiptFontSize> listLinhVuc { get; set; }
        public string serverHdsn { get; set; }
        public string serverExpire { get; set; }
        public string tenDonVi { get; set; }
        public string tenBoPhan { get; set; }
        public string diaChi { get; set; }
        public string logo { get; set; }
        public string background { get; set; }
        public string thongBaoManHinhTong { get; set; }
        public string ThongBaoNgoaiGioTren { get; set; }
        public string ThongBaoNgoaiGioDuoi { get; set; }
        public string ghiChuTren { get; set; }
        public string ghiChuDuoi { get; set; }
        public List<GioLamViec> listGioLamViec { get; set; }
    }

    /// <summary>
    /// LinhVuc extended with a receipt font size and kiosk font name, size and color. The color is
    /// a string, and the sizes are ints that read 0 when unset.
    /// </summary>
    public class LinhVucWithReceiptFontSize
    {
        public string linhVucMa { get; set; }
        public string linhVucTen { get; set; }
        public int linhVucTenFontSizeOnReceipt { get; set; }
        public string linhVucFontNameKiosk { get; set; }
        public int linhVucFontSizeKiosk { get; set; }
        public string linhVucFontColorKiosk { get; set; }
        public string linhVucKhongUuTien { get; set; }
    }

    
}
