/*
 * Wraps a connection's dynamic GSettings object so a setting is reached as root[category], then by
 * name, and each read, write or delete passes the name, the category ID and the root's per-user
 * flag. Each call sets UseMainDatabase from the root and leaves it false afterwards, even on
 * failure.
 */
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Interop.UniV3.GSettings
{
  public class GSRoot
  {
    public IUniClientConnection Connection { get; protected set; }
    public bool UseMainDB { get; protected set; }
    public bool ForThisUser { get; protected set; }

    public GSRoot(IUniClientConnection connection, bool useMainDb = true, bool forThisUser = false)
    {
      Connection = connection;
      UseMainDB = useMainDb;
      ForThisUser = forThisUser;

    }

    /// <summary>
    /// Builds a new category object on each access. Nothing is cached, so two lookups of the same
    /// name give distinct objects that share this root.
    /// </summary>
    public GSCategory this[string name]
    {
      get
      {
        return new GSCategory(this, name);
      }
    }

  }

  public class GSSetting
  {
    public GSCategory GSCategory { get; protected set; }
    public string Name { get; protected set; }

    internal GSSetting(GSCategory gsCategory, string name)
    {
      GSCategory = gsCategory;
      Name = name;
    }

    public void Delete()
    {
      dynamic gs = GSCategory.GSRoot.Connection.US.stdLib.GSettings;
      try
      {
        gs.UseMainDatabase = GSCategory.GSRoot.UseMainDB;
        gs.DeleteSettingEx(Name, GSCategory.ID, GSCategory.GSRoot.ForThisUser);
      }
      finally
      {
        // Runs even if the delete throws, so the shared GSettings object is not left pointing at
        // the main database.
        gs.UseMainDatabase = false;
      }
    }

    public string Get(string defaultvalue = "")
    {
      string _result = null;
      dynamic gs = GSCategory.GSRoot.Connection.US.stdLib.GSettings;
      try
      {
        gs.UseMainDatabase = GSCategory.GSRoot.UseMainDB;
        _result = gs.GetSettingEx(Name, GSCategory.ID, GSCategory.GSRoot.ForThisUser);
      }
      finally
      {
        gs.UseMainDatabase = false;
      }

      // Only a null result falls back. Get("x") returns "x" when the call yields null, but an
      // empty string is returned as is.
      return _result ?? defaultvalue;
    }

    public void Set(string value)
    {
      dynamic gs = GSCategory.GSRoot.Connection.US.stdLib.GSettings;
      try
      {
        gs.UseMainDatabase = GSCategory.GSRoot.UseMainDB;
        gs.SaveSettingEx(Name, value, GSCategory.ID, GSCategory.GSRoot.ForThisUser);
      }
      finally
      {
        gs.UseMainDatabase = false;
      }
    }

  }
}
