/*
 * Plain settings record for one announcement: a name, pipeline type, priority, three strategy type
 * names and a property bag. AnnouncementModelBuilder reads every field of it to start a new model.
 */
namespace Ace.Announcements.Configuration
{
	using System.Collections.Generic;

	public class AnnouncementConfiguration
	{
		[ScriptName(PreserveCase = true)]
		public string Name;

		[ScriptName(PreserveCase = true)]
		public string PipelineType;

		[ScriptName(PreserveCase = true)]
		public string Priority;

		[ScriptName(PreserveCase = true)]
		public string DisplayStrategyType;

		[ScriptName(PreserveCase = true)]
		public string OccurrenceStrategyType;
		
		[ScriptName(PreserveCase = true)]
		public string DecoratorStrategyType;

		[ScriptName(PreserveCase = true)]
		public Dictionary<string, object> Properties;
	}
}
