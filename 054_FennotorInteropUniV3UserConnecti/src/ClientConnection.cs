using System;
using Fennotor.Common.Utils;
using System.Data.SqlClient;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public class ClientConnection : InstanceConnection, Fennotor.Interop.UniV3.UserConnections.IClientConnection
    {
        public virtual int ClientNo { get; set; }
        public virtual int ClientYear { get; set; }
        public virtual int ModuleID { get; set; }
        /// <summary>
        /// A negative value means the branch type is read from the client's t. database during
        /// Connect.
        /// </summary>
        public virtual int SubModuleID { get; set; }

        public ClientConnection()
        {
        }

        public ClientConnection(string dataSource, string userId, string password,
            int clientNo, int clientYear, int moduleId, int subModuleId = -1, string applicationName = null)
            : base(dataSource, userId, password, applicationName)
        {
            ClientNo = clientNo;
            ClientYear = clientYear;
            ModuleID = moduleId;
            SubModuleID = subModuleId;
        }

        public override bool Connect()
        {
            // Connect to server
            if (!base.Connect()) return false;

            // Query client year if not set
            if (ClientYear < 0)
                ClientYear = this.GetSQLDefault<Int16>("SELECT MAX(Year) FROM uniadmin..adm_Client WHERE Number = @1", -1, ClientNo);

            // Add expression to replace references to c., y. and t., ty. with direct table references
            Replacer.Expressions.Add(
                new ReplaceRegEx(@"(^|\s|\()(c\.(\[?\w*\]?)\.)", "$1uni_" + ClientNo.ToString() + ".$3."));                      // Refer to c. as database
            // The y. rule must use the year resolved above, so a negative ClientYear is replaced
            // before these rules are built; with client 5 and year 7, "y.dbo.T" becomes
            // "uni_5_7.dbo.T".
            Replacer.Expressions.Add(
                new ReplaceRegEx(@"(^|\s|\()(y\.(\[?\w*\]?)\.)", "$1uni_" + ClientNo.ToString() + "_" + ClientYear.ToString() + ".$3."));           // Refer to y. as database
            Replacer.Expressions.Add(
                new ReplaceRegEx(@"(^|\s|\()(t\.(\[?\w*\]?)\.)", "$1unit_" + ClientNo.ToString() + ".$3."));             // Refer to t. as database
            // Because the prefix must follow a start, space or parenthesis, "ty." is never caught
            // by the y. or t. rules.
            Replacer.Expressions.Add(
                new ReplaceRegEx(@"(^|\s|\()(ty\.(\[?\w*\]?)\.)", "$1unit_" + ClientNo.ToString() + "_" + ClientYear.ToString() + ".$3."));        // Refer to ty. as database
            // This turns a bare "c.." reference, as used by SetDB below, into "uni_5" once the c.
            // rule has run.
            Replacer.Expressions.Add(
                new ReplaceRegEx(@"\.\.(?=\s+|$|;)", ""));                                                                                  // Remove double dots at end
            // This strips a trailing dot left after a database name with an owner part, such as
            // "uni_5.dbo.".
            Replacer.Expressions.Add(
                new ReplaceRegEx(@"(?<=\.\[?\w*\]?)\.(?=\s+|$|;)", ""));                                                                                  // Remove single dots at end

            // Set db by reference
            if (ClientNo > 0)
                SetDB("c..");
            else
                SetDB("utool");

            // Query submodule if not set
            if (SubModuleID < 0)
                SubModuleID = this.GetSQLDefault("SELECT BranchTypesRef FROM t..Company", -1);

            // Connect returns false only when the base connection fails.
            return true;
        }
    }
}
