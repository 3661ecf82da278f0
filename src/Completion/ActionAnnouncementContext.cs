namespace Ace.Announcements.Completion
{
    /// <summary>
    /// Context set on a scheduled model; passes each report on to the action service that
    /// scheduled it.
    /// </summary>
    internal class ActionAnnouncementContext : IAnnouncementContext
    {
        private readonly IAnnouncementContext _actionService;

        public ActionAnnouncementContext(IAnnouncementContext actionService)
        {
            _actionService = actionService;
        }

        public void ReportSuccess(object successObject)
        {
            _actionService.ReportSuccess(successObject);
        }

        public void ReportError(object customErrorModel)
        {
            _actionService.ReportError(customErrorModel);
        }
    }
}
