/*
 * Defines the shared contracts for the application: startup connection data, error handling,
 * object creation, settings storage, change tracking, and read-only access and login details. Only
 * interfaces and plain property holders appear here, so no behavior or call order is fixed.
 */
using System;
using System.Collections.Generic;

namespace Fennotor.Timereg
{
    public class TimeregStartupInfo
    {
        /// <summary>
        /// Starts as an empty ConnectionInfo, so its properties can be set right away without a
        /// null check.
        /// </summary>
        public ConnectionInfo Connection { get; set; } = new ConnectionInfo();

        public class ConnectionInfo
        {
            public string DataSource { get; set; }
            public string UserId { get; set; }
            public string Password { get; set; }
            public int UniClientNo { get; set; }
            public int UniClientYear { get; set; }
            public int UniUserId { get; set; }
        }
    }

    public interface IErrorHandler
    {
        void Handle(string errorMessage, Exception exception);
    }

    /// <summary>
    /// The class constraint limits T to reference types.
    /// </summary>
    public interface IFactory<T>
        where T : class
    {
        T Create();
    }

    public interface IGSettingsRepository
    {
        /// <summary>
        /// Settings here are addressed by a category plus a setting name, unlike
        /// ISettingsRepository, which takes one name.
        /// </summary>
        string Get(string categoryName, string settingName);

        void Set(string categoryName, string settingName, string value);

        void Delete(string categoryName, string settingName);

        IEnumerable<string> GetSettingList(string categoryName);
    }

    public interface IIsChanged
    {
        bool IsChanged { get; set; }
    }

    public interface ISettingsRepository
    {
        string Get(string name);

        void Set(string name, string value);
    }

    public interface ITimeregStartupInfoProvider
    {
        TimeregStartupInfo GetStartupInfo();
    }

    public interface IUniAccessInfo
    {
        bool IsAdmin { get; }

        bool IsEmployeeLocked { get; }

        int EmployeeRef { get; }
    }

    public interface IUniLayoutProvider
    {
        /// <summary>
        /// The layout comes back as an ADO.NET DataTable.
        /// </summary>
        System.Data.DataTable GetLayout(string layoutName, string layoutType);
    }

    public interface IUniLoginInfo
    {
        int UserId { get; }

        int ClientNo { get; }

        int ClientYear { get; }

        string UserName { get; }
    }

    public interface IUniUSFactory
    {
        object CreateUniUS();
    }
}
