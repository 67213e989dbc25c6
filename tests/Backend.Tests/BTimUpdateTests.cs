/*
 * Checks that BTimUpdate.GetIsUpdateAvailable reads the IsUpdateAvailable value in the current
 * user's 32-bit registry view: no key gives false, a DWORD 1 gives true, and a string "0" gives
 * false.
 */
using BTimUpdateLib;
using Microsoft.Win32;
using Xunit;

namespace Backend.Tests
{
    public class BTimUpdateTests
    {
        [Fact]
        public void GetIsUpdateAvailable_ReadsTheFlagThatUniWrites()
        {
            var root = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
            // Passing false means a missing key raises no error, so the test starts clean; the
            // same call at the end removes what it wrote.
            root.DeleteSubKeyTree(@"SOFTWARE\Fennotor AS\Update", false);
            Assert.False(new BTimUpdate().GetIsUpdateAvailable());

            using (var key = root.CreateSubKey(@"SOFTWARE\Fennotor AS\Update"))
                key.SetValue("IsUpdateAvailable", 1, RegistryValueKind.DWord);
            Assert.True(new BTimUpdate().GetIsUpdateAvailable());

            using (var key = root.CreateSubKey(@"SOFTWARE\Fennotor AS\Update"))
                key.SetValue("IsUpdateAvailable", "0");
            Assert.False(new BTimUpdate().GetIsUpdateAvailable());
            root.DeleteSubKeyTree(@"SOFTWARE\Fennotor AS\Update", false);
        }
    }
}
