/*
 * A contract that maps width, height and a subcategory to a BI-RADS int, plus Refresh.
 */
namespace jalmeBex.Ris.Opr.US_AI.Gui.Controller
{
    public interface ICanCalculateBIRADS
    {
        int GetBIRADS(double width, double height, string subCategory);

        void Refresh();
    }
}
