// Stand-in for the host framework itself: loads a library as the host does (manifest built by
// reflection, initialisers called with the host's container), reads the host configuration from
// a JSON file and performs actions by name through the manifest's ActionServices section.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Ace.ActionsIntents.Actions;
using Ace.Container;
using Ace.Core;
using Ace.Core.Notifications;
using Ace.Libraries;
using Ace.Libraries.Build.Manifests;
using Ace.Logging;
using Ace.Widgets.Respin;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Hosting
{
    public class LibraryHost : ILibraryContext, IConfigurationSectionSource
    {
        private readonly JsonElement _configuration;

        private LibraryHost(string configurationPath)
        {
            _configuration = JsonDocument.Parse(File.ReadAllText(configurationPath)).RootElement;
            CoreContext = new CoreContext(new ServiceCollection());
        }

        public CoreContext CoreContext { get; }

        public Dictionary<string, object> Manifest { get; private set; }

        public IServiceProvider Services { get; private set; }

        /// <summary>
        /// Loads the library assembly of that name, then the other libraries' initialisers.
        /// </summary>
        public static LibraryHost Load(string libraryName, string version, string configurationPath, params Action<ILibraryContext>[] otherLibraries)
        {
            var host = new LibraryHost(configurationPath);
            var container = host.CoreContext.Container;
            container.AddSingleton<IConfigurationSectionSource>(host);
            container.AddSingleton<ILogger, ConsoleLogger>();
            container.AddSingleton<IObjectCloner, JsonObjectCloner>();
            container.AddSingleton<INotificationObserverRegistry, NotificationObserverRegistry>();
            container.AddSingleton<IRespinIntentBridgeFacade, RespinIntentBridge>();

            var assembly = Assembly.Load(libraryName);
            var exports = assembly.GetExportedTypes().ToDictionary(type => type.FullName, type => (object)type);
            var builderType = assembly.GetTypes().Single(type => type.Name == "ManifestBuilder");
            var builder = Activator.CreateInstance(builderType, libraryName, version, exports);
            host.Manifest = (Dictionary<string, object>)builderType.GetMethod("Build").Invoke(builder, null);

            ((Action<ILibraryContext>)host.Manifest[StringLibrary.ManifestIntialisersSectionName])(host);
            foreach (var initialiser in otherLibraries)
            {
                initialiser(host);
            }
            host.Services = container.BuildServiceProvider();
            return host;
        }

        /// <summary>
        /// The section of that name as the given type, or null when the configuration has none.
        /// </summary>
        public object GetSection(string sectionName, Type sectionType)
        {
            return _configuration.TryGetProperty(sectionName, out var section) ? section.Deserialize(sectionType, JsonObjectCloner.Options) : null;
        }

        public void Perform(ActionModel actionModel)
        {
            var actionServices = (IEnumerable<ActionConfiguration>)Manifest[StringLibrary.ManifestActionServicesSectionName];
            var configuration = actionServices.Single(action => action.Name == actionModel.Name);
            ((AbstractActionService)Services.GetAliasedService(configuration.Performer)).Perform(actionModel, Services);
        }
    }
}
