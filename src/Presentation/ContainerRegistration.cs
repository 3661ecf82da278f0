/*
 * Registers ScheduleAnnouncementActionService with the Instance lifetime as an
 * AbstractSchedulerActionService. The alias is the schedule-announcement service name, which
 * ActionServicesManifest gives as the performer of that action.
 */
using Ace.Container;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Announcements.Presentation
{
    internal static class ContainerRegistration
    {
        internal static void RegisterContainerServices(IServiceCollection container)
        {
            AliasedContainerExtensions.AddAliasedWithLifetime(container, typeof(Scheduling.AbstractSchedulerActionService), typeof(Scheduling.ScheduleAnnouncementActionService), Exports.CoreScheduleAnnouncementServiceName,
                LifetimeScopeEnum.Instance);
        }
    }
}
