/*
 * Carries out one export. It fetches the payroll table, settles the target folder and file name,
 * and writes the table as a semicolon-separated CSV named by FileName alone. It then moves that
 * file from the current directory into ExportPath. Each step shows its own message and returns
 * false on failure, and Run stops at the first false, so no file is written when the query finds
 * nothing. ExportPath and FileName are rewritten along the way and read back by the form.
 */
using System;
using System.IO;
using System.Data;
using FileHelpers;
using Fennotor.Interop.UniV3.UserConnections;

namespace Fennotor.Timereg.PayrollExport.GUI
{
    class MainViewModel
    {
        readonly IUniClientConnection m_connection;
        readonly DBmanager m_dbmanager;
        readonly int m_Id;
        public string FileName { get; set; }
        public string ExportPath { get; set; }
        public int TaxType { get; set; }

        public MainViewModel(IUniClientConnection conn, int id)
        {
            m_Id = id;
            m_connection = conn;
            m_dbmanager = new DBmanager(m_connection);
        }

        /// <summary>
        /// Returns true only when the final move into ExportPath succeeded, and false for every
        /// earlier stop or exception.
        /// </summary>
        public bool Run()
        {
            try
            {
                DataTable dt = m_dbmanager.GetPayrollData(m_Id, TaxType);
                if (dt == null)
                    return false;

                if (!MakePath())
                    return false;

                if (!MakeFileName())
                    return false;

                //file er klar til å bli skrevet
                CommonEngine.DataTableToCsv(dt, FileName, ';');

                // The CSV was written relative to the working directory, which is where
                // CutAndPaste looks for it.
                if (CutAndPaste())
                {
                    System.Windows.Forms.MessageBox.Show("CSV-filen er opprettet");
                    return true;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Run \n" + ex.Message);
            }
            return false;
        }
        private bool MakePath()
        {
            try
            {
                string path = "";
                // An existing folder is used as it is and a missing one is created. If creation
                // throws, control falls through to the temp-folder fallback below.
                if (ExportPath != "")
                {
                    path += ExportPath + "\\";
                    if (!Directory.Exists(ExportPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(ExportPath);
                            return true;
                        }
                        catch { }  //fanger hvis mappen har feil navn
                    }
                    else return true;
                }
                if (!Directory.Exists(Path.GetTempPath() + "PayrollExport"))
                    Directory.CreateDirectory(Path.GetTempPath() + "PayrollExport");

                // GetTempPath already ends with a separator, so this gives the temp folder plus
                // PayrollExport\. ExportPath is overwritten so the form shows where the file went.
                path = Path.GetTempPath() + "PayrollExport\\";
                ExportPath = path;
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("MakePath : " + ExportPath + " \n " + ex.Message);
            }
            return false;
        }
        private bool MakeFileName()
        {
            try
            {
                string path = "";
                // Empty becomes payroll.csv, report becomes report.csv, and report.csv is kept.
                // The suffix check is case-sensitive, so REPORT.CSV becomes REPORT.CSV.csv.
                if (FileName == "")
                    FileName = "payroll";

                path += FileName;
                if (!path.EndsWith(".csv"))
                    path += ".csv";

                FileName = path;

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("MakeFileName: " + FileName + "\n" + ex.Message);
            }
            return false;
        }
        private bool CutAndPaste()
        {
            // Ensures the separator, so that, for example, C:\out and payroll.csv join to
            // C:\out\payroll.csv.
            if (!ExportPath.EndsWith("\\"))
                ExportPath += "\\";

            string sourcePath = Environment.CurrentDirectory + "\\" + FileName;
            string destPath = ExportPath + FileName;

            // File.Move throws when the destination exists, so any old file is deleted first. If
            // that delete fails, the export stops and the user is asked to close the file or
            // rename it.
            try
            {
                //sjekker om filen finnes
                if (File.Exists(destPath))
                    File.Delete(destPath);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Vennligst lukk csv filen eller endre filnavnet");
                return false;
            }
            try
            {
                System.IO.File.Move(sourcePath, destPath);
            }
            catch (Exception ex)
            {
                // A failed move leaves the CSV in the working directory and makes Run return
                // false.
                System.Windows.Forms.MessageBox.Show("CutAndPaste \n " + ex.Message);
                return false;
            }
            return true;
        }
    }
}
