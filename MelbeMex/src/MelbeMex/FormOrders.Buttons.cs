using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElvoRix;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using MelbeMex.Optimizer;
using Layout = MelbeMex.Optimizer.Layout;
using Part = MelbeMex.Optimizer.Part;

namespace MelbeMex
{
    /// <summary>
    /// Button handlers of the order screen, the optimizer page, copy info and the room matrix.
    /// </summary>
    public partial class FormOrders
    {
        #region Form buttons and CAD actions

        /// <summary>
        /// The copy-info choices the CAD side applies (set by btnCopyInfo before closing).
        /// </summary>
        internal CopyInfo CurrentCopyInfo = new CopyInfo();

        /// <summary>
        /// The room matrix the CAD side draws for ElementListActions.DrawRoommatrix.
        /// </summary>
        internal MCgrid RoommatrixGrid;

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CurrentAction = ElementListActions.None;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Saves what is pending and hands the data back to the drawing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (btnSaveOrElements.Enabled)
                SaveOrElements(true);
            if (btnSave.Enabled || btnSaveOrPosition.Enabled)
                SavePositions();
            CurrentAction = ElementListActions.SaveData;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Removes the placeholder order of this machine (see GetDummyOrKey) with all its rows.
        /// </summary>
        internal static void DeleteDummy()
        {
            string[] tables = { "ORELEMACT.OEA_OR_KEY", "ORELEMCNC.OEC_OR_KEY", "ORELEMEXTRAMAT.OEEM_OR_KEY", "ORELEMENTS.OE_OR_KEY",
                                "ORPOSACT.OPA_OR_KEY", "ORPOSMAT.OPM_OR_KEY", "ORPOSITIONS.OP_OR_KEY", "ORMATERIALS.OM_OR_KEY",
                                "ORACTIVITIES.OA_OR_KEY", "ORDERS.OR_KEY" };
            foreach (string t in tables)
            {
                string[] parts = t.Split('.');
                CollectionParametersSql pars = new CollectionParametersSql();
                pars.Add(new ParametriSql("KEY", GetDummyOrKey()));
                SqlFunc.ExecuteCmdSql("DELETE FROM " + parts[0] + " WHERE " + parts[1] + " = @KEY", pars, false);
            }
        }

        /// <summary>
        /// The groups Copy info copies are kept in &lt;IniPath&gt;\CopyInfo.xml; without the file
        /// every group is copied.
        /// </summary>
        private static string CopyInfoFile
        {
            get { return Path.Combine(Global.Params.IniPath ?? string.Empty, "CopyInfo.xml"); }
        }

        private void ReadCopyInfoSettings()
        {
            CurrentCopyInfo = XmlSettings.ReadFromXmlFile(CopyInfoFile, typeof(CopyInfo)) as CopyInfo ?? new CopyInfo();
        }

        /// <summary>
        /// The menu items in the order of the CopyInfo groups.
        /// </summary>
        private ToolStripMenuItem[] CopyInfoItems()
        {
            return new[] { toolStripMenuItemGR, toolStripMenuItemKV, toolStripMenuItemKH, toolStripMenuItemKL, toolStripMenuItemKR,
                           toolStripMenuItemEdge, toolStripMenuItemOV, toolStripMenuItemOH, toolStripMenuItemLV, toolStripMenuItemLH,
                           toolStripMenuItemRemark, toolStripMenuItemRemark2, toolStripMenuItemRemark3 };
        }

        /// <summary>
        /// The right mouse button on Copy info opens the menu of groups to copy.
        /// </summary>
        private void btnCopyInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                contextMenuStripCopyInfo.Show(btnCopyInfo, e.Location);
        }

        /// <summary>
        /// Each menu item switches its group on or off.
        /// </summary>
        private void toolStripCopyInfoMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
                item.Checked = !item.Checked;
        }

        /// <summary>
        /// The menu shows the stored choice.
        /// </summary>
        private void contextMenuStripCopyInfo_Opened(object sender, EventArgs e)
        {
            ReadCopyInfoSettings();
            CopyInfo c = CurrentCopyInfo;
            bool[] values = { c.GR, c.KV, c.KH, c.KL, c.KR, c.Edge, c.OV, c.OH, c.LV, c.LH, c.Remark, c.Remark2, c.Remark3 };
            ToolStripMenuItem[] items = CopyInfoItems();
            for (int i = 0; i < items.Length; i++)
                items[i].Checked = values[i];
        }

        /// <summary>
        /// Closing the menu stores the choice.
        /// </summary>
        private void contextMenuStripCopyInfo_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ToolStripMenuItem[] i = CopyInfoItems();
            CurrentCopyInfo = new CopyInfo
            {
                GR = i[0].Checked, KV = i[1].Checked, KH = i[2].Checked, KL = i[3].Checked, KR = i[4].Checked,
                Edge = i[5].Checked, OV = i[6].Checked, OH = i[7].Checked, LV = i[8].Checked, LH = i[9].Checked,
                Remark = i[10].Checked, Remark2 = i[11].Checked, Remark3 = i[12].Checked
            };
            XmlSettings.WriteToXmlFile(CopyInfoFile, CurrentCopyInfo);
        }

        /// <summary>
        /// When the form serves the drawing's single order, the order browsing is hidden.
        /// </summary>
        private void HideControl()
        {
            btnNew.Visible = false;
            btnCopy.Visible = false;
            btnDelete.Visible = false;
            btnFirst.Visible = false;
            btnPrevious.Visible = false;
        }

        // Once a save button goes off again the changes are saved or dropped, so the undo history
        // of the edits before is of no use any more.
        private void btnSave_EnabledChanged(object sender, EventArgs e) { ClearUndoWhenSaved(btnSave); }
        private void btnSaveOrPosition_EnabledChanged(object sender, EventArgs e) { ClearUndoWhenSaved(btnSaveOrPosition); }
        private void btnSaveOrElements_EnabledChanged(object sender, EventArgs e) { ClearUndoWhenSaved(btnSaveOrElements); }

        private static void ClearUndoWhenSaved(Control saveButton)
        {
            if (!saveButton.Enabled)
                UndoSupport2.Clear();
        }

        #endregion

        #region Order buttons

        /// <summary>
        /// Another order: its header data and the open page are loaded, and the undo history
        /// starts again.
        /// </summary>
        private void ORDERSBindingSource_PositionChanged(object sender, EventArgs e)
        {
            // Under Mono the boxes are filled only after this handler, so the name lookups below
            // would copy the customer and workers of the order left into this one.
            foreach (Binding binding in oRDERSBindingSource.CurrencyManager.Bindings)
                binding.ReadValue();
            FillAdditionDataOrders();
            if (tabControl1.SelectedTab == tabPozicije)
                FillOrPositions();
            else if (tabControl1.SelectedTab == tabElementi)
                TabElementiSelect();
            UndoSupport.ORDERSBindingSource_PositionChanged(this);
        }

        private string CurrentOrKey()
        {
            DataRowView row = oRDERSBindingSource.Current as DataRowView;
            return row == null ? null : row["OR_KEY"].ToString();
        }

        private void btnPrintCustomers_Click(object sender, EventArgs e)
        {
            string orKey = CurrentOrKey();
            if (orKey == null)
                return;
            using (FormPrintForCustomers form = new FormPrintForCustomers())
            {
                form.CurrentOrder = orKey;
                form.ShowDialog();
            }
        }

        private void btnPrintWorkShop_Click(object sender, EventArgs e)
        {
            DataRowView row = oRDERSBindingSource.Current as DataRowView;
            if (row == null)
                return;
            using (FormPrintWorkshop form = new FormPrintWorkshop(0, row["OR_KEY"].ToString(), row["OR_ORDER_NR"].ToString()))
                form.ShowDialog();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string orKey = CurrentOrKey();
            if (orKey == null)
                return;
            using (FormExport form = new FormExport(orKey, 0))
                form.ShowDialog();
        }

        /// <summary>
        /// Reloads the orders from the database (the optimizer program's button), keeps the
        /// current place and refreshes the optimizer page.
        /// </summary>
        private void btnRefreshData_Click(object sender, EventArgs e)
        {
            int pos = oRDERSBindingSource.Position;
            LoadOrders("", "", "");
            oRDERSBindingSource.Position = pos;
            if (tabControl1.SelectedTab == tabMegaOPTIMIZER)
                FillOptimizerData();
        }

        private void txtOR_PROJECT_Leave(object sender, EventArgs e)
        {
            oRDERSBindingSource.EndEdit();
        }

        /// <summary>
        /// Shows only the contacts of the customer typed in the order.
        /// </summary>
        private void cmbOR_CUST_CONT_DropDown(object sender, EventArgs e)
        {
            cUSTCONTACTSBindingSource.Filter = "CUCO_CUST_KEY = " + textOR_CUST.Text.Quoted();
        }

        // A double click into an empty delivery/invoice field of a position fills in the next
        // document number or today's date.
        private void textOP_NR_DELIVERY_MouseDown(object sender, MouseEventArgs e) { FillPositionNumber(e, textOP_NR_DELIVERY, SettingsData.DocNumberTypes.Delivery); }
        private void textOP_NR_INVOICE_MouseDown(object sender, MouseEventArgs e) { FillPositionNumber(e, textOP_NR_INVOICE, SettingsData.DocNumberTypes.Invoice); }
        private void textOP_DATE_DELIVERY_MouseDown(object sender, MouseEventArgs e) { FillPositionDate(e, textOP_DATE_DELIVERY); }
        private void textOP_DATE_INVOICE_MouseDown(object sender, MouseEventArgs e) { FillPositionDate(e, textOP_DATE_INVOICE); }

        private bool CanFillPositionField(MouseEventArgs e, TextBox txt)
        {
            return e.Clicks == 2 && txt.Text.Trim() == string.Empty && !readOnlyPermission && oRPOSITIONSBindingSource.Current != null;
        }

        private void FillPositionNumber(MouseEventArgs e, TextBox txt, SettingsData.DocNumberTypes type)
        {
            if (!CanFillPositionField(e, txt))
                return;
            txt.Text = SettingsData.GetNextDocNr(type);
            SettingsData.IncreaseDocNr(type);
            btnSaveOrPosition.Enabled = true;
        }

        private void FillPositionDate(MouseEventArgs e, TextBox txt)
        {
            if (!CanFillPositionField(e, txt))
                return;
            txt.Text = DateTime.Now.ToString("dd.MM.yyyy");
            btnSaveOrPosition.Enabled = true;
        }

        /// <summary>
        /// Recomputes the order's totals from its positions.
        /// </summary>
        private void btnCalcHeadPositions_Click(object sender, EventArgs e)
        {
            string orKey = CurrentOrKey();
            if (orKey == null)
                return;
            SavePositions();
            updateComputedField(orKey);
        }

        private void btnCalculateOrderMatValue_Click(object sender, EventArgs e)
        {
            btnCalcHeadPositions_Click(sender, e);
        }

        // "Position text = position description" and "production text = position text".
        private void btnEqualDescPos_Click(object sender, EventArgs e) { CopyPositionText(textOP_POS_DESC, textOP_MEMO_CUST); }
        private void btnEqualTextPos_Click(object sender, EventArgs e) { CopyPositionText(textOP_MEMO_CUST, textOP_MEMO_PROD); }

        private void CopyPositionText(TextBox from, TextBox to)
        {
            if (readOnlyPermission || oRPOSITIONSBindingSource.Current == null)
                return;
            to.Text = from.Text;
            btnSaveOrPosition.Enabled = true;
        }

        /// <summary>
        /// A new position for a material chosen from the materials file: the next position
        /// number, the material's description, quantity 1, and the material in the position's
        /// material list.
        /// </summary>
        private void btnInsertMatAsPosition_Click(object sender, EventArgs e)
        {
            string orKey = CurrentOrKey();
            if (orKey == null || readOnlyPermission)
                return;
            using (FormLookup lookup = new FormLookup(LookupTypes.LookupMaterials))
            {
                if (lookup.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(lookup.KeyValue))
                    return;
                string pos = Global.PosNr.GetNextPos().ToUpper();
                Global.PosNr.IncreaseNr(false);
                dgvORPOSITIONS.CellValidating -= dgvORPOSITIONS_CellValidating;
                try
                {
                    DataSet1.ORPOSITIONSRow drPos = dataSet1.ORPOSITIONS.NewORPOSITIONSRow();
                    drPos.OP_OR_KEY = orKey;
                    drPos.OP_POS_KEY = pos;
                    drPos.OP_QTY = 1;
                    drPos["OP_POS_DESC"] = lookup.Description;
                    dataSet1.ORPOSITIONS.Rows.Add(drPos);
                    DataRow drMat = dataSet1.ORPOSMAT.NewRow();
                    drMat["OPM_OR_KEY"] = orKey;
                    drMat["OPM_POS_KEY"] = pos;
                    drMat["OPM_MAT_KEY"] = lookup.KeyValue;
                    drMat["OPM_MAT_DESC"] = lookup.Description;
                    drMat["OPM_QTY"] = 1;
                    dataSet1.ORPOSMAT.Rows.Add(drMat);
                    btnSaveOrPosition.Enabled = true;
                    SavePositions();
                    SetOrPosPos(pos);
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
                finally
                {
                    dgvORPOSITIONS.CellValidating += dgvORPOSITIONS_CellValidating;
                }
            }
        }

        /// <summary>
        /// Copies the positions of another order, chosen in the order lookup, with their material
        /// lists into this order; a position key the order already has is left out.
        /// </summary>
        private void btnInsertPosFromOrder_Click(object sender, EventArgs e)
        {
            string orKey = CurrentOrKey();
            if (orKey == null || readOnlyPermission)
                return;
            using (FormLookup lookup = new FormLookup(LookupTypes.LookupOrders))
            {
                if (lookup.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(lookup.KeyValue) || lookup.KeyValue == orKey)
                    return;
                try
                {
                    DataSet1.ORPOSITIONSDataTable source = new DataSet1.ORPOSITIONSDataTable();
                    oRPOSITIONSTableAdapter.FillByOrKey(source, lookup.KeyValue);
                    List<string> existing = dataSet1.ORPOSITIONS.Select("OP_OR_KEY = " + orKey.Quoted()).Select(r => r["OP_POS_KEY"].ToString()).ToList();
                    List<string> copied = new List<string>();
                    foreach (DataSet1.ORPOSITIONSRow row in source.Rows)
                    {
                        if (existing.Contains(row.OP_POS_KEY))
                            continue;
                        DataSet1.ORPOSITIONSRow copy = dataSet1.ORPOSITIONS.NewORPOSITIONSRow();
                        copy.ItemArray = row.ItemArray;
                        copy.OP_OR_KEY = orKey;
                        dataSet1.ORPOSITIONS.Rows.Add(copy);
                        copied.Add(row.OP_POS_KEY);
                    }
                    using (FbCommand cmd = new FbCommand("SELECT * FROM ORPOSMAT WHERE OPM_OR_KEY = @orKey", generalConnect))
                    {
                        cmd.Parameters.AddWithValue("@orKey", lookup.KeyValue);
                        DataTable mats = new DataTable();
                        using (FbDataReader reader = cmd.ExecuteReader())
                            mats.Load(reader);
                        foreach (DataRow mat in mats.Rows)
                        {
                            if (!copied.Contains(mat["OPM_POS_KEY"].ToString()))
                                continue;
                            DataRow copy = dataSet1.ORPOSMAT.NewRow();
                            foreach (DataColumn column in mats.Columns)
                                if (dataSet1.ORPOSMAT.Columns.Contains(column.ColumnName))
                                    copy[column.ColumnName] = mat[column];
                            copy["OPM_OR_KEY"] = orKey;
                            dataSet1.ORPOSMAT.Rows.Add(copy);
                        }
                    }
                    tableAdapterManager.UpdateAll(dataSet1);
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
            FillOrPositions();
        }

        /// <summary>
        /// Work order = offer: the order number takes the order's key.
        /// </summary>
        private void btnEqual_Click(object sender, EventArgs e)
        {
            string orKey = CurrentOrKey();
            if (orKey == null || readOnlyPermission)
                return;
            SetOrderNr(orKey);
        }

        /// <summary>
        /// The next work order number: one more than the largest numeric one of all orders.
        /// </summary>
        private void btnMax_Click(object sender, EventArgs e)
        {
            if (CurrentOrKey() == null || readOnlyPermission)
                return;
            long max = 0;
            using (FbCommand cmd = new FbCommand("SELECT OR_ORDER_NR FROM ORDERS WHERE OR_ORDER_NR IS NOT NULL", generalConnect))
            using (FbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    long nr;
                    if (long.TryParse(reader[0].ToString().Trim(), out nr) && nr > max)
                        max = nr;
                }
            }
            SetOrderNr((max + 1).ToString());
        }

        private void SetOrderNr(string orderNr)
        {
            textOR_ORDER_NR.Text = orderNr;
            ((DataRowView)oRDERSBindingSource.Current)["OR_ORDER_NR"] = orderNr;
            textOR_ORDER_NR_Leave(textOR_ORDER_NR, EventArgs.Empty);
            btnSave.Enabled = true;
        }

        private void btnOrderMaterials_Click(object sender, EventArgs e)
        {
            using (FormMatOrder form = new FormMatOrder())
                form.ShowDialog();
        }

        /// <summary>
        /// Gives every element in the grid the current element's extra materials (replacing
        /// theirs), stored at once as the element copy does.
        /// </summary>
        private void btnAssignAllORELEMEXTRAMAT_Click(object sender, EventArgs e)
        {
            DataRowView current = oRELEMENTSBindingSource.Current as DataRowView;
            if (current == null || readOnlyPermission)
                return;
            string orKey = current["OE_OR_KEY"].ToString();
            int elId = MtConvert.StrToInt(current["OE_EL_ID"].ToString());
            SaveOrElemExtraMat();
            DataTable source = new DataTable();
            using (FbConnection cn = new FbConnection(Global.DB.ConnectionString))
            {
                cn.Open();
                using (FbCommand cmd = new FbCommand("SELECT * FROM ORELEMEXTRAMAT WHERE OEEM_OR_KEY = @orKey AND OEEM_EL_ID = @elId", cn))
                {
                    cmd.Parameters.AddWithValue("@orKey", orKey);
                    cmd.Parameters.AddWithValue("@elId", elId);
                    using (FbDataReader reader = cmd.ExecuteReader())
                        source.Load(reader);
                }
                OrElemExtraMat.OrElemExtraMatDal dal = new OrElemExtraMat.OrElemExtraMatDal();
                foreach (int target in OtherElementIds(elId))
                {
                    dal.Delete(orKey, target);
                    foreach (DataRow r in source.Rows)
                    {
                        dal.UpdateOrInsert(new OrElemExtraMat.OrElemExtraMatBp()
                        {
                            OeemIdx = null,
                            OeemOrKey = orKey,
                            OeemElId = target,
                            OeemMatKey = r["OEEM_MAT_KEY"].ToString(),
                            OeemQty = MtConvert.StrToFloatCC(r["OEEM_QTY"].ToString()),
                            OeemAuto = MtConvert.StrToInt(r["OEEM_AUTO"].ToString()),
                            OeemBuiltin = MtConvert.StrToInt(r["OEEM_BUILTIN"].ToString()),
                            OeemLay = r["OEEM_LAY"].ToString()
                        });
                    }
                }
            }
            LoadORELEMEXTRAMAT();
        }

        /// <summary>
        /// Gives every element in the grid the current element's CNC rows (replacing theirs); they
        /// are stored with the elements.
        /// </summary>
        private void btnAssignAllORELEMCNC_Click(object sender, EventArgs e)
        {
            DataRowView current = oRELEMENTSBindingSource.Current as DataRowView;
            if (current == null || readOnlyPermission)
                return;
            oRELEMCNCBindingSource.EndEdit();
            string orKey = current["OE_OR_KEY"].ToString();
            string where = "OEC_OR_KEY = " + orKey.Quoted() + " AND OEC_EL_IDX = ";
            DataRow[] source = dataSet1.ORELEMCNC.Select(where + MtConvert.StrToInt(current["OE_EL_ID"].ToString()));
            int oecIdx = Math.Max(ORELEMCNC.GetLastOEC_IDX(), dataSet1.ORELEMCNC.AsEnumerable().Select(r => r.RowState == DataRowState.Deleted ? 0 : MtConvert.StrToInt(r["OEC_IDX"].ToString())).DefaultIfEmpty(0).Max());
            foreach (int target in OtherElementIds(MtConvert.StrToInt(current["OE_EL_ID"].ToString())))
            {
                foreach (DataRow old in dataSet1.ORELEMCNC.Select(where + target))
                    old.Delete();
                foreach (DataRow src in source)
                {
                    DataSet1.ORELEMCNCRow copy = dataSet1.ORELEMCNC.NewORELEMCNCRow();
                    copy.ItemArray = src.ItemArray;
                    copy.OEC_IDX = ++oecIdx;
                    copy.OEC_EL_IDX = target;
                    dataSet1.ORELEMCNC.Rows.Add(copy);
                }
            }
            btnSaveOrElements.Enabled = true;
        }

        /// <summary>
        /// The element ids of the grid's rows other than elId.
        /// </summary>
        private List<int> OtherElementIds(int elId)
        {
            return oRELEMENTSBindingSource.List.Cast<DataRowView>()
                .Select(r => MtConvert.StrToInt(r["OE_EL_ID"].ToString()))
                .Where(id => id != elId).Distinct().ToList();
        }

        /// <summary>
        /// Turns the current element a quarter turn: the grain flag changes, length and width
        /// swap, and the edges, corners and overdimensions go round with it.
        /// </summary>
        private void btnRotateCW_Click(object sender, EventArgs e) { RotateElement(false); }
        private void btnRotateCCW_Click(object sender, EventArgs e) { RotateElement(true); }

        private void RotateElement(bool counterClockwise)
        {
            DataRowView row = oRELEMENTSBindingSource.Current as DataRowView;
            if (row == null || readOnlyPermission)
                return;
            string texture = row["OE_TEXTURE"].ToString();
            row["OE_TEXTURE"] = string.IsNullOrEmpty(texture) || texture == "0" ? "1" : "0";
            SetPictureOeTexture(row["OE_TEXTURE"].ToString());
            RotateEdges(row, counterClockwise);
            object len = row["OE_LEN"];
            row["OE_LEN"] = row["OE_WID"];
            row["OE_WID"] = len;
            oRELEMENTSBindingSource.EndEdit();
            CalculateBluePanel();
            btnSaveOrElements.Enabled = true;
        }

        /// <summary>
        /// Element numbers follow the grid's order: 1, 2, 3 ...
        /// </summary>
        private void btnNumberingElements_Click(object sender, EventArgs e)
        {
            if (readOnlyPermission)
                return;
            int nr = 1;
            foreach (DataRowView row in oRELEMENTSBindingSource.List)
                row["OE_EL_NR"] = nr++;
            oRELEMENTSBindingSource.EndEdit();
            btnSaveOrElements.Enabled = true;
        }

        /// <summary>
        /// The production type chosen in the list is written to the current element.
        /// </summary>
        private void cmbOE_PRODUCTION_TYPE_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbOE_PRODUCTION_TYPE.SelectedValue == null || readOnlyPermission)
                return;
            SetValueOrElements("OE_PRODUCTION_TYPE", cmbOE_PRODUCTION_TYPE.SelectedValue.ToString());
        }

        #endregion

        #region Forms opened from the element page

        /// <summary>
        /// The element's shape is its picture: Shape chooses the picture file, Preview shows it
        /// large.
        /// </summary>
        private void btnOblikaElementa_Click(object sender, EventArgs e)
        {
            if (oRELEMENTSBindingSource.Current != null && !readOnlyPermission)
                PickElementPicture(textOE_PIC_FILE, SelectElPicFile.Pic1);
        }

        private void btnPreviewShape_Click(object sender, EventArgs e)
        {
            string file = Path.Combine(Global.Params.PicPath ?? string.Empty, textOE_PIC_FILE.Text);
            if (string.IsNullOrEmpty(textOE_PIC_FILE.Text) || !File.Exists(file))
                return;
            using (Form form = new Form { Text = textOE_PIC_FILE.Text, Size = new Size(800, 600), StartPosition = FormStartPosition.CenterParent })
            using (PictureBox box = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom })
            {
                box.Load(file);
                form.Controls.Add(box);
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Gives all selected elements the element chosen in the lookup, with its defaults.
        /// </summary>
        private void btnChangeElements_Click(object sender, EventArgs e)
        {
            if (readOnlyPermission || dgvORELEMENTS.CurrentCell == null)
                return;
            using (FormLookup lookup = new FormLookup(LookupTypes.LookupElements))
            {
                if (lookup.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(lookup.KeyValue))
                    return;
                ForSelectedElements(() =>
                {
                    string nr = dgvORELEMENTS.CurrentRow.Cells["OE_EL_NR"].Value.ToString();
                    SetValueOrElements("OE_EL_KEY", lookup.KeyValue);
                    SetValueOEELKey(lookup.KeyValue, false);
                    SetValueOrElements("OE_EL_NR", nr);
                });
            }
        }

        /// <summary>
        /// Gives all selected elements the material chosen in the lookup as their first material.
        /// </summary>
        private void btnChangeMaterials_Click(object sender, EventArgs e)
        {
            if (readOnlyPermission || dgvORELEMENTS.CurrentCell == null)
                return;
            using (FormLookup lookup = new FormLookup(LookupTypes.LookupMaterials))
            {
                if (lookup.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(lookup.KeyValue))
                    return;
                ForSelectedElements(() =>
                {
                    SetValueOrElements("OE_MAT1_KEY", lookup.KeyValue);
                    SetValueOrElements("MAT_DESC1", lookup.Description);
                    if (!IsVolumeUnit(lookup.KeyValue))
                        SetValueOrElements("OE_MAT1_THK", lookup.MatThick);
                });
            }
        }

        /// <summary>
        /// Runs change on each selected element row in turn (as the current row), then commits,
        /// sums the thickness and goes back to the row that was current.
        /// </summary>
        private void ForSelectedElements(Action change)
        {
            DataGridViewCell start = dgvORELEMENTS.CurrentCell;
            List<DataGridViewRow> rows = dgvORELEMENTS.SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
            if (rows.Count == 0)
                rows.Add(dgvORELEMENTS.CurrentRow);
            foreach (DataGridViewRow row in rows)
            {
                dgvORELEMENTS.CurrentCell = row.Cells[start.ColumnIndex];
                change();
                EndSourceEdit();
                GetElemThk();
            }
            dgvORELEMENTS.CurrentCell = start;
            btnSaveOrElements.Enabled = true;
        }

        private void btnTasks_Click(object sender, EventArgs e) { OpenElementForm(new FormActivities()); }
        private void btnCnc_Click(object sender, EventArgs e) { OpenElementForm(new Cnc3D.FormCnc()); }

        private void btnCncTemplate_Click(object sender, EventArgs e)
        {
            using (FormTemplates form = new FormTemplates("CNC"))
                form.ShowDialog();
        }

        /// <summary>
        /// The analysis of the workflow module is not part of this code base.
        /// </summary>
        private void btnAnaliza_Click(object sender, EventArgs e) { NotAvailable(); }

        /// <summary>
        /// Saves pending element edits, opens the form, and reloads the elements afterwards.
        /// </summary>
        private void OpenElementForm(Form form)
        {
            if (btnSaveOrElements.Enabled)
                SaveOrElements(true);
            using (form)
                form.ShowDialog();
            TestFillOrElements();
        }

        /// <summary>
        /// Shown only in the stand-alone optimizer program, whose work order import is not part of
        /// this code base.
        /// </summary>
        private void btnImportWorkOrder_Click(object sender, EventArgs e) { NotAvailable(); }

        #endregion

        #region Obdevan

        /// <summary>
        /// Dates in the confirmations grid show as dd.MM.yyyy, as elsewhere on the form.
        /// </summary>
        private void dgvMELUAB_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is DateTime)
            {
                e.Value = ((DateTime)e.Value).ToString("dd.MM.yyyy");
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// For an outside program that is not part of this code base.
        /// </summary>
        private static void NotAvailable()
        {
            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.NotAvailable", "Funkcija ni na voljo."));
        }

        #endregion

        #region Order activities grid

        private void dgvORACTIVITIES_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (readOnlyPermission || e.ColumnIndex == -1 || e.RowIndex < 0)
                return;
            if (dgvORACTIVITIES.Columns[e.ColumnIndex].DataPropertyName == "OA_ACT_KEY")
                LookUpActivities(e);
        }

        private void dgvORACTIVITIES_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            CellEndEditMatAct(e);
        }

        /// <summary>
        /// Left empty so that grid data errors are swallowed and no default error dialog is shown.
        /// </summary>
        private void dgvORACTIVITIES_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvORACTIVITIES_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
            if (tb != null)
            {
                tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvORACTIVITIES_PreviewKeyDown);
                tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvORACTIVITIES_PreviewKeyDown);
            }
        }

        #endregion

        #region Lbl CAD file

        private void lblOR_CAD_FILEValue_MouseEnter(object sender, EventArgs e)
        {
            lblOR_CAD_FILEValue.Font = new Font(lblOR_CAD_FILEValue.Font, FontStyle.Underline);
            lblOR_CAD_FILEValue.Cursor = Cursors.Hand;
        }

        private void lblOR_CAD_FILEValue_MouseLeave(object sender, EventArgs e)
        {
            lblOR_CAD_FILEValue.Font = new Font(lblOR_CAD_FILEValue.Font, FontStyle.Regular);
            lblOR_CAD_FILEValue.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the folder of the order's CAD file.
        /// </summary>
        private void lblOR_CAD_FILEValue_MouseClick(object sender, MouseEventArgs e)
        {
            string dir = Path.GetDirectoryName(lblOR_CAD_FILEValue.Text);
            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                System.Diagnostics.Process.Start(dir);
        }

        #endregion

        #region Room matrix

        /// <summary>
        /// The room matrix needs the drawing only to be drawn.
        /// </summary>
        private void VisibleRoommatrix()
        {
            btnDrawRoommatrix.Visible = Global.Params.InMegaCAD && !string.IsNullOrEmpty(OrderNo);
        }

        /// <summary>
        /// Builds the room matrix of the order: a header row, then one row a position sorted by
        /// room (room, position, description, quantity), and the total quantity as Sum under the
        /// last column.
        /// </summary>
        private MCgrid BuildRoommatrix()
        {
            string[] fields = { "OP_ROOM", "OP_POS_KEY", "OP_POS_DESC", "OP_QTY" };
            List<DataRowView> rows = oRPOSITIONSBindingSource.List.Cast<DataRowView>()
                .OrderBy(r => r["OP_ROOM"].ToString()).ThenBy(r => r["OP_POS_KEY"].ToString()).ToList();
            MCgrid grid = new MCgrid(fields.Length, rows.Count + 1);
            for (int c = 0; c < fields.Length; c++)
                grid.Data[c, 0] = LangSupp.TableFields.LoadString(fields[c], fields[c]);
            double sum = 0;
            for (int r = 0; r < rows.Count; r++)
            {
                for (int c = 0; c < fields.Length; c++)
                    grid.Data[c, r + 1] = rows[r][fields[c]].ToString();
                sum += MtConvert.StrToFloatCC(rows[r]["OP_QTY"].ToString(), 0);
            }
            grid.Sum = sum.ToString();
            return grid;
        }

        /// <summary>
        /// Both buttons show the order's room matrix in a read-only grid.
        /// </summary>
        private void btnRoommatrix_Click(object sender, EventArgs e)
        {
            btnShowRoommatrix_Click(sender, e);
        }

        private void btnShowRoommatrix_Click(object sender, EventArgs e)
        {
            MCgrid grid = RoommatrixGrid = BuildRoommatrix();
            using (Form form = new Form { Text = btnShowRoommatrix.Text, Size = new Size(800, 500), StartPosition = FormStartPosition.CenterParent })
            {
                DataGridView view = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
                int cols = grid.Data.GetLength(0);
                int rowsCount = grid.Data.GetLength(1);
                for (int c = 0; c < cols; c++)
                    view.Columns.Add("c" + c, grid.Data[c, 0]);
                for (int r = 1; r < rowsCount; r++)
                    view.Rows.Add(Enumerable.Range(0, cols).Select(c => (object)grid.Data[c, r]).ToArray());
                form.Controls.Add(view);
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Closes the form so the drawing side draws the matrix (ElementListActions.DrawRoommatrix).
        /// </summary>
        private void btnDrawRoommatrix_Click(object sender, EventArgs e)
        {
            RoommatrixGrid = BuildRoommatrix();
            CurrentAction = ElementListActions.DrawRoommatrix;
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Optimizer

        private MelbeMex.Optimizer.Optimizer optimizerData;
        private int optiUd, optiLr, optiZoom = 1;
        private Rectangle optiPanelBounds = Rectangle.Empty;
        private readonly ToolTip optiPartTip = new ToolTip();

        /// <summary>
        /// The two optimizer grids are plain read-only lists; choosing a material lists its
        /// layouts.
        /// </summary>
        private void InitOptimizerGrids()
        {
            foreach (DataGridView grid in new DataGridView[] { dgvOptiMaterials, dgvOptiLayouts })
            {
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.MultiSelect = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            dgvOptiMaterials.SelectionChanged += (s, e) => FillOptimizerLayouts();
        }

        /// <summary>
        /// Reads the current order's optimizer result and lists its materials.
        /// </summary>
        private void FillOptimizerData()
        {
            string orKey = CurrentOrKey();
            if (orKey == null)
                return;
            optimizerData = MelbeMex.Optimizer.Optimizer.ReadOptimizerDataFromDB(orKey, generalConnect);
            DataTable table = new DataTable();
            table.Columns.Add("MAT_KEY");
            table.Columns.Add("LAYOUTS", typeof(int));
            foreach (MaterialOpti mat in optimizerData.Materials)
                table.Rows.Add(mat.Key, mat.Layouts.Count);
            dgvOptiMaterials.DataSource = table;
            FillOptimizerLayouts();
        }

        private MaterialOpti CurrentOptiMaterial()
        {
            if (optimizerData == null || dgvOptiMaterials.CurrentRow == null || dgvOptiMaterials.CurrentRow.Index >= optimizerData.Materials.Count)
                return null;
            return optimizerData.Materials[dgvOptiMaterials.CurrentRow.Index];
        }

        private Layout CurrentOptiLayout()
        {
            MaterialOpti mat = CurrentOptiMaterial();
            if (mat == null || dgvOptiLayouts.CurrentRow == null || dgvOptiLayouts.CurrentRow.Index >= mat.Layouts.Count)
                return null;
            return mat.Layouts[dgvOptiLayouts.CurrentRow.Index];
        }

        private void FillOptimizerLayouts()
        {
            DataTable table = new DataTable();
            table.Columns.Add("NR", typeof(int));
            table.Columns.Add("LEN", typeof(double));
            table.Columns.Add("WID", typeof(double));
            table.Columns.Add("PARTS", typeof(int));
            MaterialOpti mat = CurrentOptiMaterial();
            if (mat != null)
            {
                for (int i = 0; i < mat.Layouts.Count; i++)
                    table.Rows.Add(i + 1, mat.Layouts[i].Len, mat.Layouts[i].Wid, mat.Layouts[i].Parts.Count);
            }
            dgvOptiLayouts.DataSource = table;
            panelLayouts.Invalidate();
        }

        private void dgvOptiLayouts_Click(object sender, EventArgs e)
        {
            panelLayouts.Invalidate();
        }

        private void panelLayouts_Paint(object sender, PaintEventArgs e)
        {
            Layout layout = CurrentOptiLayout();
            if (layout != null)
                new LayoutCanvas(layout, e.Graphics, panelLayouts).DrawLayout();
        }

        /// <summary>
        /// Shows the reference and description of the clicked part.
        /// </summary>
        private void panelLayouts_MouseClick(object sender, MouseEventArgs e)
        {
            Layout layout = CurrentOptiLayout();
            if (layout == null)
                return;
            Part part = layout.Parts.FirstOrDefault(p => e.X >= Math.Min(p.X1pix, p.X2pix) && e.X <= Math.Max(p.X1pix, p.X2pix)
                                                      && e.Y >= Math.Min(p.Y1pix, p.Y2pix) && e.Y <= Math.Max(p.Y1pix, p.Y2pix));
            if (part != null)
                optiPartTip.Show(part.Reference + " " + part.Description, panelLayouts, e.X, e.Y, 3000);
        }

        private void btnOptiLayoutUp_Click(object sender, EventArgs e) { MoveGridRow(dgvOptiLayouts, -1); }
        private void btnOptiLayoutDown_Click(object sender, EventArgs e) { MoveGridRow(dgvOptiLayouts, 1); }

        private void MoveGridRow(DataGridView grid, int step)
        {
            if (grid.CurrentRow == null)
                return;
            int index = grid.CurrentRow.Index + step;
            if (index < 0 || index >= grid.Rows.Count)
                return;
            grid.CurrentCell = grid.Rows[index].Cells[0];
            panelLayouts.Invalidate();
        }

        // Touch screen buttons: pan by whole panel sizes and zoom the drawn layout.
        private void btnOptiMaterialsUp_Click(object sender, EventArgs e) { SetLayoutView(optiUd - 1, optiLr, optiZoom); }
        private void btnOptiMaterialsDown_Click(object sender, EventArgs e) { SetLayoutView(optiUd + 1, optiLr, optiZoom); }
        private void btnOptiMaterialsLeft_Click(object sender, EventArgs e) { SetLayoutView(optiUd, optiLr - 1, optiZoom); }
        private void btnOptiMaterialsRight_Click(object sender, EventArgs e) { SetLayoutView(optiUd, optiLr + 1, optiZoom); }
        private void btnOptiMaterialsPlus_Click(object sender, EventArgs e) { SetLayoutView(optiUd, optiLr, optiZoom + 1); }
        private void btnOptiMaterialsMinus_Click(object sender, EventArgs e) { SetLayoutView(0, 0, optiZoom - 1); }

        /// <summary>
        /// Places the layout panel as LayoutCanvas' pan/zoom does, starting from its own bounds so
        /// the steps do not add up.
        /// </summary>
        private void SetLayoutView(int ud, int lr, int zoom)
        {
            if (optiPanelBounds == Rectangle.Empty)
                optiPanelBounds = panelLayouts.Bounds;
            optiZoom = Math.Max(1, zoom);
            optiUd = Math.Max(0, Math.Min(ud, optiZoom - 1));
            optiLr = Math.Max(0, Math.Min(lr, optiZoom - 1));
            panelLayouts.Bounds = new Rectangle(optiPanelBounds.Left - optiPanelBounds.Width * optiLr, optiPanelBounds.Top - optiPanelBounds.Height * optiUd,
                                                optiPanelBounds.Width * optiZoom, optiPanelBounds.Height * optiZoom);
            panelLayouts.Invalidate();
        }

        /// <summary>
        /// Reads the optimizer result again and redraws the layout.
        /// </summary>
        private void btnRepeatLayout_Click(object sender, EventArgs e)
        {
            FillOptimizerData();
        }

        /// <summary>
        /// The optimizing itself is done by the outside optimizer program, which is not part of
        /// this code base; this page shows its stored result (OPTIMIZER_LAYOUTS/-PARTS).
        /// </summary>
        private void btnOptimize_Click(object sender, EventArgs e) { NotAvailable(); }

        /// <summary>
        /// The optimizer's settings belong to the outside optimizer program.
        /// </summary>
        private void btnOptiSettings_Click(object sender, EventArgs e) { NotAvailable(); }

        /// <summary>
        /// Prints the current material's layouts, one a page.
        /// </summary>
        private void btnPrintLayouts_Click(object sender, EventArgs e)
        {
            MaterialOpti mat = CurrentOptiMaterial();
            if (mat == null || mat.Layouts.Count == 0)
                return;
            int page = 0;
            using (System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument())
            using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = doc })
            {
                doc.PrintPage += (s, args) =>
                {
                    using (Panel area = new Panel { Bounds = args.MarginBounds })
                        new LayoutCanvas(mat.Layouts[page], args.Graphics, area).DrawLayout();
                    page++;
                    args.HasMorePages = page < mat.Layouts.Count;
                    if (!args.HasMorePages)
                        page = 0;
                };
                preview.ShowDialog(this);
            }
        }

        /// <summary>
        /// Labels are printed from the workshop print form's report list.
        /// </summary>
        private void btnPrintLabels_Click(object sender, EventArgs e)
        {
            btnPrintWorkShop_Click(sender, e);
        }

        /// <summary>
        /// Writes the optimizer's parts (material, layout, reference, place, size, rotation) to a
        /// CSV file.
        /// </summary>
        private void btnExportOptimizer_Click(object sender, EventArgs e)
        {
            if (optimizerData == null)
                return;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV|*.csv", FileName = CurrentOrKey() + ".csv" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                List<string> lines = new List<string> { "MAT_KEY;LAYOUT;REF;X;Y;LEN;WID;ROTATED" };
                foreach (MaterialOpti mat in optimizerData.Materials)
                    for (int i = 0; i < mat.Layouts.Count; i++)
                        foreach (Part p in mat.Layouts[i].Parts)
                            lines.Add(string.Join(";", mat.Key, i + 1, p.Reference, p.X, p.Y, p.Len, p.Wid, p.Rotated ? 1 : 0));
                File.WriteAllLines(dialog.FileName, lines);
            }
        }

        #endregion
    }
}
