namespace Ace.Announcements.Configuration
{
	/// <summary>
	/// The host's configuration section of this library.
	/// </summary>
	public class AnnouncementConfigurationSection
	{
		[ScriptName(PreserveCase = true)]
		public AnnouncementConfiguration[] Announcements;

		[ScriptName(PreserveCase = true)]
		public AnnouncementPipelineTypeConfiguration[] Pipelines;

		[ScriptName(PreserveCase = true)]
		public AnnouncementPrioritisationTypeConfiguration[] Priorities;
	}

	/// <summary>
	/// A pipeline, named by announcements, with the scheduler alias and priority type it uses.
	/// </summary>
	public class AnnouncementPipelineTypeConfiguration
	{
		[ScriptName(PreserveCase = true)]
		public string Name;

		[ScriptName(PreserveCase = true)]
		public string SchedulerType;

		[ScriptName(PreserveCase = true)]
		public string PriorityType;
	}

	public class AnnouncementPrioritisationTypeConfiguration
	{
		[ScriptName(PreserveCase = true)]
		public string Name;
	}
}
