// Stand-in for WPF's RangeBase, Slider and RoutedPropertyChanged types (PresentationFramework; Mono has no
// WPF): Minimum, Maximum and Value with WPF's coercion (Maximum not below Minimum, Value within both, the value
// asked for kept and coerced again when a limit moves) and ValueChanged whenever the coerced Value changes.
namespace System.Windows
{
    public class RoutedPropertyChangedEventArgs<T> : EventArgs
    {
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }

        public T OldValue { get; }
        public T NewValue { get; }
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);
}

namespace System.Windows.Controls.Primitives
{
    public abstract class RangeBase : Control
    {
        private double m_dblMinimum;
        private double m_dblMaximum;
        private double m_dblValueWanted;
        private double m_dblValue;

        protected RangeBase(double p_dblMaximum) { m_dblMaximum = p_dblMaximum; }

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;

        public double Minimum
        {
            get { return m_dblMinimum; }
            set { m_dblMinimum = value; m_mthCoerce(); }
        }

        public double Maximum
        {
            get { return Math.Max(m_dblMinimum, m_dblMaximum); }
            set { m_dblMaximum = value; m_mthCoerce(); }
        }

        public double Value
        {
            get { return m_dblValue; }
            set { m_dblValueWanted = value; m_mthCoerce(); }
        }

        private void m_mthCoerce()
        {
            double dblOld = m_dblValue;
            m_dblValue = Math.Min(Math.Max(m_dblValueWanted, Minimum), Maximum);
            if (m_dblValue != dblOld)
                ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<double>(dblOld, m_dblValue));
        }
    }
}

namespace System.Windows.Controls
{
    public class Slider : System.Windows.Controls.Primitives.RangeBase
    {
        public Slider() : base(10) { }

        public bool IsMoveToPointEnabled { get; set; }
    }
}
