// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
// The licence key is only kept; nothing is made or checked.
namespace Xceed.Wpf.DataGrid
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}
