/*
 * Defines a short-backed status code for import data rows and an interface for import handlers.
 * Each handler has settable connection, data table, identifier, data and error properties, and
 * exposes validate and import operations that return bool.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System.Data;

namespace EvmeRio {

    public enum ImportDataRowStatus : short {
        Ready = 0,
        Imported = 1,
        Failed = -1,
        Processing = -2,
        FailedAndLocked = -3,
        Skipped = -4,
        FailedMultipleRecordsInData = -5,
        History = -9,
        /// <summary>
        /// New, Error and StatusChangeDetected reuse the values of Ready, Failed and Skipped, so a
        /// stored number cannot tell which name was meant.
        /// </summary>
        New = Ready,
        Error = Failed,
        StatusChangeDetected = Skipped
    }

    public interface IImportHandler {
        IUniClientConnection Connection { get; set; }
        DataTable ImportData { get; set; }

        string InternalID { get; set; }
        string ExternalID { get; set; }

        string Data { get; set; }
        string Error { get; set; }
        int DataID { get; set; }
        int Import_HandlerRef { get; set; }
        int Import_SourceRef { get; set; }

        bool DoImport();
        bool Validate();
        void ShowDetails();
    }
}
