/*
 * Replaces an order's material rows with lines read from a semicolon-separated text file, then
 * hands material keys not found in the MATERIALS table to a converter. Import deletes the old rows
 * and inserts one row per usable line. For each line it calls CheckMatrialsInDatabase, which
 * appends unknown keys to the materialsList field. Convert then passes that list on. The list
 * lives on the instance, so keys gathered by earlier Import calls on the same object stay in it.
 */
using FirebirdSql.Data.FirebirdClient;
using MelbeMex.MatConvert;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MelbeMex
{
    class ImportOrMaterials
    {
        /// <summary>
        /// Import Order materials file to Faratas DB
        /// </summary>
        /// <param name="orKey"></param>
        /// <param name="file"></param>
        public  void Import(string orKey, string file)
        {
			// This connection is used only for the existence checks. The delete and inserts go
			// through SqlFunc.
			using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
			{
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					//first need delete order materials fro DB
					CollectionParametersSql deleteParam = new CollectionParametersSql();
					deleteParam.Add(new ParametriSql("OM_OR_KEY", orKey));
					// The delete runs before the file is opened, so a file that cannot be read
					// leaves the order with no materials at all.
					SqlFunc.ExecuteCmdSql("DELETE FROM ORMATERIALS WHERE OM_OR_KEY = @OM_OR_KEY", deleteParam, false);
					using (StreamReader sr = new StreamReader(System.IO.File.OpenRead(file), Encoding.Default))
					{
						List<string> addParNormal = new List<string>();
						addParNormal.Add("OM_OR_KEY");
						addParNormal.Add("OM_MAT_KEY");
						addParNormal.Add("OM_QTY");

						string cmd = "INSERT INTO ORMATERIALS ( " + String.Join(",", addParNormal) + " )";
						// The Replace puts an @ after each comma and the literal covers the first
						// name, giving VALUES ( @OM_OR_KEY,@OM_MAT_KEY,@OM_QTY ).
						string cmdParam = " VALUES ( @" + String.Join(",", addParNormal).Replace(",", ",@") + " )";

						while (!sr.EndOfStream)
						{
							var line = sr.ReadLine();
							// A line without a ';' has one field and is skipped, so an empty or
							// malformed line does not stop the import midway.
							var arrayLine = line.Split(';');
							if (arrayLine.Length < 2)
							{
								continue;
							}

							CollectionParametersSql listParam = new CollectionParametersSql();
							listParam.Add(new ParametriSql("OM_OR_KEY", orKey));

							// Field 0 is the material key and field 1 the quantity, and any
							// further fields are ignored.
							listParam.Add(new ParametriSql("OM_MAT_KEY", arrayLine[0]));
							// A comma decimal separator becomes a point before conversion, so
							// "2,5" is passed on as "2.5".
							listParam.Add(new ParametriSql("OM_QTY", arrayLine[1].Replace(",",".").StrToFloat()));

							// The row is inserted before the key is checked, so lines with unknown
							// keys are still stored.
							SqlFunc.ExecuteCmdSql(cmd + cmdParam, listParam, false);
							//check material in db
							CheckMatrialsInDatabase(arrayLine[0], connect);
						}
					}
					//convert materials
					//in materilasList we have materials what not is in db
					if (materialsList != null && materialsList.Count > 0)
					{
						Convert();
					}
				}
				catch (SystemException sysEx)
				{
					// The error is shown but not rethrown, so the caller cannot tell that the
					// import stopped.
					MessageBoxes.ShowErrorException(sysEx);
				}
				finally
				{
					connect.Dispose();
					// This runs in finally so the wait cursor is reset after an error too.
					Cursor.Current = Cursors.Default;
				}
			}
        }

        /// <summary>
        /// This holds the keys whose lookup found no row, in file order. A key that appears on
        /// several lines is added once per line.
        /// </summary>
        List<string> materialsList = new List<string>();
        private void CheckMatrialsInDatabase(string matKey, FbConnection connect)
        {          
            // The connection is opened on the first check and reused while it stays open.
            if (connect.State != ConnectionState.Open)
            {
                connect.Open();
            }
            string sql = " SELECT MAT_KEY "
                         + " FROM MATERIALS "
                         + " WHERE MAT_KEY = @MAT_KEY";
            using (FbCommand cmd = new FbCommand(sql, connect))
            {
                cmd.Parameters.AddWithValue("@MAT_KEY", matKey);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    if (!dr.Read())
                    {
                        materialsList.Add(matKey);
                    }
                    dr.Close();
                }
            }
        }

        private void Convert()
        {
            MatConvert.MatConvert mc = new MatConvert.MatConvert();
            using (FormProgress frmProgress = new FormProgress())
            {
                frmProgress.Show(false, false);
                mc.MaterialsList = materialsList;
                string pathSettingsData = string.Empty;
                //take DataPath
                SettingsFormImportData settings = (SettingsFormImportData)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsFormImportData.xml"), typeof(SettingsFormImportData));
                if (settings != null)
                {
                    pathSettingsData = settings.DataPath;
                }
                else
                {
                    //in System Init we have take Faratas.ini parameters "DataPath"
                    pathSettingsData = Global.Params.DataPath;
                }
                mc.Convert(frmProgress.progressBar1, pathSettingsData, "", true, false);
            }
        }
    }
}
