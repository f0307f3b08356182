using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Checks of the element grid rows and of the extra-material grid, as FormElements makes them
    /// for one element.
    /// </summary>
    public partial class FormElementsEditor
    {
        // Material field and the thickness fields that may be typed only for a material of work
        // unit M3 (as in FormElements)
        private static readonly Dictionary<string, string[]> ThicknessFields = new Dictionary<string, string[]>
        {
            { "EL_MAT1_KEY", new[] { "EL_MAT1_THK" } },
            { "EL_MAT2_KEY", new[] { "EL_MAT2_THK" } },
            { "EL_EF_MAT", new[] { "EL_EF_THK", "EL_EF_RIB" } },
            { "EL_EB_MAT", new[] { "EL_EB_THK", "EL_EB_RIB" } },
            { "EL_EL_MAT", new[] { "EL_EL_THK", "EL_EL_RIB" } },
            { "EL_ER_MAT", new[] { "EL_ER_THK", "EL_ER_RIB" } }
        };

        /// <summary>
        /// The row's cell bound to the field, or null when the grid has no such column.
        /// </summary>
        private static DataGridViewCell FieldCell(DataGridViewRow row, string field)
        {
            DataGridViewColumn column = row.DataGridView.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == field);
            return column == null ? null : row.Cells[column.Index];
        }

        /// <summary>
        /// The thickness cells of a row are editable only when their material is of work unit M3.
        /// </summary>
        private void EnabledDisableGridFields(DataGridViewRow row)
        {
            foreach (KeyValuePair<string, string[]> pair in ThicknessFields)
            {
                DataGridViewCell matCell = FieldCell(row, pair.Key);
                if (matCell == null) continue;
                bool m3 = MATERIALS.GetWUn(Convert.ToString(matCell.Value)) == "M3";
                foreach (string field in pair.Value)
                {
                    DataGridViewCell cell = FieldCell(row, field);
                    if (cell != null) cell.ReadOnly = !m3;
                }
            }
        }

        /// <summary>
        /// A typed or looked-up extra-material key gets its description and unit; an unknown key
        /// clears them, is reported and sets ErrorEEM_MAT_KEY. An empty cell is not checked.
        /// </summary>
        private void CellEndEditELEMEXTRAMAT(DataGridViewCellEventArgs e)
        {
            ErrorEEM_MAT_KEY = false;
            if (dgvELEMEXTRAMAT.Columns[e.ColumnIndex].DataPropertyName != "EEM_MAT_KEY") return;
            DataGridViewRow row = dgvELEMEXTRAMAT.Rows[e.RowIndex];
            string mat = Convert.ToString(row.Cells[e.ColumnIndex].Value);
            if (mat == string.Empty) return;
            try
            {
                string desc = string.Empty, unit = string.Empty;
                bool found = false;
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();
                    using (FbCommand cmd = new FbCommand("SELECT MAT_DESC, MAT_W_UN FROM MATERIALS WHERE MAT_KEY = @matKey", connect))
                    {
                        cmd.Parameters.AddWithValue("@matKey", mat);
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                found = true;
                                desc = dr["MAT_DESC"].ToString();
                                unit = dr["MAT_W_UN"].ToString();
                            }
                        }
                    }
                }
                DataGridViewCell descCell = FieldCell(row, "MAT_DESC");
                DataGridViewCell unitCell = FieldCell(row, "EEM_MAT_W_UN");
                if (descCell != null) descCell.Value = desc;
                if (unitCell != null) unitCell.Value = unit;
                if (!found)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.MatNotExist", "Šifa materiala, ki ste jo vnesli ne obstaja!"));
                    ErrorEEM_MAT_KEY = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
