/*
 * Opens database connections for a numbered client and wraps them in ClientConnection,
 * UniClientConnection or InstanceConnection objects. The UniClientConnection factories log on
 * through a COM admin object: either UniAdm after a KeyCard step, or UniCliAdm. They then ask that
 * object for a client US object, prepare it with SetupUS and attach it to the connection. SetupUS
 * has to run before the US is used for client queries, because it registers the "t" and "ty" SQL
 * names and sets the default database. Depending on the method and the step, a failure gives a
 * null return or an exception.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using MobileWorker.ComInterop;
using Fennotor.Interop.UniV3.UserConnections.Utils;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public static class ConnectionHelper
    {
        /// <summary>
        /// Passed as the first argument to KeyCard.Setup in both UniAdm logon paths. It is
        /// internal, so other types in this assembly can read it too.
        /// </summary>
        internal static string UNIPASS = "<KEYCARD_SETUP_PASSWORD>";

        /// <summary>
        /// Maps per-client SQL names, works out the sub-module and stores the module ids as
        /// properties on the US. Example: clientNo 7 and clientYear 3 map "t" to unit_7 and "ty" to
        /// unit_7_3.
        /// </summary>
        private static void SetupUS(dynamic us, int clientNo, int clientYear, int moduleId, int subModuleId)
        {
            dynamic usi = ComInterop.Wrap(us);

            usi.db.sqlnames.Add("unit_" + clientNo, "t");
            usi.db.sqlnames.Add("unit_" + clientNo + "_" + clientYear, "ty");

            // A negative id, such as the callers' default of -1, means look it up from the
            // client's company table. The query uses the "t" name registered just above, so it
            // must come after those Add calls.
            if (subModuleId < 0)
            {
                subModuleId = usi.db.GetSQL("Select BranchTypesRef as it from t..company", "it", 0);
            }

            usi.AddProp(moduleId, "module_id");
            usi.AddProp(subModuleId, "submodule_id");

            // Example: client 7 gets the default database uni_7.
            usi.db.Connection1.DefaultDatabase = "uni_" + clientNo;
            
        }

        /// <summary>
        /// Connects and returns null when Connect fails, without throwing. ApplicationName is only
        /// assigned when it is given, so otherwise the connection keeps its own default.
        /// </summary>
        public static ClientConnection CreateClientConnection(string dataSource, string userId, string password, int clientNo, int clientYear, int moduleId, int subModuleId = -1, string applicationName = null)
        {
            var cc = new ClientConnection();
            cc.DataSource = dataSource;
            cc.UserID = userId;
            cc.Password = password;
            cc.ClientNo = clientNo;
            cc.ClientYear = clientYear;
            cc.ModuleID = moduleId;
            cc.SubModuleID = subModuleId;
            if (applicationName != null)
            {
                cc.ApplicationName = applicationName;
            }

            if (!cc.Connect())
            {
                return null;
            }

            return cc;
        }

        /// <summary>
        /// Each failed step throws: an ApplicationException, or a LoginFailException when the logon
        /// is rejected. moduleId and subModuleId are not set on uni_cc here; SetupUS stores them on
        /// the US instead.
        /// </summary>
        public static UniClientConnection CreateUniClientConnection(string dataSource, string userId, string password, int clientNo, int clientYear, int moduleId, string uniUsername, string uniPassword, int subModuleId = -1, string applicationName = null)
        {
            var uni_cc = new UniClientConnection();
            uni_cc.DataSource = dataSource;
            uni_cc.UserID = userId;
            uni_cc.Password = password;
            uni_cc.ClientNo = clientNo;
            uni_cc.ClientYear = clientYear;
            if (applicationName != null)
            {
                uni_cc.ApplicationName = applicationName;
            }

            if (!uni_cc.Connect())
            {
                throw new ApplicationException("UniClientConnection.Connect() failed!");
            }

            // Same server and SQL credentials, but pointing at the uniadmin catalog; this string
            // is handed to the KeyCard object.
            var sb = new OleDbConnectionStringBuilder();
            sb.Provider = "SQLOLEDB";
            sb.DataSource = dataSource;
            sb["Initial Catalog"] = "uniadmin";
            sb["User ID"] = userId;
            sb["Password"] = password;

            var cs = sb.ToString();

            dynamic adm;
            ComUtils.CreateObject("UniAdmLib.UniAdm", out adm);

            dynamic logon;
            ComUtils.CreateObject("KeyCardLib.KeyCard", out logon);

            logon.Setup(UNIPASS, "", "");
            logon.SetProperty("provider", "SQLOLEDB");
            logon.SetProperty("connectstring", cs);
            logon.SetProperty("servername", dataSource);
            logon.SetProperty("user id", userId);
            logon.SetProperty("password", password);

            // The string from GetCard is passed by ref to LogInn as err, so LogInn can replace it.
            string err = logon.GetCard();

            if (!adm.LogInn(uniUsername, uniPassword, ref err))
            {
                throw new LoginFailException(uniUsername, adm.m_error);
            }

            var us = adm.MakeClientUS(uni_cc.ClientYear, uni_cc.ClientNo);
            if (us == null)
            {
                throw new ApplicationException(string.Format("MakeClientUS() failed on client {0}, year {1}: {2}", uni_cc.ClientNo, uni_cc.ClientYear, adm.m_error));
            }

            SetupUS(us, clientNo, clientYear, moduleId, subModuleId);

            // A constant query run through the prepared US; any result other than 42 means the US
            // cannot run queries.
            if (us.db.getsql("SELECT 42 AS it", "it", -1) != 42)
            {
                throw new ApplicationException("Uni US apears to be broken.");
            }

            uni_cc.US = us;

            return uni_cc;
        }

        /// <summary>
        /// Same flow as CreateUniClientConnection, except that server and credentials are parsed
        /// from a connection string whose provider and catalog are forced to SQLOLEDB and uniadmin.
        /// Failures here return null, except a rejected logon, which still throws
        /// LoginFailException.
        /// </summary>
        public static UniClientConnection CreateUniClientConnectionFromCS(string connectionString, int clientNo, int clientYear, int moduleId, string uniUsername, string uniPassword, int subModuleId = -1, string applicationName = null)
        {
            var sb = new OleDbConnectionStringBuilder(connectionString);
            sb.Provider = "SQLOLEDB";
            sb["Initial Catalog"] = "uniadmin";

            var dataSource = sb.DataSource;
            // If the User ID or Password key is missing, the value is null and is passed on as is
            // to the connection and to the KeyCard object.
            var userId = sb.ContainsKey("User ID") ? sb["User ID"].ToString() : null;
            var password = sb.ContainsKey("Password") ? sb["Password"].ToString() : null;

            var uni_cc = new UniClientConnection();
            uni_cc.DataSource = dataSource;
            uni_cc.UserID = userId;
            uni_cc.Password = password;
            uni_cc.ClientNo = clientNo;
            uni_cc.ClientYear = clientYear;

            if (applicationName != null)
            {
                uni_cc.ApplicationName = applicationName;
            }

            if (!uni_cc.Connect())
            {
                return null;
            }

            dynamic adm;
            ComUtils.CreateObject("UniAdmLib.UniAdm", out adm);

            dynamic logon;
            ComUtils.CreateObject("KeyCardLib.KeyCard", out logon);

            logon.Setup(UNIPASS, "", "");
            logon.SetProperty("provider", sb.Provider);
            logon.SetProperty("connectstring", sb.ToString());
            logon.SetProperty("servername", dataSource);
            logon.SetProperty("user id", userId);
            logon.SetProperty("password", password);

            string err = logon.GetCard();

            if (!adm.LogInn(uniUsername, uniPassword, ref err))
            {
                throw new LoginFailException(uniUsername, adm.m_error);
            }

            var us = adm.MakeClientUS(uni_cc.ClientYear, uni_cc.ClientNo);
            if (us == null)
            {
                return null;
            }

            SetupUS(us, clientNo, clientYear, moduleId, subModuleId);

            if (us.db.getsql("SELECT 42 AS it", "it", -1) != 42)
            {
                return null;
            }

            uni_cc.US = us;

            return uni_cc;
        }

        /// <summary>
        /// Copies server, user and password from us.db into an InstanceConnection and connects. A
        /// null us or a failed Connect returns null. Unlike the Uni variant, us is used without
        /// ComInterop.Wrap.
        /// </summary>
        public static IInstanceConnection CreateInstanceConnectionFromUS(dynamic us, string applicationName = null)
        {
            if (us == null)
            {
                return null;
            }

            dynamic usi = us;
            var cc = new InstanceConnection
            {
                DataSource = usi.db.serverName,
                UserID = usi.db.user,
                Password = usi.db.pwd,
            };

            if (applicationName != null)
            {
                cc.ApplicationName = applicationName;
            }

            if (!cc.Connect())
            {
                return null;
            }

            return cc;
        }

        /// <summary>
        /// Builds a connection around an existing US, copying server and credentials from its db.
        /// The client number and year come from the US properties client_number and client_year
        /// rather than from parameters.
        /// </summary>
        public static UniClientConnection CreateUniClientConnectionFromUS(dynamic us, string applicationName = null)
        {
            if (us == null)
            {
                return null;
            }

            dynamic usi = ComInterop.Wrap(us);
            var uni_cc = new UniClientConnection
            {
                DataSource = usi.db.serverName,
                UserID = usi.db.user,
                Password = usi.db.pwd,
            };

            // US has to be assigned before the GetProp calls below, since they read the client
            // number and year from it.
            uni_cc.US = usi;

            if (applicationName != null)
            {
                uni_cc.ApplicationName = applicationName;
            }

            uni_cc.ClientNo = uni_cc.GetProp<int>("client_number", -1);
            uni_cc.ClientYear = uni_cc.GetProp<int>("client_year", -1);

            if (!uni_cc.Connect())
            {
                return null;
            }

            return uni_cc;
        }

        /// <summary>
        /// Calls LogOnDirect only when both uniUsername and uniPassword are non-null; otherwise it
        /// calls LogOn with no arguments. In both cases, on failure the admin object's m_error goes
        /// into the LoginFailException.
        /// </summary>
        public static UniClientConnection CreateUniClientConnectionFromUniLogin(int clientNo, int clientYear, int moduleId, int subModuleId = -1, string uniUsername = null, string uniPassword = null, string applicationName = null)
        {
            dynamic uniCliAdm;
            ComUtils.CreateObject("UniCliAdmLib.UniCliAdm", out uniCliAdm);            

            if (uniUsername != null && uniPassword != null)
            {
                if (!uniCliAdm.LogOnDirect(uniUsername, uniPassword))
                {
                    throw new LoginFailException(uniUsername, uniCliAdm.m_error);
                }
            }
            else
            {
                if (!uniCliAdm.LogOn())
                {
                    throw new LoginFailException(uniUsername, uniCliAdm.m_error);
                }
            }

            // The US is prepared here with the given ids, and CreateUniClientConnectionFromUS then
            // reads the client number and year back from its properties to fill the connection.
            var us = uniCliAdm.MakeClientUS(clientYear, clientNo);
            SetupUS(us, clientNo, clientYear, moduleId, subModuleId);

            return CreateUniClientConnectionFromUS(us, applicationName);
        }
    }
}
