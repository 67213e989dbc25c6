/// <summary>
/// Holds one version string that both assembly version constants reuse.
/// </summary>
internal static class ProjectVersion
{
    public const string FullVersion = "1.0.6";
    public const string AssemblyVersion = FullVersion;
    public const string AssemblyFileVersion = FullVersion;
}
