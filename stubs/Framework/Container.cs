// Stand-in for the host framework's container helpers: library activators, lifetimes and aliased
// services, on top of Microsoft.Extensions.DependencyInjection (aliases are its keyed services).
using System;
using System.Linq;
using Ace.Libraries;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Container
{
    public enum LifetimeScopeEnum
    {
        Singleton,
        Instance
    }

    /// <summary>
    /// Service type under which every aliased service is found by its alias alone.
    /// </summary>
    public sealed class AliasedServiceMarker
    {
    }

    /// <summary>
    /// The host's configuration, by section name; the host registers one instance in the container.
    /// </summary>
    public interface IConfigurationSectionSource
    {
        object GetSection(string sectionName, Type sectionType);
    }

    public abstract class AbstractLibraryActivator : ILibraryActivator
    {
        private IServiceCollection _container;

        public void SetContainer(IServiceCollection container)
        {
            _container = container;
        }

        public void Initialise()
        {
            BeforeInitialise(_container);
        }

        protected abstract void BeforeInitialise(IServiceCollection container);

        protected T GetConfigurationSection<T>(string sectionName) where T : class
        {
            var source = _container.FirstOrDefault(descriptor => descriptor.ServiceType == typeof(IConfigurationSectionSource))?.ImplementationInstance as IConfigurationSectionSource;
            return source?.GetSection(sectionName, typeof(T)) as T;
        }
    }

    public static class AliasedContainerExtensions
    {
        public static void AddAliasedWithLifetime(IServiceCollection container, Type serviceType, Type implementationType, string alias, LifetimeScopeEnum scope)
        {
            container.Add(new ServiceDescriptor(serviceType, alias, implementationType, ToLifetime(scope)));
            container.AddKeyedTransient(typeof(AliasedServiceMarker), alias, (provider, key) => provider.GetRequiredKeyedService(serviceType, key));
        }

        public static void RegisterWithScope(this IServiceCollection container, Type serviceType, Type implementationType, LifetimeScopeEnum scope)
        {
            container.Add(new ServiceDescriptor(serviceType, implementationType, ToLifetime(scope)));
        }

        /// <summary>
        /// One instance, made by the factory on first request, stands behind every type given.
        /// </summary>
        public static void AddSegregatedSingletonFactory<T>(this IServiceCollection container, Func<IServiceProvider, T> factory, params Type[] serviceTypes) where T : class
        {
            container.AddSingleton(serviceTypes[0], factory);
            foreach (var serviceType in serviceTypes.Skip(1))
            {
                container.AddSingleton(serviceType, provider => provider.GetRequiredService(serviceTypes[0]));
            }
        }

        private static ServiceLifetime ToLifetime(LifetimeScopeEnum scope)
        {
            return scope == LifetimeScopeEnum.Singleton ? ServiceLifetime.Singleton : ServiceLifetime.Transient;
        }
    }
}
