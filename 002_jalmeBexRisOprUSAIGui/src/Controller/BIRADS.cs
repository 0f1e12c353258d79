/*
 * Seven BI-RADS categories; each member's int value matches its number, 0 to 6.
 */
namespace jalmeBex.Ris.Opr.US_AI.Gui.Controller
{
    public enum BIRADS
    {
        BIRADS0,
        BIRADS1,
        BIRADS2,
        BIRADS3,
        BIRADS4,
        BIRADS5,
        BIRADS6
    }
}
