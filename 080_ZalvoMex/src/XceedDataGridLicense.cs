/*
 * Sets the Xceed DataGrid license key through the library's static licenser.
 */
using System.Runtime.CompilerServices;
using Xceed.Wpf.DataGrid;

static class XceedDataGridLicense
{
    public static void Install()
    {
        Licenser.LicenseKey = // license
@"<xceed-license-key>";
    }
}
