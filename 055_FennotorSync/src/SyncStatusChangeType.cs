/*
 * Kinds of status event: a whole run starting or ending, or one register step.
 */
namespace Fennotor.Sync
{
    public enum SyncStatusChangeType
    {
        SyncStart = 1,
        SyncComplete = 2,
        StepStart = 3,
        StepComplete = 4
    }
}
