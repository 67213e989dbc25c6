/*
 * Order-specific exception that carries only a message, derived from ApplicationException.
 */
using System;

namespace Fennotor.Interop.UniV3.Orders
{
	public class UniOrderException : ApplicationException
	{
		public UniOrderException(string message) : base(message) {}
	}
}
