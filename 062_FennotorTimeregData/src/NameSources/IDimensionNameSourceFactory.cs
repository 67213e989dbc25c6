/*
 * Creates a name source bound to one dimension type number.
 */
namespace Fennotor.Timereg.Data.NameSources
{
    public interface IDimensionNameSourceFactory
    {
        IDimensionNameSource CreateDimensionNameSource(int dimType);
    }
}
