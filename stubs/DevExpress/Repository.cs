// Stand-in for DevExpress's editor settings (DevExpress.XtraEditors.Repository, .Controls,
// .Registrator): repository items that describe an in-place editor of a grid cell and make it as
// a Windows Forms control, and the registry of editor kinds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem
    {
        internal event EventHandler PropertiesChanged;

        public virtual string EditorTypeName { get { return ""; } }

        /// <summary>A new item of the same type with this one's settings.</summary>
        public virtual object Clone()
        {
            RepositoryItem item = (RepositoryItem)Activator.CreateInstance(GetType());
            item.Assign(this);
            return item;
        }

        /// <summary>
        /// The base Assign copies nothing in this stub, unlike DevExpress, where
        /// RepositoryItem.Assign copies the settings every item shares (such as ReadOnly and the
        /// appearances) before a derived item adds its own.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
        }

        protected void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual BaseEditViewInfo CreateViewInfo() { return new BaseEditViewInfo(this); }

        public virtual BaseEditPainter CreatePainter() { return new BaseEditPainter(); }

        /// <summary>
        /// The in-place editor of a grid cell showing value; commit gets the edited value.
        /// </summary>
        internal virtual Control CreateCellEditor(object value, Action<object> commit)
        {
            TextBox box = new TextBox { Text = Convert.ToString(value) };
            box.Leave += (s, e) => commit(box.Text);
            box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) commit(box.Text); };
            return box;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public HorzAlignment GlyphAlignment { get; set; }
        public string Caption { get; set; } = "Check";

        public override string EditorTypeName { get { return "CheckEdit"; } }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemCheckEdit source = item as RepositoryItemCheckEdit;
            if (source == null) return;
            GlyphAlignment = source.GlyphAlignment;
            Caption = source.Caption;
        }

        internal override Control CreateCellEditor(object value, Action<object> commit)
        {
            CheckBox box = new CheckBox { Text = Caption, Checked = value is bool && (bool)value, BackColor = SystemColors.Window };
            if (GlyphAlignment == HorzAlignment.Center) box.CheckAlign = ContentAlignment.MiddleCenter;
            else if (GlyphAlignment == HorzAlignment.Far) box.CheckAlign = ContentAlignment.MiddleRight;
            box.CheckedChanged += (s, e) => commit(box.Checked);
            return box;
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemComboBox source = item as RepositoryItemComboBox;
            if (source == null) return;
            Items.Clear();
            Items.AddRange(source.Items.ToArray());
        }

        internal override Control CreateCellEditor(object value, Action<object> commit)
        {
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            box.Items.AddRange(Items.ToArray());
            box.SelectedItem = Items.FirstOrDefault(i => Convert.ToString(i) == Convert.ToString(value));
            box.SelectionChangeCommitted += (s, e) => commit(box.SelectedItem);
            return box;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public event ButtonPressedEventHandler ButtonClick;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public RepositoryItemButtonEdit()
        {
            Buttons.Add(new EditorButton());
        }

        public override string EditorTypeName { get { return "ButtonEdit"; } }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemButtonEdit source = item as RepositoryItemButtonEdit;
            if (source == null) return;
            Buttons.Clear();
            Buttons.AddRange(source.Buttons.Select(b => new EditorButton { Caption = b.Caption }));
            ButtonClick = source.ButtonClick;
            OnPropertiesChanged();
        }

        public override BaseEditViewInfo CreateViewInfo() { return new ButtonEditViewInfo(this); }

        public override BaseEditPainter CreatePainter() { return new ButtonEditPainter(); }

        internal void RaiseButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
        }

        /// <summary>
        /// The editor kind registered under EditorTypeName (a plain ButtonEdit when none is).
        /// </summary>
        internal override Control CreateCellEditor(object value, Action<object> commit)
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            ButtonEdit edit = (ButtonEdit)Activator.CreateInstance(info != null ? info.EditorType : typeof(ButtonEdit));
            edit.Properties.Assign(this);
            edit.Text = Convert.ToString(value);
            edit.Committed += (s, e) => commit(edit.Text);
            return edit;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public EditorButton Button { get; }

        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
    }

    public class EditorButton
    {
        public string Caption { get; set; } = "...";
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ComboBoxItemCollection : List<object>
    {
        public void AddRange(object[] items) { base.AddRange(items); }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Marks a repository item and names its static method that registers it.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public string RegistrationMethodName { get; }

        public UserRepositoryItemAttribute(string registrationMethodName) { RegistrationMethodName = registrationMethodName; }
    }

    public class EditorClassInfo
    {
        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
        }
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        /// <summary>The kind registered last under the name, or null.</summary>
        public EditorClassInfo this[string name]
        {
            get { return this.LastOrDefault(i => i.Name == name); }
        }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

        /// <summary>
        /// Editors starts empty in this stub, so the lookup in
        /// RepositoryItemButtonEdit.CreateCellEditor finds only kinds the program registers itself;
        /// in DevExpress, Default already lists the built-in editors such as ButtonEdit, CheckEdit
        /// and ComboBoxEdit.
        /// </summary>
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}
