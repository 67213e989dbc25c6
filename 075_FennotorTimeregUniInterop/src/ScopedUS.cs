using System;
using System.Runtime.InteropServices;

namespace Fennotor.Timereg.Common
{
    /// <summary>
    /// Holds a US session made for one call and releases it when the scope ends.
    /// </summary>
    public class ScopedUS : IDisposable
    {
        private readonly object us;

        public ScopedUS(object us)
        {
            this.us = us;
        }

        public void Dispose()
        {
            if (us != null && Marshal.IsComObject(us))
            {
                Marshal.ReleaseComObject(us);
            }
        }
    }
}
