/*
 * Holds a GPU name string and its memory size as a double.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public struct GPUInfo {
        public string name;
        public double memory;
    }
}
