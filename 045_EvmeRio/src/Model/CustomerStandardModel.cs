/*
 * Serializable flat customer record that does not derive from BaseModel. XmlSerializer writes
 * element names exactly as the properties are spelled, mixed case included (Kontonr, postal_code),
 * so renaming a property changes the XML stored in the Data column.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;

namespace EvmeRio.Model
{
    [Serializable]
    public class CustomerStandardModel
    {
        public int? Kontonr { get; set; }
        public string Name { get; set; }
        public string address { get; set; }
        public string address2 { get; set; }
        public string postal_code { get; set; }
        public string city { get; set; }
        public string country_code { get; set; }
        public string country { get; set; }
        public string mailadr { get; set; }
        public string Web { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string MVANr { get; set; }
        public string Kommentar { get; set; }
    }
}
