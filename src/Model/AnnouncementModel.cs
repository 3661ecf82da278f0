/*
 * Holds one announcement's identity, settings, completion and shown callbacks, and its occurrence
 * strategy. The constructor gives it a new Guid, no cancellation and duplication allowed, and
 * wraps the initial properties in a container. Most setters are internal, so code outside the
 * assembly can change only Id and VisibilityInformationProvider; AnnouncementModelBuilder fills
 * the rest. Equals compares only part of this state.
 */
namespace Ace.Announcements.Model
{
	using System;
	using System.Collections.Generic;

	using Ace.Announcements.Completion;
	using Ace.Announcements.Display;
	using Ace.Announcements.Occurence;
	using Ace.Announcements.Visibility;
	using Ace.Core.Collections;
	using Ace.Tasking.Cancellation;

	public sealed class AnnouncementModel : IAnnouncementModel
	{
		private readonly string name;
		private readonly PropertiesContainer properties;

		private string displayStrategyType;
		private string decoratorType;
		private string pipelineType;
		private string priority;

		private CancellationToken cancellationToken;

		private AnnouncementCompletionDelegate onSuccess;
		private AnnouncementCompletionDelegate onError;
		private AnnouncementShownDelegate onShown;

		private IAnnouncementContext announcementContext;
		private AnnouncementDuplicationBehaviourEnum duplicationBehaviour;

		private IAnnouncementOccurrenceStrategy occurrenceStrategy;
		private IVisibilityInformationProvider visibilityInformationProvider;


		public Guid Id { get; set; }

		public string Name => this.name;

		/// <summary>
		/// Properties and MutableProperties return the same container object, so a write through
		/// MutableProperties shows up through Properties.
		/// </summary>
		public IReadOnlyProperties Properties => this.properties;
		public IProperties MutableProperties => this.properties;

		public CancellationToken CancellationToken
		{
			get => this.cancellationToken;
			internal set => this.cancellationToken = value;
		}

		/// <summary>
		/// Stores a reference to the Visibility Manager who has control over this announcement
		/// </summary>
		public IVisibilityInformationProvider VisibilityInformationProvider
		{
			get => this.visibilityInformationProvider;
			set => this.visibilityInformationProvider = value;
		}

		public string DecoratorType
		{
			get => this.decoratorType;
			internal set => this.decoratorType = value;
		}

		public string DisplayStrategyType
		{
			get => this.displayStrategyType;
			internal set => this.displayStrategyType = value;
		}

		public string PipelineType
		{
			get => this.pipelineType;
			internal set => this.pipelineType = value;
		}

		public string Priority
		{
			get => this.priority;
			internal set => this.priority = value;
		}

		public AnnouncementCompletionDelegate OnSuccess
		{
			get => this.onSuccess;
			internal set => this.onSuccess = value;
		}

		public AnnouncementCompletionDelegate OnError
		{
			get => this.onError;
			internal set => this.onError = value;
		}

		public AnnouncementShownDelegate OnAnnouncementShown
		{
			get => this.onShown;
			internal set => this.onShown = value;
		}

		public AnnouncementDuplicationBehaviourEnum DuplicationBehaviour
		{
			get => this.duplicationBehaviour;
			internal set => this.duplicationBehaviour = value;
		}

		public IAnnouncementContext AnnouncementContext
		{
			get => this.announcementContext;
			internal set => this.announcementContext = value;
		}

		/// <summary>
		/// Kept behind internal methods rather than a property, so only the assembly can read or
		/// replace it; AnnouncementModelBuilder.Build sets it.
		/// </summary>
		internal IAnnouncementOccurrenceStrategy GetOccurrenceStrategy()
		{
			return this.occurrenceStrategy;
		}

		internal void SetOccurrenceStrategy(IAnnouncementOccurrenceStrategy occurrenceStrategy)
		{
			this.occurrenceStrategy = occurrenceStrategy;
		}

		public AnnouncementModel(string name, Dictionary<string,object> initialProperties )
		{
			this.name = name;

			// These defaults stand until the builder's WithDuplicationBehaviour, WithCancellation
			// or WithExternalReference replaces them.
			this.duplicationBehaviour = AnnouncementDuplicationBehaviourEnum.AllowDuplication;

			this.Id = Guid.NewGuid();
			this.CancellationToken = CancellationToken.None;
			this.properties = new PropertiesContainer( initialProperties );

		}

		/// <summary>
		/// Compares name, pipeline type and priority as strings and compares properties through the
		/// container's own Equals. Id, strategies, callbacks, cancellation and duplication
		/// behaviour are ignored, so two models with different ids can still be equal. A null
		/// argument throws NullReferenceException.
		/// </summary>
		public bool Equals(AnnouncementModel otherAnnouncement)
		{
			return (this.name == otherAnnouncement.name && this.pipelineType == otherAnnouncement.pipelineType && this.priority == otherAnnouncement.priority && this.properties.Equals(otherAnnouncement.properties));
		}
	}
}
