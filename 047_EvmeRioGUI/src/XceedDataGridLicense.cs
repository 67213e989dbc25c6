/// <summary>
/// Assigns the Xceed DataGrid licenser's static license key when called.
/// </summary>
internal static class XceedDataGridLicense
{
    public static void Install()
    {
        Xceed.Wpf.DataGrid.Licenser.LicenseKey = "<XCEED-DATAGRID-LICENSE-KEY>";
    }
}
