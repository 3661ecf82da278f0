using System;
using Ace.Announcements.Configuration;
using Ace.Announcements.Model;

namespace Ace.Announcements.Scheduling
{
    /// <summary>
    /// An announcement as a scheduler holds it.
    /// </summary>
    public interface IAnnouncement
    {
        AnnouncementModel Model { get; }

        Guid RequestId { get; }

        string Layer { get; }
    }

    /// <summary>
    /// Orders the announcements of one pipeline and tells its handler which to show.
    /// </summary>
    public interface IAnnouncementScheduler
    {
        void Schedule(IAnnouncement announcement);

        void Remove(Guid announcementId);

        void Initialise(AnnouncementPrioritisationTypeConfiguration priorityConfiguration);

        void SetHandler(IAnnouncementSchedulerHandler handler);

        void RemoveHandler(IAnnouncementSchedulerHandler handler);
    }

    /// <summary>
    /// The display side of a scheduler.
    /// </summary>
    public interface IAnnouncementSchedulerHandler
    {
        void OnAnnouncementReady(IAnnouncement announcement);

        void OnAnnouncementRemoved(IAnnouncement announcement);

        void OnAnnouncementFocused(IAnnouncement announcement);
    }

    public interface IAnnouncementSchedulerRegistry
    {
        IAnnouncementScheduler GetPipelineScheduler(string pipelineType);
    }
}
