using System.Drawing;

namespace Common.Properties
{
    /// <summary>
    /// The notary stamp images embedded in Common.dll (Resources\notary1.jpeg, notary2.jpeg).
    /// </summary>
    internal class Resources
    {
        internal static Bitmap notary1
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Common.Properties.notary1.jpeg")); }
        }

        internal static Bitmap notary2
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Common.Properties.notary2.jpeg")); }
        }
    }
}
