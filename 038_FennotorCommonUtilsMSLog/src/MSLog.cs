/*
 * Writes agent log records as rows in the MSLog table through a Uni client connection, and purges
 * old rows. MSLog records the agent, user, workstation and installed version once, when it is
 * constructed. Each Write then builds a parameterized INSERT from those values, the call's
 * arguments and any non-null MSLogEntry fields. PerformCleanup deletes unhidden rows once they
 * pass their agent's retention period. NullMSLog implements the same interface but discards every
 * call.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;
using System.Security.Cryptography;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Common.Utils.MSLog
{
	public class MSLog : IMSLogWriter
	{
		#region Properties
		public int AgentID { get; set; }
		public string AgentVersion { get; set; }
		public IUniClientConnection Connection { get; set; }

		/// <summary>
		/// The connection's user ID is read once in the constructor, so assigning a new Connection
		/// later does not change it.
		/// </summary>
		private int AdmUserRef;
		private string Workstation;
		private string UniVersion;
		#endregion

		#region Constructors
		public MSLog(IUniClientConnection connection, int agentId, string agentVersion)
		{
			//Sets default properties
			Connection = connection;
			AgentID = agentId;
			AgentVersion = agentVersion;
			AdmUserRef = Connection.UniUserID;
			Workstation = Environment.MachineName;
			RegistryKey uniRegister = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Uni Micro\Uni32\Versjon");
			// Prefers registry value M4, then falls back to M1, then to an empty string; a missing
			// registry key also gives an empty string.
			UniVersion = uniRegister == null ? "" : uniRegister.GetValue("M4", uniRegister.GetValue("M1", "")).ToString();
		}

		#endregion

		/// <summary>
		/// Marked obsolete with the error flag set, so any call fails to compile.
		/// </summary>
		[System.Obsolete("WriteUsageLog has no functionality and should not be used.", true)]
		public void WriteUsageLog(MSUsageLog log)
		{
		}

		/// <summary>
		/// Connection must implement IInstanceConnection, or the casts throw InvalidCastException.
		/// Each call inserts one row, and LogDate comes from the server's GETDATE().
		/// </summary>
		public void Write(MSLogType type, int register, int level, string message, MSLogEntry entry = null, bool hidden = false)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			SqlCommand cmd = ((IInstanceConnection)Connection).GetCommand("", CommandType.Text);
			SqlParameterCollection param = cmd.Parameters;
			param.AddWithValue("@AgentID", AgentID);
			param.AddWithValue("@AgentVersion", AgentVersion);
			param.AddWithValue("@Workstation", Workstation);
			param.AddWithValue("@UniVersion", UniVersion);
			param.AddWithValue("@AdmUserRef", AdmUserRef);

			param.AddWithValue("@Type", type);
			param.AddWithValue("@Register", register);
			param.AddWithValue("@Message", message);
			// Rows stored with Hidden as 1 are never removed by PerformCleanup.
			param.AddWithValue("@Hidden", hidden ? 1 : 0);
			param.AddWithValue("@LogLevel", level);

			//Add possible entry properties/parameters
			string columns = "";
			string values = "";
			// Only non-null entry fields become columns, so fields left unset are missing from the
			// INSERT altogether.
			if (entry != null)
			{
				if (entry.Description != null) parameters.Add("Description", entry.Description);
				if (entry.TransMainRef != null) parameters.Add("TransMainRef", entry.TransMainRef);
				if (entry.ExValue1 != null) parameters.Add("ExValue1", entry.ExValue1);
				if (entry.ExValue2 != null) parameters.Add("ExValue2", entry.ExValue2);
				if (entry.ExValue3 != null) parameters.Add("ExValue3", entry.ExValue3);
				if (entry.ExValue4 != null) parameters.Add("ExValue4", entry.ExValue4);
	
				// The column list and the value list grow in the same loop, so they stay aligned
				// whatever order the dictionary returns. For example, setting Description and
				// ExValue3 gives ", Description, ExValue3" and ", @Description, @ExValue3".
				foreach (KeyValuePair<string, object> p in parameters)
				{
					string key = "@" + p.Key;
					param.AddWithValue(key, p.Value);
					columns += ", " + p.Key;
					values += ", " + key;
				}
			}

			//The actual logging
			String logString = "INSERT INTO t..MSLog (AgentID, AgentVersion, Workstation, UniVersion, AdmUserRef, LogDate, Type, Register, Message, Hidden, LogLevel" +
columns + ") VALUES (@AgentID, @AgentVersion, @Workstation, @UniVersion, @AdmUserRef, GETDATE(), @Type, @Register, @Message, @Hidden, @LogLevel" +
values + ")";

			cmd.CommandText = ((IInstanceConnection)Connection).Replacer.ReplaceString(logString);	// Replace UNIBASE macros
			cmd.ExecuteNonQuery();
		}

		public void PerformCleanup()
		{
			// Deletes non-hidden rows whose age in days reaches the agent's DaysToKeep. It uses 60
			// when the agent has no settings row or DaysToKeep is null. With no settings, a row
			// logged 60 days ago is deleted and one from 59 days ago is kept.
			String cleanupString = "DELETE FROM t..MSLog\nWHERE ISNULL(Hidden,0) = 0\nAND DATEDIFF(DAY, LogDate, GETDATE()) >= ISNULL((SELECT DaysToKeep FROM t..MSLogAgentSettings AS las WHERE las.AgentID = t..MSLog.AgentID), 60)";

			((IInstanceConnection)Connection).GetCommand(cleanupString, CommandType.Text).ExecuteNonQuery();
		}
	}

	/// <summary>
	/// Optional extra fields for Write; any field left null is left out of the inserted row.
	/// </summary>
	public class MSLogEntry
	{
		public MSLogEntry() {
		}

		public String Description { get; set; }
		public int? TransMainRef { get; set; }
		public int? ExValue1 { get; set; }
		public int? ExValue2 { get; set; }
		public decimal? ExValue3 { get; set; }
		public String ExValue4 { get; set; }
	}

	[Obsolete("The class MSUsageLog has no functionality and should not be used.", true)]
	public class MSUsageLog
	{
		public int AgentId { get; set; }
		public string ApplicationName { get; set; }
		public string ApplicationVersion { get; set; }
		public string Message { get; set; }
		public string Customer { get; set; }
		public string User { get; set; }
		public string Workstation { get; set; }
		public string UniVersion { get; set; }
		public string SqlServer { get; set; }
		public int Usage { get; set; }
		public string EncryptedLog { get; set; }
		public string Key { get; set; }

		public MSUsageLog() { }

		public MSUsageLog(string encrypted, string key)
		{
		}

		public MSUsageLog(MSLog log, string message, string applicationName, string applicationVersion, int usage) { }

		public void SendLogsFurther() { }
	}

	/// <summary>
	/// Writer that ignores every call, for callers that need an IMSLogWriter but no logging.
	/// </summary>
	public class NullMSLog : IMSLogWriter
	{
		public void Write(MSLogType type, int register, int level, string message, MSLogEntry entry = null, bool hidden = false) { }
	}
}
