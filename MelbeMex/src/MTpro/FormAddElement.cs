/*
 * Gathers the data of a new element in a FormAddElementProperties object that the form keeps. The
 * constructor fills the controls from it once, and the closing handler copies them back only on
 * OK, so a reused form shows the last confirmed entries. The caller sets lblMacName and
 * NewPosition before showing and reads Properties and IsAutoParam afterwards.
 */
using System.Windows.Forms;
using ElvoRix.MTpro;
using MelbeMex;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Dialog for adding an element to the position named in lblMacName (or to a new position):
    /// kind of body, element and material keys, type and sizes, each size with a measure button
    /// (see ActionContext) and an automatic choice. The entries stay with the form between runs.
    /// </summary>
    public class FormAddElement : FormPlain
    {
        /// <summary>
        /// A public field so the caller can write the name of the position into the label.
        /// </summary>
        public Label lblMacName;
        public bool NewPosition { get; set; }
        public FormAddElementProperties Properties { get; private set; }

        private TextBox txtName, txtElemKey, txtMatKey, txtL, txtW, txtT;
        private ComboBox cmbKind, cmbType;
        private CheckBox chkAutoL, chkAutoW, chkAutoT, chkAutoParam;

        public FormAddElement() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("AddElement", "Dodaj element"))
        {
            Properties = new FormAddElementProperties();
            lblMacName = AddRow("Position", new Label { AutoSize = true });
            cmbKind = AddRow("Body", EnumCombo(typeof(FormAddElementElements)));
            txtName = AddRow("Name", new TextBox());
            txtElemKey = AddRow("Element", new TextBox());
            txtMatKey = AddRow("Material", new TextBox());
            cmbType = AddRow("Type", EnumCombo(typeof(ElementTypes)));
            txtL = AddMeasureRow("Length", new TextBox());
            chkAutoL = AddWide(new CheckBox { Text = "Automatic length", AutoSize = true });
            txtW = AddMeasureRow("Width", new TextBox());
            chkAutoW = AddWide(new CheckBox { Text = "Automatic width", AutoSize = true });
            txtT = AddMeasureRow("Thickness", new TextBox());
            chkAutoT = AddWide(new CheckBox { Text = "Automatic thickness", AutoSize = true });
            // chkAutoParam is not stored in Properties, so it keeps its state only while the same
            // form is reused.
            chkAutoParam = AddWide(new CheckBox { Text = "Parametric in its space", AutoSize = true });
            AddButtons();
            // Runs in the constructor, not on Shown, so the controls show Properties as it was
            // when the form was made, and later changes to Properties from outside are not shown.
            ShowProperties();
            FormClosing += FormAddElement_FormClosing;
        }

        /// <summary>
        /// Whether the new element is tied by formulas to the space it is put in.
        /// </summary>
        public bool IsAutoParam()
        {
            // NewPosition overrides the check box: when it is set, the result is always false.
            return chkAutoParam.Checked && !NewPosition;
        }

        private void ShowProperties()
        {
            cmbKind.SelectedItem = Properties.ElementType;
            txtName.Text = Properties.Name;
            txtElemKey.Text = Properties.ElemKey;
            txtMatKey.Text = Properties.MatKey;
            cmbType.SelectedItem = Properties.Type;
            // The sizes go to the text boxes as current-culture text and are parsed back with
            // MtConvert.StrToFloatCC when the dialog closes.
            txtL.Text = Properties.Length.ToString();
            txtW.Text = Properties.Width.ToString();
            txtT.Text = Properties.Thick.ToString();
            chkAutoL.Checked = Properties.AutoLen;
            chkAutoW.Checked = Properties.AutoWid;
            chkAutoT.Checked = Properties.AutoThk;
        }

        private void FormAddElement_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            // The casts read back the enum values that the constructor selected or the user picked
            // in the combo boxes.
            Properties.ElementType = (FormAddElementElements)cmbKind.SelectedItem;
            Properties.Name = txtName.Text;
            Properties.ElemKey = txtElemKey.Text;
            Properties.MatKey = txtMatKey.Text;
            Properties.Type = (ElementTypes)cmbType.SelectedItem;
            Properties.Length = MtConvert.StrToFloatCC(txtL.Text);
            Properties.Width = MtConvert.StrToFloatCC(txtW.Text);
            Properties.Thick = MtConvert.StrToFloatCC(txtT.Text);
            Properties.AutoLen = chkAutoL.Checked;
            Properties.AutoWid = chkAutoW.Checked;
            Properties.AutoThk = chkAutoT.Checked;
        }
    }
}
