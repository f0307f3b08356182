/*
 * Copies the selected elements of the current order inside the typed DataSet, along with their CNC
 * and activity rows, and saves them through the table adapter manager. It then copies each copied
 * element's extra materials in Firebird under the new element id and reloads those tables. An
 * old-to-new id list links the in-memory copy to the database copy. A second method resets the two
 * order date pickers to today, or to DateTime.MinValue on request.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using VelraLin;
using System.Data.SqlClient;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public partial class FormOrders : Form
    {
        /// <summary>
        /// Typed DataSet holding the ORELEMENTS, ORELEMCNC and ORELEMACT tables that the copy fills
        /// in memory; tableAdapterManager writes all of them back in one UpdateAll.
        /// </summary>
        public DataSet1 dataSet1;
        public BindingSource oRDERSBindingSource;
        private DataSet1TableAdapters.TableAdapterManager tableAdapterManager;
        public BindingSource oRELEMENTSBindingSource;
        private DateTimePicker textOR_DATE_END_OR;
        private DateTimePicker textOR_DATE_DEL_TERM;
        /// <summary>
        /// Grid whose selected rows pick the elements to copy; its OE_EL_ID cell supplies the
        /// element id used in every filter below.
        /// </summary>
        public VellavikGridView dgvORELEMENTS;
        private DataGridViewTextBoxColumn OE_EL_ID;
        private DataGridViewCheckBoxColumn OE_MC3D;
        private BindingSource oRELEMCNCBindingSource;
        private MelbeMex.DataSet1TableAdapters.ORELEMCNCTableAdapter oRELEMCNCTableAdapter;
        private DataGridViewTextBoxColumn OEEM_MAT_KEY;
        private DataGridViewTextBoxColumn OEEM_QTY;
        private DataGridViewTextBoxColumn OEEM_AUTO;
        private DataGridViewComboBoxColumn OEEM_BUILTIN;
        private DataGridViewComboBoxColumn OEEM_LAY;
        private BindingSource oRELEMACTBindingSource;
        private MelbeMex.DataSet1TableAdapters.ORELEMACTTableAdapter oRELEMACTTableAdapter;
        private DataGridViewTextBoxColumn OEA_OR_KEY;
        private DataGridViewTextBoxColumn OEA_EL_IDX;


        #region Методы которые останутся
        /// <summary>
        /// The CellValidating handler is removed first and re-added in finally, so it is restored
        /// on both the early return and an exception. The order's OR_KEY is read once and used only
        /// for the extra-material query.
        /// </summary>
        private void btnCopyOrElements_Click(object sender, EventArgs e)
        {
            try
            {
                dgvORELEMENTS.CellValidating -= dgvORELEMENTS_CellValidating;
                DataRowView current = (DataRowView)oRDERSBindingSource.Current;
                if (current == null)
                    return;
                string orKey = current["OR_KEY"].ToString();
                int NewEL_IDX = 0;
                int OldEL_IDX = 0;
                var copiedIds = new List<int[]>();
                foreach (DataGridViewRow row in dgvORELEMENTS.Rows)
                {
                    if (row.Selected)
                    {
                        // The order key in each filter comes from the binding source's current
                        // element, not from the selected row; only OE_EL_ID is taken from the row
                        // itself.
                        DataRowView element = (DataRowView)oRELEMENTSBindingSource.Current;
                        if (element == null)
                            return;
                        // Rows with OE_MC3D equal to 1 are skipped, so such an element is selected
                        // but yields no copy and no id pair.
                        DataRow[] ors = dataSet1.ORELEMENTS.Select(" OE_OR_KEY =  " + element["OE_OR_KEY"].ToString().Quoted() + " AND OE_EL_ID = " + row.Cells["OE_EL_ID"].Value.ToString() + " AND ((OE_MC3D <> 1) or (OE_MC3D is null)) ");
                        for (int i = 0; i < ors.Length; i++)
                        {
                            var sourceElementsRow = (DataSet1.ORELEMENTSRow)ors[i];
                            OldEL_IDX = MtConvert.StrToInt(Convert.ToString(row.Cells["OE_EL_ID"].Value));
                            // Each matching row gets a new id from GetLastOE_EL_ID. The pair
                            // old/new is recorded for the extra-material step; for example,
                            // element 5 copied as 12 stores {5, 12}.
                            int id = GetLastOE_EL_ID();
                            NewEL_IDX = id;
                            copiedIds.Add(new[] { OldEL_IDX, id });
                            var d = dataSet1.ORELEMENTS.NewORELEMENTSRow();
                            // ItemArray copies every column, including the order key, so the copy
                            // stays in the same order with only OE_EL_ID and OE_IDX replaced.
                            d.ItemArray = sourceElementsRow.ItemArray;
                            d.OE_EL_ID = id;
                            d.OE_IDX = id;
                            dataSet1.ORELEMENTS.Rows.Add(d);
                            // CNC indices continue from GetLastOEC_IDX. If it returns 10 and two
                            // CNC rows match, the copies get 11 and 12.
                            int oec_idx = ORELEMCNC.GetLastOEC_IDX();
                            foreach (var e1 in dataSet1.ORELEMCNC.Select(" OEC_OR_KEY = " + element["OE_OR_KEY"].ToString().Quoted() + " AND OEC_EL_IDX = " + row.Cells["OE_EL_ID"].Value.ToString()))
                            {
                                var sourceOrelemcncRow = (DataSet1.ORELEMCNCRow)e1;
                                oec_idx++;
                                var orelemcncRow = dataSet1.ORELEMCNC.NewORELEMCNCRow();
                                orelemcncRow.ItemArray = sourceOrelemcncRow.ItemArray;
                                orelemcncRow.OEC_IDX = oec_idx;
                                orelemcncRow.OEC_EL_IDX = id;
                                dataSet1.ORELEMCNC.Rows.Add(orelemcncRow);
                            }
                            // Activity rows keep their own columns and change only OEA_EL_IDX, so
                            // no new index is assigned here.
                            foreach (var a in dataSet1.ORELEMACT.Select(" OEA_OR_KEY = " + element["OE_OR_KEY"].ToString().Quoted() + " AND OEA_EL_IDX = " + row.Cells["OE_EL_ID"].Value.ToString()))
                            {
                                var sourceOrelemactRow = (DataSet1.ORELEMACTRow)a;
                                var orelemactRow = dataSet1.ORELEMACT.NewORELEMACTRow();
                                orelemactRow.ItemArray = sourceOrelemactRow.ItemArray;
                                orelemactRow.OEA_EL_IDX = id;
                                dataSet1.ORELEMACT.Rows.Add(orelemactRow);
                            }
                        }
                    }

                    // This save runs after every grid row, selected or not. The rows copied for
                    // one row are therefore written before the next row is examined.
                    Validate();
                    oRELEMENTSBindingSource.EndEdit();
                    oRELEMCNCBindingSource.EndEdit();
                    oRELEMACTBindingSource.EndEdit();
                    SaveOrElemExtraMat();
                    tableAdapterManager.UpdateAll(dataSet1);
                }

                using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
                {
                    cn.Open();
                    // Only pairs collected above are processed, so elements filtered out by
                    // OE_MC3D copy no extra materials.
                    foreach (int[] pair in copiedIds)
                    using (FbCommand cmd = new FbCommand(" SELECT *  FROM ORELEMEXTRAMAT " + " WHERE OEEM_OR_KEY = @orKey AND OEEM_EL_ID = @elId", cn))
                    {
                        cmd.Parameters.AddWithValue("@orKey", orKey);
                        // Each copied element's old id selects its extra materials, which are
                        // added under its new id; with nothing copied none are added.
                        cmd.Parameters.AddWithValue("@elId", pair[0]);
                        using (FbDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var dal = new OrElemExtraMat.OrElemExtraMatDal();
                                // OeemIdx is null for each new record, and OeemElId is the new id
                                // from pair[1]. The other fields are read from the source row as
                                // text and converted by MtConvert.
                                dal.UpdateOrInsert(new OrElemExtraMat.OrElemExtraMatBp()
                                {
                                    OeemIdx = null,
                                    OeemOrKey = orKey,
                                    OeemElId = pair[1],
                                    OeemMatKey = reader["OEEM_MAT_KEY"].ToString(),
                                    OeemQty = MtConvert.StrToFloatCC(reader["OEEM_QTY"].ToString()),
                                    OeemAuto = MtConvert.StrToInt(reader["OEEM_AUTO"].ToString()),
                                    OeemBuiltin = MtConvert.StrToInt(reader["OEEM_BUILTIN"].ToString()),
                                    OeemLay = reader["OEEM_LAY"].ToString()
                                });
                            }
                            reader.Close();
                        }
                    }
                }
                // Reloading brings the rows written directly in Firebird, and the saved CNC and
                // activity rows, back into the DataSet.
                LoadORELEMEXTRAMAT();
                oRELEMCNCTableAdapter.Fill(this.dataSet1.ORELEMCNC);
                oRELEMACTTableAdapter.FillByActivities(this.dataSet1.ORELEMACT);
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
            finally
            {
                // After the copy, or after a failure, the element binding moves to its last row.
                oRELEMENTSBindingSource.MoveLast();
                dgvORELEMENTS.CellValidating += dgvORELEMENTS_CellValidating;
            }
        }

        /// <summary>
        /// Both pickers get the dd.MM.yyyy format and today's date. When SetNull is true, both
        /// values are then overwritten with DateTime.MinValue.
        /// </summary>
        private void ClearDate(bool SetNull)
        {
            // Очищаем даты в заказе
            textOR_DATE_DEL_TERM.Format = DateTimePickerFormat.Custom;
            textOR_DATE_DEL_TERM.CustomFormat = "dd.MM.yyyy";
            textOR_DATE_DEL_TERM.Value = DateTime.Today;

            textOR_DATE_END_OR.Format = DateTimePickerFormat.Custom;
            textOR_DATE_END_OR.CustomFormat = "dd.MM.yyyy";
            textOR_DATE_END_OR.Value = DateTime.Today;

            if (SetNull)
            {
                textOR_DATE_DEL_TERM.Value = DateTime.MinValue;
                textOR_DATE_END_OR.Value = DateTime.MinValue;
            }
        }

        #endregion
    }
}
