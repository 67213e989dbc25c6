/*
 * Shows a dialog where the user picks a number series from a combo box, and exposes the choice
 * through a public field. The constructor restores the window placement saved in per-user
 * settings, and closing writes the current placement back under the same setting. Callers read
 * NumberSerieChosen once the window has closed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fennotor.Interop.UniV3;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Interop.UniV3.GSettings;
using Fennotor.Common.Utils.WPF;
using Fennotor.Common.Utils;
using Fennotor.Interop.UniV3.Orders;
using System.Xml.XPath;
using System.Windows.Threading;

namespace Fennotor.Timereg.AddOrderToHours
{
	/// <summary>
	/// Interaction logic for OrderSeries.xaml
	/// </summary>
	public partial class OrderSeries : Window
	{
		private readonly IUniClientConnection Connection;

		// Hver enkelt bruger skal kunne have sine egne valg
		protected GSSetting gsMainWindowPreferences;

		/// <summary>
		/// Empty after the combo box loads, and set only when the button is clicked with a
		/// non-empty selection.
		/// </summary>
		public String NumberSerieChosen;

		protected GSRoot UserGS;
		protected GSCategory WinGSC;

		public OrderSeries(IUniClientConnection conn)
		{
			Connection = conn;
			InitializeComponent();

			UserGS = new GSRoot(Connection, true, true);
			WinGSC = UserGS["AddOrderToHours_OrderSeries"];

			gsMainWindowPreferences = WinGSC["WindowPreferences"];
			WindowPreferences winPref = SerializeUtils.FromXmlString<WindowPreferences>(gsMainWindowPreferences.Get(""));

			// A null result leaves the placement defined by the XAML in force.
			if (winPref != null)
			{
				winPref.Apply(this);
			}
		}

		private void CBnumserie_Loaded(object sender, RoutedEventArgs e)
		{
			var list = new NumberSerie(Connection);

			(sender as ComboBox).ItemsSource = list;

			if (list.Count() > 0)
			{
				(sender as ComboBox).SelectedIndex = 0;
			}

			// Cleared here so that closing without clicking the button leaves an empty choice.
			NumberSerieChosen = "";
		}

		private void NumberSerieBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// With nothing selected, this throws. The catch shows the message and the window
				// stays open.
				NumberSerieChosen = CBnumserie.SelectedItem.ToString();
				if (NumberSerieChosen != "")
				{
					Close();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("NumberSerieBtn_Click \n" + ex.Message);
			}
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			WindowPreferences winPref = new WindowPreferences(this);
			winPref.Store(this);

			// Writes to the same setting the constructor read, so the next opening restores this
			// placement.
			gsMainWindowPreferences.Set(SerializeUtils.ToXmlString<WindowPreferences>(winPref));
		}
	}
}
