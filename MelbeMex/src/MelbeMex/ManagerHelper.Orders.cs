/*
 * Copies one order, identified by its key, from a source Firebird database into a destination
 * database, together with the rows for that key in twelve further tables. TransferOrders first
 * switches a fixed list of ORDERS and ORPOSITIONS triggers to INACTIVE on the destination. It then
 * reads each table from the source with a parameterised SELECT and writes the rows through one
 * command bound to a single destination transaction. That transaction is committed at the end or
 * rolled back on a SystemException. Column lists come from cached static TableSchema fields,
 * skipping read-only fields, and the statement text is generated from them. The dialogResult
 * argument chooses between overwriting what the destination already holds for the key (Yes) and
 * writing a table only when the destination has no row for the key (No); the triggers are switched
 * back to ACTIVE in an outer finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public static partial class ManagerHelper
    {
        /// <summary>
        /// Перегнать заказ
        /// </summary>
        /// <param name="source"> файл источник</param>
        /// <param name="destination">файл цель</param>
        /// <param name="key"> ключ заказа</param>
        /// <returns></returns>
        public static bool TransferOrders(string source,  // scr file
                                          string destination,  // dst file
                                          string key,
                                          DialogResult dialogResult = DialogResult.Yes)

        {
            // This connection is used only for the ALTER TRIGGER statements before and after the
            // copy. All row writes go through cnDestTrans below, so switching the triggers happens
            // outside the copy transaction.
            var cnDest = new FbConnection(destination);
            try
            {
                // The connection is opened inside the outer try, so the finally block at the end,
                // which reactivates the triggers and disposes this connection, runs even when a
                // later step throws.
                cnDest.Open();
                // выключить триггера
                if (TriggerExist("ORPOSITIONS_BI_OP_UNIT")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORPOSITIONS_BI_OP_UNIT INACTIVE;", cnDest);
                // Every ALTER is guarded by TriggerExist for the same name, and the finally block
                // repeats identical checks. A trigger is therefore reactivated under the same
                // condition that deactivated it, as long as TriggerExist answers the same way both
                // times.
                if (TriggerExist("ORPOSITIONS_BI_OP_VAT")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORPOSITIONS_BI_OP_VAT INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_CALC_VAL")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_CALC_VAL INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_CURRENCY")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_CURRENCY INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_SCONTO_COND")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_SCONTO_COND INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_SKONTO")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_SKONTO INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_VALID_DAY")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_VALID_DAY INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_WARRANTY")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_WARRANTY INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BU_OR_DATE_DEL_TERM")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BU_OR_DATE_DEL_TERM INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BU_OR_DATE_END_OR")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BU_OR_DATE_END_OR INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BU_OR_DATE_OR")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BU_OR_DATE_OR INACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BU_OR_PAY_COND")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BU_OR_PAY_COND INACTIVE;", cnDest);

                // The source is read through its own connection with no transaction started on it.
                // Each reader below is opened, drained and closed before the next one starts.
                var cnSource = new FbConnection(source);
                cnSource.Open();

                // Opened here and disposed in the inner finally together with the source and
                // transaction connections.
                var cnMain = new FbConnection(Global.DB.ConnectionString);
                cnMain.Open();

                // A second connection to the destination carries the copy transaction, kept
                // separate from cnDest, which only handles the trigger statements. It is opened
                // below through myCmdDst.Connection.
                var cnDestTrans = new FbConnection(destination);

                // Exceptions raised in this block outside the inner try, such as opening
                // cnDestTrans, starting the transaction or constructing a schema, are not caught
                // here. They pass out through this finally and the outer one, so the caller
                // receives the exception instead of a false result.
                try
                {
                    #region DB connect

                    FbCommand myCmdDst = null;
                    // myCmdDst is the single command used for every write to the destination. Its
                    // CommandText and Parameters are replaced before each statement, which is why
                    // every section clears Parameters before adding its own.
                    myCmdDst = new FbCommand("", cnDestTrans);
                    myCmdDst.Connection.Open();

                    // Every DELETE, INSERT and UPDATE OR INSERT below runs in this one
                    // transaction. A SystemException anywhere in the copy therefore rolls back
                    // every table written so far in this call, not just the current one.
                    var myTransDst = myCmdDst.Connection.BeginTransaction();
                    myCmdDst.Transaction = myTransDst;

                    // Each source SELECT filters its table by the order key bound as @KEY. The
                    // commands are only prepared here and are executed one after another in the
                    // copy section.
                    FbCommand myCmdSrcOrder = new FbCommand("SELECT * FROM ORDERS WHERE OR_KEY = @KEY", cnSource);
                    myCmdSrcOrder.Parameters.AddWithValue("@KEY", key);
                    // Schemas are held in static fields of this static class and shared by all
                    // calls. A schema is constructed only when its field is null or has Count
                    // zero, so the first call builds it and later calls reuse the same object,
                    // while an empty schema is replaced on the next call.
                    if (shemaOrders == null) shemaOrders = new TableSchema("ORDERS");
                    else if (shemaOrders.Count == 0) shemaOrders = new TableSchema("ORDERS");

                    // The column holding the order key differs per table: ADI_ORDER here, then
                    // OM_OR_KEY, OA_OR_KEY, OP_OR_KEY and so on. The same column is used later in
                    // that table's DELETE and CheckIfExistRecord call.
                    FbCommand myCmdSrcOrdAdvInv = new FbCommand("SELECT * FROM ADVINVOICES WHERE ADI_ORDER = @KEY", cnSource);
                    myCmdSrcOrdAdvInv.Parameters.AddWithValue("@KEY", key);
                    if (shemaAdvinvoices == null) shemaAdvinvoices = new TableSchema("ADVINVOICES");
                    else if (shemaAdvinvoices.Count == 0) shemaAdvinvoices = new TableSchema("ADVINVOICES");

                    FbCommand myCmdSrcMat = new FbCommand("SELECT * FROM ORMATERIALS WHERE OM_OR_KEY = @KEY", cnSource);
                    myCmdSrcMat.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrMaterials == null) shemaOrMaterials = new TableSchema("ORMATERIALS");
                    else if (shemaOrMaterials.Count == 0) shemaOrMaterials = new TableSchema("ORMATERIALS");

                    FbCommand myCmdSrcAct = new FbCommand("SELECT * FROM ORACTIVITIES WHERE OA_OR_KEY = @KEY", cnSource);
                    myCmdSrcAct.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrActivities == null) shemaOrActivities = new TableSchema("ORACTIVITIES");
                    else if (shemaOrActivities.Count == 0) shemaOrActivities = new TableSchema("ORACTIVITIES");

                    // Positions and, further down, elements are written with UPDATE OR INSERT on a
                    // composite key rather than through delete-and-insert. Their source queries
                    // therefore feed an upsert instead of a plain insert.
                    FbCommand myCmdSrcPos = new FbCommand("SELECT * FROM ORPOSITIONS WHERE OP_OR_KEY = @KEY", cnSource);
                    myCmdSrcPos.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrPositions == null) shemaOrPositions = new TableSchema("ORPOSITIONS");
                    else if (shemaOrPositions.Count == 0) shemaOrPositions = new TableSchema("ORPOSITIONS");

                    FbCommand myCmdSrcPosMat = new FbCommand("SELECT * FROM ORPOSMAT WHERE OPM_OR_KEY = @KEY", cnSource);
                    myCmdSrcPosMat.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrPosMat == null) shemaOrPosMat = new TableSchema("ORPOSMAT");
                    else if (shemaOrPosMat.Count == 0) shemaOrPosMat = new TableSchema("ORPOSMAT");

                    FbCommand myCmdSrcPosAct = new FbCommand("SELECT * FROM ORPOSACT WHERE OPA_OR_KEY = @KEY", cnSource);
                    myCmdSrcPosAct.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrPosAct == null) shemaOrPosAct = new TableSchema("ORPOSACT");
                    else if (shemaOrPosAct.Count == 0) shemaOrPosAct = new TableSchema("ORPOSACT");


                    FbCommand myCmdSrcElem = new FbCommand("SELECT * FROM ORELEMENTS WHERE OE_OR_KEY = @KEY", cnSource);
                    myCmdSrcElem.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrElements == null) shemaOrElements = new TableSchema("ORELEMENTS");
                    else if (shemaOrElements.Count == 0) shemaOrElements = new TableSchema("ORELEMENTS");


                    // This table and ORELEMCNC have their index column left out of the copied
                    // column list in the copy section.
                    FbCommand myCmdSrcElemExMat = new FbCommand("SELECT * FROM ORELEMEXTRAMAT WHERE OEEM_OR_KEY = @KEY", cnSource);
                    myCmdSrcElemExMat.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrElemExtramat == null) shemaOrElemExtramat = new TableSchema("ORELEMEXTRAMAT");
                    else if (shemaOrElemExtramat.Count == 0) shemaOrElemExtramat = new TableSchema("ORELEMEXTRAMAT");

                    FbCommand myCmdSrcElemCNC = new FbCommand("SELECT * FROM ORELEMCNC WHERE OEC_OR_KEY = @KEY", cnSource);
                    myCmdSrcElemCNC.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrElemCnc == null) shemaOrElemCnc = new TableSchema("ORELEMCNC");
                    else if (shemaOrElemCnc.Count == 0) shemaOrElemCnc = new TableSchema("ORELEMCNC");


                    FbCommand myCmdSrcElemAct = new FbCommand("SELECT * FROM ORELEMACT WHERE OEA_OR_KEY = @KEY", cnSource);
                    myCmdSrcElemAct.Parameters.AddWithValue("@KEY", key);
                    if (shemaOrElemAct == null) shemaOrElemAct = new TableSchema("ORELEMACT");
                    else if (shemaOrElemAct.Count == 0) shemaOrElemAct = new TableSchema("ORELEMACT");

                    //  OPTIMIZER_LAYOUTS
                    FbCommand myCmdSrcOptimizerLayouts = new FbCommand(
                        "SELECT * FROM OPTIMIZER_LAYOUTS WHERE OPTI_OR_KEY = @KEY", cnSource);
                    // The optimizer tables are selected by their own order-key columns,
                    // OPTI_OR_KEY and OPP_OR_KEY, in the same way as the order tables.
                    myCmdSrcOptimizerLayouts.Parameters.AddWithValue("@KEY", key);
                    if (shemaOptimizerLayouts == null) shemaOptimizerLayouts = new TableSchema("OPTIMIZER_LAYOUTS");
                    else if (shemaOptimizerLayouts.Count == 0) shemaOptimizerLayouts = new TableSchema("OPTIMIZER_LAYOUTS");

                    //  OPTIMIZER_PARTS
                    FbCommand myCmdSrcOptimizerParts = new FbCommand(
                        "SELECT * FROM OPTIMIZER_PARTS WHERE OPP_OR_KEY = @KEY", cnSource);
                    myCmdSrcOptimizerParts.Parameters.AddWithValue("@KEY", key);
                    if (shemaOptimizerParts == null) shemaOptimizerParts = new TableSchema("OPTIMIZER_PARTS");
                    else if (shemaOptimizerParts.Count == 0) shemaOptimizerParts = new TableSchema("OPTIMIZER_PARTS");



                    #endregion

                    // Only a SystemException raised in this block becomes a rollback and a false
                    // result. FbException derives from DbException and so from SystemException,
                    // which means database errors from any statement below, as well as cast
                    // failures, land in the catch.
                    try
                    {
                        // наименование полей таблицы ORDERS
                        List<string> lNamePar = new List<string>();
                        // Only fields not marked ReadOnly in the schema become statement columns.
                        // Read-only columns are neither read from the source nor written to the
                        // destination.
                        foreach (DBfield dBfld in shemaOrders)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        string sqlIns = "UPDATE OR INSERT INTO ORDERS ( " + string.Join(",", lNamePar) + " )";
                        // Worked example: for fields OR_KEY and OR_DATE, the Join gives
                        // OR_KEY,OR_DATE. Replace turns each comma into ,@, and the leading @
                        // covers the first name, giving VALUES ( @OR_KEY,@OR_DATE ) to match
                        // INSERT INTO ORDERS ( OR_KEY,OR_DATE ).
                        string sqlVal = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";
                        // MATCHING (OR_KEY) makes Firebird update the destination order that has
                        // the same OR_KEY if one exists and insert it otherwise. Running the
                        // transfer again in Yes mode therefore does not create a second order row.
                        string sqlUpd = " MATCHING (OR_KEY)";

                        // Only the first row the reader returns is used, since Read is called
                        // once. A key matching several ORDERS rows would copy just one of them.
                        using (var rdr = myCmdSrcOrder.ExecuteReader())
                        {
                            // If the source has no order with this key, no parameters are added
                            // and the ORDERS write below is skipped. The other tables are still
                            // processed with the same key.
                            if (rdr.Read())
                            {
                                foreach (string colName in lNamePar)
                                {
                                    // The four blob columns and OR_ORDER_NR get hand-built
                                    // parameters with explicit types. Every other column is passed
                                    // in its string form to AddFiledWithValue together with the
                                    // ORDERS schema.
                                    if (colName != "OR_MEMO_CUST" &&
                                        colName != "OR_MEMO_PROD" &&
                                        colName != "OR_PIC" &&
                                        colName != "OR_MEMO_END" &&
                                        colName != "OR_ORDER_NR")
                                    {
                                        // ToString turns a DBNull source value into an empty
                                        // string before it reaches AddFiledWithValue, so that
                                        // helper sees an empty string for a NULL column.
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrders);
                                    }
                                    else if (colName == "OR_ORDER_NR")
                                    {
                                        // An empty or NULL source order number is written as NULL
                                        // rather than as an empty string.
                                        if (string.IsNullOrEmpty(rdr[colName].ToString()))
                                        {
                                            // The order number is bound as VarChar with size 13,
                                            // under the same @OR_ORDER_NR name that the VALUES
                                            // list uses.
                                            myCmdDst.Parameters.Add("@OR_ORDER_NR", FbDbType.VarChar, 13).Value = DBNull.Value;
                                        }
                                        else
                                        {
                                            myCmdDst.Parameters.Add("@OR_ORDER_NR", FbDbType.VarChar, 13).Value = rdr[colName].ToString();
                                        }
                                    }
                                    else if (colName == "OR_MEMO_CUST")
                                    {
                                        // The value is turned into text only to test whether it is
                                        // empty. DBNull gives an empty string and zero bytes,
                                        // which leads to NULL below. A byte array's ToString is
                                        // its type name, System.Byte[], which is never empty, so
                                        // any stored blob takes the first branch.
                                        Byte[] barrCmt = System.Text.Encoding.UTF8.GetBytes(rdr[colName].ToString());
                                        if (barrCmt.Length != 0)
                                        {
                                            // For a non-empty value, the raw field is cast to a
                                            // byte array and bound as Binary. The blob content is
                                            // copied byte for byte instead of through its string
                                            // form.
                                            Byte[] barr = (Byte[])rdr[colName];
                                            myCmdDst.Parameters.Add("@OR_MEMO_CUST", FbDbType.Binary).Value = barr;
                                        }
                                        else
                                            myCmdDst.Parameters.Add("@OR_MEMO_CUST", FbDbType.Binary).Value = DBNull.Value;
                                    }
                                    else if (colName == "OR_MEMO_PROD")
                                    {
                                        // Same emptiness test and byte-for-byte binary copy as
                                        // OR_MEMO_CUST, under the parameter name @OR_MEMO_PROD.
                                        Byte[] barrCmt = System.Text.Encoding.UTF8.GetBytes(rdr[colName].ToString());
                                        if (barrCmt.Length != 0)
                                        {
                                            Byte[] barr = (Byte[])rdr[colName];
                                            myCmdDst.Parameters.Add("@OR_MEMO_PROD", FbDbType.Binary).Value = barr;
                                        }
                                        else
                                            myCmdDst.Parameters.Add("@OR_MEMO_PROD", FbDbType.Binary).Value = DBNull.Value;
                                    }
                                    else if (colName == "OR_PIC")
                                    {
                                        // OR_PIC follows the same pattern: NULL when the source
                                        // field is DBNull, otherwise the raw bytes bound as
                                        // Binary.
                                        Byte[] barrCmt = System.Text.Encoding.UTF8.GetBytes(rdr[colName].ToString());
                                        if (barrCmt.Length != 0)
                                        {
                                            Byte[] barr = (Byte[])rdr[colName];
                                            myCmdDst.Parameters.Add("@OR_PIC", FbDbType.Binary).Value = barr;
                                        }
                                        else
                                            myCmdDst.Parameters.Add("@OR_PIC", FbDbType.Binary).Value = DBNull.Value;
                                    }
                                    else if (colName == "OR_MEMO_END")
                                    {
                                        // OR_MEMO_END is handled the same way as the other three
                                        // blob columns of ORDERS.
                                        Byte[] barrCmt = System.Text.Encoding.UTF8.GetBytes(rdr[colName].ToString());
                                        if (barrCmt.Length != 0)
                                        {
                                            Byte[] barr = (Byte[])rdr[colName];
                                            myCmdDst.Parameters.Add("@OR_MEMO_END", FbDbType.Binary).Value = barr;
                                        }
                                        else
                                            myCmdDst.Parameters.Add("@OR_MEMO_END", FbDbType.Binary).Value = DBNull.Value;
                                    }

                                }

                            }
                            // The reader is closed explicitly inside its using block before the
                            // destination write runs.
                            rdr.Close();
                        }

                        // In Yes mode the order row is written whenever a source row was found.
                        // Through MATCHING it replaces the destination row with the same OR_KEY or
                        // adds a new one.
                        if (dialogResult == DialogResult.Yes)
                        {
                            // Parameters stay empty when no source row was read. In that case no
                            // statement is run, because VALUES would reference parameters that
                            // were never added.
                            if (myCmdDst.Parameters.Count > 0)
                            {
                                myCmdDst.CommandText = sqlIns + sqlVal + sqlUpd;
                                myCmdDst.ExecuteNonQuery();
                            }
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // In No mode the order row is written only if the destination has no
                            // ORDERS row with this key, so an existing destination order is left
                            // untouched. CheckIfExistRecord receives the destination connection
                            // string, not the open copy transaction.
                            if (!CheckIfExistRecord("ORDERS", "OR_KEY", key, destination))
                            {
                                if (myCmdDst.Parameters.Count > 0)
                                {
                                    myCmdDst.CommandText = sqlIns + sqlVal + sqlUpd;
                                    myCmdDst.ExecuteNonQuery();
                                }

                            }
                        }

                        #region ORDADVINV

                        // lNamePar is reused for each table. It is cleared and refilled from that
                        // table's schema before the statement text is built, so a column list
                        // never mixes tables.
                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaAdvinvoices)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        // A plain INSERT is used here. In Yes mode this order's destination rows
                        // are deleted first, and in No mode rows are added only when none exist,
                        // so each source row is inserted as a new row.
                        string sqlInsOrdInv = " INSERT INTO ADVINVOICES ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOrdInv = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        bool blAddP = false;
                        // For any dialogResult other than Yes or No, this flag and every later one
                        // stays false, and the ORDERS write above is skipped as well. The method
                        // then commits an empty transaction and returns true.
                        if (dialogResult == DialogResult.Yes)
                        {
                            // Clearing first removes the previous statement's parameters from the
                            // shared command, leaving the DELETE with only @KEY.
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            myCmdDst.CommandText = "DELETE FROM ADVINVOICES WHERE ADI_ORDER = @KEY";
                            // The DELETE runs inside the copy transaction, so if any later step
                            // fails, the rollback restores the removed rows.
                            myCmdDst.ExecuteNonQuery();
                            blAddP = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // In No mode the table is copied only when the destination has no
                            // ADVINVOICES row whose ADI_ORDER equals the key. If even one such row
                            // exists, none of the source rows are added.
                            if (!CheckIfExistRecord("ADVINVOICES", "ADI_ORDER", key, destination)) blAddP = true;
                        }

                        if (blAddP)
                        {
                            // Each source row becomes one INSERT executed on its own. Three
                            // advance-invoice rows for the key produce three statements in the
                            // same transaction.
                            using (var rdr = myCmdSrcOrdAdvInv.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    // Parameters are cleared for each row so the previous row's
                                    // values and the DELETE's @KEY do not carry over into this
                                    // INSERT.
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaAdvinvoices);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        // The full statement text is reassigned for every row
                                        // because the same command ran the DELETE earlier.
                                        myCmdDst.CommandText = sqlInsOrdInv + sqlValOrdInv;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }


                        #endregion

                        #region ORDERS MATERIALS

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrMaterials)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        string sqlInsOrdMat = "  INSERT INTO ORMATERIALS ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOrdMat = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        // Same Yes and No handling as ADVINVOICES: Yes deletes this order's
                        // materials in the destination, then all source rows are inserted.
                        bool blAdd = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            myCmdDst.CommandText = "DELETE FROM ORMATERIALS WHERE OM_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blAdd = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // In No mode materials are copied only when the destination has no
                            // ORMATERIALS row with OM_OR_KEY equal to the key.
                            if (!CheckIfExistRecord("ORMATERIALS", "OM_OR_KEY", key, destination)) blAdd = true;
                        }

                        if (blAdd)
                        {
                            // Every material row of the order in the source is inserted with the
                            // ORMATERIALS column list built above.
                            using (var rdr = myCmdSrcMat.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        // Values are passed as strings together with the
                                        // ORMATERIALS schema, so AddFiledWithValue gets that
                                        // table's field definitions.
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrMaterials);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsOrdMat + sqlValOrdMat;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }



                        #endregion

                        #region ORDER ACTIVITIES

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrActivities)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        // Order activities are deleted by order key in overwrite mode and then
                        // inserted with a plain INSERT.
                        string sqlInsOrdAct = "  INSERT INTO ORACTIVITIES ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOrdAct = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        // Yes clears this order's activities in the destination; No copies only
                        // when none exist there.
                        bool blAddA = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            myCmdDst.CommandText = "DELETE FROM ORACTIVITIES WHERE OA_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blAddA = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            if (!CheckIfExistRecord("ORACTIVITIES", "OA_OR_KEY", key, destination)) blAddA = true;
                        }


                        if (blAddA)
                        {
                            // One INSERT per source activity row, each with freshly cleared
                            // parameters.
                            using (var rdr = myCmdSrcAct.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrActivities);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsOrdAct + sqlValOrdAct;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }


                        #endregion

                        #region ORDER POSITIONS

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrPositions)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        // Positions are upserted rather than deleted and reinserted. MATCHING
                        // (OP_OR_KEY, OP_POS_KEY) updates a destination position with the same
                        // order and position key and inserts every other source position.
                        string sqlInsOrdPos = " UPDATE OR INSERT INTO ORPOSITIONS ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOrdPos = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";
                        string sqlUpdOrdPos = " MATCHING (OP_OR_KEY, OP_POS_KEY)";

                        bool blAddPs = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            // Yes mode runs no DELETE for ORPOSITIONS. Destination positions of
                            // this order whose OP_POS_KEY is absent from the source stay in place:
                            // with positions 1, 2 and 3 in the destination and 1 and 2 in the
                            // source, 1 and 2 are updated and 3 is kept.
                            blAddPs = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // The existence test looks only at OP_OR_KEY. In No mode a single
                            // destination position for this order prevents copying any of the
                            // source positions.
                            if (!CheckIfExistRecord("ORPOSITIONS", "OP_OR_KEY", key, destination)) blAddPs = true;
                        }
                        if (blAddPs)
                        {
                            using (var rdr = myCmdSrcPos.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        // Three blob columns are handled separately, as in ORDERS.
                                        // All other position columns go through AddFiledWithValue
                                        // with the ORPOSITIONS schema.
                                        if (colName != "OP_MEMO_CUST" &&
                                            colName != "OP_MEMO_PROD" &&
                                            colName != "OP_PIC")
                                        {
                                            AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrPositions);
                                        }
                                        else if (colName == "OP_MEMO_CUST")
                                        {
                                            // An empty string, which a DBNull value produces,
                                            // leads to a NULL parameter. Any other value is cast
                                            // to a byte array and copied as Binary.
                                            Byte[] barrCmt = System.Text.Encoding.UTF8.GetBytes(rdr[colName].ToString());
                                            if (barrCmt.Length != 0)
                                            {
                                                Byte[] barr = (Byte[])rdr[colName];
                                                myCmdDst.Parameters.Add("@OP_MEMO_CUST", FbDbType.Binary).Value = barr;
                                            }
                                            else
                                                myCmdDst.Parameters.Add("@OP_MEMO_CUST", FbDbType.Binary).Value = DBNull.Value;
                                        }
                                        else if (colName == "OP_MEMO_PROD")
                                        {
                                            // Same emptiness test and binary copy as OP_MEMO_CUST.
                                            Byte[] barrCmt = System.Text.Encoding.UTF8.GetBytes(rdr[colName].ToString());
                                            if (barrCmt.Length != 0)
                                            {
                                                Byte[] barr = (Byte[])rdr[colName];
                                                myCmdDst.Parameters.Add("@OP_MEMO_PROD", FbDbType.Binary).Value = barr;
                                            }
                                            else
                                                myCmdDst.Parameters.Add("@OP_MEMO_PROD", FbDbType.Binary).Value = DBNull.Value;
                                        }
                                        else if (colName == "OP_PIC")
                                        {
                                            // Same emptiness test and binary copy for the position
                                            // picture column.
                                            Byte[] barrCmt = System.Text.Encoding.UTF8.GetBytes(rdr[colName].ToString());
                                            if (barrCmt.Length != 0)
                                            {
                                                Byte[] barr = (Byte[])rdr[colName];
                                                myCmdDst.Parameters.Add("@OP_PIC", FbDbType.Binary).Value = barr;
                                            }
                                            else
                                                myCmdDst.Parameters.Add("@OP_PIC", FbDbType.Binary).Value = DBNull.Value;
                                        }
                                    }


                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        // The statement is rebuilt for every row because the
                                        // command text and parameters are shared across all tables
                                        // in this method.
                                        myCmdDst.CommandText = sqlInsOrdPos + sqlValOrdPos + sqlUpdOrdPos;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }

                        #endregion

                        #region ORDER POS MATERIALS

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrPosMat)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        string sqlInsPosMat = "INSERT INTO ORPOSMAT ( " + string.Join(",", lNamePar) + " )";
                        string sqlValPosMat = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        bool blAddM = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            // Unlike ORPOSITIONS, position materials are cleared by order key in
                            // Yes mode. Their rows are replaced in full while the positions
                            // themselves are upserted.
                            myCmdDst.CommandText = "DELETE FROM ORPOSMAT WHERE OPM_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blAddM = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // In No mode position materials are copied only when the destination
                            // has none for this order key.
                            if (!CheckIfExistRecord("ORPOSMAT", "OPM_OR_KEY", key, destination)) blAddM = true;
                        }

                        if (blAddM)
                        {
                            // Each source position-material row of the order becomes one INSERT.
                            using (var rdr = myCmdSrcPosMat.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrPosMat);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsPosMat + sqlValPosMat;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }


                        #endregion

                        #region ORDER POS ACTIVITIES

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrPosAct)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        // Position activities are deleted by order key in overwrite mode and then
                        // inserted with a plain INSERT.
                        string sqlInsPosAct = " INSERT INTO ORPOSACT ( " + string.Join(",", lNamePar) + " )";
                        string sqlValPosAct = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        bool blAddAct = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            // The DELETE removes every position activity of the order, not only
                            // those of positions present in the source.
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            myCmdDst.CommandText = "DELETE FROM ORPOSACT WHERE OPA_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blAddAct = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // Skipped in No mode as soon as the destination holds any ORPOSACT row
                            // for the key.
                            if (!CheckIfExistRecord("ORPOSACT", "OPA_OR_KEY", key, destination)) blAddAct = true;
                        }

                        if (blAddAct)
                        {
                            using (var rdr = myCmdSrcPosAct.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrPosAct);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsPosAct + sqlValPosAct;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }



                        #endregion

                        #region ORDER ELEMENTS

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrElements)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        // Elements are upserted with MATCHING (OE_OR_KEY,OE_EL_ID), updating an
                        // element with the same order key and element id and inserting the others.
                        string sqlInsOrElem = "UPDATE OR INSERT INTO ORELEMENTS ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOrElem = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";
                        string sqlUpdOrElem = " MATCHING (OE_OR_KEY,OE_EL_ID)";

                        bool blAddE = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            // No DELETE runs for ORELEMENTS in Yes mode, so destination elements
                            // of this order with an OE_EL_ID missing from the source are kept.
                            blAddE = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // As with positions, one existing destination element for this order
                            // key blocks the whole ORELEMENTS copy in No mode.
                            if (!CheckIfExistRecord("ORELEMENTS", "OE_OR_KEY", key, destination)) blAddE = true;
                        }

                        if (blAddE)
                        {
                            using (var rdr = myCmdSrcElem.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        // OE_PIC is the only element column bound by hand; all
                                        // others go through AddFiledWithValue with the ORELEMENTS
                                        // schema.
                                        if (colName != "OE_PIC")
                                        {
                                            AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrElements);
                                        }
                                        else if (colName == "OE_PIC")
                                        {
                                            // DBNull gives an empty string here and so a NULL
                                            // parameter; anything else is taken as a byte array
                                            // and bound as Binary.
                                            Byte[] barrCmt = System.Text.Encoding.UTF8.GetBytes(rdr[colName].ToString());
                                            if (barrCmt.Length != 0)
                                            {
                                                Byte[] barr = (Byte[])rdr[colName];
                                                myCmdDst.Parameters.Add("@OE_PIC", FbDbType.Binary).Value = barr;
                                            }
                                            else
                                                myCmdDst.Parameters.Add("@OE_PIC", FbDbType.Binary).Value = DBNull.Value;
                                        }


                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsOrElem + sqlValOrElem + sqlUpdOrElem;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }


                        #endregion

                        #region ORDER ELEMENTS EXTRAMAT

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrElemExtramat)
                            if (!dBfld.ReadOnly && dBfld.Name!="OEEM_IDX") lNamePar.Add(dBfld.Name); // индекс не коп - ттк автоинкриментный поле


                        // The INSERT lists only the copied columns, so the statement does not
                        // supply the index column.
                        string sqlInsOrElemExtramat = " INSERT INTO ORELEMEXTRAMAT ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOrElemExtramat = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        bool blAddEmat = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            // The element extra materials of the order are removed before
                            // reinsertion, so the destination ends up with the source's rows only.
                            myCmdDst.CommandText = "DELETE FROM ORELEMEXTRAMAT WHERE OEEM_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blAddEmat = true;
                        }
                        // This is a separate if rather than an else if. Yes and No are distinct
                        // values, so at most one of the two branches runs, just as in the other
                        // sections.
                        if (dialogResult == DialogResult.No)
                        {
                            if (!CheckIfExistRecord("ORELEMEXTRAMAT", "OEEM_OR_KEY", key, destination)) blAddEmat = true;
                        }

                        if (blAddEmat)
                        {
                            // Each source extra-material row is inserted as a new destination row.
                            using (var rdr = myCmdSrcElemExMat.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        if (colName !="OEEM_IDX") AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrElemExtramat);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsOrElemExtramat + sqlValOrElemExtramat;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }


                        #endregion

                        #region ORDER ELEMENTS CNC

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrElemCnc)
                            if (!dBfld.ReadOnly && dBfld.Name != "OEC_IDX") lNamePar.Add(dBfld.Name); // индекс не коп - ттк автоинкриментный поле



                        // CNC rows are deleted by order key in overwrite mode and then
                        // inserted with a plain INSERT.
                        string sqlInsOrElemCNC = " INSERT INTO ORELEMCNC ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOrElemCNC = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        bool blAddEcnc = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            // All CNC rows of the order are removed in Yes mode before the source
                            // rows are inserted.
                            myCmdDst.CommandText = "DELETE FROM ORELEMCNC WHERE OEC_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blAddEcnc = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // In No mode CNC rows are copied only when the destination has none
                            // for the order key.
                            if (!CheckIfExistRecord("ORELEMCNC", "OEC_OR_KEY", key, destination)) blAddEcnc = true;
                        }


                        if (blAddEcnc)
                        {
                            // One INSERT per CNC row of the order in the source.
                            using (var rdr = myCmdSrcElemCNC.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        if (colName != "OEC_IDX") AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrElemCnc);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsOrElemCNC + sqlValOrElemCNC;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }



                        #endregion

                        #region ORDER ELEMENTS ACTIVITIES

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOrElemAct)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        // Element activities are deleted by order key in overwrite mode and then
                        // inserted with a plain INSERT.
                        string sqlInsOrElemAct = " INSERT INTO ORELEMACT ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOrElemAct = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        bool blAddEact = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            // Element activities of the order are removed in the destination
                            // before the source rows are added.
                            myCmdDst.CommandText = "DELETE FROM ORELEMACT WHERE OEA_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blAddEact = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // Skipped in No mode when the destination already has any ORELEMACT
                            // row for the key.
                            if (!CheckIfExistRecord("ORELEMACT", "OEA_OR_KEY", key, destination)) blAddEact = true;
                        }

                        if (blAddEact)
                        {
                            // Each element activity row for the key becomes one INSERT.
                            using (var rdr = myCmdSrcElemAct.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOrElemAct);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsOrElemAct + sqlValOrElemAct;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }


                        #endregion

                        #region OPTIMIZER LAYOUTS

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOptimizerLayouts)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        string sqlInsOptiLay = " INSERT INTO OPTIMIZER_LAYOUTS ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOptiLay = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        bool blOptiLay = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            // Yes mode clears the order's optimizer layouts in the destination
                            // before copying them.
                            myCmdDst.CommandText = "DELETE FROM OPTIMIZER_LAYOUTS WHERE OPTI_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blOptiLay = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // In No mode layouts are added only when the destination has none with
                            // OPTI_OR_KEY equal to the key.
                            if (!CheckIfExistRecord("OPTIMIZER_LAYOUTS", "OPTI_OR_KEY", key, destination)) blOptiLay = true;
                        }

                        if (blOptiLay)
                        {
                            // One INSERT per layout row of the order in the source.
                            using (var rdr = myCmdSrcOptimizerLayouts.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOptimizerLayouts);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsOptiLay + sqlValOptiLay;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }

                        #endregion

                        #region OPTIMIZER PARTS

                        lNamePar.Clear();
                        foreach (DBfield dBfld in shemaOptimizerParts)
                            if (!dBfld.ReadOnly) lNamePar.Add(dBfld.Name);

                        string sqlInsOptiP = " INSERT INTO OPTIMIZER_PARTS ( " + string.Join(",", lNamePar) + " )";
                        string sqlValOptiP = " VALUES ( @" + string.Join(",", lNamePar).Replace(",", ",@") + " )";

                        bool blOptiP = false;
                        if (dialogResult == DialogResult.Yes)
                        {
                            myCmdDst.Parameters.Clear();
                            myCmdDst.Parameters.AddWithValue("@KEY", key);
                            // Yes mode clears the order's optimizer parts before reinsertion, the
                            // last table handled before the commit.
                            myCmdDst.CommandText = "DELETE FROM OPTIMIZER_PARTS WHERE OPP_OR_KEY = @KEY";
                            myCmdDst.ExecuteNonQuery();
                            blOptiP = true;
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            // In No mode parts are added only when the destination has none with
                            // OPP_OR_KEY equal to the key.
                            if (!CheckIfExistRecord("OPTIMIZER_PARTS", "OPP_OR_KEY", key, destination)) blOptiP = true;
                        }

                        if (blOptiP)
                        {
                            // One INSERT per part row of the order in the source.
                            using (var rdr = myCmdSrcOptimizerParts.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    myCmdDst.Parameters.Clear();
                                    foreach (string colName in lNamePar)
                                    {
                                        AddFiledWithValue(myCmdDst, colName.ToString(), rdr[colName].ToString(), shemaOptimizerParts);
                                    }

                                    if (myCmdDst.Parameters.Count > 0) // если есть параметры
                                    {
                                        myCmdDst.CommandText = sqlInsOptiP + sqlValOptiP;
                                        myCmdDst.ExecuteNonQuery();
                                    }

                                }

                                rdr.Close();
                            }
                        }


                        #endregion
                        // Commit is reached only when every section above finished without an
                        // exception. Only then do all deletes and writes of this call take effect
                        // in the destination together.
                        myTransDst.Commit();
                    }
                    catch (SystemException ex) // при возникновении исключения
                    {
                        // Rollback undoes every DELETE and write made through myTransDst in this
                        // call, across all tables.
                        myTransDst.Rollback();
                        // The error is shown to the user before false is returned. The inner and
                        // outer finally blocks still close the connections and attempt to
                        // reactivate the triggers.
                        MessageBoxes.ShowErrorException(ex);

                        return false;
                    }

                }
                finally
                {
                    // The three connections opened after the trigger step are disposed here,
                    // whether the copy committed, rolled back or threw.
                    cnSource.Dispose();
                    cnDestTrans.Dispose();
                    cnMain.Dispose();
                }

                // true means the transaction was committed. This includes the case where nothing
                // was written because no table qualified under the chosen mode.
                return true;
            }
            finally
            {
                // Reactivation mirrors the deactivation list above and is attempted even when the
                // copy failed or threw, so that these triggers are switched back on.
                if (TriggerExist("ORPOSITIONS_BI_OP_UNIT")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORPOSITIONS_BI_OP_UNIT ACTIVE;", cnDest);
                if (TriggerExist("ORPOSITIONS_BI_OP_VAT")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORPOSITIONS_BI_OP_VAT ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_CALC_VAL")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_CALC_VAL ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_CURRENCY")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_CURRENCY ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_SCONTO_COND")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_SCONTO_COND ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_SKONTO")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_SKONTO ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_VALID_DAY")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_VALID_DAY ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BI_OR_WARRANTY")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BI_OR_WARRANTY ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BU_OR_DATE_DEL_TERM")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BU_OR_DATE_DEL_TERM ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BU_OR_DATE_END_OR")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BU_OR_DATE_END_OR ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BU_OR_DATE_OR")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BU_OR_DATE_OR ACTIVE;", cnDest);
                if (TriggerExist("ORDERS_BU_OR_PAY_COND")) SqlFunc.ExecuteCmdSqlWithConnect("ALTER TRIGGER ORDERS_BU_OR_PAY_COND ACTIVE;", cnDest);

                // cnDest is disposed only after the ALTER TRIGGER statements, because they run on
                // this connection.
                cnDest.Dispose();
            }
        }
    }

}
