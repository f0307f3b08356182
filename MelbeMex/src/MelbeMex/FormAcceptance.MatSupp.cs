/*
 * Links the current row of dgvMATERIALDOCLINE to MATSUPP and MATERIALS rows, and runs the line
 * save, delete and posting actions of FormAcceptance. GetDataFromMatSupp looks up a MATSUPP row by
 * MS_SUPP_NR or by MS_MAT_KEY for the value in textMD_SUPP and fills the row. When no row is
 * found, it leads through a material lookup to LookUpMaterials, InsertToMatSupp and
 * InsertToMatSupppFromDialog, which insert a MATSUPP row and then set its MS_O_UN and MS_FACT.
 * These methods read and write the row under the grid's CurrentCell, so that cell must stay on the
 * same row through the dialogs. The other handlers format grid cells, switch navigator buttons by
 * tab, save and delete lines with MDL_IDX renumbering, and post one document or, with Ctrl held,
 * all documents inside a single Firebird transaction carried by an FbCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex {
    /// <summary>
    /// Glavni form za material doc - dospelica, prevzemnica
    /// </summary>
    public partial class FormAcceptance : Form
    {
         #region MATSUPP
        /// <summary>
        /// Pridobi tudi iz tabele matsupp
        /// </summary>
        /// <param name="matSuppNr"></param>
        /// <param name="msMatKey"></param>
        private void GetDataFromMatSupp(string matSuppNr,string msMatKey ,bool importAcceptacne = false)
        {
            // Fills the current grid row from one MATSUPP row matched on MS_SUPP_KEY =
            // textMD_SUPP.Text and on matSuppNr, or on msMatKey when matSuppNr is null or empty. A
            // non-empty matSuppNr wins even if msMatKey is also given. With importAcceptacne true,
            // the row's price and discount cells keep their values. Any SystemException, including
            // Firebird errors and a missing CurrentCell, is shown in a message box and not thrown.
            try
            {
                // The using block disposes the connection on every exit, including the early
                // return after a cancelled lookup, so the explicit Close further down runs only on
                // the other paths.
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    FbCommand   cmd = null;
                    FbDataReader dr = null;

                    // Both lookups join MATERIALS so that MAT_KEY2 comes from the
                    // material itself.
                    if (!string.IsNullOrEmpty(matSuppNr))
                    {
                        // The search by supplier number uses an inner join, so a MATSUPP row whose
                        // MS_MAT_KEY has no MATERIALS row counts as not found.
                        cmd = new FbCommand("SELECT *  FROM MATSUPP  INNER JOIN MATERIALS ON (MATSUPP.MS_MAT_KEY = MATERIALS.MAT_KEY)  WHERE MS_SUPP_KEY = @SUPP_KEY and  MS_SUPP_NR = @SUPP_NR", conn);
                        cmd.Parameters.AddWithValue("@SUPP_KEY", textMD_SUPP.Text);
                        cmd.Parameters.AddWithValue("@SUPP_NR", matSuppNr);
                    }
                    else
                    {
                        // The search by material key uses a left join. A MATSUPP row is found even
                        // without a matching material, and MAT_KEY2 then reads as DBNull, which
                        // ToString turns into an empty string.
                        cmd = new FbCommand("SELECT *  FROM MATSUPP  LEFT JOIN MATERIALS ON (MATSUPP.MS_MAT_KEY = MATERIALS.MAT_KEY)  WHERE MS_SUPP_KEY = @SUPP_KEY and  MS_MAT_KEY = @MAT_KEY", conn);
                        cmd.Parameters.AddWithValue("@SUPP_KEY", textMD_SUPP.Text);
                        // A null msMatKey is sent as an empty string rather than a null parameter,
                        // so it matches only rows whose MS_MAT_KEY is empty.
                        cmd.Parameters.AddWithValue("@MAT_KEY", msMatKey ?? string.Empty);

                    }
                    dr = cmd.ExecuteReader();

                    // Only the first matching row is used. Any further rows for the same key are
                    // ignored.
                    if (dr.Read())
                    {
                        // The cell filled here is the opposite of the one searched by. A search by
                        // supplier number writes MS_MAT_KEY into MDL_MAT_KEY, and a search by
                        // material key writes MS_SUPP_NR into MDL_MAT_SUPP_NR.
                        if (!string.IsNullOrEmpty(matSuppNr))
                        {
                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value = dr["MS_MAT_KEY"].ToString();
                        }
                        else
                        {
                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value = dr["MS_SUPP_NR"].ToString();
                        }

                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MAT_DESC"].Value = dr["MS_MAT_DESC"].ToString();
                        // Price and the four discounts come from MATSUPP only outside import. Each
                        // is converted from its string form with MtConvert.StrToFloatCC.
                        if (!importAcceptacne)
                        {
                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value = MtConvert.StrToFloatCC(dr["MS_PRICE"].ToString());
                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value = MtConvert.StrToFloatCC(dr["MS_DISCOUNT"].ToString());
                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value = MtConvert.StrToFloatCC(dr["MS_DISCOUNT_2"].ToString());
                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value = MtConvert.StrToFloatCC(dr["MS_DISCOUNT_3"].ToString());
                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value = MtConvert.StrToFloatCC(dr["MS_DISCOUNT_4"].ToString());
                        }
                        // Unit and MAT_KEY2 are written in every found case, import or not.
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_O_UN"].Value = dr["MS_O_UN"].ToString();
                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MAT_KEY2"].Value = dr["MAT_KEY2"].ToString();

                    }
                    else 
                    {
                        //spremenljiva je tuki ker se po potrditvi poleg funkcije nadaljuje                        

                        DialogResult msgResult = MessageBoxes.ShowYesNo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Mst.MatNotExistConnectIt", "Šifra artikla ni najdena. Ali želite sami poiskati in povezati material?"));
                     
                        // Answering No leaves the row as it is and falls through to close the
                        // connection.
                        if (msgResult == DialogResult.Yes)
                        {
                            using (FormLookup lookupHelper = new FormLookup(LookupTypes.LookupMaterials))
                            {
                                // Only this lookup sets FilterLookUpMaterial. The material lookup
                                // opened in InsertToMatSupp does not set it.
                                lookupHelper.FilterLookUpMaterial = true;
                                if (lookupHelper.ShowDialog() == DialogResult.OK)
                                {
                                    // An OK with an empty KeyValue does nothing further.
                                    if (!string.IsNullOrEmpty(lookupHelper.KeyValue))
                                    {
                                        LookUpMaterials(matSuppNr, lookupHelper.KeyValue, lookupHelper.Description, lookupHelper.KeyValue2);
                                    }
                                }
                                else
                                {
                                    //takoj pri vnosu materiala sej to noce ded in javi med warn na prvo polje materialKey - (NAKUPNA_SIFRA_OSTALO_false) 
                                    //to ocitno in breja tako da to naredim da zbrise red ce naj bitjebral v velk....da ga zbrises in sele potlej select material ali pa da ga vnese mu da zato ker drgac nemorem vecgrede
                                    if (dgvMATERIALDOCLINE.CurrentCell.RowIndex == dgvMATERIALDOCLINE.RowCount - 2)
                                    {
                                        // This branch runs when the current row is the one just
                                        // above the grid's last row, given by RowCount - 2; in a
                                        // grid of 5 rows that is row index 3. The row is removed
                                        // from the binding source unless it is the grid's new row.
                                        // Focus then moves down by a simulated Down key, and
                                        // btnSaveLine is disabled.
                                        if (!dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentRow.Index].IsNewRow)
                                        {
                                            mATERIALDOCLINEBindingNavigator.BindingSource.RemoveCurrent();
                                        }
                                        SendKeys.Send("{Down}");

                                        btnSaveLine.Enabled = false;
                                    }
                                    else
                                    {
                                        // Otherwise the edit is cancelled, MDL_MAT_SUPP_NR is
                                        // cleared, and keystrokes are sent: one Left for each
                                        // character of MDL_MAT_KEY plus one, then a Backspace. For
                                        // an MDL_MAT_KEY of ABC12 that is six Left keys and one
                                        // Backspace. A DBNull key gives one Left and one
                                        // Backspace.
                                        dgvMATERIALDOCLINE.CancelEdit();
                                        dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_SUPP_NR"].Value = string.Empty;

                                        int len = 0;

                                        if (dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value != DBNull.Value)
                                        {
                                            len = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value.ToString().Length + 1;
                                            
                                            for (int i = 0; i < len; i++)
                                            {
                                                SendKeys.Send("{LEFT}");
                                            }
                                            SendKeys.Send("{BS}");

                                        }
                                        else
                                        {
                                            SendKeys.Send("{LEFT}");
                                            SendKeys.Send("{BS}");
                                        }
                                    }
                                    
                                    // After a cancelled lookup nothing is written to MATSUPP and
                                    // the row is not filled from the database.
                                    return;
                                }
                            }
                        }
                    }

                    conn.Close();
                    
                }
            }
            catch (SystemException ex)
            {
                // The method returns normally after the message, so the caller continues.
                MessageBoxes.ShowErrorException(ex);
            }

        }
        /// <summary>
        /// Odpre form GlavMatKEY in nastavi vrednosti na materialu
        /// </summary>
        /// <param name="matSuppNr"></param>
        /// <param name="matKey"></param>
        private void LookUpMaterials(string matSuppNr, string matKey, string description, string matKey2)
        {
            // Lets the user either link matSuppNr directly to the chosen material (Yes), or first
            // copy it in FormMaterials and link to the copy's key, description and second key
            // (No). Closing FormMaterials without OK inserts nothing. Errors raised by these
            // dialogs are shown by the catch below; InsertToMatSupp catches its own errors.
            try
            {
                DialogResult msgResult = MessageBoxes.ShowYesNo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.ConnectMaterial", "Želite vezati na izbrani material (Da) ali ustvariti kopijo materiala (Ne)?"));
                if (msgResult == DialogResult.Yes)
                {
                    InsertToMatSupp(matSuppNr, matKey, description, matKey2);
                }
                else
                {
                    using (FormMaterials FMat = new FormMaterials())
                    {
                        FMat.showCopyMaterial = true;
                        FMat.MatKey = matKey;
                        if (FMat.ShowDialog() == DialogResult.OK)
                        {
                            InsertToMatSupp(matSuppNr, FMat.SelectedMatKey, FMat.SelectedMatDesc, FMat.SelectedMatKey2);
                        }
                    }
                }
            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
            }

           
        }

        /// <summary>
        /// Puts matKey, description and, when not empty, matKey2 into the current row. It then
        /// creates the MATSUPP row for matSuppNr, lets the user pick the line's unit, and stores
        /// the unit and the conversion factor on that MATSUPP row. An empty matKey2 keeps the row's
        /// previous MAT_KEY2. When CheckMatSupp returns true and the user declines, a new material
        /// lookup starts instead, and this call ends with no unit or factor step. The nested
        /// LookUpMaterials may call this method again.
        /// </summary>
        private void InsertToMatSupp(string matSuppNr, string matKey, string description, string matKey2)
        {

            try
            {
                string loagMatKey = matKey;
                dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE. CurrentCell.RowIndex].Cells["MDL_MAT_KEY"].Value = matKey;
                dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MAT_DESC"].Value = description;
                if (!string.IsNullOrEmpty(matKey2))
                {
                    dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MAT_KEY2"].Value = matKey2;
                }
               

                // CheckMatSupp gets the trimmed textMD_SUPP value. When it returns true,
                // GetkMatSuppData fills the existing codes, their count and the supplier text
                // through ref arguments, and these go into the question shown to the user.
                if (MaterialHelper.CheckMatSupp(matKey,textMD_SUPP.Text.Trim()))
                {
                    //Naprej, naj se da nov material na enako šifro
                    string masupp_nr_or_key = string.Empty;
                    int masuppCount = 0;
                    string masupp_supp_key = string.Empty;
                    MaterialHelper.GetkMatSuppData(matKey, textMD_SUPP.Text.Trim(), ref masupp_nr_or_key, ref masuppCount, ref masupp_supp_key);
                    string message = string.Empty;
                    // A count of exactly 1 picks the singular wording. A count of 0 or more than
                    // one picks the plural.
                    if (masuppCount == 1)
                    {
                        message = "Na materialu {0} že obstaja dob. šifra materiala: {1} " + Environment.NewLine + " Dobavitelj: {2} {3} " + Environment.NewLine + " Ali želite nadaljevati?";
                        // Format arguments are {0} matKey, {1} the existing code or codes, {2} the
                        // trimmed textMD_SUPP value and {3} the supplier text returned by
                        // GetkMatSuppData.
                        message = string.Format(message, matKey, masupp_nr_or_key, textMD_SUPP.Text.Trim(), masupp_supp_key);
                    }
                    else
                    {
                        message = "Na materialu {0} že obstajajo dob. šifre materiala: {1} " + Environment.NewLine + " Dobavitelj: {2} {3} " + Environment.NewLine + " Ali želite nadaljevati?";
                        message = string.Format(message, matKey, masupp_nr_or_key, textMD_SUPP.Text.Trim(), masupp_supp_key);
                    }


                    DialogResult msgResult = MessageBoxes.ShowYesNo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Mst.MatExistInMatStoc", message));
                    if (msgResult == DialogResult.Yes)
                    {
                        InsertToMatSupppFromDialog(matSuppNr, matKey, description,matKey2);

                    }
                    else
                    {
                        // CellValue2.Value2 holds matKey only while this material lookup is open.
                        // It is reset to an empty string right after, whatever the dialog returns.
                        CellValue2.Value2 = matKey;
                        using (FormLookup lookupHelper = new FormLookup(LookupTypes.LookupMaterials))
                        {
                            if (lookupHelper.ShowDialog() == DialogResult.OK)
                            {
                                if (!string.IsNullOrEmpty(lookupHelper.KeyValue))
                                {        
                                    LookUpMaterials(matSuppNr, lookupHelper.KeyValue, lookupHelper.Description, lookupHelper.KeyValue2);
                                }
                            }
                        }
                        CellValue2.Value2 = string.Empty;
                       
                        // This return skips the unit lookup, both MATSUPP updates below and the
                        // closing Tab key.
                        return;
                    }
                    
                }
                else
                {
                    // With no existing entry reported, the MATSUPP row is inserted without asking.
                    InsertToMatSupppFromDialog(matSuppNr, matKey, description,matKey2);
                }


                // The material's MAT_O_UN is placed in CellValue2.Value2 before the unit lookup
                // opens and is not reset afterwards.
                string MatO_Un = GetMatOUn(loagMatKey);
                CellValue2.Value2 = MatO_Un;
                //Izberi enoto                
                using (FormLookup lookupHelper = new FormLookup(LookupTypes.LookupUnits))
                {
                    // Only an OK with a non-empty unit changes MDL_MAT_O_UN and MS_O_UN.
                    // Cancelling keeps the row's current unit, and that unit then decides the
                    // factor below.
                    if (lookupHelper.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(lookupHelper.KeyValue))
                        {

                            dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_O_UN"].Value = lookupHelper.KeyValue;

                            //To še daš v matsupp na material pol dales še if da se ti vpraša ali je factor 1 ali ne. 
                            CollectionParametersSql parameters = new CollectionParametersSql();
                            parameters.Add(new ParametriSql("MS_O_UN", lookupHelper.KeyValue));
                            parameters.Add(new ParametriSql("MS_MAT_KEY", loagMatKey));
                            parameters.Add(new ParametriSql("MS_SUPP_KEY", textMD_SUPP.Text));
                            parameters.Add(new ParametriSql("MS_SUPP_NR", matSuppNr));
                            // The UPDATE matches on MS_MAT_KEY, MS_SUPP_KEY and MS_SUPP_NR
                            // together. It therefore changes the row inserted above and any other
                            // row with the same three values.
                            string sql = @"UPDATE MATSUPP SET MS_O_UN = @MS_O_UN " + 
                                                            @" WHERE MS_MAT_KEY = @MS_MAT_KEY AND MS_SUPP_KEY = @MS_SUPP_KEY " + 
                                                            @" AND MS_SUPP_NR = @MS_SUPP_NR";

                            SqlFunc.ExecuteCmdSql(sql, parameters, false); 
                        }
                    }
                }
                // MAT_O_UN is read again and compared with the unit now in the row. The comparison
                // is exact, case-sensitive string equality. A DBNull cell reads as an empty
                // string, while a null cell value throws and ends in the catch.
                MatO_Un = GetMatOUn(loagMatKey);
                string MatDocLineUn = dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_MAT_O_UN"].Value.ToString();

                // When the units are the same, the factor is fixed at 1. For example, MAT_O_UN KOS
                // and line unit KOS store MS_FACT = 1.
                if (MatO_Un == MatDocLineUn)
                {

                    CollectionParametersSql parameters = new CollectionParametersSql();
                    parameters.Add(new ParametriSql("MS_FACT", 1));
                    parameters.Add(new ParametriSql("MS_MAT_KEY", loagMatKey));
                    parameters.Add(new ParametriSql("MS_SUPP_KEY", textMD_SUPP.Text));
                    parameters.Add(new ParametriSql("MS_SUPP_NR", matSuppNr));
                    string sql = @"UPDATE MATSUPP SET MS_FACT = @MS_FACT " +  
                                                        @" WHERE MS_MAT_KEY = @MS_MAT_KEY AND MS_SUPP_KEY = @MS_SUPP_KEY " + 
                                                        @" AND MS_SUPP_NR = @MS_SUPP_NR";

                    SqlFunc.ExecuteCmdSql(sql, parameters,false);
                }
                else
                {
                    // When the units differ, the user is asked for the factor, and the prompt
                    // shows MAT_O_UN/line unit, for example KG/PAK. Cancelling leaves MS_FACT as
                    // it was. On OK, the typed text goes through MtConvert.StrToFloatCC before it
                    // is stored.
                    string inputValue = string.Empty;
                    DialogResult result = InputBox.Show(this, VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.FactorInput", "Vnesite faktor pretvorbe"), string.Format(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.FactorPretvorbe", "Izbrali ste enoto različno od nastavljene naročilne enote. Vpišite faktor pretvorbe za {0}/{1}:"), MatO_Un, MatDocLineUn), ref inputValue, false);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        CollectionParametersSql parameters = new CollectionParametersSql();
                        parameters.Add(new ParametriSql("MS_FACT", MtConvert.StrToFloatCC(inputValue)));
                        parameters.Add(new ParametriSql("MS_MAT_KEY", loagMatKey));
                        parameters.Add(new ParametriSql("MS_SUPP_KEY", textMD_SUPP.Text));
                        parameters.Add(new ParametriSql("MS_SUPP_NR", matSuppNr));
                        string sql = @"UPDATE MATSUPP SET MS_FACT = @MS_FACT " +
                                                            @" WHERE MS_MAT_KEY = @MS_MAT_KEY AND MS_SUPP_KEY = @MS_SUPP_KEY " +
                                                            @" AND MS_SUPP_NR = @MS_SUPP_NR";

                        SqlFunc.ExecuteCmdSql(sql, parameters, false);
                    }
                }


                // A Tab keystroke is sent so that focus moves on from the edited cell.
                SendKeys.Send("{TAB}");
            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
            }
        }

        /// <summary>
        /// Inserts one MATSUPP row for the current grid row: material key, the trimmed textMD_SUPP
        /// value, matSuppNr, description, and the price and four discounts read from the row's
        /// MDL_PRICE and MDL_DISC1 to MDL_DISC4 cells. The column list and the parameter names
        /// added below must stay in step, because the statement's placeholders are built from the
        /// list. A failure, such as a database error or a null cell value, is shown here, and the
        /// caller carries on with its unit and factor steps.
        /// </summary>
        private void InsertToMatSupppFromDialog(string matSuppNr,string matKey, string description, string matKey2)
        {
            try
            {
                List<string> listImportFields = new List<string>();
                listImportFields.Add("MS_MAT_KEY");
                listImportFields.Add("MS_SUPP_KEY");
                listImportFields.Add("MS_SUPP_NR");
                listImportFields.Add("MS_PRICE");
                listImportFields.Add("MS_MAT_DESC");
                listImportFields.Add("MS_DISCOUNT");
                listImportFields.Add("MS_DISCOUNT_2");
                listImportFields.Add("MS_DISCOUNT_3");
                listImportFields.Add("MS_DISCOUNT_4");

                // Worked example of the two strings: the list joins to MS_MAT_KEY,MS_SUPP_KEY,...
                // Replacing each comma with ,@ and adding a leading @ gives
                // @MS_MAT_KEY,@MS_SUPP_KEY,..., one placeholder per column in the same order.
                string sqlInsert = @"INSERT INTO MATSUPP ( " + string.Join(",", listImportFields) + " )";
                string sqlValues = @" VALUES ( @" + string.Join(",", listImportFields).Replace(",", ",@") + " )";

                CollectionParametersSql parameters = new CollectionParametersSql();
                parameters.Add(new ParametriSql("MS_MAT_KEY", matKey));
                parameters.Add(new ParametriSql("MS_SUPP_KEY", textMD_SUPP.Text.Trim()));
                parameters.Add(new ParametriSql("MS_SUPP_NR", matSuppNr));
                // Cell values are read through ToString, so a null cell value throws and is caught
                // below.
                parameters.Add(new ParametriSql("MS_PRICE", MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_PRICE"].Value.ToString())));
                parameters.Add(new ParametriSql("MS_MAT_DESC", description));
                parameters.Add(new ParametriSql("MS_DISCOUNT", MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC1"].Value.ToString())));
                parameters.Add(new ParametriSql("MS_DISCOUNT_2", MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC2"].Value.ToString())));
                parameters.Add(new ParametriSql("MS_DISCOUNT_3", MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC3"].Value.ToString())));
                parameters.Add(new ParametriSql("MS_DISCOUNT_4", MtConvert.StrToFloatCC(dgvMATERIALDOCLINE.Rows[dgvMATERIALDOCLINE.CurrentCell.RowIndex].Cells["MDL_DISC4"].Value.ToString())));

                SqlFunc.ExecuteCmdSql(sqlInsert + sqlValues, parameters,false);
            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
            }
        }

        /// <summary>
        /// Returns MAT_O_UN for the material whose MAT_KEY equals matKey. It returns an empty
        /// string when no such material exists, when matKey is null and no material has an empty
        /// key, or after an error has been shown.
        /// </summary>
        private string GetMatOUn(string matKey)
        {
            try
            {
                string retVal = string.Empty;

                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    using (FbCommand cmd = new FbCommand("SELECT MAT_O_UN FROM MATERIALS WHERE MAT_KEY = @MAT_KEY", conn))
                    {
                        cmd.Parameters.AddWithValue("@MAT_KEY", matKey ?? string.Empty);
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                retVal = dr["MAT_O_UN"].ToString();
                            }
                            dr.Close();
                        }
                    }

                    conn.Close();
                }

                return retVal;
            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
                return String.Empty;
            }
        }
        #endregion

        /// <summary>
        /// The empty handler stops the grid from showing its default error dialog when a cell value
        /// cannot be formatted or committed, so such errors are silently ignored.
        /// </summary>
        private void dgvMATERIALDOCLINE_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ;
        }
        /// <summary>
        /// Changes only the displayed text; the bound values stay as they are. Column 0 is never
        /// formatted because of the index check, and null or empty values are left alone. Discounts
        /// and MDL_VALUE get two decimals, prices get two to four decimals, and MDL_QTY drops
        /// trailing zeros. double.Parse uses the current culture, and a value it cannot parse ends
        /// in the error message.
        /// </summary>
        private void dgvMATERIALDOCLINE_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > 0)
                {
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC1" ||
                            dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC2" ||
                            dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC3" ||
                            dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_DISC4" ||
                            dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_VALUE")
                    {
                        if (e.Value != null && e.Value.ToString() != "")
                        {
                            // Example: 12.5 shows as 12.50 and 1234 as 1,234.00 under a culture
                            // with comma grouping and a point as the decimal separator.
                            double val = double.Parse(e.Value.ToString());
                            e.Value = val.ToString("N2");
                        }
                    }
                    if (dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE_DISC" ||
                            dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_PRICE")
                    {
                        if (e.Value != null && e.Value.ToString() != "")
                        {
                            // The pattern 0,0.00## has two integer zero placeholders, so small
                            // values get a leading zero that the next step strips. 0.5 formats as
                            // 00.50 and shows as 0.50. 5 gives 05.00 and shows as 5.00. 12.3 gives
                            // 12.30 and is left unchanged.
                            e.Value = string.Format("{0:0,0.00##}", MtConvert.StrToFloatCC(e.Value.ToString()));
                            if (e.Value.ToString().Substring(0, 1) == "0")
                            {
                                e.Value = e.Value.ToString().Substring(1, (e.Value.ToString().Length - 1));
                            }
                        }
                    }
                    if(dgvMATERIALDOCLINE.Columns[e.ColumnIndex].DataPropertyName == "MDL_QTY") 
                    {
                         if (e.Value != null && e.Value.ToString() != "")
                        {
                            double val = double.Parse(e.Value.ToString());
                            // Example: 2.5000 shows as 2.5 and 3 shows as 3. A fourth decimal is
                            // rounded away, so 1.2346 shows as 1.235.
                            e.Value = val.ToString("0.###");
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #region Button navigacija
        /// <summary>
        /// Switching to tab 0 saves pending data through SaveData, then shows the document
        /// navigator and applies filterStatus again. Switching to tab 1 hides the navigator, shows
        /// lblMD_KEYValue in place of textMD_KEYValue and disables btnSaveLine. Other tab indexes
        /// change nothing, and the executed result of SaveData is ignored.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedIndex == 0)
                {
                    bool executed = false;
                    SaveData(false, out executed);
                    ShowButtonDocNavigator();
                    SetFilterForMaterialdDoc(filterStatus);
                }
                else if (tabControl1.SelectedIndex == 1)
                {
                    HideButtonDocNavigator();
                    textMD_KEYValue.Visible = false;
                    lblMD_KEYValue.Visible = true;
                    btnSaveLine.Enabled = false;
                }
            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
            }
        }

        private void ShowButtonDocNavigator()
        {
            btnNewToolStrip.Visible = true;
            btnSave.Visible = true;
            btnDelete.Visible = true;
            btnFirst.Visible = true;
            btnPrevious.Visible = true;
            bindingNavigatorSeparator.Visible = true;
            PositionItem.Visible = true;
            CountItem.Visible = true;
            bindingNavigatorSeparator1.Visible = true;
            btnNext.Visible = true;
            btnLast.Visible = true;
            bindingNavigatorSeparator2.Visible = true;
        }

        /// <summary>
        /// Reverses ShowButtonDocNavigator for every item except btnSave, which stays visible on
        /// both tabs.
        /// </summary>
        private void HideButtonDocNavigator()
        {
            btnNewToolStrip.Visible = false;
            btnSave.Visible = true;
            btnDelete.Visible = false;
            btnFirst.Visible = false;
            btnPrevious.Visible = false;
            bindingNavigatorSeparator.Visible = false;
            PositionItem.Visible = false;
            CountItem.Visible = false;
            bindingNavigatorSeparator1.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
            bindingNavigatorSeparator2.Visible = false;
        }
        #endregion
        #region Button saveLine deleteLine - funkcionalnost gumbov
        /// <summary>
        /// Shrani prevzemnico - gumb 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveLine_Click(object sender, EventArgs e)
        {
            SaveLine();
        }
        /// <summary>
        /// Shrani prevzemnico
        /// </summary>
        private void SaveLine()
        {
            // Saves through SaveData(false, ...) and discards its executed result. Errors are
            // shown here and are not passed on to the caller.
            try
            {
                bool executed = false;
                SaveData(false, out executed);
            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
            }
        }

        /// <summary>
        /// Izbriši line artikla
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteLine_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteMaterialDocLine();
            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the selected lines from the database and the grid, then
        /// renumbers MDL_IDX from 1 for the document's remaining lines. The grid position and cell
        /// are restored afterwards.
        /// </summary>
        private void DeleteMaterialDocLine()
        {
            try
            {
                DialogResult msgResult = MessageBoxes.ShowDelete();
                if (msgResult == DialogResult.Yes)
                {
                    // EndEdit commits a pending cell edit to the bound row before the row is read
                    // and saved.
                    dgvMATERIALDOCLINE.EndEdit();

                    DataRowView dataRowViewItem = (DataRowView)mATERIALDOCLINEBindingSource.Current;
                    if (dataRowViewItem == null)
                    {
                        return;
                    }
                    int MDL_ID = MtConvert.StrToInt(dataRowViewItem["MDL_ID"].ToString());

                    //Če je nov nič brat and rjusiž da kao sam posodeuje ne pa kao še to v sql izvead pa takuj
                    if (mATERIALDOCLINEBindingSource.Position == dgvMATERIALDOCLINE.RowCount - 1)
                    {
                        // A binding position equal to RowCount - 1 is the grid's last row. For a
                        // grid showing 4 rows, position 3 returns here before anything is saved or
                        // deleted.
                        return;
                    }

                    // Column, row and binding position are captured before saving so that the same
                    // cell can be selected again after each save. With no current cell, all three
                    // stay 0.
                    int columnIndex = 0;
                    int rowIndex = 0;
                    int pos = 0;        //to da mam tko natacno kje je position traka ker imam v bindingsource done da mi takuj poračuna znesek

                    if (dgvMATERIALDOCLINE.CurrentCell != null)
                    {
                        columnIndex = dgvMATERIALDOCLINE.CurrentCell.ColumnIndex;
                        rowIndex = dgvMATERIALDOCLINE.CurrentCell.RowIndex;

                        pos = mATERIALDOCLINEBindingSource.Position;
                    }

                    // Each save below is wrapped in enabling and then disabling btnSaveLine, which
                    // leaves the button disabled. This first save stores pending edits before any
                    // row is deleted.
                    btnSaveLine.Enabled = true;
                    SaveLine();
                    btnSaveLine.Enabled = false;
                    mATERIALDOCLINEBindingSource.Position = pos;
                    dgvMATERIALDOCLINE.CurrentCell = dgvMATERIALDOCLINE[columnIndex, rowIndex];

                    // Every selected row is deleted, not only the current one. The grid's new row
                    // is skipped.
                    foreach (DataGridViewRow row in dgvMATERIALDOCLINE.SelectedRows)
                    {
                        // Each pass deletes the selected row by its own ID and removes that row
                        // from the binding source.
                        if (row.IsNewRow)
                        {
                            continue;
                        }
                        DataRowView rowItem = (DataRowView)row.DataBoundItem;
                        SqlFunc.ExecuteCmdSql("DELETE FROM MATERIALDOCLINE WHERE MDL_ID  = " + MtConvert.StrToInt(rowItem["MDL_ID"].ToString()));
                        mATERIALDOCLINEBindingNavigator.BindingSource.Remove(rowItem);
                    }

                    

                    // AcceptChanges removes the rows taken out above from the table's change
                    // tracking, since the DELETE statements have already removed their database
                    // rows.
                    dsMaterials.MATERIALDOCLINE.AcceptChanges();

                    btnSaveLine.Enabled = true;
                    SaveLine();
                    btnSaveLine.Enabled = false;

                    // Renumbers the current document's remaining lines from 1, in the order Select
                    // returns them. For example, after deleting the second of four lines, MDL_IDX
                    // becomes 1, 2, 3. The save after the loop writes the new indexes.
                    int index = 1;
                    DataRowView rowView = (DataRowView)mATERIALDOCBindingSource.Current;
                    foreach (DataRow itemRow in dsMaterials.MATERIALDOCLINE.Select("MDL_MD_ID = " + rowView["MD_ID"]))
                    {
                        itemRow["MDL_IDX"] = index;
                        index++;

                    }

                    btnSaveLine.Enabled = true;
                    SaveLine();
                    btnSaveLine.Enabled = false;

                    // Position and cell are set again after the last save, and totals are then
                    // recalculated for the remaining lines only.
                    mATERIALDOCLINEBindingSource.Position = pos;
                    dgvMATERIALDOCLINE.CurrentCell = dgvMATERIALDOCLINE[columnIndex, rowIndex];

                    CalculateTotal();

                    btnSaveLine.Enabled = false;
                }

            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
            }
        }

        #endregion
        #region prevzem - execture
        /// <summary>
        /// Holding Ctrl alone while clicking posts documents through ExecuteAll. A plain click, or
        /// Ctrl together with another modifier, posts only the current document through ExecuteOne.
        /// Both paths open their own connection and transaction, pass them to the work through one
        /// FbCommand, commit, refresh the form and dispose the connection in finally. Any
        /// SystemException, including one rethrown after rollback, ends in the message box at the
        /// bottom.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {

                //ce drzis
                if (Control.ModifierKeys == Keys.Control)
                {
                    // The Ctrl path asks its question before any connection is opened, so
                    // answering No does nothing.
                    DialogResult msgResult = MessageBoxes.ShowYesNo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.ExecuteAllAcceptance", "Želite izvesti VSE še ne izvedene prevzeme?"));
                    if (msgResult == DialogResult.Yes)
                    {
                        FbConnection conn = new FbConnection(Global.DB.ConnectionString);
                        FbCommand cmd = null;

                        cmd = new FbCommand("", conn);
                        cmd.Connection.Open();
                        FbTransaction tr = cmd.Connection.BeginTransaction();
                        cmd.Transaction = tr;
                        try
                        {
                            try
                            {
                                // ExecuteAll gets false and the shared command, so each of its
                                // statements runs in transaction tr and commits or rolls back with
                                // it.
                                ExecuteAll(false, cmd);
                                tr.Commit();
                                // The three handlers are detached around SetEnabledPrevzeto, so
                                // none of them can fire while it runs, and are attached again
                                // right after.
                                this.dgvMATERIALDOCLINE.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                                this.textMD_SUPP.Button.Click -= new System.EventHandler(this.textMD_SUPP_Click);
                                this.dgvMATERIALDOCLINE.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);
                                SetEnabledPrevzeto();
                                this.dgvMATERIALDOCLINE.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                                this.textMD_SUPP.Button.Click += new System.EventHandler(this.textMD_SUPP_Click);
                                this.dgvMATERIALDOCLINE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);

                                // After the commit both tables are reloaded. filterStatus becomes
                                // 1=1, which matches every document. EnforceConstraints is
                                // switched off before the lines are refilled, and the grid is
                                // bound again to mATERIALDOCLINEBindingSource through the
                                // FK_MATERIALDOCLINE relation.
                                mATERIALDOCTableAdapter.FillBySuppAcceptance(dsMaterials.MATERIALDOC);
                                filterStatus = "1=1";
                                SetFilterForMaterialdDoc(filterStatus);
                                dsMaterials.EnforceConstraints = false;
                                mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
                                mATERIALDOCLINETableAdapter.FillBySuppMat(dsMaterials.MATERIALDOCLINE);
                                dgvMATERIALDOCLINE.DataSource = mATERIALDOCLINEBindingSource;
                                BtnExecuteDisable();
                                CalculateTotal();

                                // Selecting tab 0 raises tabControl1_SelectedIndexChanged when the
                                // tab actually changes, which saves and applies the filter again.
                                tabControl1.SelectedIndex = 0;
                            }
                            catch
                            {
                                // Any failure undoes every posting. The exception is passed on
                                // so that a message is shown.
                                tr.Rollback();
                                throw;
                            }
                        }
                        finally
                        {
                            // Disposing the connection in finally closes it after both commit and
                            // failure.
                            cmd.Connection.Dispose();
                        }
                    }                   
                }
                else
                {
                    // This path opens the connection and transaction before ExecuteOne asks its
                    // question, so a No answer still opens and commits an empty transaction.
                    FbConnection conn = new FbConnection(Global.DB.ConnectionString);
                    FbCommand cmd = null;

                    cmd = new FbCommand("", conn);
                    cmd.Connection.Open();
                    FbTransaction tr = cmd.Connection.BeginTransaction();
                    cmd.Transaction = tr;
                    try
                    {
                        try
                        {
                            // The form is refreshed only when ExecuteOne reports a posting. The
                            // commit before it runs either way.
                            bool executed = ExecuteOne(cmd);
                            tr.Commit();
                            if (executed)
                            {
                                mATERIALDOCTableAdapter.FillBySuppAcceptance(dsMaterials.MATERIALDOC);
                                SetFilterForMaterialdDoc(filterStatus);
                                // With the filter MD_STATUS = 0 the document list moves to its
                                // last row. Otherwise it returns to Pos, the position that
                                // ExecuteOne took from UpdateHeader.
                                if (filterStatus == "MD_STATUS = 0")
                                {
                                    mATERIALDOCBindingSource.MoveLast();
                                }
                                else
                                {
                                    mATERIALDOCBindingSource.Position = Pos;
                                }

                                this.dgvMATERIALDOCLINE.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                                this.textMD_SUPP.Button.Click -= new System.EventHandler(this.textMD_SUPP_Click);
                                this.dgvMATERIALDOCLINE.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);
                                SetEnabledPrevzeto();
                                dgvMATERIALDOCLINE.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                                this.textMD_SUPP.Button.Click += new System.EventHandler(this.textMD_SUPP_Click);
                                this.dgvMATERIALDOCLINE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);
                            }
                        }
                        catch
                        {
                            tr.Rollback();
                            throw;
                        }
                    }
                    finally
                    {
                        cmd.Connection.Dispose();
                    }
                }
            }
            catch (SystemException msg)
            {
                MessageBoxes.ShowErrorException(msg);
            }                        
        }

        /// <summary>
        /// Asks for confirmation, saves the lines, then posts the current MATERIALDOC row through
        /// InsertToMatStock with its MD_ID and MD_COSTS on the caller's command and transaction.
        /// UpdateHeader runs with 1 only when InsertToMatStock sets executed, and its result
        /// becomes Pos. Returns false when the user answers No.
        /// </summary>
        private bool ExecuteOne(FbCommand cmd)
        {
            bool executed = false;
            DialogResult msgResult = MessageBoxes.ShowYesNo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.ExecuteAcceptance", "Želite izvesti prevzem?"));
            if (msgResult == DialogResult.Yes)
            {
                SaveLine();

                DataRowView rowView = (DataRowView)mATERIALDOCBindingSource.Current;

                InsertToMatStock(false, rowView["MD_ID"].ToString(), MtConvert.StrToFloatCC(rowView["MD_COSTS"].ToString()), "", ref executed, cmd);
                if (executed)
                {
                    Pos = UpdateHeader(rowView, 1, cmd:cmd);
                }
            }
            return executed;
        }
        #endregion
    }
}
