/*
 * Value type of drawing settings: a hospital ID, integer flag fields, minimum width and height
 * pairs, and three double values.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public struct BUDrawStructure {
        public string strHospitalID;
        public int nFlag_Details;
        public int nFlag_CLS_MT;
        public int nFlag_CLS_LG;
        public int nFlag_CLS_BT;
        public int nFlag_CLS_CT;
        public int nFlag_CLS_HP;
        public int nFlag_CLS_JJ;
        public int nFlag_LOrR;
        public int nFlag_LSCurve;
        public int nMinW_CT;
        public int nMinH_CT;
        public int nMinW_BT;
        public int nMinH_BT;
        /// <summary>
        /// Despite the n prefix, this field and the two below are doubles, not integers.
        /// </summary>
        public double nHEquivalent;
        public double nVEquivalent;
        public double nRatio;
    }
}
