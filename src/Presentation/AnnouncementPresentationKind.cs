namespace Ace.Announcements.Presentation
{
    /// <summary>
    /// Mirrors the string pipeline names, without the main-panel modal, and names the scheduler
    /// notifications (present, dismiss, focus) that are queued until a handler is set.
    /// </summary>
    internal enum AnnouncementPresentationKind
    {
        /// <summary>
        /// Explicit numbers keep stored values stable if members are reordered.
        /// </summary>
        Modal = 0,
        ToastOverlay = 1,
        ToastShunt = 2,
        Present = 3,
        Dismiss = 4,
        Focus = 5
    }
}
