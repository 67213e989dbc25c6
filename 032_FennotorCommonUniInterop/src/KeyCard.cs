/*
 * Stores named string properties and converts them to and from a card string. GetCard puts the
 * names in row 0 and the values in row 1 of a CText, encrypts its TextData with Password, then
 * turns the result into hex-normalized text. FromString undoes these steps in reverse order using
 * the key it is given.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fennotor.Common.UniInterop
{
    public class KeyCard
    {
        private const string EncryptionBaseKey = "";

        private Dictionary<string,string> properties = new Dictionary<string, string>();

        public string Password { get; set; }


        public string GetProperty(string name)
        {
            // Returns null for a missing name instead of throwing.
            return !properties.ContainsKey(name) ? null : properties[name];
        }

        public void SetProperty(string name, string value)
        {
            // Overwrites any existing value, so a repeated name keeps its last value.
            properties[name] = value;
        }

        /// <summary>
        /// Constructs a keycard from a string
        /// </summary>
        public static KeyCard FromString(string text, string key)
        {
            var serialized = Normalize.Deserialize(text);
            var decrypted = UniCrypt.Decrypt(serialized, key, EncryptionBaseKey);
            var ctext = new CText();
            ctext.TextData = decrypted;
            var keyCard = new KeyCard();
            // Column i pairs the name in row 0 with the value in row 1. If a name appears twice,
            // the later column's value wins.
            for (var i = 0; i < ctext.ColumnCount; i++)
            {
                var name = ctext[0, i];
                var value = ctext[1, i];
                keyCard.SetProperty(name, value);
            }
            return keyCard;
        }

        public static KeyCard FromDictionary(IDictionary<string,string> dictionary)
        {
            // Copies the dictionary, so later changes to the caller's dictionary do not reach the
            // card.
            return new KeyCard
            {
                properties = new Dictionary<string, string>(dictionary)
            };
        }

        public string GetCard()
        {
            var ctext = new CText();
            int i = 0;
            foreach (var property in properties)
            {
                ctext[0, i] = property.Key;
                ctext[1, i] = property.Value;
                i++;
            }
            // With a length of 0, the cipher output is exactly as long as the grid text, plus the
            // leading offset byte.
            return Normalize.Serialize(UniCrypt.Encrypt(ctext.TextData, Password, 0, EncryptionBaseKey));
        }

        public IDictionary<string,string> ToDictionary()
        {
            return new Dictionary<string, string>(properties);
        }
    }
}
