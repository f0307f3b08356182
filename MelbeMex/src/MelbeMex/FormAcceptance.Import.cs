using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Import of a supplier's delivery note (.xls/.xlsx, read by ImportAcceptance) into the current
    /// acceptance document, and Enter in the delivery number field.
    /// </summary>
    public partial class FormAcceptance : Form
    {
        /// <summary>
        /// Each line of the delivery note becomes a document line: the material is found by the
        /// supplier's item number in MATSUPP; quantity, price, discounts and date come from the
        /// file. The first delivery number fills an empty delivery field.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView drv = (DataRowView)mATERIALDOCBindingSource.Current;
                if (drv == null || !CheckHeaderStatus()) return;

                string filePath;
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel (*.xls;*.xlsx)|*.xls;*.xlsx" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK) return;
                    filePath = dialog.FileName;
                }

                DataTable lines = ImportAcceptance.Import(filePath);
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    foreach (DataRow line in lines.Rows)
                    {
                        string matKey = string.Empty;
                        using (FbCommand cmd = new FbCommand("SELECT FIRST 1 MS_MAT_KEY FROM MATSUPP WHERE MS_SUPP_KEY = @SUPP_KEY AND MS_SUPP_NR = @SUPP_NR", conn))
                        {
                            cmd.Parameters.AddWithValue("@SUPP_KEY", drv["MD_SUPP"].ToString());
                            cmd.Parameters.AddWithValue("@SUPP_NR", line["MDL_MAT_SUPP_NR"].ToString());
                            matKey = Convert.ToString(cmd.ExecuteScalar());
                        }

                        CollectionParametersSql prm = new CollectionParametersSql();
                        prm.Add(new ParametriSql("MDL_MAT_KEY", string.IsNullOrEmpty(matKey) ? DBNull.Value : matKey));
                        prm.Add(new ParametriSql("MDL_QTY", line["MDL_QTY"]));
                        prm.Add(new ParametriSql("MDL_DISC1", line["MDL_DISC1"]));
                        prm.Add(new ParametriSql("MDL_DISC2", line["MDL_DISC2"]));
                        prm.Add(new ParametriSql("MDL_DISC3", line["MDL_DISC3"]));
                        prm.Add(new ParametriSql("MDL_PRICE", line["MDL_PRICE"]));
                        prm.Add(new ParametriSql("MDL_IDX", GetLastMDL_IDX()));
                        prm.Add(new ParametriSql("MDL_MAT_SUPP_NR", line["MDL_MAT_SUPP_NR"].ToString()));
                        prm.Add(new ParametriSql("MDL_MD_ID", drv["MD_ID"]));
                        prm.Add(new ParametriSql("MDL_DATE", line["MDL_DATE"]));
                        SqlFunc.ExecuteCmdSqlWithConnect("INSERT INTO MATERIALDOCLINE (MDL_MAT_KEY, MDL_QTY, MDL_DISC1, MDL_DISC2, MDL_DISC3," +
                            " MDL_PRICE, MDL_IDX, MDL_MAT_SUPP_NR, MDL_MD_ID, MDL_DATE) VALUES (@MDL_MAT_KEY, @MDL_QTY, @MDL_DISC1," +
                            " @MDL_DISC2, @MDL_DISC3, @MDL_PRICE, @MDL_IDX, @MDL_MAT_SUPP_NR, @MDL_MD_ID, @MDL_DATE)", prm, conn);
                    }
                }

                if (lines.Rows.Count > 0 && string.IsNullOrEmpty(textMD_DELIVERY.Text))
                {
                    textMD_DELIVERY.Text = lines.Rows[0]["MD_DELIVERY"].ToString();
                    Validate();
                    mATERIALDOCBindingSource.EndEdit();
                    tableAdapterManager.UpdateAll(dsMaterials);
                }

                mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                mATERIALDOCLINETableAdapter.FillBySuppMat(this.dsMaterials.MATERIALDOCLINE);
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.ImportFinished", "Uvoz je končan."));
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Enter in the delivery number field opens its input box, as a double click does (the
        /// form's Enter-as-Tab leaves this field out).
        /// </summary>
        private void textMD_DELIVERY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                textMD_DELIVERY_MouseDoubleClick(sender, null);
            }
        }
    }
}
