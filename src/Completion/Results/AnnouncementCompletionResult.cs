using Ace.Announcements.Model;

namespace Ace.Announcements.Completion.Results
{
    /// <summary>
    /// Outcome of an announcement: its model, status and, on success, what the decorator reported.
    /// </summary>
    public class AnnouncementCompletionResult
    {
        public AnnouncementCompletionResult(AnnouncementModel model, AnnouncementCompletionStatusEnum status)
        {
            Model = model;
            Status = status;
        }

        public AnnouncementModel Model { get; }

        public AnnouncementCompletionStatusEnum Status { get; }

        /// <summary>
        /// Only set inside the library; stays null for cancelled and error results built by the
        /// completion factory.
        /// </summary>
        public object SuccessObject { get; internal set; }
    }

    /// <summary>
    /// Status is always Error; the code and custom model are fixed at construction.
    /// </summary>
    public class AnnouncementErrorResult : AnnouncementCompletionResult
    {
        public AnnouncementErrorResult(AnnouncementModel model, AnnouncementErrorCodeEnum errorCode, object customErrorModel)
            : base(model, AnnouncementCompletionStatusEnum.Error)
        {
            ErrorCode = errorCode;
            CustomErrorModel = customErrorModel;
        }

        public AnnouncementErrorCodeEnum ErrorCode { get; }

        public object CustomErrorModel { get; }
    }
}
