using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Fennotor.Connections.Uni.Extensions;
using Fennotor.Connections.UserConnectionsInterop;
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
            var db = new DBmanager(sql.CreateClient(121, 2024).CreateUniConnectionFactory());
            db.Save(new ObservableCollection<AbsenceCode> { new AbsenceCode { Code = 10, Name = "Syk", Remark = "" } });
            var saved = db.GetAbsenceCodes().Single();
            saved.Name = "Sykdom";
            db.Save(new ObservableCollection<AbsenceCode> { saved });

            var codes = db.GetAbsenceCodes();
            Assert.Equal(new[] { (saved.ID, 10, "Sykdom") }, codes.Select(c => (c.ID, c.Code, c.Name)));
            Assert.Equal(11, db.GetAvailableID(10, new ObservableCollection<AbsenceCode>(codes)));
            Assert.Equal(13, db.GetAvailableID(11, new ObservableCollection<AbsenceCode>(codes) { new AbsenceCode { Code = 11 }, new AbsenceCode { Code = 12 } }));

            db.DeleteRow(saved);
            Assert.Empty(db.GetAbsenceCodes());
        }

        [Fact]
        public void OrderItems_OfAnOrder_SumWorkedAndRemainingFromTheHours()
        {
            var connection = sql.CreateClient(122, 2024).CreateUniClientConnection();
            connection.Execute("INSERT INTO c..VareLnOrdre (Ordrenr, ItemNr, Varetekst, Antall, Anbudtype) VALUES (5, 'A1', 'Graving', 10, 1), (5, 'B2', 'Rør', 4, 1), (5, 'C3', 'Tilbud', 9, 0), (6, 'A1', 'Graving', 8, 1)");
            connection.Execute("INSERT INTO ty..TransMain (ID, OrderRef, ItemNr, Amount) VALUES (1, 5, 'A1', 3), (2, 5, 'A1', 4), (3, 6, 'A1', 2)");

            var dbType = typeof(DBmanager).Assembly.GetType("Fennotor.Timereg.Gui.OrderItem.DBmgmt");
            var db = Activator.CreateInstance(dbType, connection);
            var items = ((IEnumerable)dbType.GetMethod("getDataReferedToAnOrder").Invoke(db, new object[] { 5 })).Cast<object>()
                .Select(i => (Get(i, "ItemNr"), Get(i, "Ordrenr"), Get(i, "AntallFraItem"), Get(i, "AmountWorked"), Get(i, "AmountRemaining")));
            Assert.Equal(new (object, object, object, object, object)[] { ("A1", 5, 10m, 7d, 3d), ("B2", 5, 4m, 0d, 4d) }, items);
        }

        [Fact]
        public void HoursWithoutOrder_ReadsTheChosenHoursWithEmployeeName()
        {
            var connection = sql.CreateClient(123, 2024).CreateUniClientConnection();
            connection.Execute("INSERT INTO c..c_Name (ID, Name) VALUES (1, 'Kari Nordmann')");
            connection.Execute("INSERT INTO c..tl_Employee (EmployeeNumber, NameID) VALUES (7, 1)");
            connection.Execute("INSERT INTO ty..TransMain (ID, Date, Amount, tl_EmployeeRef, ActivitiesRef, CustomerRef, OrderRef) VALUES (1, '20240304', 7.5, 7, 1, 30, 0), (2, '20240305', 2, 7, 1, 31, 0), (3, '20240306', 1, 7, 1, 30, 0)");

            var hours = new DBmanagement(connection, null).GetHours(new[] { 1, 3 }.ToList());
            Assert.Equal(new[] { (1, new DateTime(2024, 3, 4), 7.5, "Kari Nordmann", 30), (3, new DateTime(2024, 3, 6), 1d, "Kari Nordmann", 30) },
                hours.Select(h => (h.ID, h.Date, h.Amount, h.EmployeeName, h.CustomerRef)).OrderBy(h => h.ID));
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

            var days = db.GetEmployeeDayRows(7, new DateTime(2024, 3, 8), new DateTime(2024, 3, 10));
            Assert.Equal(new[]
            {
                (new DateTime(2024, 3, 8), 9, 5, false, 8.5m, 7.5m, 1m, 7.5m, 7.5m, 0m),
                (new DateTime(2024, 3, 9), 9, 6, true, 2m, 2m, 0m, 2m, 0m, 2m),
                (new DateTime(2024, 3, 10), 9, 7, true, 0m, 0m, 0m, 0m, 0m, 0m),
            }, days.Select(d => (d.Date, d.Week, d.DayInt, d.Holiday, d.AmountRegistered, d.AmountHours, d.AmountOther, d.AmountSalary, d.AmountSalaryNormal, d.AmountSalaryFlex)));

            var header = db.GetInfoForHeader(3);
            Assert.Equal((7, "Kari Nordmann", new DateTime(2024, 3, 9), 3), (header.EmployeeRef, header.EmployeeName, header.Date, header.TransmainRef));
        }

        private static object Get(object item, string property) => item.GetType().GetProperty(property).GetValue(item);
    }
}
