/*
 * Four int edges; C# structs default to sequential layout, so the fields sit in memory in their
 * declared order.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public struct RECT {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
