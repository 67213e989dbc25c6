/*
 * Plain property holders that pair connection details with a Where filter text.
 */
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using System.Data.Common;


namespace EvmeRio
{
	public class TransImportArgs
	{
		public UniConnectionInfo ConnectionInfo { get; set; }
		public string Where { get; set; }
	}

	/// <summary>
	/// Groups the data source, login, user ID and client numbers into one object.
	/// </summary>
	public class UniConnectionInfo
	{
		public string	DataSource { get; set; }
		public string UserID { get; set; }
		public string Password { get; set; }
		public int UniUserID { get; set; }
		public int ClientNo { get; set; }
		public int ClientYear { get; set; }
	}
}
