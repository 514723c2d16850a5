// Stand-in for DevExpress's grid (XtraGrid), built on a plain DataGridView: the view's columns are the
// grid's columns, made from the data source's properties when none are given. Settings that only
// change looks are kept and ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        private object _dataSource;
        private GridView _mainView;
        private bool _initializing;
        internal readonly DataGridView Table = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            BackgroundColor = SystemColors.Window,
            EditMode = DataGridViewEditMode.EditOnEnter
        };

        public GridControl()
        {
            Controls.Add(Table);
            Table.CellValueChanged += (sender, e) => _mainView?.OnCellValueChanged(e.RowIndex, (string)Table.Columns[e.ColumnIndex].Tag);
            Table.CurrentCellDirtyStateChanged += (sender, e) =>
            {
                if (Table.CurrentCell is DataGridViewCheckBoxCell)
                {
                    Table.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            Table.CellFormatting += (sender, e) =>
            {
                if (ShowsPreview && e.ColumnIndex == 0 && e.RowIndex >= 0)
                {
                    e.Value = e.Value + Environment.NewLine + Environment.NewLine + _mainView.GetRowCellValue(e.RowIndex, _mainView.PreviewFieldName);
                }
                if (e.Value is string text && Column(e.ColumnIndex)?.ColumnEdit is RepositoryItemTextEdit edit && edit.PasswordChar != '\0')
                {
                    e.Value = new string(edit.PasswordChar, text.Length);
                }
            };
            Table.EditingControlShowing += (sender, e) =>
            {
                if (e.Control is TextBox box)
                {
                    box.PasswordChar = (Column(Table.CurrentCell.ColumnIndex)?.ColumnEdit as RepositoryItemTextEdit)?.PasswordChar ?? '\0';
                }
            };
        }

        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                _mainView?.CreateColumns();
                RefreshColumns();
            }
        }

        public GridView MainView
        {
            get => _mainView;
            set
            {
                _mainView = value;
                value.GridControl = this;
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public void BeginInit() => _initializing = true;

        public void EndInit()
        {
            _initializing = false;
            RefreshColumns();
        }

        private GridColumn Column(int index) => _mainView?.Columns[(string)Table.Columns[index].Tag];

        /// <summary>
        /// Shows the view's visible columns in their order, with the editors and options they name;
        /// while the designer code initialises the grid, EndInit does it once at the end.
        /// </summary>
        internal void RefreshColumns()
        {
            if (_mainView == null || _initializing)
            {
                return;
            }
            var itemType = ItemType();
            Table.DataSource = null;
            Table.Columns.Clear();
            Table.RowHeadersVisible = _mainView.OptionsView.ShowIndicator;
            Table.RowTemplate.Height = (ShowsPreview ? 6 : 1) * Font.Height + 8;
            foreach (var column in _mainView.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex))
            {
                var property = itemType?.GetProperty(column.FieldName);
                DataGridViewColumn tableColumn = property?.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                tableColumn.DataPropertyName = column.FieldName;
                tableColumn.Tag = column.FieldName;
                tableColumn.HeaderText = column.Caption ?? column.FieldName;
                tableColumn.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || property?.CanWrite == false;
                tableColumn.AutoSizeMode = column.ColumnEdit is RepositoryItemMemoEdit ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                tableColumn.DefaultCellStyle.WrapMode = column.ColumnEdit is RepositoryItemMemoEdit || ShowsPreview ? DataGridViewTriState.True : DataGridViewTriState.False;
                if (ShowsPreview)
                {
                    tableColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                }
                Table.Columns.Add(tableColumn);
            }
            Table.DataSource = _dataSource;
        }

        /// <summary>
        /// The preview text is shown under the first column's value, in rows of six lines.
        /// </summary>
        internal bool ShowsPreview => _mainView.OptionsView.ShowPreview && _mainView.PreviewFieldName != null;

        internal Type ItemType()
        {
            var list = _dataSource is BindingSource source ? source.List : _dataSource as IList;
            return list?.GetType().GetGenericArguments().FirstOrDefault() ?? (list != null && list.Count > 0 ? list[0].GetType() : null);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupDrawMode
    {
        Default,
        Office
    }

    public enum DrawFocusRectStyle
    {
        CellFocus,
        RowFullFocus
    }

    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridControl GridControl { get; set; }
        public GridColumnCollection Columns { get; }
        public object DataSource => GridControl?.DataSource;
        public string PreviewFieldName { get; set; }
        public int PreviewIndent { get; set; }
        public int DetailHeight { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public event CellValueChangedEventHandler CellValueChanged;

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var item = GridControl.Table.Rows[rowHandle].DataBoundItem;
            return TypeDescriptor.GetProperties(item)[fieldName].GetValue(item);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var item = GridControl.Table.Rows[rowHandle].DataBoundItem;
            TypeDescriptor.GetProperties(item)[column.FieldName].SetValue(item, value);
            GridControl.Table.InvalidateRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal void OnCellValueChanged(int rowHandle, string fieldName)
        {
            if (rowHandle >= 0)
            {
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, Columns[fieldName], GetRowCellValue(rowHandle, fieldName)));
            }
        }

        /// <summary>
        /// Makes a visible column for each property of the data source's items when the view has
        /// none.
        /// </summary>
        internal void CreateColumns()
        {
            var itemType = GridControl?.ItemType();
            if (Columns.Count > 0 || itemType == null)
            {
                return;
            }
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(itemType))
            {
                Columns.Add(new GridColumn { FieldName = property.Name, Visible = true, VisibleIndex = Columns.Count });
            }
        }

        internal void RefreshColumns() => GridControl?.RefreshColumns();
    }

    public class GridOptionsView
    {
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowPreview { get; set; }
        public bool RowAutoHeight { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowQuickHideColumns { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView _view;

        public GridColumnCollection(GridView view)
        {
            _view = view;
        }

        public GridColumn this[string fieldName] => this.FirstOrDefault(x => x.FieldName == fieldName);

        public new void Add(GridColumn column)
        {
            column.View = _view;
            base.Add(column);
        }

        public new void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (var column in columns)
            {
                Add(column);
            }
        }
    }

    public class GridColumn : Component
    {
        private string _caption;
        private bool _visible;
        private RepositoryItem _columnEdit;
        internal GridView View;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public OptionsColumn OptionsColumn { get; }

        public string Caption
        {
            get => _caption;
            set { _caption = value; View?.RefreshColumns(); }
        }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; View?.RefreshColumns(); }
        }

        public RepositoryItem ColumnEdit
        {
            get => _columnEdit;
            set { _columnEdit = value; View?.RefreshColumns(); }
        }

        public void BestFit()
        {
            var table = View?.GridControl?.Table;
            var tableColumn = table?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => (string)x.Tag == FieldName);
            if (tableColumn != null)
            {
                table.AutoResizeColumn(tableColumn.Index, DataGridViewAutoSizeColumnMode.AllCells);
                if (View.GridControl.ShowsPreview)
                {
                    tableColumn.Width = table.ClientSize.Width / 3;
                }
            }
        }
    }

    public class OptionsColumn
    {
        private readonly GridColumn _column;
        private bool _allowEdit = true;
        private bool _readOnly;

        public OptionsColumn(GridColumn column)
        {
            _column = column;
        }

        public bool AllowFocus { get; set; } = true;

        public bool AllowEdit
        {
            get => _allowEdit;
            set { _allowEdit = value; _column.View?.RefreshColumns(); }
        }

        public bool ReadOnly
        {
            get => _readOnly;
            set { _readOnly = value; _column.View?.RefreshColumns(); }
        }
    }
}
