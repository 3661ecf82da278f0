/*
 * Holds the string names of announcement presentation pipelines as shared compile-time constants.
 */
namespace Ace.Announcements.Values
{
    public static class AnnouncementPipelineTypesValueObject
    {
        public const string MODAL = "Modal";
        public const string TOAST_OVERLAY = "ToastOverlay";
        public const string TOAST_SHUNT = "ToastShunt";
        /// <summary>
        /// Unlike the other three, this has no AnnouncementPresentationKind member.
        /// </summary>
        public const string MAIN_PANEL_MODAL = "MAIN_PANEL_MODAL";
    }
}
