using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Adding materials to the current order and the order lines' spreadsheet export.
    /// </summary>
    public partial class FormMatOrder : Form
    {
        /// <summary>
        /// Adds a line of the supplier for each material key (one key, or several separated by
        /// commas or semicolons) to the current order, then reloads the lines.
        /// </summary>
        private void InserToMatorderDet(string suppKey, string matKeys)
        {
            try
            {
                DataRowView order = (DataRowView)mATORDERBindingSource.Current;
                if (order == null || string.IsNullOrEmpty(matKeys)) return;

                foreach (string matKey in matKeys.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(k => k.Trim()))
                {
                    CollectionParametersSql prmCol = new CollectionParametersSql();
                    prmCol.Add(new ParametriSql("MOD_MO_KEY", order["MO_KEY"].ToString()));
                    prmCol.Add(new ParametriSql("MOD_SUPP", suppKey));
                    prmCol.Add(new ParametriSql("MOD_MAT", matKey));
                    prmCol.Add(new ParametriSql("MOD_IDX", GetLastMOD_IDX()));
                    SqlFunc.ExecuteCmdSql("INSERT INTO MATORDERDET (MOD_MO_KEY, MOD_SUPP, MOD_MAT, MOD_IDX)" +
                        " VALUES (@MOD_MO_KEY, @MOD_SUPP, @MOD_MAT, @MOD_IDX)", prmCol, false);
                }
                mATORDERDETTableAdapter.FillBySuppMatStoc(this.dsMaterials.MATORDERDET);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Writes the current order's lines, in the columns of CreateHeader, to a semicolon
        /// separated file the user names.
        /// </summary>
        private void ExportToExcel()
        {
            try
            {
                string[] columns = { "MOD_IDX", "MOD_MAT", "MAT_DESC", "SUPP_NAME1", "MOD_MAT_SUPP_NR", "MOD_QTY", "MAT_O_UN", "MOD_PRICE", "MOD_DISC1", "MOD_PRICE_DISC" };
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = lblMO_KEY.Text.Trim() + ".csv" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK) return;
                    StringBuilder csv = new StringBuilder(CreateHeader()).AppendLine();
                    foreach (DataRowView line in mATORDERDETBindingSource.List.OfType<DataRowView>())
                    {
                        csv.AppendLine(string.Join(";", columns.Select(c =>
                            line.Row.Table.Columns.Contains(c) ? line[c].ToString().Replace(";", ",") : string.Empty)));
                    }
                    File.WriteAllText(dialog.FileName, csv.ToString(), Encoding.UTF8);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
