using System.Drawing;
using System.Resources;

namespace PELVIVEL.Getreideaufkauf.Graph.Properties
{
    /// <summary>
    /// The graph's images (Resources.resx beside this file): section icons, the section
    /// expand/collapse arrows and the box's expand/collapse buttons.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Created on first use and reused by every later image lookup.
        /// </summary>
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PELVIVEL.Getreideaufkauf.Graph.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static Bitmap Get(string name)
        {
            // GetObject returns null when no resource has this name, and the cast passes that null
            // through. A renamed or missing image therefore shows up as a null Bitmap, not as an
            // exception.
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap Charge16 { get { return Get("Charge16"); } }
        internal static Bitmap traktor16 { get { return Get("traktor16"); } }
        internal static Bitmap Hand16 { get { return Get("Hand16"); } }
        internal static Bitmap QtAvg16 { get { return Get("QtAvg16"); } }
        internal static Bitmap Collapse9 { get { return Get("Collapse9"); } }
        internal static Bitmap Expand9 { get { return Get("Expand9"); } }
        internal static Bitmap MainCollapse13 { get { return Get("MainCollapse13"); } }
        internal static Bitmap MainExpand13 { get { return Get("MainExpand13"); } }
    }
}
