using System;

namespace Ace.Announcements.Visibility
{
    /// <summary>
    /// Tracks whether one layer is visible and tells subscribers when it changes, passing the layer
    /// name and the new state.
    /// </summary>
    public class AnnouncementVisibilityManager : IVisibilityInformationProvider, IVisibilityManager
    {
        private readonly string _layerName;
        private bool _visible;
        private Action<string, bool> _visibilityChanged;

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
            // Without subscribers Show and Hide do nothing, state included, so IsVisible stays
            // false until someone subscribes.
            if(_visible || _visibilityChanged == null)
            {
                return;
            }
            // Repeated Show or Hide calls are ignored, so subscribers hear only actual
            // transitions.
            _visible = true;
            _visibilityChanged(_layerName, _visible);
        }

        public void Hide()
        {
            if (!_visible || _visibilityChanged == null)
            {
                return;
            }
            _visible = false;
            _visibilityChanged(_layerName, _visible);
        }

        public void SubscribeToVisibilityChanges(Action<string, bool> visibilityChanged)
        {
            VisibilityChanged += visibilityChanged;
        }

        public void UnsubscribeFromVisibilityChanges(Action<string, bool> visibilityChanged)
        {
            VisibilityChanged -= visibilityChanged;
        }
    }
}
