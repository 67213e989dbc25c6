/*
 * Loads PNG images by name from this assembly's Resources/Images folder through a pack URI. Each
 * BitmapImage is cached in a static dictionary, so repeated requests for the same name return the
 * same instance.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace Fennotor.Timereg.Resources
{
    public static class SharedImages
    {
        static readonly string ResourceAssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
        static readonly Dictionary<string, BitmapImage> images = new Dictionary<string, BitmapImage>();

        public static BitmapImage GetImage(string name)
        {
            if (images.ContainsKey(name))
                return images[name];

            var image = new BitmapImage(new System.Uri(
                "pack://application:,,,/" +
                ResourceAssemblyName +
                ";component/" +
                "Resources/" +
                "Images/" +
                name +
                ".png",
                System.UriKind.Absolute));

            images.Add(name, image);

            return image;
        }
    }
}
