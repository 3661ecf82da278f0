/*
 * Loads the announcements library through the host and checks both halves of loading: the manifest
 * sections the library contributes and the services its initialiser registers in the container.
 * The configured values asserted come from the host's test configuration. A second test loads
 * against a file holding only an empty JSON object and expects every lookup to find nothing rather
 * than throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ace.ActionsIntents.Actions;
using Ace.Announcements.Completion;
using Ace.Announcements.Completion.Messages;
using Ace.Announcements.Configuration;
using Ace.Announcements.Scheduling;
using Ace.Hosting;
using Ace.Libraries;
using Ace.Libraries.Build.Manifests;
using Ace.Manifests;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ace.Announcements.Tests
{
    public class LibraryLoadingTests
    {
        [Fact]
        public void LoadingBuildsTheManifestAndRegistersTheLibraryServices()
        {
            var host = new TestHost().Host;
            var manifest = host.Manifest;

            Assert.Equal(StringLibrary.CausticNamespace, manifest[StringLibrary.CausticOutputSectionName]);
            var properties = (LibraryManifestLibraryProperties)manifest[StringLibrary.LibraryPropertiesSectionName];
            Assert.Equal(("Ace.Announcements", "1.0.0"), (properties.Name, properties.Version));
            // The exports section is a dictionary, and this Assert.Contains overload checks that
            // the Exports type's full name is one of its keys.
            Assert.Contains(typeof(Exports).FullName, (Dictionary<string, object>)manifest[StringLibrary.LibraryExportsSectionName]);
            Assert.IsType<Action<ILibraryContext>>(manifest[StringLibrary.ManifestIntialisersSectionName]);
            // Exactly one action service is declared: the schedule action, whose only required
            // property is the model.
            var action = Assert.Single((IEnumerable<ActionConfiguration>)manifest[StringLibrary.ManifestActionServicesSectionName]);
            Assert.Equal(Exports.CoreScheduleAnnouncementActionName, action.Name);
            Assert.Equal(new[] { Exports.CoreActionModelPropertyName }, action.RequiredProperties);

            var services = host.Services;
            // The action's Performer is an alias resolved through the keyed container. Two
            // resolutions giving different objects show that each lookup creates a new instance.
            Assert.IsType<ScheduleAnnouncementActionService>(services.GetAliasedService(action.Performer));
            Assert.NotSame(services.GetAliasedService(action.Performer), services.GetAliasedService(action.Performer));
            Assert.NotNull(services.GetService<IAnnouncementFactory>());
            Assert.NotNull(services.GetService<IAnnouncementSchedulerRegistry>());
            Assert.NotNull(services.GetService<IAnnouncementCompletionFactory>());
            Assert.NotNull(services.GetService<IAnnouncementCompletionMessageBuilder>());

            var proxy = services.GetRequiredService<IAnnouncementConfigurationProxy>();
            // One object serves as both the configuration proxy and the pipeline configuration
            // source.
            Assert.Same(proxy, services.GetRequiredService<IAnnouncementPipelineConfigurationSource>());
            Assert.Equal("Modal", proxy.GetAnnouncement("WelcomeDialog").PipelineType);
            // WelcomeDialog runs on the Modal pipeline, and that pipeline names the QueueScheduler
            // alias as its scheduler.
            Assert.Equal("QueueScheduler", proxy.GetPipeline("Modal").SchedulerType);
            Assert.Equal("Standard", proxy.GetPriority("Standard").Name);
            // An unknown announcement name and a null priority name each give null rather than
            // throwing.
            Assert.Null(proxy.GetAnnouncement("Jackpot"));
            Assert.Null(proxy.GetPriority(null));
        }

        [Fact]
        public void WithoutTheConfigurationSectionNothingIsFound()
        {
            var path = Path.GetTempFileName();
            // The file holds only an empty JSON object, so the configuration has no announcements
            // section at all.
            File.WriteAllText(path, "{}");

            var services = LibraryHost.Load("Ace.Announcements", "1.0.0", path).Services;

            // Loading still succeeds and the services still resolve, but they find no announcement
            // and no pipeline.
            Assert.Null(services.GetRequiredService<IAnnouncementFactory>().GetAnnouncementBuilder("WelcomeDialog"));
            Assert.Null(services.GetRequiredService<IAnnouncementSchedulerRegistry>().GetPipelineScheduler("Modal"));
        }
    }
}
