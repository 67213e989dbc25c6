/*
 * Wraps a COM user state object and exposes its properties, ids and layouts on top of a
 * ClientConnection. Connect first runs the base connection, then keeps the current state object if
 * a trivial query still answers 42, and otherwise builds a new one through a COM factory. The US
 * setter and CreateUS share the cached module and user ids, which CreateUS passes to the factory.
 * Property readers go through the state's GetProp, while EmployeeRef, IsEmployeeLocked and the
 * UniUserName fallback query the database.
 */
using System;
using Fennotor.Interop.UniV3.UserConnections.Utils;
using Fennotor.Common.Utils.ObjectExtensions;
using MobileWorker.ComInterop;

namespace Fennotor.Interop.UniV3.UserConnections
{
    public class UniClientConnection : ClientConnection, IUniClientConnection
    {
        private int moduleId;
        private int uniUserId;
        private dynamic us;
        public virtual dynamic US
        {
            get { return us; }
            set
            {
                object t = value;
                // us is assigned before the ids are read, because ModuleID and UniUserID both read
                // from this new state object.
                us = MobileWorker.ComInterop.ComInterop.Wrap(t);
                moduleId = ModuleID;
                uniUserId = UniUserID;
            }
        }
        private void CreateUS()
        {
            dynamic x;
            if (!ComUtils.CreateObject("USInteropLib.USConnectionUtils", out x))
                throw new Exception("Error instantiating USInteropLib.USConnectionUtils.");

            // Uses the module and user id cached by the US setter, so both stay 0 until a
            // state has been assigned.
            object usx = x.CreateUS(DataSource, UserID, Password, moduleId, ClientNo, ClientYear, uniUserId, 0);
            // The factory signals failure with null and leaves its message in m_error.
            if (usx == null)
                throw new Exception("An error occurred during US creation:\n" + x.m_error);

            // The new object is stored unwrapped and the cached ids are not refreshed, unlike the
            // US setter.
            us = usx;
        }

        public override bool Connect()
        {
            if (base.Connect())
            {
                // An existing state is reused only when its database answers the probe with 42;
                // otherwise a new one is created, and creation failures surface as exceptions
                // rather than false.
                if (us != null && this.US.db.getsql("SELECT 42 AS it", "it", -1) == 42)
                    return true;
                CreateUS();
                return true;
            }
            return false;
        }
        // Access to US properties
        public object GetProp(string name, object defaultValue)
        {
            // The COM method takes both arguments by reference, so the name is copied into an
            // object local.
            object propName = name;
            return this.US.GetProp(ref propName, ref defaultValue);
        }
        public T GetProp<T>(string name, object defaultvalue)
        {
            return GetProp(name, defaultvalue).To<T>();
        }
        public bool IsAdmin { get { return this.GetProp<int>("isadmin", 0) != 0; } }
        public int UniUserID { get { return this.GetProp<int>("User_ID", -1); } }
        public string UniUserName
        {
            get
            {
                var result = this.GetProp<string>("User_Name", "");
                // An empty name triggers a lookup by user id, and a found name replaces the stored
                // property so later reads skip the query; an empty result is returned without
                // being stored.
                if (result.Length < 1)
                {
                    result = this.GetSQLDefault<string>("SELECT TOP 1 Name FROM uniadmin..adm_User WHERE ID = @1", "", UniUserID);
                    if (result.Length > 0)
                    {
                        this.US.RemoveProp("User_Name");
                        this.US.AddProp(result, "User_Name");
                    }
                }
                return result;
            }
        }
        public override int ModuleID
        {
            get
            {
                try
                {
                    // A dynamic call that can't be bound yields -1, and the setter ignores
                    // assigned values.
                    return US.GetProp<int>("module_id", -1);
                }
                catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                {
                    return -1;
                }
            }
            set {}
        }
        public override int SubModuleID
        {
            get
            {
                try
                {
                    return US.GetProp<int>("submodule_id", -1);
                }
                catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
                {
                    return -1;
                }
            }
            set { }
        }
        public int EmployeeRef
        {
            get { return this.GetSQLDefault<int>("SELECT TOP 1 EmployeeNumber FROM tl_Employee WHERE adm_UserRef = @1", 0, UniUserID); }
        }
        public bool IsEmployeeLocked
        {
            get { return this.GetSQLDefault<bool>("SELECT TOP 1 LockEmployeeToUser FROM tl_Employee WHERE adm_UserRef = @1", false, UniUserID); }
        }
        // GetLayout
        public string GetLayout(string name, string type, int userMode = -1, int branchType = -1)
        {
            // Negative arguments fall back to the state's module and submodule. For example, with
            // both at -1 and SubModuleID 3, a branch check returning 0 ends in the ordinary layout
            // for ModuleID.
            if (userMode < 0)
                userMode = ModuleID;
            if (branchType < 0)
                branchType = SubModuleID;

            // Ordinary layout
            if (branchType == 0)
                return US.stdLib.GetLayout(name, type, userMode);

            // Branchspecific layout.
            int result = US.stdLib.checkLayoutExistEx(name, type, userMode, branchType);

            // A positive result is the id of a branch layout.
            if (result > 0)
                return US.stdLib.getLayoutOnId(result, name, type);

            // Might found ordinary layout.
            return US.stdLib.GetLayout(name, type, userMode);
        }

    }
}
