/*
 * Holds per-element-type field settings and looks them up. FillEntries fills an empty
 * FieldSettingTable with one FieldSetting per ElementTypes value, labelled from that value's
 * DescriptionExAttribute, then adds six fallback entries Ks1 to Ks6 with types 101 to 106. Get
 * finds the entry for an element type or falls back to the Ks entry picked by its second argument,
 * so lookups only succeed after FillEntries has run or entries were added.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Reflection;
using System.Linq;

using VelraLin.LanguageSupport;
using VelraLin;
using MelbeMex;

namespace Cnc3D
{
    /// <summary>
    /// Settings for one element type: Type is the key Get matches, and every other member is a
    /// string stored as given.
    /// </summary>
    public class FieldSetting
    {
        private int type;
        private string desc;
        private string field;
        private string mirror;
        private string field2;
        private string mirror2;
        private string rotation;
        private string processing;

        public FieldSetting()
            : base()
        {
        }

        [DisplayNameEx("Type")]
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        [DisplayNameEx("Desc")]
        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        [DisplayNameEx("Field")]
        public string Field
        {
            get { return field; }
            set { field = value; }
        }

        [DisplayNameEx("Mirror")]
        public string Mirror
        {
            get { return mirror; }
            set { mirror = value; }
        }

        [DisplayNameEx("Field2")]
        public string Field2
        {
            get { return field2; }
            set { field2 = value; }
        }

        [DisplayNameEx("Mirror2")]
        public string Mirror2
        {
            get { return mirror2; }
            set { mirror2 = value; }
        }

        [DisplayNameEx("Rotation")]
        public string Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        [DisplayNameEx("Processing")]
        public string Processing
        {
            get { return processing; }
            set { processing = value; }
        }
    }

    public class FieldSettingTable : List<FieldSetting>
    {
        public FieldSettingTable()
            : base()
        {
        }

        public override string ToString()
        {
            return LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// Returns the first entry whose Type matches, or null. Example: Get(5, 3) with no Type 5
        /// entry calls Get(103, 0), which returns the Ks3 entry FillEntries added; if that is
        /// missing too, Get(100, 0) is tried and ends in null, so there are at most three calls.
        /// </summary>
        public FieldSetting Get(int mtpro_type, int ks)
        {
            if (mtpro_type == -1)
                return null;
            if (Count == 0)
                return null;
            foreach (FieldSetting field in this)
            {
                if (field.Type == mtpro_type)
                    return field;
            }
            // A type of 100 or below with ks 0 has no fallback. A type above 100 with ks 0 tries
            // Type 100, which FillEntries never creates.
            if (mtpro_type <= 100 && ks == 0)
                return null;
            return Get(ks + 100, 0);
        }

        /// <summary>
        /// popolni seznam iz MtPro elementov
        /// </summary>
        /// <returns></returns>
        public void FillEntries()
        {
            // Only an empty table is filled; a table that already holds entries is left as is,
            // even if some element types are missing from it.
            if (this.Count > 0)
                return;
            List<ar<string, Enum>> enums = (from value in Enum.GetValues(typeof(ElementTypes)).Cast<Enum>()
                                            select new ar<string, Enum>(
                                                ((DescriptionExAttribute)Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DescriptionExAttribute))).Description,
                                                value)).ToList();
            FieldSetting f;
            foreach (ar<string, Enum> el in enums)
            {
                f = new FieldSetting();
                f.Type = (int)(ElementTypes)el.value;
                f.Desc = el.Description;
                this.Add(f);
            }
            // Ks entries come after the enum entries, so if an ElementTypes value also lies in 101
            // to 106, Get returns the enum entry first.
            for (int i = 1; i <= 6; i++)
            {
                FieldSetting ks = new FieldSetting();
                ks.Type = 100 + i;
                ks.Desc = "Ks" + i.ToString();
                this.Add(ks);
            }
        }
    }
}
