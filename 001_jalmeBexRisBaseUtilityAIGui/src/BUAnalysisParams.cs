/*
 * Value type holding four integer feature fields plus an integer thread index.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public struct BUAnalysisParams {
        public int nFeatureNums;
        public int nFlagBreast;
        public int nFlagColor;
        public int nFlagDouble;
        public int nIdxThread;
    }
}
