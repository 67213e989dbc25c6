/*
 * Tests three settings screens against a real database, each in a Uni client of its own number so
 * their rows never meet on the shared server. The plugin test saves access choices and reads them
 * back through Refresh. The category test links and unlinks an employee and checks the stamp on
 * the employee row. The period lock test adds, edits and deletes through the list view model, and
 * checks overlap against the edit dialog's CanSave.
 */
using System.Linq;
using Dapper;
using Fennotor.Connections.Uni.Extensions;
using Fennotor.Connections.UserConnectionsInterop;
using Fennotor.Timereg.UserInterfaces.PeriodLock;
using MobileWorker.UniPlugins.UI.Views;
using Xunit;
using CategoryDb = Fennotor.Timereg.Employee.Category.GUI.DBmanager;

namespace Backend.Tests
{
    /// <summary>
    /// Joining the "sql" collection gives this class the one SqlServerFixture shared with the other
    /// database test classes.
    /// </summary>
    [Collection("sql")]
    public class SettingsAndWindowsTests
    {
        private readonly SqlServerFixture sql;

        public SettingsAndWindowsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void UniPlugins_ListsPluginsWithAccess_AndSavesWhoMayUseThem()
        {
            // Plugin 2 gets no PluginAccess row, and the single-plugin assertion below shows that
            // only plugins with an access row are listed.
            var info = sql.CreateClient(1401, 2024);
            using (var connection = info.OpenConnection())
                connection.Execute("INSERT INTO c..Plugin (ID, Name) VALUES (1, 'Timer'), (2, 'Uten tilgang'); INSERT INTO c..PluginAccess (PluginID, AllUsers, UserID) VALUES (1, 1, NULL);");

            var viewModel = new UniPluginsMainViewModel(info);
            // The first user is the empty entry with id -1, placed before the real users; user 2,
            // "Test User", is the one CreateClient registers in uniadmin.
            Assert.Equal(-1, viewModel.Users[0].Id);
            Assert.Contains(viewModel.Users, u => u.Id == 2 && u.Name == "Test User");
            var plugin = Assert.Single(viewModel.Plugins);
            Assert.Equal("Timer", plugin.Name);
            Assert.True(plugin.EnabledForAllUsers);

            plugin.EnabledForAllUsers = false;
            plugin.EnabledForUserId = 2;
            // Refresh after Save rebuilds Plugins, so the assertion reads what was stored, not the
            // edited objects.
            viewModel.Save();
            viewModel.Refresh();
            Assert.Equal((false, (int?)2), (viewModel.Plugins[0].EnabledForAllUsers, viewModel.Plugins[0].EnabledForUserId));

            // The empty user (-1) is stored as NULL.
            viewModel.Plugins[0].EnabledForUserId = -1;
            viewModel.Save();
            viewModel.Refresh();
            Assert.Null(viewModel.Plugins[0].EnabledForUserId);
        }

        [Fact]
        public void EmployeeCategories_ListsTicks_AndSaveRelinksAndStampsTheEmployee()
        {
            // Category 1 is linked to employee 7 and category 2 to employee 8; employee 7 also
            // gets a tl_Employee row, so the LastEdit stamp has a row to land on.
            var connection = sql.CreateClient(1402, 2024).CreateUniClientConnection();
            connection.Execute("INSERT INTO t..Employee_Category (ID, CategoryName) VALUES (1, 'Sjåfør'), (2, 'Lager'); INSERT INTO t..Employee_Category_link (EmployeeCategoryRef, EmployeeNumberRef) VALUES (1, 7), (2, 8); INSERT INTO c..tl_Employee (EmployeeNumber) VALUES (7)");

            // SetCurrent(7) reads every category once, ticked where employee 7 is linked.
            var db = new CategoryDb(connection, 7);
            // Sorting by ID keeps the assertion independent of the order GetAllRecords returns.
            var records = db.GetAllRecords().OrderBy(r => r.ID).ToList();
            Assert.Equal(new[] { "1 Sjåfør True", "2 Lager False" }, records.Select(r => $"{r.ID} {r.Name} {r.Checked}"));

            // Save writes every row (here twice, as two saves would) and then stamps LastEdit.
            records[0].Checked = false;
            records[1].Checked = true;
            for (var i = 0; i < 2; i++)
                records.ForEach(db.UpdateRecord);
            db.ForceEmployeeUpdate();
            // Employee 7 loses its link to category 1 and gains exactly one link to category 2
            // despite two saves, while employee 8's link stays; sorting by employee descending
            // puts "2 8" first.
            Assert.Equal(new[] { "2 8", "2 7" }, connection.GetList<string>("SELECT CONVERT(varchar(5), EmployeeCategoryRef) + ' ' + CONVERT(varchar(5), EmployeeNumberRef) FROM t..Employee_Category_link ORDER BY EmployeeNumberRef DESC"));
            Assert.NotNull(connection.GetSQL("SELECT LastEdit FROM c..tl_Employee WHERE EmployeeNumber = 7"));
        }

        [Fact]
        public void PeriodLocks_AddEditDeleteThroughTheList_AndTheDialogRejectsAnOverlap()
        {
            // Employee 7 exists as a tl_Employee row before the period lock for that employee is
            // inserted.
            var connection = sql.CreateClient(1403, 2024).CreateUniClientConnection();
            connection.Execute("INSERT INTO c..tl_Employee (EmployeeNumber) VALUES (7)");
            var viewModel = new MainViewModel(connection);
            viewModel.Refresh();

            var added = viewModel.CreateRecord();
            added.Record.EmployeeRef = 7;
            added.Record.Locked = true;
            // The new record keeps the FromDate that CreateRecord gave it; only ToDate is set, to
            // nine days later.
            added.Record.ToDate = added.Record.FromDate.AddDays(9);
            viewModel.InsertRecord(added);
            viewModel.Refresh();
            var stored = Assert.Single(viewModel.Records).Record;
            // The stored Id equals the one on the added record, and User is 2, the Uni user of the
            // connection info that CreateClient built.
            Assert.Equal((added.Record.Id, 7, true, 2, added.Record.ToDate), (stored.Id, stored.EmployeeRef, stored.Locked, stored.User, stored.ToDate));

            // A new period for the same employee that overlaps the stored one cannot be saved; the same dates for the company can.
            var overlap = new PeriodLockRecord { EmployeeRef = 7, FromDate = stored.ToDate, ToDate = stored.ToDate.AddDays(5) };
            // The new period starts on the stored period's last day, so the two share one day for
            // employee 7.
            Assert.False(new EditRecordViewModel(connection, overlap).CanSave);
            // The same record object is reused; only the employee changes, to 0.
            overlap.EmployeeRef = 0;
            Assert.True(new EditRecordViewModel(connection, overlap).CanSave);

            // A fresh record with the stored Id replaces the item's record, so Update writes to
            // the existing row by that Id.
            viewModel.Records[0].Record = new PeriodLockRecord { Id = stored.Id, FromDate = stored.FromDate, ToDate = stored.ToDate, Locked = false, EmployeeRef = 0 };
            viewModel.Records[0].Update();
            viewModel.Refresh();
            Assert.Equal((false, 0), (viewModel.Records[0].Locked, viewModel.Records[0].EmployeeRef));

            // Delete empties Records at once; the Refresh that follows shows the row is gone from
            // the database too.
            viewModel.Records[0].Delete();
            Assert.Empty(viewModel.Records);
            viewModel.Refresh();
            Assert.Empty(viewModel.Records);
        }
    }
}
