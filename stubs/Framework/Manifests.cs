// Stand-in for the host framework's library manifest types and the library context it hands to
// each initialiser.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Libraries.Build.Manifests
{
    public static class StringLibrary
    {
        public const string CausticOutputSectionName = "CausticOutput";
        public const string CausticNamespace = "Ace";
        public const string LibraryPropertiesSectionName = "LibraryProperties";
        public const string LibraryExportsSectionName = "Exports";
        public const string ManifestIntialisersSectionName = "Initialiser";
        public const string ManifestActionServicesSectionName = "ActionServices";
    }
}

namespace Ace.Manifests
{
    public class LibraryManifestLibraryProperties
    {
        public LibraryManifestLibraryProperties(string name, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; }

        public string Version { get; }
    }
}

namespace Ace.Library.Build.CompilerServices.Attributes
{
    [AttributeUsage(AttributeTargets.Method)]
    public class RegisterLibraryInitialiserAttribute : Attribute
    {
    }
}

namespace Ace.Library.Build.CompilerServices.Attributes.Manifest
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ManifestSectionBuilderAttribute : Attribute
    {
        public ManifestSectionBuilderAttribute(string sectionName)
        {
            SectionName = sectionName;
        }

        public string SectionName { get; }
    }
}

namespace Ace.Core
{
    public class CoreContext
    {
        public CoreContext(IServiceCollection container)
        {
            Container = container;
        }

        public IServiceCollection Container { get; }
    }
}

namespace Ace.Libraries
{
    public interface ILibraryContext
    {
        Ace.Core.CoreContext CoreContext { get; }
    }

    public interface ILibraryActivator
    {
        void SetContainer(IServiceCollection container);

        void Initialise();
    }
}
