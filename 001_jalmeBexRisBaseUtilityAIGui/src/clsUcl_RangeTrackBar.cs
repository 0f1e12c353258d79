/*
 * Stacks two WPF sliders in one grid cell to form a range: the first is the lower bound, the
 * second the upper. Each slider's change handler clamps it against the other slider and fires the
 * change event only when no clamp is needed. A clamp sets the value again, which re-enters the
 * handler, and that second pass fires the event. Drag events from either thumb bubble up to the
 * grid and are raised as one drag event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace jalmeBex.Ris.Base.Utility_AI.Gui
{
    /// <summary>
    /// 区间滑块（WPF控件，由ElementHost承载）：两个叠放的滑块给出下限和上限，下限不超过上限
    /// </summary>
    public class clsUcl_RangeTrackBar : UserControl
    {
        public delegate void SyyRangeTrackBarValueChangedHandler();
        public delegate void SyyRangeTrackBarDragDeltaHandler();
        /// <summary>
        /// 下限或上限改变
        /// </summary>
        public event SyyRangeTrackBarValueChangedHandler UserControlRangeTrackBarValueChanged;
        /// <summary>
        /// 拖动滑块中
        /// </summary>
        public event SyyRangeTrackBarDragDeltaHandler UserControlRangeTrackBarDragDelta;

        private readonly Slider m_sldLower = new Slider();
        private readonly Slider m_sldUpper = new Slider();

        public clsUcl_RangeTrackBar()
        {
            Grid objGrid = new Grid();
            foreach (Slider objSlider in new Slider[] { m_sldLower, m_sldUpper })
            {
                objSlider.VerticalAlignment = VerticalAlignment.Center;
                objSlider.IsMoveToPointEnabled = false;
                objGrid.Children.Add(objSlider);
            }
            m_sldLower.ValueChanged += (s, e) =>
            {
                // E.g. upper at 50 and lower moved to 80: lower is set back to 50, that change
                // re-enters this handler, and the event fires once with lower at 50.
                if (m_sldLower.Value > m_sldUpper.Value) m_sldLower.Value = m_sldUpper.Value;
                else UserControlRangeTrackBarValueChanged?.Invoke();
            };
            m_sldUpper.ValueChanged += (s, e) =>
            {
                if (m_sldUpper.Value < m_sldLower.Value) m_sldUpper.Value = m_sldLower.Value;
                else UserControlRangeTrackBarValueChanged?.Invoke();
            };
            // Handled on the grid, so one handler gets drag deltas from both thumbs.
            objGrid.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler((s, e) => UserControlRangeTrackBarDragDelta?.Invoke()));
            this.Content = objGrid;
        }

        /// <summary>
        /// The setters write both sliders so they share one scale; the getters read one slider
        /// each.
        /// </summary>
        public double Minimum
        {
            get { return m_sldLower.Minimum; }
            set { m_sldLower.Minimum = value; m_sldUpper.Minimum = value; }
        }

        public double Maximum
        {
            get { return m_sldUpper.Maximum; }
            set { m_sldLower.Maximum = value; m_sldUpper.Maximum = value; }
        }

        /// <summary>
        /// A value above UpperValue is not rejected but pulled back to UpperValue by the change
        /// handler.
        /// </summary>
        public double LowerValue
        {
            get { return m_sldLower.Value; }
            set { m_sldLower.Value = value; }
        }

        public double UpperValue
        {
            get { return m_sldUpper.Value; }
            set { m_sldUpper.Value = value; }
        }
    }
}
