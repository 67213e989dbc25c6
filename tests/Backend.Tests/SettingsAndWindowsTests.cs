using System.Linq;
using Dapper;
using Fennotor.Connections.Uni.Extensions;
using MobileWorker.UniPlugins.UI.Views;
using Xunit;

namespace Backend.Tests
{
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
            var info = sql.CreateClient(1401, 2024);
            using (var connection = info.OpenConnection())
                connection.Execute("INSERT INTO c..Plugin (ID, Name) VALUES (1, 'Timer'), (2, 'Uten tilgang'); INSERT INTO c..PluginAccess (PluginID, AllUsers, UserID) VALUES (1, 1, NULL);");

            var viewModel = new UniPluginsMainViewModel(info);
            Assert.Equal(-1, viewModel.Users[0].Id);
            Assert.Contains(viewModel.Users, u => u.Id == 2 && u.Name == "Test User");
            var plugin = Assert.Single(viewModel.Plugins);
            Assert.Equal("Timer", plugin.Name);
            Assert.True(plugin.EnabledForAllUsers);

            plugin.EnabledForAllUsers = false;
            plugin.EnabledForUserId = 2;
            viewModel.Save();
            viewModel.Refresh();
            Assert.Equal((false, (int?)2), (viewModel.Plugins[0].EnabledForAllUsers, viewModel.Plugins[0].EnabledForUserId));

            // The empty user (-1) is stored as NULL.
            viewModel.Plugins[0].EnabledForUserId = -1;
            viewModel.Save();
            viewModel.Refresh();
            Assert.Null(viewModel.Plugins[0].EnabledForUserId);
        }
    }
}
