/*
 * Tests the sync engine from the settings rows in the database up to the written client tables.
 * Setup stores a sync type naming CustomSyncManager, one setting for the client, and rows in the
 * source views, and a SyncSettingProvider builds the manager from them. The tests then run
 * SyncEverything or Sync with register ids and check the target tables, register status, failure
 * and status tables, and the log. A second run on the same manager shows that only rows changed in
 * the views are copied again.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennotor.Common.Utils.MSLog;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Sync;
using Microsoft.Win32;
using Xunit;

namespace Backend.Tests
{
    [Collection("sql")]
    public class SyncTests
    {
        private readonly SqlServerFixture sql;

        public SyncTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// Each call gives a new client of the given number; sellerName lets a test make seller 12
        /// unwritable by passing null.
        /// </summary>
        IUniClientConnection Setup(int clientNo, string sellerName)
        {
            // MSLog reads the Uni version that Uni's installation leaves in the registry.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Uni Micro\Uni32\Versjon").SetValue("M4", "4.0");
            var connection = sql.CreateClient(clientNo, 2024).CreateUniClientConnection();
            // The assembly-qualified name of CustomSyncManager is stored so the provider can
            // create the manager from this row; @1 is the positional parameter.
            connection.Execute("INSERT INTO t..SyncTypes (ID, Name, ManagerAQN) VALUES (1, 'CyteDex', @1)", typeof(Fennotor.Sync.Custom.CustomSyncManager).AssemblyQualifiedName);
            // The XML lists only Employee and Seller, yet the last test still syncs customers and
            // articles by passing their register ids to Sync.
            connection.Execute("INSERT INTO t..SyncSettings (Enable, SyncTypeRef, InstanceName, ClientNo, ConnectionInfo) VALUES (1, 1, @1, @2, @3)", connection.DataSource, clientNo,
                "<CustomSyncSettings><Registers><Register Name=\"Employee\" Enabled=\"true\" /><Register Name=\"Seller\" Enabled=\"true\" /></Registers></CustomSyncSettings>");
            // Employee 102 is marked not active, which the first test checks as EmpStatus 1 in the
            // year table.
            connection.Execute("INSERT INTO t..vw_CyteDex_Employee (EmployeeNumber, EmployeeName, Address1, PostalCode, PostalArea, EmployeeNotActive) VALUES (101, 'Kari Nordmann', 'Storgata 1', '0155', 'Oslo', 0), (102, 'Ola Nordmann', 'Lillegata 2', '5003', 'Bergen', 1)");
            connection.Execute("INSERT INTO t..vw_CyteDex_Seller (SellerNumber, SellerName) VALUES (11, 'Selger En'), (12, @1)", sellerName);
            return connection;
        }

        [Fact]
        public void SyncEverything_CopiesEmployeesAndSellersFromTheViews_AndWritesRegisterStatusAndLog()
        {
            var connection = Setup(1061, "Selger To");
            int settingId = 1, agentId = 1;
            string agentVersion = "1.0";

            // The sync service's part (the README's example):
            var manager = new SyncSettingProvider(settingId, connection).CreateManager();
            // The log is attached before the run so the start and completion messages reach
            // t..MSLog.
            manager.MSLog = new MSLog(connection, agentId, agentVersion);
            var result = manager.SyncEverything();

            // Registers 3 and 17 are the employee and seller registers, as the per-register
            // assertions on PKs 101 and 12 below show.
            Assert.Equal(new[] { 3, 17 }, result.RegisterResults.Keys);
            Assert.Equal(new[] { "Kari Nordmann", "Ola Nordmann" }, connection.GetList<string>("SELECT n.Name FROM c..tl_Employee AS e INNER JOIN c..c_Name AS n ON n.ID = e.NameID ORDER BY e.EmployeeNumber"));
            Assert.Equal("Storgata 1", connection.GetSQL<string>("SELECT a.Address FROM c..c_Address AS a INNER JOIN c..tl_Employee AS e ON e.NameID = a.NameLink WHERE e.EmployeeNumber = 101"));
            Assert.Equal((short)1, connection.GetSQL<short>("SELECT EmpStatus FROM y..LN_EmployeeDetails WHERE EmpNo = 102"));
            Assert.Equal(new[] { "Selger En", "Selger To" }, connection.GetList<string>("SELECT Navn FROM c..Selger ORDER BY Nr"));
            // Both registers get a status row with LastCompleted set after a successful run.
            Assert.Equal(2, connection.GetSQL<int>("SELECT COUNT(*) FROM t..SyncRegisterStatus AS s INNER JOIN t..SyncRegisterSettings AS r ON r.ID = s.SyncRegisterSettingsRef WHERE r.SyncSettingsRef = 1 AND r.RegisterRef IN (3, 17) AND s.LastCompleted IS NOT NULL"));
            Assert.Equal(0, connection.GetSQL<int>("SELECT COUNT(*) FROM t..SyncFailed"));
            // CurrentlyActive is back to 0 once the run is over.
            Assert.Equal((short)0, connection.GetSQL<short>("SELECT CurrentlyActive FROM t..SyncStatus WHERE SyncSettingsRef = 1"));
            // The message prefix comes from the client name and year that the fixture registered.
            Assert.Equal(new[] { "Client 1061 (2024): Sync starting.", "Client 1061 (2024): Sync completed." }, connection.GetList<string>("SELECT Message FROM t..MSLog WHERE Type = @1 ORDER BY ID", (int)MSLogType.MessageAndLogAll));

            // The next run copies only what changed in the views.
            connection.Execute("UPDATE t..vw_CyteDex_Employee SET EmployeeName = 'Kari Hansen' WHERE EmployeeNumber = 101");
            connection.Execute("UPDATE t..vw_CyteDex_Seller SET SellerName = 'Selger Tre' WHERE SellerNumber = 12");
            // Only employee 101 and seller 12 changed, so rows 102 and 11 are absent from the
            // second run's record results.
            result = manager.SyncEverything();
            Assert.Equal(new object[] { 101 }, result.RegisterResults[3].RecordResults.Select(x => x.PK));
            Assert.Equal(new object[] { 12 }, result.RegisterResults[17].RecordResults.Select(x => x.PK));
            Assert.Equal("Kari Hansen", connection.GetSQL<string>("SELECT n.Name FROM c..tl_Employee AS e INNER JOIN c..c_Name AS n ON n.ID = e.NameID WHERE e.EmployeeNumber = 101"));
            Assert.Equal("Selger Tre", connection.GetSQL<string>("SELECT Navn FROM c..Selger WHERE Nr = 12"));
        }

        [Fact]
        public void Sync_WhenAHandlerFails_ReportsIt_KeepsItsRegisterStatus_AndRunsTheOtherRegisters()
        {
            // A seller without a name cannot be written to c..Selger, so the seller handler throws.
            var connection = Setup(1062, null);
            var manager = new SyncSettingProvider(1, connection).CreateManager();
            var messages = new List<string>();
            // Handler errors reach the caller through the Message event, which is collected here.
            manager.Message += (s, e) => messages.Add(e.Message);

            // Sellers (17) come before employees (3), so the employee register still running shows
            // a failure does not stop the registers after it.
            var result = manager.Sync(new[] { 17, 3 });

            // The failed register has no entry in the results at all.
            Assert.Equal(new[] { 3 }, result.RegisterResults.Keys);
            Assert.Contains(messages, x => x.StartsWith("An error occurred in sync handler for type 17:"));
            Assert.Equal(2, connection.GetSQL<int>("SELECT COUNT(*) FROM c..tl_Employee"));
            // Only register 3 gets a status row; the seller register's status is not written for
            // the failed run.
            Assert.Equal(new[] { 3 }, connection.GetList<int>("SELECT r.RegisterRef FROM t..SyncRegisterStatus AS s INNER JOIN t..SyncRegisterSettings AS r ON r.ID = s.SyncRegisterSettingsRef"));
            // The active flag is cleared even when a handler failed.
            Assert.Equal((short)0, connection.GetSQL<short>("SELECT CurrentlyActive FROM t..SyncStatus WHERE SyncSettingsRef = 1"));
        }

        [Fact]
        public void Sync_CopiesCustomersAndArticlesFromTheirViews_AndOnTheNextRunUpdatesWhatChanged()
        {
            var connection = Setup(1063, "Selger To");
            // CustomerNotActive 1 and the org number are checked below as Ikke_Aktiv 1 and MVANr.
            connection.Execute("INSERT INTO t..vw_CyteDex_Customer (CustomerNumber, CustomerName, Address1, PostalCode, PostalArea, EmailAddress, PhoneNumber, CustomerNotActive, CustomerOrgNo) VALUES (30, 'Kunde AS', 'Kaigata 3', '5003', 'Bergen', 'post@kunde.no', '55512345', 1, '987654321')");
            connection.Execute("INSERT INTO t..vw_CyteDex_Article (ArticleNumber, ArticleName, ArticlePrice1) VALUES ('A1', 'Graving', 850.5), ('B2', 'Rør', 120)");
            var manager = new SyncSettingProvider(1, connection).CreateManager();

            // The result keys follow the order of the ids passed in, 15 then 4.
            var result = manager.Sync(new[] { 15, 4 });
            Assert.Equal(new[] { 15, 4 }, result.RegisterResults.Keys);
            Assert.Equal(new object[] { 30 }, result.RegisterResults[15].RecordResults.Select(x => x.PK));
            Assert.Equal(new object[] { "A1", "B2" }, result.RegisterResults[4].RecordResults.Select(x => x.PK));
            // Single requires exactly one joined row, so the customer has one name, one address
            // and one email row.
            var customer = connection.ExecuteDataTable("SELECT n.Name, d.Ikke_Aktiv, d.MVANr, a.City, e.mailadr FROM c..DEBITOR AS d INNER JOIN c..c_Name AS n ON n.ID = d.NameID INNER JOIN c..c_Address AS a ON a.NameLink = d.NameID INNER JOIN c..c_email AS e ON e.NameLink = d.NameID WHERE d.Kontonr = 30").AsEnumerable().Single();
            Assert.Equal(("Kunde AS", (short)1, "987654321", "Bergen", "post@kunde.no"), (customer.Field<string>(0), customer.Field<short>(1), customer.Field<string>(2), customer.Field<string>(3), customer.Field<string>(4)));

            // A new article gets its number, name and price; the next run writes a changed name.
            connection.Execute("UPDATE t..vw_CyteDex_Customer SET CustomerName = 'Kunde Bergen AS', CustomerNotActive = 0");
            connection.Execute("UPDATE t..vw_CyteDex_Article SET ArticleName = 'Graving og fylling' WHERE ArticleNumber = 'A1'");
            // The customer changed both name and active flag and article A1 its name; B2 did not
            // change, so it is missing from the second run's results.
            result = manager.Sync(new[] { 15, 4 });
            Assert.Equal(new object[] { 30 }, result.RegisterResults[15].RecordResults.Select(x => x.PK));
            Assert.Equal(new object[] { "A1" }, result.RegisterResults[4].RecordResults.Select(x => x.PK));
            Assert.Equal(("Kunde Bergen AS", (short)0), connection.ExecuteDataTable("SELECT n.Name, d.Ikke_Aktiv FROM c..DEBITOR AS d INNER JOIN c..c_Name AS n ON n.ID = d.NameID").AsEnumerable().Select(r => (r.Field<string>(0), r.Field<short>(1))).Single());
            // The price keeps its decimal part, 850.5, and is read as a nullable decimal.
            Assert.Equal(new[] { ("A1", "Graving og fylling", (decimal?)850.5m), ("B2", "Rør", 120m) },
                connection.ExecuteDataTable("SELECT Varenr, Varenavn1, Pris1 FROM c..VARER ORDER BY Varenr").AsEnumerable().Select(r => (r.Field<string>(0), r.Field<string>(1), r.Field<decimal?>(2))));

            // A field that was empty and gets a value is a change too.
            connection.Execute("UPDATE t..vw_CyteDex_Customer SET MobilePhoneNumber = '91234567'");
            // Only the customer register runs here; the new mobile number alone is enough for
            // customer 30 to be written again.
            Assert.Equal(new object[] { 30 }, manager.Sync(new[] { 15 }).RegisterResults[15].RecordResults.Select(x => x.PK));
            // The mobile number is stored in c..c_Phone under the phonetype value this query
            // filters on.
            Assert.Equal("91234567", connection.GetSQL<string>("SELECT Phone FROM c..c_Phone WHERE phonetype = 150102"));
        }
    }
}
