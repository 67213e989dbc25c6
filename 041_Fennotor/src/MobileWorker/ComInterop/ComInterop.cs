using System;
using System.Runtime.InteropServices;

namespace MobileWorker.ComInterop {
	internal static class ComInterop {
		public static object CreateObject(string progId) {
			// Get COM type from ProgID
			Type comType;
			try {
				// Passing true makes an unregistered ProgID throw instead of returning null, so
				// the catch below sees that case too.
				comType = Type.GetTypeFromProgID(progId, true);
			} catch(COMException ex) {
				throw new ComInteropException("Could not get type from ProgID: " + progId + "!", ex);
			} catch(NotImplementedException) {
				// No COM (Mono): the class named by the ProgID, from the assembly named as its type library.
				comType = System.Reflection.Assembly.Load(progId.Split('.')[0]).GetType(progId, true);
			}

			// Instantiate COM object
			object comObj;
			try {
				comObj = Activator.CreateInstance(comType);
			} catch(Exception ex) {
				throw new ComInteropException("Error instantiating object of type " + comType.FullName +
				                              " (from ProgID: " + progId + ")!", ex);
			}
			return comObj;
		}

		public static object Wrap(object obj) {
			return obj;
		}
	}
}
