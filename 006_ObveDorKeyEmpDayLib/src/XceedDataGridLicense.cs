using Xceed.Wpf.DataGrid;
internal static class XceedDataGridLicense
{
    public static void Install()
    {
        // Must run before any Xceed grid is created. It is called from ObveDorKeyEmpDay's static
        // constructor.
        Licenser.LicenseKey = "YOUR_XCEED_LICENSE_KEY";
    }
}
