/*
 * Tests the data access behind several time-registration windows, each against a fresh client. The
 * areas covered are absence codes, an order's items with worked and remaining amounts, hours
 * without an order, an employee's days, an order's invoice groups, and order number series. Each
 * test seeds the tables it needs with raw SQL through the client connection, then calls the class
 * under test and compares tuples. Types the test does not reference directly, DBmgmt and the two
 * NumberSerie lists, are created by name through reflection. The invoice-group SQL is read by
 * WindowSql out of the compiled MainWindow method bodies and then run directly on the connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using Fennotor.Connections.Uni.Extensions;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Interop.UniV3.Orders.OrderNumberProviders;
using Fennotor.Timereg.AbsenceCodes;
using Fennotor.Timereg.HoursWithoutOrder;
using Xunit;
using EmployeeDayDb = Fennotor.Timereg.Key.EmployeeDay.DBmanager;

namespace Backend.Tests
{
    [Collection("sql")]
    public class HoursAndOrdersTests
    {
        private readonly SqlServerFixture sql;

        public HoursAndOrdersTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void AbsenceCodes_SaveInsertsThenUpdates_AvailableIdSkipsTakenCodes_DeleteRemoves()
        {
            // Save on a code without an ID inserts it; saving the loaded code again updates that
            // row, so one row with the new name remains.
            var db = new DBmanager(sql.CreateClient(121, 2024).CreateUniConnectionFactory());
            db.Save(new ObservableCollection<AbsenceCode> { new AbsenceCode { Code = 10, Name = "Syk", Remark = "" } });
            var saved = db.GetAbsenceCodes().Single();
            saved.Name = "Sykdom";
            db.Save(new ObservableCollection<AbsenceCode> { saved });

            var codes = db.GetAbsenceCodes();
            Assert.Equal(new[] { (saved.ID, 10, "Sykdom") }, codes.Select(c => (c.ID, c.Code, c.Name)));
            // GetAvailableID skips codes already in the given list: from 10, with 10 taken, it
            // gives 11; from 11, with 11 and 12 taken, it gives 13.
            Assert.Equal(11, db.GetAvailableID(10, new ObservableCollection<AbsenceCode>(codes)));
            Assert.Equal(13, db.GetAvailableID(11, new ObservableCollection<AbsenceCode>(codes) { new AbsenceCode { Code = 11 }, new AbsenceCode { Code = 12 } }));

            // DeleteRow removes the loaded code, leaving the table empty.
            db.DeleteRow(saved);
            Assert.Empty(db.GetAbsenceCodes());
        }

        [Fact]
        public void OrderItems_OfAnOrder_SumWorkedAndRemainingFromTheHours()
        {
            var connection = sql.CreateClient(122, 2024).CreateUniClientConnection();
            // Order 5 has items A1 (10), B2 (4) and C3 (9). C3 has Anbudtype 0 and order 6's A1
            // belongs to another order, so neither appears in the result.
            connection.Execute("INSERT INTO c..VareLnOrdre (Ordrenr, ItemNr, Varetekst, Antall, Anbudtype) VALUES (5, 'A1', 'Graving', 10, 1), (5, 'B2', 'Rør', 4, 1), (5, 'C3', 'Tilbud', 9, 0), (6, 'A1', 'Graving', 8, 1)");
            // Hours on order 5, item A1, add up to 3 + 4 = 7; the hour on order 6 is not counted.
            connection.Execute("INSERT INTO ty..TransMain (ID, OrderRef, ItemNr, Amount) VALUES (1, 5, 'A1', 3), (2, 5, 'A1', 4), (3, 6, 'A1', 2)");

            // DBmgmt is looked up by name in DBmanager's assembly and constructed with the
            // connection. getDataReferedToAnOrder is invoked for order 5, and its items are read
            // through the Get helper.
            var dbType = typeof(DBmanager).Assembly.GetType("Fennotor.Timereg.Gui.OrderItem.DBmgmt");
            var db = Activator.CreateInstance(dbType, connection);
            var items = ((IEnumerable)dbType.GetMethod("getDataReferedToAnOrder").Invoke(db, new object[] { 5 })).Cast<object>()
                .Select(i => (Get(i, "ItemNr"), Get(i, "Ordrenr"), Get(i, "AntallFraItem"), Get(i, "AmountWorked"), Get(i, "AmountRemaining")));
            // Remaining is the ordered quantity minus the hours worked: A1 gives 10 - 7 = 3 and B2
            // gives 4 - 0 = 4. The quantity comes back as decimal and the hour sums as double.
            Assert.Equal(new (object, object, object, object, object)[] { ("A1", 5, 10m, 7d, 3d), ("B2", 5, 4m, 0d, 4d) }, items);
        }

        [Fact]
        public void HoursWithoutOrder_ReadsTheChosenHoursWithEmployeeName()
        {
            var connection = sql.CreateClient(123, 2024).CreateUniClientConnection();
            connection.Execute("INSERT INTO c..c_Name (ID, Name) VALUES (1, 'Kari Nordmann')");
            // The name is found through tl_Employee.NameID into c_Name, so employee 7 shows the
            // name of c_Name row 1.
            connection.Execute("INSERT INTO c..tl_Employee (EmployeeNumber, NameID) VALUES (7, 1)");
            connection.Execute("INSERT INTO ty..TransMain (ID, Date, Amount, tl_EmployeeRef, ActivitiesRef, CustomerRef, OrderRef) VALUES (1, '20240304', 7.5, 7, 1, 30, 0), (2, '20240305', 2, 7, 1, 31, 0), (3, '20240306', 1, 7, 1, 30, 0)");

            // Only the listed IDs 1 and 3 are read; hour 2 is left out even though it has the same
            // employee and activity.
            var hours = new DBmanagement(connection, null).GetHours(new[] { 1, 3 }.ToList());
            Assert.Equal(new[] { (1, new DateTime(2024, 3, 4), 7.5, "Kari Nordmann", 30), (3, new DateTime(2024, 3, 6), 1d, "Kari Nordmann", 30) },
                hours.Select(h => (h.ID, h.Date, h.Amount, h.EmployeeName, h.CustomerRef)).OrderBy(h => h.ID));

            // An hour with no order yet, and with no employee name to show, is read as well.
            connection.Execute("INSERT INTO ty..TransMain (ID, Date, Amount, tl_EmployeeRef, ActivitiesRef, CustomerRef, OrderRef) VALUES (4, '20240307', 3, 9, 1, 30, NULL)");
            // Employee 9 has no tl_Employee row, so the name comes back as an empty string, and
            // the NULL OrderRef does not keep the hour out.
            Assert.Equal((4, ""), new DBmanagement(connection, null).GetHours(new[] { 4 }.ToList()).Select(h => (h.ID, h.EmployeeName)).Single());
        }

        [Fact]
        public void EmployeeDay_GivesEachDayItsHoursAndPayroll_AndTheHeaderOfAnHour()
        {
            var info = sql.CreateClient(124, 2024);
            var connection = info.CreateUniClientConnection();
            connection.Execute("INSERT INTO c..c_Name (ID, Name) VALUES (1, 'Kari Nordmann')");
            connection.Execute("INSERT INTO c..tl_Employee (EmployeeNumber, NameID) VALUES (7, 1)");
            connection.Execute("INSERT INTO t..ActivityTypes (ActivityType, Statistic) VALUES (1, 2), (2, 3)");
            connection.Execute("INSERT INTO t..Activities (ActivityID, ActivityType) VALUES (1, 1), (2, 2)");
            connection.Execute("INSERT INTO t..Payroll (ID, Type) VALUES (10, 1), (11, 6)");
            connection.Execute("INSERT INTO ty..TransMain (ID, Date, Amount, tl_EmployeeRef, ActivitiesRef) VALUES (1, '20240308', 7.5, 7, 1), (2, '20240308', 1, 7, 2), (3, '20240309', 2, 7, 1), (4, '20240309', 5, 8, 1)");
            connection.Execute("INSERT INTO ty..TransPayroll (ID, TransMainRef, GridColRef, Amount) VALUES (1, 1, 10, 7.5), (2, 3, 11, 2)");
            var db = new EmployeeDayDb(info.CreateUniConnectionFactory());

            // Both ends of the range are included: 8 to 10 March 2024 gives three rows, one of
            // them for a day with no hours.
            var days = db.GetEmployeeDayRows(7, new DateTime(2024, 3, 8), new DateTime(2024, 3, 10));
            // On 8 March, 7.5 hours on activity 1 and 1 hour on activity 2 give 8.5 registered,
            // split as 7.5 hours and 1 other. Its type 1 payroll line gives 7.5 salary, all
            // normal. On 9 March, the 2 hours carry a type 6 line, counted as flex. The days fall
            // in week 10 as days 5, 6 and 7, and the last two are flagged as holidays.
            Assert.Equal(new[]
            {
                (new DateTime(2024, 3, 8), 10, 5, false, 8.5m, 7.5m, 1m, 7.5m, 7.5m, 0m),
                (new DateTime(2024, 3, 9), 10, 6, true, 2m, 2m, 0m, 2m, 0m, 2m),
                (new DateTime(2024, 3, 10), 10, 7, true, 0m, 0m, 0m, 0m, 0m, 0m),
            }, days.Select(d => (d.Date, d.Week, d.DayInt, d.Holiday, d.AmountRegistered, d.AmountHours, d.AmountOther, d.AmountSalary, d.AmountSalaryNormal, d.AmountSalaryFlex)));

            // The header of hour 3 gives its employee, the name through c_Name, the hour's date
            // and the hour's own ID.
            var header = db.GetInfoForHeader(3);
            Assert.Equal((7, "Kari Nordmann", new DateTime(2024, 3, 9), 3), (header.EmployeeRef, header.EmployeeName, header.Date, header.TransmainRef));
        }

        [Fact]
        public void OrderInvoiceGroups_ListsTheOrdersGroupsAndAGroupsHours_AndUnlockReleasesTheHours()
        {
            var connection = sql.CreateClient(125, 2024).CreateUniClientConnection();
            connection.Execute("INSERT INTO t..InvoiceStatus (ID, Name) VALUES (3, 'Fakturert')");
            connection.Execute("INSERT INTO t..GroupInvoice (GroupID, InvoiceGroup, ClientYear, InvoiceMode, InvoiceStatus, CreatedDate, AdmUserName) VALUES (1, 10, 2024, 1, 3, '2024-03-01 08:30', 'Kari'), (2, 11, 2024, 2, 3, '2024-03-02', 'Ola'), (3, 12, 2024, 1, 3, '2024-03-03', 'Per')");
            connection.Execute("INSERT INTO c..VareLnOrdre (Ordrenr, ItemNr, MS_GroupInvoiceRef) VALUES (5, 'A1', 1)");
            connection.Execute("INSERT INTO c..c_Name (ID, Name) VALUES (1, 'Kari Nordmann'), (2, 'Kunde AS')");
            connection.Execute("INSERT INTO c..tl_Employee (EmployeeNumber, NameID) VALUES (7, 1)");
            connection.Execute("INSERT INTO c..DEBITOR (Kontonr, NameID) VALUES (30, 2)");
            connection.Execute("INSERT INTO t..Activities (ActivityID, ActivityName) VALUES (1, 'Graving')");
            // Hours 1 and 2 are on order 5 in group 2, and hour 3 is on order 6 in group 3; hour 2
            // has no times and no item. Group 1 reaches order 5 only through the order line's
            // MS_GroupInvoiceRef.
            connection.Execute("INSERT INTO ty..TransMain (ID, Date, FromTime, ToTime, Amount, tl_EmployeeRef, ActivitiesRef, CustomerRef, OrderRef, ItemNr, GroupInvoiceRef, TempGroupInvoiceRef) VALUES (1, '20240304', '2024-03-04 07:00', '2024-03-04 15:00', 7.5, 7, 1, 30, 5, 'A1', 2, 2), (2, '20240305', NULL, NULL, 2, 7, 1, 30, 5, NULL, 2, 2), (3, '20240306', NULL, NULL, 1, 7, 1, 30, 6, NULL, 3, 3)");
            connection.Execute("INSERT INTO ty..TransInvoice (ID, TransMainRef, OrderRef, ArticleRef, ArticleName) VALUES (1, 1, 5, 'A1', 'Graving'), (2, 3, 6, 'A1', 'Graving')");

            // The window's own SQL, read as the window reads it (its casts).
            var groupsSql = WindowSql("GetAllGroupsLinkedToOrder", "GroupInvoice");
            // The second argument picks the one string literal in the method that contains that
            // text; each lookup must match exactly one literal.
            var hoursSql = WindowSql("GetAllHoursLinkedToGroup", "Transmain");
            // Both readers run their SQL again on every call, so the calls after the unlock see
            // the updated tables.
            Func<IEnumerable<(int, int, int, int, string, DateTime, string)>> groups = () =>
            {
                var rows = new List<(int, int, int, int, string, DateTime, string)>();
                // The group SQL takes the order number as its only parameter.
                using (var reader = connection.ExecuteReader(groupsSql, 5))
                    while (reader.Read())
                        rows.Add((Convert.ToInt32(reader["GroupID"]), (int)reader["InvoiceGroup"], (int)reader["ClientYear"], (int)reader["InvoiceMode"], (string)reader["StatusName"], (DateTime)reader["CreatedDate"], (string)reader["AdmUserName"]));
                return rows;
            };
            // Groups 2 and 1 are returned, newest CreatedDate first; group 3 reaches only order 6
            // and is left out.
            Assert.Equal(new[] { (2, 11, 2024, 2, "Fakturert", new DateTime(2024, 3, 2), "Ola"), (1, 10, 2024, 1, "Fakturert", new DateTime(2024, 3, 1, 8, 30, 0), "Kari") }, groups());

            Func<IEnumerable<(int, DateTime, DateTime, int, string, DateTime, int, string, int, string, double, string, string)>> hours = () =>
            {
                var rows = new List<(int, DateTime, DateTime, int, string, DateTime, int, string, int, string, double, string, string)>();
                // The hour SQL takes the order number and then the group ID.
                using (var reader = connection.ExecuteReader(hoursSql, 5, 2))
                    while (reader.Read())
                        rows.Add(((int)reader["ID"], (DateTime)reader["FromTime"], (DateTime)reader["ToTime"], (int)reader["EmployeeRef"], (string)reader["EmployeeName"], (DateTime)reader["Date"], (int)reader["HourActivityRef"],
                            (string)reader["HourActivityName"], (int)reader["CustomerRef"], (string)reader["CustomerName"], (double)reader["Amount"], (string)reader["ItemNo"], (string)reader["Remarks"]));
                return rows;
            };
            // Hour 2's NULL times come back as 1 January 1753, the earliest SQL Server datetime,
            // and its NULL item and remarks come back as empty strings. Hour 3 is in another group
            // and is not listed.
            Assert.Equal(new[]
            {
                (1, new DateTime(2024, 3, 4, 7, 0, 0), new DateTime(2024, 3, 4, 15, 0, 0), 7, "Kari Nordmann", new DateTime(2024, 3, 4), 1, "Graving", 30, "Kunde AS", 7.5, "A1", ""),
                (2, new DateTime(1753, 1, 1), new DateTime(1753, 1, 1), 7, "Kari Nordmann", new DateTime(2024, 3, 5), 1, "Graving", 30, "Kunde AS", 2d, "", ""),
            }, hours().OrderBy(h => h.Item1));

            // Unlocking group 2 frees its hours and invoice lines; the order keeps group 1 (its order line).
            connection.Execute(WindowSql("UnlockInvoiceGroup", "UPDATE"), 2);
            // Group 2 drops from the order's list because no hour points to it any more.
            Assert.Equal(new[] { 1 }, groups().Select(g => g.Item1));
            Assert.Empty(hours());
            // Only group 2 changes status, from 3 to 4; groups 1 and 3 keep 3.
            Assert.Equal(new[] { 3, 4, 3 }, connection.GetList<int>("SELECT InvoiceStatus FROM t..GroupInvoice ORDER BY GroupID"));
            // Both hours keep the old group in PrevGroupInvoiceRef, while the group and temporary
            // group refs are cleared.
            Assert.Equal(new[] { 1, 2 }, connection.GetList<int>("SELECT ID FROM ty..TransMain WHERE PrevGroupInvoiceRef = 2 AND GroupInvoiceRef IS NULL AND TempGroupInvoiceRef IS NULL ORDER BY ID"));
            Assert.Equal(new[] { "-/-", "A1/Graving" }, connection.GetList<string>("SELECT ISNULL(ArticleRef, '-') + '/' + ISNULL(ArticleName, '-') FROM ty..TransInvoice ORDER BY ID"));
        }

        [Fact]
        public void NumberSeries_ListTheOrderRegistersSeries_AndANewOrderTakesItsDim1AsNumberWhenFree()
        {
            var connection = sql.CreateClient(126, 2024).CreateUniClientConnection();
            // Register 4 has two series, Ordre (Neste 1000) and Service (Neste 500, the default).
            // Tilbud is register 5, and Kontrakt is register 6 with no default. Both NumberSerie
            // lists, built from the connection by type name, yield exactly the register 4 names.
            connection.Execute("INSERT INTO c..NrSerie (Navn, Neste, id, gruppeID, registerID, OppgaveID, StandardSerie) VALUES ('Ordre', 1000, 1, 2, 4, 0, 0), ('Service', 500, 2, 2, 4, 0, 1), ('Tilbud', 100, 3, 2, 5, 0, 1), ('Kontrakt', 70, 4, 2, 6, 0, 0)");
            // Order 12 exists, so dim1 12 is taken.
            connection.Execute("INSERT INTO c..ORDRE (Ordrenr, dim1) VALUES (12, 12)");

            // 067's and 020's order series dialogs list these.
            foreach (var name in new[] { "Fennotor.Timereg.HoursWithoutOrder.NumberSerie", "Fennotor.Timereg.AddOrderToHours.NumberSerie" })
                Assert.Equal(new[] { "Ordre", "Service" }, ((IEnumerable<string>)Activator.CreateInstance(typeof(DBmanager).Assembly.GetType(name), connection)).OrderBy(n => n));

            // 052's UniOrder numbers a new order by its dim1 when no order has it.
            var numbers = new StandardOrderNumberProvider(connection);
            // GetOrderNo gives null when an order already has the dim1, and the dim1 itself
            // otherwise: 12 gives null and 13 gives 13.
            Assert.Equal(new int?[] { null, 13 }, new[] { 12, 13 }.Select(dim1 => numbers.GetOrderNo(new Dictionary<string, object> { ["dim1"] = dim1 })));

            // 054's NumberSeries takes the default series of its group, register and task, and steps it.
            var series = new Fennotor.Interop.UniV3.UserConnections.NumberSeries(connection, "c..NrSerie", 2, 4, 0);
            // Group 2, register 4, task 0 picks Service, the default, over Ordre. The first
            // GetNext returns its Neste of 500, and the next call gives 501.
            Assert.Equal(new[] { 500, 501 }, new[] { series.GetNext(), series.GetNext() });
            // Where none is flagged as default, the matching series is used.
            Assert.Equal(70, new Fennotor.Interop.UniV3.UserConnections.NumberSeries(connection, "c..NrSerie", 2, 6, 0).GetNext());
        }

        /// <summary>The string literal holding the given text in a method of 002's window, as the window's compiled code holds it (the window can't be built under Mono).</summary>
        private static string WindowSql(string method, string text)
        {
            // The file of DBmanager's assembly is read with System.Reflection.Metadata, so the
            // window's code is only parsed, never loaded or run.
            using (var pe = new PEReader(File.OpenRead(typeof(DBmanager).Assembly.Location)))
            {
                var md = pe.GetMetadataReader();
                // Single fails the test if the namespace holds no MainWindow or several, and the
                // same goes for the method name in the next step.
                var window = md.TypeDefinitions.Select(md.GetTypeDefinition).Single(t => md.GetString(t.Namespace) == "ObveDorOrderInvoiceGroupsLib" && md.GetString(t.Name) == "MainWindow");
                // The method's RVA leads to its body, whose raw IL bytes are scanned below; the
                // scan stops four bytes early so that i + 4 stays inside the array. A ldstr
                // operand's top byte marks the user-string heap, and its low 24 bits give the heap
                // offset: bytes 72 2A 01 00 70 form token 0x7000012A, offset 0x12A. Only strings
                // containing the text are kept, and Single requires exactly one.
                var il = pe.GetMethodBody(window.GetMethods().Select(md.GetMethodDefinition).Single(m => md.GetString(m.Name) == method).RelativeVirtualAddress).GetILBytes();
                // ldstr (0x72) and its user-string token (0x70......).
                return Enumerable.Range(0, il.Length - 4).Where(i => il[i] == 0x72 && il[i + 4] == 0x70)
                    .Select(i => md.GetUserString(MetadataTokens.UserStringHandle(BitConverter.ToInt32(il, i + 1) & 0xFFFFFF))).Single(s => s.Contains(text));
            }
        }

        /// <summary>
        /// Reads a public property by name through reflection, for items whose type the test does
        /// not reference.
        /// </summary>
        private static object Get(object item, string property) => item.GetType().GetProperty(property).GetValue(item);
    }
}
