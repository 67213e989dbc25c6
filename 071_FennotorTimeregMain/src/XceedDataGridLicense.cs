/// <summary>
/// Sets the Xceed DataGrid license key; Bootstrapper's static constructor calls Install once.
/// </summary>
static class XceedDataGridLicense
{
    public static void Install()
    {
        Xceed.Wpf.DataGrid.Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
    }
}
