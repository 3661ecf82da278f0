// Stand-in for the host framework's logging, lifetime and variant types.
using System;

namespace Ace.Logging
{
    public interface ILogger
    {
        void Warn(string code, string message, object[] args);
    }

    public class ConsoleLogger : ILogger
    {
        public void Warn(string code, string message, object[] args)
        {
            Console.Error.WriteLine("warning " + code + ": " + string.Format(message, args));
        }
    }
}

namespace Ace.Core.Lifetime
{
    public interface ILifetimeManager : IDisposable
    {
    }
}

namespace Ace.Variants.Lifetime
{
    public class VariantLifetimeManagerConfiguration
    {
    }
}
