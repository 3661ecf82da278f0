using Ace.Announcements.Model;
using Ace.Widgets.Respin;

namespace Ace.Announcements.Scheduling
{
    /// <summary>
    /// Performer of the schedule announcement action: schedules each model as a simple
    /// announcement.
    /// </summary>
    public class ScheduleAnnouncementActionService : AbstractSchedulerActionService
    {
        public ScheduleAnnouncementActionService(IRespinIntentBridgeFacade respinIntentBridge) : base(respinIntentBridge)
        {
        }

        protected override IAnnouncement CreateAnnouncement(AnnouncementModel model)
        {
            return new SimpleAnnouncement(model);
        }
    }
}
