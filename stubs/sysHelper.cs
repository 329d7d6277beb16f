// Stand-in for the maker's helper library sysHelper, which no registry serves:
// only the members that CounterCaller calls, written from those calls.
using System.IO;
using System.Windows.Forms;

namespace sysHelper
{
    public class sysHelperMain
    {
        public static void MsgBoxPopup(string strMessage)
        {
            MessageBox.Show(strMessage);
        }

        public static void MsgBox(string strMessage, bool bError, string strTitle)
        {
            MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, bError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }

    public class Hdsn
    {
        // This machine's hardware serial: on these machines, the id in /etc/machine-id.
        public static string getHdsn()
        {
            return File.ReadAllText("/etc/machine-id").Trim();
        }
    }
}
