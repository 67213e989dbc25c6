/*
 * Common contract that turns an integer key into a display name.
 */
namespace Fennotor.Timereg.Data.NameSources
{
    public interface INameSource
    {
        string GetName(int key);
    }
}
