using System;
using System.Drawing;

namespace jalmeBex.Pacs.Control.Dicom.Gui
{
    /// <summary>
    /// A frame taken from a capture source.
    /// </summary>
    public class CapturedEventArgs : EventArgs
    {
        public Image CapturedImage { get; set; }

        public CapturedEventArgs(Image p_imgCaptured)
        {
            CapturedImage = p_imgCaptured;
        }
    }
}
