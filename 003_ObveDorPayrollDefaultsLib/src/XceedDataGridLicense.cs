/*
 * Sets the Xceed DataGrid license key, which GenerateWindow's static constructor does through
 * Install.
 */
using Xceed.Wpf.DataGrid;

#pragma warning disable CA1050
internal static class XceedDataGridLicense
{
    public static void Install()
    {
        Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
    }
}
#pragma warning restore CA1050
