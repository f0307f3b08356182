/*
 * Shows one radio button for each InsertPoint value and keeps InsertPoint equal to whichever
 * button is checked. The first enum value starts checked and is also stored at once, so closing
 * without a click still yields a valid point.
 */
using System.Windows.Forms;

namespace MTpro
{
    /// <summary>
    /// Choice of the corner of a position that is used as its insert point.
    /// </summary>
    public class FormInsertPoint : FormPlain
    {
        public InsertPoint InsertPoint { get; private set; }

        public FormInsertPoint() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("InsertPoint", "Vstavna točka"))
        {
            bool first = true;
            foreach (InsertPoint p in System.Enum.GetValues(typeof(InsertPoint)))
            {
                // Each handler captures its own copy, so a button always reports its own value.
                InsertPoint point = p;
                RadioButton rb = AddWide(new RadioButton { Text = p.ToString(), AutoSize = true, Checked = first });
                rb.CheckedChanged += (s, e) => { if (rb.Checked) InsertPoint = point; };
                if (first) InsertPoint = p;
                first = false;
            }
            AddButtons();
        }
    }
}
