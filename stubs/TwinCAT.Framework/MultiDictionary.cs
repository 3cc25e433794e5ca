// Stand-in for the host framework's multi-map (TwinCAT.MultiDictionary).
using System.Collections.Generic;

namespace TwinCAT
{
    /// <summary>A dictionary that keeps every value added under a key, in order of adding.</summary>
    public class MultiDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, List<TValue>> _dict = new();

        public void Add(TKey key, TValue value)
        {
            if (!_dict.TryGetValue(key, out var list))
                _dict.Add(key, list = new List<TValue>());
            list.Add(value);
        }

        /// <summary>The values under the key, or null if there are none.</summary>
        public ICollection<TValue> Lookup(TKey key) => _dict.TryGetValue(key, out var list) ? list.AsReadOnly() : null;

        public bool ContainsKey(TKey key) => _dict.ContainsKey(key);

        /// <summary>Removes the key with all its values.</summary>
        public bool Remove(TKey key) => _dict.Remove(key);

        /// <summary>Removes one value under the key, and the key once it holds none.</summary>
        public bool Remove(TKey key, TValue value)
        {
            if (!_dict.TryGetValue(key, out var list) || !list.Remove(value))
                return false;
            if (list.Count == 0)
                _dict.Remove(key);
            return true;
        }

        public void Clear() => _dict.Clear();
    }
}
