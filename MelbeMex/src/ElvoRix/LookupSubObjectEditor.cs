/*
 * Property-grid editor that opens FormLookupSubObject modally through the designer's
 * IWindowsFormsEditorService, passing it the current value. The dialog result is not read and the
 * received value is returned unchanged, so the property keeps the same reference.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;

namespace ElvoRix
{
    public class LookupSubObjectEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the editor service no dialog opens and the value is returned as is.
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
                using (FormLookupSubObject detailPickerDialog = new FormLookupSubObject(value))
                {
                    edSvc.ShowDialog(detailPickerDialog);
                }
            }
            return value;
        }
    }
}
