/*
 * A bindable row for one day of the employee day view, filled by DBmanager. It holds the ISO week,
 * date, weekday number and amounts, and derives Norwegian labels for the week, month and weekday
 * from them. DayInt follows the Monday-is-1 numbering set up by DBmanager's query, and DBmanager
 * sets Holiday for days 6 and 7.
 */
using System;
using System.ComponentModel;

namespace Fennotor.Timereg.Key.EmployeeDay
{
    public class EmployeeDayRow : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public int Week { get; set; }
        /// <summary>
        /// For example, Week 5 reads "Uke 5".
        /// </summary>
        public string WeekStr => "Uke " + Week;
        public DateTime Date { get; set; }
        public bool Holiday { get; set; }
        /// <summary>
        /// Gives the month name of Date, chosen by Date.Month from 1 to 12.
        /// </summary>
        public string MonthStr
        {
            get
            {
                switch (Date.Month)
                {
                    case 1:
                        return "Januar";
                    case 2:
                        return "Februar";
                    case 3:
                        return "Mars";
                    case 4:
                        return "April";
                    case 5:
                        return "Mai";
                    case 6:
                        return "Juni";
                    case 7:
                        return "Juli";
                    case 8:
                        return "August";
                    case 9:
                        return "September";
                    case 10:
                        return "Oktober";
                    case 11:
                        return "November";
                    case 12:
                        return "Desember";
                    default:
                        return "";
                }
            }
            set
            {
                if (string.Equals(MonthStr, value, StringComparison.Ordinal)) return;
            }
        }

        public int DayInt { get; set; }
        /// <summary>
        /// Maps DayInt 1 to 7 to day names, starting with Monday. Any other value, including 0,
        /// falls to the default and reads Søndag.
        /// </summary>
        public string DayName
        {
            get
            {
                switch (DayInt)
                {
                    case 1:
                        return "Mandag";
                    case 2:
                        return "Tirsdag";
                    case 3:
                        return "Onsdag";
                    case 4:
                        return "Torsdag";
                    case 5:
                        return "Fredag";
                    case 6:
                        return "Lørdag";
                    default:
                        return "Søndag";
                }
            }
            set
            {
                // The setter is the inverse: a known name sets the matching DayInt, while an equal
                // or unknown name leaves DayInt unchanged.
                if (string.Equals(DayName, value, StringComparison.Ordinal)) return;
                switch (value)
                {
                    case "Mandag":
                        this.DayInt = 1;
                        break;
                    case "Tirsdag":
                        this.DayInt = 2;
                        break;
                    case "Onsdag":
                        this.DayInt = 3;
                        break;
                    case "Torsdag":
                        this.DayInt = 4;
                        break;
                    case "Fredag":
                        this.DayInt = 5;
                        break;
                    case "Lørdag":
                        this.DayInt = 6;
                        break;
                    case "Søndag":
                        this.DayInt = 7;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// These amounts arrive already rounded to two decimals. AmountOther comes from the query
        /// column AmountAnnetHours, and the three salary amounts come from payroll sums.
        /// </summary>
        public decimal AmountRegistered { get; set; }
        public decimal AmountHours { get; set; }
        public decimal AmountOther { get; set; }
        public decimal AmountSalary { get; set; }
        public decimal AmountSalaryNormal { get; set; }
        public decimal AmountSalaryFlex { get; set; }
    }
}
