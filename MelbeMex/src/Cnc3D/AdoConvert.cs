/*
 * Exports a list of GannomatProg entries into an Access-format database through the ACE OLE DB
 * provider. Convert first writes an empty template database from resources for the Trend or Pro
 * type. It then opens one connection and reuses a single command for every statement. Each main
 * program becomes one Program row linked to its left and right programs by id, and each other
 * program becomes a Program row plus one PositionsFront row per hole. WritePrg and WriteHoles read
 * the shared type and pCurrProg fields, so they depend on Convert's loop having set them.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using VelraLin;

namespace Cnc3D {
	class AdoConvert {
		/// <summary>
		/// Programs in export order; a main program can link to its left and right only when they
		/// were written earlier in this list, because their ids are assigned as they are written.
		/// </summary>
		public List<GannomatProg> pList;
		public string file_name;

		private GannomatTypes type;
		private GannomatProg pCurrProg;
		
		public AdoConvert() {
		}
		
		/// <summary>
		/// Overwrites file_name with the template for Trend or Pro; for any other type the existing
		/// file is opened as it is. setFields is passed to WritePrg for each program.
		/// </summary>
		public void Convert(GannomatTypes type, bool setFields) {
			this.type = type;

			Directory.CreateDirectory(Path.GetDirectoryName(file_name));
			if (type == GannomatTypes.Trend) {
				File.WriteAllBytes(file_name, MelbeMex.Properties.Resources.EmptyTrend);
			}
			else if (type == GannomatTypes.Pro) {
				File.WriteAllBytes(file_name, MelbeMex.Properties.Resources.EmptyPro);
			}

			using (var conn = new OleDbConnection("Provider = Microsoft.ACE.OLEDB.12.0; Data Source = " + this.file_name)) { 
				var cmd = new OleDbCommand();
				cmd.Connection = conn;
				conn.Open();

				for (int i = 0; i < pList.Count; i++) {
					pCurrProg = pList[i];
					// Main programs get no holes; the others get PositionsFront rows under the id
					// that WritePrg returns.
					if (pCurrProg.main) {
						WritePrg(cmd, pCurrProg.left, pCurrProg.right, setFields);
					}
					else {
						WriteHoles(WritePrg(cmd, null, null, setFields), cmd);
					}
				}
				
			}

		}

		/// <summary>
		/// Inserts one Program row and returns its new PrgID, which is also stored on the current
		/// program. The left and right arguments are not read; only pCurrProg and
		/// setFields being true matter.
		/// </summary>
		private int WritePrg(OleDbCommand cmd, GannomatProg left = null, GannomatProg right = null, bool? setFields = null) {
			// Pro templates carry six extra dowel columns, which are filled below with fixed
			// values.
			cmd.CommandText = "insert into Program (ProgramNumber, ProgramComments, WPlength, WPwidth, WPheight, ParameterValid, SizeDefined";
			if (type == GannomatTypes.Pro) {
				cmd.CommandText += ", DowelOutstanding, DowelLength, DowelDM, GlueAir, DowelParameterValid, DowelDefined";
			}
			cmd.CommandText += ")";
			cmd.CommandText += " values (@ProgramNumber, @ProgramComments, @WPlength, @WPwidth, @WPheight, @ParameterValid, @SizeDefined";
			if (type == GannomatTypes.Pro) {
				cmd.CommandText += ", @DowelOutstanding, @DowelLength, @DowelDM, @GlueAir, @DowelParameterValid, @DowelDefined";
			}
			cmd.CommandText += ");";

			cmd.Parameters.Clear();
			cmd.Parameters.AddWithValue("@ProgramNumber", pCurrProg.prg_name);
			cmd.Parameters.AddWithValue("@ProgramComments", pCurrProg.desc);
			cmd.Parameters.AddWithValue("@WPlength", pCurrProg.l);
			cmd.Parameters.AddWithValue("@WPwidth", pCurrProg.w);
			cmd.Parameters.AddWithValue("@WPheight", pCurrProg.t);
			cmd.Parameters.AddWithValue("@ParameterValid", true);
			cmd.Parameters.AddWithValue("@SizeDefined", true);
			if (type == GannomatTypes.Pro) {
				cmd.Parameters.AddWithValue("@DowelOutstanding", (double)13);
				cmd.Parameters.AddWithValue("@DowelLength", (double)35);
				cmd.Parameters.AddWithValue("@DowelDM", (double)8);
				cmd.Parameters.AddWithValue("@GlueAir", (double)2);
				cmd.Parameters.AddWithValue("@DowelParameterValid", true);
				cmd.Parameters.AddWithValue("@DowelDefined", true);
			}

			cmd.ExecuteNonQuery();

			// @@Identity gives the last autonumber created on this connection, which is the PrgID
			// of the row just inserted.
			cmd.CommandText = "Select @@Identity";
			int id = (int)cmd.ExecuteScalar();
			
			if (pCurrProg.main) {
				// A missing side is stored as 0.
				int leftId = pCurrProg.left==null ? 0 : pCurrProg.left.id;
				int rightId = pCurrProg.right==null ? 0 : pCurrProg.right.id;

				cmd.CommandText = "UPDATE Program SET Stop1ID=" + leftId.ToString() + ", Stop4ID=" + rightId.ToString() + " WHERE PrgID=" + id.ToString();
			}
			else if (setFields == true) {
				// With setFields, a non-main program points both stop ids at itself, so PrgID 7
				// gets Stop1ID=7 and Stop4ID=7.
				cmd.CommandText = "UPDATE Program SET Stop1ID=" + id.ToString() + ", Stop4ID=" + id.ToString() + " WHERE PrgID=" + id.ToString();
			}

			// The update text has its values written inline, so the old parameters are dropped
			// before it runs.
			cmd.Parameters.Clear();
			cmd.ExecuteNonQuery();

			// Stored so that later main programs naming this one as left or right can link to it.
			pCurrProg.id = id;
			return id;

		}

		/// <summary>
		/// Inserts one PositionsFront row per hole of pCurrProg under the given PrgID, with
		/// PositionNumber counting from 0 in string order.
		/// </summary>
		private void WriteHoles(int id, OleDbCommand cmd) {
			cmd.CommandText = "insert into PositionsFront (PrgID, PositionNumber, PositionX, PositionZ, Function, Tools, KindPrg";
			if (type == GannomatTypes.Pro) {
				cmd.CommandText += ", PositionY, Anschlag, objAngle, objOriginID, objHID, SubPitch, SubSpan, SubDrills, SubAngle, SubOrigin";
			}
			cmd.CommandText += ")";
			cmd.CommandText += " values (@PrgID, @PositionNumber, @PositionX, @PositionZ, @Function, @Tools, @KindPrg";
			if (type == GannomatTypes.Pro) {
				cmd.CommandText += ", @PositionY, @Anschlag, @objAngle, @objOriginID, @objHID, @SubPitch, @SubSpan, @SubDrills, @SubAngle, @SubOrigin";
			}
			cmd.CommandText += ");";

			double x, y, z, dm, hDm;
			int function;
			int tools;

			// Null or empty holes produce no rows.
			if (string.IsNullOrEmpty(pCurrProg.holes)) return;

			string[] holes = pCurrProg.holes.Split(';');
			for (int holesI = 0; holesI < holes.Length; holesI++) {
				// Each ';'-separated entry is read with Parse at '#' indexes 0 to 3 into x, z, y
				// and dm, in that order, and each is converted with a fallback of 0.
				x = MtConvert.StrToFloatDef(holes[holesI].Parse('#', 0, "0"), 0);
				z = MtConvert.StrToFloatDef(holes[holesI].Parse('#', 1, "0"), 0);
				y = MtConvert.StrToFloatDef(holes[holesI].Parse('#', 2, "0"), 0);
				dm = MtConvert.StrToFloatDef(holes[holesI].Parse('#', 3, "0"), 0);
				tools = 8;
				function = 0;

				// The fraction of dm, rounded to five places, picks function and tools: dm 8.01
				// with z 8 gives function 3, dm 5.2 gives function 5 with tools 15, and z 5
				// otherwise gives tools 5; anything else keeps function 0 and tools 8.
				var tmp = Math.Round(dm - Math.Floor(dm), 5);
				if (z == 8 && tmp == 0.01) function = 3;
				else if (z == 8 && tmp == 0.99) function = 0;
				else if (tmp == 0.2) {
					function = 5;
					tools = 15;
				}
				else if (z == 5) {
					function = 0;
					tools = 5;
				}

				// Parameters are refilled for every hole so that each insert reuses the same
				// command text.
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@PrgID", id);
				cmd.Parameters.AddWithValue("@PositionNumber", holesI);
				cmd.Parameters.AddWithValue("@PositionX", x);
				cmd.Parameters.AddWithValue("@PositionZ", y);
				cmd.Parameters.AddWithValue("@Function", function);
				cmd.Parameters.AddWithValue("@Tools", tools);
				cmd.Parameters.AddWithValue("@KindPrg", 0);
				if (type == GannomatTypes.Pro) {
					cmd.Parameters.AddWithValue("@PositionY", dm.Round(0));
					cmd.Parameters.AddWithValue("@Anschlag", 0);
					cmd.Parameters.AddWithValue("@objAngle", 0);
					cmd.Parameters.AddWithValue("@objOriginID", 0);
					cmd.Parameters.AddWithValue("@objHID", 0);
					cmd.Parameters.AddWithValue("@SubPitch", 0);
					cmd.Parameters.AddWithValue("@SubSpan", 0);
					cmd.Parameters.AddWithValue("@SubDrills", 0);
					cmd.Parameters.AddWithValue("@SubAngle", 0);
					cmd.Parameters.AddWithValue("@SubOrigin", 1);
				}

				cmd.ExecuteNonQuery();
			}


		}
	}
}
