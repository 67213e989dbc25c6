using Xceed.Wpf.DataGrid;

/// <summary>
/// Sets the process-wide Xceed license key; call before any DataGrid is created.
/// </summary>
static class XceedDataGridLicense
{
    /// <summary>
    ///     Installs the Xceed runtime license.
    /// </summary>
    public static void Install()
    {
        Licenser.LicenseKey = "XCEED-LICENSE-KEY";
    }
}
