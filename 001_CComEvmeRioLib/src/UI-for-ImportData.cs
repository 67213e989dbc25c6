using EvmeRio;
using EvmeRio.GUI;
using Fennotor.Common.Utils;
using System;
using Xceed.Wpf.DataGrid;
using System.IO;
using System.Diagnostics;

#region ComInterface
namespace CComEvmeRioLib
{
    #region ComInterface
    /// <summary>
    /// Wrapper class to start import data form via COM connection; it uses the DataImporter class located in the 
    /// EvmeRio namespace in order to launch the form.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("60A06287-3826-4C35-B7FA-A12B8435D575")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TransImportDataCOM
    {
        #region Public members
        public object us
        {
            get { return Connection.US; }
            // The COM caller's session object is bound late through dynamic, and each assignment
            // replaces the current connection.
            set { this.Connection = Fennotor.Interop.UniV3.UserConnections.ConnectionHelper.CreateUniClientConnectionFromUS((dynamic)value); }
        }
        #endregion Public members

        #region Private members
        private Fennotor.Interop.UniV3.UserConnections.IUniClientConnection Connection { get; set; }
        #endregion Private members

        #region Public Methods

        /// <summary>
        /// Opens the data importer form in the current process.
        /// First step in this method is to check that a connection object
        /// to the database is set; after that, filtering is to be defined.
        /// Last, the DataImporter object is handed to the data importer form, which is shown.
        /// </summary>
        /// <param name="where">SQL sintax to send to the data importer</param>
        /// <returns>boolean value to represent if the data importer has been successfully activated</returns>
        public bool Activate(string where)
        {
            // Activate opens nothing and returns false until a session has been set through us.
            if (Connection == null)
            {
                return false;
            }

            DataImporter DataImporterModule = new DataImporter();
            DataImporterModule.Connection = Connection;

            // The filter is passed on as given, without any check.
            DataImporterModule.AdditionalFilter.Add(where);

            // initialize DataImporterForm
            TransImportDataGUI DataImporterForm = new TransImportDataGUI();
            DataImporterForm.Connection = Connection;
            DataImporterForm.TransImportData = DataImporterModule;

            DataImporterForm.Show();

            return true;
        }
        /// <summary>
        /// Starts EvmeRio.exe with the given filter.
        /// It serializes the args of the module to xml, encrypts them, encodes them in base64
        /// and passes them to EvmeRio.exe
        /// </summary>
        /// <param name="where">SQL language string to use to filter the dataImporter list</param>
        public void Launch(string where)
        {
            // serialize the args and encrypt in AES256
            var serializedArgs = SerializeUtils.ToXmlString(new TransImportArgs()
            {
                ConnectionInfo = new UniConnectionInfo()
                {
                    DataSource = Connection.DataSource,
                    UserID = Connection.UserID,
                    Password = Connection.Password,
                    UniUserID = Connection.UniUserID,
                    ClientNo = Connection.ClientNo,
                    ClientYear = Connection.ClientYear
                },
                Where = where
            });

            // The XML holds the database password, so it is encrypted before it leaves this
            // process. Base64 has no spaces or quotes, so it reaches the other program as one
            // command-line argument. That program must decrypt with the same passphrase and
            // 256-bit key size.
            var encryptedArgs = Convert.ToBase64String(CryptoUtils.EncryptAES(System.Text.Encoding.UTF8.GetBytes(serializedArgs), TransImportArgs.EncryptionPassphrase, 256));

            // The executable is looked for next to this assembly's file, not in the calling
            // process's working directory.
            var exePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "EvmeRio.exe");

            FileInfo exeFile = new FileInfo(exePath);
            // Checking first reports the full path searched, rather than leaving the error to
            // Process.Start.
            if (!exeFile.Exists)
            {
                throw new Exception("EvmeRio executable not found: " + exeFile.FullName);
            }

            // Launch returns once the process has started and does not wait for it to finish.
            Process.Start(exePath, encryptedArgs);
        }

        #endregion Public Methods
    }
    #endregion ComInterface
}
#endregion ComInterface
