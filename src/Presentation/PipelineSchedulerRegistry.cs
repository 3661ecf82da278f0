/*
 * Resolves schedulers by pipeline type, lazily. The first request for a type looks up that
 * pipeline's configuration and resolves its scheduler type by alias. It initialises the scheduler
 * with the pipeline's priority configuration, then caches it under the pipeline type. Later
 * requests for that type return the cached scheduler.
 */
using System;
using Ace.Announcements.Configuration;
using Ace.Announcements.Scheduling;

namespace Ace.Announcements.Presentation
{
    /// <summary>
    /// Holds a collection of <see cref="IAnnouncementScheduler" /> paired with
    /// their respective <see cref="AnnouncementPipelineTypeConfiguration" /> where
    /// the pipeline type for each <see cref="IAnnouncementScheduler" /> acts as
    /// identifier for that scheduler.</summary>
    internal class PipelineSchedulerRegistry : IAnnouncementSchedulerRegistry
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IAnnouncementConfigurationProxy _pipelineConfigurationSource;
        private readonly System.Collections.Generic.Dictionary<string, IAnnouncementScheduler> _configurationSchedulerPairs;

        public PipelineSchedulerRegistry(IServiceProvider serviceProvider, IAnnouncementConfigurationProxy pipelineConfigurationSource)
        {
            _serviceProvider = serviceProvider;
            _pipelineConfigurationSource = pipelineConfigurationSource;
            _configurationSchedulerPairs = new System.Collections.Generic.Dictionary<string,IAnnouncementScheduler>();
        }

        public IAnnouncementScheduler GetPipelineScheduler(string pipelineType)
        {
            // A null or empty type returns null without touching the cache.
            if(string.IsNullOrEmpty(pipelineType))
            {
                return null;
            }

            if(!_configurationSchedulerPairs.ContainsKey(pipelineType))
            {
                // Failed lookups are not cached. A pipeline with missing configuration or an
                // unresolvable scheduler is tried again on every request.
                return RegisterPipelineForScheduler(pipelineType);
            }
            return _configurationSchedulerPairs[pipelineType];
        }

        private IAnnouncementScheduler RegisterPipelineForScheduler(string pipelineType)
        {
            AnnouncementPipelineTypeConfiguration configuration = _pipelineConfigurationSource.GetPipeline(pipelineType);
            if(configuration == null || string.IsNullOrEmpty(configuration.SchedulerType))
            {
                return null;
            }

            // This is a direct cast. A resolved service that is not an IAnnouncementScheduler
            // throws InvalidCastException, while a null service stays null and is returned
            // uncached.
            var pipelineSchedulerService = (IAnnouncementScheduler)_serviceProvider.GetAliasedService(configuration.SchedulerType);
            if(pipelineSchedulerService != null)
            {
                var prioritisationConfiguration = GetPriorityConfiguration(configuration.PriorityType);
                // When no priority configuration is found, the scheduler is still cached but never
                // initialised. For an AbstractAnnouncementScheduler this means
                // PriorityConfiguration stays null and OnInitialised is not run.
                if(prioritisationConfiguration != null)
                {
                    pipelineSchedulerService.Initialise(prioritisationConfiguration);
                }
                // Because the registry is a singleton in AnnouncementLibraryActivator, each
                // pipeline type maps to one scheduler instance from here on.
                _configurationSchedulerPairs[pipelineType] = pipelineSchedulerService;
            }
            return pipelineSchedulerService;
        }

        private AnnouncementPrioritisationTypeConfiguration GetPriorityConfiguration(string priorityType)
        {
            return _pipelineConfigurationSource.GetPriority(priorityType);
        }
    }
}
