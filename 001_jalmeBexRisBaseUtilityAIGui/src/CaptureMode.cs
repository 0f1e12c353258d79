/*
 * Three capture targets stored as int values zero through two.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public enum CaptureMode : int {
        File = 0,
        Clipboard = 1,
        Memory = 2,
    }
}
