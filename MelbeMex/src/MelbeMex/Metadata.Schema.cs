/*
 * Maintains the Firebird database behind the application. It can reset user data and restart
 * numbering, and on first run it registers the current user as a worker. It also holds repeatable
 * schema helpers. Each helper first asks the Firebird system tables (RDB$...) on its own
 * short-lived connection whether the object exists. Only then does it build DDL text by calling
 * MetadataHelper.Clear, then Add, then Execute. The existence checks catch any SystemException,
 * show it in a message box and return false, so a failed check reads as "object missing".
 * UpdateDatabaseVersion increases and stores the schema version number.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using System.Windows.Forms;

namespace MelbeMex
{
    public static partial class Metadata
	{
        #region Reset

        /// <summary>
        /// Runs every delete, generator reset and settings update on one connection inside one
        /// transaction, and commits only after all of them succeed. A SystemException from any step
        /// rolls the whole reset back and is shown to the user. It is not rethrown, so the caller
        /// sees a normal return either way.
        /// </summary>
        public static void ResetUserData()
		{
			using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
			{
				con.Open();
				// Binding the command to the transaction makes every statement below run inside
				// it, so the single Commit or Rollback covers all of them.
				FbCommand cmd = con.CreateCommand();
				FbTransaction trans = con.BeginTransaction();
				cmd.Connection = con;
				cmd.Transaction = trans;
				try
				{
					// Each delete is paired with setting that table's generator to 0, so ids drawn
					// from it after the reset start over instead of continuing from the old
					// maximum.
					cmd.CommandText = "DELETE FROM ORDERS";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_OEEM_IDX TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_OEC_IDX TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM LISTELEMENTS";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR LISTELEMENTS_IDX_GEN TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM LISTTIMES";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_LTI_ID TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM LISTACTIVITIES";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_LISTACTIVITIES_IDX TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM TIMES";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_T_IDX TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM MATERIALDOC";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR MATERIALDOC_MD_ID_GEN TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM MATERIALDOCLINE";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR MATERIALDOCLINE_MDL_ID_GEN TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM MATSTOCK";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_MST_ID TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM MATORDER";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR MATORDER_ID_GEN TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM MATORDERDET";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR MATORDERDET_ID_GEN TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM CUSTOMERS";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_CUCO_ID TO 0";
					cmd.ExecuteNonQuery();

					// WORKERS, TICOTERMINALS and MELUDN are emptied without any generator being
					// reset.
					cmd.CommandText = "DELETE FROM WORKERS";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM TICOTERMINALS";
					cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM MELUDN";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM ROUTERSGROUPS";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_ROUTERSGROUPS_RG_IDX TO 0";
					cmd.ExecuteNonQuery();

					// Login is set to 0, while the counters whose keys end in NextNr are set to 1,
					// so each numbering sequence issues 1 as its next number.
					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 0 WHERE SET_KEY = 'Login'";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'OrdNextOfferNr'";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'OrdNextOrderNr'";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'OrdConfNextNr'";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'OrdDeliveryNextNr'";
					cmd.ExecuteNonQuery();
					
					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'OrdAdvInvoiceNextNr'";
					cmd.ExecuteNonQuery();
					
					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'OrdInvoiceNextNr'";
					cmd.ExecuteNonQuery();
					
					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'MatCommZacetnoStanjeNextNr'";
					cmd.ExecuteNonQuery();
					
					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'MatCommPrevzemnicaNextNr'";
					cmd.ExecuteNonQuery();
					
					cmd.CommandText = "UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'MatCommRazknjizbaNextNr'";
					cmd.ExecuteNonQuery();
					
					
					// MATERIALS rows are kept; only their router group value is cleared.
					cmd.CommandText = "UPDATE MATERIALS SET MAT_ROUTER_GROUP = null";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM EXPORTS";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM TASKS";
					cmd.ExecuteNonQuery();

					// Puts the company record back to the placeholder name 'X' with every other
					// listed field null. InitializeUserData treats the name 'X' as "registration
					// still pending", so after this reset the registration form appears again.
					cmd.CommandText = "UPDATE " +
					" COMPANY SET " +
					" COMP_NAME1 = 'X', " +
					" COMP_NAME2 = null, " +
					" COMP_NAME3 = null, " +
					" COMP_ADDRESS = null, " +
					" COMP_POST = null, " +
					" COMP_TOWN = null, " +
					" COMP_COUNTRY_K = null, " +
					" COMP_COUNTRY = null, " +
					" COMP_PHONE1 = null, " +
					" COMP_PHONE2 = null, " +
					" COMP_FAX = null, " +
					" COMP_GSM = null, " +
					" COMP_EMAIL = null, " +
					" COMP_HOMEPAGE = null, " +
					" COMP_ID_VAT = null, " +
					" COMP_CURRENCY = null, " +
					" COMP_PIC = null, " +
					" COMP_NR = null, " +
					" COMP_ACCOUNT = null";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM PROJECTS";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "SET GENERATOR G$_ROOMMATRIX_RM_IDX TO 0";
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM MATERIALSUBST";  //BRISANJE ZAMENJAV MATERIALOV
					cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM ELEMENTSUBST";  //BRISANJE ZAMENJAV ELEMENTOV
					cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM EXPORTS";
					cmd.ExecuteNonQuery();
					// Materials stay, but their MAT_LEVEL_TMP value is zeroed.
					cmd.CommandText = "UPDATE MATERIALS SET MAT_LEVEL_TMP = 0";  //BRISANJE NIVOJEV ORODIJ
					cmd.ExecuteNonQuery();
					// Only TEMPLATES rows of type 'Manager' and 'Connect' are removed; templates
					// of any other type survive the reset.
					cmd.CommandText = "DELETE FROM TEMPLATES WHERE TPL_TYPE = 'Manager'";  //BRISANJE OPERACIJ
					cmd.ExecuteNonQuery();

					cmd.CommandText = "DELETE FROM TEMPLATES WHERE TPL_TYPE = 'Connect'";  //BRISANJE OPERACIJ
					cmd.ExecuteNonQuery();
					// Reached only when every statement above succeeded, so the reset is applied
					// all at once or not at all.
					cmd.Transaction.Commit();
                    
				}
				catch (SystemException ex)
				{
					// Undoes every delete and update made so far in this call before the error is
					// shown.
					cmd.Transaction.Rollback();
					MessageBoxes.ShowErrorException(ex);
				}
				finally
				{
					con.Dispose();
				}
			}
		}
		#endregion

		#region Registracija uporabnika

		/// <summary>
		/// Does nothing when the copy-protection flag is set or when the company name, compared
		/// case-insensitively, is not 'X'. In practice that means it runs after ResetUserData or on
		/// a database still holding the placeholder. Otherwise it shows the registration form
		/// modally. Afterwards it may add a WORKERS row for the user stored in settings.
		/// </summary>
		public static void InitializeUserData()
		{
			if (Global.CopyProtection.MegaCADcopyProtection)
				return;
			if (COMPANY.GetName().ToUpper() != "X")
				return;

			FormRegistration frm = new FormRegistration();
			frm.ShowDialog();
			frm.Dispose();

			// The user name is read after the form closes, so it reflects whatever the
			// registration form saved.
			string User = Global.SettingsMTpro.User;
			string WorkerKey = string.Empty;

			// Worker creation happens only when the InMegaCAD flag is set and a user name exists.
			// In any other case, registration ends after the form.
			if (Global.Params.InMegaCAD && !string.IsNullOrEmpty(User))
			{
				using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
				{
					con.Open();
					// Looks for an existing worker with this name. WorkerKey temporarily holds the
					// found name, so a non-empty value means the user is already a worker and
					// nothing is inserted.
					using (FbCommand cmd = new FbCommand("select work_name1 from workers where work_name1 = " + User.Quoted(), con))
					{
						using (FbDataReader dr = cmd.ExecuteReader())
						{
							if (dr.Read())
							{
								WorkerKey =  dr["work_name1"].ToString();
							}
							dr.Close();
						}
					}
					con.Dispose();
				}

                if (string.IsNullOrEmpty(WorkerKey))
                {
                    //Determinacija kljuca
                    using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                    {
                        con.Open();
                        // Takes the largest WORK_KEY with keys compared as integers, so '10' ranks
                        // above '09' even though it sorts lower as text.
                        using (FbCommand cmd = new FbCommand("select first 1 work_key from workers order by cast(work_key as int) desc", con))
                        {
                            using (FbDataReader dr = cmd.ExecuteReader())
                            {
                                if (dr.Read())
                                {
                                    WorkerKey = dr["work_key"].ToString();
                                }
                                dr.Close();
                            }
                        }
                        con.Dispose();
                    }

                    // No workers at all means this user becomes the first worker with key '01'.
                    if (string.IsNullOrEmpty(WorkerKey))
                    {
                        SqlFunc.ExecuteCmdSql(" INSERT INTO WORKERS(WORK_KEY, WORK_NAME1) " +
                            "VALUES('01'," + User.Quoted() + ")");
                    }
                    else
                    {
                        int t = 0;
                        // A key that starts with '0' keeps a zero-padded form after adding 1. For
                        // example, '01' gives 2, which becomes '02'. '09' gives 10, which has
                        // length 2 and is padded to '010'. '099' gives 100 and stays '100'. A key
                        // without a leading zero, such as '12', simply becomes '13'.
                        if (WorkerKey.Substring(0, 1) == "0")
                        {
                            t = MtConvert.StrToInt(WorkerKey) + 1;
                            if (t.ToString().Length == 1)
                            {
                                WorkerKey = t.ToString().PadLeft(2, '0');
                            }
                            else if (t.ToString().Length == 2)
                            {
                                WorkerKey = t.ToString().PadLeft(3, '0');
                            }
                            else
                            {
                                WorkerKey = t.ToString();
                            }
                        }
                        else
                        {
                            t = MtConvert.StrToInt(WorkerKey) + 1;
                            WorkerKey = t.ToString();
                        }
                        // The new worker is inserted only if the computed key is not already
                        // taken. If it is taken, no worker row is created for this user.
                        if (!Data.RecordExists("WORKERS", "WORK_KEY", WorkerKey))
                        {
                            SqlFunc.ExecuteCmdSql(" INSERT INTO WORKERS(WORK_KEY, WORK_NAME1) " +
                            "VALUES(" + WorkerKey.Quoted() + "," + User.Quoted() + ")");
                        }
                    }
                }
            }
		}
		#endregion

		#region InsertMisingRDNtoMerivoboxKMN
		/// <summary>
        /// Dopolnilna tabela Merivobox
		/// </summary>
		private static void InsertMisingRDNtoMerivoboxKMN(string matKey)
		{
            // Before the lookup, the substring "7VO" in the material key is rewritten for Hrvatski
            // and Deutsch. Keys for every other language are used unchanged.
            if (Global.Params.Language == LanguageSupport.Languages.Hrvatski)
            {
                matKey = matKey.Replace("7VO", "7LA");
            }
            else if(Global.Params.Language == LanguageSupport.Languages.Deutsch)
            {
                matKey = matKey.Replace("7VO", "7AU");
            }

			// Nothing is written for a material that does not exist. UPDATE OR INSERT ... MATCHING
			// on (mh_mat_key, mh_str1) keeps at most one 'RDN' row per material, so a repeated
			// call updates that row instead of adding another.
			if (MATERIALS.Exist(matKey, null))
			{
				MetadataHelper.Clear();
				MetadataHelper.Add("UPDATE OR INSERT INTO MATHOLES (mh_mat_key, mh_str1, mh_double1, mh_hole_id, mh_hole_type)");
				MetadataHelper.Add("VALUES (" + matKey.Quoted() + ", 'RDN', 0, 4, 3)");
				MetadataHelper.Add("MATCHING (mh_mat_key, mh_str1);");
				MetadataHelper.Execute();
			}
		}
		#endregion

		#region AddField

		/// <summary>
		/// Adds the column only when it is absent, so calling this again is harmless. FieldExist
		/// compares against the stored names exactly, and Firebird stores unquoted identifiers in
		/// uppercase, so table and field names are expected in uppercase.
		/// </summary>
		private static void AddField(string table, string fieldName, string format)
		{
			if (!FieldExist(table, fieldName))
			{
				MetadataHelper.Clear();
				MetadataHelper.Add("ALTER TABLE " + table + " ADD " + fieldName + " " + format);
				MetadataHelper.Execute();
			}
		}
		#endregion

		#region AlterField

		/// <summary>
		/// value is the full type text placed after TYPE, for example "VARCHAR(100)". A missing
		/// column is silently skipped.
		/// </summary>
		private static void AlterField(string table, string fieldName, string value)
		{
			if (FieldExist(table, fieldName))
			{
				MetadataHelper.Clear();
				MetadataHelper.Add("ALTER TABLE " + table + " ALTER COLUMN " + fieldName + " TYPE " + value);
				MetadataHelper.Execute();
			}
		}
		#endregion

		#region SetDefault

		/// <summary>
		/// defaultValue is inserted verbatim, so a text default must carry its own quotes ("'N'"),
		/// while a numeric one is passed as "0".
		/// </summary>
		private static void SetDefault(string table, string fieldName, string defaultValue)
		{
			if (FieldExist(table, fieldName))
			{
				MetadataHelper.Clear();
				MetadataHelper.Add("ALTER TABLE " + table + " ALTER COLUMN " + fieldName + " SET DEFAULT " + defaultValue);
				MetadataHelper.Execute();
			}
		}
		#endregion

		#region DropField

		/// <summary>
		/// Drops the column only if it exists. This removes the column's data along with it.
		/// </summary>
		private static void DropField(string table, string fieldName)
		{
			if (FieldExist(table, fieldName))
			{
				MetadataHelper.Clear();
				MetadataHelper.Add("ALTER TABLE " + table + " DROP " + fieldName);
				MetadataHelper.Execute();
			}
		}
		#endregion

		#region AlterFieldPosition

		/// <summary>
		/// Firebird column positions start at 1, so position 1 moves the column to the front of the
		/// table.
		/// </summary>
		private static void AlterFieldPosition(string table, string fieldName, int position)
		{
			if (FieldExist(table, fieldName))
			{
				MetadataHelper.Clear();
				MetadataHelper.Add("ALTER TABLE " + table + " ALTER COLUMN " + fieldName + " POSITION " + position);
				MetadataHelper.Execute();
			}
		}
		#endregion

		#region RenameField

		/// <summary>
		/// Renames only when the old name exists and the new name does not, so a second run, or a
		/// clash with an existing column, does nothing.
		/// </summary>
		private static void RenameField(string table, string oldFieldName, string newFieldName)
		{
			if (FieldExist(table, oldFieldName) && !FieldExist(table, newFieldName))
			{
				MetadataHelper.Clear();
				MetadataHelper.Add("ALTER TABLE " + table + " ALTER COLUMN " + oldFieldName + " TO " + newFieldName);
				MetadataHelper.Execute();
			}
		}
		#endregion
		

		#region CheckConstraint

		/// <summary>
		/// Returns true when at least one constraint with this exact name exists. Unlike the other
		/// checks, it passes the name as a command parameter, and a null name is sent as an empty
		/// string.
		/// </summary>
		private static bool CheckConstraint(string constraint)
		{
            bool Result = false;
            try
            {
			using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
			{
				con.Open();
				using (FbCommand cmd = new FbCommand(" select count(*) as cou " +
				" from rdb$relation_constraints " +
				" where rdb$constraint_name = @constraint", con))
				{
					cmd.Parameters.AddWithValue("@constraint", constraint ?? string.Empty);
					using (FbDataReader dr = cmd.ExecuteReader())
					{
						if (dr.Read())
						{
							if (MtConvert.StrToIntDef(dr["cou"].ToString(), 0) != 0)
							{
								Result = true;
							}
						}
						dr.Close();
					}
				}
				con.Dispose();
			}
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
			return Result;
		}
		#endregion

		#region UpdateDatabaseVersion

		/// <summary>
		/// Increments the given version and writes it to COMP_DB_VER on every COMPANY row. For
		/// example, 41 is stored and returned as 42, so callers can chain upgrade steps with the
		/// returned value. The success message is skipped while UpdateDatabaseFromTico is true.
		/// </summary>
		private static int UpdateDatabaseVersion(int db_ver)
		{
			db_ver = db_ver + 1;
			SqlFunc.ExecuteCmdSql("UPDATE COMPANY SET COMP_DB_VER =" + db_ver);
            if (UpdateDatabaseFromTico == false)
            {
			    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.UpgradeDatabase", "Baza je bila uspešno posodobljena na verzijo") + ": " + db_ver);
            }
			return db_ver;
		}
		#endregion

		#region Help functions

		/// <summary>
		/// Counts only base tables (rdb$view_blr is null) that are not system tables, so a view
		/// with the given name reports false.
		/// </summary>
		private static bool TableExist(string table)
		{
			bool Result = false;
            try
            {
			using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
			{
				con.Open();
				using (FbCommand cmd = new FbCommand(" select count(*) as cou " +
				" from rdb$relations " +
				" where rdb$view_blr is null and " +
				" (rdb$system_flag is null or rdb$system_flag = 0) and " +
				" rdb$relation_name = " + table.Quoted(), con))
				{
					using (FbDataReader dr = cmd.ExecuteReader())
					{
						if (dr.Read())
						{
							if (MtConvert.StrToIntDef(dr["cou"].ToString(), 0) != 0)
							{
								Result = true;
							}
						}
						dr.Close();
					}
				}
				con.Close();
			}
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
			return Result;
		}

		/// <summary>
		/// Dropping only after TableExist confirms the table avoids a DDL error on a missing table.
		/// It also means a view of that name is never dropped here.
		/// </summary>
		private static void DropTable(string tableName)
		{
			if (TableExist(tableName))
			{
				MetadataHelper.Clear();
				MetadataHelper.Add(" DROP TABLE " + tableName);
				MetadataHelper.Execute();
			}
		}

		/// <summary>
		/// The join limits the match to columns of user base tables, so a view or system table
		/// column with this name returns false.
		/// </summary>
		private static bool FieldExist(string table, string field)
		{
			bool Result = false;
            try
            {
			using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
			{
				con.Open();
				using (FbCommand cmd = new FbCommand(" select count(*) as cou " +
				" from rdb$relation_fields f " +
				" join rdb$relations r on " +
				" f.rdb$relation_name = r.rdb$relation_name and " +
				"  r.rdb$view_blr is null and " +
				" (r.rdb$system_flag is null or r.rdb$system_flag = 0) " +
				" where " +
				" f.rdb$relation_name = " + table.Quoted() + " and " +
				" f.rdb$field_name = " + field.Quoted(), con))
				{
					using (FbDataReader dr = cmd.ExecuteReader())
					{
						if (dr.Read())
						{
							if (MtConvert.StrToIntDef(dr["cou"].ToString(), 0) != 0)
							{
								Result = true;
							}
						}
						dr.Close();
					}
				}
				con.Dispose();
			}
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
			return Result;
		}

        /// <summary>
        /// Matches the index name across all tables, system indices included, without checking
        /// which table it belongs to.
        /// </summary>
        private static bool IndexExist(string idxName)
        {
            bool Result = false;
            try
            {
            using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
            {
                con.Open();
                using (FbCommand cmd = new FbCommand(" select count(*) as cou " +
                " from RDB$INDICES " +
                " where RDB$INDEX_NAME = " + idxName.Quoted(), con))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            if (MtConvert.StrToIntDef(dr["cou"].ToString(), 0) != 0)
                            {
                                Result = true;
                            }
                        }
                        dr.Close();
                    }
                }
                con.Dispose();
            }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            return Result;
        }
        #endregion

        #region procedures

        /// <summary>
        /// Returns the DDL text for a selectable procedure; CREATE OR ALTER lets the same text both
        /// create and replace it. For one material, it sums line quantities per order number from
        /// documents of type 5 into SPD and of type 3 into SD. Empty order numbers and the given
        /// order are left out. It then totals SPD minus SD over the orders where SPD is larger.
        /// </summary>
        private static string CreateProcedureGET_QTY_RESERVED()
        {
            // Example: order A has 10 in type 5 and 4 in type 3, giving 6; order B has 3 against 5
            // and is excluded; the result is 6. Orders with only type 3 lines are not in SPD, so
            // the left join ignores them, and with no qualifying order SUM yields null.
            return
"CREATE OR ALTER PROCEDURE GET_QTY_RESERVED(" +
"   MDL_MAT_KEY D_MATERIAL," +
"   MOD_ORDER_NR D_ORDER)" +
" RETURNS(" +
"   TOTALQTYRESERVED DECIMAL(10, 3))" +
" AS BEGIN \r\n" +
"\r\n" +
"   INSERT INTO SPD(SPD_ORDER_NR, SPD_MDL_QTY) \r\n" +
"   SELECT line.MDL_ORDER_NR as MDL_ORDER_NR, SUM(COALESCE(line.MDL_QTY,0)) as MDL_QTY \r\n" +
"   FROM MATERIALDOCLINE line \r\n" +
"   INNER JOIN MATERIALDOC doc ON doc.MD_ID = line.MDL_MD_ID \r\n" +
"   WHERE doc.MD_TYPE = 5 and line.MDL_MAT_KEY = '' || :MDL_MAT_KEY || '' and \r\n" +
"   line.MDL_ORDER_NR <> ''  and line.MDL_ORDER_NR <> '' || :MOD_ORDER_NR || '' group by 1; \r\n" +
" \r\n" +
"   INSERT INTO SD(SD_ORDER_NR, SD_MST_QTY1) \r\n" +
"   SELECT line.MDL_ORDER_NR as MDL_ORDER_NR, SUM(COALESCE(line.MDL_QTY,0)) as MST_QTY1 \r\n" +
"   FROM MATERIALDOCLINE line \r\n" +
"   INNER JOIN MATERIALDOC doc ON doc.MD_ID = line.MDL_MD_ID \r\n" +
"   WHERE doc.MD_TYPE = 3 and line.MDL_MAT_KEY = '' || :MDL_MAT_KEY || '' and \r\n" +
"   line.MDL_ORDER_NR <> ''  and line.MDL_ORDER_NR <> '' || :MOD_ORDER_NR || '' group by 1; \r\n" +
"   \r\n" +
"   SELECT SUM((COALESCE(SPD_MDL_QTY, 0) - COALESCE(SD_MST_QTY1, 0))) as QTY_RESERVED \r\n" +
"   FROM SPD LEFT OUTER JOIN SD on SPD_ORDER_NR = SD_ORDER_NR \r\n" +
"   WHERE COALESCE(SPD_MDL_QTY, 0) > COALESCE(SD_MST_QTY1, 0) \r\n" +
"   into :TOTALQTYRESERVED; \r\n" +
"   suspend; \r\n" +
"\r\n" +
" END ";
        }

        #endregion
        #region triggers

        /// <summary>
        /// Both the trigger name and its table must match, so a trigger with this name on another
        /// table reports false.
        /// </summary>
        private static bool TriggerExist(string tableName, string triggerName)
        {
            bool Result = false;
            try
            {
            using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
            {
                con.Open();
                using (FbCommand cmd = new FbCommand(" select count(*) as cou " +
                " from RDB$TRIGGERS " +
                " where RDB$TRIGGER_NAME = " + triggerName.Quoted() + " AND RDB$RELATION_NAME = " + tableName.Quoted() , con))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            if (MtConvert.StrToIntDef(dr["cou"].ToString(), 0) != 0)
                            {
                                Result = true;
                            }
                        }
                        dr.Close();
                    }
                }
                con.Dispose();
            }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            return Result;
        }

        /// <summary>
        /// Metoda izbriše trigger
        /// </summary>
        /// <param name="triggerName">Ime tiggerja</param>
        private static void DropTrigger(string tableName, string triggerName)
        {
            // Existence is checked against the table, but the DROP statement names only the
            // trigger.
            if (TriggerExist(tableName, triggerName))
            {
                MetadataHelper.Clear();
                MetadataHelper.Add("DROP TRIGGER " + triggerName);
                MetadataHelper.Execute();
            }
        }
        /// <summary>
        /// Metoda naredi trigger
        /// </summary>
        /// <param name="tableName">Ime tablele</param>
        /// <param name="triggerName">Ime triggerja</param>
        /// <param name="statement">Logika triggerja</param>
        /// <param name="trigerType">Tip triggerja</param>
        private static void CreateTrigger(string tableName, string triggerName, string statement, TrigerType trigerType)
        {
            // 0 - BEFORE INSERT
            // 1 - BEFORE UPDATE
            if (TriggerExist(tableName, triggerName) == false)
            {
                // An existing trigger of this name is left untouched even if the statement
                // differs; changing its logic needs DropTrigger first.
                MetadataHelper.Clear();
                MetadataHelper.Add(" CREATE TRIGGER  " + triggerName + " FOR " + tableName);
                MetadataHelper.Add(" ACTIVE ");

                // BeforeInsert adds BEFORE INSERT and BeforeUpdate adds BEFORE UPDATE through two
                // independent ifs. The lines from POSITION 0 on are added for every type.
                // statement goes between BEGIN and END as it is, so it must be complete PSQL with
                // its own semicolons.
                if (trigerType == TrigerType.BeforeInsert)
                    MetadataHelper.Add(" BEFORE INSERT ");
                    if (trigerType == TrigerType.BeforeUpdate)
                        MetadataHelper.Add(" BEFORE UPDATE ");
                        
                            MetadataHelper.Add(" POSITION 0 ");
                            MetadataHelper.Add(" AS ");
                            MetadataHelper.Add(" BEGIN " + Environment.NewLine);
                            MetadataHelper.Add(statement + Environment.NewLine);
                            MetadataHelper.Add("END ");
                            
                MetadataHelper.Execute();
            }
        }
        #endregion

        #region Generator
        /// <summary>
        /// Metoda izbriše generator
        /// </summary>
        /// <param name="generatorName">Ime generatorja</param>
        private static void DropGenerator(string generatorName)
        {
            // The generator is dropped only when GeneratorExist reports it.
            if (GeneratorExist(generatorName))
            {
                MetadataHelper.Clear();
                MetadataHelper.Add(" DROP GENERATOR " + generatorName);
                MetadataHelper.Execute();
            }
        }
        /// <summary>
        /// Metoda preveri ali generator obstaja
        /// </summary>
        /// <param name="generatorName">Ime generatorja</param>
        /// <returns></returns>
        private static bool GeneratorExist(string generatorName)
        {
            // Matches the generator name exactly, so the name must be given as Firebird stores it.
            bool Result = false;
            try
            {
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();
                    using (FbCommand cmd = new FbCommand(" select count(*) as cou " +
                    " from RDB$GENERATORS " +
                    " where RDB$GENERATOR_NAME = " + generatorName.Quoted(), con))
                    {
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                if (MtConvert.StrToIntDef(dr["cou"].ToString(), 0) != 0)
                                {
                                    Result = true;
                                }
                            }
                            dr.Close();
                        }
                    }
                    con.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            return Result;
        }
        #endregion

        #region Domains

        /// <summary>
        /// Dodaj domeno
        /// </summary>
        /// <param name="domainName">Ime domene</param>
        /// <param name="type">Tip domene</param>
        private static void AddDomain(string domainName, string type)
        {
            // The character set WIN1250 and collation PXW_SLOV are always appended, so type must
            // be a character type such as VARCHAR(20). Firebird rejects CHARACTER SET on numeric
            // types.
            if (!DomainExist(domainName))
            {
                MetadataHelper.Clear();
                MetadataHelper.Add("CREATE DOMAIN " + domainName + " AS " + type + " CHARACTER SET WIN1250 COLLATE PXW_SLOV;");
                MetadataHelper.Execute();
            }
        }
        /// <summary>
        /// Preveri ali domena obstaja
        /// </summary>
        /// <param name="DomainName">Ime domene</param>
        /// <returns></returns>
        private static bool DomainExist(string DomainName)
        {
            // Only the stored name is passed through upper(); DomainName is compared as given, so
            // it must already be uppercase to match.
            bool Result = false;
            try
            {
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();
                    using (FbCommand cmd = new FbCommand(" select count(*) as cou " +
                    " from RDB$FIELDS " +
                    " where upper(RDB$FIELD_NAME) = " + DomainName.Quoted(), con))
                    {
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                if (MtConvert.StrToIntDef(dr["cou"].ToString(), 0) != 0)
                                {
                                    Result = true;
                                }
                            }
                            dr.Close();
                        }
                    }
                    con.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            return Result;
        }
        #endregion

    }
}
