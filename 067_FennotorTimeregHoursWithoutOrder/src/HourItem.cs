/*
 * Holds one time-registration row for display in the grid, plus a Checked flag the user toggles to
 * include the row. Only Checked raises PropertyChanged, through SetField, so the grid's check
 * boxes follow changes made in code. The data properties are plain and raise nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Fennotor.Timereg.HoursWithoutOrder
{
    public class HourItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Checked; it is false until the constructor sets it.
        /// </summary>
        bool ischecked;

        public int ID { get; set; }
        public DateTime Date { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// 0 stands for no order, matching how a NULL OrderRef is mapped when rows are read.
        /// </summary>
        public int OrderRef { get; set; }
        public int ActivitiesRef { get; set; }
        public int EmployeeRef { get; set; }
        public string EmployeeName { get; set; }
        public int CustomerRef { get; set; }

        public bool Checked
        {
            get {return ischecked; }
            set { SetField(ref ischecked, value, "Checked"); }
        }
        public HourItem(int id, DateTime date, double amount, int orderref, int activitiesref, int employeeref, string employeename, int customerref)
        {
            // Every new item starts checked; no handler can be attached yet, so the notification
            // raised here reaches no one.
            Checked = true;
            ID = id;
            Date = date;
            Amount = amount;
            OrderRef = orderref;
            ActivitiesRef = activitiesref;
            EmployeeRef = employeeref;
            EmployeeName = employeename;
            CustomerRef = customerref;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            // Equal values return false and raise no event, so assigning Checked its current value
            // notifies nothing.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
