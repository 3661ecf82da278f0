namespace Ace.Announcements.Presentation
{
    /// <summary>
    /// Mirrors the string pipeline names but has no main-panel modal member.
    /// </summary>
    internal enum AnnouncementPresentationKind
    {
        /// <summary>
        /// Explicit numbers keep stored values stable if members are reordered.
        /// </summary>
        Modal = 0,
        ToastOverlay = 1,
        ToastShunt = 2
    }
}
