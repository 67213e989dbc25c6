using Fennotor.Connections.USInterop;
using Uni = Fennotor.Connections.Uni;

namespace Fennotor.Connections.USInterop {
	public static class USInteropExtensions {
		/// <summary>
		/// Create a US with the US Interop Library.
		/// </summary>
		/// <returns>A US object (USInteropLib.US).</returns>
		public static object CreateUS(this Uni.IUniConnectionInfo connectionInfo) {
			// A fresh factory per call, so each call re-reads the connection info and may query
			// the client year again.
			IUSFactory usFactory = new USInteropLibUSFactory(connectionInfo);
			return usFactory.CreateUS();
		}
	}
}
