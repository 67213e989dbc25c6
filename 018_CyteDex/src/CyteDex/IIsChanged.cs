/*
 * Defines a contract for objects exposing a flag that callers can both read and set.
 */
namespace CyteDex
{
    public interface IIsChanged
    {
        bool IsChanged { get; set; }
    }
}
