/*
 * Drives announcements end to end through the test host: scheduling, the user's accept or decline
 * arriving as notifications, cancellation, refused actions, the per-pipeline scheduler registry,
 * and the replay of scheduler events to a handler set late. Assertions read the outcome from the
 * host's recorded successes, errors and intents, and from each model's visibility manager. Tests
 * that pass attachDisplay false create the decorator, or set the scheduler handler, themselves.
 */
using System.Collections.Generic;
using Ace.ActionsIntents.Actions;
using Ace.Announcements.Completion;
using Ace.Announcements.Completion.Results;
using Ace.Announcements.Model;
using Ace.Announcements.Scheduling;
using Ace.Container;
using Ace.OutsideLibraries;
using Ace.Tasking.Cancellation;
using Ace.Widgets.Respin;
using Xunit;

namespace Ace.Announcements.Tests
{
    public class SchedulingTests
    {
        /// <summary>
        /// A one-button dialog, so an accept whose body is 0 maps to this button's text and type.
        /// </summary>
        private static readonly RespinDialog Dialog = new RespinDialog
        {
            Buttons = new[] { new RespinDialogButton { Text = "Spin", Type = "confirm" } }
        };

        [Fact]
        public void AScheduledAnnouncementIsShownAndTheNextOnItsPipelineWaits()
        {
            var host = new TestHost();

            // Both modals share the Modal pipeline, so the second waits behind the first. The
            // toast is on another pipeline and is shown at once.
            var first = host.Schedule("WelcomeDialog");
            var second = host.Schedule("MaintenanceModal");
            var toast = host.Schedule("BonusToast");

            // Only a started announcement has a context. In the pre-cancelled test below it stays
            // null.
            Assert.NotNull(first.AnnouncementContext);
            Assert.True(first.VisibilityInformationProvider.IsVisible);
            Assert.False(second.VisibilityInformationProvider.IsVisible);
            Assert.True(toast.VisibilityInformationProvider.IsVisible);
            Assert.Empty(host.Successes);
            Assert.Empty(host.Errors);
        }

        [Fact]
        public void AcceptingADialogClearsItAndCompletesWithTheTappedButton()
        {
            var host = new TestHost();
            // The decorator finds this dialog among the model's properties. With an accept body of
            // 0 it builds a dialog result from the first button.
            var dialog = host.Schedule("WelcomeDialog", dialog: Dialog);
            var next = host.Schedule("MaintenanceModal");

            // Completing the dialog must send one clear intent carrying the dialog's id as a
            // string, hide the dialog and show the modal waiting behind it.
            host.Send(NotificationAnnouncementDecorator.AcceptNotificationName, 0);

            var intent = Assert.Single(host.Intents);
            Assert.Equal(Exports.CoreClearAnnouncementsIntentName, intent.Name);
            Assert.Equal(dialog.Id.ToString(), intent.Properties[Exports.CoreClearAnnouncementsIntentGuidPropertyName]);
            Assert.False(dialog.VisibilityInformationProvider.IsVisible);
            Assert.True(next.VisibilityInformationProvider.IsVisible);
            var result = Assert.Single(host.Successes);
            // The result must carry the very model that was scheduled, with status Completed.
            Assert.Equal((AnnouncementCompletionStatusEnum.Completed, dialog), (result.Status, result.Model));
            var tapped = Assert.IsType<RespinDialogResult>(result.SuccessObject);
            Assert.Equal((0, "confirm", "Spin"), (tapped.ButtonIndex, tapped.Type, tapped.Text));
            Assert.Empty(host.Errors);
        }

        [Fact]
        public void DecliningCompletesThroughOnErrorWithTheCustomErrorModel()
        {
            var host = new TestHost();
            var toast = host.Schedule("BonusToast");

            // The decline's body becomes the custom error model of an error result with the
            // generic announcement error code.
            host.Send(NotificationAnnouncementDecorator.DeclineNotificationName, "no thanks");

            var error = Assert.IsType<AnnouncementErrorResult>(Assert.Single(host.Errors));
            Assert.Equal((AnnouncementCompletionStatusEnum.Error, AnnouncementErrorCodeEnum.AnnouncementError, "no thanks"), (error.Status, error.ErrorCode, error.CustomErrorModel));
            // Declining also clears the announcement through one intent, as accepting does.
            Assert.Single(host.Intents);
            Assert.False(toast.VisibilityInformationProvider.IsVisible);
            Assert.Empty(host.Successes);
        }

        [Fact]
        public void OnlyTheFirstDecoratorReportCounts()
        {
            var host = new TestHost(attachDisplay: false);
            var model = host.Schedule("BonusToast");
            var decorator = host.Factory.CreateDecorator(model);
            // Without attached display layers, the decorator is created and initialised here so it
            // receives the notifications directly.
            decorator.Initialise();

            // Three reports in turn: only the first completes the announcement, so the later
            // decline and accept leave no trace in the recorded results.
            host.Send(NotificationAnnouncementDecorator.AcceptNotificationName, "first");
            host.Send(NotificationAnnouncementDecorator.DeclineNotificationName, "second");
            host.Send(NotificationAnnouncementDecorator.AcceptNotificationName, "third");

            Assert.Equal("first", Assert.Single(host.Successes).SuccessObject);
            Assert.Empty(host.Errors);
        }

        [Fact]
        public void CancellingAShownAnnouncementClearsItAndCompletesAsCancelled()
        {
            var host = new TestHost();
            var source = new CancellationTokenSource();
            var model = host.Schedule("MaintenanceModal", source.Token);

            // The announcement is already shown when the token is cancelled. It must then complete
            // as cancelled through the error path, be cleared with one intent and be hidden.
            source.Cancel();

            Assert.Equal(AnnouncementCompletionStatusEnum.Cancelled, Assert.Single(host.Errors).Status);
            Assert.Single(host.Intents);
            Assert.False(model.VisibilityInformationProvider.IsVisible);
            Assert.Empty(host.Successes);
        }

        [Fact]
        public void AnAnnouncementCancelledBeforeTheStartIsNeverShown()
        {
            var host = new TestHost();
            var source = new CancellationTokenSource();
            source.Cancel();

            // The token is cancelled before scheduling, so completion as cancelled happens at
            // once. The model never gets a context, and no clear intent is sent because nothing
            // was shown.
            var model = host.Schedule("MaintenanceModal", source.Token);

            Assert.Equal(AnnouncementCompletionStatusEnum.Cancelled, Assert.Single(host.Errors).Status);
            Assert.Null(model.AnnouncementContext);
            Assert.Empty(host.Intents);
        }

        [Fact]
        public void RefusedActionsCompleteWithTheirErrorCodes()
        {
            var host = new TestHost();
            // ShuntToast is expected to find no scheduler for its pipeline, so it completes with
            // the invalid scheduler code.
            host.Schedule("ShuntToast");
            // An action without a model has no announcement to report to, so its result is read
            // from the action's error callback under the completion result property.
            var withoutModel = new ActionModel(Exports.CoreScheduleAnnouncementActionName, null);
            AnnouncementCompletionResult missing = null;
            withoutModel.ErrorAction = action => missing = (AnnouncementCompletionResult)action.GetProperty(Exports.CoreScheduleAnnouncementCompletionResult);
            host.Host.Perform(withoutModel);
            // The extra initialiser registers RejectingActionService under the schedule service
            // alias, so this host's scheduling goes through it and every model is refused.
            var rejecting = new TestHost(true, context => AliasedContainerExtensions.AddAliasedWithLifetime(context.CoreContext.Container,
                typeof(AbstractSchedulerActionService), typeof(RejectingActionService), Exports.CoreScheduleAnnouncementServiceName, LifetimeScopeEnum.Instance));
            var rejected = rejecting.Schedule("BonusToast");

            Assert.Equal(AnnouncementErrorCodeEnum.InvalidScheduler, Assert.IsType<AnnouncementErrorResult>(Assert.Single(host.Errors)).ErrorCode);
            Assert.Equal(AnnouncementErrorCodeEnum.MissingModel, Assert.IsType<AnnouncementErrorResult>(missing).ErrorCode);
            Assert.Equal(AnnouncementErrorCodeEnum.InvalidAnnouncement, Assert.IsType<AnnouncementErrorResult>(Assert.Single(rejecting.Errors)).ErrorCode);
            // A refused announcement is never shown.
            Assert.False(rejected.VisibilityInformationProvider.IsVisible);
            Assert.Empty(host.Successes);
        }

        [Fact]
        public void TheRegistryGivesOneInitialisedSchedulerPerConfiguredPipeline()
        {
            var registry = new TestHost(attachDisplay: false).Get<IAnnouncementSchedulerRegistry>();

            var modal = registry.GetPipelineScheduler("Modal");

            // Repeated lookups return the same scheduler, each pipeline gets its own, and the
            // scheduler carries the Standard priority configuration.
            Assert.Same(modal, registry.GetPipelineScheduler("Modal"));
            Assert.NotSame(modal, registry.GetPipelineScheduler("ToastOverlay"));
            Assert.Equal("Standard", ((AbstractAnnouncementScheduler)modal).PriorityConfiguration.Name);
            // ToastShunt, an unknown name and an empty name each give null rather than throwing.
            Assert.Null(registry.GetPipelineScheduler("ToastShunt"));
            Assert.Null(registry.GetPipelineScheduler("Nowhere"));
            Assert.Null(registry.GetPipelineScheduler(""));
        }

        [Fact]
        public void NotificationsWithoutAHandlerAreReplayedInOrderWhenOneIsSet()
        {
            var host = new TestHost(attachDisplay: false);
            var source = new CancellationTokenSource();
            var first = host.Schedule("WelcomeDialog", source.Token);
            var second = host.Schedule("MaintenanceModal");
            // No handler is set on the Modal scheduler yet, so the ready, removal and next-ready
            // events caused by this cancellation are held back.
            source.Cancel();
            var handler = new RecordingHandler();

            // Setting the handler must replay the held events in the order they happened. No
            // focused call is expected.
            host.Get<IAnnouncementSchedulerRegistry>().GetPipelineScheduler("Modal").SetHandler(handler);

            Assert.Equal(new[] { "ready " + first.Name, "removed " + first.Name, "ready " + second.Name }, handler.Calls);
        }

        private sealed class RecordingHandler : IAnnouncementSchedulerHandler
        {
            /// <summary>
            /// Each call is recorded as the event word plus the announcement name, so the replay
            /// order can be compared as one list.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public void OnAnnouncementReady(IAnnouncement announcement) => Calls.Add("ready " + announcement.Model.Name);

            public void OnAnnouncementRemoved(IAnnouncement announcement) => Calls.Add("removed " + announcement.Model.Name);

            public void OnAnnouncementFocused(IAnnouncement announcement) => Calls.Add("focused " + announcement.Model.Name);
        }

        private sealed class RejectingActionService : ScheduleAnnouncementActionService
        {
            public RejectingActionService(IRespinIntentBridgeFacade respinIntentBridge) : base(respinIntentBridge)
            {
            }

            /// <summary>
            /// Refusing every model makes the schedule action fail with the invalid announcement
            /// code.
            /// </summary>
            protected override bool IsValidModel(AnnouncementModel model) => false;
        }
    }
}
