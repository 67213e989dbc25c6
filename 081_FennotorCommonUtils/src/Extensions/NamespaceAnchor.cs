namespace Fennotor.Common.Utils.Extensions
{
    /// <summary>
    /// 056's sync handlers import this namespace but call nothing from it; this empty class only
    /// makes the namespace exist so that their using directives compile.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
