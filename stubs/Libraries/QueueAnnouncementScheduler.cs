// Stand-in for an outside library's scheduler: one announcement shown at a time per pipeline, the
// rest waiting in the order they came.
using System;
using System.Collections.Generic;
using Ace.Announcements.Scheduling;
using Ace.Logging;

namespace Ace.OutsideLibraries
{
    public class QueueAnnouncementScheduler : AbstractAnnouncementScheduler
    {
        /// <summary>
        /// The first announcement is the one shown.
        /// </summary>
        private readonly List<IAnnouncement> _announcements = new List<IAnnouncement>();

        public QueueAnnouncementScheduler(ILogger logger) : base(logger)
        {
        }

        public override void Schedule(IAnnouncement announcement)
        {
            _announcements.Add(announcement);
            if (_announcements.Count == 1)
            {
                NotifyAnnouncementReady(announcement);
            }
        }

        public override void Remove(Guid announcementId)
        {
            var index = _announcements.FindIndex(announcement => announcement.Model.Id == announcementId);
            if (index < 0)
            {
                return;
            }

            var removed = _announcements[index];
            _announcements.RemoveAt(index);
            if (index > 0)
            {
                return;
            }

            NotifyAnnouncementRemoved(removed);
            if (_announcements.Count > 0)
            {
                NotifyAnnouncementReady(_announcements[0]);
            }
        }
    }
}
