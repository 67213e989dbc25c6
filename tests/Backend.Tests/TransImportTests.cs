/*
 * Tests the transaction import in two ways. TransImportArgsTests sends the launch arguments
 * through XML, AES and Base64 and back, as the launcher and the receiving app each do one half.
 * TransImportTests stages three rows in the import tables, runs FetchData and then Import, and
 * checks that only the valid row reaches the year tables while the others are marked failed with
 * the reason.
 */
using System;
using System.Linq;
using System.Text;
using CyteDex;
using Fennotor.Common.Utils;
using Xunit;

namespace Backend.Tests
{
    public class TransImportArgsTests
    {
        [Fact]
        public void LaunchArguments_EncryptedBy024_DecryptBack_As027ReadsThem()
        {
            var args = new TransImportArgs
            {
                ConnectionInfo = new CyteDex.UniConnectionInfo { DataSource = "srv", UserID = "sa", Password = "pw", UniUserID = 2, ClientNo = 5, ClientYear = 2024 },
                Where = "Status IN (0,-1)",
            };

            // As TransImportCOM.Launch writes the argument ...
            var encrypted = Convert.ToBase64String(CryptoUtils.EncryptAES(Encoding.UTF8.GetBytes(args.ToXmlString()), TransImportArgs.EncryptionPassphrase, keySize: 256));
            // ... and App.OnStartup reads it.
            var bytes = CryptoUtils.DecryptAES(Convert.FromBase64String(encrypted), TransImportArgs.EncryptionPassphrase, 256);
            var read = SerializeUtils.FromXmlString<TransImportArgs>(Encoding.UTF8.GetString(bytes));

            // All six connection fields and the Where clause survive the trip through XML, AES and
            // Base64.
            Assert.Equal(("srv", "sa", "pw", 2, 5, 2024, "Status IN (0,-1)"),
                (read.ConnectionInfo.DataSource, read.ConnectionInfo.UserID, read.ConnectionInfo.Password, read.ConnectionInfo.UniUserID, read.ConnectionInfo.ClientNo, read.ConnectionInfo.ClientYear, read.Where));
        }
    }

    [Collection("sql")]
    public class TransImportTests
    {
        readonly SqlServerFixture sql;

        public TransImportTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void Import_WritesStagedHoursToTheYearTables_AndFailsARowItCannotImport()
        {
            var connectionInfo = sql.CreateClient(71, 2024);
            // The filter selects staged rows with status 0 (new) or -1, so rows that failed before
            // are tried again.
            var import = new TransImport(connectionInfo) { Where = new[] { "Status IN (0,-1)" } };
            var staging = import.Connection;
            // OUTPUT INSERTED.ID returns each new row's ID; this row has employee 10 and gets an
            // invoice line and a payroll line below.
            int ok = staging.GetSQL<int>("INSERT INTO t..Import_TransMain (Status, TransType, EmployeeRef, Date, Amount) OUTPUT INSERTED.ID VALUES (0, 1, 10, '2024-03-01', 7.5)");
            // This row has no EmployeeRef and is expected to fail.
            int bad = staging.GetSQL<int>("INSERT INTO t..Import_TransMain (Status, TransType, EmployeeRef, Date, Amount) OUTPUT INSERTED.ID VALUES (0, 1, NULL, '2024-03-02', 3)");
            // This row is valid itself, but its invoice line has no ArticleRef.
            int badLine = staging.GetSQL<int>("INSERT INTO t..Import_TransMain (Status, TransType, EmployeeRef, Date, Amount) OUTPUT INSERTED.ID VALUES (0, 1, 11, '2024-03-03', 2)");
            staging.Execute("INSERT INTO t..Import_TransInvoice (Import_TransMainRef, Amount, ArticleRef, Price) VALUES (@1, 7.5, 'A1', 100), (@2, 2, NULL, 100)", ok, badLine);
            staging.Execute("INSERT INTO t..Import_TransPayroll (Import_TransMainRef, Amount, GridColRef, Rate) VALUES (@1, 7.5, 3, 250)", ok);

            import.FetchData();
            import.Import();

            // After import, the staged row holds the ID of the TransMain row it produced.
            var transMainRef = staging.GetSQL<int>("SELECT TransMainRef FROM t..Import_TransMain WHERE ID = @1", ok);
            // Status 1 marks an imported row; the failed rows get -1.
            Assert.Equal((short)1, staging.GetSQL<short>("SELECT Status FROM t..Import_TransMain WHERE ID = @1", ok));
            Assert.Equal(ok, staging.GetSQL<int>("SELECT Import_TransMainRef FROM ty..TransMain WHERE ID = @1", transMainRef));
            Assert.Equal(transMainRef, staging.GetSQL<int>("SELECT TransMainRef FROM ty..TransInvoice WHERE ArticleRef = 'A1'"));
            // The payroll rate from the staged Rate column is found in TransPayroll's Sats column.
            Assert.Equal(transMainRef, staging.GetSQL<int>("SELECT TransMainRef FROM ty..TransPayroll WHERE Sats = 250"));
            Assert.Equal((short)-1, staging.GetSQL<short>("SELECT Status FROM t..Import_TransMain WHERE ID = @1", bad));
            // CurrentData holds the fetched rows; the ImportStatus column carries an ImportStatus
            // whose Description names the missing field.
            Assert.Contains("EmployeeRef", ((ImportStatus)import.CurrentData.Select("ID = " + bad)[0]["ImportStatus"]).Description);
            // A line without its article fails the row, and its hour is not written either.
            Assert.Equal((short)-1, staging.GetSQL<short>("SELECT Status FROM t..Import_TransMain WHERE ID = @1", badLine));
            Assert.Contains("ArticleRef", ((ImportStatus)import.CurrentData.Select("ID = " + badLine)[0]["ImportStatus"]).Description);
            // Only the valid row was written to TransMain; the failed rows left nothing there.
            Assert.Equal(new[] { ok }, staging.GetList<int>("SELECT Import_TransMainRef FROM ty..TransMain"));
            // The failed row keeps a NULL TransMainRef.
            Assert.Null(staging.GetSQL<int?>("SELECT TransMainRef FROM t..Import_TransMain WHERE ID = @1", badLine));
        }
    }
}
