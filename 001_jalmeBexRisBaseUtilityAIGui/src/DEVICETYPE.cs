/*
 * Three device kinds as int values: hospital, probe and other.
 */
namespace jalmeBex.Ris.Base.Utility_AI.Gui {
    public enum DEVICETYPE : int {
        D_Hospital = 0,
        D_Probe = 1,
        D_Other = 2,
    }
}
