/*
 * Holds one reusable PropertyChangedEventArgs per property name, so the view models can raise the
 * same instance for each change notice instead of allocating a new one.
 */
namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    using System.ComponentModel;

    internal static class ChangeArgs
    {
        /// <summary>
        /// Each string must match the property name exactly, because listeners match notices to
        /// properties by this text. AppliesTo is raised for a private property of
        /// EditRecordViewModel.
        /// </summary>
        internal static readonly PropertyChangedEventArgs AppliesTo = new PropertyChangedEventArgs("AppliesTo");
        internal static readonly PropertyChangedEventArgs EmployeeRef = new PropertyChangedEventArgs("EmployeeRef");
        /// <summary>
        /// Error and Errors are both raised whenever ValidatingViewModel's error list changes.
        /// </summary>
        internal static readonly PropertyChangedEventArgs Error = new PropertyChangedEventArgs("Error");
        internal static readonly PropertyChangedEventArgs Errors = new PropertyChangedEventArgs("Errors");
        internal static readonly PropertyChangedEventArgs FromDate = new PropertyChangedEventArgs("FromDate");
        internal static readonly PropertyChangedEventArgs IsCompany = new PropertyChangedEventArgs("IsCompany");
        internal static readonly PropertyChangedEventArgs IsEmployee = new PropertyChangedEventArgs("IsEmployee");
        internal static readonly PropertyChangedEventArgs IsNew = new PropertyChangedEventArgs("IsNew");
        internal static readonly PropertyChangedEventArgs Locked = new PropertyChangedEventArgs("Locked");
        internal static readonly PropertyChangedEventArgs Record = new PropertyChangedEventArgs("Record");
        internal static readonly PropertyChangedEventArgs Records = new PropertyChangedEventArgs("Records");
        internal static readonly PropertyChangedEventArgs SelectedItem = new PropertyChangedEventArgs("SelectedItem");
        internal static readonly PropertyChangedEventArgs ToDate = new PropertyChangedEventArgs("ToDate");
    }
}
