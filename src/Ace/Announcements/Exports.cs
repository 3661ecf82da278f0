namespace Ace.Announcements
{
    /// <summary>
    /// Names the library shares with the host: configuration section, action, service, intent,
    /// property names and warning codes.
    /// </summary>
    public static class Exports
    {
        public const string AnnouncementConfigurationSectionName = "AnnouncementConfiguration";
        public const string CoreActionModelPropertyName = "model";
        public const string CoreClearAnnouncementsIntentGuidPropertyName = "guid";
        public const string CoreClearAnnouncementsIntentName = "ClearAnnouncements";
        /// <summary>
        /// Formatted with the logger's arguments; the first two are always given.
        /// </summary>
        public const string CoreRegistrationFailedMessage = "Registration failed: {0} ({1})";
        public const string CoreScheduleAnnouncementActionName = "ScheduleAnnouncement";
        public const string CoreScheduleAnnouncementCompletionResult = "completionResult";
        public const string CoreScheduleAnnouncementServiceName = "ScheduleAnnouncementService";
        public const string RespinAnnouncementSchedulerHandlerOverride = "AnnouncementSchedulerHandlerOverride";
        public const string RespinRemoveAnnouncementNoScheduler = "RemoveAnnouncementNoScheduler";
        public const string RespinScheduleAnnouncementNoScheduler = "ScheduleAnnouncementNoScheduler";
    }
}
