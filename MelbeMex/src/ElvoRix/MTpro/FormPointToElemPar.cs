using System.Collections.Generic;
using System.Windows.Forms;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Choice of the formula a coordinate is linked with; "None" (selection -1) leaves the
    /// coordinate unlinked.
    /// </summary>
    public class FormPointToElemPar : global::MTpro.FormPlain
    {
        private ListBox lst;

        public FormPointToElemPar(List<string> formulas, string axis) : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.ParameterCoordinate", "Parametrizacija koordinate") + " " + axis)
        {
            lst = AddWide(new ListBox { Width = 420, Height = 240 });
            lst.Items.Add("None");
            if (formulas != null) lst.Items.AddRange(formulas.ToArray());
            lst.SelectedIndex = lst.Items.Count > 1 ? 1 : 0;
            lst.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            AddButtons();
        }

        /// <summary>
        /// Index of the chosen formula, -1 for none.
        /// </summary>
        public int GetSelection()
        {
            return lst.SelectedIndex - 1;
        }
    }
}
