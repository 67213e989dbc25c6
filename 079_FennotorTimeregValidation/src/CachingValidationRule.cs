/*
 * Memoizes a per-value check for one minute. Validate rejects null. It returns a stored result
 * while that result's expiry is still in the future. Otherwise it calls the subclass's DoValidate
 * and stores the new result with an expiry one minute ahead. Validate is sealed, so subclasses
 * supply only DoValidate and cannot bypass the cache.
 */
namespace Fennotor.Timereg.Validation
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Globalization;

    /// <summary>
    /// Class that caches validation results for a minute.
    /// Used to limit repeated database lookups when WPF validates the same value.
    /// </summary>
    public abstract class CachingValidationRule : ValidationRule
    {
        /// <summary>
        /// Keyed by the bound value's own equality, so the int 5 and the string "5" are separate
        /// entries. Expired entries stay here until the same value is validated again and
        /// overwrites them.
        /// </summary>
        private readonly Dictionary<object, CachedResult> cachedResults = new Dictionary<object, CachedResult>();

        protected abstract ValidationResult DoValidate(object value);

        public sealed override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Checked before the dictionary is touched, because a null key would make it throw;
            // null results are never cached.
            if (value == null)
            {
                return new ValidationResult(false, "Value is null.");
            }

            if (cachedResults.ContainsKey(value))
            {
                var cachedResult = cachedResults[value];

                // Example: stored at time T with ValidUntil T+60s, a call at T+30s returns the
                // stored result, while a call at T+65s falls through and revalidates.
                if (cachedResult.ValidUntil > System.DateTime.Now)
                {
                    return cachedResult.Result;
                }
            }

            var result = this.DoValidate(value);
            cachedResults[value] = new CachedResult(result, DateTime.Now.AddMinutes(1));
            return result;
        }

        private class CachedResult
        {
            public CachedResult(ValidationResult result, DateTime validUntil)
            {
                this.Result = result;
                this.ValidUntil = validUntil;
            }

            public ValidationResult Result { get; }
            public DateTime ValidUntil { get; }
        }
    }
}
