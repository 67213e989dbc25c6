using Microsoft.CSharp.RuntimeBinder;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Reflection;

namespace Fennotor.Common.Utils.Data
{
    /// <summary>
    /// Maps every public DbSet&lt;T&gt; property of the derived context to a table, applying
    /// TablePrefix and the Schema override.
    /// </summary>
    public abstract class SmartDbContext : DbContext
    {
        private string _Schema;
        /// <summary>
        /// Override default Schema name.
        /// NOTE: Sql Server explicitly needs the Schema property
        /// </summary>
        public string Schema
        {
            get
            {
                return _Schema;
            }
            set
            {
                this._Schema = value;
            }
        }

        private string _TablePrefix;
        /// <summary>
        /// Override default Table prefix.
        /// NOTE: Table prefixes are needed for some Schema-less databases (IE: MS Access)
        /// </summary>
        public string TablePrefix
        {
            get
            {
                return _TablePrefix;
            }
            set
            {
                this._TablePrefix = value;
            }
        }

        public SmartDbContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        /// <summary>
        /// Constructor for connecting to databases with no schema provider (such as Access)
        /// </summary>
        /// <param name="dbConnection"></param>
        public SmartDbContext(DbConnection dbConnection) : base(dbConnection, false)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            var type = this.GetType();
            var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in props)
            {
                string tablename;
                string tableschema;

                var thattype = prop.PropertyType;
                if (thattype.IsGenericType &&
                    thattype.GetGenericTypeDefinition() == typeof(DbSet<>))
                {
                    // Fallback name is the entity's own name, unless a TableAttribute on the
                    // entity supplies one.
                    var realtype = thattype.GetGenericArguments().FirstOrDefault();
                    tablename = realtype.Name;
                    tableschema = "dbo";
                    var att = realtype.GetCustomAttributes(typeof(TableAttribute), true).FirstOrDefault() as TableAttribute;
                    if (att != null)
                    {
                        tablename = att.Name;
                        // A TableAttribute without a Schema yields null here, replacing the "dbo"
                        // default.
                        tableschema = att.Schema;
                    }

                    // DbModelBuilder.Entity<T> is generic, so reflection is needed to call it with
                    // a runtime type.
                    var mb = typeof(DbModelBuilder).GetMethod("Entity").MakeGenericMethod(realtype);
                    var o = mb.Invoke(modelBuilder, new object[0]);

                    // Map is reached through dynamic because the configuration's generic type is
                    // only known at runtime.
                    Action<dynamic> ActionToExecute = (m) =>
                    {
                        // Prefix and Schema are read when the mapping runs, so they must be set
                        // before the model is first built; a null prefix adds nothing and a null
                        // Schema falls back to the entity's own schema.
                        m.ToTable((TablePrefix ?? "") + tablename, Schema ?? tableschema);
                    };

                    ((dynamic)o).Map(ActionToExecute);
                }
            }
            base.OnModelCreating(modelBuilder);
        }
    }
}
