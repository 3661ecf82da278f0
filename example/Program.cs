using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Ace.Announcements;
using Ace.Announcements.Completion.Results;
using Ace.Announcements.Configuration;
using Ace.Announcements.Modals.Values;
using Ace.Announcements.Model;
using Ace.Announcements.Visibility;
using Ace.Core.Notifications;
using Ace.Hosting;
using Ace.OutsideLibraries;
using Ace.Tasking.Cancellation;
using Ace.Widgets.Respin;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Announcements.Example
{
    /// <summary>
    /// Does the host's part: loads the library with the host configuration, schedules each named
    /// announcement through the action and plays accept, decline or cancel on it as a user would.
    /// Usage: CONFIGURATION.json NAME:ACTION ...
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// args[0] is the configuration file; each further argument is NAME or NAME:ACTION, and a
        /// missing args[0] throws here.
        /// </summary>
        public static void Main(string[] args)
        {
            var host = LibraryHost.Load("Ace.Announcements", "1.0.0", args[0], OutsideLibrariesInitialiser.InitialiseLibrary);
            var services = host.Services;
            var factory = services.GetRequiredService<IAnnouncementFactory>();
            var notifications = services.GetRequiredService<INotificationObserverRegistry>();
            ((RespinIntentBridge)services.GetRequiredService<IRespinIntentBridgeFacade>()).IntentDispatched +=
                intent => Console.WriteLine("  intent " + intent.Name + " " + string.Join(", ", intent.Properties.Select(property => property.Key + "=" + property.Value)));
            var section = (AnnouncementConfigurationSection)host.GetSection(Exports.AnnouncementConfigurationSectionName, typeof(AnnouncementConfigurationSection));
            // The cast gives null if the section is absent, and then reading Pipelines throws; one
            // layer name is passed per configured pipeline.
            DisplayAnnouncementLayer.AttachTo(services, section.Pipelines.Select(pipeline => pipeline.Name).ToArray());

            foreach (var argument in args.Skip(1))
            {
                // Text after a second colon is ignored; with no colon the action is empty and
                // nothing is played for the user.
                var parts = argument.Split(':');
                Console.WriteLine(parts[0] + ":");
                var builder = factory.GetAnnouncementBuilder(parts[0]);
                // An empty or unknown name gives a null builder, which is skipped rather than
                // thrown on.
                if (builder == null)
                {
                    Console.WriteLine("  no announcement of that name");
                    continue;
                }

                // A fresh token source and visibility manager per argument, so cancelling one
                // announcement leaves the others alone.
                var cancellation = new CancellationTokenSource();
                var visibility = new AnnouncementVisibilityManager(parts[0]);
                visibility.SubscribeToVisibilityChanges((layer, visible) => Console.WriteLine("  " + layer + (visible ? " visible" : " hidden")));
                var model = builder.WithCompletion(PrintCompletion, PrintCompletion).WithShownCallback(PrintShown)
                    .WithVisibilityManager(visibility).WithCancellation(cancellation.Token).Build();
                // Only a dialog still held as a JsonElement is converted; any other value, or no
                // dialog, is left as it is.
                if (model.Properties.ToDictionary().GetValueOrDefault(RespinModalsValueObject.DIALOG_PROPERTY_NAME) is JsonElement dialog)
                {
                    builder.WithProperty(RespinModalsValueObject.DIALOG_PROPERTY_NAME, dialog.Deserialize<RespinDialog>());
                }
                host.Perform(factory.CreateScheduleAnnouncementActionModel(model));
                // An announcement that is not visible once scheduled gets no user action, whatever
                // the argument asked for.
                if (!visibility.IsVisible)
                {
                    continue;
                }

                var action = parts.Length > 1 ? parts[1] : string.Empty;
                Console.WriteLine("  user: " + action);
                if (action == "accept")
                {
                    // Accept and decline reach the decorator as named notifications, cancel only
                    // through the token; any other action does nothing.
                    notifications.SendNotification(new Notification(NotificationAnnouncementDecorator.AcceptNotificationName, 0));
                }
                else if (action == "decline")
                {
                    notifications.SendNotification(new Notification(NotificationAnnouncementDecorator.DeclineNotificationName, "declined by the user"));
                }
                else if (action == "cancel")
                {
                    cancellation.Cancel();
                }
            }
        }

        /// <summary>
        /// Without a RespinDialog property every property is printed as key=value.
        /// </summary>
        private static void PrintShown(AnnouncementModel model)
        {
            var properties = model.Properties.ToDictionary();
            var dialog = properties.GetValueOrDefault(RespinModalsValueObject.DIALOG_PROPERTY_NAME) as RespinDialog;
            var shown = dialog == null
                ? string.Join(", ", properties.Select(property => property.Key + "=" + property.Value))
                : "dialog \"" + dialog.Title + "\": " + dialog.Message + " [" + string.Join(" | ", dialog.Buttons.Select(button => button.Text)) + "]";
            Console.WriteLine("  shows " + model.Name + " on " + model.PipelineType + ": " + shown);
        }

        /// <summary>
        /// Error results print their code and any custom model; a tapped dialog button prints
        /// index, type and text; other success objects go through Convert.ToString.
        /// </summary>
        private static void PrintCompletion(AnnouncementCompletionResult result)
        {
            var outcome = result is AnnouncementErrorResult error
                ? "error " + error.ErrorCode + (error.CustomErrorModel == null ? string.Empty : ", " + error.CustomErrorModel)
                : result.SuccessObject is RespinDialogResult tapped ? "button " + tapped.ButtonIndex + " " + tapped.Type + " \"" + tapped.Text + "\"" : Convert.ToString(result.SuccessObject);
            Console.WriteLine("  completed " + result.Status + ": " + outcome);
        }
    }
}
