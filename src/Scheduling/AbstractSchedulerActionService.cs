/*
 * Runs the schedule-announcement action. Start reads the announcement model from the action and
 * checks it. It then gets the scheduler for the model's pipeline type, sets itself as the model's
 * announcement context, and registers for cancellation. Finally it hands a subclass-created
 * announcement to that scheduler. Every outcome ends by storing an AnnouncementCompletionResult on
 * the action and signalling Success or Error. Success, every error after the model is read, and
 * cancellation after scheduling first dispatch an intent to clear the model's id. They also remove
 * that id from the scheduler.
 */
using System;
using Ace.ActionsIntents.Actions;
using Ace.ActionsIntents.Intents;
using Ace.Tasking.Cancellation;
using Ace.Widgets.Respin;
using Ace.Announcements.Completion;
using Ace.Announcements.Completion.Results;
using Ace.Announcements.Model;
using Ace.Announcements.Presentation;

namespace Ace.Announcements.Scheduling
{
    public abstract class AbstractSchedulerActionService : AbstractActionService, IAnnouncementContext
    {
        private readonly IRespinIntentBridgeFacade _respinIntentBridge;
        /// <summary>
        /// Both of these are resolved from Container in GetReferences rather than injected.
        /// </summary>
        private IAnnouncementSchedulerRegistry _pipelineSchedulerRegistry;
        private IAnnouncementCompletionFactory _completionFactory;
        /// <summary>
        /// Stays null until ScheduleAnnouncement resolves it. Removal in
        /// DispatchClearAnnouncementIntent depends on it.
        /// </summary>
        private IAnnouncementScheduler _pipelineScheduler;
        private AnnouncementModel _model;

        protected AnnouncementModel Model
        {
            get { return _model; }
        }

        protected CancellationToken CancellationToken
        {
            // Reads through _model, so it throws if used before Start has stored a model.
            get { return _model.CancellationToken; }
        }

        protected AbstractSchedulerActionService(IRespinIntentBridgeFacade respinIntentBridge)
        {
            _respinIntentBridge = respinIntentBridge;
        }

        protected abstract IAnnouncement CreateAnnouncement(AnnouncementModel model);

        /// <summary>
        /// Sealed, so subclasses customise the action only through CreateAnnouncement and
        /// IsValidModel.
        /// </summary>
        protected sealed override void Start()
        {
            // References are resolved first, because even the missing-model path needs the
            // completion factory.
            GetReferences();

            _model = (AnnouncementModel)GetActionProperty(Exports.CoreActionModelPropertyName);
            if(_model == null)
            {
                // The model is null here, so the error result is created with a null model and
                // there is no announcement to clear.
                SetActionPropertyAndComplete((AnnouncementCompletionResult)_completionFactory.CreateErrorResult(null, AnnouncementErrorCodeEnum.MissingModel));
                return;
            }

            if(!IsValidModel(_model))
            {
                ReportError(AnnouncementErrorCodeEnum.InvalidAnnouncement);
                return;
            }

            // A token that is already cancelled ends the action before any scheduler is looked up.
            // That cancellation result goes through the general overload and dispatches no clear
            // intent.
            if(CancellationToken.IsCancellationRequested)
            {
                ReportCancellation();
                return;
            }

            ScheduleAnnouncement();
        }

        public void ReportSuccess(object successObject)
        {
            // Clearing comes before the result is stored and Success is signalled.
            DispatchClearAnnouncementIntent();

            AnnouncementCompletionResult announcementCompletionResult = _completionFactory.CreateSuccessResult(Model, successObject);
            SetActionPropertyAndComplete(announcementCompletionResult);
        }

        private void ReportError(AnnouncementErrorCodeEnum customErrorCode)
        {
            // CreateErrorResult yields an AnnouncementErrorResult, so this call picks the overload
            // that dispatches the clear intent first.
            AnnouncementErrorResult announcementErrorResult = _completionFactory.CreateErrorResult(Model, customErrorCode);
            SetActionPropertyAndComplete(announcementErrorResult);
        }

        void IAnnouncementContext.ReportError(object customErrorModel)
        {
            // Errors reported through the model's announcement context use the AnnouncementError
            // code and carry the caller's custom model.
            AnnouncementErrorResult announcementErrorResult = _completionFactory.CreateErrorResultWithCustomModel(Model, AnnouncementErrorCodeEnum.AnnouncementError, customErrorModel);
            SetActionPropertyAndComplete(announcementErrorResult);
        }

        private void SetActionPropertyAndComplete(AnnouncementErrorResult announcementErrorResult)
        {
            DispatchClearAnnouncementIntent();
            // The cast selects the general overload. Without it, this call would resolve to this
            // method again and recurse.
            SetActionPropertyAndComplete((AnnouncementCompletionResult)announcementErrorResult);
        }

        private void ScheduleAnnouncement()
        {
            string pipelineType = Model.PipelineType;
            // A null or empty pipeline type, or one whose configuration or scheduler cannot be
            // resolved, yields null here.
            _pipelineScheduler = _pipelineSchedulerRegistry.GetPipelineScheduler(pipelineType);
            if(_pipelineScheduler == null)
            {
                ReportError(AnnouncementErrorCodeEnum.InvalidScheduler);
                return;
            }

            // Set before the announcement is created. DefaultAnnouncementFactory.CreateDecorator
            // returns null for a model that has no context.
            Model.AnnouncementContext = new ActionAnnouncementContext(this);

            // Registered before scheduling, so a cancellation from here on clears the announcement
            // and reports a cancelled result.
            RegisterCancellationListeners();

            IAnnouncement announcement = CreateAnnouncement(Model);
            ScheduleAnnouncement(announcement);
        }

        private void RegisterCancellationListeners()
        {
            // A token that can never be cancelled gets no registration.
            if(!CancellationToken.CanBeCancelled)
            {
                return;
            }
            var cancelTokenRegistration = CancellationToken.Register(OnCancelRequested);
            DisposableContainer.Register(cancelTokenRegistration);
        }

        private void ScheduleAnnouncement(IAnnouncement announcement)
        {
            // If the subclass returns null, the action ends with InvalidAnnouncement.
            if(announcement == null)
            {
                ReportError(AnnouncementErrorCodeEnum.InvalidAnnouncement);
                return;
            }

            if(_pipelineScheduler == null)
            {
                Logger.Warn(Exports.RespinScheduleAnnouncementNoScheduler, Exports.CoreRegistrationFailedMessage, new object[] { _model.Name, TypeUtils.GetTypeName(GetType()) });
                return;
            }
            _pipelineScheduler.Schedule(announcement);
        }

        private void OnCancelRequested()
        {
            DispatchClearAnnouncementIntent();
            ReportCancellation();
        }

        private void ReportCancellation()
        {
            AnnouncementCompletionResult cancelResult = _completionFactory.CreateCancelledResult(Model);
            SetActionPropertyAndComplete(cancelResult);
        }

        private void DispatchClearAnnouncementIntent()
        {
            // The model's Id identifies what to clear, not an announcement's RequestId. It goes
            // into the intent as a string and to Remove as a Guid.
            Guid requestGuid = _model.Id;
            var clearAnnouncementIntent = new IntentModel(Exports.CoreClearAnnouncementsIntentName);
            clearAnnouncementIntent.Properties[Exports.CoreClearAnnouncementsIntentGuidPropertyName] = requestGuid.ToString();
            _respinIntentBridge.DispatchIntent(clearAnnouncementIntent);
            // Before a scheduler is resolved, for example on an invalid model or scheduler, the
            // intent is still dispatched but removal is skipped with a warning.
            if(_pipelineScheduler == null)
            {
                Logger.Warn(Exports.RespinRemoveAnnouncementNoScheduler, Exports.CoreRegistrationFailedMessage, new object[] { _model.Name, TypeUtils.GetTypeName(GetType()) });
                return;
            }
            _pipelineScheduler.Remove(requestGuid);
        }

        private void SetActionPropertyAndComplete(AnnouncementCompletionResult completionResult)
        {
            // The result is stored before completion is signalled. This lets callbacks wrapped by
            // DefaultAnnouncementFactory.BuildActionCompletion read it from the action.
            SetActionProperty(Exports.CoreScheduleAnnouncementCompletionResult, completionResult);
            NotifyCompletion(completionResult);
        }

        private void GetReferences()
        {
            _pipelineSchedulerRegistry = (IAnnouncementSchedulerRegistry)Container.GetService(typeof(IAnnouncementSchedulerRegistry));
            _completionFactory = (IAnnouncementCompletionFactory)Container.GetService(typeof(IAnnouncementCompletionFactory));
        }

        private void NotifyCompletion(AnnouncementCompletionResult completionResult)
        {
            var status = completionResult.Status;
            // Only Completed signals Success, and any other status signals Error.
            if(status == AnnouncementCompletionStatusEnum.Completed)
            {
                Success();
                return;
            }
            Error();
        }

        protected virtual bool IsValidModel(AnnouncementModel model)
        {
            // The default accepts every model. An override that returns false ends Start with
            // InvalidAnnouncement.
            return true;
        }
    }
}
