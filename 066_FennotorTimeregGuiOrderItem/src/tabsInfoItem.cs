/*
 * Holds one order line as shown in the grid: its item number, text, order number, ordered
 * quantity, and the amounts worked and remaining derived from the booking sums.
 */
namespace Fennotor.Timereg.Gui.OrderItem
{
    class tabsInfoItem
    {
        public tabsInfoItem(string itemNr, string varetekst, int anbudtype, decimal antallFraItem, double amountWorked, double amountRemaining, int ordrenr)
        {
            ItemNr = itemNr;
            Varetekst = varetekst;
            Ordrenr = ordrenr;
            AntallFraItem = antallFraItem;
            AmountWorked = amountWorked;
            AmountRemaining = amountRemaining;
            Anbudtype = anbudtype;
        }

        public string ItemNr { get; set; }
        public string Varetekst { get; set; }
        public int Ordrenr { get; set; }
        /// <summary>
        /// The ordered quantity is kept as a decimal, while the two booked figures are doubles.
        /// </summary>
        public decimal AntallFraItem { get; set; }
        public double AmountWorked { get; set; }
        public double AmountRemaining { get; set; }
        public int Anbudtype { get; set; }
    }
}
