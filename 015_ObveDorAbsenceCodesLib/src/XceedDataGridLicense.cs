using Xceed.Wpf.DataGrid;

internal static class XceedDataGridLicense
{
    /// <summary>
    /// Must run before any DataGrid is created; ObveDorAbsenceCodes' static constructor calls it.
    /// </summary>
    public static void Install()
    {
        Licenser.LicenseKey = "YOUR-XCEED-DATAGRID-LICENSE-KEY";
    }
}
