// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
using System;

namespace Xceed.Wpf.DataGrid
{
    /// <summary>The error the grid raises when an edit cannot be committed.</summary>
    public class DataGridException : Exception
    {
        public DataGridException(string message) : base(message) { }
    }
}
