// Stand-in for the host framework's property containers.
using System.Collections.Generic;
using System.Linq;

namespace Ace.Core.Collections
{
    public interface IReadOnlyProperties
    {
        Dictionary<string, object> ToDictionary();
    }

    public interface IProperties : IReadOnlyProperties
    {
        object this[string name] { get; set; }
    }

    /// <summary>
    /// Equal to another container holding the same keys with equal values.
    /// </summary>
    public class PropertiesContainer : IProperties
    {
        private readonly Dictionary<string, object> _properties;

        public PropertiesContainer(Dictionary<string, object> properties)
        {
            _properties = properties == null ? new Dictionary<string, object>() : new Dictionary<string, object>(properties);
        }

        public object this[string name]
        {
            get { return _properties.TryGetValue(name, out var value) ? value : null; }
            set { _properties[name] = value; }
        }

        public Dictionary<string, object> ToDictionary()
        {
            return new Dictionary<string, object>(_properties);
        }

        public override bool Equals(object obj)
        {
            return obj is PropertiesContainer other && other._properties.Count == _properties.Count
                && _properties.All(pair => other._properties.TryGetValue(pair.Key, out var value) && Equals(pair.Value, value));
        }

        public override int GetHashCode()
        {
            return _properties.Count;
        }
    }
}
