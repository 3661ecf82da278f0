// Stand-in for the display side: a layer per pipeline that shows the announcement its scheduler
// has ready, with the decorator the configuration names, and hides it when it is removed.
using System;
using Ace.Announcements;
using Ace.Announcements.Scheduling;
using Ace.Announcements.Visibility;
using Ace.Announcements.Widget;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.OutsideLibraries
{
    public class DisplayAnnouncementLayer : AbstractAnnouncementLayer, IAnnouncementSchedulerHandler
    {
        private readonly IAnnouncementFactory _announcementFactory;

        public DisplayAnnouncementLayer(AnnouncementLayer announcementLayer, IAnnouncementFactory announcementFactory) : base(announcementLayer)
        {
            _announcementFactory = announcementFactory;
        }

        /// <summary>
        /// Attaches a layer to the scheduler of each pipeline that has one.
        /// </summary>
        public static void AttachTo(IServiceProvider services, params string[] pipelineTypes)
        {
            var registry = services.GetRequiredService<IAnnouncementSchedulerRegistry>();
            var announcementFactory = services.GetRequiredService<IAnnouncementFactory>();
            foreach (var pipelineType in pipelineTypes)
            {
                var layer = new DisplayAnnouncementLayer(new AnnouncementLayer(pipelineType, pipelineType + "Container"), announcementFactory);
                registry.GetPipelineScheduler(pipelineType)?.SetHandler(layer);
            }
        }

        public void OnAnnouncementReady(IAnnouncement announcement)
        {
            Decorator = _announcementFactory.CreateDecorator(announcement.Model);
            Decorator?.Initialise();
            OnAnnouncementFocused(announcement);
            announcement.Model.OnAnnouncementShown?.Invoke(announcement.Model);
        }

        public void OnAnnouncementRemoved(IAnnouncement announcement)
        {
            Dispose();
            (announcement.Model.VisibilityInformationProvider as IVisibilityManager)?.Hide();
        }

        public void OnAnnouncementFocused(IAnnouncement announcement)
        {
            (announcement.Model.VisibilityInformationProvider as IVisibilityManager)?.Show();
        }
    }
}
