/*
 * Lets a COM caller pass a connection handle through `us` and then start a separate executable
 * beside this assembly. Launch copies the connection's data source, credentials and client numbers
 * plus an employee string into PayrollUpdateArgs, serializes them to XML, AES-encrypts the XML
 * with key size 256 and passes the Base64 text as the command-line argument. `us` must be set
 * before Activate, ActivateWithEmployeeSelection or Launch, because Launch reads Connection.
 */
using Fennotor.Common.Utils;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Timereg.UserInterfaces.Payrolls;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace AlroNo
{
    [Guid("41197DA4-97BE-4A13-883A-A4CE076A1AB8")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PayrollCostUpdate
    {
        private IUniClientConnection Connection { get; set; }

        /// <summary>
        /// Looks for "&lt;simple name&gt;.dll" in this assembly's folder; returning null lets the
        /// runtime report the original load failure.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string assemblyPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), new AssemblyName(args.Name).Name + ".dll");
            try
            {
                return Assembly.LoadFrom(assemblyPath);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object us
        {
            get
            {
                return Connection.US;
            }

            set
            {
                // Replaces the whole connection, so later launches use the new handle's details.
                Connection = ConnectionHelper.CreateUniClientConnectionFromUS(value, null);
            }
        }

        public bool Activate()
        {
            // The handler is active only while Launch runs; removing it with a new delegate works
            // because delegates compare equal by target and method.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            Launch(string.Empty);
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            return true;
        }

        public bool ActivateWithEmployeeSelection(string empstring)
        {
            // Does not register the resolve handler that Activate adds.
            Launch(empstring);
            return true;
        }

        public void Launch(string employees)
        {
            string xmlArgs = SerializeUtils.ToXmlString(new PayrollUpdateArgs
            {
                ConnectionInfo = new UniConnectionInfo
                {
                    DataSource = Connection.DataSource,
                    UserID = Connection.UserID,
                    Password = Connection.Password,
                    UniUserID = Connection.UniUserID,
                    ClientNo = Connection.ClientNo,
                    ClientYear = Connection.ClientYear
                },
                Employees = employees
            });

            // Standard Base64, so the argument holds only letters, digits, '+', '/' and '='.
            var base64UrlEncoded = Convert.ToBase64String(CryptoUtils.EncryptAES(Encoding.UTF8.GetBytes(xmlArgs), PayrollUpdateArgs.Passphrase, 256));

            var exeFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ZalvoMex.exe");
            FileInfo fileInfo = new FileInfo(exeFilePath);

            if (!fileInfo.Exists)
            {
                throw new Exception($"ZalvoMex executable not found: {fileInfo.FullName}");
            }

            // Starts the process and returns without waiting for it to finish.
            Process.Start(exeFilePath, base64UrlEncoded);
        }
    }
}
