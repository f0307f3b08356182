/*
 * Holds the colour, layer and group used to show each kind of hole, and lets a property grid edit
 * them. HolesAttributes builds one HoleAttributes per hole kind with fixed defaults, and the grid
 * edits each of them as a sub-object. When Layer or Group is edited, LookupLayer or LookupGroup
 * turns the current UInt16 into a uint, opens a modal CAD dialog with it and hands the answer back
 * as a UInt16. The colour is kept as a Colour wrapper and is edited through a colour editor with
 * its own type converter.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using AlsaZo;
using VelraLin.LanguageSupport;

namespace ElvoRix
{
    /// <summary>
    /// Display settings for one kind of hole; the attributes on each property choose the grid
    /// editor and the name shown for it.
    /// </summary>
    public class HoleAttributes
    {
        [TypeConverter(typeof(MyColorConverter))]
        [DisplayNameEx("Color")]
        [Editor(typeof(ColorEditor), typeof(UITypeEditor))]
        public Colour Color { get; set; }

        /// <summary>
        /// Layer and Group are UInt16, which is why both lookup editors cast the dialog result back
        /// to UInt16 before returning it.
        /// </summary>
        [Editor(typeof(LookupLayer), typeof(UITypeEditor))]
        [DisplayNameEx("Layer")]
        public UInt16 Layer { get; set; }
        [Editor(typeof(LookupGroup), typeof(UITypeEditor))]
        [DisplayNameEx("Group")]
        public UInt16 Group { get; set; }

        /// <summary>
        /// Black on layer 10; Group stays 0.
        /// </summary>
        public HoleAttributes()
        {
            this.Color = new Colour(System.Drawing.Color.Black);
            this.Layer = 10;
        }

        /// <summary>
        /// Wraps the given System.Drawing colour in Colour; layer and group are stored as given,
        /// with no range check.
        /// </summary>
        public HoleAttributes(System.Drawing.Color col, UInt16 lay, UInt16 grp)
        {
            this.Color = new Colour(col);
            this.Layer = lay;
            this.Group = grp;
        }

    }

    /// <summary>
    /// One HoleAttributes per hole kind, each shown in the grid as an expandable sub-object edited
    /// through LookupSubObjectEditor.
    /// </summary>
    public class HolesAttributes
    {
        [DisplayNameEx("Shelves")]
        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        public HoleAttributes Shelves { get; set; }

        [DisplayNameEx("Dowels")]
        [DescriptionEx("Dowels")]
        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        public HoleAttributes Dowels { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Connectors")]
        public HoleAttributes Connectors { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Hinges")]
        public HoleAttributes Hinges { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Handles")]
        public HoleAttributes Handles { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Drives")]
        public HoleAttributes Drives { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Silencers")]
        public HoleAttributes Silencers { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Lifts")]
        public HoleAttributes Lifts { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Locks")]
        public HoleAttributes Locks { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Legs")]
        public HoleAttributes Legs { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Interior")]
        public HoleAttributes Interior { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Sliding")]
        public HoleAttributes Sliding { get; set; }

        [DisplayNameEx("FreeHoles")]
        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        public HoleAttributes FreeHoles { get; set; }

        [Editor(typeof(LookupSubObjectEditor), typeof(UITypeEditor))]
        [DisplayNameEx("Default")]
        public HoleAttributes Default { get; set; }

        /// <summary>
        /// Default colour, layer and group for each hole kind. Lifts and Locks share group 48;
        /// Handles and Sliding share group 45 and the same colour.
        /// </summary>
        public HolesAttributes()
        {
            // Every kind is put on layer 10, and the groups run from 41 for Shelves up to 52 for
            // Default.
            this.Shelves = new HoleAttributes(System.Drawing.Color.FromArgb(0, 255, 255), 10, 41);
            this.Dowels = new HoleAttributes(System.Drawing.Color.FromArgb(0, 0, 255), 10, 42);
            this.Connectors = new HoleAttributes(System.Drawing.Color.FromArgb(255, 0, 0), 10, 43);
            this.Hinges = new HoleAttributes(System.Drawing.Color.FromArgb(0, 255, 0), 10, 44);
            this.Handles = new HoleAttributes(System.Drawing.Color.FromArgb(0, 128, 128), 10, 45);
            this.Drives = new HoleAttributes(System.Drawing.Color.FromArgb(128, 0, 128), 10, 46);
            this.Silencers = new HoleAttributes(System.Drawing.Color.FromArgb(255, 0, 255), 10, 47);
            this.Lifts = new HoleAttributes(System.Drawing.Color.FromArgb(0, 0, 128), 10, 48);
            this.Locks = new HoleAttributes(System.Drawing.Color.FromArgb(0, 0, 128), 10, 48);
            this.Legs = new HoleAttributes(System.Drawing.Color.FromArgb(0, 128, 0), 10, 49);
            // Interior uses the same pure red as Connectors but keeps its own group, 50.
            this.Interior = new HoleAttributes(System.Drawing.Color.FromArgb(255, 0, 0), 10, 50);
            this.FreeHoles = new HoleAttributes(System.Drawing.Color.FromArgb(128, 128, 128), 10, 51);
            this.Sliding = new HoleAttributes(System.Drawing.Color.FromArgb(0, 128, 128), 10, 45);
            // Default is black like the parameterless HoleAttributes, but gets group 52 instead of
            // 0.
            this.Default = new HoleAttributes(System.Drawing.Color.FromArgb(0, 0, 0), 10, 52);
        }

    }

    /// <summary>
    /// Opens the CAD layer dialog from the property grid.
    /// </summary>
    public class LookupLayer : UITypeEditor
    {
        /// <summary>
        /// A modal style makes the grid show a button that opens EditValue instead of a drop-down.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {

            // The boxed UInt16 from the grid is converted to uint for the dialog call.
            uint work = Convert.ToUInt32(value);
            // The dialog receives the current number as its starting value and returns the chosen
            // number.
            uint res = Megacad.Call.DoLayerDlg(work);

            // When the dialog returns the same number, the original object is returned, so the
            // grid sees no change. Otherwise the result is returned as a UInt16 to match the property.
            if (res == work) return value;
            // The cast keeps only the low 16 bits, so a result of 65536 would be stored as 0.
            return (UInt16)res;


        }

    }

    /// <summary>
    /// Same pattern as LookupLayer, using the CAD group dialog.
    /// </summary>
    public class LookupGroup : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Works the same way as LookupLayer.EditValue, but calls the group dialog.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {

            uint work = Convert.ToUInt32(value);
            uint res = Megacad.Call.DoGroupDlg(work);

            // Returning the original boxed value when nothing changed keeps the grid from treating
            // the property as edited.
            if (res == work) return value;
            return (UInt16)res;

        }

    }
}
