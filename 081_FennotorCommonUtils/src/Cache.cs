using System;
using System.Collections.Concurrent;

namespace Fennotor.Common.Utils
{
    /// <summary>
    /// Values by key, fetched by FetchNewValue when a key is first read and again once its value
    /// is older than the lifetime given to the constructor.
    /// </summary>
    public abstract class Cache<TKey, TValue>
    {
        private readonly TimeSpan lifetime;
        private readonly ConcurrentDictionary<TKey, Entry> entries = new ConcurrentDictionary<TKey, Entry>();

        protected Cache(TimeSpan lifetime)
        {
            this.lifetime = lifetime;
        }

        protected abstract TValue FetchNewValue(TKey key);

        public TValue this[TKey key]
        {
            get
            {
                Entry entry;
                if (!entries.TryGetValue(key, out entry) || DateTime.UtcNow - entry.Fetched >= lifetime)
                {
                    entry = new Entry(FetchNewValue(key), DateTime.UtcNow);
                    entries[key] = entry;
                }
                return entry.Value;
            }
        }

        private class Entry
        {
            public readonly TValue Value;
            public readonly DateTime Fetched;

            public Entry(TValue value, DateTime fetched)
            {
                Value = value;
                Fetched = fetched;
            }
        }
    }
}
