/*
 * Reads and writes links between an external ID and an internal ID, per source and handler, in
 * t..Import_RegisterLink. Both methods clear m_error first, catch every exception, store its full
 * text in m_error, and signal failure with false or an empty string.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Data;

namespace EvmeRio
{
    public class ImportHelp
    {
        public string m_error { get; set; }
        
        public IUniClientConnection Connection { get; set; }

        public ImportHelp() { m_error = ""; }

        /// <summary>
        /// Register is stored as given, whereas DataImporter.ImportRow writes an empty string
        /// there. Success only means no exception was thrown; the affected row count is not
        /// checked.
        /// </summary>
        public bool AddRegisterLink(string InternalID, string ExternalID, int Import_SourceRef, int Import_HandlerRef, string Register)
        {
            m_error = "";
            try
            {
                Connection.Execute("insert into t..Import_RegisterLink(Register,InternalID, ExternalID,Import_SourceRef,Import_HandlerRef,LastEdit) values(@1,@2,@3,@4,@5, getdate());", Register, InternalID, ExternalID, Import_SourceRef, Import_HandlerRef);
            }
            catch (Exception e)
            {
                m_error = e.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes the first returned row, with no TOP or ORDER BY, and trims it. It returns "" both
        /// when no link exists and on error, so callers check m_error to tell the two apart.
        /// </summary>
        public string GetInternalIDFromRegisterLink(string ExternalID,int Import_SourceRef,int Import_HandlerRef)
        {
            string ret = "";
            m_error = "";
            try
            {
                DataTable dt = Connection.ExecuteDataTable("SELECT InternalID from t..Import_RegisterLink  where ExternalID=@1 and Import_SourceRef=@2 and Import_HandlerRef=@3 ;", ExternalID, Import_SourceRef, Import_HandlerRef);
                if (null != dt && dt.Rows.Count > 0)
                {
                    ret = dt.Rows[0][0].ToString().Trim();
                }
            }
            catch (Exception e)
            {
                m_error = e.ToString();
                return "";
            }
            return ret;
        }

        private string FixSql(string inSql)
        {
            return inSql.Replace("'", "''");
        }
    }
}
