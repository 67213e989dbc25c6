/*
 * Builds the SimpleInjector container that supplies the application's services, and creates it
 * lazily on first use. The static constructor runs once before any Bootstrapper exists: it
 * registers the data and UI service implementations, prepares the shared converters and completion
 * sources, installs the grid license and sets the WPF display language. The first Get call reaches
 * the Container property, which calls CreateContainer and then InjectStatic. CreateContainer reads
 * startupInfo.Connection and LoggingProvider, so both must be set before that first call.
 */
using Fennotor.Connections;
using Fennotor.Connections.Uni;
using Fennotor.Connections.Uni.Extensions;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Connections.USInterop;
using Fennotor.Timereg.Completion;
using Fennotor.Timereg.Converters;
using Fennotor.Timereg.Data;
using Fennotor.Timereg.Gui;
using Fennotor.Timereg.Injection;
using Fennotor.Timereg.Logging;
using Fennotor.Timereg.Logging.Log4Net;
using Fennotor.Timereg.Main.CoreServices;
using Fennotor.Timereg.Main.Factories;
using Fennotor.Timereg.UI;
using Fennotor.Timereg.UI.Services;
using Fennotor.Timereg.UniInterop;
using SimpleInjector;
using System;
using System.Windows;
using System.Windows.Markup;

namespace Fennotor.Timereg.Main
{
    /// <summary>
    /// Setup all services and resolve instances from the container.
    /// </summary>
    public class Bootstrapper : IDisposable
    {
        /// <summary>
        /// Supplies the Connection values that CreateContainer copies into the connection info, and
        /// is wrapped by TimeregStartupInfoProvider.
        /// </summary>
        private readonly TimeregStartupInfo startupInfo;
        /// <summary>
        /// Stays null until the Container property is first read.
        /// </summary>
        private Container container;

        /// <summary>
        /// Runs before the first instance is constructed, so the registrators have filled
        /// ServiceImplementations before CreateContainer reads it.
        /// </summary>
        static Bootstrapper()
        {
            // NOTE: we must register all service implementations BEFORE loading other modules
            Fennotor.Timereg.Data.ServiceRegistrator.Initialize();
            Fennotor.Timereg.UI.ServiceRegistrator.Initialize();
            SharedConverters.InitializeStatic();
            SharedCompletionSources.InitializeStatic();
            XceedDataGridLicense.Install();

            // Let labels, etc. be formatted in current culture
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                    XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.Name)));
        }

        public Bootstrapper(TimeregStartupInfo startupInfo)
        {
            this.startupInfo = startupInfo;
        }

        /// <summary>
        /// The field is assigned before InjectStatic runs. InjectStatic reads Container again, sees
        /// a non-null field and does not create the container a second time.
        /// </summary>
        private Container Container
        {
            get
            {
                if (container == null)
                {
                    container = CreateContainer();
                    InjectStatic();
                }
                return container;
            }
            set
            {
                container = value;
            }
        }

        public object US { get; set; }

        /// <summary>
        /// This is read only when the container is built. A value set after the first Get has no
        /// effect, and null falls back to a new Log4NetLoggingProvider.
        /// </summary>
        public ILoggingProvider LoggingProvider { get; set; }

        public void Dispose()
        {
        }

        // Create the SimpleInjector container and register all services.
        private Container CreateContainer()
        {
            // NOTE: This method must be called after the call to ServicesRegistrator.Initialize(), which is invoked statically at startup.
            var registrations = Fennotor.Timereg.Injection.ServiceImplementations.GetRegistrations();

            // Create container
            var container = new Container();
            // This turns off SimpleInjector's verification that would otherwise flag singletons
            // here that depend on shorter-lived registrations.
            container.Options.SuppressLifestyleMismatchVerification = true;
            // InstanceResolver asks for the Container in its constructor, and SimpleInjector
            // supplies the container itself.
            container.RegisterSingleton<IInstanceResolver, InstanceResolver>();

            // Create instances
            var ci = startupInfo.Connection;
            // The Connection fields are copied one to one, with ModuleId always fixed to Timereg.
            IUniConnectionInfo uniConnectionInfo = new UniConnectionInfo
            {
                DataSource = ci.DataSource,
                UserId = ci.UserId,
                Password = ci.Password,
                ClientNo = ci.UniClientNo,
                ClientYear = ci.UniClientYear,
                UniUserId = ci.UniUserId,
                ModuleId = ModuleSpecificationID.Timereg
            };

            container.RegisterInstance<ILoggingProvider>(LoggingProvider ?? new Log4NetLoggingProvider());
            // This factory is built once here. TimeregDbConnectionFactory builds its own separate
            // factory from the same connection info.
            container.RegisterInstance<IFennotorUniConnectionFactory>(uniConnectionInfo.CreateUniConnectionFactory());
            container.RegisterInstance<IUniConnectionInfo>(uniConnectionInfo);
            container.RegisterInstance<ITimeregStartupInfoProvider>(new TimeregStartupInfoProvider(startupInfo));
            container.RegisterSingleton<ITimeregDbConnectionFactory, TimeregDbConnectionFactory>();
            container.RegisterSingleton<IUniUSFactory, UniUSFactory>();
            container.RegisterSingleton<IFactory<Fennotor.Interop.UniV3.UserConnections.IUniClientConnection>, UniClientConnectionFactory>();
            container.RegisterSingleton<ISettingsRepository, DbSettingsRepository>();
            container.RegisterSingleton<IUniLayoutProvider, UniLayoutProvider>();
            container.RegisterSingleton<IGSettingsRepository, UniGSettingsRepository>();
            container.RegisterSingleton<IUniLoginInfo, UniLoginInfo>();
            container.RegisterSingleton<IUniAccessInfo, UniAccessInfo>();
            container.RegisterSingleton<IErrorHandler, ErrorHandler>();
            container.RegisterSingleton<IMessageBoxService, MessageBoxService>();

            // Register without a lifestyle gives transient instances. SimpleInjector throws if one
            // of these interfaces was already registered above.
            foreach (var registration in registrations)
                container.Register(registration.Interface, registration.Implementation);

            // NOTE: I belive this means: Unless there is a registered type, use this.
            container.RegisterConditional(typeof(IFactory<>), typeof(Factories.Factory<>), Lifestyle.Singleton, p => !p.Handled);
            container.RegisterConditional(typeof(UI.IViewFactory<>), typeof(Factories.ViewFactory<>), Lifestyle.Singleton, p => !p.Handled);

            return container;
        }

        /// <summary>
        /// The first call builds the container and publishes the resolver; later calls only
        /// resolve.
        /// </summary>
        public T Get<T>() where T : class
        {
            return Container.GetInstance<T>();
        }

        /// <summary>
        /// If this is called before any Get, it creates the container through the property.
        /// </summary>
        public void InjectStatic()
        {
            Injection.Injection.InstanceResolver = Container.GetInstance<IInstanceResolver>();
        }
    }
}
