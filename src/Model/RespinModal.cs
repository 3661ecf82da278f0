namespace Ace.Announcements.Model
{
	using System;
	using System.Collections.Generic;
	using Ace.Announcements.Completion;
	using Ace.Variants.Lifetime;
	
	/// <summary>
	/// Represents a modal model
	/// </summary>
	public class RespinModal
	{
		/// <summary>
		/// Id/Name of Modal - Model variation, which is responsible for modal template selection.
		/// </summary>
		private string id;

		/// <summary>
		/// This variable holds SuccessHandler
		/// </summary>
		private AnnouncementCompletionDelegate successHandler;

		/// <summary>
		/// This variable holds ErrorHandler
		/// </summary>
		private AnnouncementCompletionDelegate errorHandler;

		/// <summary>
		/// This variable will be fired when Modal is opening.
		/// </summary>
		private Action onActivated;

		/// <summary>
		/// Modal Priority
		/// </summary>
		private string overridePriority;

		/// <summary>
		/// Close modal on background tap
		/// </summary>
		private bool backgroundTapEnabled;

		/// <summary>
		/// Widget Model
		/// </summary>
		private VariantLifetimeManagerConfiguration widgetModel;
				
		/// <summary>
		/// Widget Properties
		/// </summary>
		private Dictionary<string, object> widgetProperties;

		/// <summary>
		/// Represents Id/Name of Modal - Model variation, which is responsible for modal template selection.
		/// </summary>
		public string Id
		{
			get
			{
				// Id doubles as the variation name that selects the modal template.
				return this.id;
			}

			set
			{
				this.id = value;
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

		/// <summary>
		/// Represents the callback fired when Modal is shown
		/// </summary>
		public Action OnActivated
		{
			get
			{
				// Null when no activation callback is set.
				return this.onActivated;
			}

			set
			{
				this.onActivated = value;
			}
		}

		/// <summary>
		/// Represents Modal Priority
		/// </summary>
		public string OverridePriority
		{
			get
			{
				return this.overridePriority;
			}

			set
			{
				this.overridePriority = value;
			}
		}

		/// <summary>
		/// Represents Enables closing of a modal on background tap
		/// </summary>
		public bool BackgroundTapEnabled
		{
			get
			{
				return this.backgroundTapEnabled;
			}

			set
			{
				this.backgroundTapEnabled = value;
			}
		}

		/// <summary>
		/// Represents Widget Model
		/// </summary>
		public VariantLifetimeManagerConfiguration WidgetModel
		{
			get
			{
				return this.widgetModel;
			}

			set
			{
				this.widgetModel = value;
			}
		}

		/// <summary>
		/// Represents  Widget Properties
		/// </summary>
		public Dictionary<string, object> WidgetProperties
		{
			get
			{
				// Stored by reference; the modal shares the caller's dictionary.
				return this.widgetProperties;
			}

			set
			{
				this.widgetProperties = value;
			}
		}
	}
}
