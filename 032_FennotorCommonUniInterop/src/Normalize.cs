/*
 * Converts text to and from a form in which only the letters G–Z and g–z stay as they are and
 * every other byte becomes two uppercase hex digits. Both directions work on Windows-1252 bytes,
 * so each character is one byte. The serialized form therefore contains only letters and digits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennotor.Common.UniInterop.Internal;

namespace Fennotor.Common.UniInterop
{
    public static class Normalize
    {
        private static readonly Encoding NormalizeEncoding = Encodings.Windows1252;

        public static string Deserialize(string text)
        {
            var textBytes = NormalizeEncoding.GetBytes(text);
            var buff = new List<byte>();
            var resultList = new List<byte>();
            for (var i = 0; i < textBytes.Length; i++)
            {
                var c = textBytes[i];
                // Letters G–Z and g–z cannot be hex digits, so they pass straight through. Every
                // other byte is buffered until two of them form a hex pair; for example, "4A"
                // emits byte 74.
                if (c >= 'G' && c <= 'Z' || c >= 'g' && c <= 'z')
                    resultList.Add(c);
                else
                    buff.Add(c);

                if (buff.Count == 2)
                {
                    // Lowercasing lets ToHexNumber's a–f check accept A–F. Characters that are not
                    // hex digits count as 0.
                    int temp = FromHex(NormalizeEncoding.GetString(buff.ToArray()).ToLower());
                    if (temp > 255)
                        resultList.AddRange(NormalizeEncoding.GetBytes("asjk"));
                    else
                        resultList.Add((byte)temp);
                    buff.Clear();
                }
            }
            // If a single byte is left in the buffer at the end, it is not emitted.
            return NormalizeEncoding.GetString(resultList.ToArray());
        } 

        public static string Serialize(string text)
        {
            var textBytes = NormalizeEncoding.GetBytes(text);
            var resultList = new List<byte>();
            for (var i = 0; i < textBytes.Length; i++)
            {
                var c = textBytes[i];
                if (c >= 'G' && c <= 'Z' || c >= 'g' && c <= 'z')
                {
                    resultList.Add(c);
                }
                else
                {
                    // Example: a space, byte 32, becomes "20", and byte 6 becomes "06".
                    var hexch = ToHex(c);
                    var bytehex = NormalizeEncoding.GetBytes(hexch);
                    resultList.AddRange(bytehex);
                }
            }
            return NormalizeEncoding.GetString(resultList.ToArray());
        }

        private static string HexLetter(int no)
        {
            if (no >= 0 && no <= 9)
                return no.ToString();
            // 55 plus 10 is 65, so the values 10 to 15 map to 'A' through 'F'.
            if (no >= 10 && no <= 15)
                return Convert.ToChar(55 + no).ToString();
            throw new Exception($"Invalid hex no: {no}");
        }

        private static int FromHex(string text)
        {
            var one = text.First();
            var two = text.Last();
            // For a one-character string, the first and last characters are the same, so the high
            // digit is set to '0' instead.
            if (text.Length == 1)
                one = '0';

            return ToHexNumber(one) * 16 + ToHexNumber(two);
        }

        private static int ToHexNumber(char c)
        {
            if (c >= '0' && c <= '9')
                return (int) char.GetNumericValue(c);
            // char.ToUpper('a') is 'A', code 65; minus 55 gives 10.
            if (c >= 'a' && c <= 'f')
                return Convert.ToInt32(char.ToUpper(c) - 55);
            return 0;
        }

        private static string ToHex(int no)
        {
            // Inputs here are bytes from 0 to 255, so both the quotient and the remainder fall
            // within 0 to 15.
            var res2 = no / 16;

            var dec = no % 16;
            return HexLetter(res2) + HexLetter(dec);
        } 
    }
}
