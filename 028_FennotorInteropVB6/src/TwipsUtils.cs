using System;
using System.Runtime.InteropServices;

namespace Fennotor.Interop.VB6
{
    /// <summary>
    /// VB6 used Twips as the standard measurement unit, with 1440 Twips per inch.
    /// This class simply provides methods for converting from Twips to Pixels and vice versa.
    /// The quick-and-dirty P/Invokes allow us to ask windows about the PPI (Pixels Per Inch)
    /// of the user's monitor.
    /// </summary>
    static public class TwipsUtils
    {
        /// <summary>
        /// Screen PPI can differ by axis, so each conversion names the axis it measures.
        /// </summary>
        public enum MeasureDirection
        {
            Horizontal,
            Vertical
        }

        [DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(
            IntPtr hdc, // handle to DC
            int devCap // index of capability
            );

        /// <summary>
        /// Gets the Pixels Per Inch of the user's monitor
        /// </summary>
        /// <param name="direction">indicates whether to measure horizontally or vertically</param>
        /// <returns>Pixels Per Inch for the user's monitor</returns>
        public static int GetPPI(MeasureDirection direction)
        {
            int ppi;
            // A zero window handle asks for the device context of the whole screen.
            IntPtr screenDeviceContext = GetDC(IntPtr.Zero);
            const int LOGPIXELSX = 88;
            const int LOGPIXELSY = 90;

            if (direction == MeasureDirection.Horizontal)
            {
              ppi = GetDeviceCaps(screenDeviceContext, LOGPIXELSX);
            }
            else
            {
              ppi = GetDeviceCaps(screenDeviceContext, LOGPIXELSY);
            }
            // Each DC obtained with GetDC must be released with the same window handle, here the
            // screen's zero handle.
            ReleaseDC(IntPtr.Zero, screenDeviceContext);

            return ppi;
        }

        /// <summary>
        /// Converts Twips to Pixels
        /// </summary>
        /// <param name="twips">the value to convert</param>
        /// <param name="direction">indicates whether to measure horizontally or vertically</param>
        /// <returns>the converted pixel value</returns>
        public static int ConvertTwipsToPixels(int twips, MeasureDirection direction)
        {
            // Casting twips to double keeps twips * PPI from overflowing int; the cast back
            // truncates toward zero. Example: 1500 twips at 96 PPI gives 100 pixels, at 120 PPI
            // 125.
            return (int)((double)twips * GetPPI(direction) / 1440.0);
        }

        /// <summary>
        /// Converts Pixels to Twips
        /// </summary>
        /// <param name="pixels">the value to convert</param>
        /// <param name="direction">indicates whether to measure horizontally or vertically</param>
        /// <returns>the converted twip value</returns>
        public static int ConvertPixelsToTwips(int pixels, MeasureDirection direction)
        {
            // The double literal forces floating-point math, so pixels * 1440 cannot overflow int;
            // the cast truncates toward zero. Example: 100 pixels at 96 PPI gives 1500 twips. A
            // PPI of zero would give an infinite or NaN double before the cast.
            return (int)(pixels * 1440.0 / GetPPI(direction));
        }
    }
}
