using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CyteDex.GUI
{
    /// <summary>
    /// Lists the rows TransImport fetched and imports them on a background worker, with progress
    /// and each row's result in its ImportStatus column.
    /// </summary>
    public partial class MainWindow : Window
    {
        BackgroundWorker FetchWorker;
        BackgroundWorker ImportWorker;

        public TransImport TransImport { get; set; }

        public MainWindow()
        {
            ImportWorker = new BackgroundWorker();
            ImportWorker.WorkerSupportsCancellation = true;
            ImportWorker.DoWork += ImportWorker_DoWork;
            ImportWorker.RunWorkerCompleted += ImportWorker_RunWorkerCompleted;

            FetchWorker = new BackgroundWorker();
            FetchWorker.DoWork += FetchWorker_DoWork;
            FetchWorker.RunWorkerCompleted += FetchWorker_RunWorkerCompleted;

            InitializeComponent();
        }

        private void FetchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TransImport.FetchData();
        }

        private void FetchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ImportProgress.IsIndeterminate = false;
            ImportProgressText.Text = "";
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString(), "Something went wrong", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            TransImportGrid.ItemsSource = TransImport.CurrentData.DefaultView;
            TransImportGrid.IsEnabled = true;
        }

        private void ImportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var me = sender as BackgroundWorker;
            EventHandler<ImportProgressEventArgs> progresshandler = (object s, ImportProgressEventArgs ie) =>
            {
                if (me.CancellationPending)
                    ie.Cancel = true;
                var perc = (double)ie.RowsProcessed / (double)ie.RowsTotal * 100.0;
                var text = string.Format("{0:F0}% - Importerer rad {1} av {2}...", perc, ie.RowsProcessed, ie.RowsTotal);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ImportProgress.Value = perc;
                    ImportProgressText.Text = text;
                }));
            };

            TransImport.ImportProgress += progresshandler;
            try
            {
                TransImport.Import();
                e.Result = "Importering fullført.";
            }
            catch (CanceledException)
            {
                e.Cancel = true;
            }
            finally
            {
                TransImport.ImportProgress -= progresshandler;
            }
        }

        private void ImportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            TransImportGrid.IsReadOnly = false;
            if (e.Error != null)
            {
                ImportProgressText.Text = "";
                MessageBox.Show(e.Error.ToString(), "Something went wrong", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (e.Cancelled)
                ImportProgressText.Text = "Operasjon avbrutt.";
            else
            {
                ImportProgress.Value = 100;
                ImportProgressText.Text = (e.Result as string) ?? "";
            }
        }

        void FetchData()
        {
            // Only one background operation may run at a time.
            if (FetchWorker.IsBusy || ImportWorker.IsBusy)
                return;

            TransImportGrid.IsEnabled = false;
            ImportProgress.Value = 0;
            ImportProgress.IsIndeterminate = true;
            ImportProgressText.Text = "Laster inn data...";
            FetchWorker.RunWorkerAsync();
        }

        void ImportData()
        {
            if (FetchWorker.IsBusy || ImportWorker.IsBusy)
                return;
            if (TransImport.CurrentData == null || TransImport.CurrentData.Rows.Count < 1)
                return;

            // Commits a cell still being edited, then keeps rows unchanged while the worker reads them.
            TransImportGrid.CommitEdit(DataGridEditingUnit.Row, true);
            TransImportGrid.IsReadOnly = true;
            ImportProgress.Value = 0;
            ImportProgressText.Text = "Klargjør til operasjon...";
            ImportWorker.RunWorkerAsync();
        }

        private void TransImportGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyName == "ImportStatus")
                e.Column = new DataGridTextColumn { Header = e.Column.Header, IsReadOnly = true, Binding = new Binding(e.PropertyName) { Converter = new ImportStatusDisplayConverter(), Mode = BindingMode.OneWay } };
            else if (e.PropertyName != "IsSelected")
                e.Column.IsReadOnly = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FetchData();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            ImportWorker.CancelAsync();
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            FetchData();
        }

        private void Import_Click(object sender, RoutedEventArgs e)
        {
            ImportData();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            ImportWorker.CancelAsync();
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
