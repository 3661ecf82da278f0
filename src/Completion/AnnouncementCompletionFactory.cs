using Ace.Announcements.Completion.Results;
using Ace.Announcements.Model;

namespace Ace.Announcements.Completion
{
    public interface IAnnouncementCompletionFactory
    {
        AnnouncementCompletionResult CreateSuccessResult(AnnouncementModel model, object successObject);

        AnnouncementErrorResult CreateErrorResult(AnnouncementModel model, AnnouncementErrorCodeEnum errorCode);

        AnnouncementErrorResult CreateErrorResultWithCustomModel(AnnouncementModel model, AnnouncementErrorCodeEnum errorCode, object customErrorModel);

        AnnouncementCompletionResult CreateCancelledResult(AnnouncementModel model);
    }

    /// <summary>
    /// Fills the results handed to the completion callbacks.
    /// </summary>
    internal class AnnouncementCompletionFactory : IAnnouncementCompletionFactory
    {
        public AnnouncementCompletionResult CreateSuccessResult(AnnouncementModel model, object successObject)
        {
            // Only success results carry a SuccessObject, and it may be null.
            return new AnnouncementCompletionResult(model, AnnouncementCompletionStatusEnum.Completed) { SuccessObject = successObject };
        }

        public AnnouncementErrorResult CreateErrorResult(AnnouncementModel model, AnnouncementErrorCodeEnum errorCode)
        {
            // Same as the custom-model overload with null, so CustomErrorModel is null.
            return CreateErrorResultWithCustomModel(model, errorCode, null);
        }

        public AnnouncementErrorResult CreateErrorResultWithCustomModel(AnnouncementModel model, AnnouncementErrorCodeEnum errorCode, object customErrorModel)
        {
            return new AnnouncementErrorResult(model, errorCode, customErrorModel);
        }

        public AnnouncementCompletionResult CreateCancelledResult(AnnouncementModel model)
        {
            // Cancelled results are not AnnouncementErrorResult instances, so they carry no error
            // code, and their SuccessObject stays null.
            return new AnnouncementCompletionResult(model, AnnouncementCompletionStatusEnum.Cancelled);
        }
    }
}
