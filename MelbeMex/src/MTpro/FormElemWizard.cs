/*
 * Gathers the element kind, the front mode and eight options for the element wizard. The getters
 * read the controls directly, so the caller reads them after the dialog closes. Because both OK
 * and "Select macro" close with OK, Action tells the two apart. lblMacName is public so the caller
 * can show the macro name in it.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// The element wizard: what to add to the macro named in lblMacName and the options of the
    /// chosen kind. OK applies it; "Select macro" closes with OK and Action SelectMacro. The
    /// choices stay with the form between runs.
    /// </summary>
    public class FormElemWizard : FormPlain
    {
        public Label lblMacName;
        public ElementWizardActions Action { get; private set; }
        /// <summary>
        /// The casts rely on a selected item; the constructor selects the first item in each combo.
        /// </summary>
        public ElWizTypes Type { get { return (ElWizTypes)cmbType.SelectedItem; } }
        public FronteModes FronteMode { get { return (FronteModes)cmbFronteMode.SelectedItem; } }
        public bool NotranjostMultiselect { get { return chkMultiselect.Checked; } }
        public bool FromBehind { get { return chkFromBehind.Checked; } }
        public bool MinGlob { get { return chkMinGlob.Checked; } }
        public bool FromFrontZ { get { return chkFromFrontZ.Checked; } }
        public bool KeepValue { get { return chkKeepValue.Checked; } }
        public bool LiftKorpus { get { return chkLiftKorpus.Checked; } }
        public bool Pleft { get { return chkLeft.Checked; } }
        public bool Pright { get { return chkRight.Checked; } }

        private ComboBox cmbType, cmbFronteMode;
        private CheckBox chkMultiselect, chkFromBehind, chkMinGlob, chkFromFrontZ, chkKeepValue, chkLiftKorpus, chkLeft, chkRight;

        public FormElemWizard() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ElementWizard", "Čarovnik elementov"))
        {
            // The label stays empty until the caller sets its text.
            lblMacName = AddRow("Position", new Label { AutoSize = true });
            cmbType = AddRow("Add", EnumCombo(typeof(ElWizTypes)));
            cmbType.SelectedIndex = 0;
            cmbFronteMode = AddRow("Fronts", EnumCombo(typeof(FronteModes)));
            cmbFronteMode.SelectedIndex = 0;
            chkMultiselect = AddWide(new CheckBox { Text = "Several spaces", AutoSize = true });
            chkFromBehind = AddWide(new CheckBox { Text = "From behind", AutoSize = true });
            chkMinGlob = AddWide(new CheckBox { Text = "Smallest depth", AutoSize = true });
            chkFromFrontZ = AddWide(new CheckBox { Text = "Drawer height from front", AutoSize = true });
            chkKeepValue = AddWide(new CheckBox { Text = "Keep values", AutoSize = true });
            chkLiftKorpus = AddWide(new CheckBox { Text = "Lift the corpus", AutoSize = true });
            // Left and Right start checked; the other options start unchecked.
            chkLeft = AddWide(new CheckBox { Text = "Left", AutoSize = true, Checked = true });
            chkRight = AddWide(new CheckBox { Text = "Right", AutoSize = true, Checked = true });
            // Set on each OK click so a SelectMacro from an earlier run does not remain.
            btnOK.Click += (s, e) => Action = ElementWizardActions.None;
            // This button also closes the dialog with OK, leaving the choice of macro to the
            // caller.
            Button btnSelect = new Button { Text = "Select macro", AutoSize = true, DialogResult = DialogResult.OK };
            btnSelect.Click += (s, e) => Action = ElementWizardActions.SelectMacro;
            AddButtons();
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnSelect);
        }
    }
}
