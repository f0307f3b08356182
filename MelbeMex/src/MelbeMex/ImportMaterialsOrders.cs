/*
 * Copies the materials of a listing session, summed per material from LISTELEMENTS, into material
 * order detail rows (MATORDERDET) or material document lines (MATERIALDOCLINE), or in Insert
 * optionally into an in-memory DataTable. Import lets the user pick an order in a lookup dialog
 * and stops if a MATERIALDOC already carries that order number. It then builds an INSERT whose
 * columns depend on the import type and walks each material, inserting a row or, when the material
 * is already under the target key, asking whether to add another record or add the quantity.
 * Insert does the same for material orders, using the order in CellValue1 and a given or new
 * session. The static _lastIdx counter and CellValue1.OR_ORDER_NR are shared state that Import and
 * Insert set before the row helpers read them.
 */
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using VelraLin;
using VelraLin.LanguageSupport;
namespace MelbeMex
{
    /// <summary>
    /// Static class, so _lastIdx and dataTable are shared by every caller and every call, and one
    /// import must finish before the next begins using them.
    /// </summary>
    public  static  class ImportMaterialsOrders
    {
        /// <summary>
        /// Running value for MOD_IDX and MDL_IDX: Import and Insert seed it from their lastIdx
        /// argument, each inserted or buffered row takes the current value and then increments it,
        /// and Insert resets it to 0 in its finally block.
        /// </summary>
        public static int _lastIdx = 0;
        /// <summary>
        /// Filled by Insert only when addToTable is true; GenerateTable replaces it at the start of
        /// every Insert call, so callers must read its rows after that Insert returns and before
        /// the next one.
        /// </summary>
        public static DataTable dataTable = new DataTable();

        /// <summary>
        /// Returns false when the chosen order already has a material document or a SystemException
        /// is caught, and true otherwise, including when the lookup is cancelled. What Key holds
        /// depends on the type: an MO_KEY for Order, an MD_ID as text for Debiting and Reservation,
        /// and for MatDelNaloga it is replaced by the ID of the document created here. md_key
        /// receives the order number and md_text the document text from SetMdText.
        /// </summary>
        public static bool Import(string Key, ProgressBar progressBar1, int lastIdx, ImportTypeMaterialsOrders _ImportTypeMaterialsOrders, ref string md_text, ref string md_key)
        {
            // Created closed; the helper methods and the open step before the readers open it when
            // needed, and the finally block disposes it on every exit.
            FbConnection connect = new FbConnection(Global.DB.ConnectionString);
            try
            {
                // Seeded before any row is written because InsertMatOrderDet and
                // InsertMaterialDocLine both take their index from this shared field.
                _lastIdx = lastIdx;
                using (FormLookup lookup = new FormLookup(LookupTypes.LookupOrders))
                {
                    // Restricts the lookup to orders whose OR_DATE_END_OR is null, together with
                    // the conditions on OR_KEY and OR_ORDER_NR.
                    lookup.Filter = " (OR_KEY <> NULL OR OR_KEY <> '')  AND  (OR_ORDER_NR <> NULL OR OR_ORDER_NR <> '' ) AND  (OR_DATE_END_OR is NULL )";
                    progressBar1.Visible = true;
                    progressBar1.Maximum = 100;
                    // Progress is shown on a fixed 0 to 100 scale until the rows are counted, when
                    // the maximum is replaced by the row count.
                    progressBar1.Value = 20;
                    // A cancelled dialog or an empty KeyValue skips all work and reaches the final
                    // return true, so the caller cannot tell a cancel from a finished import.
                    if (lookup.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(lookup.KeyValue))
                    {
                        md_key = lookup.OrOrderNr;
                        // Stored in the shared CellValue1 because InsertMaterialDocLine reads
                        // MDL_ORDER_NR from there rather than taking it as a parameter.
                        CellValue1.OR_ORDER_NR = lookup.OrOrderNr;

                        // Checked for every import type, using a separate connection. Since the
                        // MatDelNaloga branch creates a MATERIALDOC with MD_KEY equal to this
                        // order number, running any import again for the same order stops here.
                        if (CheckOrderInMaterialDoc(lookup.OrOrderNr))
                        {
                            // Both texts come from the language resources, with the second
                            // argument used as fallback text when no translation is found.
                            string info = LangSupp.Data.LoadString("Msg.Order", "Nalog");
                            string info2 = LangSupp.Data.LoadString("Msg.OrderExist", "že obstaja v razknjžibi zato vnos ni mogoč!");
                            MessageBoxes.ShowInfo(info + " " + lookup.OrOrderNr + " " + info2);
                            progressBar1.Visible = false;
                            // The finally block still runs after this return, hiding the bar again
                            // and disposing the connection.
                            return false;
                        }
                        progressBar1.Value = 50;
                        // The PrintData built from the order key supplies the SessionID that
                        // selects the LISTELEMENTS rows; it is disposed only after every row has
                        // been processed.
                        using (PrintData exportParser = new PrintData(lookup.KeyValue))
                        {
                            string sqlFields = string.Empty;
                            string sqlValues = string.Empty;
                            // The same names serve as column names and, with an @ prefix, as
                            // parameter names, so the parameters each insert helper adds must
                            // match this list exactly.
                            List<string> list = new List<string>();
                            // Order type: 17 MATORDERDET columns, matching the 17 parameters
                            // InsertMatOrderDet adds in the same names.
                            if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Order)
                            {
                                list.Add("MOD_MO_KEY");
                                list.Add("MOD_SUPP");
                                list.Add("MOD_MAT");
                                list.Add("MOD_IDX");
                                list.Add("MOD_QTY");
                                list.Add("MOD_QTY_ORDER");
                                list.Add("MOD_QTY_CALC");
                                list.Add("MOD_PRICE");
                                list.Add("MOD_DISC1");
                                list.Add("MOD_DISC2");
                                list.Add("MOD_DISC3");
                                list.Add("MOD_DISC4");
                                list.Add("MOD_ADDCHGP");
                                list.Add("MOD_SUPP_COST") ;
                                list.Add("MOD_DESCS") ;
                                list.Add("MOD_MAT_SUPP_NR") ;
                                list.Add("MOD_PRICE_CALC") ;
                                sqlFields = "INSERT INTO MATORDERDET ( " + string.Join(",", list) + " )";
                                // Turns the column list into parameter placeholders: for the list
                                // A, B, C the join gives "A,B,C", the replace gives "A,@B,@C", and
                                // the result is " VALUES ( @A,@B,@C )".
                                sqlValues = " VALUES ( @" + string.Join(",", list).Replace(",", ",@") + " )";
                            }
                            else if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Debiting || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Reservation)
                            {

                                // Five line columns for both document types; MDL_PRICE is added
                                // only for Debiting, which matches InsertMaterialDocLine adding a
                                // price parameter for Debiting and MatDelNaloga but not for
                                // Reservation.
                                list.Add("MDL_MD_ID");
                                list.Add("MDL_MAT_KEY");
                                list.Add("MDL_IDX");
                                list.Add("MDL_ORDER_NR");
                                list.Add("MDL_QTY");
                                if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Debiting)
                                {
                                    list.Add("MDL_PRICE");
                                }
                                sqlFields = "INSERT INTO MATERIALDOCLINE ( " + string.Join(",", list) + " )";
                                sqlValues = " VALUES ( @" + string.Join(",", list).Replace(",", ",@") + " )";
                            }
                            else if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.MatDelNaloga)
                            {
                                // MatDelNaloga first creates the document header itself: MD_KEY is
                                // the order number, with type 5, status 0 and the current time.
                                list.Add("MD_KEY");
                                list.Add("MD_TYPE");
                                list.Add("MD_STATUS");
                                list.Add("MD_DATE");
                                sqlFields = "INSERT INTO MATERIALDOC ( " + string.Join(",", list) + " )";
                                sqlValues = " VALUES ( @" + string.Join(",", list).Replace(",", ",@") + " )";
                                CollectionParametersSql pars1 = new CollectionParametersSql();
                                pars1.Add(new ParametriSql("MD_KEY", lookup.OrOrderNr));
                                pars1.Add(new ParametriSql("MD_TYPE", 5));
                                pars1.Add(new ParametriSql("MD_STATUS", 0));
                                pars1.Add(new ParametriSql("MD_DATE", DateTime.Now));
                                // The header must exist before the lookup below, because
                                // GetMD_IDByKey finds its ID by the order number just stored as
                                // MD_KEY.
                                SqlFunc.ExecuteCmdSqlWithConnect(sqlFields + sqlValues, pars1, connect);
                                // The ID is read by the order number just stored as MD_KEY. If no
                                // row is found it is 0.
                                int i = GetMD_IDByKey(lookup.OrOrderNr, connect);
                                // Key is reassigned so the duplicate check, the line inserts and
                                // the quantity update below all use the new document's ID; being a
                                // by-value parameter, the caller's value is not changed.
                                Key = i.ToString();
                                // Unless the database sets MD_TEXT on insert, the new header has
                                // no text yet, so SetMdText builds md_text from the order, its
                                // customer and its subject.
                                SetMdText(i, lookup.KeyValue, ref md_text, connect);
                                CollectionParametersSql pars2 = new CollectionParametersSql();
                                pars2.Add(new ParametriSql("MD_TEXT", md_text));
                                pars2.Add(new ParametriSql("MD_ID", i));
                                // Writes md_text into the header; if SetMdText found text already
                                // present it leaves md_text as the caller passed it, and that
                                // value is written.
                                SqlFunc.ExecuteCmdSqlWithConnect("UPDATE MATERIALDOC SET MD_TEXT = @MD_TEXT WHERE MD_ID = @MD_ID", pars2, connect);
                                // The header columns are replaced by the six line columns,
                                // including MDL_PRICE, used for every line of this document.
                                list.Clear();
                                list.Add("MDL_MD_ID");
                                list.Add("MDL_MAT_KEY");
                                list.Add("MDL_IDX");
                                list.Add("MDL_ORDER_NR");
                                list.Add("MDL_QTY");
                                list.Add("MDL_PRICE");
                                sqlFields = "INSERT INTO MATERIALDOCLINE ( " + string.Join(",", list) + " )";
                                sqlValues = " VALUES ( @" + string.Join(",", list).Replace(",", ",@") + " )";
                            }
                            // One dialog object is created per duplicate material; this variable
                            // just holds the latest one.
                            CustomMessageBox message = null;
                            // Opened here because the two readers below use FbCommand directly
                            // rather than a helper that opens the connection.
                            if (connect.State == System.Data.ConnectionState.Closed)
                            {
                                connect.Open();
                            }

                            if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Debiting || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Reservation)
                            {
                                // Key is parsed as the MD_ID of an existing document; md_text is
                                // filled only when that document has no text yet. MatDelNaloga
                                // already did this above.
                                SetMdText(MtConvert.StrToInt(Key), lookup.KeyValue, ref md_text, connect);
                            }

                            else if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Order)
                            {
                                // For Order, Key is the MO_KEY; its MO_ID, or 0 when no MATORDER
                                // row has that key, is what gets passed to SetMdText as the ID to
                                // read.
                                int mo_id = GetMatOrderId(Key, connect);
                                SetMdText(mo_id, lookup.KeyValue, ref md_text, connect);
                            }
                            // dr yields one row per material with QTY_ORDER summed over the
                            // session's matching elements; it stays open while the count query and
                            // the per-row helpers run on the same connection.
                            var command = new FbCommand(GetDataFromListElements(exportParser.SessionID), connect);
                            FbDataReader dr = command.ExecuteReader();
                            command = new FbCommand(GetCountDataFromListElements(exportParser.SessionID), connect);
                            // The count query groups by material, so it returns one row per
                            // material; counting its rows, not reading cou, gives the number of
                            // rows dr will yield. For 5 elements over 2 materials, Maximum becomes
                            // 2.
                            FbDataReader dr2 = command.ExecuteReader();
                            int numberOfValues = 0;
                            while (dr2.Read())
                            {
                                numberOfValues++;
                            }
                            progressBar1.Maximum = numberOfValues;
                            progressBar1.Value = 0;

                            // Here the flag means the material is already stored under the target
                            // key; it is reset at the end of each row.
                            bool addToTable = false;
                            while (dr.Read())
                            {

                                // Both queries share the session and filter, so the bar reaches
                                // Maximum on the last row of dr.
                                progressBar1.Value += 1;
                                if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Order)
                                {
                                    // Order: looks for a MATORDERDET row with this MO key and
                                    // material.
                                    addToTable = MatExist(Key, dr["MAT1_KEY"].ToString(), connect);
                                }
                                else if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Debiting || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Reservation || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.MatDelNaloga)
                                {
                                    // Document types: looks for a MATERIALDOCLINE row with this
                                    // document ID and material; Key is parsed to an integer for
                                    // the query.
                                    addToTable = MatExistMaterialDocLine(MtConvert.StrToInt(Key), dr["MAT1_KEY"].ToString(), connect);
                                }
                                if (addToTable == true)
                                {

                                    // Two-button choice per duplicate material: AddRecord inserts
                                    // a further row, and any other ButtonAction takes the
                                    // quantity-adding branch below.
                                    message = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons);
                                    string msg = LangSupp.Data.LoadString("Msg.Material", "Material:") + " " + MaterialHelper.GetMatDescWithKey(dr["MAT1_KEY"].ToString()) + " " + LangSupp.Data.LoadString("Msg.AlreadyExist", "že obstaja.");
                                    string msg2 = LangSupp.Data.LoadString("Msg.RecordOrQuantity", "Ali želite dodati svoj zapis ali prišteti količino?");
                                    message.Message = msg + Environment.NewLine + msg2;
                                    message.Btn1Text = LangSupp.Data.LoadString("CustomMessageBoxMaterialno.btnRecord", "Dodaj zapis");
                                    message.Btn1Tag = ButtonActions.AddRecord;
                                    message.Btn2Text = LangSupp.Data.LoadString("CustomMessageBoxMaterialno.btnQuantity", "Prištej");
                                    message.Btn2Tag = ButtonActions.AddQuantity;
                                    message.ShowDialog();
                                    if (message.ButtonAction == ButtonActions.AddRecord)
                                    {
                                        if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Order)
                                        {
                                            InsertMatOrderDet(connect, sqlFields, sqlValues, dr, Key);
                                        }
                                        else if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Debiting || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Reservation || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.MatDelNaloga)
                                        {
                                            InsertMaterialDocLine(connect, sqlFields, sqlValues, dr, Key, _ImportTypeMaterialsOrders);
                                        }
                                    }

                                    else
                                    {
                                        CollectionParametersSql pars = new CollectionParametersSql();
                                        if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Order)
                                        {
                                            // Adds the session quantity to the stored MOD_QTY and
                                            // rounds up to three decimals: 1.2 plus 0.0004 gives
                                            // 1.2004, times 1000 is 1200.4, the ceiling is 1201,
                                            // so 1.201 is stored.
                                            double modQty = MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString());
                                            modQty += GetModQty(Key, dr["MAT1_KEY"].ToString(), connect);
                                            modQty = Math.Ceiling(modQty * 1000.0) / 1000.0;
                                            pars.Add(new ParametriSql("MOD_QTY", modQty));
                                            pars.Add(new ParametriSql("MOD_MO_KEY", Key));
                                            pars.Add(new ParametriSql("MOD_MAT", dr["MAT1_KEY"].ToString()));
                                            pars.Add(new ParametriSql("MOD_QTY_ORDER", modQty));
                                            pars.Add(new ParametriSql("MOD_QTY_CALC", modQty));
                                            // Sets all three quantity columns to the sum; the
                                            // WHERE clause covers every MATORDERDET row with this
                                            // order key and material, including rows added earlier
                                            // with AddRecord.
                                            SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATORDERDET SET MOD_QTY = @MOD_QTY,  MOD_QTY_ORDER = @MOD_QTY_ORDER, MOD_QTY_CALC = @MOD_QTY_CALC  WHERE MOD_MO_KEY = @MOD_MO_KEY AND  MOD_MAT = @MOD_MAT", pars, connect);
                                        }
                                        else if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Debiting || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Reservation || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.MatDelNaloga)
                                        {
                                            // The document-line sum is not rounded: a stored 2
                                            // plus a session quantity of 3.5 becomes 5.5.
                                            double mdlQty = MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString());
                                            mdlQty += GetMatDocLineQty(MtConvert.StrToInt(Key), dr["MAT1_KEY"].ToString(), connect);
                                            pars.Add(new ParametriSql("MDL_QTY", mdlQty));
                                            pars.Add(new ParametriSql("MDL_MD_ID", Key));
                                            pars.Add(new ParametriSql("MDL_MAT_KEY", dr["MAT1_KEY"].ToString()));
                                            // Only MDL_QTY changes; index, order number and price
                                            // of the existing line stay as they were.
                                            SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATERIALDOCLINE SET MDL_QTY = @MDL_QTY  WHERE MDL_MD_ID = @MDL_MD_ID AND  MDL_MAT_KEY = @MDL_MAT_KEY", pars, connect);
                                        }
                                    }
                                }
                                else
                                {
                                    // No existing row for this material, so it is inserted without
                                    // asking the user.
                                    if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Order)
                                    {
                                        InsertMatOrderDet(connect, sqlFields, sqlValues, dr, Key);
                                    }
                                    else if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Debiting || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Reservation || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.MatDelNaloga)
                                    {
                                        InsertMaterialDocLine(connect, sqlFields, sqlValues, dr, Key, _ImportTypeMaterialsOrders);
                                    }
                                }
                                // Reset so the next row's result comes only from its own lookup.
                                addToTable = false;
                            }
                        }
                    }
                }
                // Reached after a full import and also after a cancelled lookup.
                return true;
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
                return false;
            }
            finally
            {
                // Runs on every exit, so the bar is hidden and the connection disposed whether the
                // import finished, was refused or failed.
                progressBar1.Visible = false;
                connect.Dispose();
                connect = null;
            }
        }

        /// <summary>
        /// Inserts one MATORDERDET row for the current material of dr, with supplier terms from the
        /// material's first MATSUPP row. Errors are shown and swallowed, so the caller's loop goes
        /// on with the next material.
        /// </summary>
        private static void InsertMatOrderDet(FbConnection connect, string sqlFields, string sqlValues, FbDataReader dr, string moKey)
        {
            try
            {
                // Placeholder only; GetSupplier replaces it through the ref parameter with a new
                // instance holding the supplier's values.
                SupplierData supplierData = new SupplierData();
                CollectionParametersSql pars = new CollectionParametersSql();
                pars.Add(new ParametriSql("MOD_MO_KEY", moKey));
                pars.Add(new ParametriSql("MOD_SUPP", GetSupplier(dr["MAT1_KEY"].ToString(), connect, ref supplierData)));
                pars.Add(new ParametriSql("MOD_MAT", dr["MAT1_KEY"].ToString()));
                // Post-increment: with _lastIdx at 4 this row gets 4 and the counter becomes 5.
                // Unlike InsertMaterialDocLine there is no step from 0 to 1, so the first row can
                // get 0.
                pars.Add(new ParametriSql("MOD_IDX", _lastIdx++));
                // A positive supplier factor divides MOD_QTY only, after rounding: 10.0004 rounds
                // up to 10.001 and with factor 2 becomes 5.0005, which is not rounded again. With
                // no MATSUPP row the factor is 0 and the rounded quantity is used unchanged.
                if (supplierData.Factor > 0)
                {
                    pars.Add(new ParametriSql("MOD_QTY", Math.Ceiling(MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString()) * 1000.0) / 1000.0 / supplierData.Factor));
                }
                else
                {
                    pars.Add(new ParametriSql("MOD_QTY", Math.Ceiling(MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString()) * 1000.0) / 1000.0));
                }
                // MOD_QTY_ORDER and MOD_QTY_CALC always take the rounded session quantity without
                // the factor.
                pars.Add(new ParametriSql("MOD_QTY_ORDER", Math.Ceiling(MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString()) * 1000.0) / 1000.0));
                pars.Add(new ParametriSql("MOD_QTY_CALC", Math.Ceiling(MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString()) * 1000.0) / 1000.0));
                pars.Add(new ParametriSql("MOD_PRICE", supplierData.Price));
                pars.Add(new ParametriSql("MOD_DISC1", supplierData.Discount));
                pars.Add(new ParametriSql("MOD_DISC2", supplierData.Discount2));
                pars.Add(new ParametriSql("MOD_DISC3", supplierData.Discount3));
                pars.Add(new ParametriSql("MOD_DISC4", supplierData.Discount4));
                pars.Add(new ParametriSql("MOD_ADDCHGP", supplierData.AddChargePercent));
                pars.Add(new ParametriSql("MOD_SUPP_COST", supplierData.SuppliersCost));
                // Reads the material's MAT_DESCS through Material.ReadString with an empty
                // default.
                pars.Add(new ParametriSql("MOD_DESCS", Material.ReadString(dr["MAT1_KEY"].ToString(), "MAT_DESCS", "", false)));
                pars.Add(new ParametriSql("MOD_MAT_SUPP_NR", supplierData.SuppNr));
                pars.Add(new ParametriSql("MOD_PRICE_CALC", supplierData.PriceCalc));
                SqlFunc.ExecuteCmdSqlWithConnect(sqlFields + sqlValues, pars, connect);
            }
            catch (SystemException exception)
            {
                // Shown but not rethrown, so a failed row leaves the row counter already advanced
                // and the loop continues.
                MessageBoxes.ShowErrorException(exception);
            }
        }

        /// <summary>
        /// Inserts one MATERIALDOCLINE row for the current material of dr under the document ID in
        /// moKey. A non-numeric moKey makes Convert.ToInt32 throw a FormatException, which the
        /// catch shows and swallows.
        /// </summary>
        public static void InsertMaterialDocLine(FbConnection connect, string sqlFields, string sqlValues, FbDataReader dr, string moKey, ImportTypeMaterialsOrders _ImportTypeMaterialsOrders)
        {
            try
            {
                // Makes line indices start at 1 when the caller seeded the counter with 0; a
                // counter already above 0 is used as it is.
                if (_lastIdx == 0) { _lastIdx = 1; }

                CollectionParametersSql pars = new CollectionParametersSql();
                pars.Add(new ParametriSql("MDL_MD_ID", Convert.ToInt32(moKey)));
                pars.Add(new ParametriSql("MDL_MAT_KEY", dr["MAT1_KEY"].ToString()));
                pars.Add(new ParametriSql("MDL_IDX", _lastIdx++));
                // The order number comes from CellValue1, which Import sets to the picked order.
                pars.Add(new ParametriSql("MDL_ORDER_NR", CellValue1.OR_ORDER_NR));
                // Unlike the MATORDERDET path, the quantity is stored without rounding to three
                // decimals.
                pars.Add(new ParametriSql("MDL_QTY", MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString())));
                // Debiting and MatDelNaloga carry a price, which their column lists include;
                // Reservation adds no MDL_PRICE, matching a column list without it.
                if (_ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.Debiting || _ImportTypeMaterialsOrders == ImportTypeMaterialsOrders.MatDelNaloga)
                {
                    // The price is MST_PRICE of the first MATSTOCK row for the material, or 0 when
                    // there is none.
                    double mdlPrice = GetMstPrice(dr["MAT1_KEY"].ToString(), connect);
                    pars.Add(new ParametriSql("MDL_PRICE", mdlPrice));
                }
                SqlFunc.ExecuteCmdSqlWithConnect(sqlFields + sqlValues, pars, connect);
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }

        /// <summary>
        /// Returns MOD_QTY of the first MATORDERDET row for this MO key and material, or 0 when
        /// none exists. The connection is opened if needed and left open for the caller.
        /// </summary>
        private static double GetModQty(string moKey, string modMat, FbConnection connect)
        {
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            double modQty = 0;
            using (var command2 = new FbCommand(" SELECT MOD_QTY FROM MATORDERDET " + " WHERE MOD_MO_KEY = @MOD_MO_KEY AND MOD_MAT = @MOD_MAT", connect))
            {
                command2.Parameters.AddWithValue("@MOD_MO_KEY", moKey);
                command2.Parameters.AddWithValue("@MOD_MAT", modMat);
                using (FbDataReader dr2 = command2.ExecuteReader())
                {
                    if (dr2.Read())
                    {
                        modQty = MtConvert.StrToFloatCC(dr2["MOD_QTY"].ToString());
                    }
                    dr2.Close();
                }
            }
            return modQty;
        }

        /// <summary>
        /// Returns MDL_QTY of the first MATERIALDOCLINE row for this document ID and material, or 0
        /// when none exists. The integer ID is concatenated into the SQL text while the material
        /// key is passed as a parameter.
        /// </summary>
        public static double GetMatDocLineQty(int mdlMdId, string mdlMatKey, FbConnection connect)
        {
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            double mdlQty = 0;
            using (FbCommand command = new FbCommand(" SELECT MDL_QTY FROM MATERIALDOCLINE " + " WHERE MDL_MD_ID = " + mdlMdId + " AND MDL_MAT_KEY = @MDL_MAT_KEY", connect))
            {
                command.Parameters.AddWithValue("@MDL_MAT_KEY", mdlMatKey);
                using (FbDataReader dr2 = command.ExecuteReader())
                {
                    if (dr2.Read())
                    {
                        mdlQty = MtConvert.StrToFloatCC(dr2["MDL_QTY"].ToString());
                    }
                    dr2.Close();
                }
            }
            return mdlQty;
        }

        /// <summary>
        /// True when at least one MATORDERDET row has this MO key and material; only the first
        /// result row is read.
        /// </summary>
        private static bool MatExist(string modMoKey, string modMat, FbConnection connect)
        {
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            bool exist = false;
            using (var command2 = new FbCommand(" SELECT MOD_MO_KEY FROM MATORDERDET " + " WHERE MOD_MO_KEY = @MOD_MO_KEY AND MOD_MAT = @MOD_MAT", connect))
            {
                command2.Parameters.AddWithValue("@MOD_MO_KEY", modMoKey);
                command2.Parameters.AddWithValue("@MOD_MAT", modMat);
                using (FbDataReader dr2 = command2.ExecuteReader())
                {
                    if (dr2.Read())
                    {
                        exist = true;
                    }
                    else
                    {
                        exist = false;
                    }
                    dr2.Close();
                }
            }
            return exist;
        }

        /// <summary>
        /// True when at least one MATERIALDOCLINE row has this document ID and material; the ID is
        /// concatenated into the SQL text as an integer.
        /// </summary>
        public static bool MatExistMaterialDocLine(int mdlMdId, string mdlMatKey, FbConnection connect)
        {
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            bool exist = false;
            using (FbCommand command = new FbCommand(" SELECT MDL_MAT_KEY FROM MATERIALDOCLINE " + " WHERE MDL_MD_ID = " + mdlMdId + " AND MDL_MAT_KEY = @MDL_MAT_KEY", connect))
            {
                command.Parameters.AddWithValue("@MDL_MAT_KEY", mdlMatKey);
                using (FbDataReader dr2 = command.ExecuteReader())
                {
                    if (dr2.Read())
                    {
                        exist = true;
                    }
                    else
                    {
                        exist = false;
                    }
                    dr2.Close();
                }
            }
            return exist;
        }

        /// <summary>
        /// Returns MS_SUPP_KEY of the material's MATSUPP row with the lowest MS_ID and fills
        /// supplierData from that row. With no row the result is an empty string and supplierData
        /// keeps a fresh instance with every number at 0 and SuppNr null.
        /// </summary>
        private static string GetSupplier(string msMatKey, FbConnection connect, ref SupplierData supplierData)
        {
            // Replaces whatever the caller passed, so values never carry over from a previous
            // material.
            supplierData = new SupplierData();
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            string msSupplKey = string.Empty;
            using (FbCommand command2 = new FbCommand(" SELECT MS_SUPP_KEY, MS_PRICE, MS_DISCOUNT, MS_DISCOUNT_2, MS_DISCOUNT_3, MS_DISCOUNT_4, " +
                " MS_ADDCHGP, MS_SUPP_COST, MS_SUPP_NR, MS_FACT, MS_PRICE_CALC " +
                " FROM MATSUPP " +
                " WHERE MS_MAT_KEY = @MS_MAT_KEY ORDER BY MS_ID ", connect))
            {
                command2.Parameters.AddWithValue("@MS_MAT_KEY", msMatKey);
                using (FbDataReader dr2 = command2.ExecuteReader())
                {
                    if (dr2.Read())
                    {
                        msSupplKey = dr2["MS_SUPP_KEY"].ToString();
                        supplierData.Price = MtConvert.StrToFloatCC(dr2["MS_PRICE"].ToString());
                        supplierData.Discount = MtConvert.StrToFloatCC(dr2["MS_DISCOUNT"].ToString());
                        supplierData.Discount2 = MtConvert.StrToFloatCC(dr2["MS_DISCOUNT_2"].ToString());
                        supplierData.Discount3 = MtConvert.StrToFloatCC(dr2["MS_DISCOUNT_3"].ToString());
                        supplierData.Discount4 = MtConvert.StrToFloatCC(dr2["MS_DISCOUNT_4"].ToString());
                        supplierData.AddChargePercent = MtConvert.StrToFloatCC(dr2["MS_ADDCHGP"].ToString());
                        supplierData.SuppliersCost = MtConvert.StrToFloatCC(dr2["MS_SUPP_COST"].ToString());
                        supplierData.SuppNr = dr2["MS_SUPP_NR"].ToString();
                        supplierData.Factor = MtConvert.StrToFloatCC(dr2["MS_FACT"].ToString());
                        supplierData.PriceCalc = MtConvert.StrToFloatCC(dr2["MS_PRICE_CALC"].ToString());
                    }
                    dr2.Close();
                }
            }
            return msSupplKey;
        }

        /// <summary>
        /// Sets md_text only when the MATERIALDOC row with this ID has no text or does not exist;
        /// otherwise md_text keeps the caller's value. The built text is OR_KEY, CUST_NAME1 and
        /// OR_SUBJ joined by dashes, at most 60 characters.
        /// </summary>
        public static void SetMdText(int mdId, string orKey, ref string md_text, FbConnection connect)
        {
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            string mdText = string.Empty;
            // The ID is concatenated into the SQL text as an integer; an ID of 0 from a failed
            // lookup matches no row unless a document has that ID.
            FbCommand command = new FbCommand(" SELECT MD_TEXT FROM MATERIALDOC " + " WHERE MD_ID = " + mdId, connect);
            FbDataReader dr2 = command.ExecuteReader();
            if (dr2.Read())
            {
                mdText = dr2["MD_TEXT"].ToString();
            }
            // mdText is not returned, so cutting it to 60 characters here only feeds the emptiness
            // test below.
            if (mdText.Length >= 60)
            {
                mdText = mdText.Substring(0, 60);
            }
            dr2.Close();
            command = null;

            // A NULL MD_TEXT reads as an empty string through DBNull's ToString, so it counts as
            // no text.
            if (string.IsNullOrEmpty(mdText))
            {
                string orInfo = string.Empty;
                // The left join keeps the order when no customer matches, giving an empty name:
                // order 1001 with subject Subject and no customer gives "1001--Subject".
                command = new FbCommand(" SELECT " +
                    " ORDERS.OR_KEY AS OR_KEY, " +
                    " ORDERS.OR_SUBJ AS OR_SUBJ, " +
                    " CUSTOMERS.CUST_NAME1 AS CUST_NAME1 " +
                    " FROM ORDERS " +
                    " LEFT OUTER JOIN CUSTOMERS ON(ORDERS.OR_CUST = CUSTOMERS.CUST_KEY) " +
                    " WHERE ORDERS.OR_KEY = @OR_KEY", connect);
                command.Parameters.AddWithValue("@OR_KEY", orKey);
                dr2 = command.ExecuteReader();
                if (dr2.Read())
                {
                    orInfo = dr2["OR_KEY"].ToString() + "-" + dr2["CUST_NAME1"].ToString() + "-" + dr2["OR_SUBJ"].ToString();
                }
                // Caps the text at 60 characters, the same limit used for the stored text above.
                if (orInfo.Length > 60)
                {
                    orInfo = orInfo.Substring(0, 60);
                }
                // When the order is not found orInfo stays empty, so md_text is cleared rather
                // than left at the caller's value.
                md_text = orInfo;
                dr2.Close();
                command = null;
            }
        }

        /// <summary>
        /// Returns MO_ID of the first MATORDER row whose MO_KEY equals Key, or 0 when none matches.
        /// </summary>
        public static int GetMatOrderId(string Key, FbConnection connect)
        {
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            int moId = 0;
            using (var command2 = new FbCommand(" SELECT MO_ID FROM MATORDER " +
                " WHERE MO_KEY = @MO_KEY", connect))
            {
                command2.Parameters.AddWithValue("@MO_KEY", Key);
                using (FbDataReader dr2 = command2.ExecuteReader())
                {
                    if (dr2.Read())
                    {
                        moId = MtConvert.StrToInt(dr2["MO_ID"].ToString());
                    }
                    dr2.Close();
                }
            }
            return moId;
        }

        /// <summary>
        /// Returns MST_PRICE of the first MATSTOCK row for the material, or 0 when none exists.
        /// </summary>
        private static double GetMstPrice(string mstMatKey, FbConnection connect)
        {
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            double mstPrice = 0;

            using (FbCommand command = new FbCommand(" SELECT MST_PRICE FROM MATSTOCK " + " WHERE MST_MAT_KEY = @MST_MAT_KEY", connect))
            {
                command.Parameters.AddWithValue("@MST_MAT_KEY", mstMatKey);
                using (FbDataReader dr2 = command.ExecuteReader())
                {
                    if (dr2.Read())
                    {
                        mstPrice = MtConvert.StrToFloatCC(dr2["MST_PRICE"].ToString());
                    }
                    dr2.Close();
                }
            }

            return mstPrice;
        }

        /// <summary>
        /// Opens its own connection and returns the highest MD_ID in MATERIALDOC; MAX yields NULL
        /// on an empty table, which reads as an empty string and leaves the result at 0.
        /// </summary>
        private static int GetLastMD_ID()
        {
            int MD_ID = 0;
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                using (FbCommand command = new FbCommand(" SELECT MAX(MD_ID) as MD_ID " + " FROM MATERIALDOC ", connect))
                using (FbDataReader dr = command.ExecuteReader())
                {
                    if (dr.Read() && !String.IsNullOrEmpty(dr["MD_ID"].ToString()))
                    {
                        MD_ID = MtConvert.StrToInt(dr["MD_ID"].ToString());
                    }
                    dr.Close();
                }
            }
            return MD_ID;
        }

        /// <summary>
        /// Returns the highest MD_ID among documents with this MD_KEY, so the newest header wins
        /// when several share a key. With no match MAX returns NULL, which arrives as DBNull and
        /// leaves 0.
        /// </summary>
        private static int GetMD_IDByKey(string mdKey, FbConnection connect)
        {
            if (connect.State == System.Data.ConnectionState.Closed)
            {
                connect.Open();
            }
            int MD_ID = 0;
            using (FbCommand command = new FbCommand(" SELECT MAX(MD_ID) as MD_ID FROM MATERIALDOC WHERE MD_KEY = @MD_KEY", connect))
            {
                command.Parameters.AddWithValue("@MD_KEY", mdKey);
                object result = command.ExecuteScalar();
                if (result != null && result != DBNull.Value)
                {
                    MD_ID = Convert.ToInt32(result);
                }
            }
            return MD_ID;
        }

        /// <summary>
        /// Uses its own connection, separate from the one Import passes around, and returns true
        /// when a MATERIALDOC row has this MD_KEY with a non-empty value.
        /// </summary>
        private static bool CheckOrderInMaterialDoc(string mdKey)
        {
            bool exist = false;
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                using (FbCommand command = new FbCommand(" SELECT MD_KEY AS MD_KEY " + " FROM MATERIALDOC " + " WHERE MD_KEY = @MD_KEY", connect))
                {
                    command.Parameters.AddWithValue("@MD_KEY", mdKey);
                    using (FbDataReader dr = command.ExecuteReader())
                    {
                        if (dr.Read() && !String.IsNullOrEmpty(dr["MD_KEY"].ToString()))
                        {
                            exist = true;
                        }
                        dr.Close();
                    }
                }
            }
            return exist;
        }

        /// <summary>
        /// Works on the order already held in CellValue1 instead of showing a lookup. addToTable
        /// chooses the mode: null checks the database and inserts or adds quantities, true buffers
        /// each material in dataTable without writing to the database, and false leaves every row
        /// untouched apart from the progress bar. A non-zero sessionID reuses an existing session.
        /// </summary>
        public static void Insert(string Key, ProgressBar progressBar1, int lastIdx, ref string md_text, ref string md_key, bool? addToTable = null, int sessionID = 0)
        {
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                try
                {
                    progressBar1.Visible = true;
                    _lastIdx = lastIdx;
                    progressBar1.Visible = true;
                    progressBar1.Maximum = 100;
                    progressBar1.Value = 20;
                    // Read before the finally block clears CellValue1.OR_ORDER_NR.
                    md_key = CellValue1.OR_ORDER_NR;
                    // Starts a fresh buffer, so rows from an earlier Insert call are dropped.
                    GenerateTable(out dataTable);
                    progressBar1.Value = 50;
                    PrintData exportParser = null;
                    // Only a zero sessionID creates a PrintData, from CellValue1.Key, to obtain a
                    // session; otherwise exportParser stays null.
                    if (sessionID == 0)
                    {
                        exportParser = new PrintData(CellValue1.Key);
                        sessionID = exportParser.SessionID;
                    }
                    string sqlFields = string.Empty;
                    string sqlValues = string.Empty;
                    List<string> list = new List<string>();
                    list.Add("MOD_MO_KEY");
                    list.Add("MOD_SUPP");
                    list.Add("MOD_MAT");
                    list.Add("MOD_IDX");
                    list.Add("MOD_QTY");
                    list.Add("MOD_QTY_ORDER");
                    list.Add("MOD_QTY_CALC");
                    list.Add("MOD_PRICE");
                    list.Add("MOD_DISC1");
                    list.Add("MOD_DISC2");
                    list.Add("MOD_DISC3");
                    list.Add("MOD_DISC4");
                    list.Add("MOD_ADDCHGP");
                    list.Add("MOD_SUPP_COST");
                    list.Add("MOD_DESCS");
                    list.Add("MOD_MAT_SUPP_NR");
                    list.Add("MOD_PRICE_CALC");
                    // The same 17 MATORDERDET columns as Import's Order branch, matching the
                    // parameters of InsertMatOrderDet.
                    sqlFields = "INSERT INTO MATORDERDET ( " + string.Join(",", list) + " )";
                    sqlValues = " VALUES ( @" + string.Join(",", list).Replace(",", ",@") + " )";

                    CustomMessageBox message = null;
                    if (connect.State == System.Data.ConnectionState.Closed)
                    {
                        connect.Open();
                    }

                    // Key is the MO_KEY; its MO_ID, or 0, is passed to SetMdText as the document
                    // ID to read.
                    int mo_id = GetMatOrderId(Key, connect);
                    SetMdText(mo_id, CellValue1.Key, ref md_text, connect);
                    // Same grouping as GetDataFromListElements, but the join to MATERIALS keeps
                    // only materials whose MAT_NO_ORDER is 0.
                    using (FbCommand command = new FbCommand("SELECT MAT1_KEY, COALESCE(SUM(QTY_ORDER),0) AS QTY_ORDER " +
                    "FROM LISTELEMENTS " +
                    " JOIN MATERIALS ON MATERIALS.MAT_KEY = LISTELEMENTS.MAT1_KEY " +
                    " WHERE SESSION_ID = " + sessionID +
                    " AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID <> '' AND BLOK_ID <> '')) " +
                    " AND AUTO > 0 " +
                    " AND MAT_NO_ORDER = 0 " +
                    " GROUP BY " +
                    " MAT1_KEY ", connect))

                    using (FbDataReader dr = command.ExecuteReader())
                    {
                        // progress bar
                        int numberOfValues = 0;
                        // Same filter and grouping as the data query, so the number of rows it
                        // returns equals the number of materials dr will yield.
                        using (FbCommand command3 = new FbCommand(
                        " SELECT count(*) as cou " +
                        "FROM LISTELEMENTS " +
                        " JOIN MATERIALS ON MATERIALS.MAT_KEY = LISTELEMENTS.MAT1_KEY " +
                        " WHERE SESSION_ID = " + sessionID + " AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID <> '' AND BLOK_ID <> '')) " +
                        " AND AUTO > 0 " +
                        " AND MAT_NO_ORDER = 0 " +
                        " GROUP BY MAT1_KEY", connect))
                        using (FbDataReader dr2 = command3.ExecuteReader())
                        {
                            while (dr2.Read())
                            {
                                numberOfValues++;
                            }
                        }

                        progressBar1.Maximum = numberOfValues;
                        progressBar1.Value = 0;

                        bool matExists = false;
                        while (dr.Read())
                        {
                            progressBar1.Value += 1;

                            // The database check runs only in null mode; in the true and false
                            // modes matExists stays false.
                            if (addToTable == null)
                            {
                                matExists = MatExist(Key, dr["MAT1_KEY"].ToString(), connect);
                            }
                            // Reached only in null mode; the same choice and three-decimal
                            // rounding as Import's Order branch follow.
                            if (matExists)
                            {

                                message = new CustomMessageBox(CustomMessageBoxTypes.TwoButtons);
                                string msg = LangSupp.Data.LoadString("Msg.Material", "Material:") + " " + MaterialHelper.GetMatDescWithKey(dr["MAT1_KEY"].ToString()) + " " + LangSupp.Data.LoadString("Msg.AlreadyExist", "že obstaja.");
                                string msg2 = LangSupp.Data.LoadString("Msg.RecordOrQuantity", "Ali želite dodati svoj zapis ali prišteti količino?");
                                message.Message = msg + Environment.NewLine + msg2;
                                message.Btn1Text = LangSupp.Data.LoadString("CustomMessageBoxMaterialno.btnRecord", "Dodaj zapis");
                                message.Btn1Tag = ButtonActions.AddRecord;
                                message.Btn2Text = LangSupp.Data.LoadString("CustomMessageBoxMaterialno.btnQuantity", "Prištej");
                                message.Btn2Tag = ButtonActions.AddQuantity;
                                message.ShowDialog();
                                if (message.ButtonAction == ButtonActions.AddRecord)
                                {
                                    InsertMatOrderDet(connect, sqlFields, sqlValues, dr, Key);
                                }

                                else
                                {
                                    CollectionParametersSql pars = new CollectionParametersSql();
                                    double modQty = MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString());
                                    modQty += GetModQty(Key, dr["MAT1_KEY"].ToString(), connect);
                                    modQty = Math.Ceiling(modQty * 1000.0) / 1000.0;
                                    pars.Add(new ParametriSql("MOD_QTY", modQty));
                                    pars.Add(new ParametriSql("MOD_MO_KEY", Key));
                                    pars.Add(new ParametriSql("MOD_MAT", dr["MAT1_KEY"].ToString()));
                                    pars.Add(new ParametriSql("MOD_QTY_ORDER", modQty));
                                    pars.Add(new ParametriSql("MOD_QTY_CALC", modQty));
                                    SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE MATORDERDET SET MOD_QTY = @MOD_QTY,  MOD_QTY_ORDER = @MOD_QTY_ORDER, MOD_QTY_CALC = @MOD_QTY_CALC  WHERE MOD_MO_KEY = @MOD_MO_KEY AND  MOD_MAT = @MOD_MAT", pars, connect);
                                }
                            }
                            else if (addToTable == null)
                            {
                                // New material in null mode: inserted with the shared index and
                                // the first supplier's terms.
                                InsertMatOrderDet(connect, sqlFields, sqlValues, dr, Key);
                            }
                            else if (addToTable != null && addToTable == true)
                            {
                                // Buffer mode: the row mirrors what InsertMatOrderDet would
                                // insert, except that no supplier factor is applied to MOD_QTY.
                                SupplierData supplierData = new SupplierData();

                                DataRow krow = dataTable.NewRow();
                                krow["MOD_MO_KEY"] = Key;
                                krow["MOD_SUPP"] = GetSupplier(dr["MAT1_KEY"].ToString(), connect, ref supplierData);
                                krow["MOD_MAT"] = dr["MAT1_KEY"].ToString();
                                // Buffered rows take indices from the same shared counter as
                                // database inserts.
                                krow["MOD_IDX"] = _lastIdx++;
                                // Doubles assigned to Decimal columns are converted by the
                                // DataTable; MOD_QTY_DELIVERY is left empty.
                                krow["MOD_QTY"] = Math.Ceiling(MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString()) * 1000.0) / 1000.0;
                                krow["MOD_QTY_ORDER"] = Math.Ceiling(MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString()) * 1000.0) / 1000.0;
                                krow["MOD_QTY_CALC"] = Math.Ceiling(MtConvert.StrToFloatCC(dr["QTY_ORDER"].ToString()) * 1000.0) / 1000.0;
                                krow["MOD_PRICE"] = supplierData.Price;
                                krow["MOD_DISC1"] = supplierData.Discount;
                                krow["MOD_DISC2"] = supplierData.Discount2;
                                krow["MOD_DISC3"] = supplierData.Discount3;
                                krow["MOD_DISC4"] = supplierData.Discount4;
                                krow["MOD_ADDCHGP"] = supplierData.AddChargePercent;
                                krow["MOD_SUPP_COST"] = supplierData.SuppliersCost;
                                krow["MOD_DESCS"] = Material.ReadString(dr["MAT1_KEY"].ToString(), "MAT_DESCS", "", false);
                                krow["MOD_MAT_SUPP_NR"] = supplierData.SuppNr;
                                krow["MOD_PRICE_CALC"] = supplierData.PriceCalc;
                                // Rows stay in the static dataTable for the caller after Insert
                                // returns.
                                dataTable.Rows.Add(krow);
                            }
                            matExists = false;
                        }
                        dr.Close();
                    }
                    if (exportParser != null)
                        exportParser.Dispose();
                }
                catch (SystemException exception)
                {
                    // Shown and swallowed; Insert returns nothing, so the caller gets no failure
                    // signal.
                    MessageBoxes.ShowErrorException(exception);
                }
                finally
                {

                    connect.Dispose();
                    progressBar1.Visible = false;
                    // Clears the shared order state and the index counter, so every later Insert
                    // or Import needs CellValue1 and lastIdx set again.
                    CellValue1.Key = String.Empty;
                    CellValue1.OR_ORDER_NR = String.Empty;
                    _lastIdx = 0;
                }
            }
        }

        /// <summary>
        /// Builds the 18-column buffer for Insert: the 17 MATORDERDET columns plus
        /// MOD_QTY_DELIVERY, which Insert never fills.
        /// </summary>
        private static void GenerateTable(out DataTable dataTable)
        {
            dataTable = new DataTable();
            dataTable.Columns.Add("MOD_MO_KEY", Type.GetType("System.String"));
            dataTable.Columns.Add("MOD_SUPP", Type.GetType("System.String"));
            dataTable.Columns.Add("MOD_MAT", Type.GetType("System.String"));
            dataTable.Columns.Add("MOD_IDX", Type.GetType("System.Int32"));
            dataTable.Columns.Add("MOD_QTY", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_QTY_ORDER", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_QTY_CALC", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_PRICE", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_DISC1", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_DISC2", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_DISC3", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_DISC4", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_ADDCHGP", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_SUPP_COST", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_QTY_DELIVERY", Type.GetType("System.Decimal"));
            dataTable.Columns.Add("MOD_DESCS", Type.GetType("System.String"));
            dataTable.Columns.Add("MOD_MAT_SUPP_NR", Type.GetType("System.String"));
            dataTable.Columns.Add("MOD_PRICE_CALC", Type.GetType("System.Decimal"));
        }

        /// <summary>
        /// Supplier terms read by GetSupplier from one MATSUPP row; Factor, when positive, divides
        /// MOD_QTY in InsertMatOrderDet.
        /// </summary>
        private class SupplierData
        {
            public double Price { get; set; }
            public double Discount { get; set; }
            public double Discount2 { get; set; }
            public double Discount3 { get; set; }
            public double Discount4 { get; set; }
            public double AddChargePercent { get; set; }
            public double SuppliersCost { get; set; }
            public string SuppNr { get; set; }
            public double Factor { get; set; }
            public double PriceCalc { get; set; }
        }
        /// <summary>
        /// Returns SQL listing each material of the session with its summed QTY_ORDER, keeping
        /// elements where BLOK_ELEM_ID and BLOK_ID are both empty or both non-empty, and AUTO is
        /// above 0. Elements of material M1 with quantities 2 and 3 give one row, M1 with 5;
        /// COALESCE turns a NULL sum into 0.
        /// </summary>
        public static string GetDataFromListElements(int SessionID)
        {
            return (" SELECT MAT1_KEY, COALESCE(SUM(QTY_ORDER),0) AS QTY_ORDER " +
                 "FROM LISTELEMENTS " +
                 " WHERE SESSION_ID = " + SessionID +
                 " AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID <> '' AND BLOK_ID <> '')) " +
                 " AND AUTO > 0 " +
                 " GROUP BY " +
                 " MAT1_KEY ");
        }

        /// <summary>
        /// Despite count(*), the GROUP BY returns one row per material, each holding that
        /// material's element count, so callers count the rows to get the number of materials.
        /// </summary>
        public static string GetCountDataFromListElements(int SessionID)
        {
            return (" SELECT count(*) as cou " +
                 "FROM LISTELEMENTS " +
                 " WHERE SESSION_ID = " + SessionID + " AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID <> '' AND BLOK_ID <> '')) " +
                 " AND AUTO > 0 " +
                 " GROUP BY MAT1_KEY");
        }
    }
}
