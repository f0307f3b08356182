using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Dialog of the dimension command: one button per kind of dimension, each closing the dialog
    /// with OK and setting Type, and the settings every new dimension node takes.
    /// </summary>
    public class FormDimension : FormPlain
    {
        /// <summary>
        /// X, Y and Z dimension two picked elements along that axis; L, W and T measure one cuboid;
        /// VH_ELEMENTS and DRAWERS dimension a whole position.
        /// </summary>
        public enum DimensionTypes { X, Y, Z, L, W, T, VH_ELEMENTS, DRAWERS }

        /// <summary>
        /// Values copied into each new dimension node.
        /// </summary>
        public class SettingsFormDimension
        {
            public double OfD { get; set; }
            public double Lay { get; set; }
            public double Grp { get; set; }
            public string Pref { get; set; }
            public string Post { get; set; }

            public SettingsFormDimension()
            {
                // The same defaults as a new dimension node: no layer or group set.
                OfD = 100;
                Lay = AlsaZo.Megacad.Call.InvalidAttribute();
                Grp = AlsaZo.Megacad.Call.InvalidAttribute();
                Pref = "";
                Post = "";
            }
        }

        public DimensionTypes Type { get; set; }
        public SettingsFormDimension Settings { get; private set; }

        private NumericUpDown numOfD;
        private TextBox txtPref;
        private TextBox txtPost;
        private NumericUpDown numLay;
        private NumericUpDown numGrp;

        public FormDimension() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.Kota", "Kotiranje"))
        {
            Settings = new SettingsFormDimension();
            numOfD = AddRow("OfD", Number(2));
            txtPref = AddRow("Pref", new TextBox());
            txtPost = AddRow("Post", new TextBox());
            numLay = AddRow("Lay", Number(0, 0, uint.MaxValue));
            numGrp = AddRow("Grp", Number(0, 0, uint.MaxValue));
            FlowLayoutPanel types = AddWide(new FlowLayoutPanel { AutoSize = true });
            foreach (DimensionTypes t in System.Enum.GetValues(typeof(DimensionTypes)))
            {
                DimensionTypes type = t;
                Button btn = new Button { Text = t.ToString(), DialogResult = DialogResult.OK, AutoSize = true };
                btn.Click += (s, e) => Type = type;
                types.Controls.Add(btn);
            }
            AcceptButton = null;
            AddWide(btnCancel);
            Shown += FormDimension_Shown;
            FormClosing += FormDimension_FormClosing;
        }

        private void FormDimension_Shown(object sender, System.EventArgs e)
        {
            numOfD.Value = (decimal)Settings.OfD;
            txtPref.Text = Settings.Pref;
            txtPost.Text = Settings.Post;
            numLay.Value = (decimal)Settings.Lay;
            numGrp.Value = (decimal)Settings.Grp;
        }

        private void FormDimension_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Settings.OfD = (double)numOfD.Value;
            Settings.Pref = txtPref.Text;
            Settings.Post = txtPost.Text;
            Settings.Lay = (double)numLay.Value;
            Settings.Grp = (double)numGrp.Value;
        }
    }
}
