/*
 * Builds the ActionServices manifest section. The section is a list with one ActionConfiguration.
 * That entry maps the schedule-announcement action name to the schedule-announcement service name.
 * It requires the action-model property and has no validators, no platform performer and no
 * default properties.
 */
using Ace.ActionsIntents.Actions;
using System;
using System.Collections.Generic;

namespace Ace.Announcements.Presentation
{
    internal static class ActionServicesManifest
    {
        [Library.Build.CompilerServices.Attributes.Manifest.ManifestSectionBuilder("ActionServices")]
        internal static Object CreateActionServices()
        {

            var actionServices = new List<ActionConfiguration>();
            actionServices.Add(ActionsServiceForScheduleAnnouncement());

            return actionServices;
        }

        private static ActionConfiguration ActionsServiceForScheduleAnnouncement()
        {
            var actionConfiguration = new ActionConfiguration();
            actionConfiguration.Name = Exports.CoreScheduleAnnouncementActionName;
            // This is the alias under which ContainerRegistration registers
            // ScheduleAnnouncementActionService.
            actionConfiguration.Performer = Exports.CoreScheduleAnnouncementServiceName;
            actionConfiguration.PlatformPerformer = null;
            // DefaultAnnouncementFactory.CreateScheduleAnnouncementActionModel sets this property
            // to the announcement model, and AbstractSchedulerActionService.Start reads it back.
            actionConfiguration.RequiredProperties = new string[] { Exports.CoreActionModelPropertyName };
            actionConfiguration.Validators = new string[] { };
            actionConfiguration.DefaultProperties = new Dictionary<string, Object>();
            return actionConfiguration;
        }
    }
}
