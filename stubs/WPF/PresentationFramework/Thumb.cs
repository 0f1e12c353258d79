// Stand-in for WPF's Thumb drag event (PresentationFramework; Mono has no WPF): the routed event's key and its
// handler type. Nothing drags a thumb here, so the event is never raised.
namespace System.Windows.Controls.Primitives
{
    public class DragDeltaEventArgs : EventArgs { }

    public delegate void DragDeltaEventHandler(object sender, DragDeltaEventArgs e);

    public class Thumb : Control
    {
        public static readonly RoutedEvent DragDeltaEvent = new RoutedEvent("DragDelta");
    }
}
