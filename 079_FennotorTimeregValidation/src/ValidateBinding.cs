/*
 * Wraps an existing Binding. It resolves the Rules spec through SharedValidationRules.GetRules and
 * appends each rule to that Binding's ValidationRules. It then returns what the Binding's own
 * ProvideValue yields, so the target property receives an ordinary binding expression.
 */
namespace Fennotor.Timereg.Validation
{
    using System;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Xaml markup extension that creates a Binding with validation rules.
    /// </summary>
    public class ValidateBinding : MarkupExtension
    {
        public ValidateBinding(Binding binding, string rules)
        {
            this.Binding = binding;
            this.Rules = rules;
        }

        public Binding Binding { get; set; }

        public string Rules { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // A null or empty spec skips the lookup and leaves the binding's existing rules
            // unchanged.
            if (!String.IsNullOrEmpty(this.Rules))
            {
                var rules = SharedValidationRules.GetRules(this.Rules);
                foreach (var rule in rules)
                {
                    this.Binding.ValidationRules.Add(rule);
                }
            }

            return this.Binding.ProvideValue(serviceProvider);
        }
    }
}
