/*
 * Queues one data model for import by XML-serializing it and inserting it into t..Import_Data with
 * status 0, the status FetchData loads as pending. The description, external ID and the three
 * reference IDs come from properties set beforehand. Failures are reported through the return
 * value and m_error instead of exceptions.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;

namespace EvmeRio
{
    public class ImportDataItem
    {
        public string m_error { get; set; }
        public string Description { get; set; }
        public int Import_SourceRef { get; set; }
        public int ImportAgentRef { get; set; }
        public int Import_HandlerRef { get; set; }
        public IUniClientConnection Connection { get; set; }

        public string ExternalID { get; set; }
        public ImportDataItem()
        { 
        }

        public bool AddToImportData(object inDataModel)
        {
            try
            {
                if (inDataModel != null)
                {
                    // The XML goes into the Data column, which handlers receive as their Data
                    // string; the Description property goes into its own column.
                    string desc = StringsSerializationMethods.SerializeToString(inDataModel);
                    string sqlinsert = @"insert into t..Import_Data([Description],[ExternalID],[Data],[CreatedDate],[Status],[Import_SourceRef],[ImportAgentRef],[Import_HandlerRef]) values(@1,@2,@3,getdate(),0,@4,@5,@6);";

                    int cnt = Connection.Execute(sqlinsert, Description, ExternalID, desc, Import_SourceRef, ImportAgentRef, Import_HandlerRef);
                    // Only a negative count counts as failure; zero inserted rows still returns
                    // true.
                    if (cnt < 0)
                    {
                        m_error = "Insert in import_data failed! SQL: " + sqlinsert;
                        return false;
                    }
                }
                else
                {
                    m_error = "inDataModel is null!";
                    return false;
                }
            }
            catch (Exception e)
            {
                m_error = e.ToString();
                return false;
            }
            return true;
        }

        protected string FixSql(string inSql)
        {
            // Doubles single quotes for use inside a SQL string literal; for example O'Neil
            // becomes O''Neil.
            return inSql.Replace("'", "''");
        }
    }
}
