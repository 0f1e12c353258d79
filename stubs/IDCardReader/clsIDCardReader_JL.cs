// Stand-in for the ID-card reader device's library (clsIDCardReader_JL, 32-bit): no reader is
// attached here, so a read returns no fields.
using System.Collections.Generic;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    public class clsIDCardReader_JL
    {
        /// <summary>The card's fields (name, …, ID number, address); none without a reader.</summary>
        public List<string> ReadIDCard()
        {
            return new List<string>();
        }
    }
}
