/*
 * Holds a name-keyed registry of completion sources that is built on first access. Public concrete
 * IIntelliCompleteSource classes in the IntelliCompleteSources namespace are created through the
 * injection resolver and stored under their name without the suffix, and then dimension sources
 * Dim1 to Dim10 are added. A resolver change discards the registry, so the next lookup rebuilds
 * it.
 */
using Fennotor.Timereg.Completion.IntelliCompleteSources;
using Fennotor.Timereg.Controls;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Injection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Fennotor.Timereg.Completion
{
    /// <summary>
    /// Liste med alle injectable funksjoner, som får et eget completion source automatisk.
    /// </summary>
    public static class SharedCompletionSources
    {
        /// <summary>
        /// Captures the prefix before the suffix: CustomerIntelliCompleteSource gives Customer, and
        /// HourActivityIntelliCompleteSource gives HourActivity.
        /// </summary>
        private static readonly Regex GetIntelliCompleteSourceNameRegex = new Regex(@"(\w+)IntelliCompleteSource$");
        /// <summary>
        /// Scanned once at type initialization. DimensionIntelliCompleteSource is left out by its
        /// NoAutoRegistration attribute; its constructor takes a dimension type.
        /// </summary>
        private static readonly Type[] IntelliCompleteSourceTypes = Assembly.GetExecutingAssembly()
            .GetExportedTypes()
            .Where(type => type.IsClass && !type.IsAbstract)
            .Where(type => !type.GetCustomAttributes(typeof(NoAutoRegistrationAttribute), false).Any())
            .Where(type => typeof(IIntelliCompleteSource).IsAssignableFrom(type))
            .Where(type => type.Namespace.EndsWith(".IntelliCompleteSources"))
            .Where(type => type.Name.EndsWith("IntelliCompleteSource"))
            .ToArray();

        private static Dictionary<string, IIntelliCompleteSource> completionSources;
        private static Dictionary<string, IIntelliCompleteSource> CompletionSources
        {
            get
            {
                if(completionSources == null)
                {
                    InitializeCompletionSources();
                }

                return completionSources;
            }
        }

        /// <summary>
        /// Subscribing here means a resolver change clears the cache; calling InitializeStatic
        /// forces this constructor to run before any lookup.
        /// </summary>
        static SharedCompletionSources()
        {
            Injection.Injection.InstanceResolverChanged += Injection_InstanceResolverChanged;
        }
        /// <summary>
        /// For å ikke miste static hendelses helper som igangsetter
        /// </summary>
        public static void InitializeStatic()
        {
        }

        private static void Injection_InstanceResolverChanged(object sender, EventArgs e)
        {
            completionSources = null;
        }

        private static void InitializeCompletionSources()
        {
            completionSources = new Dictionary<string, IIntelliCompleteSource>();
            foreach(var type in IntelliCompleteSourceTypes)
            {
                var match = GetIntelliCompleteSourceNameRegex.Match(type.Name);
                if(match.Success)
                {
                    var name = match.Groups[1].Value;

                    // Dictionary.Add throws on a duplicate name, and the as cast stores null if
                    // the resolved instance is not a completion source.
                    completionSources.Add(name, Injection.Injection.GetInstance(type) as IIntelliCompleteSource);
                }
            }

            // One factory instance is shared by all ten dimension sources.
            var connectionFactory = Injection.Injection.GetInstance(typeof(ITimeregDbConnectionFactory)) as ITimeregDbConnectionFactory;
            for(var dimType = 1; dimType <= 10; dimType++)
            {
                var name = $"Dim{dimType}";

                var dimCompleteSource = new DimensionIntelliCompleteSource(connectionFactory, dimType);
                completionSources.Add(name, dimCompleteSource);
            }
        }

        public static IIntelliCompleteSource Get(string name)
        {
            // Lookup is case-sensitive with the default comparer: Customer is found, while
            // customer returns null.
            if(!(CompletionSources.ContainsKey(name)))
            {
                return null;
            }

            return CompletionSources[name];
        }
    }
}
