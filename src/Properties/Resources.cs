/*
 * Gives access to the resource set GameOfLife2.Properties.Resources in this assembly through one
 * shared ResourceManager, and holds a culture that callers may set.
 */
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace GameOfLife2.Properties
{
    public class Resources
    {
        private static ResourceManager _resMgr;

        private static CultureInfo _resCulture;

        public Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                // Built on the first read and reused after that.
                if (Resources._resMgr == null)
                {
                    Resources._resMgr = new ResourceManager("GameOfLife2.Properties.Resources", typeof(Resources).Assembly);
                }

                return Resources._resMgr;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                // Null until set; this class stores the value but never uses it itself.
                return Resources._resCulture;
            }

            set
            {
                Resources._resCulture = value;
            }
        }
    }
}
