using System.Security.Principal;
using System.Threading;

namespace jalmeBex.Base.Gui
{
    /// <summary>
    /// Base of the domain classes that call the services: carries the caller's principal.
    /// </summary>
    public class clsDomainController_Base
    {
        protected IPrincipal objPrincipal = Thread.CurrentPrincipal;
    }
}
