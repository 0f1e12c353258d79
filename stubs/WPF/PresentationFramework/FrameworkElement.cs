// Stand-in for WPF's System.Windows.FrameworkElement and VerticalAlignment (PresentationFramework; Mono has
// no WPF): the alignment is kept; there is no layout.
namespace System.Windows
{
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public class FrameworkElement : UIElement
    {
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;
    }
}
