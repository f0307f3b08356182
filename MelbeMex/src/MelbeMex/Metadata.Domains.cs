/*
 * Widens the D_PROJECT and D_ORDER domains to VARCHAR(20) in WIN1250 and rebuilds the
 * ORPOSITIONS.OP_WORK_H column as NUMERIC(9, 2). For the domains, the primary, foreign and unique
 * keys and the plain indexes on the listed tables are dropped, each domain is altered, and the
 * same keys and indexes are recreated. Each foreign key is dropped before the key it references
 * and recreated after it. All of that runs on one connection and one transaction, so a failing
 * statement rolls back the whole batch. For OP_WORK_H, the computed columns of ORPOSITIONS are
 * first pointed at placeholder columns so the old column can be dropped, then their real formulas
 * are restored.
 */
using FirebirdSql.Data.FirebirdClient;
using System;

namespace MelbeMex
{
    public static partial class Metadata
    {
        /// <summary>
        /// Returns true once every statement has run and the transaction is committed. Returns
        /// false after rolling back and showing the error. FbException derives from
        /// SystemException, so database errors land in the catch.
        /// </summary>
        static bool AlterOrderAndProjectDomains()
        {
            using (var con = new FbConnection(Global.DB.ConnectionString))
            {
                con.Open();

                FbCommand command;
                FbTransaction transaction;

                command = con.CreateCommand();
                // Every statement is bound to this single transaction, so the Rollback in the
                // catch undoes the drops already executed when any later statement fails.
                transaction = con.BeginTransaction();
                command.Connection = con;
                command.Transaction = transaction;

                try
                {
                    //Aktualizace domen 
                    #region Order
                    command.CommandText = "ALTER TABLE ROOMS DROP CONSTRAINT FK_ROOMS";
                    // The foreign keys that reference PROJECTS are dropped before PK_PROJECTS,
                    // because a primary key cannot be dropped while a foreign key still points at
                    // it.
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ROOMMATRIX DROP CONSTRAINT FK_ROOMMATRIX";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE PROJECTS DROP CONSTRAINT PK_PROJECTS";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ROOMS DROP CONSTRAINT PK_ROOMS";
                    command.ExecuteNonQuery();

                    // With the keys over the project columns gone, the domain type is changed, and
                    // the keys are rebuilt on the new type further down.
                    command.CommandText = "ALTER DOMAIN D_PROJECT TYPE  VARCHAR(20) CHARACTER SET WIN1250";
                    command.ExecuteNonQuery();
                    // The collation is written straight into the RDB$FIELDS system table for the
                    // domain, because the ALTER DOMAIN statement above names only the character
                    // set.
                    command.CommandText = "UPDATE RDB$FIELDS SET RDB$COLLATION_ID = 4 WHERE RDB$FIELD_NAME = 'D_PROJECT';";
                    command.ExecuteNonQuery();

                    // Recreation mirrors the drops in reverse: the PROJECTS primary key first,
                    // then the foreign keys that reference it, then the ROOMS primary key.
                    command.CommandText = "ALTER TABLE PROJECTS ADD CONSTRAINT PK_PROJECTS PRIMARY KEY (PR_KEY) USING INDEX IDX_PK_PROJECTS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ROOMS ADD CONSTRAINT FK_ROOMS FOREIGN KEY (RO_PR_KEY) REFERENCES PROJECTS(PR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ROOMS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ROOMMATRIX ADD CONSTRAINT FK_ROOMMATRIX FOREIGN KEY (RM_PR_KEY) REFERENCES PROJECTS(PR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ROOMMATRIX;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ROOMS ADD CONSTRAINT PK_ROOMS PRIMARY KEY (RO_PR_KEY,RO_KEY) USING INDEX IDX_PK_ROOMS;";
                    command.ExecuteNonQuery();


                    // Order section: FK_MATORDERDET goes before PK_MATORDER, which it references.
                    command.CommandText = "ALTER TABLE MATORDERDET DROP CONSTRAINT FK_MATORDERDET";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE MATORDER DROP CONSTRAINT PK_MATORDER";
                    command.ExecuteNonQuery();

                    // The index is recreated later over the same MATERIALDOCLINE columns.
                    command.CommandText = "DROP INDEX IDX_MATERIALDOCLINE";
                    command.ExecuteNonQuery();

                    // Each table's own key and its foreign key are dropped here. The ORDERS and
                    // ORPOSITIONS keys they reference are dropped only after them.
                    command.CommandText = "ALTER TABLE ORMATERIALS DROP CONSTRAINT PK_ORMATERIALS";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORMATERIALS DROP CONSTRAINT FK_ORMATERIALS";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSMAT DROP CONSTRAINT PK_ORPOSMAT";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSMAT DROP CONSTRAINT FK_ORPOSMAT";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMACT DROP CONSTRAINT PK_ORELEMACT";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMACT DROP CONSTRAINT FK_ORELEMACT";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMCNC DROP CONSTRAINT FK_ORELEMCNC";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSACT DROP CONSTRAINT PK_ORPOSACT";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSACT DROP CONSTRAINT FK_ORPOSACT";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORACTIVITIES DROP CONSTRAINT PK_ORACTIVITIES";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORACTIVITIES DROP CONSTRAINT FK_ORACTIVITIES";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMEXTRAMAT DROP CONSTRAINT FK_ORELEMEXTRAMAT";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMENTS DROP CONSTRAINT PK_ORELEMENTS";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMENTS DROP CONSTRAINT FK_ORELEMENTS";
                    command.ExecuteNonQuery();

                    command.CommandText = "ALTER TABLE ADVINVOICES DROP CONSTRAINT FK_ADVINVOICES";
                    command.ExecuteNonQuery();

                    // The constraint named IDX_OPTIMIZER_PARTS is a foreign key to
                    // OPTIMIZER_LAYOUTS, judging by how it is recreated below. That is why it is
                    // dropped before FK_OPTIMIZER_LAYOUTS and before the layouts key.
                    command.CommandText = "ALTER TABLE OPTIMIZER_PARTS DROP CONSTRAINT IDX_OPTIMIZER_PARTS";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE OPTIMIZER_LAYOUTS DROP CONSTRAINT FK_OPTIMIZER_LAYOUTS";
                    command.ExecuteNonQuery();

                    command.CommandText = "ALTER TABLE MELUDN DROP CONSTRAINT PK_MELUDN";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE MELUDN DROP CONSTRAINT FK_MELUDN";
                    command.ExecuteNonQuery();

                    // Dropped here and recreated below on MELUODPREMA2 with the same name.
                    command.CommandText = "DROP INDEX IDX_MELUODPREMA_OR";
                    command.ExecuteNonQuery();


                    // The ORPOSITIONS primary key is dropped only now, after FK_ORPOSMAT and
                    // FK_ORPOSACT, which reference it, are gone.
                    command.CommandText = "ALTER TABLE ORPOSITIONS DROP CONSTRAINT PK_ORPOSITIONS";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSITIONS DROP CONSTRAINT FK_ORPOSITIONS";
                    command.ExecuteNonQuery();

                    command.CommandText = "ALTER TABLE ORDERS DROP CONSTRAINT UQ_OR_ORDER_NR";
                    command.ExecuteNonQuery();

                    // These tables have a primary key added without a CONSTRAINT clause, as the
                    // recreation below shows, so the server assigned its name. The name is looked
                    // up and trimmed before being spliced into the DROP statement.
                    string constName = GetConstraintName("ADVINVOICES").Trim();
                    command.CommandText = "ALTER TABLE ADVINVOICES DROP CONSTRAINT " + constName;
                    command.ExecuteNonQuery();

                    constName = GetConstraintName("OPTIMIZER_LAYOUTS").Trim();
                    command.CommandText = "ALTER TABLE OPTIMIZER_LAYOUTS DROP CONSTRAINT " + constName;
                    command.ExecuteNonQuery();

                    constName = GetConstraintName("OPTIMIZER_PARTS").Trim();
                    command.CommandText = "ALTER TABLE OPTIMIZER_PARTS DROP CONSTRAINT " + constName;
                    command.ExecuteNonQuery();

                    constName = GetConstraintName("SD").Trim();
                    command.CommandText = "ALTER TABLE SD DROP CONSTRAINT " + constName;
                    command.ExecuteNonQuery();

                    constName = GetConstraintName("SPD").Trim();
                    command.CommandText = "ALTER TABLE SPD DROP CONSTRAINT " + constName;
                    command.ExecuteNonQuery();

                    // ORDERCRIT may be absent. Its constraints are dropped here and recreated
                    // below only when the table exists, so both checks must stay in step.
                    if (TableExist("ORDERCRIT"))
                    {
                        command.CommandText = "ALTER TABLE ORDERCRIT DROP CONSTRAINT PK_ORDERCRIT";
                        command.ExecuteNonQuery();

                        command.CommandText = "ALTER TABLE ORDERCRIT DROP CONSTRAINT FK_ORDERCRIT";
                        command.ExecuteNonQuery();
                    }
                    // PK_ORDERS comes last among the drops. Foreign keys into ORDERS were removed
                    // earlier: FK_ORMATERIALS, FK_ORACTIVITIES, FK_ORELEMENTS, FK_ADVINVOICES,
                    // FK_OPTIMIZER_LAYOUTS, FK_MELUDN, FK_ORPOSITIONS and, if present,
                    // FK_ORDERCRIT.
                    command.CommandText = "ALTER TABLE ORDERS DROP CONSTRAINT PK_ORDERS";
                    command.ExecuteNonQuery();



                    // Same domain change as for D_PROJECT, now applied to the order domain.
                    command.CommandText = "ALTER DOMAIN D_ORDER TYPE VARCHAR(20) CHARACTER SET WIN1250";
                    command.ExecuteNonQuery();
                    command.CommandText = "UPDATE RDB$FIELDS SET RDB$COLLATION_ID = 4 WHERE RDB$FIELD_NAME = 'D_ORDER';";
                    command.ExecuteNonQuery();


                    // Rebuild starts: each primary key is added before any foreign key that
                    // references it.
                    command.CommandText = "ALTER TABLE MATORDER ADD CONSTRAINT PK_MATORDER PRIMARY KEY (MO_KEY)USING INDEX IDX_PK_MATORDER;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE MATORDERDET ADD CONSTRAINT FK_MATORDERDET FOREIGN KEY (MOD_MO_KEY)REFERENCES MATORDER(MO_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_MATORDERDET;";
                    command.ExecuteNonQuery();

                    command.CommandText = "CREATE INDEX IDX_MATERIALDOCLINE ON MATERIALDOCLINE(MDL_MAT_KEY, MDL_ORDER_NR);";
                    command.ExecuteNonQuery();

                    command.CommandText = "ALTER TABLE ORMATERIALS ADD CONSTRAINT PK_ORMATERIALS PRIMARY KEY (OM_OR_KEY, OM_MAT_KEY) USING INDEX IDX_PK_ORMATERIALS;";
                    command.ExecuteNonQuery();
                    // PK_ORDERS and UQ_OR_ORDER_NR are restored before any of the foreign keys to
                    // ORDERS are added below.
                    command.CommandText = "ALTER TABLE ORDERS ADD CONSTRAINT PK_ORDERS PRIMARY KEY (OR_KEY)USING INDEX IDX_PK_ORDERS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORDERS ADD CONSTRAINT UQ_OR_ORDER_NR UNIQUE(OR_ORDER_NR);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSITIONS ADD CONSTRAINT PK_ORPOSITIONS PRIMARY KEY (OP_OR_KEY, OP_POS_KEY) USING INDEX IDX_PK_ORPOSITIONS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSITIONS ADD CONSTRAINT FK_ORPOSITIONS FOREIGN KEY (OP_OR_KEY)REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORPOSITIONS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSMAT ADD CONSTRAINT PK_ORPOSMAT PRIMARY KEY (OPM_OR_KEY, OPM_POS_KEY, OPM_MAT_KEY) USING INDEX IDX_PK_ORPOSMAT;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSMAT ADD CONSTRAINT FK_ORPOSMAT FOREIGN KEY (OPM_OR_KEY, OPM_POS_KEY) REFERENCES ORPOSITIONS(OP_OR_KEY, OP_POS_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORPOSMAT;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMACT ADD CONSTRAINT PK_ORELEMACT PRIMARY KEY (OEA_OR_KEY, OEA_EL_IDX, OEA_ACT_KEY) USING INDEX IDX_PK_ORELEMACT;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSACT ADD CONSTRAINT PK_ORPOSACT PRIMARY KEY (OPA_OR_KEY, OPA_POS_KEY, OPA_ACT_KEY) USING INDEX IDX_PK_ORPOSACT;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORPOSACT ADD CONSTRAINT FK_ORPOSACT FOREIGN KEY (OPA_OR_KEY, OPA_POS_KEY) REFERENCES ORPOSITIONS(OP_OR_KEY, OP_POS_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORPOSACT;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORACTIVITIES ADD CONSTRAINT PK_ORACTIVITIES PRIMARY KEY (OA_OR_KEY, OA_ACT_KEY) USING INDEX IDX_PK_ORACTIVITIES;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORACTIVITIES ADD CONSTRAINT FK_ORACTIVITIES FOREIGN KEY (OA_OR_KEY)REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORACTIVITIES;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMENTS ADD CONSTRAINT PK_ORELEMENTS PRIMARY KEY (OE_OR_KEY, OE_EL_ID) USING INDEX IDX_PK_ORELEMENTS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMENTS ADD CONSTRAINT FK_ORELEMENTS FOREIGN KEY (OE_OR_KEY)REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORELEMENTS;";
                    command.ExecuteNonQuery();

                    // Added without a constraint name, so the server generates one again. That is
                    // the form the GetConstraintName lookup above has to handle.
                    command.CommandText = "ALTER TABLE ADVINVOICES ADD PRIMARY KEY (ADI_ORDER, ADI_NR) USING INDEX IDX_ADVINVOICES_ORDER_NR;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ADVINVOICES ADD CONSTRAINT FK_ADVINVOICES FOREIGN KEY (ADI_ORDER)REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ADVINVOICES;";
                    command.ExecuteNonQuery();
                    // The OPTIMIZER_PARTS key is added here, but its foreign key waits until the
                    // OPTIMIZER_LAYOUTS key below exists.
                    command.CommandText = "ALTER TABLE OPTIMIZER_PARTS ADD PRIMARY KEY (OPP_OR_KEY, OPP_MAT_KEY, OPP_LAY_ID, OPP_ID) USING INDEX IDX_OPTIMIZER_PARTS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE OPTIMIZER_LAYOUTS ADD PRIMARY KEY (OPTI_OR_KEY, OPTI_MAT_KEY, OPTI_LAY_ID) USING INDEX IDX_OPTIMIZER_LAY_OR_MAT_LAY;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE OPTIMIZER_LAYOUTS ADD CONSTRAINT FK_OPTIMIZER_LAYOUTS FOREIGN KEY (OPTI_OR_KEY)REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_OPTIMIZER_LAYOUTS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE MELUDN ADD CONSTRAINT PK_MELUDN PRIMARY KEY (MDN_OR_KEY, MDN_POS_KEY, MDN_PODBOJ) USING INDEX IDX_PK_MELUDN;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE MELUDN ADD CONSTRAINT FK_MELUDN FOREIGN KEY (MDN_OR_KEY)REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_MELUDN;";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE INDEX IDX_MELUODPREMA_OR ON MELUODPREMA2(MOD_OR_KEY, MOD_POS_KEY, MOD_PODBOJ);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE SD ADD PRIMARY KEY (SD_ORDER_NR) USING INDEX IDX_SD_SD_ORDER_NR;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE SPD ADD PRIMARY KEY (SPD_ORDER_NR) USING INDEX IDX_SPD_SPD_ORDER_NR;";
                    command.ExecuteNonQuery();
                    // These three foreign keys reference ORELEMENTS, so they are added only after
                    // PK_ORELEMENTS exists.
                    command.CommandText = "ALTER TABLE ORELEMACT ADD CONSTRAINT FK_ORELEMACT FOREIGN KEY (OEA_OR_KEY, OEA_EL_IDX) REFERENCES ORELEMENTS(OE_OR_KEY, OE_EL_ID) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORELEMACT;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMEXTRAMAT ADD CONSTRAINT FK_ORELEMEXTRAMAT FOREIGN KEY (OEEM_OR_KEY, OEEM_EL_ID) REFERENCES ORELEMENTS(OE_OR_KEY, OE_EL_ID) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORELEMEXTRAMAT;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE OPTIMIZER_PARTS ADD CONSTRAINT IDX_OPTIMIZER_PARTS FOREIGN KEY (OPP_OR_KEY, OPP_MAT_KEY, OPP_LAY_ID) REFERENCES OPTIMIZER_LAYOUTS(OPTI_OR_KEY, OPTI_MAT_KEY, OPTI_LAY_ID) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_OPTIMIZER_PARTS;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE ORELEMCNC ADD CONSTRAINT FK_ORELEMCNC FOREIGN KEY (OEC_OR_KEY, OEC_EL_IDX) REFERENCES ORELEMENTS(OE_OR_KEY, OE_EL_ID) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORELEMCNC;";
                    command.ExecuteNonQuery();
                    if (TableExist("ORDERCRIT"))
                    {
                        command.CommandText = "ALTER TABLE ORDERCRIT ADD CONSTRAINT PK_ORDERCRIT PRIMARY KEY (OC_OR_KEY, OC_CRIT) USING INDEX IDX_PK_ORDERCRIT;";
                        command.ExecuteNonQuery();
                        command.CommandText = "ALTER TABLE ORDERCRIT ADD CONSTRAINT FK_ORDERCRIT FOREIGN KEY (OC_OR_KEY)REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORDERCRIT;";
                        command.ExecuteNonQuery();
                    }
                    // FK_ORMATERIALS closes the rebuild. Its referenced key PK_ORDERS was restored
                    // earlier.
                    command.CommandText = "ALTER TABLE ORMATERIALS ADD CONSTRAINT FK_ORMATERIALS FOREIGN KEY (OM_OR_KEY)REFERENCES ORDERS(OR_KEY) ON DELETE CASCADE ON UPDATE CASCADE USING INDEX IDX_FK_ORMATERIALS;";
                    command.ExecuteNonQuery();
                    #endregion

                    // Commit makes the whole drop-and-rebuild visible at once.
                    transaction.Commit();
                    return true;

                }
                catch (SystemException E)
                {
                    // Undoes every drop and alter done so far in this transaction before the error
                    // is shown.
                    transaction.Rollback();
                    MessageBoxes.ShowErrorException(E);
                    return false;
                }
                finally
                {
                    con.Dispose();
                }
            }
        }
        /// <summary>
        /// Swaps OP_WORK_H for a NUMERIC(9, 2) copy and keeps its values. Each statement is sent as
        /// its own Clear, Add, Execute round through MetadataHelper. The end result is that the old
        /// column is dropped, the copy takes its name and position 15, and every ORPOSITIONS
        /// computed column again has its real formula.
        /// </summary>
        public static void AlterFieldOpWorkH()
        {
            // Temporary column with a default of 0.0. It receives the old values and later takes
            // over the OP_WORK_H name.
            AddField("ORPOSITIONS", "OP_WORK_H_TEMP", "NUMERIC(9, 2)");
            SetDefault("ORPOSITIONS", "OP_WORK_H_TEMP", "'0.0'");
            // The copy runs only if the temporary column is actually present, so a failed AddField
            // does not lead to an UPDATE on a missing column.
            if (FieldExist("ORPOSITIONS", "OP_WORK_H_TEMP"))
            {
                MetadataHelper.Clear();
                MetadataHelper.Add("UPDATE ORPOSITIONS SET OP_WORK_H_TEMP = OP_WORK_H");
                MetadataHelper.Execute();
            }

            // Placeholder columns that only give the computed columns something neutral to
            // reference while OP_WORK_H is replaced.
            AddField("ORPOSITIONS", "OP_TMP", "NUMERIC(9, 2)");
            AddField("ORPOSITIONS", "OP_TMP2", "NUMERIC(9, 2)");

            MetadataHelper.Clear();
            // Each computed column is pointed at the placeholders so none of them references
            // OP_WORK_H or one another. Two of the restored formulas below read OP_WORK_H, and the
            // column cannot be dropped while it is still referenced.
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_POS_VALUE COMPUTED BY (cast((OP_TMP + OP_TMP2) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();
            MetadataHelper.Clear();
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_POS_VALUE_DISC COMPUTED BY (cast((OP_TMP + OP_TMP2) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();
            MetadataHelper.Clear();
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_DISCOUNT_VAL COMPUTED BY (cast((OP_TMP + OP_TMP2) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();
            MetadataHelper.Clear();
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_DISCOUNTP_CALC COMPUTED BY (cast((OP_TMP + OP_TMP2) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();
            MetadataHelper.Clear();
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_POS_VALUE_VAT COMPUTED BY (cast((OP_TMP + OP_TMP2) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();
            MetadataHelper.Clear();
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_PRICE_WORK_CALC COMPUTED BY (cast((OP_TMP + OP_TMP2) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();
            
            // Once nothing depends on it, the old column is dropped, the copy is renamed to
            // OP_WORK_H, and it is moved to position 15 in the table.
            DropField("ORPOSITIONS", "OP_WORK_H");
            RenameField("ORPOSITIONS", "OP_WORK_H_TEMP", "OP_WORK_H");
            AlterFieldPosition("ORPOSITIONS", "OP_WORK_H", 15);



            // The formulas are restored in dependency order, since each later column reads earlier
            // ones. Example: with price mat 100, work percent 10, price work 20, work hours 2 and
            // OR_CALC_VAL 50, the result is 100 × 1.1 + 20 + 2 × 50 = 230.00.
            MetadataHelper.Clear();
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_POS_VALUE COMPUTED BY ( cast((OP_PRICE_MAT * (1 + OP_PRICE_WORKP / 100) + OP_PRICE_WORK + OP_WORK_H * (select OR_CALC_VAL from ORDERS where OR_KEY = OP_OR_KEY)) as NUMERIC(18,2)))");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // Applies the percent discount first, then subtracts the flat discount. Example: 230
            // with 10 percent and 7 off gives 230 × 0.9 − 7 = 200.00.
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_POS_VALUE_DISC COMPUTED BY ( cast((OP_POS_VALUE * (1 - OP_DISCOUNTP / 100.0)) - OP_DISCOUNT as NUMERIC(18, 2)))");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // The discount amount is the value before the discount minus the value after it.
            // Example: 230 − 200 = 30.00.
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_DISCOUNT_VAL COMPUTED BY (cast((OP_POS_VALUE - OP_POS_VALUE_DISC) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // The iif guard avoids dividing by zero and yields 0 when the position value is zero
            // or negative. Example: (1 − 200 / 230) × 100 ≈ 13.04.
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_DISCOUNTP_CALC COMPUTED BY (iif(OP_POS_VALUE > 0, cast(((1 - (OP_POS_VALUE_DISC / OP_POS_VALUE)) * 100.0) as NUMERIC(18, 2)), 0))");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // Adds VAT on top of the discounted value. Example: 200 at 21 percent gives 242.00.
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_POS_VALUE_VAT COMPUTED BY (cast(((OP_POS_VALUE_DISC * (1 + OP_VAT / 100.0))) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();

            MetadataHelper.Clear();
            // The work price is hours times the order's OR_CALC_VAL. Example: 2 × 50 = 100.00.
            MetadataHelper.Add(@"ALTER TABLE ORPOSITIONS
                                ALTER OP_PRICE_WORK_CALC COMPUTED BY (  cast((OP_WORK_H * (select OR_CALC_VAL from ORDERS where OR_KEY = OP_OR_KEY)) as NUMERIC(18, 2)))");
            MetadataHelper.Execute();

            // The placeholders can go only now, once no computed column references them any
            // longer.
            DropField("ORPOSITIONS", "OP_TMP");
            DropField("ORPOSITIONS", "OP_TMP2");
        }
    }
}
