/*
 * Builds a small fixed dialog whose rows come from Type when the form loads. Each row pairs a
 * label with a text box that is bound by name, through reflection, to a double property of
 * FormHoleInfoData. Data lives as long as the form, so values accepted once are shown again the
 * next time the form is used. OK parses every box in order and writes each good value at once; a
 * bad value keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// Dialog of the hole and saw commands of the CNC3D command: asks for the values of one kind
    /// of machining (Type) into Data, which keeps them between calls.
    /// </summary>
    public class FormHoleInfo : Form
    {
        private readonly TableLayoutPanel table;
        /// <summary>
        /// Pairs each text box with the name of the Data property it edits. ReadFields walks these
        /// pairs in the order the rows were added.
        /// </summary>
        private readonly List<KeyValuePair<TextBox, string>> fields = new List<KeyValuePair<TextBox, string>>();

        public FormHoleInfo()
        {
            Name = "FormHoleInfo";
            // Created once per form, so values survive between showings of the same instance.
            Data = new FormHoleInfoData();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            Controls.Add(table);

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LangSupp.MTpro.LoadString("Cancel", "Prekliči"), DialogResult = DialogResult.Cancel };
            // Setting DialogResult to None in the click handler overrides the button's OK, so the
            // form stays open when a value does not parse.
            ok.Click += (s, e) => { if (!ReadFields()) DialogResult = DialogResult.None; };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Values of all kinds of machining; the dialog shows those of Type.
        /// </summary>
        public FormHoleInfoData Data { get; private set; }

        public FormHoleInfoTypes Type { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Clearing first keeps rows from an earlier load from piling up in the table.
            table.Controls.Clear();
            fields.Clear();
            // The INFO and I_ variants of one kind share the same fields and title. A Type with no
            // case here leaves the table empty and the title unset.
            switch (Type)
            {
                case FormHoleInfoTypes.VER_INFO:
                case FormHoleInfoTypes.I_VER:
                    Text = LangSupp.MTpro.LoadString("FormHoleInfo.Ver", "Vertikalna luknja");
                    AddField("VerDia", "Premer");
                    AddField("VerDep", "Globina");
                    break;
                case FormHoleInfoTypes.HOR_INFO:
                case FormHoleInfoTypes.I_HOR:
                    Text = LangSupp.MTpro.LoadString("FormHoleInfo.Hor", "Horizontalna luknja");
                    AddField("HorDia", "Premer");
                    AddField("HorDep", "Globina");
                    AddField("HorZ", "Z");
                    break;
                case FormHoleInfoTypes.ZAG_INFO:
                    Text = LangSupp.MTpro.LoadString("FormHoleInfo.Zag", "Utor");
                    AddField("UtorWid", "Širina");
                    AddField("UtorDep", "Globina");
                    break;
                case FormHoleInfoTypes.CUT_INFO:
                    Text = LangSupp.MTpro.LoadString("FormHoleInfo.Cut", "Rez");
                    AddField("CutZ", "Z");
                    AddField("CutAng", "Kot");
                    break;
            }
        }

        private void AddField(string property, string label)
        {
            // The property name must exist on FormHoleInfoData and hold a double, because the
            // value is unboxed straight to double.
            double value = (double)typeof(FormHoleInfoData).GetProperty(property).GetValue(Data, null);
            TextBox box = new TextBox { Text = MtConvert.FormatUni(value), Width = 100 };
            table.Controls.Add(new Label { Text = LangSupp.MTpro.LoadString(property, label), AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(box);
            fields.Add(new KeyValuePair<TextBox, string>(box, property));
        }

        /// <summary>
        /// Takes the typed values into Data; false (and the field marked) when one is no number.
        /// </summary>
        private bool ReadFields()
        {
            foreach (var field in fields)
            {
                double value;
                // Commas become dots and the invariant culture is used, so 2,5 and 2.5 both read
                // as 2.5 whatever the system locale.
                if (!double.TryParse(field.Key.Text.Replace(',', '.'), System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    // The first bad box gets focus with its text selected, and the boxes after it
                    // are not read.
                    field.Key.Focus();
                    field.Key.SelectAll();
                    return false;
                }
                // Each good value is stored at once, so when a later box fails, the earlier ones
                // are already in Data.
                typeof(FormHoleInfoData).GetProperty(field.Value).SetValue(Data, value, null);
            }
            return true;
        }
    }
}
