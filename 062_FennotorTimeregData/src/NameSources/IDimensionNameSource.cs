/*
 * A name source that also reports which dimension type it serves.
 */
namespace Fennotor.Timereg.Data.NameSources
{
    public interface IDimensionNameSource : INameSource
    {
        int DimType { get; }
    }
}
