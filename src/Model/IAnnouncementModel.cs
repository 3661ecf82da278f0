namespace Ace.Announcements.Model
{
	using Ace.Announcements.Completion;

	/// <summary>
	/// What a decorator reads of its announcement: the context it reports to.
	/// </summary>
	public interface IAnnouncementModel
	{
		IAnnouncementContext AnnouncementContext { get; }
	}
}
