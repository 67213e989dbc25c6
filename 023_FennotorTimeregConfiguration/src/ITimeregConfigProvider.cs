/*
 * Defines the contract for supplying a TimeregConfig through one parameterless method.
 */
namespace Fennotor.Timereg.Configuration
{
    public interface ITimeregConfigProvider
    {
        TimeregConfig GetConfig();
    }
}
