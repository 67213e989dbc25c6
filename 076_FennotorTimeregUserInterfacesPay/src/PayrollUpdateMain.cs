/*
 * Entry point for the wizard: puts its Connection on the parameters, creating empty ones if none
 * are passed, and shows the window modally; a null dialog result counts as false.
 */
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    public class PayrollUpdateMain
    {
        public IUniClientConnection Connection { get; set; }

        public bool Show(PayrollUpdateParameters parameters = null)
        {
            if (parameters == null)
                parameters = new PayrollUpdateParameters();

            parameters.Connection = Connection;

            var wnd = new PayrollUpdateWindow(parameters);
            return wnd.ShowDialog().GetValueOrDefault();
        }

    }
}
