/*
 * Binds a grid to ElemProperties, one row per element, showing only the listed columns. On OK it
 * commits the pending edit and records the key of the current row in KeyValue. It then passes
 * every element's properties to UpdateElementProperties, and saveChangedMat tells that method
 * whether to write them to the elements table as well.
 */
using System.Windows.Forms;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Edits the element keys and materials of the elements of a position (ElemProperties, one
    /// row each). With saveChangedMat the edited rows are also written to the elements table on
    /// OK. KeyValue is the element key of the current row.
    /// </summary>
    public class FormElemProperties : FormPlain
    {
        public ElementProperties ElemProperties { get; set; }
        public string MtsxFolder { get; set; }
        public string KeyValue { get; private set; }

        private readonly bool saveChangedMat;
        private DataGridView grid;

        public FormElemProperties(bool saveChangedMat) : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ElemProperties", "Materiali elementov"))
        {
            this.saveChangedMat = saveChangedMat;
            // AutoGenerateColumns is off, so only the columns added below appear.
            grid = AddWide(new DataGridView { Width = 760, Height = 360, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false });
            AddColumn("ElementName", "Element", true);
            AddColumn("Key", "Key", false);
            AddColumn("Desc", "Description", false);
            AddColumn("Mat1_key", "Material 1", false);
            AddColumn("Mat2_key", "Material 2", false);
            AddColumn("EFmat", "Edge front", false);
            AddColumn("EBmat", "Edge back", false);
            AddColumn("ELmat", "Edge left", false);
            AddColumn("ERmat", "Edge right", false);
            AddButtons();
            Shown += (s, e) => grid.DataSource = ElemProperties;
            FormClosing += FormElemProperties_FormClosing;
        }

        /// <summary>
        /// DataPropertyName binds the column to the Element property of that name.
        /// </summary>
        private void AddColumn(string property, string header, bool readOnly)
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, ReadOnly = readOnly });
        }

        private void FormElemProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On Cancel, or with nothing bound, KeyValue keeps its earlier value and no element is
            // passed on.
            if (DialogResult != DialogResult.OK || ElemProperties == null) return;
            // Commits a cell still being edited, so its value reaches the bound element before the
            // loop reads it.
            grid.EndEdit();
            Element current = grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as Element;
            KeyValue = current == null ? null : current.Key;
            // Every element is passed, edited or not, including properties that have no column
            // here.
            foreach (Element el in ElemProperties)
                ElemProperties.UpdateElementProperties(el.Key, el.Desc, el.Mat1_key, el.Mat2_key, el.Mat1_qty, el.Mat2_qty, el.Remark,
                    el.EFmat, el.EFthk, el.EFba, el.EBmat, el.EBthk, el.EBba, el.ELmat, el.ELthk, el.ELba, el.ERmat, el.ERthk, el.ERba,
                    el.SFmat, el.SBmat, el.UseSF, el.UseSB, el.VFmat, el.VBmat, saveChangedMat, (decimal)el.Mat1_thk, (decimal)el.Mat2_thk);
        }
    }
}
