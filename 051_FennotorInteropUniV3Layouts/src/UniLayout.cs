/*
 * Fetches a named layout through a client connection and turns its text into a CText, a DataTable
 * or typed objects. Load fills in the descriptor. GetData asks the connection for the text on
 * every call, and each conversion goes through ToCText, so each conversion fetches the layout
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennotor.Interop.UniV3.UserConnections;
using Fennotor.Common.Utils.ObjectExtensions;
using System.Reflection;

namespace Fennotor.Interop.UniV3.Layouts
{
    public class UniLayout:IDisposable
    {
        public IUniClientConnection Connection { get; protected set; }
        
        public string Name { get; protected set; }
        public string Type { get; protected set; }
        public Int32 UserMode { get; protected set; }
        public Int32 BranchType { get; protected set; }
        
        protected UniLayout() { }

        public static UniLayout Load(IUniClientConnection connection, string name, string type, int userMode = -1, int branchType = -1)
        {
            UniLayout tmp = new UniLayout();
            tmp.Connection = connection;
            tmp.Name = name;
            tmp.Type = type;
            // A negative argument, including the default -1, falls back to the connection's IDs;
            // for example, Load(c, "L", "T") takes c.ModuleID and c.SubModuleID.
            tmp.UserMode = userMode < 0 ? connection.ModuleID : userMode;
            tmp.BranchType = branchType < 0 ? connection.SubModuleID : branchType;
            return tmp;
        }

        public string GetData() { return this.Connection.GetLayout(this.Name, this.Type, this.UserMode, this.BranchType); }
        
        public CText ToCText(bool hascolumnheaders = true)
        {
            CText tmp = new CText(hascolumnheaders);
            tmp.TextData = this.GetData();
            return tmp;
        }
        
        public DataTable ToDataTable()
        {
            // Uses ToCText's default, so row 1 is treated as column headers.
            return this.ToCText().ToDataTable(); ;
        }

        public IQueryable<T> ToObject<T>() 
        {
            List<T> lst = new List<T>();
            
            var cols = new Dictionary<int, PropertyInfo>();
                        
            CText ctext = this.ToCText();

            // Indexing is [col, row] from 1, and row 1 holds headers; headers starting with "#" or
            // naming no public property of T are skipped.
            for (int col = 1; col <= ctext.ColCount; col++)
            {
                string propname = ctext[col, 1];
                if (propname.StartsWith("#")) { continue; }
                var prop = typeof(T).GetProperty(propname);
                if (prop == null) { continue; }
                cols.Add(col, prop);
            }
            
            // Data starts at row 2, with one new T per row, built through its parameterless
            // constructor.
            for (int row = 2; row <= ctext.RowCount; row++)
            {
                T newobj = (T)Activator.CreateInstance(typeof(T));
                foreach (var kvp in cols)
                {
                    var col = kvp.Key;
                    var prop = kvp.Value;
                    // Cell text goes to TryTo with the property type and default(T).
                    prop.SetValue(newobj, ctext[col, row].TryTo(prop.PropertyType, default(T)), null);
                }
                lst.Add(newobj);
            }
                        
            // Every row is already built in memory before AsQueryable wraps the list.
            return lst.AsQueryable();
        }
        
        public void Dispose()
        {

        }
    }
}
