/*
 * Immutable pair of a presentation kind and an announcement. AbstractAnnouncementScheduler queues
 * one whenever it raises a notification while it has no handler, and replays it once a handler is
 * set.
 */
using Ace.Announcements.Scheduling;

namespace Ace.Announcements.Presentation
{
    internal class PendingNotification
    {
        private readonly AnnouncementPresentationKind _kind;
        private readonly IAnnouncement _announcement;

        public AnnouncementPresentationKind Kind
        {
            get { return _kind; }
        }

        public IAnnouncement Announcement
        {
            get { return _announcement; }
        }

        public PendingNotification(AnnouncementPresentationKind kind, IAnnouncement announcement)
        {
            _kind = kind;
            _announcement = announcement;
        }
    }
}
