/*
 * Holds one invoice group row: its ids, client year, invoice mode, status name, creation time and
 * who registered it.
 */
using System;

namespace ObveDorOrderInvoiceGroupsLib
{
    public class InvoiceGroupRecord
    {
        public int GroupId { get; set; }
        public int InvoiceGroup { get; set; }
        public int ClientYear { get; set; }
        public int InvoiceMode { get; set; }
        public string StatusName { get; set; }
        public DateTime Created { get; set; }
        public string RegisteredBy { get; set; }
    }
}
