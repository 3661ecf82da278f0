namespace Ace.Announcements.Model
{
	using System.Collections.Generic;
	using Ace.Announcements.Completion;
	using Ace.Variants.Lifetime;

	/// <summary>
	/// Represents Dialog Model
	/// </summary>
	public class RespinDialog
	{
		/// <summary>
		/// Dialog Id
		/// </summary>
		private string id;

		/// <summary>
		/// Dialog theme
		/// </summary>
		private string theme;

		/// <summary>
		/// Dialog variation
		/// </summary>
		private string dialogClass;

		/// <summary>
		/// Dialog message
		/// </summary>
		private string message;

		/// <summary>
		/// Dialog buttons
		/// </summary>
		private RespinDialogButton[] buttons;

		/// <summary>
		/// Dialog title
		/// </summary>
		private string title;

		/// <summary>
		/// Disable the tracking of dialog events
		/// </summary>
		private bool disableTracking;

		/// <summary>
		/// This variable holds SuccessHandler
		/// </summary>
		private AnnouncementCompletionDelegate successHandler;

		/// <summary>
		/// This variable holds ErrorHandler
		/// </summary>
		private AnnouncementCompletionDelegate errorHandler;

		/// <summary>
		/// Dialog Priority
		/// </summary>
		private string overridePriority;

		/// <summary>
		/// Dialog Close
		/// </summary>
		private bool showClose;

		/// <summary>
		/// Dialog BackgroundTap
		/// </summary>
		private bool backgroundTapEnabled;

		/// <summary>
		/// Widget Model
		/// </summary>
		private VariantLifetimeManagerConfiguration innerWidgetModel;

		/// <summary>
		/// Widget Properties
		/// </summary>
		private Dictionary<string, object> innerWidgetProperties;

		/// <summary>
		/// Widget class
		/// </summary>
		private string innerWidgetClass;

		/// <summary>
		/// Footer Widget Model
		/// </summary>
		private VariantLifetimeManagerConfiguration footerWidgetModel;

		/// <summary>
		/// Footer Widget Properties
		/// </summary>
		private Dictionary<string, object> footerWidgetProperties;

		/// <summary>
		/// Footer widget class
		/// </summary>
		private string footerWidgetClass;

			
		/// <summary>
		/// Represents Dialog Id
		/// </summary>
		public string Id
		{
			// Plain get/set accessor with no validation; null is stored as given.
			get
			{
				return this.id;
			}

			set
			{
				this.id = value;
			}
		}

		/// <summary>
		/// Represents Dialog theme
		/// </summary>
		public string Theme
		{
			get
			{
				return this.theme;
			}

			set
			{
				this.theme = value;
			}
		}

		/// <summary>
		/// Represents Dialog variation
		/// </summary>
		public string Name
		{
			get
			{
				// Name reads and writes the dialogClass field, the dialog variation, not the Id.
				return this.dialogClass;
			}

			set
			{
				this.dialogClass = value;
			}
		}

		/// <summary>
		/// Represents Dialog message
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
		/// Represents Dialog buttons
		/// </summary>
		public RespinDialogButton[] Buttons
		{
			get
			{
				// The array is stored by reference, so later changes by the caller show through.
				return this.buttons;
			}

			set
			{
				this.buttons = value;
			}
		}

		/// <summary>
		/// Represents Dialog title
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
		/// Represents whether the tracking of dialog events is disabled
		/// </summary>
		public bool DisableTracking
		{
			get
			{
				return this.disableTracking;
			}

			set
			{
				this.disableTracking = value;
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
		/// Represents Dialog Priority
		/// </summary>
		public string OverridePriority
		{
			get
			{
				// Stored as a string priority, the same form as the announcement model's Priority.
				return this.overridePriority;
			}

			set
			{
				this.overridePriority = value;
			}
		}

		/// <summary>
		/// Represents Dialog Close
		/// </summary>
		public bool ShowClose
		{
			get
			{
				return this.showClose;
			}

			set
			{
				this.showClose = value;
			}
		}

		/// <summary>
		/// Represents Dialog BackgroundTap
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
		public VariantLifetimeManagerConfiguration InnerWidgetModel
		{
			get
			{
				return this.innerWidgetModel;
			}

			set
			{
				this.innerWidgetModel = value;
			}
		}

		/// <summary>
		/// Represents Widget Properties
		/// </summary>
		public Dictionary<string, object> InnerWidgetProperties
		{
			get
			{
				// Stored by reference; the dialog keeps the caller's dictionary, not a copy.
				return this.innerWidgetProperties;
			}

			set
			{
				this.innerWidgetProperties = value;
			}
		}

		/// <summary>
		/// Represents the widget class
		/// </summary>
		public string InnerWidgetClass
		{
			get
			{
				return this.innerWidgetClass;
			}

			set
			{
				this.innerWidgetClass = value;
			}
		}

		/// <summary>
		/// Represents Footer Widget Model
		/// </summary>
		public VariantLifetimeManagerConfiguration FooterWidgetModel
		{
			get
			{
				return this.footerWidgetModel;
			}

			set
			{
				this.footerWidgetModel = value;
			}
		}

		/// <summary>
		/// Represents Footer Widget Properties
		/// </summary>
		public Dictionary<string, object> FooterWidgetProperties
		{
			get
			{
				// Stored by reference, like InnerWidgetProperties.
				return this.footerWidgetProperties;
			}

			set
			{
				this.footerWidgetProperties = value;
			}
		}

		/// <summary>
		/// Represents the footer widget class
		/// </summary>
		public string FooterWidgetClass
		{
			get
			{
				return this.footerWidgetClass;
			}

			set
			{
				this.footerWidgetClass = value;
			}
		}
	}
}
