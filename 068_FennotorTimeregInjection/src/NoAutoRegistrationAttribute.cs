/*
 * Declares a data-free marker attribute, applicable to any target, only once each.
 */
using System;

namespace Fennotor.Timereg.Injection
{
    public class NoAutoRegistrationAttribute : Attribute
    {
        public NoAutoRegistrationAttribute()
        {
        }
    }
}
