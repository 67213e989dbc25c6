/*
 * Contract for writing one log record, implemented by MSLog and NullMSLog.
 */
namespace Fennotor.Common.Utils.MSLog
{
	public interface IMSLogWriter
	{
		void Write(MSLogType type, int register, int level, string message, MSLogEntry entry = null, bool hidden = false);
	}
}
