/*
 * Flat customer record meant to be stored as XML in Import_Data.Data. XmlSerializer writes each
 * public property as an element with the same name, keeping the mixed casing used here.
 */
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
