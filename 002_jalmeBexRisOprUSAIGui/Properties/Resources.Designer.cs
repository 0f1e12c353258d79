using System.Drawing;
using System.Globalization;
using System.Resources;

namespace jalmeBex.Ris.Opr.US_AI.Gui.Properties
{
    /// <summary>
    /// The workstation's images (Properties/Resources.resx; blank placeholders).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager s_objResourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (s_objResourceManager == null)
                {
                    s_objResourceManager = new ResourceManager("jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources", typeof(Resources).Assembly);
                }
                return s_objResourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap NextImage
        {
            get { return (Bitmap)ResourceManager.GetObject("NextImage", Culture); }
        }

        internal static Bitmap PreImage
        {
            get { return (Bitmap)ResourceManager.GetObject("PreImage", Culture); }
        }

        internal static Bitmap change
        {
            get { return (Bitmap)ResourceManager.GetObject("change", Culture); }
        }

        internal static Bitmap close
        {
            get { return (Bitmap)ResourceManager.GetObject("close", Culture); }
        }

        internal static Bitmap fresh2
        {
            get { return (Bitmap)ResourceManager.GetObject("fresh2", Culture); }
        }

        internal static Bitmap openexcel
        {
            get { return (Bitmap)ResourceManager.GetObject("openexcel", Culture); }
        }

        internal static Bitmap prtAI
        {
            get { return (Bitmap)ResourceManager.GetObject("prtAI", Culture); }
        }

        internal static Bitmap prtG
        {
            get { return (Bitmap)ResourceManager.GetObject("prtG", Culture); }
        }

        internal static Bitmap register
        {
            get { return (Bitmap)ResourceManager.GetObject("register", Culture); }
        }

        internal static Bitmap registration
        {
            get { return (Bitmap)ResourceManager.GetObject("registration", Culture); }
        }

        internal static Bitmap save
        {
            get { return (Bitmap)ResourceManager.GetObject("save", Culture); }
        }

        internal static Bitmap saveas
        {
            get { return (Bitmap)ResourceManager.GetObject("saveas", Culture); }
        }

        internal static Bitmap search
        {
            get { return (Bitmap)ResourceManager.GetObject("search", Culture); }
        }

        internal static Bitmap setPath
        {
            get { return (Bitmap)ResourceManager.GetObject("setPath", Culture); }
        }

        internal static Bitmap tracking
        {
            get { return (Bitmap)ResourceManager.GetObject("tracking", Culture); }
        }

        internal static Bitmap zoommax
        {
            get { return (Bitmap)ResourceManager.GetObject("zoommax", Culture); }
        }

        internal static Bitmap zoommin
        {
            get { return (Bitmap)ResourceManager.GetObject("zoommin", Culture); }
        }

        internal static Bitmap zooout
        {
            get { return (Bitmap)ResourceManager.GetObject("zooout", Culture); }
        }

        internal static Bitmap TrackingDefault
        {
            get { return (Bitmap)ResourceManager.GetObject("TrackingDefault", Culture); }
        }

        internal static Bitmap loading_img
        {
            get { return (Bitmap)ResourceManager.GetObject("loading_img", Culture); }
        }
    }
}
