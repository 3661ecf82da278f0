/*
 * Base for a widget layer. It exposes an AnnouncementLayer's name and container key, holds a
 * settable decorator and lifetime manager, and disposes both of them on Dispose.
 */
using System;
using Ace.Announcements.Decorators;
using Ace.Core.Lifetime;

namespace Ace.Announcements.Widget
{
    public abstract class AbstractAnnouncementLayer : IDisposable
    {
        private ILifetimeManager _lifetimeManager;
        private readonly AnnouncementLayer _announcementLayer;
        private AbstractAnnouncementDecorator _decorator;


        public string LayerName
        {
            get
            {
                // A null AnnouncementLayer gives empty strings for both name and key rather than
                // null.
                if(_announcementLayer == null)
                {
                    return string.Empty;
                }
                return _announcementLayer.LayerName;
            }
        }

        public string WidgetContainerKey
        {
            get
            {
                if (_announcementLayer == null)
                {
                    return string.Empty;
                }
                return _announcementLayer.WidgetContainerKey;
            }
        }

        public ILifetimeManager WidgetLifetimeManager
        {
            get { return _lifetimeManager; }
            set { _lifetimeManager = value; }
        }

        public AbstractAnnouncementDecorator Decorator
        {
            get
            {
                return _decorator;
            }
            set
            {
                _decorator = value;
            }
        }

        public AbstractAnnouncementLayer(AnnouncementLayer announcementLayer)
        {
            _announcementLayer = announcementLayer;
        }

        /// <summary>
        /// An override that skips base.Dispose leaves the decorator and the lifetime manager
        /// undisposed.
        /// </summary>
        public virtual void Dispose()
        {
            // The decorator is disposed before the lifetime manager. A second Dispose finds both
            // fields null and does nothing.
            Cleanup(ref _decorator);
            Cleanup(ref _lifetimeManager);
        }

        /// <summary>
        /// Takes the field by reference so it can be nulled. The constraint means both the
        /// decorator type and ILifetimeManager must be disposable reference types.
        /// </summary>
        private static void Cleanup<T>(ref T disposableObject) where T : class, IDisposable
        {
            if(disposableObject == null)
            {
                return;
            }
            disposableObject.Dispose();
            // The field itself is cleared, so the layer no longer hands out the disposed object.
            disposableObject = null;
        }
    }
}
