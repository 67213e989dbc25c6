#region Deklarationen


using Fennotor.Interop.UniV3.UserConnections;

using System.Collections.Generic;




#endregion

namespace Fennotor.Interop.UniV3.GSettings
{
    /// <summary>
    /// Eine Gruppe von Einstellungen für eine Anwendung.
    /// </summary>
    /// <threadsafe/>
    /// <preliminary/>
    public class GSCategory
    {

        public GSRoot GSRoot { get; protected set; }

        /// <summary>
        /// Der Name der Gruppe.
        /// </summary>
        /// <preliminary/>
        public string Name { get; protected set; }

        /// <summary>
        /// Die ID der Gruppe. Kann benutzt werden, um nachzuschauen, ob die Gruppe existiert. 
        /// Eine Gruppe existiert, wenn ID > 0.
        /// </summary>
        /// <preliminary/>
        public int ID { get; protected set; }

        #region constructor
        internal GSCategory(GSRoot gsRoot, string name)
        {
            GSRoot = gsRoot;
            Name = name;

            var currentUS = GSRoot.Connection.US.stdLib.GSettings;

            // The shared store is switched to the main database only for this call and always
            // reset to false afterwards, even if AddCategory throws, so later callers start from
            // the user database.
            try
            {
                currentUS.UseMainDatabase = GSRoot.UseMainDB;

                // AddCategory returns the category ID; Exists() treats only values above zero as
                // an existing group.
                ID = GSRoot.Connection.US.stdLib.GSettings.AddCategory(Name);
            }
            finally
            {
                currentUS.UseMainDatabase = false;
            }
        }


        #endregion

        #region functions

        /// <summary>
        /// Existiert die Einstellung?
        /// </summary>
        /// <returns>true, wenn die Einstellung existiert; false sonst.</returns>
        /// <preliminary/>
        public bool Exists()
        {
            return ID > 0;
        }

        /// <summary>
        /// Löschen einer Einstellung. Dabei werden auch alle zu der Einstellung zugehörigen Einstellungen gelöscht.
        /// </summary>
        /// <preliminary/>
        public void Delete()
        {
            if (Exists())
            {
                var currentUS = GSRoot.Connection.US.stdLib.GSettings;

                try
                {
                    currentUS.UseMainDatabase = GSRoot.UseMainDB;

                    currentUS.DeleteCategory(ID);
                    // Marks the group as deleted so Exists() is false and a second Delete() does
                    // nothing.
                    ID = -1;     //deleted
                }

                finally
                {
                    currentUS.UseMainDatabase = false;
                }
            }
        }

        
        /// <summary>
        /// Gibt eine Liste der Einstellungen zurück.
        /// </summary>
        /// <preliminary/>
        public IEnumerable<GSSetting> Settings
        {
            get
            {
                var currentUS = GSRoot.Connection.US.stdLib.GSettings;

                // Because this is an iterator, the database switch happens on first enumeration
                // and the reset runs only when enumeration ends or the enumerator is disposed.
                try
                {
                    currentUS.UseMainDatabase = GSRoot.UseMainDB;

                    // The list is read column-wise with CR/LF rows; column 2 of each row holds the
                    // setting name, and rows count from 1, so an empty list yields nothing.
                    CText list = CText.FromTextData((string)currentUS.GetSettingsList(ID, GSRoot.ForThisUser), true, (int)CText.ReadOrder.Columns, (int)CText.Variant.CR_LF);

                    for (int row = 1; row <= list.RowCount; ++row)
                    {
                        yield return new GSSetting(this, list[2, row]);
                    }
                }

                finally
                {
                    currentUS.UseMainDatabase = false;
                }
            }
        }

        /// <summary>
        /// Getter und Setter für Einstellungen zu dieser Kategorie.
        /// </summary>
        /// <param name="name">Der Name der Einstellung zu dieser Kategorie.</param>
        public GSSetting this[string name]
        {
            get
            {
                // A new GSSetting is created on each access; the category does not cache it.
                return new GSSetting(this, name);
            }
        }
        #endregion
    }
}
