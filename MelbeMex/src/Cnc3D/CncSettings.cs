/*
 * Provides a diameter list whose emptiness is judged by its first entry, and a collection of
 * CncSettingsBase items that remembers the last chosen name and finds items by comparing each
 * item's ToString() to a name.
 */
using System.Collections.Generic;
using VelraLin;
using MelbeMex;

namespace Cnc3D
{
    public class Diameter
    {
        public Diameter()
        {
        }

        public Diameter(double dia)
        {
            Dia = dia;
        }

        [VelraLin.LanguageSupport.DisplayNameEx("Dia")]
        public double Dia { get; set; }
    }

    public class DiameterList : List<Diameter>
    {
        public DiameterList()
            : base()
        {
        }

        public override string ToString()
        {
            return VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ClickList", "Click for the list ->");
        }

        /// <summary>
        /// Only the first entry is checked, so a list whose first Dia is 0 counts as empty even if
        /// later entries are nonzero.
        /// </summary>
        public bool IsEmpty()
        {
            if (this.Count == 0 || this[0].Dia == 0)
                return true;
            return false;
        }
    }

    public class CncSettingsList
    {
        public string LastSetting { get; set; }
        public List<CncSettingsBase> Items { get; set; }

        public CncSettingsList()
        {
            Items = new List<CncSettingsBase>();
            LastSetting = "";
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, the first match wins, and null means no
        /// match.
        /// </summary>
        public CncSettingsBase FindByName(string name)
        {
            foreach (CncSettingsBase csb in Items)
            {
                string nam = csb.ToString();
                if (nam == name)
                    return csb;
            }
            return null;
        }

        public CncSettingsBase FindLastSetting()
        {
            return FindByName(LastSetting);
        }
    }
}
