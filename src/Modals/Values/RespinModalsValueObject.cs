/*
 * Holds string constants for modals and dialogs: action names that open or close them, keys for
 * properties on reporter and dialog models, and decorator names.
 */
namespace Ace.Announcements.Modals.Values
{
    public class RespinModalsValueObject
    {
        // Instigator Actions.

        public const string OPEN_DIALOG = "spinsport-open-dialog";
        public const string OPEN_MODAL = "spinsport-open-modal";
        public const string CLOSE_DIALOG = "spinsport-close-dialog";
        public const string CLOSE_ACTIVE_DIALOG = "spinsport-close-active-dialog";

        // Reporter Model values.

        public const string MODAL_PROPERTY_NAME = "modal";

        // Dialog Models values.

        public const string DIALOG_PROPERTY_NAME = "dialog";
        public const string DIALOG_RESULT_PROPERTY_NAME = "data";
        /// <summary>
        /// Has the same value, "id", as RespinToastsValueObject.TOAST_ID_PROPERTY_NAME.
        /// </summary>
        public const string DIALOG_ID_PROPERTY_NAME = "id";

        // Decorator values.

        public const string MODAL_SURROUND = "modalSurround";
        public const string MESSAGE_PROMPT = "messagePrompt";
        public const string ANNOUNCEMENT_MODAL = "announcementModal";
    }
}
