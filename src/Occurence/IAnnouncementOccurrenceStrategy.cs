namespace Ace.Announcements.Occurence
{
    /// <summary>
    /// Strategy resolved by alias at Build and kept on the model.
    /// </summary>
    public interface IAnnouncementOccurrenceStrategy
    {
    }

    public enum AnnouncementDuplicationBehaviourEnum
    {
        AllowDuplication = 0
    }
}
