/// <summary>
/// Holds version strings as constants; AssemblyVersion keeps only major and minor.
/// </summary>
internal static class ProjectVersion
{
    public const string FullVersion = "1.0.5";
    public const string AssemblyVersion = "1.0";
    public const string AssemblyFileVersion = "1.0.5";
}
