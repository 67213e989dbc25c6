// Stand-in for the coclass interface c_text of the TEXTLib COM type library (Uni's text grid component),
// which an interop assembly would embed beside 049's Ic_text. Compiled into Backend (Backend.csproj),
// since it derives from 049's Ic_text; the component itself is COM and does not exist here.
using System.Runtime.InteropServices;

namespace TEXTLib
{
	[ComImport, Guid("7AE1DB6D-57CD-11D2-8B95-00C0F69079F5")]
	public interface c_text : Ic_text
	{
	}
}
