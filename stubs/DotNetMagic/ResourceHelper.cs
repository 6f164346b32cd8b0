// Stand-in for Crownwood.DotNetMagic's resource helper: loads an image embedded in an assembly.
using System.Drawing;
using System.Reflection;

namespace Crownwood.DotNetMagic.Common
{
    public static class ResourceHelper
    {
        /// <summary>
        /// The embedded image, with the colour of the given pixel made transparent.
        /// </summary>
        public static Bitmap LoadBitmap(string assemblyName, string imageName, Point transparentPixel)
        {
            Bitmap bitmap = new Bitmap(Assembly.Load(assemblyName).GetManifestResourceStream(imageName));
            bitmap.MakeTransparent(bitmap.GetPixel(transparentPixel.X, transparentPixel.Y));
            return bitmap;
        }
    }
}
