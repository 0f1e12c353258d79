// Stand-in for the ID-card reader device's library (clsIDCardReader_JL, 32-bit): the card on the
// reader is the text file named by the variable RIS_IDCARD_FILE, one field a line in the card's
// order (name, sex, nation, birth date, ID number, address, issuing office, validity); no file: no card.
using System;
using System.Collections.Generic;
using System.IO;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public class clsIDCardReader_JL
    {
        /// <summary>The card's fields (name, …, ID number, address); none without a card.</summary>
        public List<string> ReadIDCard()
        {
            string strFile = Environment.GetEnvironmentVariable("RIS_IDCARD_FILE");
            if (string.IsNullOrEmpty(strFile) || !File.Exists(strFile)) return new List<string>();
            return new List<string>(File.ReadAllLines(strFile));
        }
    }
}
