/*
 * XAML markup extension that looks up a shared completion source by the name given in markup,
 * returning null when no source has that name.
 */
using Fennotor.Timereg.Controls;
using System;
using System.Windows.Markup;

namespace Fennotor.Timereg.Completion
{
    [MarkupExtensionReturnType(typeof(IIntelliCompleteSource))]
    public class GetCompletionSource : MarkupExtension
    {
        private readonly string name;

        public GetCompletionSource(string name)
        {
            this.name = name;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return SharedCompletionSources.Get(name);
        }
    }
}
