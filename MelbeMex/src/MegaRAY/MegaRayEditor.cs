/*
 * Property-grid editor for a material string: it paints a texture thumbnail for the value and
 * opens a modal picker to change it. Both paths take the catalog from the edited object, which
 * must implement IMegaRayCatalog. PaintValue resolves the string to a catalog item before loading
 * that item's picture.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MegaRAY
{
    public class MegaRayEditor : UITypeEditor, AdvProperyGridControl.ICustomPaintValue
    {
        public Image CustomPaintValue(System.ComponentModel.ITypeDescriptorContext context, object value)
        {
                // The thumbnail is a fixed 46x46 bitmap painted by PaintValue. The border
                // rectangle is shrunk by one pixel so its right and bottom edges fall inside the
                // bitmap, and it is drawn only for non-empty values.
                System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, 46, 46);
                Bitmap res = new System.Drawing.Bitmap(rectangle.Size.Width, rectangle.Size.Height);
                using (Graphics g = System.Drawing.Graphics.FromImage(res))
                {
                    var pe = new System.Drawing.Design.PaintValueEventArgs(context, value, g, rectangle);

                    PaintValue(pe);

                    System.Drawing.Rectangle rec = pe.Bounds;
                    rec.Width -= 1;
                    rec.Height -= 1;

                    if (!String.IsNullOrEmpty((string)value))
                        pe.Graphics.DrawRectangle(System.Drawing.Pens.Black, rec);
                }
                return res;
        }

        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            MRcatalogs cat = ((IMegaRayCatalog)e.Context.Instance).MRcatalog;

            if (cat == null) return;
            // SelectedItem is read after parsing the value; when it is null, nothing is drawn.
            cat.ParseSelectedMaterial((string)e.Value);
            if (cat.SelectedItem != null)
            {
                // The picture file is looked up by the item's PictureName under the configured
                // textures path.
                var prmfile = new PrmFile(Path.Combine(MelbeMex.Global.Params.MRtexturesPath, cat.SelectedItem.PictureName));
                e.Graphics.DrawImage(prmfile.Bmp, e.Bounds);
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            var cat = ((IMegaRayCatalog)context.Instance).MRcatalog;

            // Without the editor service, a catalog or any catalog items, the value comes back
            // unchanged; a cancelled dialog also keeps it.
            if (svc != null && cat != null && cat.Items.Count > 0)
            {
                using (var f = new FormMegaRayEditor((string)value, cat))
                {
                    if (svc.ShowDialog(f) == DialogResult.OK)
                        value = cat.SelectedItem.FullName;
                }
            }
            return value;
        }
    }
}
