/*
 * Provides the library's startup entry. The Initialiser manifest section returns
 * InitialiseLibrary. That method registers the aliased container services, then gives an
 * AnnouncementLibraryActivator the same core container and initialises it.
 */
using System;
using Ace.Core;
using Ace.Libraries;
using Ace.Library.Build.CompilerServices.Attributes;
using Ace.Library.Build.CompilerServices.Attributes.Manifest;

namespace Ace.Announcements.Presentation
{
    internal class LibraryInitialiser
    {
        [RegisterLibraryInitialiserAttribute]
        public static void InitialiseLibrary(ILibraryContext context)
        {
            ContainerRegistration.RegisterContainerServices(context.CoreContext.Container);
            ILibraryActivator activator = new AnnouncementLibraryActivator();
            // The alias registration and the activator both work on context.CoreContext.Container.
            activator.SetContainer(context.CoreContext.Container);

            activator.Initialise();
        }
    }

    internal static class InitialiserManifest
    {
        [ManifestSectionBuilder("Initialiser")]
        internal static Action<ILibraryContext> CreateInitialiser()
        {
            return LibraryInitialiser.InitialiseLibrary;
        }
    }
}
