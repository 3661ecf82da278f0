// Stand-in for the host framework's script compiler attributes; they only mark members and types.
namespace System
{
    [AttributeUsage(AttributeTargets.All)]
    public class ScriptNameAttribute : Attribute
    {
        public bool PreserveCase { get; set; }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.All)]
    public class ScriptImportAttribute : Attribute
    {
    }
}
