using System;
using System.Windows.Markup;

namespace Fennotor.Timereg.Injection
{
    /// <summary>
    /// XAML markup extension for getting a service from the injection framework.
    /// </summary>
    public class InjectExtension : MarkupExtension
    {
        /// <summary>
        /// Set once in the constructor; the type is the only key passed to the resolver, so the
        /// markup must name it.
        /// </summary>
        private readonly Type type;

        /// <summary>
        /// Creates a new instance for a given type.
        /// </summary>
        public InjectExtension(Type type)
        {
            this.type = type;
        }

        /// <summary>
        /// Gets the service instance.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The service provider from XAML is ignored; lookup always goes through the static
            // Injection resolver.
            return Injection.GetInstance(type);
        }
    }

    /// <summary>
    /// Static API for Inject MarkupExtension.
    /// </summary>
    public static class Injection
    {
        /// <summary>
        /// Gets raised when the instance resolver was changed.
        /// </summary>
        public static event EventHandler InstanceResolverChanged;

        private static IInstanceResolver instanceResolver;

        /// <summary>
        /// The IInstanceResolver to use for GetInstance().
        /// </summary>
        public static IInstanceResolver InstanceResolver
        {
            get
            {
                return instanceResolver;
            }

            set
            {
                instanceResolver = value;
                // Raised after the field is assigned, so handlers reading InstanceResolver see the
                // new value. Sender is null because the event is static.
                InstanceResolverChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the service instance from the resolver.
        /// </summary>
        public static object GetInstance(Type type)
        {
            // Throws NullReferenceException if no resolver has been assigned yet.
            return instanceResolver.GetInstance(type);
        }
    }
}
