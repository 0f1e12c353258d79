/*
 * Seven int codes from zero to six: zero closes capture, then capture and analysis pairs for
 * collection, picture and video.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public enum OKStatusCode : int {
        OK_CAPTRUE_CLOSE = 0,
        OK_CAPTRUE_COLLECTION = 1,
        OK_ANALYSIS_COLLECTION = 2,
        OK_CAPTRUE_PICTURE = 3,
        OK_ANALYSIS_PICTURE = 4,
        OK_CAPTRUE_VIDEO = 5,
        OK_ANALYSIS_VIDEO = 6,
    }
}
