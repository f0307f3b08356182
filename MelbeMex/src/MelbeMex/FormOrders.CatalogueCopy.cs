/*
 * Copies one catalogue element into the order element selected in the grid, and saves
 * order-element edits when the user switches tabs. CopyDataFromElements reads the ELEMENTS row for
 * a key and writes its columns into the current ORELEMENTS grid row, then saves that table. It
 * then replaces the order element's extra materials, CNC commands and technologies with the
 * catalogue element's rows. Child rows are tied to the order key plus the grid row's OE_EL_ID.
 * GetMatDesc supplies a material description and second key for the copy. tabControlFirst_Selected
 * saves all pending edits before re-filtering the element grid to the chosen position tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using static MelbeMex.OrElemExtraMat;



namespace MelbeMex
{
    public partial class FormOrders : Form
    {
        /// <summary>
        /// Returns true only when an order and an order element are current, the ELEMENTS row for
        /// Value exists and every copy and save step below finishes. It returns false when either
        /// binding source has no current row, when the key is not found, or when a SystemException
        /// is caught. Work runs in a fixed order: grid cells, ORELEMENTS save, extra materials, CNC
        /// rows, then technology rows.
        /// </summary>
        public bool CopyDataFromElements(string Value, bool newRecord = false)
        {
            try
            {
                // Both current rows are required: the order supplies the key for the child rows,
                // and the order element is the row that is overwritten.
                var currOr = (DataRowView)oRDERSBindingSource.Current;
                if (currOr == null)
                    return false;

                var currEl = (DataRowView)oRELEMENTSBindingSource.Current;
                if (currEl == null)
                    return false;

                string keyOr = currOr["OR_KEY"].ToString();
                // The grid's current row is the one overwritten. If no cell is current, the
                // NullReferenceException is a SystemException and ends in the catch block with
                // false.
                int rowIndex = dgvORELEMENTS.CurrentCell.RowIndex;

                // Only the first row read for this EL_KEY is used. When no row matches, control
                // skips to the close at the end of the block and the method returns false.
                using (var cmda = new FbCommand($@"SELECT * FROM ELEMENTS where EL_KEY = {Value.Quoted()}", generalConnect))
                using (var readerEL = cmda.ExecuteReader())
                {
                    if (readerEL.Read())
                    {
                        // Each ELEMENTS column EL_x goes to the grid cell OE_x of the same row.
                        // Counts and codes pass through StrToInt, measurements through
                        // StrToFloatCC, flags through StrToBool, and text and keys stay strings.
                        // The values reach the saved table only when the edit is committed further
                        // down.
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_NR"].Value = readerEL["EL_NR"].ToString().StrToInt();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_DESC"].Value = readerEL["EL_DESC"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_DESC2"].Value = readerEL["EL_DESC2"].ToString();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MAT1_KEY"].Value = readerEL["EL_MAT1_KEY"].ToString();

                        string matKey2 = string.Empty;
                        // GetMatDesc returns the description for material 1 and fills matKey2
                        // through the ref parameter. If the material is not found, the cell
                        // receives the key itself and MAT_KEY2 stays empty.
                        dgvORELEMENTS.Rows[rowIndex].Cells["MAT_DESC1"].Value = GetMatDesc(readerEL["EL_MAT1_KEY"].ToString(), ref matKey2);
                        dgvORELEMENTS.Rows[rowIndex].Cells["MAT_KEY2"].Value = matKey2;
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MAT2_KEY"].Value = readerEL["EL_MAT2_KEY"].ToString();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MAT1_QTY"].Value = readerEL["EL_MAT1_QTY"].ToString().StrToInt();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MAT2_QTY"].Value = readerEL["EL_MAT2_QTY"].ToString().StrToInt();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MAT1_THK"].Value = readerEL["EL_MAT1_THK"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MAT2_THK"].Value = readerEL["EL_MAT2_THK"].ToString().StrToFloatCC();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EF_MAT"].Value = readerEL["EL_EF_MAT"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EF_THK"].Value = readerEL["EL_EF_THK"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EF_RIB"].Value = readerEL["EL_EF_RIB"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EF_LENP"].Value = readerEL["EL_EF_LENP"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EF_BA"].Value = readerEL["EL_EF_BA"].ToString().StrToInt();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EB_MAT"].Value = readerEL["EL_EB_MAT"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EB_THK"].Value = readerEL["EL_EB_THK"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EB_RIB"].Value = readerEL["EL_EB_RIB"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EB_LENP"].Value = readerEL["EL_EB_LENP"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EB_BA"].Value = readerEL["EL_EB_BA"].ToString().StrToInt();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_MAT"].Value = readerEL["EL_EL_MAT"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_THK"].Value = readerEL["EL_EL_THK"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_RIB"].Value = readerEL["EL_EL_RIB"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_LENP"].Value = readerEL["EL_EL_LENP"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_BA"].Value = readerEL["EL_EL_BA"].ToString().StrToInt();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_ER_MAT"].Value = readerEL["EL_ER_MAT"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_ER_THK"].Value = readerEL["EL_ER_THK"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_ER_RIB"].Value = readerEL["EL_ER_RIB"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_ER_LENP"].Value = readerEL["EL_ER_LENP"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_ER_BA"].Value = readerEL["EL_ER_BA"].ToString().StrToInt();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_SUR_F"].Value = readerEL["EL_SUR_F"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_SUR_B"].Value = readerEL["EL_SUR_B"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_VAR_F"].Value = readerEL["EL_VAR_F"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_VAR_B"].Value = readerEL["EL_VAR_B"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_SUR_F2"].Value = readerEL["EL_SUR_F2"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_SUR_B2"].Value = readerEL["EL_SUR_B2"].ToString();

                        // The argument given to StrToBool differs per column. Most flags pass
                        // true, while OE_CHANGESIDES below passes false, so copy the argument
                        // along with the column when adding a flag.
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_USE_SF"].Value = readerEL["EL_USE_SF"].ToString().StrToBool(true);
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_USE_SB"].Value = readerEL["EL_USE_SB"].ToString().StrToBool(true);

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CORNER1"].Value = readerEL["EL_CORNER1"].ToString().StrToInt();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CORNER2"].Value = readerEL["EL_CORNER2"].ToString().StrToInt();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CORNER3"].Value = readerEL["EL_CORNER3"].ToString().StrToInt();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CORNER4"].Value = readerEL["EL_CORNER4"].ToString().StrToInt();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_SURFACE"].Value = readerEL["EL_SURFACE"].ToString().StrToInt();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_SUR_RAD"].Value = readerEL["EL_SUR_RAD"].ToString().StrToFloatCC();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_TEXTURE"].Value = readerEL["EL_TEXTURE"].ToString().StrToInt();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_COR_OD_LL"].Value = readerEL["EL_COR_OD_LL"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_COR_OD_LR"].Value = readerEL["EL_COR_OD_LR"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_COR_OD_WF"].Value = readerEL["EL_COR_OD_WF"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_COR_OD_WB"].Value = readerEL["EL_COR_OD_WB"].ToString().StrToFloatCC();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_COR_OD_T"].Value = readerEL["EL_COR_OD_T"].ToString().StrToFloatCC();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CNC"].Value = readerEL["EL_CNC"].ToString().StrToBool(true);
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_OVER_QTY"].Value = readerEL["EL_OVER_QTY"].ToString().StrToInt();

                        // A NULL picture comes back as DBNull, whose ToString is empty, so that
                        // case clears both the preview and OE_PIC. Any non-empty value is cast to
                        // byte[] and decoded as an image.
                        if (!string.IsNullOrEmpty(readerEL["EL_PIC"].ToString()))
                        {
                            var blob1 = (byte[])readerEL["EL_PIC"];
                            var stream1 = new MemoryStream(blob1);
                            this.pictureOrderElement.pictureBox1.Image = Image.FromStream(stream1);
                            // The picture bytes are written straight into the current DataRowView
                            // rather than through a grid cell. The preview box and the row
                            // therefore get the same blob.
                            currEl["OE_PIC"] = blob1;
                        }
                        else
                        {
                            this.pictureOrderElement.pictureBox1.Image = null;
                            currEl["OE_PIC"] = DBNull.Value;
                        }

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CNC_PROG"].Value = readerEL["EL_CNC_PROG1"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CNC_PROG2"].Value = readerEL["EL_CNC_PROG2"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CNC_PROG3"].Value = readerEL["EL_CNC_PROG3"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CNC_PROG4"].Value = readerEL["EL_CNC_PROG4"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_PLAN"].Value = readerEL["EL_PLAN"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_REMARK"].Value = readerEL["EL_REMARK"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_REMARK2"].Value = readerEL["EL_REMARK2"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_REMARK3"].Value = readerEL["EL_REMARK3"].ToString();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_BOX"].Value = readerEL["EL_BOX"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_BOX2"].Value = readerEL["EL_BOX2"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_DIFF_FAC"].Value = readerEL["EL_DIFF_FAC"].ToString().StrToFloatCC(1);

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EF_ET"].Value = readerEL["EL_EF_ET"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EB_ET"].Value = readerEL["EL_EB_ET"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_ET"].Value = readerEL["EL_EL_ET"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_ER_ET"].Value = readerEL["EL_ER_ET"].ToString();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_SAW"].Value = readerEL["EL_SAW"].ToString().StrToBool(true);

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_PRODUCTION_TYPE"].Value = readerEL["EL_PRODUCTION_TYPE"].ToString().StrToIntDef(0);
                        cmbOE_PRODUCTION_TYPE.SelectedValue = readerEL["EL_PRODUCTION_TYPE"].ToString().StrToIntDef(0); // не работает обновление поля по dgvORELEMENTS.Rows[rowIndex].Cells"OE_PRODUCTION_TYPE"].Value

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MUL_WITH_POSQTY"].Value = readerEL["EL_MUL_WITH_POS_QTY"].ToString().StrToBool(true);

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MON_OD_LL"].Value = readerEL["EL_MON_OD_LL"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MON_OD_LR"].Value = readerEL["EL_MON_OD_LR"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MON_OD_WF"].Value = readerEL["EL_MON_OD_WF"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_MON_OD_WB"].Value = readerEL["EL_MON_OD_WB"].ToString().StrToFloatCC();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_KEY2"].Value = readerEL["EL_KEY2"].ToString();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EF_CNC"].Value = readerEL["EL_EF_CNC"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EB_CNC"].Value = readerEL["EL_EB_CNC"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_CNC"].Value = readerEL["EL_EL_CNC"].ToString().StrToFloatCC();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_ER_CNC"].Value = readerEL["EL_ER_CNC"].ToString().StrToFloatCC();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_DIRLINE"].Value = readerEL["EL_DIRLINE"].ToString().StrToBool(true);
                        // OE_CHANGESIDES is read with false as the argument, unlike the
                        // neighbouring flags, which pass true.
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_CHANGESIDES"].Value = readerEL["EL_CHANGESIDES"].ToString().StrToBool(false);
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_DEF_TEXTURE"].Value = readerEL["EL_DEF_TEXTURE"].ToString().StrToBool(true);

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_BLOK_ID"].Value = readerEL["EL_BLOK_ID"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_BLOK_ELEM_ID"].Value = readerEL["EL_BLOK_ELEM_ID"].ToString();

                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_PIC_FILE"].Value = readerEL["EL_PIC_FILE"].ToString();
                        dgvORELEMENTS.Rows[rowIndex].Cells["OE_PIC_FILE2"].Value = readerEL["EL_PIC_FILE2"].ToString();

                        // Runs after the OE_PIC_FILE columns are filled, so it sees the copied
                        // file names.
                        CheckPicture();

                        // OE_EL_ID of the grid row, together with the order key pp, selects this
                        // element's extra-material, CNC and technology rows in the steps below.
                        // For a new record the same number is also stored in OE_IDX.
                        int qqOe_El_Id = dgvORELEMENTS.Rows[rowIndex].Cells["OE_EL_ID"].Value.ToString().StrToInt();
                        if (newRecord) currEl["OE_IDX"] = qqOe_El_Id;

                        var pp = keyOr;
                        // The element reader is closed here, before the saves and the further
                        // queries run on generalConnect. The using block disposes it again
                        // afterwards.
                        readerEL.Close();

                        // Validate pushes any pending control edit, and EndEdit commits the grid
                        // cell values into the ORELEMENTS DataRow. The adapter then writes the
                        // table. If the two commit calls were skipped, the copied values would not
                        // be part of the Update.
                        this.Validate();
                        oRELEMENTSBindingSource.EndEdit();
                        oRELEMENTSTableAdapter.Update(this.dataSet1.ORELEMENTS);

                        // Extra materials are replaced, not merged. The rows for this order key
                        // and element id are deleted first, then one record is inserted per
                        // ELEMEXTRAMAT row of the catalogue element. A catalogue element with no
                        // extra materials therefore leaves the order element with none.
                        new OrElemExtraMatDal().Delete(currEl["OE_OR_KEY"].ToString(), qqOe_El_Id);
                        using (var cmdaextmat = new FbCommand($@" SELECT * FROM ELEMEXTRAMAT  WHERE EEM_EL_KEY = " + Value.Quoted(), generalConnect))
                        using (var readerextmat = cmdaextmat.ExecuteReader())
                        {
                            while (readerextmat.Read())
                            {
                                // OeemIdx is left null for each new record, and the order key and
                                // element id come from this order element rather than from the
                                // catalogue row.
                                new OrElemExtraMatDal().UpdateOrInsert(new OrElemExtraMatBp()
                                {
                                    OeemIdx = null,
                                    OeemOrKey = pp,
                                    OeemElId = qqOe_El_Id,
                                    OeemMatKey = readerextmat["EEM_MAT_KEY"].ToString(),
                                    OeemQty = readerextmat["EEM_QTY"].ToString().StrToFloatCC(),
                                    OeemAuto = readerextmat["EEM_AUTO"].ToString().StrToInt(),
                                    OeemBuiltin = readerextmat["EEM_BUILTIN"].ToString().StrToInt(),
                                    OeemLay = readerextmat["EEM_LAY"].ToString()
                                });
                            }
                            readerextmat.Close();
                        }

                        // Called once, after every extra-material record has been written.
                        LoadORELEMEXTRAMAT();

                        using (var cmdaCnc = new FbCommand($@" SELECT * FROM ELEMCNC  WHERE EC_EL_KEY = " + Value.Quoted(), generalConnect))
                        using (var readerCNC = cmdaCnc.ExecuteReader())
                        {
                            // The filter narrows the binding source to this order element's CNC
                            // rows for the removal loop. It is cleared before new rows are added
                            // so that it does not hide them.
                            oRELEMCNCBindingSource.Filter = "OEC_OR_KEY = " + pp.Quoted() + " AND OEC_EL_IDX = " + qqOe_El_Id;
                            foreach (var el in oRELEMCNCBindingSource)
                                oRELEMCNCBindingSource.Remove(el);
                            oRELEMCNCBindingSource.RemoveFilter();
                            while (readerCNC.Read())
                            {
                                // AddNew appends an empty ORELEMCNC row, and MoveLast keeps
                                // Current on it. The following assignments write into that row
                                // through Current, so the two calls must stay before them.
                                oRELEMCNCBindingSource.AddNew();
                                oRELEMCNCBindingSource.MoveLast();
                                ((DataRowView)oRELEMCNCBindingSource.Current).Row["OEC_OR_KEY"] = pp;
                                ((DataRowView)oRELEMCNCBindingSource.Current).Row["OEC_EL_IDX"] = qqOe_El_Id;
                                ((DataRowView)oRELEMCNCBindingSource.Current).Row["OEC_COMMAND"] = readerCNC["EC_COMMAND"].ToString();
                                ((DataRowView)oRELEMCNCBindingSource.Current).Row["OEC_PARAM"] = readerCNC["EC_PARAM"].ToString();
                                ((DataRowView)oRELEMCNCBindingSource.Current).Row["OEC_INPUT"] = readerCNC["EC_INPUT"].ToString();
                                ((DataRowView)oRELEMCNCBindingSource.Current).Row["OEC_COMMENT"] = readerCNC["EC_COMMENT"].ToString();
                                ((DataRowView)oRELEMCNCBindingSource.Current).Row["OEC_PP"] = readerCNC["EC_PP"].ToString();
                            }
                            // Commits any edit still open in the CNC grid before the reader is
                            // closed and the table is saved.
                            dgvORELEMCNC.EndEdit();

                            readerCNC.Close();
                        }
                        // As with ORELEMENTS, pending edits are validated and committed before the
                        // ORELEMCNC table adapter writes the added and removed rows.
                        this.Validate();
                        oRELEMCNCBindingSource.EndEdit();
                        oRELEMCNCTableAdapter.Update(this.dataSet1.ORELEMCNC);

                        //грузим технологии
                        using (var cmdaa = new FbCommand($@" SELECT * FROM ELEMACT  WHERE EAC_EL_KEY = " + Value.Quoted(), generalConnect))
                        using (var readerAA = cmdaa.ExecuteReader())
                        {
                            // Technology rows follow the same filter, remove and add pattern as
                            // the CNC rows, copying ELEMACT into ORELEMACT for this order key and
                            // element id.
                            oRELEMACTBindingSource.Filter = "OEA_OR_KEY = " + pp.Quoted() + " AND OEA_EL_IDX = " + qqOe_El_Id;
                            foreach (var el in oRELEMACTBindingSource)
                                oRELEMACTBindingSource.Remove(el);
                            oRELEMACTBindingSource.RemoveFilter();
                            while (readerAA.Read())
                            {
                                oRELEMACTBindingSource.AddNew();
                                oRELEMACTBindingSource.MoveLast();
                                ((DataRowView)oRELEMACTBindingSource.Current).Row["OEA_OR_KEY"] = pp;
                                ((DataRowView)oRELEMACTBindingSource.Current).Row["OEA_EL_IDX"] = qqOe_El_Id;
                                ((DataRowView)oRELEMACTBindingSource.Current).Row["OEA_ACT_KEY"] = readerAA["EAC_ACT_KEY"].ToString();
                                ((DataRowView)oRELEMACTBindingSource.Current).Row["OEA_LAY"] = readerAA["EAC_LAY"].ToString();
                                ((DataRowView)oRELEMACTBindingSource.Current).Row["OEA_DIFF_FAC"] = readerAA["EAC_DIFF_FAC"].ToString().StrToFloatCC();
                            }
                            dgvORELEMACT.EndEdit();

                            readerAA.Close();
                        }
                        // Saves ORELEMACT last. A failure here leaves the element, extra-material
                        // and CNC saves already written, because each went out through its own
                        // call above.
                        this.Validate();
                        oRELEMACTBindingSource.EndEdit();
                        oRELEMACTTableAdapter.Update(this.dataSet1.ORELEMACT);

                        return true;

                    }
                    // Reached only when no ELEMENTS row matched Value, and the method then returns
                    // false.
                    readerEL.Close();
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException is handled: it is shown to the user and the method returns
                // false. Changes already sent to the database are not undone here.
                MessageBoxes.ShowErrorException(ex);
                return false;
            };
            return false;
        }

        /// <summary>
        /// Looks up a material by key and returns its MAT_DESC, storing MAT_KEY2 in the ref
        /// argument. An empty key returns an empty string without a query, and MAT_KEY2 is left
        /// unchanged. An unknown key, say "M1" with no row, returns "M1" itself and leaves MAT_KEY2
        /// as passed.
        /// </summary>
        private string GetMatDesc(string value, ref string MAT_KEY2)
        {
            try
            {
                if (value == string.Empty)
                    return string.Empty;
                using (var cmd = new FbCommand($@"SELECT MAT_DESC, MAT_KEY2 FROM MATERIALS where MAT_KEY = {value.Quoted()}", generalConnect))
                using (var reader = cmd.ExecuteReader())
                {
                    // value is reused as the result, so it is only overwritten when a row is
                    // found; otherwise the key is returned.
                    if (reader.Read())
                    {
                        value = reader["MAT_DESC"].ToString();
                        MAT_KEY2 = reader["MAT_KEY2"].ToString();
                    }
                    reader.Close();
                }
                return value;
            }
            catch (SystemException ex)
            {
                // After an error is shown, the method falls through to return an empty string, and
                // MAT_KEY2 may already hold the looked-up key.
                MessageBoxes.ShowErrorException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// Runs whenever a tab is selected. It first saves every pending order-element edit, then
        /// filters the element grid to the tab's position. The order matters because the filter
        /// change alters which rows the grid shows.
        /// </summary>
        private void tabControlFirst_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                var currOr = (DataRowView)oRDERSBindingSource.Current;
                if (currOr == null)
                    return;

                // Edits are committed in the order ORELEMENTS, extra materials, CNC, technologies,
                // and only then does UpdateAll write the whole dataset.
                this.Validate();
                this.oRELEMENTSBindingSource.EndEdit();
                SaveOrElemExtraMat();
                this.oRELEMCNCBindingSource.EndEdit();
                this.oRELEMACTBindingSource.EndEdit();

                tableAdapterManager.UpdateAll(dataSet1);
                // Everything has just been written, so the save button starts disabled for the new
                // tab.
                btnSaveOrElements.Enabled = false;

                // A tab with an empty name or named tabPageAll5 shows every element of the order.
                // Any other tab name is used as the OE_POS_KEY value, so position tabs must be
                // named after their position keys.
                if (e.TabPage.Name.ToString() == @"" || e.TabPage.Name.ToString() == @"tabPageAll5")
                {
                    oRELEMENTSBindingSource.Filter = @"OE_OR_KEY = " + currOr["OR_KEY"].ToString().Quoted();
                }
                else if (e.TabPage.Name.ToString() != @"tabPageAll5")
                {
                    oRELEMENTSBindingSource.Filter = @"OE_POS_KEY = '" + e.TabPage.Name.ToString() + @"' and OE_OR_KEY = '" + currOr["OR_KEY"].ToString() + @"'";
                }
                // Called after the new filter is in place, with true, and then the grid gets
                // focus.
                EventChangeForOrElements(true);
                this.dgvORELEMENTS.Focus();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
