// Stand-in for an outside library's decorator: the user's accept or decline reaches it as a
// notification, and it reports success or error.
using System.Collections.Generic;
using Ace.Announcements.Decorators;
using Ace.Announcements.Model;
using Ace.Announcements.Modals.Values;
using Ace.Core.Notifications;

namespace Ace.OutsideLibraries
{
    public class NotificationAnnouncementDecorator : AbstractAnnouncementDecorator
    {
        public const string AcceptNotificationName = "announcement-accept";
        public const string DeclineNotificationName = "announcement-decline";

        public NotificationAnnouncementDecorator(INotificationObserverRegistry notificationObserverRegistry) : base(notificationObserverRegistry)
        {
        }

        public override void Initialise()
        {
            AddNotification(AcceptNotificationName, notification => ReportSuccess(CreateSuccessObject(notification.Body)));
            AddNotification(DeclineNotificationName, notification => ReportError(notification.Body));
        }

        /// <summary>
        /// On a dialog the body is the index of the tapped button, which comes back as a dialog
        /// result; on anything else the body is the success object.
        /// </summary>
        private object CreateSuccessObject(object body)
        {
            var dialog = ((AnnouncementModel)Model).Properties.ToDictionary().GetValueOrDefault(RespinModalsValueObject.DIALOG_PROPERTY_NAME) as RespinDialog;
            if (dialog == null || !(body is int buttonIndex))
            {
                return body;
            }

            var button = dialog.Buttons[buttonIndex];
            return new RespinDialogResult { Type = button.Type, ButtonIndex = buttonIndex, Text = button.Text };
        }
    }
}
