// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
// Columns only hold the settings the project gives them; nothing is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace Xceed.Wpf.DataGrid
{
    /// <summary>What the project sets on a grid column, in code or XAML.</summary>
    public abstract class ColumnBase : DependencyObject
    {
        private bool visible = true;
        private int visiblePosition;

        public string FieldName { get; set; }

        public object Title { get; set; }

        public ColumnWidth Width { get; set; }

        public double MinWidth { get; set; }

        public bool ReadOnly { get; set; }

        public bool IsMainColumn { get; set; }

        public DataTemplate CellContentTemplate { get; set; }

        public CellEditor CellEditor { get; set; }

        public bool Visible
        {
            get => visible;
            set { visible = value; Owner?.RefreshVisibleColumns(); }
        }

        public int VisiblePosition
        {
            get => visiblePosition;
            set { visiblePosition = value; Owner?.RefreshVisibleColumns(); }
        }

        /// <summary>The column's place in its grid's Columns, or -1 outside a grid.</summary>
        public int Index => Owner == null ? -1 : Owner.IndexOf(this);

        internal ColumnCollection Owner { get; set; }
    }

    public class Column : ColumnBase
    {
    }

    /// <summary>A grid's columns; VisibleColumns follows it, in VisiblePosition order.</summary>
    public class ColumnCollection : ObservableCollection<ColumnBase>
    {
        private readonly ObservableCollection<ColumnBase> visibleColumns = new ObservableCollection<ColumnBase>();

        public ColumnCollection()
        {
            VisibleColumns = new ReadOnlyObservableCollection<ColumnBase>(visibleColumns);
        }

        internal ReadOnlyObservableCollection<ColumnBase> VisibleColumns { get; }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (ColumnBase column in e.OldItems)
                    column.Owner = null;
            foreach (var column in this)
                column.Owner = this;
            base.OnCollectionChanged(e);
            RefreshVisibleColumns();
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.Owner = null;
            base.ClearItems();
        }

        internal void RefreshVisibleColumns()
        {
            var ordered = new System.Collections.Generic.List<ColumnBase>();
            foreach (var column in this)
                if (column.Visible)
                    ordered.Add(column);
            // Stable order: by VisiblePosition, then by place in Columns.
            ordered.Sort((a, b) => a.VisiblePosition != b.VisiblePosition
                ? a.VisiblePosition.CompareTo(b.VisiblePosition)
                : IndexOf(a).CompareTo(IndexOf(b)));

            bool same = ordered.Count == visibleColumns.Count;
            for (int i = 0; same && i < ordered.Count; i++)
                same = ReferenceEquals(ordered[i], visibleColumns[i]);
            if (same)
                return;

            visibleColumns.Clear();
            foreach (var column in ordered)
                visibleColumns.Add(column);
        }
    }
}
