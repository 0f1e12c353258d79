// Stand-in for WPF's System.Windows.Controls Control, ContentControl, UserControl, Panel, Grid and
// UIElementCollection (PresentationFramework; Mono has no WPF): they hold their content and children only.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement { }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl { }

    public class UIElementCollection : IEnumerable
    {
        private readonly List<UIElement> m_lstElements = new List<UIElement>();

        public int Add(UIElement element)
        {
            m_lstElements.Add(element);
            return m_lstElements.Count - 1;
        }

        public IEnumerator GetEnumerator() { return m_lstElements.GetEnumerator(); }
    }

    public abstract class Panel : FrameworkElement
    {
        public UIElementCollection Children { get; } = new UIElementCollection();
    }

    public class Grid : Panel { }
}
