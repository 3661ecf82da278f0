using Ace.Announcements.Model;

namespace Ace.Announcements.Display
{
    /// <summary>
    /// Called by the display side when the announcement is shown.
    /// </summary>
    public delegate void AnnouncementShownDelegate(AnnouncementModel model);
}
