namespace Ace.Announcements.Completion
{
    /// <summary>
    /// Where an announcement reports its one outcome.
    /// </summary>
    public interface IAnnouncementContext
    {
        void ReportSuccess(object successObject);

        void ReportError(object customErrorModel);
    }
}
