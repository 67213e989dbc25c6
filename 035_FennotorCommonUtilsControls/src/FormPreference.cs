using System.Windows.Forms;
using System.Xml.Serialization;

namespace Fennotor.Common.Utils.Controls {
    /// <summary>
    /// Stores info about a form, that can be used to 
    /// position it the same way on future startups.
    /// </summary>
    [XmlType("FormPreference")]
    public class FormPreference {
        /// <summary>
        /// left position
        /// </summary>
        public int Left;
        /// <summary>
        /// top position
        /// </summary>
        public int Top;
        /// <summary>
        /// width
        /// </summary>
        public int Width;
        /// <summary>
        /// height
        /// </summary>
        public int Height;
        /// <summary>
        /// window state
        /// </summary>
        public FormWindowState WindowState;

        /// <summary>
        /// Creates a new empty instance
        /// </summary>
        public FormPreference() { }

        /// <summary>
        /// Creates a new instnace and stores the spec about the provided form
        /// in the instance
        /// </summary>
        /// <param name="form">form to capture</param>
        public FormPreference(Form form) : this() {
            Store(form);
        }

        /// <summary>
        /// Stores information about the pased form
        /// </summary>
        /// <param name="form">form</param>
        public void Store(Form form) {

            // While maximized or minimized, Left/Top/Width/Height describe that state, so
            // RestoreBounds is stored to keep the normal size.
            if (form.WindowState == FormWindowState.Normal) {
                Left = form.Left;
                Top = form.Top;
                Width = form.Width;
                Height = form.Height;
            } else {
                Left = form.RestoreBounds.Left;
                Top = form.RestoreBounds.Top;
                Width = form.RestoreBounds.Width;
                Height = form.RestoreBounds.Height;
            }
            WindowState = form.WindowState;
        }

        /// <summary>
        /// Sets the same position etc. as the stored position s.
        /// </summary>
        /// <param name="form">form to be positioned</param>
        public void Apply(Form form) {
            // Bounds are set first so that a later restore from maximized goes back to the saved
            // normal size.
            form.SetBounds(Left, Top, Width, Height);
            // A minimized state is never restored, so the window does not start hidden in the
            // taskbar.
            if (WindowState != FormWindowState.Minimized) {
                form.WindowState = WindowState;
            }
        }
    }
}
