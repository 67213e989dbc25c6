/*
 * Opens a transaction import for a COM caller, using the host object in us to build connection
 * info. Activate shows the import window in the calling process. Launch copies connection values
 * and the where filter into XML, AES-encrypts and Base64-encodes it, and starts CyteDex.exe beside
 * this assembly with that text.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Fennotor.Connections.USInterop;
using CyteDex;
using CyteDex.GUI;
using Fennotor.Common.Utils;

namespace CComCyteDexLib
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("60A06287-3826-4C35-B7FA-A12B8435D574")]
	public class TransImportCOM {
		/// <summary>
		/// Must be set before calling Activate or Launch, since both build their connection info
		/// from it.
		/// </summary>
		public object us { get; set; }

		public bool Activate( string where ) {
			// Without a host object, no connection can be built, so false reports that no window
			// was shown.
			if( us == null )
				return false;
			var connectionInfo = new USUniConnectionInfo( us );
			var TransImport = new TransImport( connectionInfo );
			TransImport.Where.Add( where );
			var gui = new TransImportGUI( connectionInfo, TransImport );
			gui.Show();
			return true;
		}

		public void Launch( string where ) {
			var connectionInfo = new USUniConnectionInfo( us );

			var args = new TransImportArgs {
				ConnectionInfo = new UniConnectionInfo {
					// environment might change while program is running
					DataSource = connectionInfo.DataSource,
					UserID = connectionInfo.UserId,
					Password = connectionInfo.Password,
					UniUserID = connectionInfo.UniUserId,
					ClientNo = connectionInfo.ClientNo,
					ClientYear = connectionInfo.ClientYear,
				},
				Where = where,
			};

			var argsString = args.ToXmlString();
			var encryptedBytes = CryptoUtils.EncryptAES( Encoding.UTF8.GetBytes( argsString ), TransImportArgs.EncryptionPassphrase, keySize: 256 );
			// Base64 turns the encrypted bytes into text that can be passed as the single
			// command-line argument.
			var encryptedString = Convert.ToBase64String( encryptedBytes );

			var assemblyDir = System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location );
			var exePath = System.IO.Path.Combine( assemblyDir, "CyteDex.exe" );
			var exeInfo = new System.IO.FileInfo( exePath );
			// Throws, so a missing executable reaches the caller instead of failing silently.
			if( exeInfo.Exists == false ) {
				throw new Exception( "CyteDex executable not found: " + exeInfo.FullName );
			}
			System.Diagnostics.Process.Start( exePath, encryptedString );
		}
	}
}
