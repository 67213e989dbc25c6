/*
 * Wraps an abstract lookup, DoQuery, in a per-key cache. Query returns the stored array while it
 * is under five minutes old; otherwise it calls DoQuery, keeps at most maxResults items and stores
 * them with a new expiry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fennotor.Timereg.Controls
{
    public abstract class CachingIntelliCompleteSource : IIntelliCompleteSource
    {
        private readonly Dictionary<string, CachedResult> cachedResults = new Dictionary<string, CachedResult>();

        private class CachedResult
        {
            public CachedResult(IntelliCompleteItem[] results, DateTime validUntil)
            {
                Items = results;
                ValidUntil = validUntil;
            }

            public IntelliCompleteItem[] Items { get; }
            public DateTime ValidUntil { get; }
        }

        public IEnumerable<IntelliCompleteItem> Query(string key, int maxResults)
        {
            if (cachedResults.ContainsKey(key))
            {
                var cachedResult = cachedResults[key];
                if (cachedResult.ValidUntil > DateTime.Now)
                    return cachedResult.Items;
            }

            var result = DoQuery(key, maxResults)
                .Take(maxResults)
                .ToArray();

            // Entries are keyed by key alone, so another maxResults within five minutes gets this
            // same array; expired entries are overwritten here, never otherwise removed.
            cachedResults[key] = new CachedResult(result, DateTime.Now.AddMinutes(5));
            
            return result;
        }

        protected abstract IEnumerable<IntelliCompleteItem> DoQuery(string key, int maxResults);
    }
}
