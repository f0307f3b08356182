using System.Drawing;
using System.Globalization;
using System.Resources;

namespace MelbeMex.Properties
{
    /// <summary>
    /// The resources of Resources: its images are missing from the sources, so each image asked
    /// for is a blank placeholder of 16 x 16 pixels.
    /// </summary>
    internal class BlankImages : ResourceManager
    {
        public override object GetObject(string name, CultureInfo culture)
        {
            return new Bitmap(16, 16);
        }

        // The one-argument form too (the base's would look for a resource file this class has none of).
        public override object GetObject(string name)
        {
            return GetObject(name, null);
        }
    }
}
