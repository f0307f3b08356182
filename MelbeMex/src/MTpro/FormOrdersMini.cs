using System.Windows.Forms;
using ElvoRix;

namespace MTpro
{
    /// <summary>
    /// Shows the element list of the selected positions (EInfoList), one row an element.
    /// </summary>
    public class FormOrdersMini : FormPlain
    {
        public EInfoList EInfoList { get; set; }

        private DataGridView grid;

        public FormOrdersMini() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ElementList", "Kosovnica"))
        {
            grid = AddWide(new DataGridView { Width = 900, Height = 480, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false });
            AddButtons(false);
            Shown += (s, e) =>
            {
                grid.DataSource = null;
                grid.DataSource = EInfoList;
            };
        }
    }
}
