/*
 * Registers the announcement library's services before initialisation. The factory, the scheduler
 * registry, the completion factory and the completion message builder are registered as
 * singletons. A single configuration proxy is registered through a factory method under five
 * service types. That factory reads the announcement configuration section and adds its
 * announcements, pipelines and priorities to a new proxy.
 */
using System;
using Ace.Announcements;
using Ace.Announcements.Completion;
using Ace.Announcements.Completion.Messages;
using Microsoft.Extensions.DependencyInjection;
using Ace.Announcements.Configuration;
using Ace.Announcements.Scheduling;
using Ace.Container;

namespace Ace.Announcements.Presentation
{
    internal class AnnouncementLibraryActivator : AbstractLibraryActivator
    {
        private AnnouncementConfigurationSection _announcementConfigurationSection;

        protected override void BeforeInitialise(IServiceCollection containerRegister)
        {
            RegisterConfiguration(containerRegister);
            containerRegister.RegisterWithScope(typeof(IAnnouncementFactory), typeof(DefaultAnnouncementFactory), LifetimeScopeEnum.Singleton);
            containerRegister.RegisterWithScope(typeof(IAnnouncementSchedulerRegistry), typeof(PipelineSchedulerRegistry), LifetimeScopeEnum.Singleton);
            containerRegister.RegisterWithScope(typeof(IAnnouncementCompletionFactory), typeof(AnnouncementCompletionFactory), LifetimeScopeEnum.Singleton);
            containerRegister.RegisterWithScope(typeof(IAnnouncementCompletionMessageBuilder), typeof(CompletionMessageBuilder), LifetimeScopeEnum.Singleton);
        }

        private void RegisterConfiguration(IServiceCollection serviceCollection)
        {
            // The builder is registered against the proxy class, its interface and the three
            // configuration-source interfaces that other services ask for, such as
            // PipelineSchedulerRegistry.
            serviceCollection.AddSegregatedSingletonFactory(BuildAnnouncementConfigurationProxy,
                typeof(AnnouncementConfigurationProxy),
                typeof(IAnnouncementConfigurationProxy),
                typeof(IAnnouncementConfigurationSource),
                typeof(IAnnouncementPipelineConfigurationSource),
                typeof(IAnnouncementPrioritisationConfigurationSource));
        }

        private AnnouncementConfigurationProxy BuildAnnouncementConfigurationProxy(IServiceProvider serviceProvider)
        {
            var proxy = new AnnouncementConfigurationProxy();
            // When there is no configuration section, the method returns an empty proxy rather
            // than null.
            if (AnnouncementConfigurationSection != null)
            {
                // Each lambda casts the untyped listing to its concrete configuration type, so a
                // listing of the wrong reference type throws InvalidCastException while the proxy
                // is being built.
                AddConfigurationToProxy(proxy, (o,n) => o.AddAnnouncement((AnnouncementConfiguration)n), AnnouncementConfigurationSection.Announcements);
                AddConfigurationToProxy(proxy, (o, n) => o.AddPipeline((AnnouncementPipelineTypeConfiguration)n), AnnouncementConfigurationSection.Pipelines);
                AddConfigurationToProxy(proxy, (o, n) => o.AddPriority((AnnouncementPrioritisationTypeConfiguration)n), AnnouncementConfigurationSection.Priorities);
            }

            return proxy;
        }

        private static void AddConfigurationToProxy(AnnouncementConfigurationProxy proxy, Action<AnnouncementConfigurationProxy, object> buildConfigurationAction, object[] configListings)
        {
            // A null proxy or a null action turns the call into a no-op.
            if(proxy == null || buildConfigurationAction == null)
            {
                return;
            }

            int length = ArrayUtils.GetLength(configListings);
            for(int i = 0; i<length; i++)
            {
                buildConfigurationAction(proxy, configListings[i]);
            }
        }

        private AnnouncementConfigurationSection AnnouncementConfigurationSection
        {
            get
            {
                // The section is fetched on first access and kept. A null result is not stored, so
                // every later access tries the lookup again.
                if (_announcementConfigurationSection == null)
                {
                    _announcementConfigurationSection = GetConfigurationSection<AnnouncementConfigurationSection>(Exports.AnnouncementConfigurationSectionName);
                }
                return _announcementConfigurationSection;
            }
        }
    }
}
