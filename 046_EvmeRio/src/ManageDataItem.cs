/*
 * Performs the same Import_Data insert as ImportDataItem, but AddToImportData returns nothing. A
 * null model is ignored, and any exception from serialization or Execute reaches the caller.
 * Connection and the descriptive properties must be set before the call.
 */
using System;

using Fennotor.Interop.UniV3.UserConnections;

namespace EvmeRio
{
    public class ManageDataItem
    {
        public string m_error { get; set; }
        public string Description { get; set; }
        public int Import_SourceRef { get; set; }
        public int ImportAgentRef { get; set; }
        public int Import_HandlerRef { get; set; }
        public IUniClientConnection Connection { get; set; }
        public string ExternalID { get; set; }

        public ManageDataItem()
        {
        }

        public void AddToImportData(object inDataModel)
        {
            if (inDataModel != null)
            {
                string _s = StringsSerializationMethods.SerializeToString(inDataModel);
                string _sql = @"insert into t..Import_Data([Description],[ExternalID],[Data],[CreatedDate],[Status],[Import_SourceRef],[ImportAgentRef],[Import_HandlerRef])
                values(@1,@2,@3,getdate(),0,@4,@5,@6);";
                // Status 0 makes the row eligible for DataImporter.FetchData.
                Connection.Execute(_sql, Description, ExternalID, _s, Import_SourceRef, ImportAgentRef, Import_HandlerRef);
            }
        }

        protected string FixSql(string inSql)
        {
            // Doubles each single quote for use inside an SQL string literal.
            return inSql.Replace("'", "''");
        }
    }
}
