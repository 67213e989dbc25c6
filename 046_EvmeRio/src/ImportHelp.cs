/*
 * Helpers for the Import_RegisterLink table that report failure through m_error instead of
 * throwing; each call clears m_error first.
 */
using System;
using System.Linq;
using System.Data;

using Fennotor.Interop.UniV3.UserConnections;

namespace EvmeRio
{
	public class ImportHelp
	{
		public string m_error { get; set; }
		public IUniClientConnection Connection { get; set; }

		public ImportHelp()
		{
			m_error = "";
		}

		/// <summary>
		/// Inserts a link that includes the Register value; any exception returns false with the
		/// exception text in m_error.
		/// </summary>
		public bool AddRegisterLink(string InternalID, string ExternalID, int Import_SourceRef, int Import_HandlerRef, string Register)
		{
			m_error = "";

			try
			{
				Connection.Execute(@"insert into t..Import_RegisterLink(Register,InternalID, ExternalID,Import_SourceRef,Import_HandlerRef,LastEdit) values(@1,@2,@3,@4,@5, getdate());",
					Register, InternalID, ExternalID, Import_SourceRef, Import_HandlerRef);
			}
			catch (Exception ex)
			{
				m_error = ex.ToString();
				return false;
			}


			return true;
		}

		/// <summary>
		/// Returns the trimmed InternalID of the first row the query yields, or an empty string
		/// when there is no row or the query fails; a non-empty m_error tells those two apart.
		/// </summary>
		public string GetInternalIDFromRegisterLink(string ExternalID, int Import_SourceRef, int Import_HandlerRef)
		{
			string retst = "";
            m_error = "";

			try
			{
				DataTable _dt = Connection.ExecuteDataTable("SELECT InternalID from t..Import_RegisterLink  where ExternalID=@1 and Import_SourceRef=@2 and Import_HandlerRef=@3 ;",
					ExternalID, Import_SourceRef, Import_HandlerRef);

				if (_dt != null)
				{
					if (_dt.Rows.Count > 0)
					{
						retst = _dt.Rows[0][0].ToString().Trim();
					}
				}
			}
			catch (Exception ex)
			{
				m_error = ex.ToString();
			}


			return retst;
		}

		private string FixSql(string inSql)
		{
			// Doubles each single quote for use inside an SQL string literal.
			return inSql.Replace("'", "''");
		}
	}
}
