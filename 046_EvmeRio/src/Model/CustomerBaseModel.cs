/*
 * Minimal customer reference that OrderBaseModel nests as its Customer property.
 */
using System;

namespace EvmeRio.Model
{
	[Serializable]
	public class CustomerBaseModel : BaseModel
	{
		public int CustomerId { get; set; }
		public string CustomerName { get; set; }
	}
}
