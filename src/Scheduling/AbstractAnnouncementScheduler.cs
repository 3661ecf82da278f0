/*
 * Base for pipeline schedulers. Subclasses implement Schedule and Remove, and call the protected
 * Notify methods when an announcement should be presented, focused or dismissed. With a handler
 * set, each notification goes to the handler and then to the matching virtual hook. Without one,
 * notifications are queued in arrival order as PendingNotification entries. SetHandler replays
 * that queue through the same Notify methods and then empties it. PipelineSchedulerRegistry
 * supplies the priority configuration through the explicit Initialise, which then calls
 * OnInitialised.
 */
using System;
using System.Collections.Generic;
using Ace.Logging;
using Ace.Announcements.Configuration;
using Ace.Announcements.Completion;
using Ace.Announcements.Presentation;

namespace Ace.Announcements.Scheduling
{
    public abstract class AbstractAnnouncementScheduler : IAnnouncementScheduler
    {
        private readonly ILogger _logger;
        private IAnnouncementSchedulerHandler _schedulerHandler;
        /// <summary>
        /// Holds notifications raised while SchedulerHandler is null. Only SetHandler empties it.
        /// </summary>
        private List<PendingNotification> _notifyHandlerTemporaryStorage;
        private AnnouncementPrioritisationTypeConfiguration _priorityConfiguration;

        public abstract void Remove(Guid announcementId);

        public abstract void Schedule(IAnnouncement announcement);

        protected ILogger Logger
        {
            get
            {
                return _logger;
            }
        }

        public AnnouncementPrioritisationTypeConfiguration PriorityConfiguration
        {
            get
            {
                return _priorityConfiguration;
            }
        }

        public IAnnouncementSchedulerHandler SchedulerHandler
        {
            get
            {
                return _schedulerHandler;
            }
            set
            { 
                _schedulerHandler = value;
            }
        }

        public AbstractAnnouncementScheduler(ILogger logger)
        {
            _notifyHandlerTemporaryStorage = new List<PendingNotification>();
            _logger = logger;
        }

        protected void NotifyAnnouncementReady(IAnnouncement announcement)
        {
            // Without a handler, OnAnnouncementReady is also deferred. It runs when the queued
            // entry is replayed.
            if(SchedulerHandler == null)
            {
                EnqueueHandlerNotification(AnnouncementPresentationKind.Present, announcement);
                return;
            }

            // The handler hears of the announcement first, then the subclass hook runs.
            SchedulerHandler.OnAnnouncementReady(announcement);
            OnAnnouncementReady(announcement);
        }

        protected void NotifyAnnouncementRemoved(IAnnouncement announcement)
        {
            if(SchedulerHandler == null)
            {
                EnqueueHandlerNotification(AnnouncementPresentationKind.Dismiss, announcement);
                return;
            }

            SchedulerHandler.OnAnnouncementRemoved(announcement);
            OnAnnouncementRemoved(announcement);
        }

        protected void NotifyAnnouncementFocused(IAnnouncement announcement)
        {
            if(SchedulerHandler == null)
            {
                EnqueueHandlerNotification(AnnouncementPresentationKind.Focus, announcement);
                return;
            }

            SchedulerHandler.OnAnnouncementFocused(announcement);
            OnAnnouncementFocused(announcement);
        }

        protected virtual void OnAnnouncementReady(IAnnouncement announcement)
        {
        }

        protected virtual void OnAnnouncementRemoved(IAnnouncement announcement)
        {
        }

        protected virtual void OnAnnouncementFocused(IAnnouncement announcement)
        {
        }

        void IAnnouncementScheduler.Initialise(AnnouncementPrioritisationTypeConfiguration priorityConfiguration)
        {
            // A second call replaces the configuration and runs OnInitialised again.
            _priorityConfiguration = priorityConfiguration;
            OnInitialised();
        }

        protected virtual void OnInitialised()
        {
        }

        protected IAnnouncementContext GetReportingContext(IAnnouncement announcement)
        {
            // Returns null for a missing announcement or a missing model, so callers must check
            // the result.
            if(announcement == null || announcement.Model == null)
            {
                return null;
            }
            return announcement.Model.AnnouncementContext;
        }

        private void EnqueueHandlerNotification(AnnouncementPresentationKind type, IAnnouncement announcement)
        {
            // A null announcement is dropped rather than queued. With a handler set, a null is
            // passed straight to it.
            if(announcement == null)
            {
                return;
            }

            _notifyHandlerTemporaryStorage.Add(new PendingNotification(type, announcement));
        }

        void IAnnouncementScheduler.RemoveHandler(IAnnouncementSchedulerHandler handler)
        {
            // Only the handler currently set can remove itself, and any other handler is ignored.
            // After removal, new notifications queue again until a handler is set.
            if(SchedulerHandler == null || SchedulerHandler != handler)
            {
                return;
            }
            SchedulerHandler = null;
        }

        void IAnnouncementScheduler.SetHandler(IAnnouncementSchedulerHandler handler)
        {
            // A null handler is ignored rather than clearing the current one. RemoveHandler is the
            // way to clear it.
            if(handler == null)
            {
                return;
            }

            // Replacing a handler is allowed, but a warning is logged with the types of the
            // scheduler, the old handler and the new handler.
            if(SchedulerHandler != null)
            {
                Logger.Warn(Exports.RespinAnnouncementSchedulerHandlerOverride, Exports.CoreRegistrationFailedMessage, new object[] { TypeUtils.GetTypeName(GetType()), TypeUtils.GetTypeName(SchedulerHandler.GetType()), TypeUtils.GetTypeName(handler.GetType()) });
            }

            SchedulerHandler = handler;
            // The handler is assigned before replay, so each replayed notification reaches it
            // directly instead of being queued again.
            NotifyAnnouncementsInTemporaryStorage();
        }

        private void NotifyAnnouncementsInTemporaryStorage()
        {
            // The count is read once, so only the entries present when the loop starts are
            // replayed before the list is cleared.
            for(int i = 0, length = _notifyHandlerTemporaryStorage.Count; i<length; i++)
            {
                NotifyAnnouncementsInTemporaryStorage(_notifyHandlerTemporaryStorage[i]);
            }
            _notifyHandlerTemporaryStorage.Clear();
        }

        private void NotifyAnnouncementsInTemporaryStorage(PendingNotification pendingNotification)
        {
            if(pendingNotification == null)
            {
                return;
            }

            var announcement = pendingNotification.Announcement;
            var type = pendingNotification.Kind;
            // Present and Focus are matched explicitly. Every other kind, including Dismiss, is
            // replayed as a removal.
            if(type == AnnouncementPresentationKind.Present)
            {
                NotifyAnnouncementReady(announcement);
                return;
            } else if (type == AnnouncementPresentationKind.Focus)
            {
                NotifyAnnouncementFocused(announcement);
                return;
            }
            NotifyAnnouncementRemoved(announcement);
        }
    }
}
