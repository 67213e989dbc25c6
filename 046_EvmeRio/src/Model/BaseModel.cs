/*
 * Empty serializable base shared by CustomerBaseModel and OrderBaseModel.
 */
using System;

namespace EvmeRio.Model
{
	[Serializable]
	public class BaseModel
	{
	}
}
