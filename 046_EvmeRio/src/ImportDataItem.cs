/*
 * Queues one model for import. AddToImportData serializes the object to XML and inserts it into
 * Import_Data with status 0, the state DataImporter.FetchData loads. Connection and the
 * descriptive properties must be set before the call.
 */
using System;

using Fennotor.Interop.UniV3.UserConnections;
using EvmeRio.Model;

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

		/// <summary>
		/// Returns false and sets m_error for a null model, a negative Execute result or any
		/// exception; otherwise it returns true.
		/// </summary>
		public bool AddToImportData(object inDataModel)
		{
			try
			{
				if (inDataModel != null)
				{
					string _s = StringsSerializationMethods.SerializeToString(inDataModel);
					string _sql = "insert into t..Import_Data([Description],[ExternalID],[Data],[CreatedDate],[Status],[Import_SourceRef],[ImportAgentRef],[Import_HandlerRef]) values(@1,@2,@3,getdate(),0,@4,@5,@6);";
					if (Connection.Execute(_sql, Description, ExternalID, _s, Import_SourceRef, ImportAgentRef, Import_HandlerRef) < 0)
					{
						m_error = "Insert in import_data failed! SQL: " + _sql;
						return false;
					}
				}
				else
				{
					m_error = "inDataModel is null!";
					return false;
				}
			}
			catch (Exception ex)
			{
				m_error = ex.ToString();
				return false;
			}

			return true;
		}

		protected string FixSql(string inSql)
		{
			// Doubles each single quote so text can sit inside an SQL string literal.
			return inSql.Replace("'", "''");
		}
	}
}
