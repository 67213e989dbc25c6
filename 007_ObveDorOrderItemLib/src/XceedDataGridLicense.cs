/*
 * Sets the Xceed data grid licence key in one call.
 */
using Xceed.Wpf.DataGrid;

internal static class XceedDataGridLicense
{
    public static void Install()
    {
        Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
    }
}
