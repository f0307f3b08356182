/*
 * Database maintenance helpers for a Firebird schema. They look up a table's constraint name, add
 * missing rows to USERPARAMETERS and SETTINGS, attach a named parameter to material drawers, list
 * macro files for a group of materials, copy qualifying materials into MATSUPP under a placeholder
 * supplier, and renumber MATERIALDOC IDs. Each query opens its own connection from
 * Global.DB.ConnectionString. Write statements mostly go through MetadataHelper in Clear, Add,
 * Execute order, so each batch holds only the statement just added.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MelbeMex
{
	public static partial class Metadata
	{
		#region Variables
		
		/// <summary>
		/// Numbers trigger kinds from 0 to 18: the first fourteen pair a Before or After timing
		/// with insert, update, delete or a combination of them, and the last five are connection
		/// and transaction events.
		/// </summary>
		private enum TrigerType
		{
			BeforeInsert = 0,
			AfterInsert = 1,
			BeforeUpdate = 2,
			AfterUpdate = 3,
			BeforeUelete = 4,
			AfterUelete = 5,
			BeforeInsertOrUpdate = 6,
			AfterInsertOrUpdate = 7,
			BeforeInsertOrDelete = 8,
			AfterInsertOrDelete = 9,
			BeforeUpdateOrDelete = 10,
			AfterUpdateOrDelete = 11,
			BeforeInsertOrUpdateOrDelete = 12,
			AfterOnsertOrUpdateOrDelete = 13,
			OnConnect = 14,
			OnDisconnect = 15,
			OnTransactionStart = 16,
			OnTransactionCommit = 17,
			OnTransactionRollback = 18
		}

		/// <summary>
		/// Trenutna DB verzija
		/// Treba obavezno ažurirati pri dodavanju novih izmjena na bazu podataka
		/// </summary>
		public static int CurrentDBver = 197;

		#endregion

		#region Helper Functions
		/// <summary>
		/// Joins the index, segment and relation-constraint system tables and returns the
		/// constraint name from the first row read, or an empty string if the table has none; with
		/// no ORDER BY, which constraint comes first is up to the server.
		/// </summary>
		public static string GetConstraintName(string table)
		{
			string result = string.Empty;

			using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
			{
				connect.Open();

				// The WHERE test on rc keeps only index rows that belong to a constraint of the
				// given table, even though the joins are LEFT joins.
				using (FbCommand cmd = new FbCommand(" select  RDB$CONSTRAINT_NAME  from  rdb$indices ix  left join rdb$index_segments sg on ix.rdb$index_name = sg.rdb$index_name  left join rdb$relation_constraints rc on rc.rdb$index_name = ix.rdb$index_name  where  rc.rdb$relation_name = " + table.Quoted(), connect))
				{
					using (FbDataReader rdr = cmd.ExecuteReader())
					{
						if (rdr.Read())
						{
							result = rdr[0].ToString();
						}
						rdr.Close();
					}
				}
				connect.Close();
			}

			return result;
		}
		#endregion

		#region Insert Functions
		/// <summary>
		/// Insert variable to specific materials from List<string>
		/// </summary>
		/// <param name="materialList"></param>
		/// <param name="name"></param>
		/// <param name="value"></param>
		/// <param name="connect"></param>
		/// <param name="useMultiLang"></param>
		public static void InsertVariableToMaterialDrawer(List<string> materialList, string name, double value, FbConnection connect = null, bool useMultiLang = false)
		{
			foreach(string matKey in materialList)
			{
				// Any exception for one material is swallowed, so the loop still reaches the
				// remaining keys.
				try
				{
					// With useMultiLang, "7VO" in the key is swapped per language, e.g. "A7VOB"
					// becomes "A7LAB" for Hrvatski and "A7AUB" for Deutsch; other languages keep
					// the key unchanged.
					string mat = matKey;
					if (useMultiLang)
					{
						if (Global.Params.Language == Languages.Hrvatski)
						{
							mat = matKey.Replace("7VO", "7LA");
						}
						else if (Global.Params.Language == Languages.Deutsch)
						{
							mat = matKey.Replace("7VO", "7AU");
						};
					};

					MaterialDrawer materialDrawer = new MaterialDrawer(mat);

					// A drawer with no available lengths is left untouched.
					if(materialDrawer.AvailableLengts.Count == 0)
					{
						continue;
					};

					// An existing parameter with this name keeps its value; the passed value is
					// used only when adding, and only the parameter set is saved.
					if(!materialDrawer.MtsxParameters.Exists(name))
					{
						materialDrawer.MtsxParameters.Add(new MtsxParam(name, value));
						materialDrawer.SaveHoles(MaterialDrawerHolesSaveFlags.MtsxParameters);
					};
				}
				catch { }
			};
		}
		/// <summary>
		/// Kreiraj novu stavku u tabeli USERPARAMETERS
		/// </summary>
		/// <param name="upKey"></param>
		/// <param name="upDesc"></param>
		/// <param name="upCaption"></param>
		/// <param name="type"></param>
		public static void InsertToUserParameters(string upKey, string upDesc, string upCaption = null, int type = 0)
		{
			// Inserts only when no row has this UP_KEY, so repeated calls leave the first
			// description, caption and type in place; a null caption is written as SQL null.
			if(!Data.RecordExists("USERPARAMETERS", "UP_KEY", upKey))
			{
				SqlFunc.ExecuteCmdSql(" INSERT INTO USERPARAMETERS(UP_KEY, UP_DESC, UP_CAPTION, UP_TYPE) VALUES(" + upKey.Quoted() + "," + upDesc.Quoted() + "," + (upCaption != null ? upCaption.Quoted() : "null") + ", " + type.ToString() + ")");
			}
		}
		/// <summary>
		/// Kreiraj novu stavku u tabeli SETTINGS
		/// </summary>
		/// <param name="key"></param>
		/// <param name="section"></param>
		/// <param name="desc"></param>
		/// <param name="value"></param>
		public static void InsertToSettings(string key, string section, string desc, string value)
		{
			// Delete then insert gives replace semantics: calling twice with the same key leaves
			// one row holding the latest section, description and value.
			MetadataHelper.Clear();
			MetadataHelper.Add("DELETE FROM SETTINGS WHERE SET_KEY = " + key.Quoted());
			MetadataHelper.Execute();

			MetadataHelper.Clear();
			MetadataHelper.Add("INSERT INTO SETTINGS(SET_KEY, SET_SECTION, SET_DESC, SET_VAL) VALUES(" + key.Quoted() + ", " + section.Quoted() + ", " + desc.Quoted() + "," + value.Quoted() + ")");
			MetadataHelper.Execute();
		}
		#endregion

		#region General functions

		/// <summary>
		/// Dohvati *.MAC datoteke bez duplikata
		/// </summary>
		/// <returns></returns>
		public static List<string> GetEvvovoColorMacroFiles()
		{
			// Collects distinct MAT_MAC names for materials whose key ends in one of five suffixes
			// and matches 'BL_%', then prefixes each with Global.Params.MacPath; on error the
			// message is shown and whatever was collected so far is returned.
			List<string> result = new List<string>();

			try
			{
				using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
				{
					connect.Open();
					using (FbCommand cmd = new FbCommand("SELECT DISTINCT(MAT_MAC) " +
																" FROM MATERIALS " +
																" WHERE " +
																" (RIGHT(MAT_KEY , 3 ) = '_SW' OR " +
																"  RIGHT(MAT_KEY , 3 ) = '_OG' OR " +
																"  RIGHT(MAT_KEY , 3 ) = '_IG' OR " +
																"  RIGHT(MAT_KEY , 3 ) = '_GR' OR " +
																"  RIGHT(MAT_KEY , 3 ) = '_CS') AND " +
																" (MAT_KEY LIKE 'BL_%')" , connect))
					{
						using (FbDataReader rdr = cmd.ExecuteReader())
						{
							while (rdr.Read())
							{
								// A database null reads back as an empty string through ToString,
								// so materials without a macro are skipped.
								if (!string.IsNullOrEmpty(rdr["MAT_MAC"].ToString()))
								{
									string macroFile = Path.Combine(Global.Params.MacPath, rdr["MAT_MAC"].ToString());
									result.Add(macroFile);
								};
							}
							rdr.Close();
						}
					}
					connect.Close();
				}
			}
			catch(SystemException e)
			{
				MessageBoxes.ShowErrorException(e);
			};

			return result;
		}
		#endregion

		#region Update Functions

		/// <summary>
		/// Ažuriraj tablicu MATSUPP na osnovu tablice Materials
		/// </summary>
		public static void InsertFromMaterialsToMatSupp()
		{
			// Ensures supplier 'X' exists, counts the materials still missing from MATSUPP to size
			// the progress form, then inserts one MATSUPP row per such material with supplier 'X'
			// and the material's factor, order unit and F dimensions.
			try
			{
				#region Insert supplier X if not exists
				MetadataHelper.Clear();
				// The EXISTS test inside the block makes this step do nothing when 'X' is already
				// present, so the method can be run repeatedly.
				MetadataHelper.Add(" EXECUTE BLOCK AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" IF(NOT EXISTS(SELECT 1 FROM SUPPLIERS WHERE SUPP_KEY = 'X')) THEN " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" INSERT INTO SUPPLIERS(SUPP_KEY, SUPP_NAME1) " + Environment.NewLine +
" VALUES('X', 'Brez dobavitelja'); " + Environment.NewLine +
" END " + Environment.NewLine +
" END ");
				MetadataHelper.Execute();
				#endregion
				FormProgress fp = new FormProgress();
				try
				{
					int count = 0;
					#region Get count
					using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
					{
						connect.Open();
						// This WHERE clause must match the one in the insert query below,
						// otherwise the progress total will not equal the number of rows
						// processed.
						using (FbCommand cmd = new FbCommand(" SELECT COUNT(*) FROM MATERIALS " +
"LEFT JOIN MATSUPP ON " +
" MATERIALS.MAT_KEY = MATSUPP.MS_MAT_KEY " +
" WHERE " +
" ((MAT_W_UN <> MAT_O_UN) or (MAT_F_LEN <> 0 or MAT_F_WID <> 0 or MAT_F_THK <> 0)) AND " +
" MATSUPP.MS_MAT_KEY is null AND MAT_NO_ORDER = 0", connect))
						{
							using (FbDataReader rdr = cmd.ExecuteReader())
							{
								if (rdr.Read())
								{
									count = MtConvert.StrToInt(rdr[0].ToString());
								}
								rdr.Close();
							}
						}
						connect.Close();
					}
					#endregion

					fp.Init(count);
					fp.SetCustomLabel(LangSupp.Data.LoadString("Msg.MaterialsToMaterialsIntl", "Poteka posodabljanje tabele materialov. Prosim počakajte."));
					fp.Show(false, true);

					#region Insert records to MATSUPP
					using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
					{
						connect.Open();
						// One insert command is reused for every row, so its parameters are
						// cleared before each row's values are added.
						FbCommand cmdUpdate = new FbCommand("", connect);
						cmdUpdate.CommandText = "INSERT INTO MATSUPP(MS_MAT_KEY, MS_SUPP_KEY, MS_FACT, MS_O_UN, MS_F_LEN, MS_F_WID, MS_F_THK) VALUES(@MS_MAT_KEY, @MS_SUPP_KEY, @MS_FACT, @MS_O_UN, @MS_F_LEN, @MS_F_WID, @MS_F_THK)";

						using (FbCommand cmd = new FbCommand(" SELECT * FROM MATERIALS " +
"LEFT JOIN MATSUPP ON " +
" MATERIALS.MAT_KEY = MATSUPP.MS_MAT_KEY " +
" WHERE " +
" ((MAT_W_UN <> MAT_O_UN) or (MAT_F_LEN <> 0 or MAT_F_WID <> 0 or MAT_F_THK <> 0)) AND " +
" MATSUPP.MS_MAT_KEY is null AND " +
" MAT_NO_ORDER = 0  ORDER BY MAT_KEY ", connect))
						{
							using (FbDataReader rdr = cmd.ExecuteReader())
							{
								while (rdr.Read())
								{
									cmdUpdate.Parameters.Clear();

									cmdUpdate.Parameters.Add("@MS_MAT_KEY", FbDbType.VarChar, 25, "MS_MAT_KEY").Value = rdr["MAT_KEY"].ToString();
									cmdUpdate.Parameters.Add("@MS_SUPP_KEY", FbDbType.VarChar, 25, "MS_SUPP_KEY").Value = "X";
									cmdUpdate.Parameters.Add("@MS_FACT", FbDbType.Decimal, 9, "MS_FACT").Value = MtConvert.StrToFloatCC(rdr["MAT_FACT"].ToString());
									cmdUpdate.Parameters.Add("@MS_O_UN", FbDbType.VarChar, 3, "MS_O_UN").Value = rdr["MAT_O_UN"].ToString();
									cmdUpdate.Parameters.Add("@MS_F_LEN", FbDbType.Decimal, 9, "MS_F_LEN").Value = MtConvert.StrToFloatCC(rdr["MAT_F_LEN"].ToString());
									cmdUpdate.Parameters.Add("@MS_F_WID", FbDbType.Decimal, 9, "MS_F_WID").Value = MtConvert.StrToFloatCC(rdr["MAT_F_WID"].ToString());
									cmdUpdate.Parameters.Add("@MS_F_THK", FbDbType.Decimal, 9, "MS_F_THK").Value = MtConvert.StrToFloatCC(rdr["MAT_F_THK"].ToString());

									cmdUpdate.ExecuteNonQuery();
									fp.Increment();
								}
								rdr.Close();
							}
						}
						connect.Close();
					}
					#endregion
				}
				finally
				{
					// The progress form is disposed even if counting or inserting throws.
					fp?.Dispose();
				}
			}
			catch(SystemException e)
			{
				MessageBoxes.ShowErrorException(e);
			}
		}
		/// <summary>
		/// Rewrites MD_ID values read in ascending order to 1, 2, 3 and so on, then sets
		/// MATERIALDOC_MD_ID_GEN to the final counter, which is one past the row count: IDs 3, 7,
		/// 12 become 1, 2, 3 and the generator is set to 4; an empty table sets it to 1.
		/// </summary>
		private static void RenumberMaterialdocIDs()
		{
			try
			{
				int counter = 1;
				using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
				{
					connect.Open();
					using (FbCommand cmd = new FbCommand("SELECT MD_ID FROM MATERIALDOC ORDER BY MD_ID", connect))
					{
						using (FbDataReader rdr = cmd.ExecuteReader())
						{
							while (rdr.Read())
							{
								string id = rdr["MD_ID"].ToString();
								// Because IDs are visited in ascending order, each new value is at
								// most the old one and below every ID still to be visited, so an
								// update never lands on a row that has not been renumbered yet.
								MetadataHelper.Clear();
								MetadataHelper.Add("UPDATE MATERIALDOC " +
													" SET MD_ID = " + counter.ToString() + 
													" WHERE MD_ID = " + id);
								MetadataHelper.Execute();

								counter++;
							}
							rdr.Close();
						}
					}
					connect.Close();
				}
				#region Update generator
				MetadataHelper.Clear();
				MetadataHelper.Add("SET GENERATOR MATERIALDOC_MD_ID_GEN TO " + counter.ToString());
				MetadataHelper.Execute();
				#endregion
			}
			catch (SystemException e)
			{
				// An error is shown and the generator update is skipped, leaving any rows already
				// renumbered as they are.
				MessageBoxes.ShowErrorException(e);
			}
		}
		#endregion
	}
}
