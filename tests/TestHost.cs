/*
 * Builds a dependency-injection host for tests. The constructor loads the libraries, hooks the
 * respin bridge's intent event into Intents and, if asked, attaches the display layer. Schedule
 * builds an announcement whose completions land in Successes or Errors, then performs its schedule
 * action on the host. Send pushes notifications through the registry, so tests can drive
 * announcements once scheduled.
 */
using System;
using System.Collections.Generic;
using Ace.ActionsIntents.Intents;
using Ace.Announcements;
using Ace.Announcements.Completion.Results;
using Ace.Announcements.Model;
using Ace.Announcements.Visibility;
using Ace.Core.Notifications;
using Ace.Hosting;
using Ace.Libraries;
using Ace.OutsideLibraries;
using Ace.Tasking.Cancellation;
using Ace.Widgets.Respin;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Announcements.Tests
{
    /// <summary>
    /// Loads the library through the stand-in host with the example's configuration and schedules
    /// announcements as the example does, recording intents and completions.
    /// </summary>
    internal sealed class TestHost
    {
        public readonly LibraryHost Host;
        public readonly List<IntentModel> Intents = new List<IntentModel>();
        public readonly List<AnnouncementCompletionResult> Successes = new List<AnnouncementCompletionResult>();
        public readonly List<AnnouncementCompletionResult> Errors = new List<AnnouncementCompletionResult>();

        public TestHost(bool attachDisplay = true, params Action<ILibraryContext>[] otherLibraries)
        {
            // The outside-libraries initialiser always loads first, and any extra initialisers run
            // after it in the order given.
            var libraries = new List<Action<ILibraryContext>> { OutsideLibrariesInitialiser.InitialiseLibrary };
            libraries.AddRange(otherLibraries);
            Host = LibraryHost.Load("Ace.Announcements", "1.0.0", "announcements.json", libraries.ToArray());
            ((RespinIntentBridge)Get<IRespinIntentBridgeFacade>()).IntentDispatched += Intents.Add;
            if (attachDisplay)
            {
                DisplayAnnouncementLayer.AttachTo(Host.Services, "Modal", "ToastOverlay");
            }
        }

        public IAnnouncementFactory Factory => Get<IAnnouncementFactory>();

        public T Get<T>()
        {
            // GetRequiredService throws if T is not registered instead of returning null.
            return Host.Services.GetRequiredService<T>();
        }

        public AnnouncementModel Schedule(string name, CancellationToken token = default, object dialog = null)
        {
            var builder = Factory.GetAnnouncementBuilder(name).WithCompletion(Successes.Add, Errors.Add)
                .WithCancellation(token).WithVisibilityManager(new AnnouncementVisibilityManager(name));
            // With no dialog, no dialog property is set on the builder.
            if (dialog != null)
            {
                builder.WithProperty(Modals.Values.RespinModalsValueObject.DIALOG_PROPERTY_NAME, dialog);
            }
            var model = builder.Build();
            Host.Perform(Factory.CreateScheduleAnnouncementActionModel(model));
            // The test gets back the same model that was scheduled, so it can check it later.
            return model;
        }

        public void Send(string notificationName, object body)
        {
            Get<INotificationObserverRegistry>().SendNotification(new Notification(notificationName, body));
        }
    }
}
