/*
 * Backs an edit form for one period lock record: Load copies the record's fields into bindable
 * properties, validation rules check them, and Save writes them back. Setting Record triggers
 * Load. IsCompany and IsEmployee are two views of one private AppliesTo value, and that value also
 * masks EmployeeRef to 0 for company-wide locks. Validation runs through the ValidatingViewModel
 * base, whose rules here query the employee table and the DbManager period check each time they
 * are evaluated. Save only copies values onto the record object and makes no database call.
 */
namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    using System;
    using System.Collections.Generic;
    using Interop.UniV3.UserConnections;

    public class EditRecordViewModel : ValidatingViewModel
    {
        private readonly IUniClientConnection connection;
        private readonly DbManager dbManager;
        private int employeeRef;
        private DateTime fromDate;
        private PeriodLockRecord record;
        private DateTime toDate;
        private bool isNew;
        public bool IsNew
        {
            get
            {
                return isNew;
            }

            set
            {
                if (isNew == value)
                {
                    return;
                }

                isNew = value;
                RaisePropertyChanged(ChangeArgs.IsNew);
            }
        }

        /// <summary>
        /// Record is assigned before dbManager and the rules exist, so the Load it triggers runs
        /// with no rule registered. The rules are attached afterwards and run only when the
        /// indexer, Error or Validate asks for them.
        /// </summary>
        public EditRecordViewModel(IUniClientConnection connection, PeriodLockRecord record)
        {
            this.connection = connection;
            Record = record;
            dbManager = new DbManager(this.connection);

            // Employee rule: a company-wide lock yields no errors. Otherwise it yields one error
            // when GetSQL returns null, that is, when no tl_Employee row has an EmployeeNumber
            // equal to EmployeeRef.
            AddRule(
                () => EmployeeRef,
                () =>
                {
                    List<string> errors = new List<string>();
                    if (!IsEmployee)
                    {
                        return errors;
                    }

                    if (connection.GetSQL("SELECT 1 WHERE EXISTS(SELECT * FROM c..tl_Employee WHERE EmployeeNumber = @1)", EmployeeRef) == null)
                    {
                        errors.Add("Ansatt finnes ikke");
                    }
                    return errors;
                });

            // An empty string from ValidateLockPeriod means no clash, and any other result is
            // replaced by one fixed message. The record's own Id is passed together with the
            // period, the employee and the lock flag.
            Func<IEnumerable<string>> validateExistingFunc = () =>
                {
                    List<string> errors = new List<string>();

                    if (dbManager.ValidateLockPeriod(FromDate, ToDate, EmployeeRef, Locked, Record.Id) == "")
                    {
                        return errors;
                    }

                    errors.Add("Perioden er allerede spesifisert");
                    return errors;
                };

            // Because the same function is registered under both dates, a clash shows on each date
            // field, and Errors then holds the message twice, once per column.
            AddRule(() => FromDate, validateExistingFunc);
            AddRule(() => ToDate, validateExistingFunc);
        }

        /// <summary>
        /// Setting true switches the scope to Global. Setting false changes nothing but still
        /// raises the notice, so the scope moves only when the other flag is set true, like a
        /// radio-button pair.
        /// </summary>
        public bool IsCompany
        {
            get
            {
                return AppliesTo == AppliesTo.Global;
            }

            set
            {
                if (IsCompany == value)
                {
                    return;
                }

                if (value)
                {
                    AppliesTo = AppliesTo.Global;
                }

                RaisePropertyChanged(ChangeArgs.IsCompany);
            }
        }

        public int EmployeeRef
        {
            get
            {
                // For a company-wide lock this reads 0 whatever was typed, and the typed number
                // comes back when the scope returns to Employee. Example: employeeRef 42 with
                // scope Global reads 0, and Save then stores 0.
                return IsEmployee ? employeeRef : 0;
            }

            set
            {
                // The comparison uses the backing field, not the masked getter, so a number
                // entered while the scope is Global is still kept.
                if (employeeRef == value)
                {
                    return;
                }

                employeeRef = value;
                RaisePropertyChanged(ChangeArgs.EmployeeRef);
                // The period rule reads EmployeeRef, so both dates are announced again to make
                // bound views re-query their errors.
                OnPropertyChanged(() => FromDate);
                OnPropertyChanged(() => ToDate);
            }
        }

        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }

            set
            {
                if (DateTime.Equals(fromDate, value))
                {
                    return;
                }

                fromDate = value;
                RaisePropertyChanged(ChangeArgs.FromDate);
                // Both dates share one rule, so changing one date announces the other again.
                OnPropertyChanged(() => ToDate);
            }
        }

        public PeriodLockRecord Record
        {
            get
            {
                return record;
            }

            set
            {
                // Assigning the same instance again skips Load. A new instance reloads every field
                // and marks the model as not new. Load reads the record's fields, so the value
                // must not be null.
                if (object.Equals(record, value))
                {
                    return;
                }

                record = value;
                RaisePropertyChanged(ChangeArgs.Record);
                Load();
                IsNew = false;
            }
        }

        private AppliesTo appliesTo;
        /// <summary>
        /// Private source of truth for the scope. Each change announces both flags and EmployeeRef
        /// again, because all three getters read this value.
        /// </summary>
        private AppliesTo AppliesTo
        {
            get
            {
                return appliesTo;
            }

            set
            {
                if (appliesTo == value)
                {
                    return;
                }

                appliesTo = value;
                RaisePropertyChanged(ChangeArgs.IsCompany);
                RaisePropertyChanged(ChangeArgs.IsEmployee);
                RaisePropertyChanged(ChangeArgs.EmployeeRef);
                RaisePropertyChanged(ChangeArgs.AppliesTo);
            }
        }

        public bool IsEmployee
        {
            get
            {
                return AppliesTo == AppliesTo.Employee;
            }

            set
            {
                if (IsEmployee == value)
                {
                    return;
                }

                if (value)
                {
                    AppliesTo = AppliesTo.Employee;
                }

                RaisePropertyChanged(ChangeArgs.EmployeeRef);
                RaisePropertyChanged(ChangeArgs.IsEmployee);
            }
        }

        private bool locked;
        public bool Locked
        {
            get
            {
                return locked;
            }

            set
            {
                if (locked == value)
                {
                    return;
                }

                locked = value;
                RaisePropertyChanged(ChangeArgs.Locked);
            }
        }

        public DateTime ToDate
        {
            get
            {
                return toDate;
            }

            set
            {
                if (DateTime.Equals(toDate, value))
                {
                    return;
                }

                toDate = value;
                RaisePropertyChanged(ChangeArgs.ToDate);
                OnPropertyChanged(() => FromDate);
            }
        }

        public bool CanSave
        {
            get
            {
                // Reading Error re-runs every rule, including their database queries, on each
                // access.
                return Error == string.Empty;
            }
        }

        public void Load()
        {
            var r = Record;

            FromDate = r.FromDate;
            ToDate = r.ToDate;
            Locked = r.Locked;
            // The scope is set before EmployeeRef so its change notice already reads the real
            // number instead of 0. A 0 sets the scope to company-wide.
            IsEmployee = r.EmployeeRef != 0;
            IsCompany = r.EmployeeRef == 0;
            EmployeeRef = r.EmployeeRef;
        }

        public void Save()
        {
            // Validation runs afresh instead of relying on earlier results, and any error aborts
            // before the record is touched.
            Validate();
            if (Error != string.Empty)
            {
                throw new ValidationErrorException();
            }

            // No database call happens here, so the caller must persist the changed record, for
            // example through MainViewModel.UpdateRecord.
            var r = Record;

            r.FromDate = FromDate;
            r.ToDate = ToDate;
            r.Locked = Locked;
            r.EmployeeRef = EmployeeRef;
        }
    }
}
