// Stand-in for DevExpress's vertical property grid (DevExpress.XtraVerticalGrid, .Rows, .Data):
// a Windows Forms control that lists the properties of SelectedObject in rows (caption | value),
// with category rows above their children, and edits the focused row's value in place with the
// editor its RowEdit makes, writing the value back to the object.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Data;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum TreeButtonStyle { Default, Flat, Skinned, ExplorerBar, TreeView }

    public class VGridOptionsBehavior
    {
        public bool UseEnterAsTab { get; set; }
    }

    public class VGridOptionsView
    {
        public bool ShowFocusedFrame { get; set; } = true;
    }

    public class VGridRows : List<BaseRow>
    {
    }

    public class PropertyGridControl : UserControl, IServiceProvider
    {
        private object selectedObject;
        private BaseRow focusedRow;
        private Control editor;
        private int updateCount;
        private readonly List<BaseRow> visibleRows = new List<BaseRow>();

        public PropertyGridControl()
        {
            AutoScroll = true;
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public VGridRows Rows { get; } = new VGridRows();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public TreeButtonStyle TreeButtonStyle { get; set; }
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public AttributeCollection BrowsableAttributes { get; set; } = new AttributeCollection(BrowsableAttribute.Yes);

        /// <summary>Width of the caption column in pixels.</summary>
        public int RecordWidth { get; set; } = 140;

        public object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                selectedObject = value;
                FocusedRow = null;
                RetrieveFields();
            }
        }

        /// <summary>
        /// Makes one editor row for each browsable property of SelectedObject.
        /// </summary>
        public virtual void RetrieveFields()
        {
            Rows.Clear();
            if (selectedObject != null)
                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(selectedObject, ToArray(BrowsableAttributes)))
                {
                    // In this stub every browsable property becomes a flat top-level EditorRow,
                    // with no CategoryRow for the property's Category. DevExpress's property grid
                    // groups rows under category rows by default.
                    EditorRow row = new EditorRow(pd.Name);
                    row.Properties.Caption = pd.DisplayName;
                    row.Properties.Value = pd.GetValue(selectedObject);
                    Rows.Add(row);
                }
            RefreshVisibleRowsList();
        }

        public BaseRow FocusedRow
        {
            get { return focusedRow; }
            set
            {
                focusedRow = value;
                ShowEditor();
                Invalidate();
            }
        }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) RefreshVisibleRowsList();
        }

        /// <summary>The rows in display order: each row followed by its children.</summary>
        public void RefreshVisibleRowsList()
        {
            if (updateCount > 0) return;
            visibleRows.Clear();
            AddVisible(Rows);
            int h = 0;
            foreach (BaseRow r in visibleRows) h += r.Height;
            AutoScrollMinSize = new Size(0, h);
            ShowEditor();
            Invalidate();
        }

        private void AddVisible(VGridRows rows)
        {
            foreach (BaseRow r in rows)
            {
                visibleRows.Add(r);
                AddVisible(r.ChildRows);
            }
        }

        public BaseRow GetRowByFieldName(string fieldName)
        {
            return Find(Rows, fieldName);
        }

        private static BaseRow Find(VGridRows rows, string fieldName)
        {
            foreach (BaseRow r in rows)
            {
                if (r is EditorRow && r.Properties.FieldName == fieldName) return r;
                BaseRow child = Find(r.ChildRows, fieldName);
                if (child != null) return child;
            }
            return null;
        }

        public PropertyDescriptor GetPropertyDescriptor(BaseRow row)
        {
            if (row == null || selectedObject == null) return null;
            return TypeDescriptor.GetProperties(selectedObject, ToArray(BrowsableAttributes))[row.Properties.FieldName];
        }

        public object GetCellValue(BaseRow row, int recordIndex)
        {
            // In this stub, recordIndex is ignored and the value cached in the row is returned, as
            // set by RetrieveFields or the last SetCellValue. DevExpress reads the current value
            // from the selected object.
            return row.Properties.Value;
        }

        /// <summary>
        /// Writes the value to the selected object's property (text is converted to the property's
        /// type) and shows what the property then holds.
        /// </summary>
        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            PropertyDescriptor pd = GetPropertyDescriptor(row);
            if (pd != null && !pd.IsReadOnly)
            {
                if (value != null && !pd.PropertyType.IsInstanceOfType(value))
                    value = value is string ? pd.Converter.ConvertFromString((string)value) : pd.Converter.ConvertFrom(value);
                pd.SetValue(selectedObject, value);
                value = pd.GetValue(selectedObject);
            }
            row.Properties.Value = value;
            Invalidate();
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        private Rectangle RowBounds(BaseRow row)
        {
            int y = AutoScrollPosition.Y;
            foreach (BaseRow r in visibleRows)
            {
                if (r == row) return new Rectangle(0, y, ClientSize.Width, r.Height);
                y += r.Height;
            }
            return Rectangle.Empty;
        }

        private void ShowEditor()
        {
            if (editor != null)
            {
                Controls.Remove(editor);
                editor.Dispose();
                editor = null;
            }
            if (!(focusedRow is EditorRow) || !visibleRows.Contains(focusedRow)) return;
            BaseRow row = focusedRow;
            RepositoryItem edit = row.Properties.RowEdit ?? new RepositoryItem();
            PropertyDescriptor pd = GetPropertyDescriptor(row);
            if (pd != null && pd.IsReadOnly) return;
            editor = edit.CreateCellEditor(row.Properties.Value, v =>
            {
                try { SetCellValue(row, 0, v); }
                catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex is ArgumentException)
                {
                    MessageBox.Show(ex.Message);
                }
            });
            Rectangle b = RowBounds(row);
            editor.Bounds = new Rectangle(RecordWidth + 1, b.Y + 1, Math.Max(10, b.Width - RecordWidth - 2), Math.Max(10, b.Height - 1));
            Controls.Add(editor);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (BaseRow r in visibleRows)
                if (RowBounds(r).Contains(e.Location))
                {
                    FocusedRow = r;
                    break;
                }
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            ShowEditor();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            foreach (BaseRow r in visibleRows)
            {
                Rectangle b = RowBounds(r);
                if (r is CategoryRow)
                {
                    g.FillRectangle(SystemBrushes.Control, b);
                    using (Font bold = new Font(Font, FontStyle.Bold))
                        TextRenderer.DrawText(g, r.Properties.Caption, bold, b, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                }
                else
                {
                    Rectangle caption = new Rectangle(b.X + 12, b.Y, RecordWidth - 12, b.Height);
                    Rectangle value = new Rectangle(RecordWidth + 2, b.Y, b.Width - RecordWidth - 2, b.Height);
                    if (r == focusedRow) g.FillRectangle(SystemBrushes.Highlight, new Rectangle(0, b.Y, RecordWidth, b.Height));
                    TextRenderer.DrawText(g, r.Properties.Caption, Font, caption, r == focusedRow ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    TextRenderer.DrawText(g, Convert.ToString(r.Properties.Value), Font, value, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    g.DrawLine(SystemPens.ControlLight, RecordWidth, b.Y, RecordWidth, b.Bottom);
                }
                g.DrawLine(SystemPens.ControlLight, 0, b.Bottom - 1, b.Width, b.Bottom - 1);
            }
        }

        private static Attribute[] ToArray(AttributeCollection attributes)
        {
            Attribute[] list = new Attribute[attributes.Count];
            attributes.CopyTo(list, 0);
            return list;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public object Value { get; set; }
        public RepositoryItem RowEdit { get; set; }
    }

    public abstract class BaseRow
    {
        public string Name { get; set; }
        public int Height { get; set; } = 17;
        public RowProperties Properties { get; } = new RowProperties();
        public VGridRows ChildRows { get; } = new VGridRows();
    }

    public class EditorRow : BaseRow
    {
        public EditorRow(string fieldName)
        {
            Properties.FieldName = fieldName;
            Properties.Caption = fieldName;
        }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow(string caption)
        {
            Properties.Caption = caption;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Data
{
    /// <summary>The context a type editor gets for one property of the grid's object.</summary>
    public class DescriptorContext : ITypeDescriptorContext
    {
        private readonly IServiceProvider provider;

        public DescriptorContext(object instance, PropertyDescriptor propertyDescriptor, IServiceProvider provider)
        {
            Instance = instance;
            PropertyDescriptor = propertyDescriptor;
            this.provider = provider;
        }

        public object Instance { get; }
        public PropertyDescriptor PropertyDescriptor { get; }
        public IContainer Container { get { return null; } }

        public object GetService(Type serviceType) { return provider == null ? null : provider.GetService(serviceType); }
        public bool OnComponentChanging() { return true; }
        public void OnComponentChanged() { }
    }

    /// <summary>Contexts already made, by object and field name.</summary>
    public class PGridDataModeHelperContextCache
    {
        internal readonly Dictionary<Tuple<object, string>, DescriptorContext> Contexts = new Dictionary<Tuple<object, string>, DescriptorContext>();
    }

    /// <summary>
    /// Finds the context of a field ("Name" or a path "Outer.Inner") of the selected object.
    /// </summary>
    public class GetDescriptorContextCommand
    {
        private PGridDataModeHelperContextCache cache;
        private object selectedObject;
        private PropertyGridControl grid;
        private Attribute[] attributes;

        public void Initialize(bool useCache, PGridDataModeHelperContextCache cache, object selectedObject, PropertyGridControl grid, Attribute[] attributes)
        {
            this.cache = useCache ? cache : null;
            this.selectedObject = selectedObject;
            this.grid = grid;
            this.attributes = attributes;
        }

        public DescriptorContext Execute(string fieldName)
        {
            DescriptorContext dc;
            Tuple<object, string> key = Tuple.Create(selectedObject, fieldName);
            if (cache != null && cache.Contexts.TryGetValue(key, out dc)) return dc;
            object instance = selectedObject;
            PropertyDescriptor pd = null;
            foreach (string part in fieldName.Split('.'))
            {
                if (pd != null) instance = pd.GetValue(instance);
                if (instance == null) return null;
                pd = TypeDescriptor.GetProperties(instance, attributes)[part];
                if (pd == null) return null;
            }
            dc = new DescriptorContext(instance, pd, grid);
            if (cache != null) cache.Contexts[key] = dc;
            return dc;
        }

        public void Release()
        {
            selectedObject = null;
            grid = null;
            attributes = null;
        }
    }
}
