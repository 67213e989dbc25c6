/*
 * Gives view models per-property validation through IDataErrorInfo. Rules are registered under a
 * property name taken from a lambda, and running them fills a per-property error map. Each run
 * flattens that map into Errors, and a change to Errors raises notices for both Error and Errors.
 * The indexer validates one property, while Error and Validate re-run all of them. Nothing is
 * cached between reads, so rules run on every query.
 */
namespace Fennotor.Timereg.UserInterfaces.PeriodLock
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.ComponentModel;

    public abstract class ValidatingViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Latest messages per property name; a property appears here only after its rules have
        /// run.
        /// </summary>
        private readonly IDictionary<string, IEnumerable<string>> validationErrors = new Dictionary<string, IEnumerable<string>>();
        /// <summary>
        /// Rules per property name, kept in registration order.
        /// </summary>
        private readonly IDictionary<string, IList<Func<IEnumerable<string>>>> validationRules = new Dictionary<string, IList<Func<IEnumerable<string>>>>();

        private IEnumerable<string> errors;
        public IEnumerable<string> Errors
        {
            get
            {
                return errors;
            }

            private set
            {
                // Equal contents count as unchanged, so re-validation that gives the same messages
                // raises no notices.
                if (object.Equals(Errors, value) || (Errors != null && value != null && Errors.SequenceEqual(value)))
                {
                    return;
                }

                errors = value;
                RaisePropertyChanged(ChangeArgs.Error);
                RaisePropertyChanged(ChangeArgs.Errors);
            }
        }

        public string Error
        {
            get
            {
                Validate();
                // Joins every message with a newline. The result is empty when all rules pass,
                // which is the value CanSave compares against.
                return string.Join(Environment.NewLine, Errors);
            }
        }

        public string this[string columnName]
        {
            get
            {
                // A property with no rules reports no error without running anything.
                if (!validationRules.ContainsKey(columnName))
                {
                    return string.Empty;
                }

                // Only this column is re-run, but Errors is rebuilt from the latest results of
                // every column.
                ValidateColumnInternal(columnName);
                SetErrors();
                return string.Join(Environment.NewLine, validationErrors[columnName]);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Public Methods

        public void AddRule<T>(Expression<Func<T>> property, Func<IEnumerable<string>> rule)
        {
            string name = GetPropertyName(property);

            if (!validationRules.ContainsKey(name))
            {
                validationRules[name] = new List<Func<IEnumerable<string>>>();
            }

            validationRules[name].Add(rule);
        }

        public void Validate()
        {
            // The map is cleared and every registered property is re-run from scratch.
            validationErrors.Clear();

            foreach (var columnName in validationRules.Keys)
            {
                ValidateColumnInternal(columnName);
            }

            SetErrors();
        }

        public void Validate<T>(Expression<Func<T>> property)
        {
            // The property must have at least one rule, because the rule lookup has no fallback
            // for unknown names.
            string columnName = GetPropertyName(property);
            ValidateColumnInternal(columnName);
            SetErrors();
        }

        #endregion

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(GetPropertyName(property)));
            }
        }

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        private static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            Expression body = expression.Body;

            // () => Name gives a MemberExpression directly. When the lambda's type needs a
            // conversion, as with a value property read as object, the member sits inside a
            // UnaryExpression. Any other shape fails with a cast exception.
            MemberExpression memberExpression = body as MemberExpression;
            if (memberExpression == null)
            {
                memberExpression = (MemberExpression)((UnaryExpression)body).Operand;
            }

            return memberExpression.Member.Name;
        }

        private void SetErrors()
        {
            var allErrors = new List<string>();
            // Example: a period clash registered on both FromDate and ToDate yields the same
            // message twice here, and Error shows it on two lines.
            foreach (var pair in validationErrors)
            {
                allErrors.AddRange(pair.Value);
            }

            Errors = allErrors;
        }

        private void ValidateColumnInternal(string columnName)
        {
            var errors = new List<string>();
            // Rules run in the order AddRule received them, and their messages are concatenated.
            // An empty list means the property is valid.
            foreach (var rule in validationRules[columnName])
            {
                errors.AddRange(rule());
            }

            validationErrors[columnName] = errors;
        }
    }
}
