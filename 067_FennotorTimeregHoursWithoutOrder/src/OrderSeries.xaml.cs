/*
 * Modal dialog in which the user picks a number series name; the caller reads NumberSerieChosen
 * after ShowDialog returns.
 */
using Fennotor.Connections.Uni;
using Fennotor.Interop.UniV3.UserConnections;
using System.Windows;
using System.Windows.Controls;

namespace Fennotor.Timereg.HoursWithoutOrder
{
    /// <summary>
    /// Interaction logic for OrderSeries.xaml
    /// </summary>
    public partial class OrderSeries : Window
    {
        private readonly IUniClientConnection Connection;
        /// <summary>
        /// Stays null if the window is closed without a valid pick.
        /// </summary>
        public string NumberSerieChosen;

        public OrderSeries(IUniClientConnection conn)
        {
            Connection = conn;
            InitializeComponent();
        }

        /// <summary>
        /// Each time the combo box loads, a new NumberSerie runs its query again.
        /// </summary>
        private void CBnumserie_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox).ItemsSource = new NumberSerie(Connection);
        }

        private void NumberSerieBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no selection, SelectedItem is null and the resulting exception is
                // swallowed, so the dialog stays open; an empty name also keeps it open.
                NumberSerieChosen = CBnumserie.SelectedItem.ToString();
                if (NumberSerieChosen != "")
                    Close();
            }
            catch { }
        }
    }
}
