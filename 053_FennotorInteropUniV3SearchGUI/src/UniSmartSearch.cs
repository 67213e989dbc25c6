/*
 * Wraps a COM search object created from a ProgID, configures it, shows it and returns the value
 * it picks. The object is created first in the parameterless constructor. The Connection setter
 * pushes its US into that object, and Show refuses to run until Connection is set.
 */
using System;
using Fennotor.Interop.UniV3.UserConnections;
using System.Drawing;
using Fennotor.Common.Exceptions;
using Fennotor.Interop.VB6;

namespace Fennotor.Interop.UniV3.SearchGUI
{
    public class UniSmartSearch
    {
        private IUniClientConnection _Connection = null;
        private dynamic SmartSearch;

        public IUniClientConnection Connection
        {
            get => _Connection;
            set {
                _Connection = value;
                // The connection's US is copied onto the COM object as soon as Connection is set.
                SmartSearch.us = Connection.US;
            }
        }
        public string LayoutName { get; set; }
        public string FixedFilter { get; set; }
        public bool OneMatchReturn { get; set; }

        public UniSmartSearch() {
            SmartSearch = Activator.CreateInstance(Type.GetTypeFromProgID("uSmartSearchLib.uSmartSearch"));
        }

        /// <summary>
        /// Chains to this() so the COM object exists before the Connection setter writes to it.
        /// </summary>
        public UniSmartSearch(IUniClientConnection connection, string layoutName, string fixedFilter = null) : this() {
            this.Connection = connection;
            this.LayoutName = layoutName;
            this.FixedFilter = fixedFilter;
        }

        public dynamic Show(string text, Point? position = null)
        {
            if (this.Connection == null)
                throw new System.Exception($"Fennotor.Interop.UniV3.SearchGUI.UniSmartSearch: Show() called before Connection was set.");

            dynamic ss = SmartSearch;

            if (position == null)
                ss.AutoPosToFocusWindow = true;
            else
            {
                // Pixels are converted to twips separately per axis, because horizontal and
                // vertical scales can differ.
                Point pos = (Point)position;
                int x = TwipsUtils.ConvertPixelsToTwips(pos.X, TwipsUtils.MeasureDirection.Horizontal);
                int y = TwipsUtils.ConvertPixelsToTwips(pos.Y, TwipsUtils.MeasureDirection.Vertical);
                ss.AutoPosToFocusWindow = false;
                ss.SetPositions(x, y);
            }
            // A null or empty filter leaves whatever Fixedfilter the COM object already holds.
            if (FixedFilter != null && FixedFilter.Length > 0)
                ss.Fixedfilter = FixedFilter;
            ss.OneMatchReturn = OneMatchReturn;

            // A false result is raised as cancellation, so callers get a value only on success.
            if (!ss.Show(LayoutName, text, true))
                throw new UserCancelledException("Uni SmartSearch cancelled by user.");

            return ss.ReturnedValue;
        }


    }
}
