/*
 * Edits a SettingsDivideCorpus object through six check boxes and four number boxes. A handler on
 * Shown copies Settings into the controls each time the form appears, and a handler on FormClosing
 * copies the controls back. The caller fills Settings before showing the form and reads it
 * afterwards.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Settings for dividing a corpus at its middle side: which parts each half gets and the sizes
    /// of the new parts.
    /// </summary>
    public class FormDivideCorpus : FormPlain
    {
        /// <summary>
        /// By default every part goes to each half and the groove is off; the four sizes start at
        /// 0.
        /// </summary>
        public class SettingsDivideCorpus
        {
            public bool Top { get; set; }
            public bool Bottom { get; set; }
            public bool ToSide { get; set; }
            public bool Base { get; set; }
            public bool Back { get; set; }
            public bool UtorBrazda { get; set; }
            public double Depth { get; set; }
            public double AirBack { get; set; }
            public double Extension { get; set; }
            public double Width { get; set; }

            public SettingsDivideCorpus()
            {
                Top = Bottom = ToSide = Base = Back = true;
            }
        }

        public SettingsDivideCorpus Settings { get; private set; }

        private CheckBox chkTop, chkBottom, chkToSide, chkBase, chkBack, chkUtor;
        private NumericUpDown numDepth, numAirBack, numExtension, numWidth;

        public FormDivideCorpus() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DivideCorpus", "Delitev korpusa"))
        {
            Settings = new SettingsDivideCorpus();
            // Each part check box maps one to one onto the Settings flag of the same name; chkUtor
            // maps onto UtorBrazda.
            chkTop = AddWide(new CheckBox { Text = "Top", AutoSize = true });
            chkBottom = AddWide(new CheckBox { Text = "Bottom", AutoSize = true });
            chkToSide = AddWide(new CheckBox { Text = "To side", AutoSize = true });
            chkBase = AddWide(new CheckBox { Text = "Base", AutoSize = true });
            chkBack = AddWide(new CheckBox { Text = "Back", AutoSize = true });
            chkUtor = AddWide(new CheckBox { Text = "Groove for back", AutoSize = true });
            numDepth = AddRow("Depth", Number(1, 0));
            numAirBack = AddRow("Back air", Number(1));
            numExtension = AddRow("Extension", Number(1));
            numWidth = AddRow("Width", Number(1, 0));
            AddButtons();
            Shown += (s, e) =>
            {
                chkTop.Checked = Settings.Top; chkBottom.Checked = Settings.Bottom; chkToSide.Checked = Settings.ToSide;
                chkBase.Checked = Settings.Base; chkBack.Checked = Settings.Back; chkUtor.Checked = Settings.UtorBrazda;
                // NumericUpDown.Value accepts only values within the control's Minimum and
                // Maximum, so every size put in Settings must lie in the range set by Number.
                numDepth.Value = (decimal)Settings.Depth; numAirBack.Value = (decimal)Settings.AirBack;
                numExtension.Value = (decimal)Settings.Extension; numWidth.Value = (decimal)Settings.Width;
            };
            // The controls are copied back on every close, whatever the DialogResult, so after
            // Cancel Settings also holds what the form showed.
            FormClosing += (s, e) =>
            {
                Settings.Top = chkTop.Checked; Settings.Bottom = chkBottom.Checked; Settings.ToSide = chkToSide.Checked;
                Settings.Base = chkBase.Checked; Settings.Back = chkBack.Checked; Settings.UtorBrazda = chkUtor.Checked;
                Settings.Depth = (double)numDepth.Value; Settings.AirBack = (double)numAirBack.Value;
                Settings.Extension = (double)numExtension.Value; Settings.Width = (double)numWidth.Value;
            };
        }
    }
}
