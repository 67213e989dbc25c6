/*
 * Hosts the export window. At startup it loads the saved window layout and the last export folder
 * from user settings. When Run is pressed it copies the folder, file name and deduction choice
 * into MainViewModel. On close it writes the layout and folder back to settings. The view model
 * may change the folder and file name during a run, so both are read back into the text boxes
 * afterwards. Each handler catches its own exceptions and shows them in a message box.
 */
using System;
using System.Windows;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Common.Utils;
using Fennotor.Common.Utils.WPF;
using System.Windows.Controls;

namespace Fennotor.Timereg.PayrollExport.GUI
{
    public partial class MainForm : Window
    {
        readonly IUniClientConnection m_connection;
        readonly MainViewModel m_vm;
        protected GSSetting m_gsMainPath;
        protected GSSetting m_gsMainWindowPreferences;
        bool m_openfolder;

        // GSettings
        protected GSRoot m_UserGS;
        protected GSCategory m_WinGSC;

        /// <summary>
        /// Any exception here is only shown, so the settings fields can stay null afterwards, and
        /// Window_Closing checks them for that reason.
        /// </summary>
        public MainForm(IUniClientConnection conn, int id)
        {

            try
            {
                m_connection = conn;
                InitializeComponent();

                m_vm = new MainViewModel(m_connection, id);

                // GSettings
                m_UserGS = new GSRoot(m_connection, true, true);
                m_WinGSC = m_UserGS["PayrollExport_form"];
                m_gsMainWindowPreferences = m_WinGSC["WindowPreferences"];
                m_gsMainPath = m_WinGSC["Path"];

                // The stored layout is applied only when deserialization returns an object.
                WindowPreferences wp = SerializeUtils.FromXmlString<WindowPreferences>(m_gsMainWindowPreferences.Get(""));
                if (wp != null)
                    wp.Apply(this);

                Exportpath.Text = m_gsMainPath.Get("");
                LabelPayrollNumber.Content = "Lønnskjøringsnr " + id.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("MainForm constructor\n" + ex.Message);
            }
        }
        private void RunButton_Click(object sender, RoutedEventArgs e)
        {
            // Index 1 is the second entry added in CBtrekk_Loaded, and it needs an explicit Yes
            // before the run goes ahead.
            if (CBtrekk.SelectedIndex == 1) //Halvt trekk
                if (MessageBox.Show("Er du sikker på at du vil velge 'Halvt trekk'?", "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

            m_openfolder = CBopenfolder.IsChecked.GetValueOrDefault();
            try
            {
                m_vm.ExportPath = Exportpath.Text;
                m_vm.FileName = Filename.Text;
                // The combo box index goes through unchanged as the tax type, so 0 is the first
                // entry and 1 is the second.
                m_vm.TaxType = CBtrekk.SelectedIndex;
                bool ok = m_vm.Run();
                // Read back because MakePath may replace an empty or uncreatable folder with the
                // temp PayrollExport folder.
                Exportpath.Text = m_vm.ExportPath;
                if (m_openfolder && ok)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(m_vm.ExportPath);
                    }
                    catch
                    {
                        MessageBox.Show("Mappen har feil navn");
                    }
                }
                // After a run with a blank name, this shows the name the view model chose, such as
                // payroll.csv.
                if (Filename.Text == "")
                    Filename.Text = m_vm.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show("RunButton\n" + ex.Message);
            }
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void BrowserButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string sPath = "";

                System.Windows.Forms.FolderBrowserDialog FBD = new System.Windows.Forms.FolderBrowserDialog();
                // Cancelling leaves sPath empty, which clears the folder, so the next run falls
                // back to the temp folder.
                if (FBD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    sPath = FBD.SelectedPath;

                Exportpath.Text = sPath;
                m_vm.ExportPath = sPath;
            }
            catch (Exception ex)
            {
                MessageBox.Show("BrowserButton_Click\n" + ex.Message);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            WindowPreferences wp = new WindowPreferences(this);
            wp.Store(this);
            if (m_gsMainWindowPreferences != null)
                m_gsMainWindowPreferences.Set(SerializeUtils.ToXmlString<WindowPreferences>(wp));

            // An empty path is not saved, so the previously stored folder survives a cleared text
            // box.
            if (m_gsMainPath != null && Exportpath.Text != "")
                m_gsMainPath.Set(Exportpath.Text);
        }

        /// <summary>
        /// Fills the choices once the combo box loads, and their order fixes the TaxType values 0
        /// and 1.
        /// </summary>
        private void CBtrekk_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox).Items.Add("FullTrekk");
            (sender as ComboBox).Items.Add("Halvt Trekk");
            (sender as ComboBox).SelectedIndex = 0;
        }
    }
}
