/*
 * Short-backed row status codes: zero ready, one imported, negatives other outcomes.
 */
namespace CyteDex
{
    public enum TransRowStatus : short
    {
        Ready = 0,
        Imported = 1,
        Failed = -1,
        Processing = -2,
        GroupsLocked = -3,
        Skipped = -4
    }
}
