using Ace.ActionsIntents.Actions;
using System;
using System.Collections.Generic;

namespace Ace.Announcements.Presentation
{
    /// <summary>
    /// Builds the action service section of the manifest, declaring the schedule announcement
    /// action.
    /// </summary>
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
            var actionCache = new ActionConfiguration();
            actionCache.Name = Exports.CoreScheduleAnnouncementActionName;
            // Performer refers to the aliased service name, so the action is resolved through the
            // alias registered at initialisation.
            actionCache.Performer = Exports.CoreScheduleAnnouncementServiceName;
            actionCache.PlatformPerformer = null;
            // The action needs the model property; CreateScheduleAnnouncementActionModel always
            // sets it.
            actionCache.RequiredProperties = new string[] { Exports.CoreActionModelPropertyName };
            actionCache.Validators = new string[] { };
            actionCache.DefaultProperties = new Dictionary<string, Object>();
            return actionCache;
        }
    }
}
