/*
 * Holds the state that all wizard pages share: the connection and selected employees are inputs,
 * and PayrollPage writes UpdateStatus and RecordUpdatedCount when it saves.
 */
using System.Collections.Generic;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.UserInterfaces.Payrolls
{
    public class PayrollUpdateParameters
    {
        public IUniClientConnection Connection { get; set; }
        public IEnumerable<int> SelectedEmployees { get; set; }
        public IEnumerable<int> SelectedPayrolls { get; set; }

        public bool UpdateStatus { get; set; }
        public int RecordUpdatedCount { get; set; }
    }
}
