using Fennotor.Connections.Uni;
using System;

namespace Fennotor.Connections.USInterop
{
    public class USUniConnectionInfo : IUniConnectionInfo
    {
        private dynamic us;

        public USUniConnectionInfo(dynamic us)
        {
            this.us = us;
            // Each GetProp call passes zero as its second argument, and ConvertToInt turns any
            // unreadable result into zero as well.
            ClientNo = ConvertToInt(us.GetProp("client_number", 0));
            ClientYear = ConvertToInt(us.GetProp("client_year", 0));
            // The three db fields are assigned straight from the dynamic binder, so a non-string
            // value fails here at runtime with a binder exception rather than being converted to
            // zero.
            DataSource = us.db.serverName;
            ModuleId = ConvertToInt(us.GetProp("module_id", 0));
            Password = us.db.pwd;
            UniGroupId = ConvertToInt(us.GetProp("user_groupid", 0));
            UniUserId = ConvertToInt(us.GetProp("user_id", 0));
            UserId = us.db.user;
        }

        /// <summary>
        /// Converts Variant to Integer.
        /// This is to avoid type cast errors when converting from Variant to Int32
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The converted value or 0 (Zero) if there was an error.</returns>
        private int ConvertToInt(dynamic value)
        {
            if (value is int)
                return value;

            int result;
            // A null value makes ToString throw rather than yield zero; text such as "12.0" or
            // "abc" fails the parse and returns zero.
            if(int.TryParse(value.ToString(), out result))
            {
                return result;
            }

            return 0;
        }

        public int ClientNo { get; private set; }
        public int ClientYear { get; private set; }
        public string DataSource { get; private set; }
        public int ModuleId { get; private set;}
        public string Password { get; private set; }
        public int UniGroupId { get; private set; }
        public int UniUserId { get; private set; }
        public string UserId { get; private set; }
    }
}
