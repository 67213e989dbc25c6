namespace Fennotor.Connections.USInterop {
	/// <summary>
	/// A Fennotor Interop Library US factory.
	/// </summary>
	public interface IUSFactory {
		/// <summary>
		/// Create a US object (USInteropLib.US).
		/// </summary>
		/// <returns>A US object (USInteropLib.US).</returns>
		object CreateUS();
	}
}
