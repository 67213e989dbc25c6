/*
 * Order with a nested customer, which XmlSerializer writes as a child element.
 */
using System;

namespace EvmeRio.Model
{
	[Serializable]
	public class OrderBaseModel : BaseModel
	{
		public int? OrderId { get; set; }
		public string Name { get; set; }
		public CustomerBaseModel Customer { get; set; }
	}
}
