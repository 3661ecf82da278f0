namespace Ace.Announcements.Configuration
{
	using System.Collections.Generic;

	public interface IAnnouncementConfigurationSource
	{
		AnnouncementConfiguration GetAnnouncement(string name);
	}

	public interface IAnnouncementPipelineConfigurationSource
	{
		AnnouncementPipelineTypeConfiguration GetPipeline(string name);
	}

	public interface IAnnouncementPrioritisationConfigurationSource
	{
		AnnouncementPrioritisationTypeConfiguration GetPriority(string name);
	}

	/// <summary>
	/// One object answers all three lookups; the loading tests check the same instance is returned
	/// for the pipeline interface.
	/// </summary>
	public interface IAnnouncementConfigurationProxy : IAnnouncementConfigurationSource, IAnnouncementPipelineConfigurationSource, IAnnouncementPrioritisationConfigurationSource
	{
	}

	/// <summary>
	/// Announcements, pipelines and priorities by name; a name it doesn't know gives null.
	/// </summary>
	public class AnnouncementConfigurationProxy : IAnnouncementConfigurationProxy
	{
		private readonly Dictionary<string, AnnouncementConfiguration> announcements = new Dictionary<string, AnnouncementConfiguration>();
		private readonly Dictionary<string, AnnouncementPipelineTypeConfiguration> pipelines = new Dictionary<string, AnnouncementPipelineTypeConfiguration>();
		private readonly Dictionary<string, AnnouncementPrioritisationTypeConfiguration> priorities = new Dictionary<string, AnnouncementPrioritisationTypeConfiguration>();

		public void AddAnnouncement(AnnouncementConfiguration configuration)
		{
			// Keyed by Name: a second configuration with the same name replaces the first, and a
			// null name throws from the dictionary.
			this.announcements[configuration.Name] = configuration;
		}

		public void AddPipeline(AnnouncementPipelineTypeConfiguration configuration)
		{
			this.pipelines[configuration.Name] = configuration;
		}

		public void AddPriority(AnnouncementPrioritisationTypeConfiguration configuration)
		{
			this.priorities[configuration.Name] = configuration;
		}

		public AnnouncementConfiguration GetAnnouncement(string name)
		{
			return Find( this.announcements, name );
		}

		public AnnouncementPipelineTypeConfiguration GetPipeline(string name)
		{
			return Find( this.pipelines, name );
		}

		public AnnouncementPrioritisationTypeConfiguration GetPriority(string name)
		{
			return Find( this.priorities, name );
		}

		private static T Find<T>(Dictionary<string, T> configurations, string name) where T : class
		{
			// Null is checked first because TryGetValue throws on a null key; lookups are
			// case-sensitive under the default string comparer.
			return name != null && configurations.TryGetValue( name, out var configuration ) ? configuration : null;
		}
	}
}
