/*
 * Carries the same four integer fields as BUAnalysisParams, keyed by a hospital ID instead of a
 * thread index.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public struct BUParamsStructure {
        public string strHospitalID;
        public int nFeatureNums;
        public int nFlagBreast;
        public int nFlagColor;
        public int nFlagDouble;
    }
}
