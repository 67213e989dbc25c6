/*
 * Lets XAML name rules by a spec string, given positionally or through Rules. It passes that
 * string to SharedValidationRules.GetRules and returns the matched ValidationRule list as the
 * markup value.
 */
namespace Fennotor.Timereg.Validation
{
    using System;
    using System.Windows.Markup;

    /// <summary>
    /// Xaml markup extension that gets validation rules from SharedValidationRules.
    /// </summary>
    public class GetValidationRules : MarkupExtension
    {
        public GetValidationRules() { }

        public GetValidationRules(string rules)
        {
            this.Rules = rules;
        }

        public string Rules { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return SharedValidationRules.GetRules(this.Rules);
        }
    }
}
