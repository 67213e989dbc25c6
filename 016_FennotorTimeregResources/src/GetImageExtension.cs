/*
 * A XAML markup extension that takes an image name in its constructor and, when evaluated, returns
 * the cached bitmap from SharedImages.GetImage.
 */
using System;
using System.Windows.Markup;

namespace Fennotor.Timereg.Resources
{
    public class GetImageExtension : MarkupExtension
    {
        readonly string name;
        public GetImageExtension(string name)
        {
            this.name = name;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return SharedImages.GetImage(name);
        }
    }
}
