// Stand-in for the 64-bit ID-card reader program (Pub.Utility.IDCardReader64.exe) that the 64-bit
// workstation starts: reads the card as the 32-bit reader's stand-in does (the file named by
// RIS_IDCARD_FILE) and writes "SYY_SUCCESS|field|field|..." to standard output; no card: nothing.
using System;
using System.Collections.Generic;
using jalmeBex.Ris.Opr.US_AI.Gui;

namespace jalmeBex.Pub.Utility.IDCardReader64
{
    internal static class Program
    {
        private static void Main()
        {
            List<string> lstCardInfo = new clsIDCardReader_JL().ReadIDCard();
            if (lstCardInfo.Count > 0) Console.Write("SYY_SUCCESS|" + string.Join("|", lstCardInfo));
        }
    }
}
