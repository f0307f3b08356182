/*
 * Extends the vertical property grid so that rows are built by hand from the selected object's
 * property descriptors, with custom attributes deciding visibility, row height and check-box
 * editing. RetrieveFields walks the descriptors, optionally groups them under category rows, and
 * passes each row to SetRowProperties, which clones one of three template repository items
 * according to the value's type. Text rows use an image text editor whose view info reserves room
 * on the left for a picture painted by the property's UITypeEditor. Its button click runs that
 * UITypeEditor through a descriptor context built on demand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Data;

namespace AdvProperyGridControl
{
    public class AdvPropertyGridControl : PropertyGridControl
    {
        /// <summary>
        /// Created lazily by GetDescriptorContext on first use and then reused for every later
        /// context lookup.
        /// </summary>
        PGridDataModeHelperContextCache contextCache;
        GetDescriptorContextCommand contextCommand;
        /// <summary>
        /// The three repository items below are templates: SetRowProperties never assigns them to a
        /// row directly, only clones of them.
        /// </summary>
        RepositoryItemCheckEdit checkEdit;
        RepositoryItemImageTextEdit textEdit;
        RepositoryItemComboBox comboBox;

        /// <summary>
        /// Read by RetrieveFields on each rebuild, so changing it takes effect only when the fields
        /// are retrieved again.
        /// </summary>
        [XtraSerializableProperty()]
        [Category("Options")]
        [DefaultValue(true)]
        [Description("Defines if category rows are shown in property grid.")]
        public bool ShowCategories { get; set; }

        public AdvPropertyGridControl()
        {            
            ShowCategories = true;
            LookAndFeel.UseDefaultLookAndFeel = false;
            LookAndFeel.SkinName = "Black";
            TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.Flat;
            OptionsBehavior.UseEnterAsTab = true;
            
            OptionsView.ShowFocusedFrame = false;
            
            checkEdit = new RepositoryItemCheckEdit();
            checkEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            checkEdit.Caption = "";

            textEdit = new RepositoryItemImageTextEdit();
            textEdit.ButtonClick += textEdit_ButtonClick;

            comboBox = new RepositoryItemComboBox();
        }

        /// <summary>
        /// Works only on the focused row, which must be an EditorRow whose property has a
        /// UITypeEditor. The editor's EditValue receives a descriptor context for the row's field,
        /// this grid as service provider and the current cell value, and whatever it returns is
        /// written back to the cell.
        /// </summary>
        void textEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            EditorRow row = FocusedRow as EditorRow;
            PropertyDescriptor prop = GetPropertyDescriptor(row);
            UITypeEditor uiteditor = prop.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
            object val = GetCellValue(row, 0);
            DescriptorContext dc = GetDescriptorContext(row.Properties.FieldName);
            SetCellValue(row, 0, uiteditor.EditValue(dc, this, val));
        }

        /// <summary>
        /// Rebuilds every row from scratch. With no selected object it returns before Rows.Clear,
        /// so the existing rows stay as they are.
        /// </summary>
        public override void RetrieveFields()
        {
            if (this.SelectedObject == null)
            {
                return;
            }

            // Kept so that focus can be moved back to the row with the same field name once the
            // new rows exist.
            BaseRow backRow = FocusedRow;
            Rows.Clear();
            string previousCategory = null;
            CategoryRow categoryRow = null;
            this.BeginUpdate();
            try
            {
                foreach (PropertyDescriptor pDescriptor in TypeDescriptor.GetProperties(SelectedObject, GetBrowsableAttributesArray()))
                {
                    if (ShowCategories)
                    {
                        // A category row is created whenever the category differs from that of the
                        // previous descriptor, not once per distinct category. Descriptors with
                        // categories X, Y, X in that order give three category rows: X, Y and a
                        // second X. A category row is added even when all of its properties turn
                        // out to be hidden.
                        if (previousCategory != pDescriptor.Category)
                        {
                            categoryRow = new CategoryRow(pDescriptor.Category);
                            categoryRow.Name = pDescriptor.Category;
                            Rows.Add(categoryRow);
                            previousCategory = pDescriptor.Category;
                        }
                    }

                    HideAttribute hideAttribute = pDescriptor.Attributes[typeof(HideAttribute)] as HideAttribute;
                    // A property is hidden only when HideAttribute is present with Value true. A
                    // HideAttribute whose Value was set to false leaves the row visible.
                    if (hideAttribute == null || hideAttribute.Value == false)
                    {
                        EditorRow row = new EditorRow(pDescriptor.Name);
                        row.Name = pDescriptor.Name;
                        row.Properties.Caption = pDescriptor.DisplayName;
                        // The value has to be set before SetRowProperties runs, because that
                        // method picks the editor from the runtime type of this value.
                        row.Properties.Value = pDescriptor.GetValue(SelectedObject);
                        SetRowProperties(pDescriptor, row);

                        if (ShowCategories)
                        {
                            // categoryRow is always set here, because with ShowCategories on, the
                            // first descriptor always differs from the initial null category.
                            categoryRow.ChildRows.Add(row);
                        }
                        else
                        {
                            Rows.Add(row);
                        }
                    }
                }
                RefreshVisibleRowsList();
            }
            finally
            {
                // Runs in finally, so the grid leaves update mode even if building a row throws.
                // Focus is restored afterwards by looking up the old field name among the new
                // rows.
                EndUpdate();
                if (backRow != null)
                {
                    FocusedRow = GetRowByFieldName(backRow.Properties.FieldName);
                }
            }
        }

        /// <summary>
        /// The editor is chosen from the value's runtime type. A bool with UseCheckBoxAttribute
        /// gets a check box; only the attribute's presence counts, not its Value. A bool without it
        /// gets no RowEdit. An enum gets a combo box of its names. Any other non-null value gets
        /// the image text editor. A null value gets no RowEdit.
        /// </summary>
        private void SetRowProperties(PropertyDescriptor pd, BaseRow r)
        {
            // Used when the property has no RowHeightAttribute.
            int defaultHeigth = 17;

            if (pd == null)
                return;

            try
            {

                RowHeightAttribute rhAttribute = pd.Attributes[typeof(RowHeightAttribute)] as RowHeightAttribute;
                if (rhAttribute != null)
                {
                    r.Height = rhAttribute.Value;
                }
                else
                {
                    r.Height = defaultHeigth;
                }

                if (r.Properties.Value != null)
                {
                    if (r.Properties.Value.GetType() == typeof(bool))
                    {
                        UseCheckBoxAttribute rhAttCheck = pd.Attributes[typeof(UseCheckBoxAttribute)] as UseCheckBoxAttribute;

                            if (rhAttCheck != null)
                            {
                                r.Properties.RowEdit = (RepositoryItemCheckEdit)checkEdit.Clone();

                            }
                    }
                    else if (r.Properties.Value.GetType().IsEnum)
                    {
                        RepositoryItemComboBox cmb = (RepositoryItemComboBox)comboBox.Clone();
                        string[] items = Enum.GetNames(r.Properties.Value.GetType());
                        cmb.Items.AddRange(items);
                        r.Properties.RowEdit = cmb;
                    }
                    else
                    {
                        r.Properties.RowEdit = (RepositoryItemImageTextEdit)textEdit.Clone();
                    }
                }

                // A picture is shown only when the UITypeEditor supports painting, also implements
                // ICustomPaintValue, and the row was given the image text editor. The image is
                // produced once here from the current value, not on each repaint.
                UITypeEditor editor = pd.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
                if (editor != null)
                {
                    RepositoryItemImageTextEdit imageEdit = r.Properties.RowEdit as RepositoryItemImageTextEdit;
                    if (editor.GetPaintValueSupported() && (editor is ICustomPaintValue) && imageEdit != null)
                    {
                        DescriptorContext dc = GetDescriptorContext(r.Properties.FieldName);
                        imageEdit.Image = ((ICustomPaintValue)editor).CustomPaintValue(dc, r.Properties.Value);
                    }
                }
                else if (r.Properties.RowEdit is RepositoryItemImageTextEdit)
                {
                    ((RepositoryItemImageTextEdit)r.Properties.RowEdit).Buttons.Clear();
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported in two message boxes and swallowed, so the row stays in
                // the grid with whatever settings were made before the exception.
                MessageBox.Show("Error on: " + r.Properties.FieldName);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the grid's BrowsableAttributes into an array, the form
        /// TypeDescriptor.GetProperties and the context command take.
        /// </summary>
        private Attribute[] GetBrowsableAttributesArray()
        {
            Attribute[] list = new Attribute[BrowsableAttributes.Count];
            BrowsableAttributes.CopyTo(list, 0);
            return list;
        }

        private DescriptorContext GetDescriptorContext(string fieldName)
        {
            if (contextCache == null)
            {
                contextCache = new PGridDataModeHelperContextCache();
            }

            if (contextCommand == null)
            {
                contextCommand = new GetDescriptorContextCommand();
            }

            // Initialize, Execute and Release run in this order on every call, so the command is
            // bound to the current SelectedObject and attributes each time.
            contextCommand.Initialize(false, contextCache, SelectedObject, this, GetBrowsableAttributesArray());
            DescriptorContext dc = contextCommand.Execute(fieldName);
            contextCommand.Release();
            return dc;
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

    }


    /// <summary>
    /// Placed on a property to keep RetrieveFields from creating a row for it. Value defaults to
    /// true.
    /// </summary>
    public class HideAttribute : Attribute
    {
        public bool Value { get; set; }

        public HideAttribute()
        {
            Value = true;
        }
    }

    /// <summary>
    /// Placed on a bool property to make SetRowProperties show it as a centered check box.
    /// </summary>
    public class UseCheckBoxAttribute : Attribute
    {
        public bool Value { get; set; }

        public UseCheckBoxAttribute()
        {
            Value = true;
        }
    }

    [UserRepositoryItem("RegisterImageTextEdit")]
    public class RepositoryItemImageTextEdit : RepositoryItemButtonEdit
    {
        // This static constructor is required for design-time support.
        static RepositoryItemImageTextEdit() { RegisterImageTextEdit(); }

        public const string ImageTextEditName = "ImageTextEdit";
        private Image image;

        public RepositoryItemImageTextEdit() { this.image = null; }

        public override string EditorTypeName { get { return ImageTextEditName; } }

        public static void RegisterImageTextEdit()
        {
            // Links the editor name to the editor, repository item, view info and painter types
            // below.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(ImageTextEditName,
                typeof(ImageTextEdit), typeof(RepositoryItemImageTextEdit), typeof(ImageTextEditViewInfo),
                new ImageTextEditPainter(), true));
        }

        /// <summary>
        /// Copies the image as well as the base settings, so clones taken by SetRowProperties keep
        /// the template's image.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemImageTextEdit source = item as RepositoryItemImageTextEdit;
            this.image = source.Image;
        }

        public virtual Image Image
        {
            get { return image; }
            set
            {
                // Compares references, so only assigning a different Image object raises
                // OnPropertiesChanged.
                if (image == value) return;
                image = value;
                OnPropertiesChanged();
            }
        }

        
        public override BaseEditViewInfo CreateViewInfo()
        {
            return new ImageTextEditViewInfo(this);
        }

        public override BaseEditPainter CreatePainter()
        {
            return new ImageTextEditPainter();
        }
    }

    public class ImageTextEdit : ButtonEdit
    {
        static ImageTextEdit() { RepositoryItemImageTextEdit.RegisterImageTextEdit(); }

        public ImageTextEdit() { }

        public override string EditorTypeName { get { return RepositoryItemImageTextEdit.ImageTextEditName; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageTextEdit Properties { get { return base.Properties as RepositoryItemImageTextEdit; } }

        /// <summary>
        /// A press inside the image area is not passed to the base editor, so clicking the picture
        /// does not start text editing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            ImageTextEditViewInfo viewInfo = this.ViewInfo as ImageTextEditViewInfo;
            if (!viewInfo.IsIconClick(e.Location)) base.OnMouseDown(e);
        }
    }

    public class ImageTextEditViewInfo : ButtonEditViewInfo
    {
        protected internal virtual Rectangle ImageRect { get; set; }

        public Image Image { get { return Item.Image; } }

        public new virtual RepositoryItemImageTextEdit Item { get { return base.Item as RepositoryItemImageTextEdit; } }

        int SeparatorWidth = 6;

        public ImageTextEditViewInfo(RepositoryItem item)
            : base(item)
        {
            ImageRect = Rectangle.Empty;
        }

        protected internal virtual bool IsIconClick(Point p)
        {
            // Strict comparisons leave the image's border pixels out of the hit area.
            if (p.X > ImageRect.Left && p.X < ImageRect.Right &&
                p.Y > ImageRect.Top && p.Y < ImageRect.Bottom)
                return true;
            return false;
        }

        protected override void Assign(BaseControlViewInfo info)
        {
            base.Assign(info);
            ImageTextEditViewInfo source = info as ImageTextEditViewInfo;
            if (source == null) return;
            ImageRect = source.ImageRect;
        }

        public override Size CalcBestFit(Graphics g)
        {
            Size result = base.CalcBestFit(g);
            // For example, a 16-pixel-wide image widens the best fit by 6 + 16 = 22 pixels.
            if (Image != null) result.Width += SeparatorWidth + GetImageSize().Width;
            return result;
        }

        public override void Offset(int x, int y)
        {
            base.Offset(x, y);
            if (!ImageRect.IsEmpty)
            {
                Rectangle rect = ImageRect;
                rect.Offset(x, y);
                ImageRect = rect;
            }
        }

        protected override Rectangle CalcMaskBoxRect(Rectangle content)
        {
            Rectangle textRect = base.CalcMaskBoxRect(content);
            // Shifts the text box right by the same image width plus separator, so text starts
            // after the picture.
            int offset = (Image == null) ? 0 : GetImageSize().Width + SeparatorWidth;
            textRect.Width -= offset;
            textRect.X += offset;
            return textRect;
        }

        protected override void CalcContentRect(Rectangle bounds)
        {
            base.CalcContentRect(bounds);
            // Runs after the base layout so that ContentRect is already set when the image
            // rectangle is derived from it.
            ImageRect = CalcImageRect(ContentRect);
        }

        protected virtual Rectangle CalcImageRect(Rectangle content)
        {
            Rectangle r = this.fMaskBoxRect;
            r.Size = GetImageSize();
            // The image sits at the content's left edge, centered vertically. With content top 2,
            // height 20 and a 16-pixel-high image, Y is 2 + 10 - 8 = 4.
            r.Location = new Point(content.X, content.Top + content.Height / 2 - r.Height / 2);
            return r;
        }

        protected Size GetImageSize()
        {
            if (Image != null) return Image.Size;
            return new Size(0, 0);
        }

        protected override int CalcMinHeightCore(Graphics g)
        {
            int imageHeight = 0;
            if (Image != null)
            {
                imageHeight = GetImageSize().Height;
                // Adds room for the focus frame around the image.
                if (AllowDrawFocusRect) imageHeight += 6;
            }
            int textMinHeight = base.CalcMinHeightCore(g);
            // The editor is as tall as the larger of the image height and the text's minimum
            // height.
            if (imageHeight > textMinHeight) return imageHeight;
            return textMinHeight;
        }
    }

    public class ImageTextEditPainter : ButtonEditPainter
    {
        public ImageTextEditPainter() { }

        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            // Base content is drawn first, so the image is painted over it at ImageRect.
            base.DrawContent(info);
            DrawImage(info);
        }

        protected virtual void DrawImage(ControlGraphicsInfoArgs info)
        {
            ImageTextEditViewInfo vi = info.ViewInfo as ImageTextEditViewInfo;
            if (vi.Image != null)
            {
                info.Cache.Paint.DrawImage(info.Graphics, vi.Image, vi.ImageRect);
            }
        }
    }

}
