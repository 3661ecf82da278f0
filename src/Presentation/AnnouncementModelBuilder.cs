/*
 * Fluent builder that turns an AnnouncementConfiguration into an AnnouncementModel. The
 * constructor creates the model at once with its name, properties, pipeline type and priority.
 * Some methods write straight into that model, while others update the three strategy type names
 * held in the builder. Build copies those names onto the model and resolves the occurrence
 * strategy by alias from the service provider, so strategy changes count only if made before
 * Build.
 */
namespace Ace.Announcements.Presentation
{
	using System;
	using System.Collections.Generic;

	using Ace.Announcements.Completion;
	using Ace.Announcements.Configuration;
	using Ace.Announcements.Display;
	using Ace.Announcements.Model;
	using Ace.Announcements.Occurence;
	using Ace.Announcements.Visibility;
	using Ace.Tasking.Cancellation;
	using Microsoft.Extensions.DependencyInjection;

	internal class AnnouncementModelBuilder : IAnnouncementModelBuilder
	{
		/// <summary>
		/// Created once and returned by every Build, so calls that write to the model after Build
		/// still change a model already handed out.
		/// </summary>
		private readonly AnnouncementModel model;

		private readonly IServiceProvider serviceResolver;

		/// <summary>
		/// These strategy names stay here, not on the model, until Build copies them over.
		/// </summary>
		private string displayStrategyType;

		private string occurrenceStrategyType;
		private string decoratorStrategyType;

		public AnnouncementModelBuilder(AnnouncementConfiguration configuration, IServiceProvider serviceResolver)
		{
			this.model = new AnnouncementModel(configuration.Name, configuration.Properties) { PipelineType = configuration.PipelineType, Priority = configuration.Priority };

			this.displayStrategyType = configuration.DisplayStrategyType;
			this.occurrenceStrategyType = configuration.OccurrenceStrategyType;
			this.decoratorStrategyType = configuration.DecoratorStrategyType;

			this.serviceResolver = serviceResolver;
		}

		public AnnouncementModel Build()
		{
			// The strategy is looked up by its alias name each time Build runs, using the name
			// current at that moment.
			this.model.SetOccurrenceStrategy( this.serviceResolver.GetAliasedService<IAnnouncementOccurrenceStrategy>( this.occurrenceStrategyType ) );
			this.model.DecoratorType = this.decoratorStrategyType;
			this.model.DisplayStrategyType = this.displayStrategyType;

			return model;
		}

		public IAnnouncementModelBuilder OverridePriority(string priority)
		{
			// Written straight to the model, replacing the configuration's priority at once rather
			// than at Build.
			this.model.Priority = priority;
			return this;
		}

		public IAnnouncementModelBuilder OverrridePipelineType(string pipelineType)
		{
			this.model.PipelineType = pipelineType;
			return this;
		}

		public IAnnouncementModelBuilder OverrrideDisplayStrategyType(string displayStrategyType)
		{
			this.displayStrategyType = displayStrategyType;
			return this;
		}

		public IAnnouncementModelBuilder OverrrideOccurenceStrategyType(string occurrenceStrategyType)
		{
			this.occurrenceStrategyType = occurrenceStrategyType;
			return this;
		}


		public IAnnouncementModelBuilder WithDecoratorStrategyType(string decoratorStrategyType)
		{
			this.decoratorStrategyType = decoratorStrategyType;
			return this;
		}

		public IAnnouncementModelBuilder WithCancellation(CancellationToken token)
		{
			this.model.CancellationToken = token;
			return this;
		}

		public IAnnouncementModelBuilder WithVisibilityManager( IVisibilityInformationProvider visibilityManager )
		{
			this.model.VisibilityInformationProvider = visibilityManager;
			return this;
		}

		public IAnnouncementModelBuilder WithCompletion(AnnouncementCompletionDelegate onSuccess, AnnouncementCompletionDelegate onError)
		{
			this.model.OnSuccess = onSuccess;
			this.model.OnError = onError;
			return this;
		}

		public IAnnouncementModelBuilder WithShownCallback(AnnouncementShownDelegate onAnnouncementShown)
		{
			this.model.OnAnnouncementShown = onAnnouncementShown;
			return this;
		}

		public IAnnouncementModelBuilder WithDuplicationBehaviour( AnnouncementDuplicationBehaviourEnum duplicationBehaviour )
		{
			this.model.DuplicationBehaviour = duplicationBehaviour;
			return this;
		}

		/// <summary>
		/// Each entry goes through WithProperty, so an entry with a null or empty key is skipped;
		/// for example {"a": 1, "": 2} sets only "a". A null dictionary throws in the foreach.
		/// </summary>
		public IAnnouncementModelBuilder WithProperties( Dictionary<string, object> properties )
		{
			foreach (var pair in properties)
			{
				this.WithProperty( pair.Key, pair.Value );
			}

			return this;
		}
		
		public IAnnouncementModelBuilder WithProperty( string propertyName, object value )
		{
			// A null or empty name is dropped without error, and the builder is still returned.
			if (!String.IsNullOrEmpty( propertyName ))
			{
				this.model.MutableProperties[propertyName] = value;
			}

			return this;
		}

		public IAnnouncementModelBuilder WithExternalReference( Guid externalReference )
		{
			// An empty reference leaves the model's own id in place.
			if (externalReference == Guid.Empty)
			{
				return this;
			}

			// Replaces the Guid that the model's constructor generated.
			this.model.Id = externalReference;

			return this;
		}
	}
}
