/*
 * Loads the saw and trim settings for the optimizer from the Firebird database when an instance is
 * built. It first reads the SETTINGS key/value rows into five numeric properties, then reads the
 * first column of OPTIMIZERMATARTLIST into SelectedMatArtList. A SystemException stops the load
 * and shows an error box, and the object keeps whatever values were read before it.
 */
using System;
using VelraLin;
using System.Collections.Generic;

namespace MelbeMex
{
    public class SettingsMegaOPTIMIZER
    {
		public double SawThickness { get; set; }
		public double CuttingLeft { get; set; }
		public double CuttingRight { get; set; }
		public double CuttingBottom { get; set; }
		public double CuttingTop { get; set; }
		public List<int> SelectedMatArtList { get; set; }

        public SettingsMegaOPTIMIZER()
        {
			// The list must exist before ReadSetings runs, because ReadSetings adds to it.
			SelectedMatArtList = new List<int>();
			ReadSetings();
        }

		private void ReadSetings()
        {
			FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString);
            conn.Open();

			FirebirdSql.Data.FirebirdClient.FbCommand command = null;
			FirebirdSql.Data.FirebirdClient.FbDataReader reader = null;

            try
            {
				command = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT * FROM SETTINGS", conn);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
					// Rows whose SET_KEY matches none of the five names are ignored, and if a key
					// repeats, the last row wins.
					if (reader["SET_KEY"].ToString() == "SawThickness")
                    {
						// Each value goes through MtConvert.SafeStrToFloat with 0d as its fallback
						// argument.
						SawThickness = MtConvert.SafeStrToFloat(reader["SET_VAL"].ToString(), 0d);
                    }
					else if (reader["SET_KEY"].ToString() == "CuttingLeft")
					{
						CuttingLeft = MtConvert.SafeStrToFloat(reader["SET_VAL"].ToString(), 0d);
					}
					else if (reader["SET_KEY"].ToString() == "CuttingRight")
					{
						CuttingRight = MtConvert.SafeStrToFloat(reader["SET_VAL"].ToString(), 0d);
					}
					else if (reader["SET_KEY"].ToString() == "CuttingBottom")
					{
						CuttingBottom = MtConvert.SafeStrToFloat(reader["SET_VAL"].ToString(), 0d);
					}
					else if (reader["SET_KEY"].ToString() == "CuttingTop")
					{
						CuttingTop = MtConvert.SafeStrToFloat(reader["SET_VAL"].ToString(), 0d);
					}
			}

				command = new FirebirdSql.Data.FirebirdClient.FbCommand("SELECT * FROM OPTIMIZERMATARTLIST", conn);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
					// Convert.ToInt16 throws on text that isn't a number or doesn't fit in a
					// short. The catch below handles that, and the entries read before it stay in
					// the list.
					SelectedMatArtList.Add(System.Convert.ToInt16(reader[0].ToString()));
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
				// The connection is closed in finally, so it closes whether the reads succeed or
				// fail.
				conn.Close();
				command = null;
				reader = null;
			}
        }
    }
}
