/*
 * Pairs an integer ID and a name with one string field and four integer fields named tlx, tly, brx
 * and bry.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public struct DeviceRect {
        public int ID;
        public string strName;
        public string strRect;
        public int tlx;
        public int tly;
        public int brx;
        public int bry;
    }
}
