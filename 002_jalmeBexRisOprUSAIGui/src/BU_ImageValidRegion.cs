/*
 * A value type that bundles four lists, two string-keyed dictionaries and a selected ID. Copies of
 * it share the same list and dictionary objects.
 */
using System.Collections.Generic;

namespace jalmeBex.Ris.Opr.US_AI.Gui
{
    struct BU_ImageValidRegion
    {
        public List<int> BU_lstID;
        public List<int> BU_lstImageLevel;
        public List<string> BU_lstValidRect;
        public List<string> BU_lstDeviceName;
        public Dictionary<string, string> BU_dicDeviceRegion;
        public Dictionary<string, int> BU_dicDeviceID;
        public int BU_SelectedID;
    }
}
