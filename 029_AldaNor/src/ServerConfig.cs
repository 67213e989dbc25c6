/*
 * Describes one server: its data source, its client numbers, an optional SQL login, and a password
 * stored as "type:value". GetDecryptedPassword and SetPassword convert between that stored form
 * and plain text using AES from CryptoUtils.
 */
using Fennotor.Common.Utils;
using System;
using System.Collections.Generic;
using System.Text;

namespace AldaNor
{
    public class ServerConfig
    {
        private const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

        private const int EncryptionBits = 256;

        public string DataSource { get; set; }

        public List<int> Clients { get; set; }

        public string UserId { get; set; }

        public string Password { get; set; }

        public string GetDecryptedPassword()
        {
            // Splits only at the first colon, so "plain:a:b" gives type "plain" and value "a:b"; a
            // password with no colon makes parts[1] throw.
            var parts = Password.Split(new[] { ':' }, 2);
            var type = parts[0];
            var value = parts[1];
            switch (type)
            {
                case "plain":
                    return value;
                case "aes256":
                    var bytes = Convert.FromBase64String(value);
                    return Encoding.UTF8.GetString(CryptoUtils.DecryptAES(bytes, EncryptionKey, EncryptionBits));
                default:
                    throw new Exception($"Unsupported password type: {type}.");
            }
        }

        public void SetPassword(string password)
        {
            // The password is UTF-8 encoded, encrypted and Base64 encoded, then prefixed with
            // "aes256:" so GetDecryptedPassword can reverse each step.
            var value = Convert.ToBase64String(CryptoUtils.EncryptAES(Encoding.UTF8.GetBytes(password), EncryptionKey, EncryptionBits));
            Password = $"aes256:{value}";
        }
    }
}
