/*
 * Order line record for the import queue. Quantity and price are nullable floats and the numeric
 * references are nullable ints, so any of them can be absent.
 */
using System;

namespace EvmeRio.Model
{
	[Serializable]
	public class OrderProductStandardModel
	{
		public int? ordrenr { get; set; }
		public int? kundenr { get; set; }
		public string varenr { get; set; }
		public string varetekst { get; set; }
		public float? antall { get; set; }
		public float? pris { get; set; }
		public int? trackingid { get; set; }
		public int? lager { get; set; }
		public string itemnr { get; set; }
	}
}
