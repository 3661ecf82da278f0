/*
 * Assembles the library manifest as a dictionary keyed by section name. The constructor fills the
 * output-namespace, library-properties and exports sections. Build then adds the initialiser and
 * action-services sections and returns the same dictionary.
 */
using System.Collections.Generic;
using Ace.Libraries.Build.Manifests;
using Ace.Announcements.Presentation;

namespace Ace
{
    internal class ManifestBuilder
    {
        private readonly Dictionary<string, object> _manifestDestination;

        public ManifestBuilder(string name, string version, object exports)
        {
            _manifestDestination = new Dictionary<string, object>();
            _manifestDestination[StringLibrary.CausticOutputSectionName] = StringLibrary.CausticNamespace;
            _manifestDestination[StringLibrary.LibraryPropertiesSectionName] = new Ace.Manifests.LibraryManifestLibraryProperties(name, version);
            _manifestDestination[StringLibrary.LibraryExportsSectionName] = exports;
        }

        [System.ScriptNameAttribute(PreserveCase = true)]
        public Dictionary<string, object> Build()
        {
            // Build writes into the dictionary it keeps, so every call rebuilds these two sections
            // and returns the same instance rather than a copy.
            _manifestDestination[StringLibrary.ManifestIntialisersSectionName] = InitialiserManifest.CreateInitialiser();
            _manifestDestination[StringLibrary.ManifestActionServicesSectionName] = ActionServicesManifest.CreateActionServices();
            return _manifestDestination;
        }
    }
}
