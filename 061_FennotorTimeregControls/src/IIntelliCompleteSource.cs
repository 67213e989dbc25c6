/*
 * Contract for looking up completion items for a key, capped by maxResults.
 */
using System.Collections.Generic;

namespace Fennotor.Timereg.Controls
{
    public interface IIntelliCompleteSource
    {
        IEnumerable<IntelliCompleteItem> Query(string key, int maxResults);
    }
}
