namespace MelbeMex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;
    using VelraLin;
    using LanguageSupport = VelraLin.LanguageSupport;

    /// <summary>
    /// The worktop generator and the width and plate-thickness grids.
    /// </summary>
    public partial class FormEdgeStrip
    {
        /// <summary>
        /// Creates worktop records from the decor lines, using the worktop thickness, size and
        /// prefix in data, with the categories from the worktop tab.
        /// </summary>
        private void btnGenerateDelovnePlosce_Click(object sender, EventArgs e)
        {
            if (!CheckFieldsDelovnePlosce())
            {
                return;
            }

            try
            {
                GenerateEdgeStrip.MatArt matArt = new GenerateEdgeStrip.MatArt();
                matArt.MatArt1 = SelectedArt(cmbMAT_ART1DelovnePlosce, matArt.MatArt1);
                matArt.MatArt2 = SelectedArt(cmbMAT_ART2DelovnePlosce, matArt.MatArt2);
                matArt.MatArt3 = SelectedArt(cmbMAT_ART3DelovnePlosce, matArt.MatArt3);
                matArt.MatArt4 = SelectedArt(cmbMAT_ART4DelovnePlosce, matArt.MatArt4);
                matArt.MatArt5 = SelectedArt(cmbMAT_ART5DelovnePlosce, matArt.MatArt5);

                string[] lineArray = textDecore.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();
                    GenerateEdgeStrip.GenerateDelovnePlosce(connect, data.DelovnePloscePrefix, data.EdgeHypen, matArt, lineArray, data.DelovnePlosceThk, data.DelovnePlosceLen, data.DelovnePlosceWid);
                }

                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.GeneratorDelovnePlosceFinish", "Generator delovnih plošč je končan!"));
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The category picked in a combo box; with no selection the level keeps its value.
        /// </summary>
        private static int? SelectedArt(ComboBox cmb, int? current)
        {
            return cmb.SelectedValue != null ? MtConvert.StrToInt(cmb.SelectedValue.ToString()) : current;
        }

        /// <summary>
        /// A selected colour cell keeps showing its colour instead of the selection colour.
        /// </summary>
        private void dgvEdgeThick_SelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewCell cell in dgvEdgeThick.SelectedCells)
            {
                string value = Convert.ToString(cell.Value);
                if (cell.OwningColumn.Name == "ColCol" && !string.IsNullOrEmpty(value) && value != "0" && value != "-")
                {
                    cell.Style.SelectionBackColor = cell.Style.SelectionForeColor = Color.FromArgb(MtConvert.StrToInt(value));
                }
            }
        }

        /// <summary>
        /// Delete removes the selected rows of a settings grid after the user confirms.
        /// </summary>
        private static void DeleteSelectedGridRows(DataGridView dgv, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete && MessageBoxes.ShowDelete("Delete", "Delete", "Delete") == DialogResult.Yes)
                {
                    foreach (DataGridViewRow item in dgv.SelectedRows)
                    {
                        if (!item.IsNewRow) dgv.Rows.Remove(item);
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void dgvEdgeWidth_KeyDown(object sender, KeyEventArgs e)
        {
            DeleteSelectedGridRows(dgvEdgeWidth, e);
        }

        private void dgvPlateThick_KeyDown(object sender, KeyEventArgs e)
        {
            DeleteSelectedGridRows(dgvPlateThick, e);
        }

        /// <summary>
        /// Left empty so bad cell values do not bring up the grid's default error dialog.
        /// </summary>
        private void dgvEdgeWidth_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvPlateThick_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
    }
}
