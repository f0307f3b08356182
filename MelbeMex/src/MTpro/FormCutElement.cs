/*
 * Offers one radio button per CutElementTypes value; checking a button stores its value in Type,
 * which the caller reads after the dialog closes.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Choice of how the cutting plane of an element is picked.
    /// </summary>
    public class FormCutElement : FormPlain
    {
        public CutElementTypes Type { get; private set; }

        public FormCutElement() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("CutElement", "Rezanje elementa"))
        {
            // Indexed by the numeric enum value, so the order must follow CutElementTypes and
            // every value needs a text here.
            string[] texts = { "Three points", "Two edges", "Ray" };
            foreach (CutElementTypes t in System.Enum.GetValues(typeof(CutElementTypes)))
            {
                CutElementTypes type = t;
                RadioButton rb = AddWide(new RadioButton { Text = texts[(int)t], AutoSize = true, Checked = t == Type });
                rb.CheckedChanged += (s, e) => { if (rb.Checked) Type = type; };
            }
            AddButtons();
        }
    }
}
