namespace jalmeBex.Ris.Base.Utility_AI.Gui.Properties
{
    using System.Drawing;

    /// <summary>
    /// The images of part 001 (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("jalmeBex.Ris.Base.Utility_AI.Gui.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap NextImage { get { return (Bitmap)ResourceManager.GetObject("NextImage"); } }
        internal static Bitmap Stop { get { return (Bitmap)ResourceManager.GetObject("Stop"); } }
        internal static Bitmap PreImage { get { return (Bitmap)ResourceManager.GetObject("PreImage"); } }
        internal static Bitmap Play { get { return (Bitmap)ResourceManager.GetObject("Play"); } }
        internal static Bitmap logo32 { get { return (Bitmap)ResourceManager.GetObject("logo32"); } }
    }
}
