// Compile/run stand-in for Xceed DataGrid for WPF (Xceed Software's product), written for this project.
// The grid keeps items, columns, selection and the current cell as the project's code reads and
// sets them; it draws nothing beyond what its ItemsControl base does.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.DataGrid.Settings;
using Xceed.Wpf.DataGrid.Views;
using ViewBase = Xceed.Wpf.DataGrid.Views.ViewBase;

namespace Xceed.Wpf.DataGrid
{
    /// <summary>
    /// Keeps a grid's selection, current cell, edit state and column layout in memory so code that
    /// reads and sets them runs; setting SelectedItem refills SelectedItems with just that item and
    /// raises SelectionChanged, while edit state and commits go through the items view as an
    /// IEditableCollectionView.
    /// </summary>
    public delegate void DataGridSelectionChangedEventHandler(object sender, DataGridSelectionChangedEventArgs e);

    public class DataGridSelectionChangedEventArgs : EventArgs
    {
    }

    public class DataGridControl : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(DataGridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();
        private bool syncingSelection;

        public DataGridControl()
        {
            Columns = new ColumnCollection();
            View = new TableView();
            CurrentContext = new DataGridContext(this);
        }

        public event DataGridSelectionChangedEventHandler SelectionChanged;

        public event EventHandler ItemsSourceChangeCompleted;

        public ColumnCollection Columns { get; }

        public ReadOnlyObservableCollection<ColumnBase> VisibleColumns => Columns.VisibleColumns;

        public ViewBase View { get; set; }

        public bool ReadOnly { get; set; }

        public bool AutoCreateColumns { get; set; } = true;

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public IList SelectedItems => selectedItems;

        public int SelectedIndex
        {
            get => SelectedItem == null ? -1 : Items.IndexOf(SelectedItem);
            set => SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null;
        }

        public object CurrentItem { get; set; }

        public ColumnBase CurrentColumn { get; set; }

        public DataGridContext CurrentContext { get; }

        /// <summary>True while an item of the grid's view is being edited.</summary>
        public bool IsBeingEdited => ((IEditableCollectionView)Items).IsEditingItem;

        /// <summary>Commits the item being edited, if any.</summary>
        public void EndEdit()
        {
            var view = (IEditableCollectionView)Items;
            if (view.IsEditingItem)
                view.CommitEdit();
        }

        /// <summary>Xceed opens a print preview of the grid under this title; the stand-in shows nothing.</summary>
        public void ShowPrintPreviewWindow(string windowTitle)
        {
        }

        public DependencyObject GetContainerFromItem(object item) => ItemContainerGenerator.ContainerFromItem(item);

        /// <summary>Writes the columns' layout (visibility, position, width) into the repository.</summary>
        public void SaveUserSettings(SettingsRepository settingsRepository, UserSettings settings)
        {
            // The settings flags are ignored in this stub, so every column's visibility, position
            // and width is always written; Xceed's grid saves only the kinds of settings the flags
            // name.
            settingsRepository.Columns.Clear();
            foreach (var column in Columns)
            {
                settingsRepository.Columns.Add(new ColumnSettings
                {
                    FieldName = column.FieldName,
                    Visible = column.Visible,
                    VisiblePosition = column.VisiblePosition,
                    Width = column.Width.Value,
                });
            }
        }

        /// <summary>Gives the named columns the layout saved in the repository.</summary>
        public void LoadUserSettings(SettingsRepository settingsRepository, UserSettings settings)
        {
            if (settingsRepository == null)
                return;
            foreach (var saved in settingsRepository.Columns)
            {
                foreach (var column in Columns)
                {
                    if (column.FieldName != saved.FieldName)
                        continue;
                    column.Visible = saved.Visible;
                    column.VisiblePosition = saved.VisiblePosition;
                    column.Width = new ColumnWidth(saved.Width);
                }
            }
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            ItemsSourceChangeCompleted?.Invoke(this, EventArgs.Empty);
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (DataGridControl)d;
            if (grid.syncingSelection)
                return;
            grid.syncingSelection = true;
            try
            {
                grid.selectedItems.Clear();
                if (e.NewValue != null)
                    grid.selectedItems.Add(e.NewValue);
            }
            finally
            {
                grid.syncingSelection = false;
            }
            grid.SelectionChanged?.Invoke(grid, new DataGridSelectionChangedEventArgs());
        }
    }
}
