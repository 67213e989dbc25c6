/*
 * Log record categories, numbered explicitly from one to five.
 */
namespace Fennotor.Common.Utils.MSLog
{
	public enum MSLogType
	{
		Info = 1,
		Warning = 2,
		Error = 3,
		Add = 4,
		MessageAndLogAll = 5
	}
}
