/*
 * Defines the filter contract: each named filter refers to a single manager and generates SQL text
 * with parameters. A manager is a disposable collection of filters that generates them all
 * together.
 */
namespace Fennotor.Common.Utils.Filters
{
    /// <summary>
    /// Grundlæggende filterhåndteringsklasser
    /// </summary>
    public interface ISqlFilter
    {
        string Name { get; set; }
        ISqlFilterManager Manager { get; set; }
        string Description { get; set; }

        ISqlGeneratedFilter Generate();
    }

    public interface ISqlFilterManager : System.Collections.Generic.ICollection<ISqlFilter>, System.IDisposable
    {
        // ### METHODS ###############################################
        SqlGeneratedFilterCollection Generate();
    }
}
