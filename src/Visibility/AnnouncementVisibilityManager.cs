/*
 * Tracks whether one named layer is visible, starting hidden. When Show or Hide actually changes
 * the state, it notifies subscribers with the layer name and the new value.
 */
using System;

namespace Ace.Announcements.Visibility
{
    public class AnnouncementVisibilityManager : IVisibilityInformationProvider, IVisibilityManager
    {
        private readonly string _layerName;
        private bool _visible;
        private Action<string, bool> _visibilityChanged;

        /// <summary>
        /// The event is private. Callers reach it only through the subscribe and unsubscribe
        /// methods, which combine delegates into the field.
        /// </summary>
        private event Action<string, bool> VisibilityChanged
        {
            add { _visibilityChanged += value; }
            remove { _visibilityChanged -= value; }
        }

        public bool IsVisible
        {
            get { return _visible; }
        }

        public AnnouncementVisibilityManager(string layerName)
        {
            _layerName = layerName;
        }

        public void Show()
        {
            // Repeated Show or Hide calls are ignored, so subscribers, if any, hear only actual
            // transitions.
            if(_visible)
            {
                return;
            }
            _visible = true;
            // The null-conditional call does nothing when there are no subscribers.
            _visibilityChanged?.Invoke(_layerName, _visible);
        }

        public void Hide()
        {
            if (!_visible)
            {
                return;
            }
            _visible = false;
            _visibilityChanged?.Invoke(_layerName, _visible);
        }

        public void SubscribeToVisibilityChanges(Action<string, bool> visibilityChanged)
        {
            // Subscribing the same delegate twice makes it fire twice per change. Unsubscribing it
            // once removes only one of those entries.
            VisibilityChanged += visibilityChanged;
        }

        public void UnsubscribeFromVisibilityChanges(Action<string, bool> visibilityChanged)
        {
            VisibilityChanged -= visibilityChanged;
        }
    }
}
