using System;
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

            Assert.Equal(("srv", "sa", "pw", 2, 5, 2024, "Status IN (0,-1)"),
                (read.ConnectionInfo.DataSource, read.ConnectionInfo.UserID, read.ConnectionInfo.Password, read.ConnectionInfo.UniUserID, read.ConnectionInfo.ClientNo, read.ConnectionInfo.ClientYear, read.Where));
        }
    }
}
