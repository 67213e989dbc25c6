/*
 * Hosts a window for a payroll export, binding it to a view model and keeping the window layout,
 * export folder and ignore-rate choice in stored settings. Settings are read once in the
 * constructor after the view model is set as data context and written back when the window closes.
 * The run command calls the view model's Run and, if it succeeds and the user asked for it, opens
 * the export folder.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.IO;
using Fennotor.Connections.Uni;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.WPF;
using Fennotor.Interop.UniV3.GSettings;
using System.Windows.Forms;
using System.Windows.Input;
using System.Diagnostics;
using MessageBox = System.Windows.MessageBox;

namespace Fennotor.Timereg.PayrollExport.Unimicro;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow
{
    private readonly IUniConnectionInfo _uniConnectionInfo;

    private readonly MainViewModel _viewModel;

    private GSSetting _gsMainWindowPreferences;

    private GSSetting _gsMainPath;

    private GSSetting _gsIgnoreRate;

    public MainWindow(MainViewModel viewModel, IUniConnectionInfo uniConnectionInfo)
    {
        try
        {
            _viewModel = viewModel;
            _uniConnectionInfo = uniConnectionInfo;

            InitializeComponent();

            DataContext = _viewModel;

            // Any failure here is caught by the constructor's handler, so the settings fields can
            // stay null; SaveSettings checks for that.
            InitializeSettings();
        }
        catch (Exception exception)
        {
            MessageBox.Show("MainWindow constructor\n" + exception.Message);
        }
    }

    private void InitializeSettings()
    {
        var uniClientConnection = _uniConnectionInfo.CreateUniClientConnection();
        var gsRoot = new GSRoot(uniClientConnection, true, true);
        var gsCategory = gsRoot["PayrollExport_form"];

        _gsMainWindowPreferences = gsCategory["WindowPreferences"];
        _gsMainPath = gsCategory["Path"];
        _gsIgnoreRate = gsCategory["IgnoreRate"];

        var windowPreferences = _gsMainWindowPreferences.Get().FromXmlString<WindowPreferences>();
        // Deserialization may yield null, in which case the window keeps its default size and
        // position.
        windowPreferences?.Apply(this);

        _viewModel.ExportPath = _gsMainPath.Get();
        // Anything bool.TryParse rejects, such as an empty value, gives false; a stored "True"
        // gives true.
        _viewModel.IgnoreRate = bool.TryParse(_gsIgnoreRate.Get(), out var result) && result;
    }

    private void SaveSettings()
    {
        // Skips saving when loading failed earlier, since the setting handles were never created.
        if (_gsMainWindowPreferences == null || _gsMainPath == null || _gsIgnoreRate == null) return;

        var windowPreferences = new WindowPreferences(this);
        windowPreferences.Store(this);
        _gsMainWindowPreferences.Set(windowPreferences.ToXmlString());

        // A blank path is not written, so the last stored folder survives.
        if (!string.IsNullOrWhiteSpace(_viewModel.ExportPath)) _gsMainPath.Set(_viewModel.ExportPath);
        // Written as "True" or "False", which the loader's bool.TryParse reads back.
        _gsIgnoreRate.Set(_viewModel.IgnoreRate.ToString());
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void BrowserButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            using var folderDialog = new FolderBrowserDialog();
            var dialogResult = folderDialog.ShowDialog();
            // A cancelled dialog leaves the current export path unchanged.
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                _viewModel.ExportPath = folderDialog.SelectedPath;
            }
        }
        catch (Exception exception)
        {
            MessageBox.Show("BrowserButton_Click\n" + exception.Message);
        }
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
        SaveSettings();
    }

    private void RunCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
        // The command is always enabled; Run itself decides whether the export works.
        e.CanExecute = true;
    }

    private void RunCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        try
        {
            var result = _viewModel.Run();
            if (result && _viewModel.BrowseFolderAfterExport) {
                // Has its own handler so a failure opening the folder is reported apart from a
                // failure in the export itself.
                try {
                  Process.Start(_viewModel.ExportPath);
                } catch (FileNotFoundException) {
                    MessageBox.Show("Mappen har ugyldig navn");
                } catch (Exception exception) {
                    MessageBox.Show("Feil oppstod ved åpning av lagringsmappe\n" + exception.Message);
                }
            }
        }
        catch (Exception exception)
        {
            MessageBox.Show("RunButton\n" + exception.Message);
        }
    }
}
