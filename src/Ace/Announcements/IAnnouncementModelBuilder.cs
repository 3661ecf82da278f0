namespace Ace.Announcements
{
	using System;
	using System.Collections.Generic;

	using Ace.Announcements.Completion;
	using Ace.Announcements.Display;
	using Ace.Announcements.Model;
	using Ace.Announcements.Occurence;
	using Ace.Announcements.Visibility;
	using Ace.Tasking.Cancellation;

	/// <summary>
	/// Fluent builder of one announcement model.
	/// </summary>
	public interface IAnnouncementModelBuilder
	{
		/// <summary>
		/// The builder tests call Build twice on one builder and get the same Id both times.
		/// </summary>
		AnnouncementModel Build();

		IAnnouncementModelBuilder OverridePriority(string priority);

		IAnnouncementModelBuilder OverrridePipelineType(string pipelineType);

		IAnnouncementModelBuilder OverrrideDisplayStrategyType(string displayStrategyType);

		IAnnouncementModelBuilder OverrrideOccurenceStrategyType(string occurrenceStrategyType);

		IAnnouncementModelBuilder WithDecoratorStrategyType(string decoratorStrategyType);

		IAnnouncementModelBuilder WithCancellation(CancellationToken token);

		IAnnouncementModelBuilder WithVisibilityManager(IVisibilityInformationProvider visibilityManager);

		IAnnouncementModelBuilder WithCompletion(AnnouncementCompletionDelegate onSuccess, AnnouncementCompletionDelegate onError);

		IAnnouncementModelBuilder WithShownCallback(AnnouncementShownDelegate onAnnouncementShown);

		IAnnouncementModelBuilder WithDuplicationBehaviour(AnnouncementDuplicationBehaviourEnum duplicationBehaviour);

		/// <summary>
		/// As the builder tests show, a given key replaces the configured value and an empty key is
		/// dropped.
		/// </summary>
		IAnnouncementModelBuilder WithProperties(Dictionary<string, object> properties);

		IAnnouncementModelBuilder WithProperty(string propertyName, object value);

		/// <summary>
		/// Guid.Empty leaves the model's own Id in place.
		/// </summary>
		IAnnouncementModelBuilder WithExternalReference(Guid externalReference);
	}
}
