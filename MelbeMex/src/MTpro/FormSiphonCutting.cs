/*
 * Keeps one SettingsSiphonCutting for the life of the form: the constructor copies it into the
 * controls, and a close with OK copies the controls back. The size texts are parsed with
 * MtConvert.StrToFloatCC; the parameter names, element keys and material go back exactly as typed.
 * Because the controls are filled only once, a reused form shows whatever was last accepted or
 * typed.
 */
using System.Windows.Forms;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Dialog of the siphon cut-out in a drawer: its kind (a macro from a cutting material, or a
    /// plain notch), sizes with measure buttons (see ActionContext), the names of the drawer
    /// parameters that carry them, the element keys of the new side and front parts and the
    /// cutting material. The values stay with the form between runs.
    /// </summary>
    public class FormSiphonCutting : FormPlain
    {
        /// <summary>
        /// Makro is the macro kind, taken from the cutting material; Zajera is the plain notch.
        /// </summary>
        public enum SiphonCuttingTypes { Makro, Zajera }

        public class SettingsSiphonCutting
        {
            public SiphonCuttingTypes SiphonCuttingType { get; set; }
            public double Width { get; set; }
            public double Depth { get; set; }
            public double OffWid { get; set; }
            public double Radius { get; set; }
            public string WidthParameter { get; set; }
            public string DepthParameter { get; set; }
            public string OffWidParameter { get; set; }
            public string RadiusParameter { get; set; }
            public string TypeParameter { get; set; }
            public string SideL { get; set; }
            public string SideR { get; set; }
            public string SideF { get; set; }
            public string Material { get; set; }

            /// <summary>
            /// Defaults: the Zajera kind, width 200, depth 150, offset and radius 0, and fixed
            /// names for the five drawer parameters. Side keys and material start as empty strings,
            /// so the controls never receive null.
            /// </summary>
            public SettingsSiphonCutting()
            {
                SiphonCuttingType = SiphonCuttingTypes.Zajera;
                Width = 200;
                Depth = 150;
                WidthParameter = "SIFW";
                DepthParameter = "SIFD";
                OffWidParameter = "SIFO";
                RadiusParameter = "SIFR";
                TypeParameter = "SIFT";
                SideL = SideR = SideF = Material = "";
            }
        }

        public SettingsSiphonCutting Settings { get; private set; }

        private ComboBox cmbType;
        /// <summary>
        /// The txtP fields take the drawer parameter names, txtL, txtRight and txtF the element
        /// keys and txtMat the material; the rest take numbers.
        /// </summary>
        private TextBox txtW, txtD, txtOff, txtR, txtPW, txtPD, txtPOff, txtPR, txtPType, txtL, txtRight, txtF, txtMat;

        public FormSiphonCutting() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Siphon", "Izrez za sifon"))
        {
            Settings = new SettingsSiphonCutting();
            cmbType = AddRow("Kind", EnumCombo(typeof(SiphonCuttingTypes)));
            txtW = AddMeasureRow("Width", new TextBox());
            txtD = AddMeasureRow("Depth", new TextBox());
            txtOff = AddMeasureRow("Offset", new TextBox());
            // The radius is the only size without a measure button.
            txtR = AddRow("Radius", new TextBox());
            txtPW = AddRow("Width parameter", new TextBox());
            txtPD = AddRow("Depth parameter", new TextBox());
            txtPOff = AddRow("Offset parameter", new TextBox());
            txtPR = AddRow("Radius parameter", new TextBox());
            txtPType = AddRow("Kind parameter", new TextBox());
            txtL = AddRow("Left side element", new TextBox());
            txtRight = AddRow("Right side element", new TextBox());
            txtF = AddRow("Front element", new TextBox());
            txtMat = AddRow("Cutting material", new TextBox());
            AddButtons();
            // Called from the constructor only, so the controls start from the defaults above.
            ShowSettings();
            FormClosing += FormSiphonCutting_FormClosing;
        }

        private void ShowSettings()
        {
            // The boxed enum finds its item by value equality, so Zajera is selected at start.
            cmbType.SelectedItem = Settings.SiphonCuttingType;
            // Numbers are written with ToString and read back with MtConvert.StrToFloatCC on
            // close.
            txtW.Text = Settings.Width.ToString(); txtD.Text = Settings.Depth.ToString();
            txtOff.Text = Settings.OffWid.ToString(); txtR.Text = Settings.Radius.ToString();
            txtPW.Text = Settings.WidthParameter; txtPD.Text = Settings.DepthParameter;
            txtPOff.Text = Settings.OffWidParameter; txtPR.Text = Settings.RadiusParameter;
            txtPType.Text = Settings.TypeParameter;
            txtL.Text = Settings.SideL; txtRight.Text = Settings.SideR; txtF.Text = Settings.SideF;
            txtMat.Text = Settings.Material;
        }

        private void FormSiphonCutting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel leaves Settings unchanged, but any edits stay in the controls of this form
            // instance.
            if (DialogResult != DialogResult.OK) return;
            Settings.SiphonCuttingType = (SiphonCuttingTypes)cmbType.SelectedItem;
            // Each size text is parsed separately, so one bad entry affects only its own value.
            Settings.Width = MtConvert.StrToFloatCC(txtW.Text); Settings.Depth = MtConvert.StrToFloatCC(txtD.Text);
            Settings.OffWid = MtConvert.StrToFloatCC(txtOff.Text); Settings.Radius = MtConvert.StrToFloatCC(txtR.Text);
            // Parameter names are stored untrimmed, exactly as typed.
            Settings.WidthParameter = txtPW.Text; Settings.DepthParameter = txtPD.Text;
            Settings.OffWidParameter = txtPOff.Text; Settings.RadiusParameter = txtPR.Text;
            Settings.TypeParameter = txtPType.Text;
            // The element keys of the new left side, right side and front parts go back as typed.
            Settings.SideL = txtL.Text; Settings.SideR = txtRight.Text; Settings.SideF = txtF.Text;
            Settings.Material = txtMat.Text;
        }
    }
}
