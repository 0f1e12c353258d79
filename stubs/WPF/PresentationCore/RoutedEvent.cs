// Stand-in for WPF's System.Windows.RoutedEvent (PresentationCore; Mono has no WPF): the key of a routed event.
namespace System.Windows
{
    public sealed class RoutedEvent
    {
        public RoutedEvent(string name) { Name = name; }

        public string Name { get; }
    }
}
