/*
 * Loads the names of matching number series from the nrserie table into an observable list of
 * strings, used as a combo box source.
 */
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.HoursWithoutOrder
{
    class NumberSerie : ObservableCollection<string>
    {
        public NumberSerie(IUniClientConnection conn)
        {
            // The query runs in the constructor, so each new instance re-reads the table.
            var sql = "SELECT id, Navn FROM c..nrserie WHERE gruppeID = 2 AND registerID = 4";
            using (SqlDataReader dataReader = conn.ExecuteReader(sql))
            {
                while (dataReader.Read())
                {
                    var nrserieId = (dataReader["ID"])?.ToString();
                    // A NULL name is added as an empty string, which OrderSeries will not accept
                    // as a choice.
                    string nrserieNavn = (dataReader["Navn"])?.ToString() ?? "";
                    this.Add(nrserieNavn);
                }
            }
        }
    }
}
