using System;

namespace Ace.Announcements.Visibility
{
    /// <summary>Gives access to visibility status</summary>
    public interface IVisibilityInformationProvider
    {
        /// <summary>When true the underlying context is visible</summary>
        bool IsVisible { get; }

        /// <summary>Subscribes to any changes in the visibility</summary>
        void SubscribeToVisibilityChanges(Action<string, bool> visibilityChanged);
        
        /// <summary>
        /// Pass the same delegate instance given to SubscribeToVisibilityChanges, or the earlier
        /// subscription stays attached.
        /// </summary>
        void UnsubscribeFromVisibilityChanges(Action<string, bool> visibilityChanged);
    }
}
