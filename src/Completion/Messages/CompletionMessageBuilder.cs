namespace Ace.Announcements.Completion.Messages
{
    /// <summary>
    /// Registered by the activator; no member is called yet.
    /// </summary>
    public interface IAnnouncementCompletionMessageBuilder
    {
    }

    internal class CompletionMessageBuilder : IAnnouncementCompletionMessageBuilder
    {
    }
}
