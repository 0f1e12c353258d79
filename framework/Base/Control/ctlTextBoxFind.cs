using System;
using System.Windows.Forms;

namespace jalmeBex.Base.Control
{
    /// <summary>
    /// A text box whose typing looks up matches; IsTextChangeHideListView set, a change of the text is no typing.
    /// </summary>
    public class ctlTextBoxFind : TextBox
    {
        public bool IsTextChangeHideListView { get; set; }

        public string txtValuse
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
