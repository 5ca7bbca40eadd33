using System;
using System.IO;
using System.Windows.Forms;
using Advantech.WinCtlLib;

namespace AdamOPC
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // A first run finds no path of the blank database that File > New copies: it is the
            // one shipped beside the program.
            string strNewDb;
            Crypto.GetRegistryKey(UtInfo.rk_ConfigDbKeyName, UtInfo.rk_NewDbValueName, out strNewDb);
            if (strNewDb == "")
                Crypto.SetRegistryKey(UtInfo.rk_ConfigDbKeyName, UtInfo.rk_NewDbValueName, Path.Combine(Application.StartupPath, "NewDatabase.mdb"));
            Application.Run(new FormMain());
        }
    }
}
