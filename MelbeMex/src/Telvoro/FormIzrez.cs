using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;

namespace Telvoro
{
    /// <summary>
    /// Dialog of a cut in a wall or ceiling. A new cut starts as a copy of the type's template
    /// (TelvoroIzrez.xml), whose values are saved as the new defaults on OK; an existing cut
    /// (Edit) is changed in place and can be deleted.
    /// </summary>
    public class FormIzrez : TelvoroValueForm
    {
        private readonly IzrezTemplate template;
        private readonly string templateFile;
        private readonly ComboBox comboType;

        /// <param name="izrez">the cut to edit, or null for a new one</param>
        /// <param name="strop">a ceiling cut: only roof windows</param>
        public FormIzrez(Room room, IzrezBase izrez, bool strop)
        {
            Name = "FormIzrez";
            Text = LangSupp.MTpro.LoadString("FormIzrez", "Izrez");

            Button delete = new Button { Text = LangSupp.MTpro.LoadString("Delete", "Briši"), DialogResult = DialogResult.OK, Visible = false };
            delete.Click += (s, e) => Delete = true;
            Buttons.Controls.Add(delete);
            VisibleChanged += (s, e) => delete.Visible = Edit;

            if (izrez != null)
            {
                Izrez = izrez;
                SetTarget(izrez, EditableValues(izrez));
                return;
            }

            templateFile = Path.Combine(Global.Params.IniPath, "TelvoroIzrez.xml");
            template = IzrezTemplate.Create(room, templateFile);
            comboType = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (IzreziTypes type in Enum.GetValues(typeof(IzreziTypes)))
            {
                if (strop == (type == IzreziTypes.StresnoOkno))
                    comboType.Items.Add(type);
            }
            comboType.SelectedIndexChanged += (s, e) =>
            {
                Izrez = template.GetObject((int)comboType.SelectedItem);
                SetTarget(Izrez, EditableValues(Izrez));
            };
            Controls.Add(comboType);
            comboType.SelectedIndex = 0;
        }

        /// <summary>
        /// The cut: the edited one, or after OK a new cut of the chosen type.
        /// </summary>
        public IzrezBase Izrez { get; private set; }

        /// <summary>
        /// An existing cut is edited (the delete button is shown).
        /// </summary>
        public bool Edit { get; set; }

        /// <summary>
        /// The user chose to delete the edited cut.
        /// </summary>
        public bool Delete { get; private set; }

        /// <summary>
        /// The dimensions the grid shows for this kind of cut.
        /// </summary>
        private static string[] EditableValues(IzrezBase izrez)
        {
            return new[] { "Width", "Height", "Odmik", "OdmikT", "Odmik2" }
                .Where(p => izrez.GetType().GetProperty(p).GetCustomAttributes(typeof(System.ComponentModel.BrowsableAttribute), true)
                    .Cast<System.ComponentModel.BrowsableAttribute>().All(b => b.Browsable))
                .ToArray();
        }

        /// <summary>
        /// A new cut is a copy of the template, so the template can take the next one; the
        /// template keeps the values as defaults.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (template != null && DialogResult == DialogResult.OK && !ActionContext)
            {
                template.Save(templateFile);
                byte[] data;
                XmlSettings.WriteToXmlByteArray(out data, Izrez);
                Izrez = (IzrezBase)XmlSettings.ReadFromXmlByteArray(data, Izrez.GetType());
            }
            base.OnFormClosed(e);
        }
    }
}
