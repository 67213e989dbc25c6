using System.Windows;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.UserInterfaces.Settings
{
    /// <summary>
    /// Turns publishing on or off for the client: t..Company.PublishingOn, 1 or 0.
    /// </summary>
    public partial class PublishingPreferences : Window
    {
        public IUniClientConnection Connection { get; set; }

        public PublishingPreferences()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the setting was saved with OK.
        /// </summary>
        public new bool ShowDialog()
        {
            return base.ShowDialog() == true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            chkPublishingOn.IsChecked = Connection.GetSQLDefault<int>("SELECT PublishingOn FROM t..Company", 0) != 0;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            Connection.Execute("UPDATE t..Company SET PublishingOn = @1", chkPublishingOn.IsChecked == true ? 1 : 0);
            DialogResult = true;
        }
    }
}
