/*
 * Typed accessors for the assembly's embedded bitmaps. Each property holds nothing itself: every
 * get looks its own name up through one ResourceManager, created on first use, and casts the
 * result to Bitmap. Callers therefore get whatever the resource set returns at that moment.
 */
using System.Drawing;
using System.Resources;

namespace jalmeBex.Ris.Opr.US_AI.Gui.Properties
{
    /// <summary>
    /// Part 002's images, from Properties/Resources.resx (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager s_objResourceManager;

        /// <summary>
        /// Shared by every property below, so the manager is built once and reused for all lookups.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded resources' full name; otherwise the first
                // lookup throws MissingManifestResourceException.
                if (s_objResourceManager == null) s_objResourceManager = new ResourceManager("jalmeBex.Ris.Opr.US_AI.Gui.Properties.Resources", typeof(Resources).Assembly);
                return s_objResourceManager;
            }
        }

        /// <summary>
        /// A name absent from the resource set gives null, and the cast passes that null through to
        /// the caller.
        /// </summary>
        internal static Bitmap change { get { return (Bitmap)ResourceManager.GetObject("change"); } }
        internal static Bitmap close { get { return (Bitmap)ResourceManager.GetObject("close"); } }
        internal static Bitmap fresh2 { get { return (Bitmap)ResourceManager.GetObject("fresh2"); } }
        internal static Bitmap loading_img { get { return (Bitmap)ResourceManager.GetObject("loading_img"); } }
        internal static Bitmap NextImage { get { return (Bitmap)ResourceManager.GetObject("NextImage"); } }
        internal static Bitmap openexcel { get { return (Bitmap)ResourceManager.GetObject("openexcel"); } }
        internal static Bitmap PreImage { get { return (Bitmap)ResourceManager.GetObject("PreImage"); } }
        internal static Bitmap prtAI { get { return (Bitmap)ResourceManager.GetObject("prtAI"); } }
        internal static Bitmap prtG { get { return (Bitmap)ResourceManager.GetObject("prtG"); } }
        internal static Bitmap register { get { return (Bitmap)ResourceManager.GetObject("register"); } }
        internal static Bitmap registration { get { return (Bitmap)ResourceManager.GetObject("registration"); } }
        internal static Bitmap save { get { return (Bitmap)ResourceManager.GetObject("save"); } }
        internal static Bitmap saveas { get { return (Bitmap)ResourceManager.GetObject("saveas"); } }
        internal static Bitmap search { get { return (Bitmap)ResourceManager.GetObject("search"); } }
        internal static Bitmap setPath { get { return (Bitmap)ResourceManager.GetObject("setPath"); } }
        internal static Bitmap tracking { get { return (Bitmap)ResourceManager.GetObject("tracking"); } }
        internal static Bitmap TrackingDefault { get { return (Bitmap)ResourceManager.GetObject("TrackingDefault"); } }
        internal static Bitmap zoommax { get { return (Bitmap)ResourceManager.GetObject("zoommax"); } }
        internal static Bitmap zoommin { get { return (Bitmap)ResourceManager.GetObject("zoommin"); } }
        internal static Bitmap zooout { get { return (Bitmap)ResourceManager.GetObject("zooout"); } }
    }
}
