using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MoDel.Data
{
    /// <summary>
    /// A cache of at most capacity entries that drops the least recently used entry when a new one
    /// does not fit. Missing entries are produced by the factory; a null from the factory is handed
    /// back but not cached, so the next request tries again.
    /// </summary>
    public class LruCache<TKey, TValue> where TValue : class
    {
        private readonly int _capacity;
        private readonly Func<TKey, Task<TValue>> _factory;
        private readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> _entries;
        // Most recently used first.
        private readonly LinkedList<KeyValuePair<TKey, TValue>> _usage = new LinkedList<KeyValuePair<TKey, TValue>>();
        private readonly object _sync = new object();

        public LruCache(int capacity, Func<TKey, Task<TValue>> factory)
        {
            if (capacity <= 0)
                throw new ArgumentOutOfRangeException(nameof(capacity));
            _capacity = capacity;
            _factory = factory;
            _entries = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>(capacity);
        }

        public async Task<TValue> GetOrCreate(TKey key)
        {
            if (TryGetValue(key, out var value))
                return value;

            value = await _factory(key);
            if (value != null)
                Put(key, value);
            return value;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (_sync)
            {
                if (_entries.TryGetValue(key, out var node))
                {
                    _usage.Remove(node);
                    _usage.AddFirst(node);
                    value = node.Value.Value;
                    return true;
                }
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Adds the value or replaces the one cached under the key; either way it becomes the most
        /// recently used.
        /// </summary>
        public void Put(TKey key, TValue value)
        {
            lock (_sync)
            {
                if (_entries.TryGetValue(key, out var existing))
                {
                    _usage.Remove(existing);
                    _entries.Remove(key);
                }
                else if (_entries.Count >= _capacity)
                {
                    var last = _usage.Last;
                    _usage.RemoveLast();
                    _entries.Remove(last.Value.Key);
                }

                var node = _usage.AddFirst(new KeyValuePair<TKey, TValue>(key, value));
                _entries[key] = node;
            }
        }

        public void Remove(TKey key)
        {
            lock (_sync)
            {
                if (_entries.TryGetValue(key, out var node))
                {
                    _usage.Remove(node);
                    _entries.Remove(key);
                }
            }
        }

        public void Clear()
        {
            lock (_sync)
            {
                _entries.Clear();
                _usage.Clear();
            }
        }
    }
}
