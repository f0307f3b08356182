/*
 * Collects the information attached to drawing entities, writes it to a Firebird database as an
 * order with its positions and elements, and then runs the order form as a loop of actions. Show
 * gathers the element and position lists and calls WriteOrderData, which upserts the ORDERS row
 * and inserts the ORPOSITIONS and ORELEMENTS rows with their extra-material and CNC rows. It then
 * reopens FormOrders after each action the user picks. SaveData works the other way: it reads
 * those rows back into each EInfo and into the macros, then updates the drawing. Global.Mgt holds
 * the shared order state the whole time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using VelraLin.LanguageSupport;
using ElvoRix;
using ElvoRix.MTpro;
using AlsaZo;
using static Cnc3D.Cnc;
using VelraLin;

namespace MTpro
{
    /// <summary>
    /// Has no state besides a file-name constant. Order data is passed between methods through
    /// Global.Mgt, and the methods here that build an FbConnection open it from
    /// Global.DB.ConnectionString and dispose it before they return.
    /// </summary>
    public static class ElementList
    {
        /// <summary>
        /// Entry point of the full element list for the given type. It gathers the list, writes it
        /// to the database and then drives FormOrders until the user saves or leaves. The progress
        /// form created here serves both the gathering and the write, and it is disposed when Show
        /// returns by any path.
        /// </summary>
        public static void Show(EInfoListTypes type)
        {
            using (FormProgress progressForm = new FormProgress())
            {
                // The shared Cnc element list is emptied first, so that after AddEntities below it
                // holds only entities from this run.
                global::Cnc3D.Cnc.ElementList.Clear();

                // The progress form is handed over so that building the list can report progress
                // in it.
                EInfoList elemInfoList = new EInfoList(progressForm, type);
                PositionList posList = new PositionList();
                // Fills the list from Global.Mgt.Elements. This must run before PosKey is read for
                // the macro list two lines below.
                elemInfoList.GetElemInfoList(Global.Mgt.Elements);
                global::Cnc3D.Cnc.ElementList.AddEntities(elemInfoList.ItemsEnt);
                // Only the distinct position keys of the elements are passed on, so each macro is
                // loaded once. Elements on P1, P1 and P2 give the keys P1 and P2.
                MTproMacroList macList = new MTproMacroList(progressForm, true, elemInfoList.Select(info => info.PosKey).Distinct().ToList());
                // The position list is built from these macros, so it covers the positions the
                // elements refer to.
                posList.GetPositionList(macList);

                // LoadString takes a resource key and a fallback text for the label.
                progressForm.label.Text = LangSupp.MTpro.LoadString("Msg.WriteToDB", "Zapisovanje v bazo...");
                // The bar is sized by the element count because InsertOrPosOrElements steps it
                // once for each element it writes.
                progressForm.Init(elemInfoList.Count);
                progressForm.progressBar1.Value = 0;
                progressForm.Show();
                // DoEvents lets the newly shown form paint before the long write blocks the UI
                // thread.
                Application.DoEvents();

                bool written = WriteOrderData(progressForm, elemInfoList, posList);
                progressForm.Hide();

                // A failed write has shown its error and ends here, so the element data held in
                // Mgt stays. After writing, that data is cleared and saved, so the database rows
                // become the source for the form.
                if (!written)
                    return;
                if (Global.Mgt.Elements.Count > 0)
                {
                    Global.Mgt.Elements.Clear();
                    Global.Mgt.Save(true);
                }

                // With no offer key, the order form is opened with the key from
                // FormOrders.GetDummyOrKey.
                if (string.IsNullOrEmpty(Global.Mgt.Offer))
                    Global.Mgt.Offer = FormOrders.GetDummyOrKey();

                using (FormOrders frmOrders = new FormOrders(Global.Mgt.Offer))
                {
                    // An OK result carries the requested action in CurrentAction. The action is
                    // carried out here, and the loop then opens the dialog again so the form can
                    // show any value set on it. Any result other than OK ends the loop.
                    while (frmOrders.ShowDialog() == DialogResult.OK)
                    {
                        switch (frmOrders.CurrentAction)
                        {
                            case ElementListActions.SaveData:
                                // SaveData returns from Show directly, so the steps after the loop
                                // (DeleteDummy and the order number check) don't run on this path.
                                SaveData(frmOrders, macList, elemInfoList);
                                return;

                            case ElementListActions.GetLength:
                                // Rounded to one decimal with Math.Round's default midpoint rule,
                                // so 123.456 gives 123.5. When either point pick fails,
                                // GetLength's -1 is shown.
                                frmOrders.MegacadDistance = Math.Round(GetLength(), 1);
                                break;

                            case ElementListActions.GetEntity:
                                // Zero comes back when the pick ended without an entity that
                                // carries info.
                                frmOrders.MegacadIID = GetEntityIID();
                                break;

                            case ElementListActions.DeleteInfo:
                                // Sets the id to 0 on the entities the user selects in the
                                // drawing.
                                DeleteInfo();
                                break;

                            case ElementListActions.CopyInfo:
                                // Copies the checked column groups from the form's current row to
                                // the entities picked in the drawing, and to their rows in the
                                // binding source.
                                CopyInfo(frmOrders.CurrentCopyInfo, frmOrders.oRELEMENTSBindingSource);
                                break;

                            case ElementListActions.ShowElement:
                                // Highlights the entities that carry the id held in MegacadIID.
                                // That id may have been set by an earlier GetEntity action.
                                ShowElement(frmOrders.MegacadIID);
                                break;

                            case ElementListActions.DrawRoommatrix:
                                frmOrders.RoommatrixGrid.DrawGridDown("Roommatrix");
                                break;
                        }
                    }

                    // Reached once the dialog returns anything other than OK.
                    FormOrders.DeleteDummy();

                    // When the form was left on an order number other than the offer that was
                    // written, SaveData applies the stored rows through that form.
                    if (Global.Mgt.Offer != frmOrders.OrderNo)
                    {
                        SaveData(frmOrders, macList, elemInfoList);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the compact form for one element at a time. Each pass fetches the element list
        /// again and shows the form, and the loop ends only when a fetch yields no elements. No
        /// progress form is used, so null is passed to EInfoList.
        /// </summary>
        public static void ShowMini()
        {
            EInfoList elemInfoList = new EInfoList(null, EInfoListTypes.Single);
            using (FormOrdersMini frmOrders = new FormOrdersMini())
            {
                // The form holds the same list object that is refilled on each pass, so it sees
                // every new fetch.
                frmOrders.EInfoList = elemInfoList;
                while (true)
                {
                    elemInfoList.GetElemInfoList();
                    if (elemInfoList.Count == 0)
                        return;
                    // The dialog result is not checked; the next GetElemInfoList call decides
                    // whether the loop goes on.
                    frmOrders.ShowDialog();
                }
            }
        }

        #region WRITE DATA PRIVATES

        private static FbCommand CreateCommand(string sql, FbConnection conn, params object[] values)
        {
            FbCommand command = new FbCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        /// <summary>
        /// Runs one statement on a connection of its own that is opened and disposed within the
        /// call. This lets it run while another connection still holds an open reader, as in
        /// WriteOrderData.
        /// </summary>
        private static void ExecuteNonQuery(string sql, params object[] values)
        {
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand command = CreateCommand(sql, conn, values))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns false when the order, its positions or elements could not be written; the
        /// error has then been shown.
        /// </summary>
        private static bool WriteOrderData(FormProgress formProgress, EInfoList infoList, PositionList posList)
        {
            // Any SystemException from the lookup, the writes or the drawing calls lands in the
            // catch below, is shown, and makes the method return false.
            try
            {
                // The working directory is captured so it can be set back after the database and
                // drawing calls.
                string directory = Directory.GetCurrentDirectory();

                // Element index counter shared by reference with InsertOrder and
                // InsertOrPosOrElements. It starts at 1 and rises once for each drawing element
                // written, across all positions.
                int idx = 1;
                bool written;

                // Ce obstajajo elementi pod testno ponudbo
                FormOrders.DeleteDummy();

                // Ce podjetje ponovno ni isto za že shranjene ponudbe dobijo nov ključ.
                bool companyNameChanged =
                    !string.IsNullOrEmpty(Global.Mgt.CompanyName) &&
                    !ProcessCompanyName(Global.Mgt.CompanyName).Equals
                    (ProcessCompanyName(COMPANY.GetName().ToUpper()));

                // Both names pass through ProcessCompanyName before they are compared. On a
                // mismatch the offer gets a new key and loses its order number, so the following
                // writes go under the new key. An empty stored name never counts as a change.
                if (companyNameChanged)
                {
                    Global.Mgt.Offer = FormOrders.GetDummyOrKey();
                    Global.Mgt.Order = null;
                }

                // An empty key, or one that starts with "$", is not looked up in the database. The
                // offer gets the key from GetDummyOrKey and the order is written as a new one.
                if (string.IsNullOrEmpty(Global.Mgt.Offer) || Global.Mgt.Offer.StartsWith("$"))
                {
                    Global.Mgt.Offer = FormOrders.GetDummyOrKey();
                    written = InsertOrder(formProgress, infoList, posList, ref idx);
                }
                else
                {
                    // For any other key, ORDERS is checked first. A missing row is written like a
                    // new order; an existing row is updated in place.
                    using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        using (FbCommand fbCommand = CreateCommand("SELECT OR_KEY FROM ORDERS where OR_KEY = @p0", conn, Global.Mgt.Offer))
                        using (FbDataReader readerOr = fbCommand.ExecuteReader())
                        {
                            // The reader serves only this existence check. It stays open while the
                            // writes below run on their own connections.
                            if (!readerOr.Read())
                            {
                                // Insert
                                written = InsertOrder(formProgress, infoList, posList, ref idx);
                            }
                            else
                            {
                                // Update
                                InsertOrUpdateOrderData(Global.Mgt.Offer);

                                // Izbris od MegaCAD-a narisanih pozicij.
                                ExecuteNonQuery("DELETE FROM ORPOSITIONS WHERE OP_OR_KEY = @p0 AND OP_MC3D = 1", Global.Mgt.Offer);

                                // Izbris od MegaCAD-a narisanih elementov.
                                ExecuteNonQuery("DELETE FROM ORELEMENTS WHERE OE_OR_KEY = @p0 AND OE_MC3D = 1", Global.Mgt.Offer);

                                // Only rows with MC3D = 1 were deleted above. Rows with MC3D = 0
                                // stay, and the drawing's positions and elements are written again
                                // next to them.
                                written = InsertOrPosOrElements(formProgress, Global.Mgt.Offer, posList, infoList, ref idx);

                                // The CAD file is written here too because InsertOrUpdateOrderData
                                // leaves an existing header untouched when Raldalor is set and
                                // LoadData is off. An empty file name leaves the column as it is.
                                string currentFile = AlsaZo.Megacad.Call.GetCurrentFile();
                                if (!string.IsNullOrEmpty(currentFile))
                                {
                                    ExecuteNonQuery("UPDATE ORDERS SET OR_CAD_FILE = @p0 WHERE OR_KEY = @p1",
                                                    currentFile,
                                                    Global.Mgt.Offer);
                                }
                            }

                            readerOr.Close();
                        }

                        conn.Dispose();
                    }
                }
                // Both Megacad calls run after either branch, also when the write returned false
                // without an exception.
                Megacad.Savecount();
                Megacad.CleanGarbage();

                // Reached only when no exception was thrown; the caught path returns without
                // resetting the directory.
                Directory.SetCurrentDirectory(directory);
                return written;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// Reduces a company name to a form used for comparison. Dots and commas are dropped, then
        /// " DOO" and " SP", then all spaces. The suffixes are removed before the spaces because
        /// they can't be found once the spaces are gone. For example, "AB. CD DOO" becomes "AB CD
        /// DOO", then "AB CD", then "ABCD". Replace is case-sensitive. The result is returned as
        /// object, but Equals on it still uses the string override, so the caller's comparison is
        /// ordinal.
        /// </summary>
        private static object ProcessCompanyName(string companyName)
        {
            companyName = companyName.Replace(".", "");
            companyName = companyName.Replace(",", "");
            companyName = companyName.Replace(" DOO", "");
            companyName = companyName.Replace(" SP", "");
            companyName = companyName.Replace(" ", "");
            return companyName;
        }

        /// <summary>
        /// Lets the user pick entities until one carries a non-zero iID, and returns that id. A
        /// pick on an entity without info shows a message and asks again. When ClickEntity returns
        /// null, 0 is returned, which ShowElement treats as nothing to show.
        /// </summary>
        private static ushort GetEntityIID()
        {
            CMegaEntity ent = null;
            // The drawing is redrawn before the pick, so the picks are made on the current state.
            Megacad.Redraw();
            while ((ent = Megacad.Call.ClickEntity(MegaTypeFlags.ALL_OBJECT, false)) != null)
            {
                if (ent.attr.iID == 0)
                {
                    MessageBox.Show(LangSupp.MTpro.LoadString("Msg.ElemNotInformation", "Element nima dodeljenih informacij!"));
                    continue;
                }
                return ent.attr.iID;
            }
            return 0;
        }

        /// <summary>
        /// File name of the element numbering settings. InsertOrPosOrElements reads it from
        /// Global.Params.IniPath.
        /// </summary>
        private const string ElementListNumberingXML = "NumberingELEMENTS.xml";

        /// <summary>
        /// Reads the offer's stored rows back into the drawing. Each element's ORELEMENTS,
        /// ORELEMEXTRAMAT and ORELEMCNC rows overwrite its EInfo, and its entities get new
        /// attributes or OpenGL materials. Each macro then gets its ORPOSITIONS row. Positions
        /// marked in changedPositions are rebuilt in full; the others only have their info written
        /// back. Errors are shown, and the drawing is redrawn in either case.
        /// </summary>
        private static void SaveData(FormOrders frm, MTproMacroList macList, EInfoList infoList)
        {
            // Keys of the positions whose macros must run FillItems and RedrawFull. A set is used,
            // so a position with several changed elements is rebuilt once.
            HashSet<string> changedPositions = new HashSet<string>();

            // Set when the element key, a second surface or a material column differs from the
            // stored row. While it is set, the entity attributes are redone from the info.
            bool changeAttr = false;
            bool changedMaterial = false;
            bool changedEdgeMaterial = false;
            bool changedThickness = false;

            // The last macro looked up by position key. It is kept so that consecutive elements of
            // the same position reuse it without searching macList again.
            MTproMacro tempMacro = null;

            //Show the progress bar
            using (var progressForm = new FormProgress())
            {
                // A one-step bar; this form only shows that saving is in progress.
                progressForm.Init(1);
                progressForm.label.Text = LangSupp.MTpro.LoadString("Msg.SavingData", "Saving data...");
                progressForm.Show();
                Application.DoEvents();
                try
                {
                    using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        // The header is reloaded from the database only for a real order number.
                        // The dummy key and an empty number skip this step.
                        if (!string.IsNullOrEmpty(frm.OrderNo) && frm.OrderNo != FormOrders.GetDummyOrKey())
                        {
                            Global.Mgt.ReadOrderDataFromDB(frm.OrderNo, conn);
                            Global.Mgt.Save(true);
                        }

                        //INFO
                        foreach (EInfo info in infoList)
                        {
                            // The material, edge and thickness flags start false for each element.
                            changedMaterial = false;
                            changedEdgeMaterial = false;
                            changedThickness = false;
                            // Reads this element's stored row for the current offer. The element
                            // id is written into the SQL text, while the offer key is bound as
                            // @p0.
                            using (var fbCommand = CreateCommand(" SELECT * FROM ORELEMENTS WHERE OE_OR_KEY = @p0 AND OE_EL_ID = " + info.Id, conn, Global.Mgt.Offer))
                            using (var reader = fbCommand.ExecuteReader())
                            {
                                // An element with no stored row keeps its info, and this block
                                // sets no flags for it.
                                if (reader.Read())
                                {
                                    // All comparisons run before the copy further down. After the
                                    // copy the info matches the row, and no change could be
                                    // detected.
                                    if (info.ElemKey != reader["OE_EL_KEY"].ToString() ||
                                        info.SF2mat != reader["OE_SUR_F2"].ToString() ||
                                        info.SB2mat != reader["OE_SUR_B2"].ToString())
                                    {
                                        changeAttr = true;
                                    }

                                    // A material or surface change sets both flags. The attributes
                                    // are redone, and with OpenGL materials on, the body material
                                    // is chosen again.
                                    if (info.Mat1key != reader["OE_MAT1_KEY"].ToString() ||
                                        info.SFmat != reader["OE_SUR_F"].ToString() ||
                                        info.SBmat != reader["OE_SUR_B"].ToString() ||
                                        info.VFmat != reader["OE_VAR_F"].ToString() ||
                                        info.VBmat != reader["OE_VAR_B"].ToString())
                                    {
                                        changeAttr = true;
                                        changedMaterial = true;
                                    }

                                    // Edge columns only drive the edge material update, not the
                                    // attributes.
                                    if (info.EFmat != reader["OE_EF_MAT"].ToString() ||
                                        info.EBmat != reader["OE_EB_MAT"].ToString() ||
                                        info.ELmat != reader["OE_EL_MAT"].ToString() ||
                                        info.ERmat != reader["OE_ER_MAT"].ToString())
                                    {
                                        changedEdgeMaterial = true;
                                    }

                                    // A different OE_TEXTURE value also counts as a material
                                    // change, because the body material chosen below depends on
                                    // info.Texture.
                                    if (info.Texture != MtConvert.StrToInt(reader["OE_TEXTURE"].ToString()))
                                        changedMaterial = true;

                                    // When info.T differs from OE_THK, the position is marked for
                                    // a full rebuild.
                                    if (info.T != MtConvert.StrToFloatCC(reader["OE_THK"].ToString()))
                                        changedThickness = true;

                                    // PosKey is taken from the row, so the macro lookup and
                                    // changedPositions below use the stored position.
                                    info.PosKey = reader["OE_POS_KEY"].ToString();
                                    info.ElemNr = MtConvert.StrToIntDef(reader["OE_EL_NR"].ToString(), 0);

                                    string elemKey = reader["OE_EL_KEY"].ToString();
                                    // When the stored element key differs, it is also written into
                                    // this element's node in the macro, and Changed is cleared on
                                    // that node. The position is then rebuilt as if its thickness
                                    // had changed.
                                    if (elemKey != info.ElemKey)
                                    {
                                        info.ElemKey = elemKey;
                                        // Two elements in a row on position P1 search macList
                                        // once; an element on P2 replaces the cached macro.
                                        if (tempMacro == null || tempMacro.name != info.PosKey)
                                            tempMacro = macList.FirstOrDefault(m => m.name == info.PosKey);

                                        if (tempMacro != null)
                                        {
                                            // A node of another type, or none at all, leaves null
                                            // after the as cast and is skipped.
                                            var node = tempMacro.NodeData.GetNode(info.Eid) as ElementNode;
                                            if (node != null)
                                            {
                                                node.Elem.Value = elemKey;
                                                node.Elem.Changed = false;
                                                changedThickness = true;
                                            }
                                        }
                                    }
                                    // From here on, every column overwrites the info, so after a
                                    // save the database is the source for the element.
                                    info.ElemDesc = reader["OE_EL_DESC"].ToString();
                                    info.Mat1key = reader["OE_MAT1_KEY"].ToString();
                                    info.Mat1qty = MtConvert.StrToInt(reader["OE_MAT1_QTY"].ToString());
                                    info.Mat1thk = MtConvert.StrToFloatCC(reader["OE_MAT1_THK"].ToString());
                                    info.Mat2key = reader["OE_MAT2_KEY"].ToString();
                                    info.Mat2qty = MtConvert.StrToInt(reader["OE_MAT2_QTY"].ToString());
                                    info.Mat2thk = MtConvert.StrToFloatCC(reader["OE_MAT2_THK"].ToString());
                                    info.Qty = MtConvert.StrToFloatCC(reader["OE_QTY"].ToString());
                                    info.L = MtConvert.StrToFloatCC(reader["OE_LEN"].ToString());
                                    info.W = MtConvert.StrToFloatCC(reader["OE_WID"].ToString());
                                    info.T = MtConvert.StrToFloatCC(reader["OE_THK"].ToString());
                                    info.EFmat = reader["OE_EF_MAT"].ToString();
                                    info.EBmat = reader["OE_EB_MAT"].ToString();
                                    info.ELmat = reader["OE_EL_MAT"].ToString();
                                    info.ERmat = reader["OE_ER_MAT"].ToString();
                                    info.EFthk = MtConvert.StrToFloatCC(reader["OE_EF_THK"].ToString());
                                    info.EBthk = MtConvert.StrToFloatCC(reader["OE_EB_THK"].ToString());
                                    info.ELthk = MtConvert.StrToFloatCC(reader["OE_EL_THK"].ToString());
                                    info.ERthk = MtConvert.StrToFloatCC(reader["OE_ER_THK"].ToString());
                                    info.EFrib = MtConvert.StrToFloatCC(reader["OE_EF_RIB"].ToString());
                                    info.EBrib = MtConvert.StrToFloatCC(reader["OE_EB_RIB"].ToString());
                                    info.ELrib = MtConvert.StrToFloatCC(reader["OE_EL_RIB"].ToString());
                                    info.ERrib = MtConvert.StrToFloatCC(reader["OE_ER_RIB"].ToString());
                                    info.EFlenP = MtConvert.StrToFloatCC(reader["OE_EF_LENP"].ToString());
                                    info.EBlenP = MtConvert.StrToFloatCC(reader["OE_EB_LENP"].ToString());
                                    info.ELlenP = MtConvert.StrToFloatCC(reader["OE_EL_LENP"].ToString());
                                    info.ERlenP = MtConvert.StrToFloatCC(reader["OE_ER_LENP"].ToString());
                                    info.EFba = MtConvert.StrToBool(reader["OE_EF_BA"].ToString());
                                    info.EBba = MtConvert.StrToBool(reader["OE_EB_BA"].ToString());
                                    info.ELba = MtConvert.StrToBool(reader["OE_EL_BA"].ToString());
                                    info.ERba = MtConvert.StrToBool(reader["OE_ER_BA"].ToString());
                                    info.EFcnc = MtConvert.StrToBool(reader["OE_EF_CNC"].ToString());
                                    info.EBcnc = MtConvert.StrToBool(reader["OE_EB_CNC"].ToString());
                                    info.ELcnc = MtConvert.StrToBool(reader["OE_EL_CNC"].ToString());
                                    info.ERcnc = MtConvert.StrToBool(reader["OE_ER_CNC"].ToString());
                                    info.EFet = reader["OE_EF_ET"].ToString();
                                    info.EBet = reader["OE_EB_ET"].ToString();
                                    info.ELet = reader["OE_EL_ET"].ToString();
                                    info.ERet = reader["OE_ER_ET"].ToString();
                                    info.SFmat = reader["OE_SUR_F"].ToString();
                                    info.SBmat = reader["OE_SUR_B"].ToString();
                                    info.UseSF = MtConvert.StrToBool(reader["OE_USE_SF"].ToString());
                                    info.UseSB = MtConvert.StrToBool(reader["OE_USE_SB"].ToString());
                                    info.SF2mat = reader["OE_SUR_F2"].ToString();
                                    info.SB2mat = reader["OE_SUR_B2"].ToString();
                                    info.VFmat = reader["OE_VAR_F"].ToString();
                                    info.VBmat = reader["OE_VAR_B"].ToString();
                                    info.Surface = (PovrsinaTypes) MtConvert.StrToInt(reader["OE_SURFACE"].ToString());
                                    info.SurfaceRad = MtConvert.StrToFloatCC(reader["OE_SUR_RAD"].ToString());
                                    info.Corner1 = (VogalTypes) MtConvert.StrToIntDef(reader["OE_CORNER1"].ToString(), -1);
                                    info.Corner2 = (VogalTypes) MtConvert.StrToIntDef(reader["OE_CORNER2"].ToString(), -1);
                                    info.Corner3 = (VogalTypes) MtConvert.StrToIntDef(reader["OE_CORNER3"].ToString(), -1);
                                    info.Corner4 = (VogalTypes) MtConvert.StrToIntDef(reader["OE_CORNER4"].ToString(), -1);
                                    info.MonOD_LL = MtConvert.StrToFloatCC(reader["OE_MON_OD_LL"].ToString());
                                    info.MonOD_LR = MtConvert.StrToFloatCC(reader["OE_MON_OD_LR"].ToString());
                                    info.MonOD_WF = MtConvert.StrToFloatCC(reader["OE_MON_OD_WF"].ToString());
                                    info.MonOD_WB = MtConvert.StrToFloatCC(reader["OE_MON_OD_WB"].ToString());
                                    info.CorOD_LL = MtConvert.StrToFloatCC(reader["OE_COR_OD_LL"].ToString());
                                    info.CorOD_LR = MtConvert.StrToFloatCC(reader["OE_COR_OD_LR"].ToString());
                                    info.CorOD_WF = MtConvert.StrToFloatCC(reader["OE_COR_OD_WF"].ToString());
                                    info.CorOD_WB = MtConvert.StrToFloatCC(reader["OE_COR_OD_WB"].ToString());
                                    info.CorOD_T = MtConvert.StrToFloatCC(reader["OE_COR_OD_T"].ToString());
                                    info.Texture = MtConvert.StrToInt(reader["OE_TEXTURE"].ToString());
                                    info.Saw = MtConvert.StrToBool(reader["OE_SAW"].ToString());
                                    info.ProductionType = (ProductionTypes) MtConvert.StrToInt(reader["OE_PRODUCTION_TYPE"].ToString());
                                    info.MulWithPosQty = MtConvert.StrToBool(reader["OE_MUL_WITH_POSQTY"].ToString());
                                    info.DirLine = MtConvert.StrToBool(reader["OE_DIRLINE"].ToString());
                                    info.ChangeSides = MtConvert.StrToBool(reader["OE_CHANGESIDES"].ToString());
                                    info.DefTexture = MtConvert.StrToBool(reader["OE_DEF_TEXTURE"].ToString());
                                    info.Plan = reader["OE_PLAN"].ToString();
                                    info.Remark = reader["OE_REMARK"].ToString();
                                    info.Remark2 = reader["OE_REMARK2"].ToString();
                                    info.Remark3 = reader["OE_REMARK3"].ToString();
                                    info.Picture = reader["OE_PIC_FILE"].ToString();
                                    info.Picture2 = reader["OE_PIC_FILE2"].ToString();
                                    info.Box = reader["OE_BOX"].ToString();
                                    info.Box2 = reader["OE_BOX2"].ToString();
                                    info.Cnc = MtConvert.StrToBool(reader["OE_CNC"].ToString());
                                    info.Cnc1 = reader["OE_CNC_PROG"].ToString();
                                    info.Cnc2 = reader["OE_CNC_PROG2"].ToString();
                                    info.Cnc3 = reader["OE_CNC_PROG3"].ToString();
                                    info.Cnc4 = reader["OE_CNC_PROG4"].ToString();
                                    info.CncField = reader["OE_CNC_FIELD"].ToString();
                                    info.CncField2 = reader["OE_CNC_FIELD2"].ToString();
                                    info.CncList = reader["OE_CNCLIST"].ToString();
                                    info.BlokID = reader["OE_BLOK_ID"].ToString();
                                    info.BlokElemID = reader["OE_BLOK_ELEM_ID"].ToString();

                                    reader.Close();
                                }
                            }

                            // Extra materials are reloaded in OEEM_IDX order. The list is cleared
                            // first, so rows are not added to the ones already there.
                            using (FbCommand fbCommand =
                                CreateCommand(" SELECT * FROM ORELEMEXTRAMAT WHERE  OEEM_OR_KEY = @p0 AND OEEM_EL_ID = " + info.Id + " ORDER BY OEEM_IDX", conn, Global.Mgt.Offer))
                            using (FbDataReader reader = fbCommand.ExecuteReader())
                            {
                                ExtraMaterial extraMat = null; 
                                info.ExtraMat.Clear();
                                while (reader.Read())
                                {
                                    extraMat = new ExtraMaterial();
                                    extraMat.MatKey = reader["OEEM_MAT_KEY"].ToString();
                                    // The description is looked up from the material key rather
                                    // than read from this table.
                                    extraMat.MatDesc = Material.ReadString(reader["OEEM_MAT_KEY"].ToString(), "MAT_DESC", "", false);
                                    extraMat.Qty = MtConvert.StrToFloatCC(reader["OEEM_QTY"].ToString());
                                    extraMat.Auto = MtConvert.StrToInt(reader["OEEM_AUTO"].ToString());
                                    extraMat.Vgradnja = MtConvert.StrToInt(reader["OEEM_BUILTIN"].ToString());
                                    extraMat.Lay = reader["OEEM_LAY"].ToString();
                                    info.ExtraMat.Add(extraMat);
                                }

                                reader.Close();
                            }

                            // CNC rows match the element id on OEC_EL_IDX and come back in OEC_IDX
                            // order.
                            using (FbCommand fbCommand = CreateCommand(" SELECT * FROM ORELEMCNC WHERE  OEC_OR_KEY = @p0 AND  OEC_EL_IDX = " + info.Id + " ORDER BY OEC_IDX", conn, Global.Mgt.Offer))
                            using (FbDataReader reader = fbCommand.ExecuteReader())
                            {
                                // A new settings object is filled for each row and added, so every
                                // entry in CncData keeps its own row's values.
                                EinfoCncSetting ecsetting = null;
                                info.CncData.Clear();
                                while (reader.Read())
                                {
                                    ecsetting = new EinfoCncSetting();
                                    ecsetting.Command = reader["OEC_COMMAND"].ToString();
                                    ecsetting.Parameters = reader["OEC_PARAM"].ToString();
                                    ecsetting.Place = reader["OEC_INPUT"].ToString();
                                    ecsetting.Postprocessor = reader["OEC_PP"].ToString();
                                    ecsetting.Comment = reader["OEC_COMMENT"].ToString();
                                    info.CncData.Add(ecsetting);
                                }

                                reader.Close();
                            }

                            // ExChangeInfo is called once, after all three tables have been read
                            // into the info.
                            info.ExChangeInfo();

                            // The matching entities are copied into an array, so removing them
                            // from ItemsEnt inside the loop doesn't disturb the iteration. The
                            // same array is used again for the material updates below.
                            var ents = infoList.ItemsEnt.Where(e => e.attr.iID == info.id).ToArray();
                            Array.ForEach(ents, e =>
                            {
                                if (changeAttr)
                                {
                                    // The old attributes are cloned before SetAttributes, so
                                    // ExChangeAttribs is called only when rgb, wid, lay or grp
                                    // actually differ afterwards.
                                    var oldAttr = e.attr.Clone();
                                    info.SetAttributes(e.attr, null);
                                    if (oldAttr.rgb != e.attr.rgb ||
                                        oldAttr.wid != e.attr.wid ||
                                        oldAttr.lay != e.attr.lay ||
                                        oldAttr.grp != e.attr.grp)
                                    {
                                        e.ExChangeAttribs();
                                    }
                                }

                                // Each handled entity leaves ItemsEnt, so later elements search a
                                // smaller list.
                                infoList.ItemsEnt.Remove(e);
                            });

                            //Set changedPositions data for reloading
                            if ((info.CalculateElemThk && info.T != info.GetElemThk()) ||
                                 changedThickness)
                            {
                                changedPositions.Add(info.PosKey);
                            }
                            //Set new material and change material parameters of opengl objects
                            else if (Global.SettingsMTpro.UseOpenGLmat)
                            {
                                if (changedMaterial)
                                {
                                    // A zero matNo makes the loop below delete the body material
                                    // instead of writing one.
                                    var matNo = 0U;
                                    var matKey = info.GetOPGLmatKey();
                                    // The OpenGL material key is mapped to a MegaCAD material name
                                    // and a rotate flag in the MATERIALS table. With Texture 1 and
                                    // no rotate flag, the "#Z90" variant of the name is selected.
                                    var mclMatKey = Data.ReadString("MATERIALS", "MAT_MC_MAT", matKey);
                                    var matRotate = Data.ReadBool("MATERIALS", "MAT_ROT", matKey);
                                    //Default board lay match is 90°
                                    if (info.Texture == 1 && !matRotate)
                                        matNo = Material.SelectMaterialLib(mclMatKey + "#Z90");
                                    else
                                        matNo = Material.SelectMaterialLib(mclMatKey);
                                    // Every entity of the element gets the body material. When
                                    // info.SFmat and info.SBmat differ, both faces are then
                                    // updated separately.
                                    Array.ForEach(ents, e =>
                                    {
                                        if (matNo > 0)
                                            (e as CMegaObj3D).WriteBodyMaterial(matNo);
                                        else
                                            (e as CMegaObj3D).DelBodyMaterial();

                                        if (info.SFmat != info.SBmat)
                                        {
                                            (e as CMegaObj3D).UpdatePsPzOPGLmaterials(info.SFmat, info.SBmat, info.T, info.Texture);
                                        }
                                    });
                                }

                                // Edge materials are updated only when an edge column changed and
                                // OpenGL edge materials are switched on.
                                if (changedEdgeMaterial && Global.SettingsMTpro.UseOpenGLedgeMat)
                                {
                                    Array.ForEach(ents, e => (e as CMegaObj3D).UpdateEdgeOPGLmaterials(info.Mat1key, info.L, info.W, info.Texture, info.EFmat, info.EBmat, info.ELmat, info.ERmat));
                                }
                            }
                        }

                        // Every macro gets its stored position row, whether or not one of its
                        // elements changed.
                        foreach (MTproMacro macro in macList)
                        {
                            using (FbCommand fbCommand = CreateCommand("SELECT * FROM ORPOSITIONS WHERE OP_OR_KEY = @p0 AND OP_POS_KEY = @p1", conn,
                                                                       Global.Mgt.Offer, macro.name))
                            using (FbDataReader readerPos = fbCommand.ExecuteReader())
                            {
                                // A macro with no ORPOSITIONS row for the offer is left as it is.
                                if (readerPos.Read())
                                {
                                    WritePositionReaderToMacInfo(readerPos, macro.BasicInfo);

                                    // Marked positions are refilled and fully redrawn; the rest
                                    // only write their refreshed info back to MegaCAD.
                                    if (changedPositions.Contains(macro.name))
                                    {
                                        macro.FillItems();
                                        macro.RedrawFull();
                                    }
                                    else
                                    {
                                        macro.SaveMinfoToMegacad();
                                    }

                                    // Savecount runs once for each macro that had a row.
                                    AlsaZo.Megacad.Savecount();
                                }
                                readerPos.Close();
                            }
                        }

                        // Positions stored with OP_MC3D = 0 have no macro in the drawing. They are
                        // read into a fresh Global.Mgt.Positions list in key order, which replaces
                        // the old list and is then saved.
                        using (FbCommand fbCommand = CreateCommand(" SELECT * FROM ORPOSITIONS "
                                                                   + " WHERE OP_OR_KEY = @p0"
                                                                   + " AND OP_MC3D = 0 "
                                                                   + " ORDER BY OP_POS_KEY ", conn, Global.Mgt.Offer))
                        {
                            Global.Mgt.Positions = new List<MTproBasicInfo>();
                            using (FbDataReader readerPos = fbCommand.ExecuteReader())
                            {
                                while (readerPos.Read())
                                {
                                    var macInfo = new MTproBasicInfo();
                                    WritePositionReaderToMacInfo(readerPos, macInfo);
                                    // MegaCAD is set to false to match the OP_MC3D value these
                                    // rows were read with.
                                    macInfo.MegaCAD = false;
                                    Global.Mgt.Positions.Add(macInfo);
                                }
                                readerPos.Close();
                                Global.Mgt.Save(true);
                            }
                        }

                        conn.Dispose();
                    }
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
                // The progress form is hidden whether or not an error was shown.
                progressForm.Hide();
            }

            // The redraw runs after the progress form is disposed, on every path.
            Megacad.Redraw();
        }

        /// <summary>
        /// Copies one ORPOSITIONS row into the given info, converting each text column. It serves
        /// both drawing macros and positions kept only in the database. Fields not set here keep
        /// their previous values.
        /// </summary>
        private static void WritePositionReaderToMacInfo(FbDataReader readerPos, MTproBasicInfo macInfo)
        {
            macInfo.PosName = readerPos["OP_POS_KEY"].ToString();
            macInfo.Description = readerPos["OP_POS_DESC"].ToString();
            // An empty or NULL memo gives "" from ToString and leaves DescriptionLongList as it
            // was. Otherwise the bytes are decoded as UTF-8 and split on CRLF with empty entries
            // kept, which reverses the Join in InsertOrPosOrElements. For example, "A\r\n\r\nB"
            // gives A, an empty line and B.
            if (readerPos["OP_MEMO_CUST"].ToString() != "")
            {
                byte[] memoCust = (byte[])readerPos["OP_MEMO_CUST"];
                string str = Encoding.UTF8.GetString(memoCust, 0, memoCust.Length);
                macInfo.DescriptionLongList = str.Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
            }
            macInfo.Unit = readerPos["OP_UNIT"].ToString();
            macInfo.PriceMaterial = MtConvert.StrToFloatCC(readerPos["OP_PRICE_MAT"].ToString());
            macInfo.PriceWork = MtConvert.StrToFloatCC(readerPos["OP_PRICE_WORK"].ToString());
            macInfo.PriceWorkP = MtConvert.StrToFloatCC(readerPos["OP_PRICE_WORKP"].ToString());
            macInfo.Discount = MtConvert.StrToFloatCC(readerPos["OP_DISCOUNT"].ToString());
            macInfo.DiscountP = MtConvert.StrToFloatCC(readerPos["OP_DISCOUNTP"].ToString());
            macInfo.EstimatedHours = MtConvert.StrToFloatCC(readerPos["OP_WORK_H"].ToString());
            macInfo.Vat = MtConvert.StrToFloatCC(readerPos["OP_VAT"].ToString());
            macInfo.DeliveryNr = readerPos["OP_NR_DELIVERY"].ToString();
            // A NULL date gives an empty string, which Convert.ToDateTime rejects. That, or any
            // other parse failure, stores DateTime.MinValue.
            try { macInfo.DeliveryDate = Convert.ToDateTime(readerPos["OP_DATE_DELIVERY"].ToString()); }
            catch { macInfo.DeliveryDate = DateTime.MinValue; }
            macInfo.InvoiceNr = readerPos["OP_NR_INVOICE"].ToString();
            try { macInfo.InvoiceDate = Convert.ToDateTime(readerPos["OP_DATE_INVOICE"].ToString()); }
            catch { macInfo.InvoiceDate = DateTime.MinValue; }
            macInfo.Width = MtConvert.StrToFloatCC(readerPos["OP_POS_W"].ToString());
            macInfo.Depth = MtConvert.StrToFloatCC(readerPos["OP_POS_D"].ToString());
            macInfo.Height = MtConvert.StrToFloatCC(readerPos["OP_POS_H"].ToString());
            macInfo.Artikel = readerPos["OP_ARTIKEL"].ToString();
            macInfo.Room = readerPos["OP_ROOM"].ToString();
            macInfo.Category1 = readerPos["OP_CATEGORY1"].ToString();
            macInfo.Category2 = readerPos["OP_CATEGORY2"].ToString();
            macInfo.PositionArt = readerPos["OP_ART"].ToString();
            macInfo.IsMacro = MtConvert.StrToBool(readerPos["OP_IS_MACRO"].ToString());
            macInfo.QtyOrdered = MtConvert.StrToInt(readerPos["OP_QTY"].ToString());
            macInfo.QtyInDrawing = MtConvert.StrToInt(readerPos["OP_QTY_IN_DRAWING"].ToString());
            macInfo.IsModified = MtConvert.StrToBool(readerPos["OP_IS_MODIFIED"].ToString());
            macInfo.Custom01 = readerPos["OP_CUSTOM01"].ToString();
            macInfo.Custom02 = readerPos["OP_CUSTOM02"].ToString();
            macInfo.Custom03 = readerPos["OP_CUSTOM03"].ToString();
            macInfo.Custom04 = readerPos["OP_CUSTOM04"].ToString();
            macInfo.Custom05 = readerPos["OP_CUSTOM05"].ToString();
            macInfo.Custom06 = readerPos["OP_CUSTOM06"].ToString();
            macInfo.Custom07 = readerPos["OP_CUSTOM07"].ToString();
            macInfo.Custom08 = readerPos["OP_CUSTOM08"].ToString();
            macInfo.Custom09 = readerPos["OP_CUSTOM09"].ToString();
            macInfo.Custom10 = readerPos["OP_CUSTOM10"].ToString();
        }

        #endregion

        #region SHOWING ELEM INFO

        /// <summary>
        /// Called by EntityLoop with the id in objPara. Entities whose iID equals that id are given
        /// red rgb and wid 7 and written back. It returns CONTINUE in both cases, so it never stops
        /// the loop, and several entities sharing the id are all marked.
        /// </summary>
        private static CB_Return callback_show(CMegaEntity ent, object objPara)
        {
            ushort iidTarget = Convert.ToUInt16(objPara);

            if (ent.attr.iID != iidTarget) return CB_Return.CONTINUE;

            ent.attr.rgb = System.Drawing.Color.Red;
            ent.attr.wid = 7;
            ent.ExChangeAttribs();

            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Marks every entity that carries the given id, waits for one pick and then calls Undo. An
        /// id of 0, as returned by GetEntityIID, does nothing.
        /// </summary>
        private static void ShowElement(ushort iid)
        {
            if (iid == 0)
            {
                return;
            }

            Megacad.Call.EntityLoop(MegaTypeFlags.ALL_OBJECT, new EntityCallback(callback_show), iid);
            Megacad.Savecount();
            // The picked entity is not used; the call makes Undo wait until the user has clicked.
            Megacad.Call.ClickEntity(MegaTypeFlags.ALL_OBJECT, false);
            Megacad.Undo();
        }

        #endregion

        #region COPY, CHANGE INFO

        /// <summary>
        /// Sets iID to 0 on every entity the user selects, so GetEntityIID then treats them as
        /// entities without info. It returns the old ids in selection order, and an id shared by
        /// several entities is listed once for each. Savecount runs once after all changes.
        /// </summary>
        private static List<ushort> DeleteInfo()
        {
            EntityList elist1 = new EntityList();
            List<ushort> iidDeteletedList = new List<ushort>();
            elist1.Filter = MegaTypeFlags.ALL_OBJECT;
            elist1.SelectEntities();
            foreach (CMegaEntity entity in elist1.Items)
            {
                iidDeteletedList.Add(entity.attr.iID);
                entity.attr.iID = 0;
                entity.ExChangeAttribs();
            }
            Megacad.Savecount();
            return iidDeteletedList;
        }

        /// <summary>
        /// Finds the grid row for an element id by filtering the binding source, taking Current,
        /// and clearing the filter. When no row matches, Current is null and the caller changes
        /// only the drawing. Clearing the filter shows all rows again, and Current may move.
        /// </summary>
        private static DataRowView GetSelectedRowView(ushort iid, BindingSource orElements)
        {
            orElements.Filter = "OE_EL_ID = " + iid;
            DataRowView drvSelected = (DataRowView)orElements.Current;
            orElements.Filter = null;

            return drvSelected;
        }

        /// <summary>
        /// Copies column groups from the row that was current when the action started to each
        /// entity the user picks. The loop ends when a pick returns null or an entity that is not a
        /// CMegaObj3D. Each set flag copies its columns into the picked element's info and, when
        /// its row is found, into that grid row.
        /// </summary>
        private static void CopyInfo(FormOrders.CopyInfo copyInfoSettings, BindingSource orElements)
        {
            EInfo info = null;
            CMegaObj3D entity = null;

            // drv is taken once before the loop. The filtering in GetSelectedRowView moves Current
            // but not this reference, so every pick copies from the same row. Without a current
            // row, nothing is done.
            DataRowView drv = (DataRowView) orElements.Current;
            if (drv == null)
            {
                return;
            }

            while ((entity = Megacad.Call.ClickEntity(MegaTypeFlags.ALL_OBJECT, true) as CMegaObj3D) != null)
            {
                DataRowView drvSelected = GetSelectedRowView(entity.attr.iID, orElements);

                // The picked element's stored info is loaded first, so groups that are not checked
                // keep its own values.
                info = new EInfo(entity.attr.iID);
                info.GetElemInfo();

                if (copyInfoSettings.GR)
                {
                    info.Mat1key = drv["OE_MAT1_KEY"].ToString();
                    info.Mat2key = drv["OE_MAT2_KEY"].ToString();
                    // StrToIntDef is given 1 for the first quantity and 0 for the second.
                    info.Mat1qty = MtConvert.StrToIntDef(drv["OE_MAT1_QTY"].ToString(), 1);
                    info.Mat2qty = MtConvert.StrToIntDef(drv["OE_MAT2_QTY"].ToString(), 0);

                    if (drvSelected != null)
                    {
                        drvSelected["OE_MAT1_KEY"] = info.Mat1key;
                        drvSelected["OE_MAT2_KEY"] = info.Mat2key;
                        drvSelected["OE_MAT1_QTY"] = info.Mat1qty;
                        drvSelected["OE_MAT2_QTY"] = info.Mat2qty;
                    }
                }

                // The edge groups for each side copy material, thickness, rib and LENP values.
                // Each side is parsed with StrToFloat, while SaveData uses StrToFloatCC for the
                // same columns.
                if (copyInfoSettings.KV)
                {
                    info.EFmat = drv["OE_EF_MAT"].ToString();
                    info.EFthk = MtConvert.StrToFloat(drv["OE_EF_THK"].ToString());
                    info.EFrib = MtConvert.StrToFloat(drv["OE_EF_RIB"].ToString());
                    info.EFlenP = MtConvert.StrToFloat(drv["OE_EF_LENP"].ToString());

                    if (drvSelected != null)
                    {
                        drvSelected["OE_EF_MAT"] = info.EFmat;
                        drvSelected["OE_EF_THK"] = info.EFthk;
                        drvSelected["OE_EF_RIB"] = info.EFrib;
                        drvSelected["OE_EF_LENP"] = info.EFlenP;
                    }
                }

                if (copyInfoSettings.KH)
                {
                    info.EBmat = drv["OE_EB_MAT"].ToString();
                    info.EBthk = MtConvert.StrToFloat(drv["OE_EB_THK"].ToString());
                    info.EBrib = MtConvert.StrToFloat(drv["OE_EB_RIB"].ToString());
                    info.EBlenP = MtConvert.StrToFloat(drv["OE_EB_LENP"].ToString());

                    if (drvSelected != null)
                    {
                        drvSelected["OE_EB_MAT"] = info.EBmat;
                        drvSelected["OE_EB_THK"] = info.EBthk;
                        drvSelected["OE_EB_RIB"] = info.EBrib;
                        drvSelected["OE_EB_LENP"] = info.EBlenP;
                    }
                }

                if (copyInfoSettings.KL)
                {
                    info.ELmat = drv["OE_EL_MAT"].ToString();
                    info.ELthk = MtConvert.StrToFloat(drv["OE_EL_THK"].ToString());
                    info.ELrib = MtConvert.StrToFloat(drv["OE_EL_RIB"].ToString());
                    info.ELlenP = MtConvert.StrToFloat(drv["OE_EL_LENP"].ToString());

                    if (drvSelected != null)
                    {
                        drvSelected["OE_EL_MAT"] = info.ELmat;
                        drvSelected["OE_EL_THK"] = info.ELthk;
                        drvSelected["OE_EL_RIB"] = info.ELrib;
                        drvSelected["OE_EL_LENP"] = info.ELlenP;
                    }
                }

                if (copyInfoSettings.KR)
                {
                    info.ERmat = drv["OE_ER_MAT"].ToString();
                    info.ERthk = MtConvert.StrToFloat(drv["OE_ER_THK"].ToString());
                    info.ERrib = MtConvert.StrToFloat(drv["OE_ER_RIB"].ToString());
                    info.ERlenP = MtConvert.StrToFloat(drv["OE_ER_LENP"].ToString());

                    if (drvSelected != null)
                    {
                        drvSelected["OE_ER_MAT"] = info.ERmat;
                        drvSelected["OE_ER_THK"] = info.ERthk;
                        drvSelected["OE_ER_RIB"] = info.ERrib;
                        drvSelected["OE_ER_LENP"] = info.ERlenP;
                    }
                }

                // This group copies the four corners and the BA and ET columns of every side. The
                // corners are parsed with StrToInt here, while SaveData uses StrToIntDef with -1.
                if (copyInfoSettings.Edge)
                {
                    info.Corner1 = (VogalTypes) MtConvert.StrToInt(drv["OE_CORNER1"].ToString());
                    info.Corner2 = (VogalTypes) MtConvert.StrToInt(drv["OE_CORNER2"].ToString());
                    info.Corner3 = (VogalTypes) MtConvert.StrToInt(drv["OE_CORNER3"].ToString());
                    info.Corner4 = (VogalTypes) MtConvert.StrToInt(drv["OE_CORNER4"].ToString());
                    info.EFba = MtConvert.StrToBool(drv["OE_EF_BA"].ToString());
                    info.EBba = MtConvert.StrToBool(drv["OE_EB_BA"].ToString());
                    info.ELba = MtConvert.StrToBool(drv["OE_EL_BA"].ToString());
                    info.ERba = MtConvert.StrToBool(drv["OE_ER_BA"].ToString());
                    info.EFet = drv["OE_EF_ET"].ToString();
                    info.EBet = drv["OE_EB_ET"].ToString();
                    info.ELet = drv["OE_EL_ET"].ToString();
                    info.ERet = drv["OE_ER_ET"].ToString();

                    if (drvSelected != null)
                    {
                        drvSelected["OE_CORNER1"] = info.Corner1;
                        drvSelected["OE_CORNER2"] = info.Corner2;
                        drvSelected["OE_CORNER3"] = info.Corner3;
                        drvSelected["OE_CORNER4"] = info.Corner4;
                        drvSelected["OE_EF_BA"] = info.EFba;
                        drvSelected["OE_EB_BA"] = info.EBba;
                        drvSelected["OE_EL_BA"] = info.ELba;
                        drvSelected["OE_ER_BA"] = info.ERba;
                        drvSelected["OE_EF_ET"] = info.EFet;
                        drvSelected["OE_EB_ET"] = info.EBet;
                        drvSelected["OE_EL_ET"] = info.ELet;
                        drvSelected["OE_ER_ET"] = info.ERet;
                    }
                }

                if (copyInfoSettings.OV)
                {
                    info.SFmat = drv["OE_SUR_F"].ToString();
                    info.UseSF = MtConvert.StrToBool(drv["OE_USE_SF"].ToString());

                    if (drvSelected != null)
                    {
                        drvSelected["OE_SUR_F"] = info.SFmat;
                        drvSelected["OE_USE_SF"] = info.UseSF;
                    }
                }

                if (copyInfoSettings.OH)
                {
                    info.SBmat = drv["OE_SUR_B"].ToString();
                    info.UseSB = MtConvert.StrToBool(drv["OE_USE_SB"].ToString());

                    if (drvSelected != null)
                    {
                        drvSelected["OE_SUR_B"] = info.SBmat;
                        drvSelected["OE_USE_SB"] = info.UseSB;
                    }
                }

                if (copyInfoSettings.LV)
                {
                    info.VFmat = drv["OE_VAR_F"].ToString();

                    if (drvSelected != null)
                    {
                        drvSelected["OE_VAR_F"] = info.VFmat;
                    }
                }

                if (copyInfoSettings.LH)
                {
                    info.VBmat = drv["OE_VAR_B"].ToString();

                    if (drvSelected != null)
                    {
                        drvSelected["OE_VAR_B"] = info.VBmat;
                    }
                }

                if (copyInfoSettings.Remark)
                {
                    info.Remark = drv["OE_REMARK"].ToString();

                    if (drvSelected != null)
                    {
                        drvSelected["OE_REMARK"] = info.Remark;
                    }
                }

                if (copyInfoSettings.Remark2)
                {
                    info.Remark2 = drv["OE_REMARK2"].ToString();

                    if (drvSelected != null)
                    {
                        drvSelected["OE_REMARK2"] = info.Remark2;
                    }
                }

                if (copyInfoSettings.Remark3)
                {
                    info.Remark3 = drv["OE_REMARK3"].ToString();

                    if (drvSelected != null)
                    {
                        drvSelected["OE_REMARK3"] = info.Remark3;
                    }
                }

                // After all groups, the info is passed back, the entity attributes are set from
                // it, and the entity is rewritten. Savecount runs once per pick.
                info.ExChangeInfo();
                info.SetAttributes(entity.attr, null);
                entity.ExChangeEntity();
                Megacad.Savecount();
            }
        }

        #endregion

        #region RAZDALJA

        /// <summary>
        /// Asks for two 3D points and returns their distance, or -1 when either pick fails. Because
        /// &amp;&amp; stops early, the second point is not asked for when the first pick fails. The
        /// PushFunc ModeCon command is sent to MegaCAD before the picks.
        /// </summary>
        private static double GetLength()
        {
            CPoint3D pt1 = new CPoint3D();
            CPoint3D pt2 = new CPoint3D();
            Megacad.Redraw();
            Megacad.Call.MegaCMD("PushFunc ModeCon");
            if (Megacad.Call.GetPnt3D(pt1, true) && Megacad.Call.GetPnt3D(pt2, true))
            {
                return pt1.DistanceToPoint(pt2);
            }
            return -1;
        }

        #endregion

        #region ADD ORDER

        /// <summary>
        /// Writes a new order. The key is the offer when it is set and doesn't start with "$";
        /// otherwise it is the one from GetDummyOrKey. The header is written first, then the
        /// positions and elements under the same key. An exception is shown and gives false.
        /// </summary>
        private static bool InsertOrder(FormProgress formProgress, EInfoList infoList, PositionList posList, ref int idx)
        {
            string orKey = FormOrders.GetDummyOrKey();
            if (!string.IsNullOrEmpty(Global.Mgt.Offer) && !Global.Mgt.Offer.StartsWith("$"))
                orKey = Global.Mgt.Offer;

            try
            {
                // The key passes through Truncate(20) before both writes, so the header, positions
                // and elements all use the same value.
                orKey = orKey.Truncate(20);

                InsertOrUpdateOrderData(orKey);

                return InsertOrPosOrElements(formProgress, orKey, posList, infoList, ref idx);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds the ORDERS column set from Global.Mgt and inserts or updates the row for orKey.
        /// Dates equal to DateTime.MinValue are left out of the set, and the order picture is added
        /// only when it is not null.
        /// </summary>
        private static void InsertOrUpdateOrderData(string orKey)
        {
            CollectionParametersSql pars = new CollectionParametersSql();
            pars.Add(new ParametriSql("OR_KEY", orKey));
            if (Global.Mgt.OfferDate != DateTime.MinValue)
                pars.Add(new ParametriSql("OR_DATE_OFF", Global.Mgt.OfferDate));
            // An order number that is null, empty or only blanks, such as "  ", is stored as NULL
            // instead of a blank value.
            pars.Add(new ParametriSql("OR_ORDER_NR", Global.Mgt.Order == null || Global.Mgt.Order.Trim() == string.Empty ? null : Global.Mgt.Order.Truncate(20)));
            if (Global.Mgt.OrderDate != DateTime.MinValue)
                pars.Add(new ParametriSql("OR_DATE_OR", Global.Mgt.OrderDate));
            pars.Add(new ParametriSql("OR_PROJECT", Global.Mgt.Project.Truncate(20)));
            pars.Add(new ParametriSql("OR_CUST", Global.Mgt.Customer.Truncate(20)));
            pars.Add(new ParametriSql("OR_CUST_CONT", Global.Mgt.ContactPerson.Truncate(60)));
            pars.Add(new ParametriSql("OR_SUBJ", Global.Mgt.Subject.Truncate(60)));
            pars.Add(new ParametriSql("OR_COMMENT", Global.Mgt.Comment.Truncate(60)));
            pars.Add(new ParametriSql("OR_CUST_ORDER", Global.Mgt.CustomersOrder.Truncate(30)));
            pars.Add(new ParametriSql("OR_WORK_OFFER", Global.Mgt.WorkerOffer.Truncate(10)));
            pars.Add(new ParametriSql("OR_WORK_LEADER", Global.Mgt.WorkerLeader.Truncate(10)));
            if (Global.Mgt.DateDelivery != DateTime.MinValue)
                pars.Add(new ParametriSql("OR_DATE_DEL_TERM", Global.Mgt.DateDelivery));
            if (Global.Mgt.DateEndOrder != DateTime.MinValue)
                pars.Add(new ParametriSql("OR_DATE_END_OR", Global.Mgt.DateEndOrder));
            pars.Add(new ParametriSql("OR_PROFIT", Global.Mgt.Profit));
            pars.Add(new ParametriSql("OR_CURRENCY", Global.Mgt.Currency.Truncate(3)));
            pars.Add(new ParametriSql("OR_VALID_DAY", Global.Mgt.ValidDay));
            pars.Add(new ParametriSql("OR_WARRANTY", Global.Mgt.Warranty));
            pars.Add(new ParametriSql("OR_NR_CON_OFF", Global.Mgt.OrderConfNr));
            if (Global.Mgt.OrderConfDate != DateTime.MinValue)
                pars.Add(new ParametriSql("OR_DATE_CON_OFF", Global.Mgt.OrderConfDate));
            // Each memo list is joined with CRLF and stored as UTF-8 bytes in a binary parameter.
            // For example, the lines "A" and "B" become the four bytes of "A\r\nB".
            // WritePositionReaderToMacInfo reads position memos back by splitting on the same
            // separator.
            string strMemo = string.Join("\r\n", Global.Mgt.MemoCustomerList);
            byte[] b = Encoding.UTF8.GetBytes(strMemo);
            pars.Add(new ParametriSql("OR_MEMO_CUST", FbDbType.Binary, b.Length, b));
            strMemo = string.Join("\r\n", Global.Mgt.MemoProductionList);
            b = Encoding.UTF8.GetBytes(strMemo);
            pars.Add(new ParametriSql("OR_MEMO_PROD", FbDbType.Binary, b.Length, b));
            strMemo = string.Join("\r\n", Global.Mgt.MemoEndTextList);
            b = Encoding.UTF8.GetBytes(strMemo);
            pars.Add(new ParametriSql("OR_MEMO_END", FbDbType.Binary, b.Length, b));
            if (Global.Mgt.OrderPicture != null)
                pars.Add(new ParametriSql("OR_PIC", FbDbType.Binary, Global.Mgt.OrderPicture.Length, Global.Mgt.OrderPicture));
            pars.Add(new ParametriSql("OR_CALC_VAL", Global.Mgt.CalcVal));
            pars.Add(new ParametriSql("OR_DISCOUNTP", Global.Mgt.DiscountP));
            pars.Add(new ParametriSql("OR_DISCOUNT", Global.Mgt.Discount));
            pars.Add(new ParametriSql("OR_PAY_COND", Global.Mgt.PayCondition));
            pars.Add(new ParametriSql("OR_SCONTO", Global.Mgt.Sconto));
            pars.Add(new ParametriSql("OR_SCONTO_COND", Global.Mgt.ScontoCondition));
            pars.Add(new ParametriSql("OR_CUSTOM01", Global.Mgt.Custom01));
            pars.Add(new ParametriSql("OR_CUSTOM02", Global.Mgt.Custom02));
            pars.Add(new ParametriSql("OR_CUSTOM03", Global.Mgt.Custom03));
            pars.Add(new ParametriSql("OR_CUSTOM04", Global.Mgt.Custom04));
            pars.Add(new ParametriSql("OR_CUSTOM05", Global.Mgt.Custom05));
            pars.Add(new ParametriSql("OR_CUSTOM06", Global.Mgt.Custom06));
            pars.Add(new ParametriSql("OR_CUSTOM07", Global.Mgt.Custom07));
            pars.Add(new ParametriSql("OR_CUSTOM08", Global.Mgt.Custom08));
            pars.Add(new ParametriSql("OR_CUSTOM09", Global.Mgt.Custom09));
            pars.Add(new ParametriSql("OR_CUSTOM10", Global.Mgt.Custom10));
            pars.Add(new ParametriSql("OR_CUSTOM11", Global.Mgt.Custom11));
            pars.Add(new ParametriSql("OR_CUSTOM12", Global.Mgt.Custom12));
            pars.Add(new ParametriSql("OR_CUSTOM13", Global.Mgt.Custom13));
            pars.Add(new ParametriSql("OR_CUSTOM14", Global.Mgt.Custom14));
            pars.Add(new ParametriSql("OR_CUSTOM15", Global.Mgt.Custom15));            
            // The CAD file is taken from the open drawing at the time of the write.
            pars.Add(new ParametriSql("OR_CAD_FILE", Megacad.Call.GetCurrentFile()));

            // The order row is inserted when it is new. An existing row is updated, except when
            // Raldalor is set and LoadData is off, in which case its header is left untouched.
            bool existsOrKey = ORDERS.Exist(orKey);

            if (existsOrKey)
            {
                if (Global.Raldalor && !Global.Mgt.LoadData)
                    return;

                SqlFunc.UpdateOrInsert("ORDERS", pars, "OR_KEY");
            }
            else
            {
                SqlFunc.ExecuteInsertCmd("ORDERS", pars);
            }
        }


        /// <summary>
        /// Writes each enabled position of posList, and right after it the elements whose PosKey
        /// equals its PosName, all under orKey. Elements of a disabled position, or with a key that
        /// has no position in posList, are not written. Element numbers still at 0 are assigned
        /// here, and idx gives drawing elements consecutive OE_IDX values.
        /// </summary>
        private static bool InsertOrPosOrElements(FormProgress formProgress, string orKey, PositionList posList, EInfoList infoList, ref int idx)
        {
            // Any SystemException stops writing at the failing row. Rows already written stay in
            // place; the error is shown, and false tells the caller that the writing failed.
            try
            {
                #region ElementListNumberingXML

                // A null result from ReadFromXmlFile is treated the same as NumberingTypes.All
                // below.
                SettingsNumberingELEMENTS settingsNumberingELEMENTS =
                    (SettingsNumberingELEMENTS) XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, ElementListNumberingXML),
                        typeof(SettingsNumberingELEMENTS));

                int maxElemNr = 0;

                // With All numbering, or with no settings, new numbers continue after the highest
                // number below 100000 in the whole list. For example, the numbers 3, 7, 0 and 0
                // give the two zeros 8 and 9. An empty list skips Max, which fails on an empty
                // sequence.
                if (infoList.Count > 0)
                {
                    if (settingsNumberingELEMENTS == null || settingsNumberingELEMENTS.Type == NumberingTypes.All)
                    {
                        maxElemNr = infoList.Where(info => info.ElemNr < 100000).Max(info => info.ElemNr);
                    }
                }

                #endregion

                for (int i = 0; i < posList.Count; i++)
                {
                    // A disabled position gets no ORPOSITIONS row, and its elements are skipped
                    // along with it.
                    if (posList[i].DisableElementList)
                        continue;

                    var pars = new CollectionParametersSql();
                    pars.Add(new ParametriSql("OP_OR_KEY", orKey));
                    pars.Add(new ParametriSql("OP_POS_KEY", posList[i].PosName.Truncate(13)));
                    // OP_MC3D records whether the position comes from the drawing.
                    // WriteOrderData's update path deletes only rows with 1 here before writing
                    // them again.
                    pars.Add(new ParametriSql("OP_MC3D", posList[i].MegaCAD));
                    pars.Add(new ParametriSql("OP_POS_DESC", posList[i].Description.Truncate(60)));
                    string strMemoCustList = string.Join("\r\n", posList[i].DescriptionLongList);
                    byte[] b = Encoding.UTF8.GetBytes(strMemoCustList);
                    pars.Add(new ParametriSql("OP_MEMO_CUST", FbDbType.Binary, b.Length, b));
                    pars.Add(new ParametriSql("OP_QTY", posList[i].QtyOrdered));
                    pars.Add(new ParametriSql("OP_QTY_IN_DRAWING", posList[i].QtyInDrawing));
                    pars.Add(new ParametriSql("OP_UNIT", posList[i].Unit.Truncate(3)));
                    pars.Add(new ParametriSql("OP_POS_W", posList[i].Width));
                    pars.Add(new ParametriSql("OP_POS_D", posList[i].Depth));
                    pars.Add(new ParametriSql("OP_POS_H", posList[i].Height));
                    pars.Add(new ParametriSql("OP_PRICE_MAT", posList[i].PriceMaterial));
                    pars.Add(new ParametriSql("OP_PRICE_WORK", posList[i].PriceWork));
                    pars.Add(new ParametriSql("OP_PRICE_WORKP", posList[i].PriceWorkP));
                    pars.Add(new ParametriSql("OP_DISCOUNT", posList[i].Discount));
                    pars.Add(new ParametriSql("OP_DISCOUNTP", posList[i].DiscountP));
                    pars.Add(new ParametriSql("OP_WORK_H", posList[i].EstimatedHours));
                    pars.Add(new ParametriSql("OP_VAT", posList[i].Vat));
                    pars.Add(new ParametriSql("OP_NR_DELIVERY", posList[i].DeliveryNr));
                    pars.Add(new ParametriSql("OP_DATE_DELIVERY", posList[i].DeliveryDate));
                    pars.Add(new ParametriSql("OP_NR_INVOICE", posList[i].InvoiceNr));
                    pars.Add(new ParametriSql("OP_DATE_INVOICE", posList[i].InvoiceDate));
                    pars.Add(new ParametriSql("OP_ARTIKEL", posList[i].Artikel.Truncate(30)));
                    pars.Add(new ParametriSql("OP_ART", posList[i].PositionArt.Truncate(30)));
                    pars.Add(new ParametriSql("OP_ROOM", posList[i].Room.Truncate(30)));
                    pars.Add(new ParametriSql("OP_CATEGORY1", posList[i].Category1.Truncate(30)));
                    pars.Add(new ParametriSql("OP_CATEGORY2", posList[i].Category2.Truncate(30)));
                    pars.Add(new ParametriSql("OP_IS_MACRO", Convert.ToInt16(posList[i].IsMacro)));
                    pars.Add(new ParametriSql("OP_IS_MODIFIED", Convert.ToInt16(posList[i].IsModified)));
                    pars.Add(new ParametriSql("OP_CUSTOM01", posList[i].Custom01));
                    pars.Add(new ParametriSql("OP_CUSTOM02", posList[i].Custom02));
                    pars.Add(new ParametriSql("OP_CUSTOM03", posList[i].Custom03));
                    pars.Add(new ParametriSql("OP_CUSTOM04", posList[i].Custom04));
                    pars.Add(new ParametriSql("OP_CUSTOM05", posList[i].Custom05));
                    pars.Add(new ParametriSql("OP_CUSTOM06", posList[i].Custom06));
                    pars.Add(new ParametriSql("OP_CUSTOM07", posList[i].Custom07));
                    pars.Add(new ParametriSql("OP_CUSTOM08", posList[i].Custom08));
                    pars.Add(new ParametriSql("OP_CUSTOM09", posList[i].Custom09));
                    pars.Add(new ParametriSql("OP_CUSTOM10", posList[i].Custom10));

                    // The position row is matched on the order and position keys, so writing it
                    // again updates the existing row.
                    SqlFunc.UpdateOrInsert("ORPOSITIONS", pars, "OP_OR_KEY, OP_POS_KEY");

                    #region ElementListNumberingXML

                    if (settingsNumberingELEMENTS != null)
                    {
                        // With SeparatePositions, numbering restarts from the highest number among
                        // this position's elements. Two positions that each hold 1 and 2 give
                        // their new elements 3, 4 and so on within each position. Any other
                        // non-null type keeps the running value, which starts at 0 for it.
                        if (settingsNumberingELEMENTS.Type == NumberingTypes.SeparatePositions)
                        {
                            var elemsPart = infoList.Where(info => info.ElemNr < 100000 && info.PosKey == posList[i].PosName).ToList();
                            if (elemsPart.Count > 0)
                                maxElemNr = elemsPart.Max(info => info.ElemNr);
                        }
                    }

                    #endregion

                    // ToList fixes the set of matching elements before the loop, because the infos
                    // are changed inside it.
                    foreach (EInfo info in infoList.Where(x => x.PosKey == posList[i].PosName).ToList())
                    {
                        Application.DoEvents();
                        // The bar is stepped only while it is below Maximum, so more elements than
                        // Init announced can't push it past its end.
                        if (formProgress.progressBar1.Value < formProgress.progressBar1.Maximum)
                            formProgress.progressBar1.Value += 1;

                        #region ElementListNumberingXML

                        // Only elements still numbered 0 get a number. The prefix ++ raises the
                        // running maximum first, so after 7 the next number is 8.
                        if (info.ElemNr == 0)
                            // tu je 0 samo za neobdelane!
                        {
                            info.ElemNr = ++maxElemNr;
                            info.ExChangeInfo();
                        }

                        #endregion

                        pars = new CollectionParametersSql();
                        // The element id as an int; it decides both OE_IDX and OE_MC3D below.
                        int eid = MtConvert.StrToInt(info.Id.ToString());
                        pars.Add(new ParametriSql("OE_OR_KEY", orKey));
                        pars.Add(new ParametriSql("OE_EL_ID", eid));
                        // Ids up to 100000 take the next running index and raise it; larger ids
                        // are stored as their own index. With idx at 1, the ids 12, 40 and 100007
                        // give 1, 2 and 100007, and leave idx at 3.
                        pars.Add(new ParametriSql("OE_IDX", eid <= 100000 ? idx++ : eid));
                        pars.Add(new ParametriSql("OE_POS_KEY", info.PosKey.Truncate(13)));
                        pars.Add(new ParametriSql("OE_EL_NR", info.ElemNr));
                        pars.Add(new ParametriSql("OE_EL_KEY", info.ElemKey.Truncate(25)));
                        pars.Add(new ParametriSql("OE_EL_DESC", info.ElemDesc.Truncate(60)));

                        // The element quantity is stored per unit of its position. Drawing
                        // positions divide by the macro count in the drawing, and the others
                        // divide by the count stored in ORPOSITIONS, which was written just above.
                        // A total of 6 with 3 in the drawing gives 2. The divisor is a double, so
                        // a count of 0 gives an infinite or NaN value instead of an exception.
                        double drawingQty = posList.GetMacQtyInDrawing(info.PosKey);
                        double dbQty = ORPOSITIONS.GetQtyInDrawing(orKey, info.PosKey);
                        double elemQty = 1;
                        if (posList[i].MegaCAD)
                            elemQty = info.Qty / drawingQty;
                        else
                            elemQty = info.Qty / dbQty;

                        pars.Add(new ParametriSql("OE_QTY", elemQty));
                        // Texture 0 stores |info.L| as the length and |info.W| as the width; any
                        // other value swaps them. For example, Texture 1 with L -600 and W 400
                        // gives OE_LEN 400 and OE_WID 600.
                        pars.Add(new ParametriSql("OE_LEN", info.Texture == 0 ? Math.Abs(info.L) : Math.Abs(info.W)));
                        pars.Add(new ParametriSql("OE_WID", info.Texture == 0 ? Math.Abs(info.W) : Math.Abs(info.L)));
                        pars.Add(new ParametriSql("OE_THK", Math.Abs(info.T)));
                        pars.Add(new ParametriSql("OE_MAT1_KEY", info.Mat1key));
                        pars.Add(new ParametriSql("OE_MAT2_KEY", info.Mat2key));
                        pars.Add(new ParametriSql("OE_MAT1_QTY", info.Mat1qty));
                        pars.Add(new ParametriSql("OE_MAT2_QTY", info.Mat2qty));
                        // The material thickness columns go through Material.Create(...).GetThick
                        // with the info value rather than storing that value directly.
                        pars.Add(new ParametriSql("OE_MAT1_THK", Material.Create(info.Mat1key,null,null,0).GetThick(info.Mat1thk)));
                        pars.Add(new ParametriSql("OE_MAT2_THK", Material.Create(info.Mat2key,null,null,0).GetThick(info.Mat2thk)));
                        pars.Add(new ParametriSql("OE_EF_MAT", info.EFmat));
                        pars.Add(new ParametriSql("OE_EB_MAT", info.EBmat));
                        pars.Add(new ParametriSql("OE_EL_MAT", info.ELmat));
                        pars.Add(new ParametriSql("OE_ER_MAT", info.ERmat));
                        pars.Add(new ParametriSql("OE_EF_THK", Material.Create(info.EFmat,null,null,0).GetThick(info.EFthk)));
                        pars.Add(new ParametriSql("OE_EB_THK", Material.Create(info.EBmat,null,null,0).GetThick(info.EBthk)));
                        pars.Add(new ParametriSql("OE_EL_THK", Material.Create(info.ELmat,null,null,0).GetThick(info.ELthk)));
                        pars.Add(new ParametriSql("OE_ER_THK", Material.Create(info.ERmat,null,null,0).GetThick(info.ERthk)));
                        pars.Add(new ParametriSql("OE_EF_RIB", info.EFrib));
                        pars.Add(new ParametriSql("OE_EB_RIB", info.EBrib));
                        pars.Add(new ParametriSql("OE_EL_RIB", info.ELrib));
                        pars.Add(new ParametriSql("OE_ER_RIB", info.ERrib));
                        pars.Add(new ParametriSql("OE_EF_LENP", info.EFlenP));
                        pars.Add(new ParametriSql("OE_EB_LENP", info.EBlenP));
                        pars.Add(new ParametriSql("OE_EL_LENP", info.ELlenP));
                        pars.Add(new ParametriSql("OE_ER_LENP", info.ERlenP));
                        pars.Add(new ParametriSql("OE_EF_BA", info.EFba));
                        pars.Add(new ParametriSql("OE_EB_BA", info.EBba));
                        pars.Add(new ParametriSql("OE_EL_BA", info.ELba));
                        pars.Add(new ParametriSql("OE_ER_BA", info.ERba));
                        pars.Add(new ParametriSql("OE_EF_CNC", info.EFcnc));
                        pars.Add(new ParametriSql("OE_EB_CNC", info.EBcnc));
                        pars.Add(new ParametriSql("OE_EL_CNC", info.ELcnc));
                        pars.Add(new ParametriSql("OE_ER_CNC", info.ERcnc));
                        pars.Add(new ParametriSql("OE_EF_ET", info.EFet));
                        pars.Add(new ParametriSql("OE_EB_ET", info.EBet));
                        pars.Add(new ParametriSql("OE_EL_ET", info.ELet));
                        pars.Add(new ParametriSql("OE_ER_ET", info.ERet));
                        pars.Add(new ParametriSql("OE_SUR_F", info.SFmat));
                        pars.Add(new ParametriSql("OE_SUR_B", info.SBmat));
                        pars.Add(new ParametriSql("OE_USE_SF", info.UseSF));
                        pars.Add(new ParametriSql("OE_USE_SB", info.UseSB));
                        pars.Add(new ParametriSql("OE_VAR_F", info.VFmat));
                        pars.Add(new ParametriSql("OE_VAR_B", info.VBmat));
                        pars.Add(new ParametriSql("OE_SUR_F2", info.SF2mat));
                        pars.Add(new ParametriSql("OE_SUR_B2", info.SB2mat));
                        pars.Add(new ParametriSql("OE_SURFACE", (int) info.Surface));
                        pars.Add(new ParametriSql("OE_SUR_RAD", info.SurfaceRad));
                        pars.Add(new ParametriSql("OE_CNC", info.Cnc));
                        pars.Add(new ParametriSql("OE_CNC_PROG", info.Cnc1.Truncate(60)));
                        pars.Add(new ParametriSql("OE_CNC_PROG2", info.Cnc2.Truncate(60)));
                        pars.Add(new ParametriSql("OE_CNC_PROG3", info.Cnc3.Truncate(60)));
                        pars.Add(new ParametriSql("OE_CNC_PROG4", info.Cnc4.Truncate(60)));
                        pars.Add(new ParametriSql("OE_CNC_FIELD", info.CncField));
                        pars.Add(new ParametriSql("OE_CNC_FIELD2", info.CncField2));
                        pars.Add(new ParametriSql("OE_CNCLIST", info.CncList.Truncate(30)));
                        pars.Add(new ParametriSql("OE_PLAN", info.Plan));
                        pars.Add(new ParametriSql("OE_REMARK", info.Remark.Truncate(60)));
                        pars.Add(new ParametriSql("OE_REMARK2", info.Remark2.Truncate(255)));
                        pars.Add(new ParametriSql("OE_REMARK3", info.Remark3.Truncate(60)));
                        pars.Add(new ParametriSql("OE_PIC_FILE", info.Picture.Truncate(300)));
                        pars.Add(new ParametriSql("OE_PIC_FILE2", info.Picture2.Truncate(300)));
                        pars.Add(new ParametriSql("OE_BOX", info.Box));
                        pars.Add(new ParametriSql("OE_BOX2", info.Box2));
                        // HandleCorners runs before the corner values are added to the parameters,
                        // so the stored corners are its result.
                        info.HandleCorners();
                        pars.Add(new ParametriSql("OE_CORNER1", (int) info.Corner1));
                        pars.Add(new ParametriSql("OE_CORNER2", (int) info.Corner2));
                        pars.Add(new ParametriSql("OE_CORNER3", (int) info.Corner3));
                        pars.Add(new ParametriSql("OE_CORNER4", (int) info.Corner4));
                        pars.Add(new ParametriSql("OE_TEXTURE", info.Texture));
                        pars.Add(new ParametriSql("OE_SAW", info.Saw));
                        pars.Add(new ParametriSql("OE_PRODUCTION_TYPE", (int) info.ProductionType));
                        pars.Add(new ParametriSql("OE_MUL_WITH_POSQTY", Convert.ToInt16(info.MulWithPosQty)));
                        pars.Add(new ParametriSql("OE_DEF_TEXTURE", Convert.ToInt16(info.DefTexture)));
                        pars.Add(new ParametriSql("OE_DIRLINE", info.DirLine));
                        pars.Add(new ParametriSql("OE_CHANGESIDES", info.ChangeSides));
                        // Ids above 100000 are stored with OE_MC3D 0, so WriteOrderData's delete
                        // of drawing rows keeps them. An id of exactly 100000 counts as a drawing
                        // element, which matches the OE_IDX test above.
                        pars.Add(new ParametriSql("OE_MC3D", eid > 100000 ? 0 : 1));
                        pars.Add(new ParametriSql("OE_BLOK_ID", info.BlokID.Truncate(5)));
                        pars.Add(new ParametriSql("OE_BLOK_ELEM_ID", info.BlokElemID.Truncate(5)));
                        pars.Add(new ParametriSql("OE_MON_OD_LL", info.MonOD_LL));
                        pars.Add(new ParametriSql("OE_MON_OD_LR", info.MonOD_LR));
                        pars.Add(new ParametriSql("OE_MON_OD_WF", info.MonOD_WF));
                        pars.Add(new ParametriSql("OE_MON_OD_WB", info.MonOD_WB));
                        pars.Add(new ParametriSql("OE_COR_OD_LL", info.CorOD_LL));
                        pars.Add(new ParametriSql("OE_COR_OD_LR", info.CorOD_LR));
                        pars.Add(new ParametriSql("OE_COR_OD_WF", info.CorOD_WF));
                        pars.Add(new ParametriSql("OE_COR_OD_WB", info.CorOD_WB));
                        pars.Add(new ParametriSql("OE_COR_OD_T", info.CorOD_T));
                        pars.Add(new ParametriSql("OE_AUTO_OD_LL", info.AutoOD_LL));
                        pars.Add(new ParametriSql("OE_AUTO_OD_LR", info.AutoOD_LR));
                        pars.Add(new ParametriSql("OE_AUTO_OD_WF", info.AutoOD_WF));
                        pars.Add(new ParametriSql("OE_AUTO_OD_WB", info.AutoOD_WB));
                        pars.Add(new ParametriSql("OE_KS", info.Ks));
                        pars.Add(new ParametriSql("OE_TREE_INFO", info.MTproTreeInfo.Truncate(60)));
                        pars.Add(new ParametriSql("OE_TREE_NAME", info.MTproTreeName.Truncate(30)));
                        pars.Add(new ParametriSql("OE_TREE_REF", info.MTproRef.ToString()));
                        pars.Add(new ParametriSql("OE_EL_TYPE", (int) info.MTproType));
                        // A plain insert. On an existing order, WriteOrderData deleted the drawing
                        // rows beforehand.
                        SqlFunc.ExecuteInsertCmd("ORELEMENTS", pars);

                        ExecuteNonQuery("DELETE FROM ORELEMEXTRAMAT WHERE OEEM_OR_KEY = @p0 AND OEEM_EL_ID = @p1", orKey, info.Id);
                        ExecuteNonQuery("DELETE FROM ORELEMCNC WHERE OEC_OR_KEY = @p0 AND OEC_EL_IDX = @p1", orKey, info.Id);

                        for (int j = 0; j < info.ExtraMat.Count; j++)
                        {
                            pars = new CollectionParametersSql();
                            pars.Add(new ParametriSql("OEEM_OR_KEY", orKey));
                            // Extra materials and CNC rows are only inserted and never updated.
                            // The element's existing rows in these tables are deleted first, so
                            // saving again does not add duplicates.
                            pars.Add(new ParametriSql("OEEM_EL_ID", info.Id));
                            pars.Add(new ParametriSql("OEEM_MAT_KEY", info.ExtraMat[j].MatKey.Truncate(25)));
                            pars.Add(new ParametriSql("OEEM_QTY", Convert.ToDouble(info.ExtraMat[j].Qty)));
                            pars.Add(new ParametriSql("OEEM_AUTO", info.ExtraMat[j].Auto));
                            pars.Add(new ParametriSql("OEEM_BUILTIN", info.ExtraMat[j].Vgradnja));
                            pars.Add(new ParametriSql("OEEM_LAY", info.ExtraMat[j].Lay));
                            SqlFunc.ExecuteInsertCmd("ORELEMEXTRAMAT", pars);
                        }

                        // CNC rows store the element id in OEC_EL_IDX, the same column SaveData
                        // filters on when it reads them back.
                        for (int j = 0; j < info.CncData.Count; j++)
                        {
                            pars = new CollectionParametersSql();
                            pars.Add(new ParametriSql("OEC_OR_KEY", orKey));
                            pars.Add(new ParametriSql("OEC_EL_IDX", info.Id));
                            pars.Add(new ParametriSql("OEC_COMMAND", info.CncData[j].Command));
                            pars.Add(new ParametriSql("OEC_PARAM", info.CncData[j].Parameters));
                            pars.Add(new ParametriSql("OEC_INPUT", info.CncData[j].Place));
                            pars.Add(new ParametriSql("OEC_PP", info.CncData[j].Postprocessor));
                            pars.Add(new ParametriSql("OEC_COMMENT", info.CncData[j].Comment));
                            SqlFunc.ExecuteInsertCmd("ORELEMCNC", pars);
                        }
                    }
                }
                // Reached only after every enabled position and all of its elements have been
                // written.
                return true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
        }

        #endregion

        #region ADDITIONAL PROGRAMS | STARTING DATA

        /// <summary>
        /// Fills the order header in Global.Mgt from a row read over an MSSQL connection, then
        /// writes the header to ORDERS. The id is the part after the first '=' in strArgs and
        /// before any second one, so "X=5" gives "5".
        /// </summary>
        public static void StartFendatorData(string strArgs)
        {
            string auf_id = strArgs.Split('=')[1];
            SqlDataReader reader = null;
            using (SqlConnection conn = new SqlConnection(Global.DB.ConnectionStringMSSQL))
            {
                conn.Open();

                reader = Export.GetDataCadAufStamm(auf_id, conn);
                // With no reader, nothing is changed or written.
                if (reader != null)
                {
                    Global.Mgt.Offer = reader["AUF_ID"].ToString();
                    // The order number joins the trimmed AUF_NR and AUF_POS with a slash, so "1234
                    // " and " 2" give "1234/2".
                    Global.Mgt.Order = reader["AUF_NR"].ToString().Trim() + "/" + reader["AUF_POS"].ToString().Trim();
                    Global.Mgt.Subject = reader["AUF_BEZEICHNUNG"].ToString();
                    Global.Mgt.Custom01 = reader["PROJEKTNR"].ToString();
                    Global.Mgt.Custom02 = reader["PROJEKTBEZ"].ToString();
                    Global.Mgt.Customer = reader["KURZBEZEICHNUNG"].ToString();
                    Global.Mgt.Save(true);

                    // Global.Mgt is already saved when the reader is closed. The header then goes
                    // to Firebird through InsertOrUpdateOrderData.
                    reader.Close();
                    InsertOrUpdateOrderData(Global.Mgt.Offer);
                }
            }
        }

        #region Admin

        /// <summary>
        /// Starts MTadmin.exe from the application folder with " O=" followed by the offer key as
        /// its argument. An offer still on the dummy key shows a message instead, and nothing is
        /// started.
        /// </summary>
        public static void ShowAdmin()
        {
            if (Global.Mgt.Offer == FormOrders.GetDummyOrKey())
            {
                MessageBox.Show("Številka ponudbe ni definirana!");
                return;
            }

            string strProgram = Path.Combine(Global.Params.AppPath, "MTadmin.exe");
            // Process.Start returns without waiting for the program to finish.
            System.Diagnostics.Process.Start(strProgram, " O=" + Global.Mgt.Offer);
        }

        #endregion
        #endregion
    }
}
