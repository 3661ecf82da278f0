namespace Ace.Announcements.Visibility
{
    /// <summary>Manages the visibility on a context.. such as showing or hiding a modal window</summary>
    public interface IVisibilityManager
    {
        /// <summary>Shows the context</summary>
        void Show();

        /// <summary>Hides the context</summary>
        void Hide();
    }
}
