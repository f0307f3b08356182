using System.Windows.Forms;

namespace ElvoRix
{
    /// <summary>
    /// Edits the properties of a sub-object in place, in a property grid.
    /// </summary>
    public class FormLookupSubObject : global::MTpro.FormPlain
    {
        public FormLookupSubObject(object value) : base(value == null ? "" : value.GetType().Name)
        {
            AddWide(new PropertyGrid { SelectedObject = value, Width = 420, Height = 360 });
            AddButtons(false);
        }
    }
}
