/*
 * COM-callable entry point that opens a modal window for a group, built on connection info
 * wrapping the host-supplied us object. While the window is open, missing assemblies are loaded
 * from this assembly's folder. Errors are shown in a message box instead of reaching the COM
 * caller.
 */
namespace ObveDorPayrollExportUnimicroLib;

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.IO;

using Fennotor.Connections.USInterop;
using Fennotor.Timereg.PayrollExport.Unimicro;
using System.Linq.Expressions;

[ComVisible(true)]
[Guid("D5CB3B3D-1B65-4486-A4BC-F8F34F83CBFF")]
[ClassInterface(ClassInterfaceType.None)]
public class UMExportHandler
{

    /// <summary>
    /// Assign before calling Run, which passes it into the connection info.
    /// </summary>
    public object us { get; set; }

    public void Run(int groupId)
    {
        AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        try
        {
            var connInfo = new USUniConnectionInfo(us);
            var wdw = new MainWindow(new MainViewModel(connInfo, groupId), connInfo);
            wdw.ShowDialog();
        }
        catch (Exception e)
        {
            MessageBox.Show($"En uventet feil oppstod:\n{e}");
        }
        finally
        {
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
        }
    }

    private Assembly? CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
    {
        var assemblyPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!, new AssemblyName(args.Name).Name + ".dll");
        try
        {
            return Assembly.LoadFrom(assemblyPath);
        }
        catch (Exception)
        {
            // Returning null lets the runtime report the unresolved load as usual.
            return null;
        }
    }

}
