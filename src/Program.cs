/*
 * Loads settings and checks the licence at start-up, then sets up the two HTTP clients only if the
 * licence passes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using sysHelper;

namespace CounterCaller
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Trimming and then appending keeps exactly one trailing separator, so "/app" and
            // "/app/" both give "/app/" for later file-name concatenation.
            clsVar.appPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            clsSys.readSysIni();

            string strDes;
            if (!clsSys.checkLicense(out strDes))
            {
                sysHelperMain.MsgBoxPopup(strDes);
                return;
            }

            clsApi.HttpClientInit();
            clsApi.HttpClientDocSoInit();
        }
    }
}
