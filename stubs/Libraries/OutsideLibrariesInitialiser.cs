// Stand-in for the initialisers of the outside libraries: registers the scheduler and decorator
// stand-ins under the aliases that the configuration names.
using Ace.Announcements.Decorators;
using Ace.Announcements.Scheduling;
using Ace.Container;
using Ace.Libraries;

namespace Ace.OutsideLibraries
{
    public static class OutsideLibrariesInitialiser
    {
        public const string SchedulerAlias = "QueueScheduler";
        public const string DecoratorAlias = "NotificationDecorator";

        public static void InitialiseLibrary(ILibraryContext context)
        {
            AliasedContainerExtensions.AddAliasedWithLifetime(context.CoreContext.Container, typeof(IAnnouncementScheduler), typeof(QueueAnnouncementScheduler), SchedulerAlias, LifetimeScopeEnum.Instance);
            AliasedContainerExtensions.AddAliasedWithLifetime(context.CoreContext.Container, typeof(AbstractAnnouncementDecorator), typeof(NotificationAnnouncementDecorator), DecoratorAlias, LifetimeScopeEnum.Instance);
        }
    }
}
