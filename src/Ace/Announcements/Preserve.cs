/*
 * Declares an empty public class marked with the ScriptImport attribute.
 */
namespace Ace.Announcements
{
    [System.Runtime.CompilerServices.ScriptImport]
    public class Preserve
    {
    }
}
