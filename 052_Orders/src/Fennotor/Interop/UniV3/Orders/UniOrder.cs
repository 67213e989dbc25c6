/*
 * Builds an order as a header dictionary plus a table of line rows, then writes it through COM
 * components created by ProgID. The constructor shapes the row table from the article layout and
 * the user-defined line fields, so callers fill Header and Rows after construction and then call
 * Save. Save takes one of two paths. If the header holds a positive order number, it locks and
 * reloads that existing order. Otherwise it takes a new number from the order number provider. It
 * then applies the header values and rows and stores the resulting order number back in Header.
 */
using Fennotor.Common.Utils.ObjectExtensions;
using Fennotor.Interop.UniV3.Layouts;
using Fennotor.Interop.UniV3.Orders.Internal;
using Fennotor.Interop.UniV3.Orders.OrderNumberProviders;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Fennotor.Interop.UniV3.Orders {
  public class UniOrder {
    private readonly IOrderNumberProvider orderNumberProvider;

    public IDictionary<string, object> Header { get; protected set; }

    public DataTable Rows { get; protected set; }

    private IUniClientConnection Connection;

    protected UniCDbContext UniC;

    public UniOrder(IUniClientConnection connection)
      : this(connection, new StandardOrderNumberProvider(connection)) {
    }

    public UniOrder(IUniClientConnection connection, IOrderNumberProvider orderNumberProvider) {
      Connection = connection;
      this.orderNumberProvider = orderNumberProvider;

      Header = new HeaderDictionary();
      Rows = new DataTable();

      // Keeps the server and credentials of the connection but switches the catalog to the client
      // database; for example, client 12 gives uni_12.
      var connectionStringBuilder = new SqlConnectionStringBuilder(Connection.ConnectionString);
      connectionStringBuilder.InitialCatalog = "uni_" + Connection.ClientNo;
      UniC = new UniCDbContext(connectionStringBuilder.ToString());
      var lines = UniLayout.Load(Connection, "article_matrix", "latData").ToDataTable();

      // Only layout entries whose RT_INCOMING_ORDER value converts to a nonzero int become
      // columns, and every column is typed object so a cell can hold any value.
      var incomingLines = lines.AsEnumerable().Where(x => ((string)x["RT_INCOMING_ORDER"]).TryTo<int>(1) != 0);
      var rowColumns = Rows.Columns;
      foreach (var item in incomingLines)
        rowColumns.Add(item.Field<string>("name"), typeof(object));
      // User-defined order line fields are added after the layout columns; a name that matches an
      // existing column makes Columns.Add throw.
      var extraUserFields = Connection.GetList<string>("SELECT Navn FROM c..userdefFields WHERE tabell = 'varelnordre'");
      foreach (var item in extraUserFields)
        rowColumns.Add(item, typeof(object));
    }

    private int GetNewOrderNo() {
      return 1;
    }

    public bool Save() {
      // Open order
      dynamic leverOrdreObj = Activator.CreateInstance(Type.GetTypeFromProgID("uf_SyncUserLib.uf_SyncUser"));
      leverOrdreObj.us = Connection.US;

      dynamic order = Activator.CreateInstance(Type.GetTypeFromProgID("uf_faktlib.uf_ordre"));

      // Obj initialization
      if (order == null)
        return false;

      dynamic userDef = Activator.CreateInstance(Type.GetTypeFromProgID("uf_userDefFieldslib.userDefFields"));
      userDef.us = Connection.US;

      var userDefHead = CText.FromTextData(
        (string)userDef.mapUserLayout(
          "",
          userDef.getuserDeflayout("ordrereg", "latdx")
        )
      ).ToDataTable();

      if (!order.Setup(Connection.US)) {
        return false;
      }

      // definer hæfte felter
      order.userFieldsinDx =
        userDef.getuserDeflayout("ordrereg", "latdx");

      // list fields
      order.Userlay = userDef.getuserDeflayout("ordrereg", "latlist");
      order.Clear();
      order.EditMode = true;
      order.AddRowMode = true;

      // Retrieve order
      var orNumber = Header.ContainsKey("ordrenr") ? Header["ordrenr"].TryTo<int>() : 0;
      var syncCreated = false;
      try {
        if (orNumber > 0) {
          // Existing order -> sync
          dynamic syncObj = Activator.CreateInstance(Type.GetTypeFromProgID("uf_FaktRegLib.uf_FaktReg"));
          syncObj.us = Connection.US;
          // The sync must be created before the stored header is loaded; if it fails, syncCreated
          // stays false and nothing is released in the catch.
          if (!leverOrdreObj.CreateSync(orNumber, "ordre")) {
            throw new SyncCreateFailedUniOrderException(orNumber);
          }
          syncCreated = true;
          var headText = (string)syncObj.Load_InvoiceHeader("ordre", orNumber);


          var headRows = CText.FromTextData(headText);
          var orderRows = UniLayout.Load(Connection, "OrdreReg", "latDx").ToDataTable();

          var counter = 0;
          // The shared counter keeps numbering across both lists. With three layout fields
          // numbered 1 to 3, the first user-defined head field gets 4, so each field reads column
          // 1 of that position in the loaded header text.
          var orderRowList = orderRows.AsEnumerable().Select(x => new { RowNumber = ++counter, DBField = x.Field<string>("db field") }).ToList();
          var headRowList = userDefHead.AsEnumerable().Select(x => new { RowNumber = ++counter, DBField = x.Field<string>(2) }).ToList();

          foreach (var item in orderRowList)
            order.SetHeadValue(item.DBField, headRows[item.RowNumber, 1]);
          foreach (var item in headRowList)
            order.SetHeadValue(item.DBField, headRows[item.RowNumber, 1]);
        }
        else {
          // The new number is written into Header before the header loop below, so it reaches the
          // order object together with the other header fields.
          Header["ordrenr"] = orderNumberProvider.GetOrderNo(Header);
        }

        // Set header
        foreach (var item in Header) {
          // Null header values are not sent to the order object.
          if (item.Value != null) {
            order.SetHeadValue(item.Key, item.Value);
          }
        }

        // Insert rows
        var orderLineRows = Rows.AsEnumerable().Select(x => x);

        var userFields = Connection.GetList<string>("SELECT Navn FROM c..userdefFields WHERE tabell = 'varelnordre'");
        foreach (var row in orderLineRows) {
          order.AddRow();
          foreach (DataColumn c in Rows.Columns) {
            var value = row[c];
            // DBNull cells are skipped, so a row only sends the columns that were actually filled.
            if (value != DBNull.Value)
              order.SetValue(c.ColumnName, value);
          }
        }

        // Save
        order.Save();

        // retrieve or nr from order obj
        Header["ordrenr"] = order.Ordrenr;

        leverOrdreObj.ReleaseSync(orNumber, "ordre");

        return true;
      }
      catch {
        // Releases only when CreateSync succeeded, then rethrows the original exception unchanged.
        if (syncCreated)
          leverOrdreObj.ReleaseSync(orNumber, "ordre");
        throw;
      }
    }
  }
}
