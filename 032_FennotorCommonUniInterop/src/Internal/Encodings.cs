/*
 * Provides one shared Windows-1252 encoding, which Normalize and UniCrypt use to map each
 * character to a single byte.
 */
using System.Text;

namespace Fennotor.Common.UniInterop.Internal
{
    // ReSharper disable once InconsistentNaming
    internal class Encodings
    {
        public static readonly Encoding Windows1252 = Encoding.GetEncoding("windows-1252");
    }
}
