using System;
using MobileWorker.ComInterop;
using Fennotor.Connections.Uni;

namespace Fennotor.Connections.USInterop {
	public static class USInterop {
		/// <summary>
		/// Create a connection factory based on the information of a Fennotor US object.
		/// </summary>
		/// <param name="us">A Fennotor US object (USInteropLib.US).</param>
		/// <returns>A connection factory based on the information of a Fennotor US object.</returns>
		public static IFennotorUniConnectionFactory CreateConnectionFactoryFromUS(object us) {
			// Checked up front so a null object fails here rather than deeper in the connection
			// info.
			if(us == null)
				throw new ArgumentNullException(nameof(us));
			// The connection details are read from the US object and handed to a new factory.
			IUniConnectionInfo connectionInfo = new USUniConnectionInfo(us);
			return new FennotorUniConnectionFactory(connectionInfo);
		}
	}
}
