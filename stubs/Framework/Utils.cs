// Stand-in for the host framework's utilities in namespace Ace: aliased lookups, array and type
// helpers and the object cloner (a deep copy through a JSON round trip).
using System;
using System.Text.Json;
using Ace.Container;
using Microsoft.Extensions.DependencyInjection;

namespace Ace
{
    public static class AliasedServiceProviderExtensions
    {
        /// <summary>
        /// Null for a null or unknown alias.
        /// </summary>
        public static object GetAliasedService(this IServiceProvider provider, string alias)
        {
            return alias == null ? null : ((IKeyedServiceProvider)provider).GetKeyedService(typeof(AliasedServiceMarker), alias);
        }

        public static T GetAliasedService<T>(this IServiceProvider provider, string alias) where T : class
        {
            return provider.GetAliasedService(alias) as T;
        }
    }

    public static class ArrayUtils
    {
        public static int GetLength(Array array)
        {
            return array == null ? 0 : array.Length;
        }
    }

    public static class TypeUtils
    {
        public static string GetTypeName(Type type)
        {
            return type.FullName;
        }
    }

    public interface IObjectCloner
    {
        object DeepClone(object source);
    }

    public class JsonObjectCloner : IObjectCloner
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public object DeepClone(object source)
        {
            return source == null ? null : JsonSerializer.Deserialize(JsonSerializer.Serialize(source, source.GetType(), Options), source.GetType(), Options);
        }
    }
}
