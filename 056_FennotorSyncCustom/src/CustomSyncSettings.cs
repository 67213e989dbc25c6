/*
 * Holds the register list that CustomSyncManager reads from the XML in ConnectionInfo, as one Name
 * and Enabled attribute pair per register.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Fennotor.Sync.Custom
{
    public class CustomSyncSettings
    {
        private List<Register> registers;
        public List<Register> Registers
        {
            // Creates the list on first read, even after null was set, so callers always get a
            // list.
            get
            {
                if (registers == null)
                {
                    registers = new List<Register>();
                }

                return registers;
            }
            set
            {
                registers = value;
            }
        }

        public class Register
        {
            [XmlAttribute()]
            public string Name { get; set; }
            /// <summary>
            /// A missing Enabled attribute leaves false, which keeps that register off.
            /// </summary>
            [XmlAttribute()]
            public bool Enabled { get; set; }
        }

    }
}
