/*
 * Contract record for the import queue; nullable numbers let missing values stay null.
 */
using System;

namespace EvmeRio.Model
{
	[Serializable]
	public class OrderContractStandardModel
	{
		public int? id { get; set; }
		public string name { get; set; }
		public string systemstatus { get; set; }
		public string description { get; set; }
		public int? maincustomerno { get; set; }
		public int? caseworker { get; set; }
	}
}
