/*
 * Builds a US COM object from connection info. The constructor copies the credentials and client
 * identity out of an IUniConnectionInfo and prepares a Uni connection factory. CreateUS passes
 * these values to the USInteropLib.USConnectionUtils COM object. When no client year is set
 * (zero), CreateUS first queries the database for the highest year stored for the client number.
 * Failures are raised as exceptions, with the utils object's error text where it is available.
 */
using System;
using System.Data.Common;
using MobileWorker.ComInterop;
using IUniConnectionInfo = Fennotor.Connections.Uni.IUniConnectionInfo;

namespace Fennotor.Connections.USInterop {
	public class USInteropLibUSFactory : IUSFactory, Fennotor.Connections.Uni.IUniClientInfo {
		private readonly string dataSource;
		private readonly string password;
		private readonly string userId;
		private readonly Fennotor.Connections.Uni.IFennotorUniConnectionFactory _uniConnectionFactory;
		public int ClientNo { get; }

		public int ClientYear { get; }

		public int ModuleId { get; }

		public int UniGroupId { get; private set; }

		public int UniUserId { get; }

		public USInteropLibUSFactory(Fennotor.Connections.Uni.IUniConnectionInfo connectionInfo) {
			dataSource = connectionInfo.DataSource;
			userId = connectionInfo.UserId;
			password = connectionInfo.Password;
			ModuleId = connectionInfo.ModuleId;
			ClientNo = connectionInfo.ClientNo;
			ClientYear = connectionInfo.ClientYear;
			UniUserId = connectionInfo.UniUserId;
			_uniConnectionFactory =
				Fennotor.Connections.Uni.Extensions.UniConnectionInfoExtensions.CreateUniConnectionFactory(connectionInfo);
		}

		public object CreateUS() {
			// A local copy, so a year that is looked up applies to this call only; ClientYear
			// stays zero, and every call with a zero year queries again.
			var clientYear = ClientYear;
			// Obtain "Client Year" if not set
			if(clientYear == 0) {
				using(var con = _uniConnectionFactory.CreateConnection()) {
					con.Open();
					using(var cmd = con.CreateCommand()) {
						cmd.CommandText = @"SELECT MAX(Year) FROM uniadmin..adm_Client WHERE Number = @No;";
						var param = cmd.CreateParameter();
						param.ParameterName = @"@No";
						param.Value = ClientNo;
						cmd.Parameters.Add(param);
						var result = cmd.ExecuteScalar();
						if(result == null || result is DBNull)
							throw new Exception("Error determining latest client year for client " + ClientNo + ".");
						// The unboxing cast works only if the scalar is a boxed short; any other
						// numeric type throws InvalidCastException.
						clientYear = (short)result;
					}
				}
			}

			// Create a US Interop Library US Connection Utils COM object
			var usConnUtilsCom = MobileWorker.ComInterop.ComInterop.CreateObject("USInteropLib.USConnectionUtils");
			if(usConnUtilsCom == null) {
				throw new Exception("Error instantiating USInteropLib.USConnectionUtils.");
			}

			// Invoke the US Connection Utils "CreateUS" method
			dynamic usConnUtils = usConnUtilsCom;
			dynamic us = usConnUtils.CreateUS(dataSource, userId, password, ModuleId, ClientNo, clientYear, UniUserId,
			                                  UniGroupId);
			// m_error is read from the utils object, which is expected to hold the reason when
			// CreateUS returns null.
			if(us == null)
				throw new Exception("An error occurred during US creation:\n" + usConnUtils.m_error);

			return us;
		}
	}
}
