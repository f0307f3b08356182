/*
 * Edits a SettingsOval3D and reports which of three actions closed the dialog. All three action
 * buttons close with OK; each Click handler records its Action first, so the FormClosing handler
 * and the caller know which one was used. Settings are copied into the controls on each Shown and
 * back on OK only, so a reused form keeps the last accepted values.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Dialog of the oval pocket command: the sizes of the pocket and of an optional second step
    /// (Length2 and Width2 both 0 for none), and the action: create the pocket bodies, write CAM
    /// data onto a picked body, or delete it.
    /// </summary>
    public class FormOval3D : FormPlain
    {
        /// <summary>
        /// Create is the action of the base OK button; the other two come from the extra buttons.
        /// </summary>
        public enum Actions { Create, WriteCamData, DeleteCamData }

        /// <summary>
        /// Defaults: index 1, length 100, width 50, radius 25, height 10; the second-step sizes all
        /// stay 0, which means no second step.
        /// </summary>
        public class SettingsOval3D
        {
            public uint Index { get; set; }
            public PlaneTypes PocketType { get; set; }
            public double Length { get; set; }
            public double Width { get; set; }
            public double Radius { get; set; }
            public double Height { get; set; }
            public double Length2 { get; set; }
            public double Width2 { get; set; }
            public double Radius2 { get; set; }
            public double Height2 { get; set; }

            public SettingsOval3D()
            {
                Index = 1;
                Length = 100;
                Width = 50;
                Radius = 25;
                Height = 10;
            }
        }

        public Actions Action { get; private set; }
        public SettingsOval3D Settings { get; private set; }

        private NumericUpDown numIndex, numL, numW, numR, numH, numL2, numW2, numR2, numH2;
        private ComboBox cmbType;

        public FormOval3D() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Oval3D", "Ovalni žep"))
        {
            Settings = new SettingsOval3D();
            numIndex = AddRow("Index", Number(0, 0, 9999));
            cmbType = AddRow("Pocket type", EnumCombo(typeof(PlaneTypes)));
            numL = AddRow("Length", Number(2, 0));
            numW = AddRow("Width", Number(2, 0));
            numR = AddRow("Radius", Number(2, 0));
            numH = AddRow("Height", Number(2));
            numL2 = AddRow("Length 2", Number(2, 0));
            numW2 = AddRow("Width 2", Number(2, 0));
            numR2 = AddRow("Radius 2", Number(2, 0));
            numH2 = AddRow("Height 2", Number(2));
            // Click runs before the form closes, so Action is already set when FormClosing copies
            // the values.
            btnOK.Click += (s, e) => Action = Actions.Create;
            // DialogResult OK makes these buttons close the form just like the OK button.
            Button btnWrite = new Button { Text = "Write CAM data", AutoSize = true, DialogResult = DialogResult.OK };
            btnWrite.Click += (s, e) => Action = Actions.WriteCamData;
            Button btnDelete = new Button { Text = "Delete CAM data", AutoSize = true, DialogResult = DialogResult.OK };
            btnDelete.Click += (s, e) => Action = Actions.DeleteCamData;
            // The next two lines add the extra buttons to the FlowLayoutPanel that holds btnOK;
            // the cast needs btnOK to be in such a panel at that point.
            AddButtons();
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnWrite);
            ((FlowLayoutPanel)btnOK.Parent).Controls.Add(btnDelete);
            Shown += FormOval3D_Shown;
            FormClosing += FormOval3D_FormClosing;
        }

        /// <summary>
        /// Fills the controls on every Shown from the values kept in Settings.
        /// </summary>
        private void FormOval3D_Shown(object sender, System.EventArgs e)
        {
            numIndex.Value = Settings.Index;
            cmbType.SelectedItem = Settings.PocketType;
            // The sizes are doubles in Settings but decimals in the numeric controls, hence the
            // casts each way.
            numL.Value = (decimal)Settings.Length; numW.Value = (decimal)Settings.Width;
            numR.Value = (decimal)Settings.Radius; numH.Value = (decimal)Settings.Height;
            numL2.Value = (decimal)Settings.Length2; numW2.Value = (decimal)Settings.Width2;
            numR2.Value = (decimal)Settings.Radius2; numH2.Value = (decimal)Settings.Height2;
        }

        private void FormOval3D_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel leaves Settings as it was; any of the three action buttons counts as OK here.
            if (DialogResult != DialogResult.OK) return;
            // The index control holds a decimal; it is cast to the uint that Index takes.
            Settings.Index = (uint)numIndex.Value;
            Settings.PocketType = (PlaneTypes)cmbType.SelectedItem;
            Settings.Length = (double)numL.Value; Settings.Width = (double)numW.Value;
            Settings.Radius = (double)numR.Value; Settings.Height = (double)numH.Value;
            Settings.Length2 = (double)numL2.Value; Settings.Width2 = (double)numW2.Value;
            Settings.Radius2 = (double)numR2.Value; Settings.Height2 = (double)numH2.Value;
        }
    }
}
