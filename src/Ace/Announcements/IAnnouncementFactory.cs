using Ace.ActionsIntents.Actions;
using Ace.Announcements.Decorators;
using Ace.Announcements.Model;

namespace Ace.Announcements
{
    /// <summary>
    /// Turns configured announcements into model builders, scheduling actions and decorators.
    /// </summary>
    public interface IAnnouncementFactory
    {
        IAnnouncementModelBuilder GetAnnouncementBuilder(string announcementName);

        ActionModel CreateScheduleAnnouncementActionModel(AnnouncementModel model);

        AbstractAnnouncementDecorator CreateDecorator(AnnouncementModel model);
    }
}
