using System.Security.Cryptography;

namespace Fennotor.Common.Utils
{
    public static class CryptoUtils
    {
        // Key and IV come from the passphrase alone, so the program that decrypts needs only the
        // same passphrase and key size.
        private static readonly byte[] Salt = { 0x46, 0x65, 0x6E, 0x6E, 0x6F, 0x74, 0x6F, 0x72, 0x2E, 0x55, 0x74, 0x69, 0x6C, 0x73 };

        /// <summary>
        /// AES-CBC with PKCS7 padding; keySize is in bits (128, 192 or 256).
        /// </summary>
        public static byte[] EncryptAES(byte[] data, string passphrase, int keySize)
        {
            using (var aes = CreateAes(passphrase, keySize))
            using (var encryptor = aes.CreateEncryptor())
            {
                return encryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public static byte[] DecryptAES(byte[] data, string passphrase, int keySize)
        {
            using (var aes = CreateAes(passphrase, keySize))
            using (var decryptor = aes.CreateDecryptor())
            {
                return decryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private static Aes CreateAes(string passphrase, int keySize)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.KeySize = keySize;
            using (var deriveBytes = new Rfc2898DeriveBytes(passphrase, Salt, 1000))
            {
                aes.Key = deriveBytes.GetBytes(keySize / 8);
                aes.IV = deriveBytes.GetBytes(aes.BlockSize / 8);
            }
            return aes;
        }
    }
}
