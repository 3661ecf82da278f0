/*
 * Creates the objects that run an announcement. It builds a model builder from a deep-cloned
 * configuration entry, an action model that schedules the announcement, and a decorator resolved
 * by alias. The action model carries the announcement model under the action-model property. The
 * model's success and error callbacks are wrapped so they receive the completion result that
 * AbstractSchedulerActionService stores on the action before it signals completion.
 */
using System;
using Ace.ActionsIntents.Actions;
using Ace.Announcements;
using Ace.Announcements.Completion;
using Ace.Announcements.Completion.Results;
using Ace.Announcements.Configuration;
using Ace.Announcements.Decorators;
using Ace.Announcements.Model;
using Ace.Announcements.Scheduling;

namespace Ace.Announcements.Presentation
{
    internal class DefaultAnnouncementFactory : IAnnouncementFactory
    {
        private readonly IAnnouncementConfigurationSource _announcementConfigurationSource;
        private readonly IServiceProvider _serviceProvider;
        private readonly IObjectCloner _objectCloner;

        public DefaultAnnouncementFactory(IAnnouncementConfigurationSource announcementConfigurationSource, IServiceProvider serviceProvider, IObjectCloner objectCloner)
        {
            _announcementConfigurationSource = announcementConfigurationSource;
            _serviceProvider = serviceProvider;
            _objectCloner = objectCloner;
        }

        // Looks up the announcement in the configuration and returns an announcement model builder which contains a complete model.
        public IAnnouncementModelBuilder GetAnnouncementBuilder(string announcementName)
        {
            // A null or empty name returns null, and so does a name that has no configuration
            // entry.
            if(string.IsNullOrEmpty(announcementName))
            {
                return null;
            }

            var announcementConfiguration = _announcementConfigurationSource.GetAnnouncement(announcementName);
            if(announcementConfiguration == null)
            {
                return null;
            }

            // Deep cloning gives the builder its own copy of the entry, so changes it makes do not
            // reach the entry kept by the configuration source. Later lookups of the same name
            // still see the original.
            var clonedAnnouncementConfiguration = (AnnouncementConfiguration)_objectCloner.DeepClone(announcementConfiguration);
            return new AnnouncementModelBuilder(clonedAnnouncementConfiguration, _serviceProvider);
        }

        // Creates an action to schedule the announcement.
        public ActionModel CreateScheduleAnnouncementActionModel(AnnouncementModel model)
        {
            // The model must not be null, because its properties and callbacks are read here. Its
            // properties become the action's starting properties.
            var actionModel = new ActionModel(Exports.CoreScheduleAnnouncementActionName, model.Properties.ToDictionary());
            actionModel.SuccessAction = BuildActionCompletion(model.OnSuccess);
            actionModel.ErrorAction = BuildActionCompletion(model.OnError);

            // The model is stored after construction, next to the copied properties.
            // AbstractSchedulerActionService.Start reads it from this key.
            actionModel.SetProperty(Exports.CoreActionModelPropertyName, model);
            return actionModel;
        }

        private static ActionCompletionDelegate BuildActionCompletion(AnnouncementCompletionDelegate announcementCompletionDelegate)
        {
            // A missing callback becomes an empty delegate, so the action always has non-null
            // success and error actions.
            if(announcementCompletionDelegate == null)
            {
                return model => { };
            }

            return model =>
            {
                // The cast expects an AnnouncementCompletionResult under the completion-result
                // key. AbstractSchedulerActionService.SetActionPropertyAndComplete stores one
                // there before signalling completion, and a value of another type throws.
                var announcementCompletionResult = (AnnouncementCompletionResult)model.GetProperty(Exports.CoreScheduleAnnouncementCompletionResult);
                announcementCompletionDelegate(announcementCompletionResult);
            };
        }

        // Creates a decorator from the type defined in the model or NULL if there isn't one.
        // Injects the model into the decorator.
        public AbstractAnnouncementDecorator CreateDecorator(AnnouncementModel model)
        {
            // A decorator needs a model, an announcement context and a non-empty decorator type.
            // The context is assigned in AbstractSchedulerActionService.ScheduleAnnouncement.
            if(!IsModelValidForDecorator(model))
            {
                return null;
            }

            // The "as" cast gives null when the alias resolves to something that is not an
            // AbstractAnnouncementDecorator. That null is returned, and no model is set on it.
            var decorator = _serviceProvider.GetAliasedService(model.DecoratorType) as AbstractAnnouncementDecorator;
            SetModelOnDecorator(model, decorator);
            return decorator;
        }

        private static bool IsModelValidForDecorator(AnnouncementModel model)
        {
            return model != null && model.AnnouncementContext != null && !string.IsNullOrEmpty(model.DecoratorType);
        }

        private static void SetModelOnDecorator(AnnouncementModel model, AbstractAnnouncementDecorator decorator)
        {
            if(decorator == null)
            {
                return;
            }

            decorator.Model = model;
        }
    }
}
