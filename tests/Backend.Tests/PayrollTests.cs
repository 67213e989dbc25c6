/*
 * Tests two exports of payroll run 7, both built from the same seeded data. The CSV path goes
 * through DBmanager.GetPayrollData and CommonEngine.DataTableToCsv, and the workbook path is
 * driven by MainViewModel.Run. Each test seeds its own client by running the PayrollRun script as
 * one batch; the second test adds company settings and dimension types. Comparing the two expected
 * outputs shows which lines the workbook export leaves out that the CSV keeps.
 */
using System;
using System.IO;
using System.Linq;
using Fennotor.Connections.Uni;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Timereg.PayrollExport.GUI;
using Fennotor.Timereg.PayrollExport.Unimicro;
using FileHelpers;
using Xunit;

namespace Backend.Tests
{
    [Collection("sql")]
    public class PayrollTests
    {
        // Payroll run 7: employee 11 has two lines of salary type 100, 12 one of 200, one of the non-numeric
        // type X and one of 100 that t..PayrollCost keeps out of payroll, 13 is kept out of payroll
        // (dontPayroll); run 8 is another run.
        private const string PayrollRun = @"
INSERT INTO t..Payroll (ID, SalaryType) VALUES (1, '100'), (2, '200'), (3, 'X')
INSERT INTO c..tl_Employee (EmployeeNumber, dontPayroll) VALUES (11, 0), (12, NULL), (13, 1)
INSERT INTO t..PayrollCost (tl_EmployeeRef, PayrollRef, dontPayroll) VALUES (12, '100', 1)
INSERT INTO ty..TransMain (ID, Date, tl_EmployeeRef, Remarks, ProjectRef, DepartmentRef, OrderRef, Responsibility) VALUES
    (1, '2024-03-04', 11, 'Timer', 5, 2, 40, 0), (2, '2024-03-05', 11, 'Timer', 5, 2, 40, 0),
    (3, '2024-03-05', 12, 'Tillegg', 0, 0, 0, 4), (4, '2024-03-06', 13, 'Timer', 5, 2, 40, 0)
INSERT INTO ty..TransPayroll (ID, TransMainRef, GroupPayrollRef, GridColRef, Amount, PayrollPrice, Remarks) VALUES
    (1, 1, 7, 1, 7.5, 250, NULL), (2, 2, 7, 1, 2.25, 250, NULL), (3, 3, 7, 2, 1, 99.5, 'Kveld'), (4, 3, 7, 3, 2, 10, NULL),
    (5, 3, 7, 1, 4, 250, NULL), (6, 4, 7, 1, 3, 250, NULL), (7, 1, 8, 1, 9, 250, NULL)";

        private readonly SqlServerFixture sql;

        public PayrollTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// The script runs on a plain factory connection, which must be opened before
        /// ExecuteNonQuery. The info is returned so each test builds the connection it needs.
        /// </summary>
        private UniConnectionInfo CreateClient(int clientNo, string data)
        {
            var info = sql.CreateClient(clientNo, 2024);
            using (var connection = new FennotorUniConnectionFactory(info).CreateConnection())
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = data;
                command.ExecuteNonQuery();
            }
            return info;
        }

        [Fact]
        public void CsvExport_SumsThePayrollRunsLinesAndWritesThemWithTheTaxCode()
        {
            var info = CreateClient(110, PayrollRun);
            var table = new DBmanager(info.CreateUniClientConnection()).GetPayrollData(7, 1);

            // Written as MainViewModel.Run writes it.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            CommonEngine.DataTableToCsv(table, file, ';');
            // The lines are compared in ordinal order, so the export's row order does not matter.
            var lines = File.ReadAllLines(file);
            File.Delete(file);

            // Employee 11's two type 100 lines sum to 7.5 + 2.25 = 9.75 at 250. The CSV keeps
            // employee 12's type 100 and X lines and employee 13, despite their dontPayroll flags.
            // Its text column takes TransMain's remark, not TransPayroll's.
            Assert.Equal(new[]
            {
                "2024;11;100;Timer;;9.75;250.00;;;2;;40;1",
                "2024;12;100;Tillegg;;4.00;250.00;;;;;;1",
                "2024;12;200;Tillegg;;1.00;99.50;;;;;;1",
                "2024;12;X;Tillegg;;2.00;10.00;;;;;;1",
                "2024;13;100;Timer;;3.00;250.00;;;2;;40;1",
            }, lines.OrderBy(line => line, StringComparer.Ordinal));
        }

        [Fact]
        public void UnimicroExport_GroupsThePayableLinesIntoTheWorkbookItSaves()
        {
            // With the three dimension transfers on, the header's last column carries dimension
            // type 3's name, and type 4 adds no column.
            var info = CreateClient(111, PayrollRun + @"
UPDATE t..Company SET PayrollTransfer_dim1 = 1, PayrollTransfer_dim2 = 1, PayrollTransfer_dim3 = 1
INSERT INTO y..Dimensjonstype (id, navn, PlatformTypeNumber) VALUES (3, 'Ansvar', 3), (4, 'Team', 4)");
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            // The stand-in's Excel objects are no COM objects, so Mono's Marshal.ReleaseComObject throws in
            // ExportToExcel's finally block, after SaveAs: Run shows that message and reports no file.
            new MainViewModel(info, 7) { ExportPath = folder }.Run();
            var file = Assert.Single(Directory.GetFiles(folder));
            var lines = File.ReadAllLines(file);
            Directory.Delete(folder, true);

            // The name starts with the export prefix followed by run number 7.
            Assert.StartsWith("Unimicro_7_", Path.GetFileName(file));
            // Employee 13 and employee 12's type 100 line are left out by their dontPayroll
            // settings, and the X line is absent too. Employee 11's lines sum to 9.75 and span 4
            // to 5 March. Employee 12's text is TransPayroll's remark, and the last column takes
            // TransMain's Responsibility 4.
            Assert.Equal(new[]
            {
                "Lønnsart\tAnsattnr.\tAntall\tSats\tTekst\tFra dato\tTil dato\tProsjektnr.\tAvdeling\tKontonr.\tAnsvar",
                "100\t11\t9.75\t250.00\t\t2024-03-04T00:00:00\t2024-03-05T00:00:00\t5\t2\t\t",
                "200\t12\t1\t99.50\tKveld\t2024-03-05T00:00:00\t2024-03-05T00:00:00\t\t\t\t4",
            }, lines);
        }
    }
}
