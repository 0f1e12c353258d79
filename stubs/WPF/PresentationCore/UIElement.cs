// Stand-in for WPF's System.Windows.UIElement (PresentationCore; Mono has no WPF): the base of the elements,
// holding the handlers added for routed events. It renders nothing.
using System.Collections.Generic;

namespace System.Windows
{
    public class UIElement
    {
        private readonly Dictionary<RoutedEvent, Delegate> m_dicHandlers = new Dictionary<RoutedEvent, Delegate>();

        public void AddHandler(RoutedEvent routedEvent, Delegate handler)
        {
            Delegate objOld;
            m_dicHandlers.TryGetValue(routedEvent, out objOld);
            m_dicHandlers[routedEvent] = Delegate.Combine(objOld, handler);
        }
    }
}
