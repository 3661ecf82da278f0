/*
 * Base for decorators that react to named notifications and report one outcome for an
 * announcement. A subclass calls AddNotification, which registers this object with the registry
 * under that name and keeps the handler in a local map. ObserveNotification passes each incoming
 * notification to that map. ReportSuccess and ReportError forward to the model's announcement
 * context, and Dispose unregisters every name the map holds.
 */
namespace Ace.Announcements.Decorators
{
	using System;

	using Ace.Announcements.Completion;
	using Ace.Announcements.Model;
	using Ace.Core.Notifications;

	public abstract class AbstractAnnouncementDecorator : INotificationObserver, IDisposable
	{
		private readonly INotificationObserverRegistry notificationObserverRegistry;
		private readonly NotificationMap observerMap;
		private IAnnouncementModel model;
		/// <summary>
		/// Latches after the first successful report, so only the first ReportSuccess or
		/// ReportError reaches the context.
		/// </summary>
		private bool hasResponded;

		public IAnnouncementModel Model { get => this.model; set => model = value; }

		/// <summary>
		/// Read on each report, so Model must be set before reporting, or the null model throws
		/// NullReferenceException.
		/// </summary>
		private IAnnouncementContext announcementContext => this.model.AnnouncementContext;

		public AbstractAnnouncementDecorator( INotificationObserverRegistry notificationObserverRegistry )
		{
			this.notificationObserverRegistry = notificationObserverRegistry;
			this.observerMap = new NotificationMap();
		}

		public virtual void Initialise()
		{
		}

		protected void AddNotification(string notificationName, Action<INotification> notificationHandler)
		{
			this.notificationObserverRegistry.Register( notificationName, this );
			this.observerMap.Add( notificationName, notification => notificationHandler( notification ) );
		}

		protected void ReportSuccess(object successObject)
		{
			if(this.hasResponded)
			{
				return;
			}

			// The flag is set only after this call returns, so if the context throws, a later
			// report can still try again.
			this.announcementContext.ReportSuccess( successObject );

			this.hasResponded = true;
		}

		protected void ReportError( object errorObject)
		{
			if (this.hasResponded)
			{
				return;
			}

			this.announcementContext.ReportError( errorObject );

			this.hasResponded = true;
		}

		public void ObserveNotification( INotification notification )
		{
			this.observerMap.HandleNotification( notification );
		}

		public virtual void Dispose()
		{
			this.UnregisterObserversFromRegistry();
		}

		private void UnregisterObserversFromRegistry()
		{
			// With no AddNotification calls there is nothing registered, and the registry is never
			// touched.
			if( this.observerMap.Count == 0 )
			{
				return;
			}

			foreach (var notificationName in this.observerMap.Keys)
			{
				this.notificationObserverRegistry.Unregister( notificationName, this );
			}
		}
	}
}
