/*
 * Lists row states stored as short: Ready is zero, Imported is one, and every other state is
 * negative.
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
        Skipped = -4,
        PermanentlyFailed = -9
    };

}
