// Stands in for DevExpress (the real DevExpress is not available here): DevExpress.Xpf.Grid on WPF's
// own DataGrid. GridControl shows its View, a TableView, which is the DataGrid.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public class GridControl : ContentControl
    {
        public GridControl()
        {
            View = new TableView();
        }

        public TableView View
        {
            get => (TableView)Content;
            set => Content = value;
        }

        public IEnumerable ItemsSource
        {
            get => View.ItemsSource;
            set => View.ItemsSource = value;
        }

        /// <summary>Makes a column for each public property of the row type.</summary>
        public bool AutoPopulateColumns { get; set; }

        public Collection<GridColumn> Columns { get; } = new Collection<GridColumn>();

        /// <summary>The selected row, or null.</summary>
        public object GetFocusedRow() => View.SelectedItem;

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            View.AutoGenerateColumns = AutoPopulateColumns;
            foreach (GridColumn column in Columns)
                View.Columns.Add(column.CreateColumn());
        }
    }

    public class GridColumn : FrameworkContentElement
    {
        public string FieldName { get; set; }

        public object Header { get; set; }

        public ComboBoxEditSettings EditSettings { get; set; }

        /// <summary>Is handed a GridCellData for each cell.</summary>
        public DataTemplateSelector CellTemplateSelector { get; set; }

        internal DataGridColumn CreateColumn()
        {
            DataGridColumn column = CellTemplateSelector == null && EditSettings == null
                ? new DataGridTextColumn { Binding = new Binding(FieldName) }
                : new CellColumn(this);
            column.Header = Header ?? FieldName;
            column.SortMemberPath = FieldName;
            return column;
        }

        /// <summary>
        /// Shows a cell through CellTemplateSelector (handed a GridCellData), else as text, and edits it
        /// with an editable ComboBox when EditSettings is set.
        /// </summary>
        private sealed class CellColumn : DataGridColumn
        {
            private readonly GridColumn source;
            private readonly DataTemplate textTemplate;

            public CellColumn(GridColumn source)
            {
                this.source = source;
                var text = new FrameworkElementFactory(typeof(TextBlock));
                text.SetBinding(TextBlock.TextProperty, new Binding("RowData.Row." + source.FieldName));
                textTemplate = new DataTemplate { VisualTree = text };
            }

            protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
            {
                var presenter = new ContentPresenter { ContentTemplateSelector = source.CellTemplateSelector };
                // Follows the cell's row: the DataGrid reuses a row's cells for other items, so a
                // GridCellData fixed to dataItem would show a stale row.
                presenter.SetBinding(ContentPresenter.ContentProperty, new Binding("DataContext") { Source = cell, Converter = new CellDataConverter() });
                // The template a ContentPresenter falls back to when there is no selector or it picks none.
                presenter.Resources.Add(new DataTemplateKey(typeof(GridCellData)), textTemplate);
                return presenter;
            }

            protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
            {
                if (source.EditSettings == null)
                    return GenerateElement(cell, dataItem);
                var combo = new ComboBox { IsEditable = true, ItemsSource = source.EditSettings.ItemsSource };
                combo.SetBinding(ComboBox.TextProperty, new Binding(source.FieldName));
                return combo;
            }

            protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
            {
                editingElement.Focus();
                return null;
            }
        }
    }

    internal sealed class CellDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => new GridCellData(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>What a column's CellTemplateSelector receives for a cell.</summary>
    public class GridCellData
    {
        internal GridCellData(object row)
        {
            RowData = new RowData(row);
        }

        public RowData RowData { get; }
    }

    public class RowData
    {
        internal RowData(object row)
        {
            Row = row;
        }

        public object Row { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
    }

    public class TableView : DataGrid
    {
        private bool allowEditing = true;
        private bool committing;

        public TableView()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            SelectionMode = DataGridSelectionMode.Single;
            ColumnWidth = DataGridLength.Auto;
        }

        public bool AllowEditing
        {
            get => allowEditing;
            set
            {
                allowEditing = value;
                IsReadOnly = !CanEdit;
            }
        }

        // DataGrid edits rows only through an IList; any other IEnumerable (a LINQ query) is shown read-only.
        private bool CanEdit => allowEditing && ItemsSource is IList;

        /// <summary>Kept only; there is no grouping.</summary>
        public bool ShowGroupPanel { get; set; } = true;

        /// <summary>Columns share the view's width.</summary>
        public bool AutoWidth
        {
            get => ColumnWidth.IsStar;
            set => ColumnWidth = value ? new DataGridLength(1, DataGridLengthUnitType.Star) : DataGridLength.Auto;
        }

        /// <summary>Shown as the view's ContextMenu.</summary>
        public Collection<BarButtonItem> RowCellMenuCustomizations { get; } = new Collection<BarButtonItem>();

        /// <summary>Raised once a cell edit has reached the row object, before focus leaves the row; the rows
        /// are redrawn after it.</summary>
        public event CellValueChangedEventHandler CellValueChanged;

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (RowCellMenuCustomizations.Count > 0)
                ContextMenu = BarManager.CreateContextMenu(RowCellMenuCustomizations);
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            IsReadOnly = !CanEdit;
        }

        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            base.OnCellEditEnding(e);
            if (committing || e.Cancel || e.EditAction != DataGridEditAction.Commit)
                return;
            // DataGrid writes values to the row only when the row commits: commit it now.
            committing = true;
            bool committed = CommitEdit(DataGridEditingUnit.Row, true);
            committing = false;
            if (!committed)
                return;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());
            // A handler may change other cells of rows that raise no change events: redraw once this
            // edit has ended. While another cell is already being edited (Tab), that edit's end redraws.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IEditableCollectionView rows = Items;
                if (!rows.IsEditingItem && !rows.IsAddingNew)
                    Items.Refresh();
            }));
        }
    }
}
