namespace Ace.Announcements.Model
{
	using System;
	using System.Collections.Generic;

	using Ace.Announcements.Completion;
	using Ace.Variants.Lifetime;
	
	/// <summary>
	/// Represents Toast model
	/// </summary>
	public class RespinToast
	{
		/// <summary>
		/// A common toast id
		/// </summary>
		private long? id;

		/// <summary>
		/// Id/Name of Toast - Model variation, which is responsible for toast ui selection
		/// </summary>
		private string name;

		/// <summary>
		/// Toast title text
		/// </summary>
		private string title;

		/// <summary>
		/// Toast message
		/// </summary>
		private string message;

		/// <summary>
		/// Main Image of the toast
		/// </summary>
		private string iconUrl;

		/// <summary>
		/// Icon of the toast. This icon depends on the implementation of the project
		/// </summary>
		private string iconName;

		/// <summary>
		/// Widget Model
		/// </summary>
		private VariantLifetimeManagerConfiguration iconWidgetModel;

		/// <summary>
		/// Widget Properties
		/// </summary>
		private Dictionary<string, object> iconWidgetModelProperties;

		/// <summary>
		/// This variable is for toast tracking.
		/// </summary>
		private bool isTrackingRequired;

		/// <summary>
		/// Toast Lifetime. If it's true, then toast will be closed after defined time.
		/// </summary>
		private bool isAutoDismissible;

		/// <summary>
		/// Toast Lifetime in milliseconds
		/// </summary>
		private long? autoDismissTimeInMilliseconds;
		
		/// <summary>
		/// OnToastAutoDismissed callback
		/// </summary>
		private Action onAutoDismiss;

		/// <summary>
		/// Custom toast callback. It's will be fired when user closes toast by himself
		/// </summary>
		private Action onUserDismiss;

		/// <summary>
		/// Custom toast callback. It's will be fired when user click toast
		/// </summary>
		private Action onClick;

		/// <summary>
		/// This variable holds SuccessHandler
		/// </summary>
		private AnnouncementCompletionDelegate successHandler;

		/// <summary>
		/// This variable holds ErrorHandler
		/// </summary>
		private AnnouncementCompletionDelegate errorHandler;

		/// <summary>
		/// Represents the toast id
		/// </summary>
		public long? Id
		{
			get
			{
				// Nullable so an unset id is distinguishable from 0.
				return this.id;
			}

			set
			{
				this.id = value;
			}
		}

		/// <summary>
		/// Represents toast name
		/// </summary>
		public string Name
		{
			get
			{
				// Name, not Id, selects the toast UI variation.
				return this.name;
			}

			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// Represents toast title
		/// </summary>
		public string Title
		{
			get
			{
				return this.title;
			}

			set
			{
				this.title = value;
			}
		}

		/// <summary>
		/// Represents Message
		/// </summary>
		public string Message
		{
			get
			{
				return this.message;
			}

			set
			{
				this.message = value;
			}
		}

		/// <summary>
		/// Represents Icon url
		/// </summary>
		public string IconUrl
		{
			get
			{
				return this.iconUrl;
			}

			set
			{
				this.iconUrl = value;
			}
		}

		/// <summary>
		/// Represents Icon name
		/// </summary>
		public string IconName
		{
			get
			{
				return this.iconName;
			}

			set
			{
				this.iconName = value;
			}
		}

		/// <summary>
		/// Represents Widget Model
		/// </summary>
		public VariantLifetimeManagerConfiguration IconWidgetModel
		{
			get
			{
				return this.iconWidgetModel;
			}

			set
			{
				this.iconWidgetModel = value;
			}
		}

		/// <summary>
		/// Represents Widget Properties
		/// </summary>
		public Dictionary<string, object> IconWidgetModelProperties
		{
			get
			{
				return this.iconWidgetModelProperties;
			}

			set
			{
				this.iconWidgetModelProperties = value;
			}
		}

		/// <summary>
		/// Represents tracking is required
		/// </summary>
		public bool IsTrackingRequired
		{
			get
			{
				return this.isTrackingRequired;
			}

			set
			{
				this.isTrackingRequired = value;
			}
		}

		/// <summary>
		/// Represents Toast auto dismiss
		/// </summary>
		public bool IsAutoDismissible
		{
			get
			{
				return this.isAutoDismissible;
			}

			set
			{
				this.isAutoDismissible = value;
			}
		}

		/// <summary>
		/// Represents Toast auto dismiss time
		/// </summary>
		public long? AutoDismissTimeInMilliseconds
		{
			get
			{
				// Nullable; null means no time was given, independent of IsAutoDismissible, which
				// this class does not check against it.
				return this.autoDismissTimeInMilliseconds;
			}

			set
			{
				this.autoDismissTimeInMilliseconds = value;
			}
		}

		/// <summary>
		/// Represents OnToastAutoDismissed callback
		/// </summary>
		public Action OnAutoDismiss
		{
			get
			{
				// Null when unset; this class sets no callback itself.
				return this.onAutoDismiss;
			}

			set
			{
				this.onAutoDismiss = value;
			}
		}

		/// <summary>
		/// Represents Custom toast callback
		/// </summary>
		public Action OnUserDismiss
		{
			get
			{
				// Null when unset, as with the other toast callbacks.
				return this.onUserDismiss;
			}

			set
			{
				this.onUserDismiss = value;
			}
		}

		/// <summary>
		/// Represents toast callback
		/// </summary>
		public Action OnClick
		{
			get
			{
				return this.onClick;
			}

			set
			{
				this.onClick = value;
			}
		}

		/// <summary>
		/// Represents the SuccessHandler
		/// </summary>
		public AnnouncementCompletionDelegate SuccessHandler
		{
			get
			{
				return this.successHandler;
			}

			set
			{
				this.successHandler = value;
			}
		}

		/// <summary>
		/// Represents the ErrorHandler
		/// </summary>
		public AnnouncementCompletionDelegate ErrorHandler
		{
			get
			{
				return this.errorHandler;
			}

			set
			{
				this.errorHandler = value;
			}
		}
	}
}
