/*
 * Runs the data importer end to end on rows staged in a fresh client. Each test registers the
 * nested handler in t..Import_Handlers by its assembly-qualified name and adds rows to
 * t..Import_Data with a start status. It then drives the importer through FetchData, Validate,
 * MarkRowsAsIgnored and Import in that order. The assertions read statuses both from the
 * importer's CurrentData and straight from the table, since the two can differ. The second test
 * plants a lock in row 3 of t..Import_Status to show Import refusing before it writes anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvmeRio;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Interop.UniV3.UserConnections;
using Xunit;

namespace Backend.Tests
{
    [Collection("sql")]
    public class EvmeRioImportTests
    {
        /// <summary>A handler as the integrations register them in t..Import_Handlers: data "bad" does not validate.</summary>
        public class Handler : IImportHandler
        {
            public IUniClientConnection Connection { get; set; }
            public DataTable ImportData { get; set; }
            public string InternalID { get; set; }
            public string ExternalID { get; set; }
            public string Data { get; set; }
            public string Error { get; set; }
            public int DataID { get; set; }
            public int Import_HandlerRef { get; set; }
            public int Import_SourceRef { get; set; }

            /// <summary>
            /// Error is set on every call, valid or not; only Data equal to "bad" fails, and that
            /// message later shows in the row's ImportStatus description.
            /// </summary>
            public bool Validate()
            {
                Error = "Bad data";
                return Data != "bad";
            }

            /// <summary>
            /// Validates again before importing, and on success derives the internal ID from the
            /// external one, so "A" gives "INT-A".
            /// </summary>
            public bool DoImport()
            {
                if (!Validate()) return false;
                InternalID = "INT-" + ExternalID;
                return true;
            }

            public void ShowDetails() { }
        }

        readonly SqlServerFixture sql;

        public EvmeRioImportTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// The tests pass different client numbers, 901 and 902. The out value is the identity of
        /// the new Import_Handlers row, which each staged row then references.
        /// </summary>
        IUniClientConnection Stage(int client, out int handler)
        {
            var conn = sql.CreateClient(client, 2024).CreateUniClientConnection();
            handler = conn.GetSQL<int>("INSERT INTO t..Import_Handlers (DataHandlerAQN) VALUES (@1); SELECT CAST(SCOPE_IDENTITY() AS int)", typeof(Handler).AssemblyQualifiedName);
            return conn;
        }

        static int AddRow(IUniClientConnection conn, int handler, string externalId, string data, short status)
        {
            return conn.GetSQL<int>("INSERT INTO t..Import_Data (Description, ExternalID, Data, CreatedDate, Status, Import_SourceRef, ImportAgentRef, Import_HandlerRef) VALUES (@1, @1, @2, GETDATE(), @3, 1, 1, @4); SELECT CAST(SCOPE_IDENTITY() AS int)",
                externalId, data, status, handler);
        }

        /// <summary>
        /// Reads every row's status from the table, so rows the importer never loaded are included
        /// too.
        /// </summary>
        static Dictionary<int, short> Statuses(IUniClientConnection conn)
        {
            return conn.ExecuteDataTable("SELECT ID, Status FROM t..Import_Data").AsEnumerable().ToDictionary(r => r.Field<int>("ID"), r => r.Field<short>("Status"));
        }

        [Fact]
        public void DataImporter_FetchesValidatesIgnoresAndImportsTheStagedRows()
        {
            // Status values in this test: 0 pending, -3 ignored, -9 superseded, -1 invalid, 1
            // imported, -4 skipped.
            var conn = Stage(901, out var handler);
            var olderIgnored = AddRow(conn, handler, "A", "ok", -3);
            var olderPending = AddRow(conn, handler, "A", "ok", 0);
            var good = AddRow(conn, handler, "A", "ok", 0);
            var bad = AddRow(conn, handler, "B", "bad", 0);
            var ignored = AddRow(conn, handler, "C", "ok", 0);
            var filteredOut = AddRow(conn, handler, "D", "ok", 0);

            // As TransImportDataCOM.Activate and EvmeRio.exe pass the host's filter.
            var importer = new DataImporter { Connection = conn };
            // The filter is a SQL condition on the alias imd, so the "D" row never reaches
            // CurrentData and keeps status 0 in the table.
            importer.AdditionalFilter.Add("imd.ExternalID <> 'D'");
            // Both older copies of "A" end as -9 in the table, the ignored one included.
            // CurrentData holds the remaining rows in reverse order of adding.
            importer.FetchData();
            // The older pending copy of "A" is superseded (-9) and not loaded; "D" is filtered out.
            Assert.Equal(new[] { ignored, bad, good }, importer.CurrentData.AsEnumerable().Select(r => r.Field<int>("ID")));

            // Validate leaves the good row at 0 and sets the bad one to -1, with the handler's
            // Error text in its ImportStatus.
            importer.Validate();
            // DataTable.Select takes a filter expression, so each lookup returns the CurrentData
            // row with that ID.
            Func<int, DataRow> row = id => importer.CurrentData.Select("ID = " + id)[0];
            Assert.Equal((short)0, row(good).Field<short>("Status"));
            Assert.Equal((short)-1, row(bad).Field<short>("Status"));
            Assert.Contains("Bad data", ((ImportStatus)row(bad)["ImportStatus"]).Description);

            // olderPending is no longer in CurrentData, so only the loaded row comes back as
            // marked.
            Assert.Equal(new[] { ignored }, importer.MarkRowsAsIgnored(new[] { ignored, olderPending }));

            // Afterwards the good row has INT-A and status 1, the bad row stays -1, and the row
            // marked as ignored keeps -3 in the table.
            importer.Import();

            // In memory: the ignored row was taken elsewhere meanwhile, so it is skipped (-4).
            Assert.Equal((short)1, row(good).Field<short>("Status"));
            Assert.Equal("INT-A", row(good)["InternalID"]);
            Assert.Equal((short)-4, row(ignored).Field<short>("Status"));
            Assert.Equal(new Dictionary<int, short> { { olderIgnored, -9 }, { olderPending, -9 }, { good, 1 }, { bad, -1 }, { ignored, -3 }, { filteredOut, 0 } }, Statuses(conn));

            // Exactly one register link is written, for the one imported row, with its handler ID
            // and source 1.
            var link = conn.ExecuteDataTable("SELECT InternalID, ExternalID, Import_SourceRef, Import_HandlerRef FROM t..Import_RegisterLink").AsEnumerable().Single();
            Assert.Equal(new object[] { "INT-A", "A", 1, handler }, link.ItemArray);

            // GetDict reads one row as a name-to-value map; here it is the batch that the imported
            // row points to.
            var batch = conn.GetDict("SELECT b.ID, b.Status, b.UserRef, b.FinishedDate, b.ExpireDate FROM t..Import_Batch b");
            Assert.Equal(conn.GetSQL<int>("SELECT Import_BatchRef FROM t..Import_Data WHERE ID = @1", good), batch["ID"]);
            Assert.Equal(1, Convert.ToInt32(batch["Status"]));
            Assert.Equal(conn.UniUserID, batch["UserRef"]);
            Assert.IsType<DateTime>(batch["FinishedDate"]);
            Assert.Equal(DBNull.Value, batch["ExpireDate"]);
            // Lock row 3 is released back to 0 once the import ends.
            Assert.Equal((short)0, conn.GetSQL<short>("SELECT Locked FROM t..Import_Status WHERE ID = 3"));
        }

        [Fact]
        public void DataImporter_Import_RefusesWhileAnotherMachineHoldsTheLock()
        {
            var conn = Stage(902, out var handler);
            var id = AddRow(conn, handler, "A", "ok", 0);
            // The lock carries the test's own user ID, so the refusal does not depend on a
            // different user; only the machine name is foreign.
            conn.Execute("UPDATE t..Import_Status SET Locked = 1, UniUserId = @1, UserPcName = 'PC-2', LastEdit = GETDATE() WHERE ID = 3", conn.UniUserID);

            var importer = new DataImporter { Connection = conn };
            importer.FetchData();
            // Import throws before touching any row: the staged row stays 0, no Import_Batch row
            // is created, and the message names the machine holding the lock.
            var ex = Assert.Throws<ImportDataLockException>(() => importer.Import());

            Assert.Contains("PC-2", ex.Message);
            Assert.Equal((short)0, Statuses(conn)[id]);
            Assert.Equal(0, conn.GetSQL<int>("SELECT COUNT(*) FROM t..Import_Batch"));
        }
    }
}
