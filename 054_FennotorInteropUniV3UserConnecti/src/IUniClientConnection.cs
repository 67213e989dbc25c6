/*
 * Extends a client connection with a user's id, name, admin flag, employee reference and lock
 * state, a dynamic object, property lookups with defaults, and layout lookup.
 */
namespace Fennotor.Interop.UniV3.UserConnections
{
    public interface IUniClientConnection : IClientConnection, IInstanceConnection
    {
        dynamic US { get; set; }
        object GetProp(string name, object defaultValue);
        T GetProp<T>(string name, object defaultvalue);
        bool IsAdmin { get; }
        int UniUserID { get; }
        string UniUserName { get; }
        int EmployeeRef { get; }
        bool IsEmployeeLocked { get; }
        string GetLayout(string name, string type, int userMode = -1, int branchType = -1);
    }
}
