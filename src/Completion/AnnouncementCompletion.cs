using Ace.Announcements.Completion.Results;

namespace Ace.Announcements.Completion
{
    /// <summary>
    /// The result's Status tells completed, cancelled and error apart.
    /// </summary>
    public delegate void AnnouncementCompletionDelegate(AnnouncementCompletionResult result);

    public enum AnnouncementCompletionStatusEnum
    {
        Completed = 0,
        Cancelled = 1,
        Error = 2
    }

    public enum AnnouncementErrorCodeEnum
    {
        MissingModel = 0,
        InvalidAnnouncement = 1,
        InvalidScheduler = 2,
        AnnouncementError = 3
    }
}
