/*
 * Encrypts and decrypts Windows-1252 text by adding, at each position, the text byte, a cycling
 * key byte, a cycling base-key byte and a random offset. EncryptBytes first writes a header byte
 * (base-key byte 9 plus the offset), then one byte per position, padding the text with zero bytes
 * up to the requested length. DecryptBytes reads the offset back from the header, subtracts the
 * same key and base-key bytes, and drops any result byte that is 0. The checksum variants add a
 * one-byte sum of the text before encrypting and check it after decrypting.
 */
using System;
using System.Linq;
using System.Text;
using Fennotor.Common.UniInterop.Internal;

namespace Fennotor.Common.UniInterop
{
    public static class UniCrypt
    {
        private static readonly Encoding UniCryptEncoding = Encodings.Windows1252;

        private const string BaseKey = "BASE_KEY_PLACEHOLDER";

        /// <summary>
        /// The key must be non-empty and the base key at least ten bytes long, since byte 9 is
        /// read; otherwise indexing throws. The random offset makes two calls with the same input
        /// give different output.
        /// </summary>
        private static byte[] EncryptBytes(byte[] textBytes, string key, int length, string baseKey)
        {
            int textCounter = 0;
            int keyCounter = 0;
            int baseCounter = 0;

            if (string.IsNullOrEmpty(baseKey))
                baseKey = BaseKey;


            // Random between 1 and 50
            var offset = new Random().Next(50) + 1;


            var textLength = textBytes.Length;
            var keyLength = key.Length;
            var baseLength = baseKey.Length;

            var keyBytes = UniCryptEncoding.GetBytes(key);
            var baseBytes = UniCryptEncoding.GetBytes(baseKey);
            byte baseKeyChar = baseBytes[9];

            // Caps the offset so the header byte fits in a byte. For example, with base byte 240
            // and offset 30, the offset becomes 15 and the header is 255.
            if ((baseKeyChar + offset) > 255)
            {
                offset = 255 - baseKeyChar;
            }
            
            // The output is never shorter than the text and always has length + 1 bytes. For
            // example, a 3-byte text with length 5 gives 6 bytes.
            length = Math.Max(length, textBytes.Length);

            var newTextBytes = new byte[length + 1];

            // Apply offset at first position
            newTextBytes[0] = (byte) (baseKeyChar + offset);

            for (var i = 0; i < length; i++)
            {
                byte textChar;
                
                // Once the text is used up, the remaining positions encrypt a 0 byte.
                if (textCounter == textLength)
                    textChar = 0;
                else
                {
                    textCounter++;
                    textChar = textBytes[textCounter - 1];
                }
                
                // The counters run from 1 to n and wrap, so a 3-byte key is used as bytes 0, 1, 2,
                // 0, 1 and so on.
                keyCounter++;
                if (keyCounter > keyLength)
                    keyCounter = 1;

                baseCounter++;
                if (baseCounter > baseLength)
                    baseCounter = 1;

                byte keyChar = keyBytes[keyCounter - 1];
                baseKeyChar = baseBytes[baseCounter - 1];

                var encryptedCharInt = textChar + keyChar + baseKeyChar;

                // Apply offset
                encryptedCharInt = encryptedCharInt + offset;
                
                // Wrap calculations if necessary
                if (encryptedCharInt > ((255 * 3)))
                    encryptedCharInt = encryptedCharInt - ((255 * 3));
                
                // Example: text 200, key 200, base 200 and offset 50 sum to 650. That is above
                // 510, so it becomes 140 and needs no further step.
                if (encryptedCharInt > ((255 * 2)))
                    encryptedCharInt = encryptedCharInt - ((255 * 2));

                if (encryptedCharInt > 255)
                    encryptedCharInt = encryptedCharInt - 255;
                
                // After the wrapping steps the value lies between 0 and 255, so byte.Parse accepts
                // its text form.
                newTextBytes[i + 1] = byte.Parse(encryptedCharInt.ToString());
            }
            return newTextBytes.ToArray();
        }

        private static byte[] DecryptBytes(byte[] encryptedBytes, string key, string baseKey)
        {
            int encryptCounter = 1;
            // First byte in encryptedBytes contains offset
            int keyCounter = 0;
            int baseCounter = 0;
            if (string.IsNullOrEmpty(baseKey))
                baseKey = BaseKey;

            int encryptLength = encryptedBytes.Length;
            int keyLength = key.Length;
            int baseLength = baseKey.Length;

            var keyBytes = UniCryptEncoding.GetBytes(key);
            var baseBytes = UniCryptEncoding.GetBytes(baseKey);

            byte baseKeyChar = baseBytes[9];

            // The header held the base-key byte 9 plus the offset, so subtracting that byte
            // recovers the offset chosen during encryption.
            int offset = encryptedBytes[0];
            // Remove offset
            offset -= baseKeyChar;

            var resultList = new System.Collections.Generic.List<byte>();

            // Steps through the bytes after the header with the same key and base-key cycles that
            // EncryptBytes used, since both counters restart at the first byte.
            for (int i = 0; i < encryptedBytes.Length - 1; i++)
            {
                byte encryptChar;
                if (encryptCounter == encryptLength)
                    encryptChar = 0;
                else
                {
                    encryptCounter++;
                    encryptChar = encryptedBytes[encryptCounter - 1];
                }

                keyCounter++;
                if (keyCounter > keyLength)
                    keyCounter = 1;

                baseCounter++;
                if (baseCounter > baseLength)
                    baseCounter = 1;
                
                byte keyChar = keyBytes[keyCounter - 1];
                baseKeyChar = baseBytes[baseCounter - 1];

                int decryptedInt = encryptChar;

                // Remove offset and wrap negative values
                decryptedInt -= keyChar;
                // Adds 255 back whenever a subtraction goes negative. For example, 140 with key
                // 200, base 200 and offset 50 goes 140→195→250→200, recovering the text byte from
                // the encryption example.
                if (decryptedInt < 0) decryptedInt += 255;

                decryptedInt -= baseKeyChar;
                if (decryptedInt < 0) decryptedInt += 255;

                decryptedInt -= offset;
                if (decryptedInt < 0) decryptedInt += 255;

                if (decryptedInt > 255) decryptedInt -= 255;

                // Dropping zero results strips the padding added for a larger length. A 0 byte in
                // the original text is dropped in the same way.
                if (decryptedInt > 0)
                {
                    resultList.Add(byte.Parse(decryptedInt.ToString()));
                }
            }
            return resultList.ToArray();
        }

        /// <param name="baseKey">Set to null to use the default BaseKey</param>
        public static string Encrypt(string text, string key, int length, string baseKey)
        {
            // The result holds one character per byte via Windows-1252; KeyCard then passes it
            // through Normalize.Serialize.
            var encryptedBytes = EncryptBytes(UniCryptEncoding.GetBytes(text), key, length, baseKey);
            return UniCryptEncoding.GetString(encryptedBytes);
        }

        /// <param name="baseKey">Set to null to use the default BaseKey</param>
        public static string EncryptWithChecksum(string text, string key, int length, string baseKey)
        {
            var textBytes = UniCryptEncoding.GetBytes(text);

            // Add checksum
            int addup = 0;
            for (int i = 0; i < textBytes.Length; i++)
                addup += textBytes[i];

            // The checksum is the byte sum mod 255, with 0 replaced by 1 so decryption does not
            // drop it as padding. For example, bytes 100 and 200 sum to 300, giving a checksum of
            // 45.
            byte checksum = (byte) (addup%255);
            if (checksum == 0)
                checksum = 1;

            textBytes = textBytes.Concat(new[] {checksum}).ToArray();

            // Uses the text's character count, which does not include the checksum byte;
            // EncryptBytes still raises the length to cover the checksum.
            length = Math.Max(length, text.Length);

            var encryptedBytes = EncryptBytes(textBytes, key, length, baseKey);

            return UniCryptEncoding.GetString(encryptedBytes);
        }

        /// <param name="baseKey">Set to null to use the default BaseKey</param>
        public static string Decrypt(string encrypted, string key, string baseKey)
        {
            var decryptedBytes = DecryptBytes(UniCryptEncoding.GetBytes(encrypted), key, baseKey);
            return UniCryptEncoding.GetString(decryptedBytes);
        }

        /// <param name="baseKey">Set to null to use the default BaseKey</param>
        /// <exception cref="Exception">Thrown when the checksum does not match the decrypted text.</exception>
        public static string DecryptWithChecksum(string encrypted, string key, string baseKey)
        {
            // The checksum is taken to be the last byte left after DecryptBytes drops the zero
            // padding. If nothing is left, Last throws InvalidOperationException.
            var decryptedBytes = DecryptBytes(UniCryptEncoding.GetBytes(encrypted), key, baseKey);

            // Remove checksum
            var checksum = decryptedBytes.Last();

            var newDecrypted = decryptedBytes.Take(decryptedBytes.Length - 1).ToArray();
            var addup = 0;
            for (var i = 0; i < newDecrypted.Length; i++)
                addup += newDecrypted[i];

            // Accepts 1 when the sum mod 255 is 0, matching the substitution made in
            // EncryptWithChecksum; any other mismatch throws.
            if (checksum == (addup%255) || checksum == 1 && (addup%255) == 0)
                return UniCryptEncoding.GetString(newDecrypted);
            throw new Exception("Checksum does not match decrypted text.");
        }
    }
}
