/*
 * Offers the work sheet functions in a combo box and every element type in a checked list, all
 * checked at first. On OK it stores the chosen function and replaces Data with a new object built
 * from the checked types.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Choice of the work sheet function and of the element types numbering marks.
    /// </summary>
    public class FormWorkSheetFunc : FormPlain
    {
        public WorkSheetFunctions Function { get; private set; }
        public FormWorkViewFuncData Data { get; private set; }

        private ComboBox cmbFunction;
        private CheckedListBox lstTypes;

        public FormWorkSheetFunc() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("WorkSheet", "Delovni list"))
        {
            Data = new FormWorkViewFuncData();
            cmbFunction = AddRow("Function", EnumCombo(typeof(WorkSheetFunctions)));
            // Selecting the first entry here means SelectedItem is never null when the closing
            // handler casts it.
            cmbFunction.SelectedIndex = 0;
            lstTypes = AddRow("Numbered types", new CheckedListBox { Height = 200, CheckOnClick = true });
            foreach (ElementTypes t in System.Enum.GetValues(typeof(ElementTypes)))
                lstTypes.Items.Add(t, true);
            AddButtons();
            FormClosing += FormWorkSheetFunc_FormClosing;
        }

        private void FormWorkSheetFunc_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Function = (WorkSheetFunctions)cmbFunction.SelectedItem;
            // Cancel keeps the previous Data, which at first is the empty-constructed object. The
            // list holds the checked types in the order they are shown.
            Data = new FormWorkViewFuncData(lstTypes.CheckedItems.Cast<ElementTypes>().ToList());
        }
    }
}
