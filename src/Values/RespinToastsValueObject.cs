/*
 * Holds string constants for toasts: the show and dismiss action names, and the property keys for
 * the toast model, its id and a cancellation token.
 */
namespace Ace.Announcements.Values
{
    public class RespinToastsValueObject
    {
        // Instigator Actions.
        public const string SHOW_TOAST = "spinsport-show-toast";
        public const string DISMISS_TOAST = "spinsport-dismiss-toast";

        // Toast Models values.
        public const string TOAST_PROPERTY_NAME = "toast";
        public const string TOAST_ID_PROPERTY_NAME = "id";
        public const string CANCELLATION_TOKEN_PROPERTY_NAME = "cancellationToken";
    }
}
