/*
 * Lists a check box for each step of the automatic holes wizard, plus one for running on every
 * macro. The step boxes are public for the caller to preset and read; the last box stays private
 * and is read through ApplyToAll.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Choice of the steps the automatic holes wizard runs, and whether it runs on every macro.
    /// </summary>
    public class FormHolesWizardAuto : FormPlain
    {
        public CheckBox cBoxShelveHoles, cBoxConnectors, cBoxHinges, cBoxConnHinSh, cBoxHandles, cBoxSilencer, cBoxLegs;
        private CheckBox cBoxApplyToAll;

        public bool ApplyToAll { get { return cBoxApplyToAll.Checked; } }

        public FormHolesWizardAuto() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Auto", "Avtomatsko"))
        {
            cBoxShelveHoles = Add("VrstneLuknje");
            cBoxConnectors = Add("MoznikiVezniki");
            cBoxHinges = Add("KotnaSpona");
            cBoxConnHinSh = Add("KotnaSponaVrstneLuknje");
            cBoxHandles = Add("Rocaj");
            cBoxSilencer = Add("Dusilec");
            cBoxLegs = Add("Nogica");
            cBoxApplyToAll = Add("ApplyToAll");
            AddButtons();
        }

        /// <summary>
        /// Shared by all eight boxes, so each is created and placed the same way, with its text
        /// looked up by the given key.
        /// </summary>
        private CheckBox Add(string key)
        {
            return AddWide(new CheckBox { Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString(key, key), AutoSize = true });
        }
    }
}
