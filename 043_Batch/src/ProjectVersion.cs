/// <summary>
/// Holds the project's version strings as compile-time constants, in two-part and three-part forms.
/// </summary>
internal static class ProjectVersion 
{
	public const string FullVersion = "1.1.0";
	public const string AssemblyVersion = "1.1";
	public const string AssemblyFileVersion = "1.1.0";
}
