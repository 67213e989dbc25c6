/*
 * Sets the Xceed data grid license key when called.
 */
using Xceed.Wpf.DataGrid;

internal static class XceedDataGridLicense
{
    public static void Install()
    {
        Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
    }
}
