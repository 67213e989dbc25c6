using Fennotor.Connections.Uni;

namespace Fennotor.Connections.USInterop {
	/// <summary>
	/// A Fennotor Interop Library US factory.
	/// Factory contract that also exposes client info via IUniClientInfo.
	/// </summary>
	public interface IUSFactory : IUniClientInfo {
		/// <summary>
		/// Create a US object (USInteropLib.US).
		/// Returns an untyped object; callers must cast it themselves.
		/// </summary>
		/// <returns>A US object (USInteropLib.US).</returns>
		object CreateUS();
	}
}
