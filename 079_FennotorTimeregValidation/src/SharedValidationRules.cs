/*
 * Builds a registry of ValidationRule instances keyed as "Segment/TypeName" and resolves
 * semicolon-separated regex specs against it. At type load it scans the executing assembly's
 * exported concrete ValidationRule types under a ValidationRules sub-namespace. On the first
 * lookup it creates each rule through Injection and adds ten DimensionValidationRule entries.
 * Lookup results are cached per spec. The registry and that cache are both dropped when the
 * injection resolver changes, so the next lookup rebuilds them with the new resolver.
 */
namespace Fennotor.Timereg.Validation
{
    using Fennotor.Timereg.Injection;
    using Fennotor.Timereg.Validation.ValidationRules;
    using Fennotor.Timereg.Validation.ValidationRules.Customer;
    using Fennotor.Timereg.Validation.ValidationRules.Employee;
    using Fennotor.Timereg.Validation.ValidationRules.HourActivity;
    using Fennotor.Timereg.Validation.ValidationRules.Order;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows.Controls;

    /// <summary>
    /// Utility class for shared validation rules across the application.
    /// Centralizes validation logic to prevent inconsistency between validation points.
    /// </summary>
    public static class SharedValidationRules
    {
        /// <summary>
        /// The dots are unescaped, so each matches any character. Group 1 is the namespace segment
        /// that follows ValidationRules, e.g. "Fennotor.Timereg.Validation.ValidationRules.Order"
        /// gives "Order".
        /// </summary>
        private static readonly Regex GetCollectionNameRegex = new Regex(@"[\w\.]*.ValidationRules.(\w+)");

        /// <summary>
        /// Example: CustomerExistsValidationRule in namespace ...ValidationRules.Customer becomes
        /// "Customer/CustomerExistsValidationRule". DimensionValidationRule sits in
        /// ...ValidationRules with no trailing dot, so the Contains filter drops it. It enters the
        /// registry only through the loop in InitializeValidationRules.
        /// </summary>
        private static readonly ValidationRuleTypeInfo[] ValidationRuleTypeInfos = (from type in Assembly.GetExecutingAssembly().GetExportedTypes()
                                                                 where type.IsClass && !type.IsAbstract
                                                                 where typeof(ValidationRule).IsAssignableFrom(type)
                                                                 where type.Namespace.Contains(".ValidationRules.")
                                                                 group type by type.Namespace into byNamespace
                                                                 select byNamespace into byNamespace
                                                                 // filter out the ones where GetCollectionNameRegex does not match
                                                                 let key = byNamespace.Key
                                                                 let match = GetCollectionNameRegex.Match(key)
                                                                 where match.Success
                                                                 let prefix = match.Groups[1].Value
                                                                 from type in byNamespace
                                                                 let name = String.Format("{0}/{1}", prefix, type.Name)
                                                                 select new ValidationRuleTypeInfo(name, type)).ToArray();

        static SharedValidationRules()
        {
            Injection.InstanceResolverChanged += Injection_InstanceResolverChanged;
        }

        // Calling this only ensures that the static constructor has run
        public static void InitializeStatic() { }

        /// <summary>
        /// Only nulls the two dictionaries; GetMatchingRules sees the null and rebuilds both. Rules
        /// already added to bindings keep their old instances.
        /// </summary>
        private static void Injection_InstanceResolverChanged(object sender, EventArgs e)
        {
            // Ensure the SharedValidationRules class is refreshed
            validationRules = null;
            specMatchCache = null;
        }

        private static Dictionary<string, ValidationRule> validationRules;
        private static Dictionary<string, ValidationRule[]> specMatchCache;

        private static void InitializeValidationRules()
        {
            validationRules = new Dictionary<string, ValidationRule>();
            specMatchCache = new Dictionary<string, ValidationRule[]>();

            // If Injection.GetInstance returns something that is not a ValidationRule, the as-cast
            // stores null under that name; two types mapping to the same key make ToDictionary
            // throw.
            var wrappers = (from type in ValidationRuleTypeInfos
                                     let rule = Injection.GetInstance(type.Type) as ValidationRule
                                     select new { type.Name, rule })
                           .ToDictionary(a => a.Name, a => a.rule);

            foreach (var kvp in wrappers)
            {
                validationRules.Add(kvp.Key, kvp.Value);
            }

            // Special case for validation rule for dims 1..10
            var connectionFactory = Injection.GetInstance(typeof(Data.ITimeregDbConnectionFactory)) as Data.ITimeregDbConnectionFactory;
            for (int i = 1; i <= 10; i++)
            {
                var name = String.Format("Dim{0}/Dim{0}ValidationRule", i);
                var validationRule = new DimensionValidationRule(connectionFactory, i);
                validationRules.Add(name, validationRule);
            }
        }

        /// <summary>
        /// The spec is a regular expression matched anywhere in each key, not an exact name.
        /// "Customer/" selects both customer rules, while "Dim1/" selects only Dim1, since Dim10
        /// keys begin "Dim10/".
        /// </summary>
        private static IEnumerable<ValidationRule> GetMatchingRules(string spec)
        {
            // Lazy build: runs on the first call after startup or after a resolver change.
            if (validationRules == null)
            {
                InitializeValidationRules();
            }

            if (specMatchCache.ContainsKey(spec))
            {
                return specMatchCache[spec];
            }

            var matches = (from kvp in validationRules
                          let name = kvp.Key
                          let rule = kvp.Value
                          let match = Regex.Match(name, spec)
                          where match.Success
                          select rule).ToArray();

            specMatchCache[spec] = matches;

            return matches;
        }

        /// <summary>
        /// Splits on ';' without trimming, so in "Order/; Customer/" the second spec starts with a
        /// space, which no key contains. An empty segment, as after a trailing ';', matches every
        /// key. A rule hit by several specs is added once, in first-match order.
        /// </summary>
        public static IEnumerable<ValidationRule> GetRules(string rules)
        {
            var validationRuleNames = rules.Split(';');
            var returnValidationRules = new List<ValidationRule>();
            foreach (var validationRuleName in validationRuleNames)
            {
                foreach (var validationRule in GetMatchingRules(validationRuleName))
                {
                    if (!returnValidationRules.Contains(validationRule))
                    {
                        returnValidationRules.Add(validationRule);
                    }
                }
            }
            return returnValidationRules;
        }

        /// <summary>
        /// Pairs a registry key with the type to resolve; built once by the static field
        /// initializer.
        /// </summary>
        private class ValidationRuleTypeInfo
        {
            public ValidationRuleTypeInfo(string name, Type type)
            {
                this.Name = name;
                this.Type = type;
            }

            public string Name { get; }
            public Type Type { get; }
        }
    }
}
