/*
 * An observable record for one absence-code row, holding Code, ID, Name and Remark. Each setter
 * returns early when the value is unchanged and otherwise stores it and raises PropertyChanged
 * with the property's own name, so bound views refresh only on real edits.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Runtime.CompilerServices;

namespace Fennotor.Timereg.AbsenceCodes

{
    public class AbsenceCode : INotifyPropertyChanged
    {

        private int _code;
        public int Code
        {
            get => _code;
            set
            {
                if (_code == value)
                    return;
                _code = value;
                OnPropertyChanged();
            }
        }
        private int _id;
        public int ID
        {
            get => _id;
            set
            { if (_id == value) return;
                _id = value;
                OnPropertyChanged();
            }
        }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                // Ordinal comparison treats two nulls as equal, so assigning null over null raises
                // no event.
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                OnPropertyChanged();
            }
        }

        private string _remark;
        public string Remark
        {
            get => _remark;
            set
            {
                if (string.Equals(_remark, value, StringComparison.Ordinal))
                    return;
                _remark = value;
                OnPropertyChanged();
            }
        }

        public AbsenceCode()
        {
        }

        /// <summary>
        /// The field: target puts the attribute on the event's backing delegate, so subscribers are
        /// left out of binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
