/*
 * Computes net, gross and format dimensions and material quantities for the element rows of one
 * session in LISTELEMENTS, and writes them back. CalcDimensions runs two passes: base-board rows
 * (GR, G2) first, then every other layer. For each row, PrepareCommonData loads per-row state into
 * static fields, a GetDim method fills LenNeto, LenBr, LenFor and their siblings, and
 * UpdateFieldsValues turns them into an UPDATE string queued in updateStatement. Each pass runs
 * its queue in one transaction. The passes must stay in this order, because surface rows read the
 * base gross size and the min-gross corrections in povrCorrValues that the first pass produces.
 * All state is static, so calls must not overlap.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    public static class Dimens
    {
        /// <summary>
        /// Progress form driven by CalcDimensions. It must be assigned before that call, because
        /// its label and progress bar are used without a null check.
        /// </summary>
        public static FormProgress FormProgress;
        /// <summary>
        /// Used in PrepareCommonData: when two opposite edge thicknesses sum below this, both are
        /// treated as zero.
        /// </summary>
        static double minEdge; //minimalen rob dim, ki je vreden lepljenja EM
        static double defOvermeasure; //default nadmere podajalne - sir. dim. in let. dim.
        static double defOvermeasureSandwich; //default nadmere podajalne - sir. dim. in let. dim. za sendvicne ploščke
        static double defOvermeasureProdLine; //default nadmere podajalne - sir. dim. in let. dim.; za prodlinenproizvodnjo in DD
        /// <summary>
        /// Allowance added to LenFor or WidFor once for each unit in the EL_CNC, ER_CNC, EF_CNC and
        /// EB_CNC columns. Zero switches this off.
        /// </summary>
        static double defOvermeasureCnc;
        static bool useMitterEdgeOverDim; //default ali upoštevamo dob nad. robov, ki so razrezani v miterfoze
        static bool rfNadPZ; //default nadmera robov, ki so pod povrsinama se upošteva
        static bool rfNadLinija; //default nadmera tudi na vseh robovih ploščka na liniji - ne samo tistih, ki se lepijo
        /// <summary>
        /// Per-edge flags for edges under the surfaces. PrepareCommonData sets each one only when
        /// its BA column is true, at least one of SFmat or SBmat is set, and the edge has a
        /// material. They decide whether an edge is sized with the base board or with the surface.
        /// </summary>
        static bool rsPZ, rzPZ, rlPZ, rdPZ;
        /// <summary>
        /// Edge thicknesses from EF_THK, EB_THK, EL_THK and ER_THK, after the minEdge rule. They
        /// are subtracted from the element size to get the net base size.
        /// </summary>
        static double rs, rz, rl, rd;
        /// <summary>
        /// OverDimEdgeT of the EF, EB, EL and ER edge materials. GetDimRobni adds one of them to
        /// the edge's gross thickness, and GetDimPovr adds them to OV and OH surfaces for edges
        /// under the surface.
        /// </summary>
        static double RSnad_deb, RZnad_deb, RLnad_deb, RDnad_deb;
        /// <summary>
        /// OverDimEdgeM of the same four edge materials. GetDimOsnovni may zero them for line
        /// production; PrepareCommonData reloads them for the next row.
        /// </summary>
        static double RS_nadRF, RZ_nadRF, RL_nadRF, RD_nadRF;
        /// <summary>
        /// Thicknesses of the SF, SB, VF and VB materials. GetDimRobni subtracts all of them, plus
        /// PS2deb and PZ2deb, from ThkElem to get the width of an edge under the surfaces.
        /// </summary>
        static double PSdeb, PZdeb, LSdeb, LZdeb; 
        /// <summary>
        /// Correction allowances. Length is COR_OD_LL plus COR_OD_LR, width is COR_OD_WF plus
        /// COR_OD_WB, and thickness is COR_OD_T. Only GetDimOsnovni uses them.
        /// </summary>
        static double kor_nad_dol, kor_nad_sir, kor_nad_deb;
        /// <summary>
        /// Automatic allowances, summed the same way from the AUTO_OD columns and added last to the
        /// base gross length and width.
        /// </summary>
        static double auto_nad_dol, auto_nad_sir; 
        static double PS2deb, PZ2deb;//pokrivne povrsine nivo2
        /// <summary>
        /// Read per element through Element.ReadInteger; any non-zero value turns it on.
        /// </summary>
        static bool useMatOD;//ali upoštevamo nadmere iz materialov, ali iz default-ov
        static string EFmat, EBmat, ELmat, ERmat, SFmat, SBmat;//materiali robov in pokrivnih povrsin
        /// <summary>
        /// Material of the last base row handled by GetDimOsnovni. The other GetDim methods and
        /// CalcDimensions use their own local variables of the same name.
        /// </summary>
        public static Material matData;//materialni podatki proizvodnje osnovnega materiala
        /// <summary>
        /// Filled by ProcessMinBrutoDimOsnMat in the base pass and read by ProcessMinBrutoDimPovr
        /// in the second pass. CalcDimensions creates it fresh and sets it to null when done.
        /// </summary>
        static Dictionary<int, PovrCorrValue> povrCorrValues; // kljuc je ID polozaja

        /// <summary>
        /// Amount by which a base row's gross length and width were raised to the minimum gross
        /// dimension. It is kept so that surface rows with the same ID can take it back off.
        /// </summary>
        class PovrCorrValue
        {
            public double CorrLen { get; set; }
            public double CorrWid { get; set; }

            public PovrCorrValue(double corrLen, double corrWid)
            {
                this.CorrLen = corrLen;
                this.CorrWid = corrWid;
            }
        }

        /// <summary>
        /// Element size of the current row, set by PrepareCommonData with the MON_OD allowances
        /// already added to length and width.
        /// </summary>
        static double LenElem { get; set; }
        static double WidElem { get; set; }
        static double ThkElem { get; set; }

        /// <summary>
        /// Net size of the current row, set by a GetDim method and written by UpdateFieldsValues.
        /// </summary>
        public static double LenNeto { get; set; }
        public static double WidNeto { get; set; }
        public static double ThkNeto { get; set; }

        /// <summary>
        /// Gross size of the current row. UpdateFieldsValues also bases the net and gross
        /// quantities on it.
        /// </summary>
        public static double LenBr { get; set; }
        public static double WidBr { get; set; }
        public static double ThkBr { get; set; }

        /// <summary>
        /// Format size, computed by GetDimOsnovni and written to the table only for GR and G2 rows.
        /// </summary>
        public static double LenFor { get; set; }
        public static double WidFor { get; set; }

        /// <summary>
        /// Copies settings into static fields once per CalcDimensions run, so every row of a run
        /// uses the same values. rfNadPZ and rfNadLinija come from EMoverDimBA and
        /// EMoverDimProdLine.
        /// </summary>
        public static void PrepareSettingsValues()
        {
            useMitterEdgeOverDim = Global.SettingsData.UseMitterEdgeOverDim;
            minEdge = Global.SettingsData.MinEdge;
            defOvermeasure = Global.SettingsData.DefOvermeasure;
            defOvermeasureSandwich = Global.SettingsData.DefOvermeasureSandwich;
            defOvermeasureCnc = Global.SettingsData.DefOvermeasureCnc;
            defOvermeasureProdLine = Global.SettingsData.DefOvermeasureProdLine;
            rfNadPZ = Global.SettingsData.EMoverDimBA;
            rfNadLinija = Global.SettingsData.EMoverDimProdLine;
        }

        /// <summary>
        /// Loads the per-row state read by all GetDim methods and must run for each row before
        /// them, because it resets every field they read and some they overwrite. Each material
        /// column, empty or not, is passed to Material.Create to get its thickness or allowances.
        /// </summary>
        public static void PrepareCommonData(FbConnection connect, FbDataReader reader)
        {
            LenElem = MtConvert.StrToFloatCC(reader["LEN_ELEM"].ToString());
            WidElem = MtConvert.StrToFloatCC(reader["WID_ELEM"].ToString());
            ThkElem = MtConvert.StrToFloatCC(reader["THK_ELEM"].ToString());

            //dimenzije komadov osnovne plošče se povečajo zaradi nadmere v smeri obdelave
            LenElem += MtConvert.StrToFloatCC(reader["MON_OD_LL"].ToString()) + MtConvert.StrToFloatCC(reader["MON_OD_LR"].ToString());
            WidElem += MtConvert.StrToFloatCC(reader["MON_OD_WF"].ToString()) + MtConvert.StrToFloatCC(reader["MON_OD_WB"].ToString());

            SFmat = reader["SF_MAT"].ToString();
            SBmat = reader["SB_MAT"].ToString();
			
            // Surface and lamella thicknesses; GetDimRobni takes these off ThkElem for edges under
            // the surfaces.
            PSdeb = Material.Create(SFmat, connect).Thk;
            PZdeb = Material.Create(SBmat, connect).Thk;
            LSdeb = Material.Create(reader["VF_MAT"].ToString(), connect).Thk;
            LZdeb = Material.Create(reader["VB_MAT"].ToString(), connect).Thk;

            PS2deb = Material.Create(reader["SF2_MAT"].ToString(), connect).Thk;
            PZ2deb = Material.Create(reader["SB2_MAT"].ToString(), connect).Thk;

            EFmat = reader["EF_MAT"].ToString();
            EBmat = reader["EB_MAT"].ToString();
            ELmat = reader["EL_MAT"].ToString();
            ERmat = reader["ER_MAT"].ToString();

            // Edge materials supply, per edge, the thickness allowance (OverDimEdgeT) and the M
            // allowance (OverDimEdgeM).
            Material matMirr_S = Material.Create(EFmat, connect);
            Material matMirr_Z = Material.Create(EBmat, connect);
            Material matMirr_L = Material.Create(ELmat, connect);
            Material matMirr_D = Material.Create(ERmat, connect);

            RSnad_deb = matMirr_S.OverDimEdgeT;
            RZnad_deb = matMirr_Z.OverDimEdgeT;
            RLnad_deb = matMirr_L.OverDimEdgeT;
            RDnad_deb = matMirr_D.OverDimEdgeT;

            RS_nadRF = matMirr_S.OverDimEdgeM;
            RZ_nadRF = matMirr_Z.OverDimEdgeM;
            RL_nadRF = matMirr_L.OverDimEdgeM;
            RD_nadRF = matMirr_D.OverDimEdgeM;

            rs = MtConvert.StrToFloatCC(reader["EF_THK"].ToString());
            rz = MtConvert.StrToFloatCC(reader["EB_THK"].ToString());
            rl = MtConvert.StrToFloatCC(reader["EL_THK"].ToString());
            rd = MtConvert.StrToFloatCC(reader["ER_THK"].ToString());

            // An edge counts as under the surface only when its BA flag is set, either face has a
            // surface material, and the edge itself has a material. Otherwise the surface is sized
            // without it.
            rsPZ = (MtConvert.StrToBool(reader["EF_BA"].ToString())) && (SFmat != "" || SBmat != "") && EFmat != "";
            rzPZ = (MtConvert.StrToBool(reader["EB_BA"].ToString())) && (SFmat != "" || SBmat != "") && EBmat != "";
            rlPZ = (MtConvert.StrToBool(reader["EL_BA"].ToString())) && (SFmat != "" || SBmat != "") && ELmat != "";
            rdPZ = (MtConvert.StrToBool(reader["ER_BA"].ToString())) && (SFmat != "" || SBmat != "") && ERmat != "";

            // Opposite edges too thin to band together are dropped: positive thicknesses are
            // zeroed and negative ones kept. With minEdge 1.0, rs 0.4 and rz 0.4 sum to 0.8, so
            // both become 0. With rs 0.4 and rz 0.8, both stay.
            if (rs + rz < minEdge)
            {
                if (rs > 0) { rs = 0; }
                if (rz > 0) { rz = 0; }
            }
            if (rl + rd < minEdge)
            {
                if (rl > 0) { rl = 0; }
                if (rd > 0) { rd = 0; }
            }

            kor_nad_dol = MtConvert.StrToFloatCC(reader["COR_OD_LL"].ToString())+ MtConvert.StrToFloatCC(reader["COR_OD_LR"].ToString());
            kor_nad_sir = MtConvert.StrToFloatCC(reader["COR_OD_WF"].ToString())+ MtConvert.StrToFloatCC(reader["COR_OD_WB"].ToString());
            kor_nad_deb = MtConvert.StrToFloatCC(reader["COR_OD_T"].ToString());

            useMatOD = Convert.ToBoolean(Element.ReadInteger(connect, reader["EL_KEY"].ToString(), "EL_MAT_OD", 1));

            auto_nad_dol = MtConvert.StrToFloatCC(reader["AUTO_OD_LL"].ToString())+ MtConvert.StrToFloatCC(reader["AUTO_OD_LR"].ToString());
            auto_nad_sir = MtConvert.StrToFloatCC(reader["AUTO_OD_WF"].ToString())+ MtConvert.StrToFloatCC(reader["AUTO_OD_WB"].ToString());
        }

        /// <summary>
        /// Recalculates every row of the session in two passes. Each pass reads rows, queues UPDATE
        /// strings, and executes them in its own transaction on a fresh connection. The base pass
        /// must commit before the second pass starts, because surface rows read the LEN_BR and
        /// WID_BR it writes. If it rolls back, the second pass reads the old values.
        /// </summary>
        public static void CalcDimensions(int sessionID)
        {
            FormProgress.label.Text = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.CalculateMaterials", "Izračun porabe materialov...");
            // DoEvents lets the progress form repaint during the long loop, and it also lets other
            // UI events run in the middle of the calculation.
            Application.DoEvents();

            // Settings, the column list and the correction map are prepared once per run. The
            // fresh map ensures no corrections carry over from an earlier session.
            PrepareSettingsValues();
            string strSql = GetFields();
            povrCorrValues = new Dictionary<int, PovrCorrValue>();

            // The queue is static, so it is cleared before each pass to keep statements from an
            // earlier call from running again.
            updateStatement.Clear();

            using (var connect = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                // The progress maximum is twice the session's row count: one step per row read and
                // one per statement run. Rows that queue no statement, such as OM and PM, leave
                // the bar below the maximum.
                FormProgress.Init(Data.Count("LISTELEMENTS", connect, " SESSION_ID =  " + sessionID.ToString()) * 2);

                // First pass: base-board rows only, whose gross values the surface rows depend on.
                using (FbCommand command = new FbCommand(" SELECT " + strSql +
                                                                          " FROM LISTELEMENTS WHERE SESSION_ID = " + sessionID.ToString() + " AND (LAY = " + Polozaj.GR.ToString().Quoted() + " OR LAY = " + Polozaj.G2.ToString().Quoted() + ")", connect))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    Material matData = null;
                    while (reader.Read())
                    {
                        FormProgress.progressBar1.Value += 1;
                        Application.DoEvents();

                        // Shared state must be loaded before the layer is handled, because
                        // GetDimOsnovni reads it.
                        PrepareCommonData(connect, reader);

                        string lay = reader["LAY"].ToString();
                        if (!string.IsNullOrEmpty(lay))
                        {
                            // Enum.Parse throws on LAY text that is not a Polozaj name. That ends
                            // the whole run before any statement of this pass is executed.
                            Polozaj p = (Polozaj)Enum.Parse(typeof(Polozaj), lay);
                            int id = Convert.ToInt32(reader["ND"].ToString());

                            // A row with ND 0 gets the full dimension calculation. Other rows only
                            // load their material, and UpdateFieldsValues writes zero dimensions
                            // for them.
                            matData = null;
                            if (id == 0)
                                matData = GetDimOsnovni(reader, p, connect);
                            else
                                matData = new Material(reader["MAT1_KEY"].ToString(), null, 0, connect);

                            // A null material means nothing is queued for this row.
                            if (matData != null)
                                UpdateFieldsValues(reader, matData, p, sessionID, connect);
                        }
                    }

                    reader.Close();
                }

                // All queued statements run in one transaction. Either all are committed, or on
                // the first FbException the rest are skipped, the transaction is rolled back and
                // the failing statement is logged.
                using (FbCommand command = new FbCommand(""))
                {
                    command.Connection = connect;

                    FbTransaction tr = command.Connection.BeginTransaction();
                    command.Transaction = tr;

                    try
                    {
                        foreach (string statement in updateStatement)
                        {
                            command.CommandText = statement;
                            command.ExecuteNonQuery();
                            FormProgress.progressBar1.Value += 1;
                            Application.DoEvents();
                        }

                        tr.Commit();
                    }
                    catch (FbException fbex)
                    {
                        tr.Rollback();
                        MaterialLogger.WriteEntry(command.CommandText + ":  Message: " + fbex.Message);
                    }
                }
            }

            // Clears the first pass's statements so the second pass queues only its own.
            updateStatement.Clear();
 
            using (var connect = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                // Second pass: every other layer. Surface rows here rely on the committed base
                // values and on povrCorrValues from the first pass.
                using (FbCommand command = new FbCommand(" SELECT " + strSql +
                                                                         " FROM LISTELEMENTS WHERE SESSION_ID = " + sessionID.ToString() + " AND (LAY <> " + Polozaj.GR.ToString().Quoted() + " AND LAY <> " + Polozaj.G2.ToString().Quoted() + ")", connect))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    Material matData = null;
                    while (reader.Read())
                    {
                        FormProgress.progressBar1.Value += 1;
                        Application.DoEvents();

                        PrepareCommonData(connect, reader);

                        string lay = reader["LAY"].ToString();
                        if (!string.IsNullOrEmpty(lay))
                        {
                            Polozaj p = (Polozaj)Enum.Parse(typeof(Polozaj), lay);
                            int id = Convert.ToInt32(reader["ND"].ToString());

                            matData = null;

                            if (id == 0)
                            {
                                // Layer picks the method: surfaces and lamellas go to GetDimPovr,
                                // the four edges go to GetDimRobni, and any other layer only loads
                                // its material.
                                switch (p)
                                {
                                    case Polozaj.OV:
                                    case Polozaj.OH:
                                    case Polozaj.LV:
                                    case Polozaj.LH:
                                    case Polozaj.OV2:
                                    case Polozaj.OH2:
                                        matData = GetDimPovr(reader, p, connect);
                                        break;
                                    case Polozaj.KV:
                                    case Polozaj.KH:
                                    case Polozaj.KL:
                                    case Polozaj.KR:
                                        matData = GetDimRobni(reader, p, connect);
                                        break;
                                    default:
                                        matData = Material.Create(reader["MAT1_KEY"].ToString(), connect);
                                        break;
                                }
                            }
                            else
                                matData = Material.Create(reader["MAT1_KEY"].ToString(), connect);

                            if (matData != null)
                                UpdateFieldsValues(reader, matData, p, sessionID, connect);
                        }
                    }

                    reader.Close();
                }

                using (FbCommand command = new FbCommand(""))
                {
                    command.Connection = connect;

                    FbTransaction tr = command.Connection.BeginTransaction();
                    command.Transaction = tr;

                    try
                    {
                        foreach (string statement in updateStatement)
                        {
                            command.CommandText = statement;
                            command.ExecuteNonQuery();
                            FormProgress.progressBar1.Value += 1;
                            Application.DoEvents();
                        }

                        tr.Commit();
                    }
                    catch (FbException fbex)
                    {
                        tr.Rollback();
                        MaterialLogger.WriteEntry(command.CommandText + ":  Message: " + fbex.Message);
                    }
                }
            }
       
            // Map and queue are released so the next run starts from empty state.
            povrCorrValues = null;
            FormProgress.progressBar1.Value = 0;

            updateStatement.Clear();
        }

        /// <summary>
        /// Turns the current static dimensions into quantities for the row and queues one UPDATE
        /// statement. The material's WorkUnit picks the formula: per-length units use length scaled
        /// by 1/1000, M2 uses length times width scaled by 1/10^6, and volume units use all three
        /// scaled by 1/10^9.
        /// </summary>
        private static void UpdateFieldsValues(FbDataReader reader, Material mat, Polozaj lay, int session_id, FbConnection connect)
        {
            // OM and PM rows never get a statement.
            if (lay == Polozaj.OM || lay == Polozaj.PM)
                return;

            string workUnit = mat.WorkUnit;
            double weight_kg = mat.Weight;
            double element_qty = MtConvert.StrToFloatCC(reader["QTY"].ToString());
            double mat_rest = mat.Rest;
            double matFactor = mat.Factor;
            double qty_net = 0;
            double qty_weight = 0;
            double qty_brut = 0;
            double qty_order = 0;
            double weight = 0;

            // Net quantity is based on the gross size, while weight quantity is based on the net
            // size.
            if (lay != Polozaj.SO && (workUnit == "M1" || workUnit == "KTM"))
            {
                qty_net = element_qty * LenBr / 1000.0;
                qty_weight = element_qty * LenNeto / 1000.0;
                weight = qty_weight * weight_kg;
            }
            else if (lay != Polozaj.SO && workUnit == "M2")
            {
                // With QTY 10, LenBr 802 and WidBr 602, qty_net is 10 × 802 × 602 / 1,000,000 =
                // 4.82804.
                qty_net = element_qty * WidBr * LenBr / 1000000.0;
                qty_weight = element_qty * LenNeto * WidNeto / 1000000.0;
                weight = qty_weight * weight_kg;
            }
            else if (lay != Polozaj.SO && (workUnit == "M3" || workUnit == "KM3"))
            {
                qty_net = element_qty * WidBr * LenBr * ThkBr / 1000000000.0;
                qty_weight = element_qty * LenNeto * WidNeto * ThkNeto / 1000000000.0;
                weight = qty_weight * weight_kg;
            }
            else
            {
                // SO rows and any other unit count pieces, so net and weight quantities both equal
                // QTY.
                qty_net = element_qty;
                qty_weight = qty_net;
                weight = qty_weight * weight_kg;
            }

            // The waste percentage raises the gross quantity: 4.82804 with Rest 10 gives 5.310844.
            // The order quantity divides by Factor; a zero Factor leaves it equal to gross instead
            // of dividing by zero.
            qty_brut = qty_net * (1 + mat_rest / 100);
            if (matFactor != 0)
                qty_order = qty_brut / matFactor;
            else
                qty_order = qty_brut;

            StringBuilder cmd = new StringBuilder();
            cmd.AppendLine("UPDATE LISTELEMENTS set ");

            int ND = Convert.ToInt32(reader["ND"].ToString());
            // LEN_ELEM and WID_ELEM are written for every row and include the MON_OD allowances
            // added in PrepareCommonData.
            cmd.AppendLine(" LEN_ELEM = " + MtConvert.FormatUni(LenElem, 3) + ",");
            cmd.AppendLine(" WID_ELEM = " + MtConvert.FormatUni(WidElem, 3) + ", ");

            // Only calculated rows (ND 0, not SO) get their dimensions. Format sizes are kept only
            // for GR and G2 and zeroed for every other layer.
            if (lay != Polozaj.SO && ND == 0)
            {
                cmd.AppendLine(" LEN_NETO = " + MtConvert.FormatUni(LenNeto, 3) + ",");
                cmd.AppendLine(" WID_NETO = " + MtConvert.FormatUni(WidNeto, 3) + ", ");
                cmd.AppendLine(" THK_NETO = " + MtConvert.FormatUni(ThkNeto, 3) + ", ");
                cmd.AppendLine(" LEN_BR = " + MtConvert.FormatUni(LenBr, 3) + ", ");
                cmd.AppendLine(" WID_BR = " + MtConvert.FormatUni(WidBr, 3) + ", ");
                cmd.AppendLine(" THK_BR = " + MtConvert.FormatUni(ThkBr, 3) + ", ");
                if (lay == Polozaj.GR || lay == Polozaj.G2)
                {
                    cmd.AppendLine(" LEN_FOR = " + MtConvert.FormatUni(LenFor, 3) + ", ");
                    cmd.AppendLine(" WID_FOR = " + MtConvert.FormatUni(WidFor, 3) + ", ");
                }
                else if (lay == Polozaj.OV || lay == Polozaj.OV2 || lay == Polozaj.OH || lay == Polozaj.OH2)
                {
                    cmd.AppendLine(" LEN_FOR = 0, ");
                    cmd.AppendLine(" WID_FOR = 0, ");
                }
                else
                {
                    cmd.AppendLine(" LEN_FOR = 0, ");
                    cmd.AppendLine(" WID_FOR = 0, ");
                }
            }
            else
            {
                // Rows with ND other than 0, and SO rows, get all dimension columns zeroed.
                cmd.AppendLine(" LEN_NETO = 0, ");
                cmd.AppendLine(" WID_NETO = 0, ");
                cmd.AppendLine(" THK_NETO = 0, ");
                cmd.AppendLine(" LEN_BR = 0, ");
                cmd.AppendLine(" WID_BR = 0, ");
                cmd.AppendLine(" THK_BR = 0, ");
                cmd.AppendLine(" LEN_FOR = 0, ");
                cmd.AppendLine(" WID_FOR = 0, ");
            }

            // Dimensions are formatted with three decimals and quantities with five. The final
            // clause has no trailing comma, so the column list above always ends with a comma
            // before it.
            cmd.AppendLine(" QTY_NETO = " + MtConvert.FormatUni(qty_net, 5) + ", " +
                    " QTY_BRUTO = " + MtConvert.FormatUni(qty_brut, 5) + ", " +
                    " QTY_ORDER = " + MtConvert.FormatUni(qty_order, 5) + ", " +
                    " QTY_WEIGHT = " + MtConvert.FormatUni(qty_weight, 5) + ", " +
                    " WEIGHT = " + MtConvert.FormatUni(weight, 5) + " " +
                " WHERE SESSION_ID = " + session_id.ToString() + " AND ID = " + reader["ID"].ToString());

            // A GR row is matched by ID alone, so its values go to every row of the session with
            // that ID. This is how surface rows receive the base LEN_BR and WID_BR that GetDimPovr
            // reads in the second pass. Every other layer is matched by ID and IDX.
            if (lay != Polozaj.GR)
                cmd.AppendLine(" AND IDX = " + reader["IDX"].ToString());

            updateStatement.Add(cmd.ToString());
        }

        /// <summary>
        /// Computes net, gross and format sizes for a base-board row and returns its material, also
        /// stored in matData. The length and width allowances are chosen in order. Material
        /// allowances apply when enabled and the element exceeds both CNC formatting minimums. They
        /// are replaced by the default when surfaces exist, by the sandwich default for
        /// multi-material or G2 rows, or by the line default for line production.
        /// </summary>
        public static Material GetDimOsnovni(FbDataReader reader, Polozaj lay, FbConnection connect)
        {
            double ODl = 0, ODw = 0, ODt = 0, deb = 0;

            string matKey = reader["MAT1_KEY"].ToString();

            matData = Material.Create(matKey, connect);
            deb = matData.Thk;

            string workUnit = matData.WorkUnit;

            // Without useMatOD, or when the element is not larger than both formatting minimums,
            // all three material allowances stay 0.
            if (useMatOD && LenElem > Global.SettingsData.FormatingCncMinLen && WidElem > Global.SettingsData.FormatingCncMinWid)
            {
                ODl = matData.OverDimBaseL;
                ODw = matData.OverDimBaseW;
                ODt = matData.OverDimBaseT;
            }

            
            // The surface default takes precedence over the sandwich default. Both replace only
            // length and width, keeping ODt.
            bool useDefNadmera = UseDefNadmera(reader);
            bool useDefNadmeraSandwich = UseDefNadmeraSandwich(reader) || lay == Polozaj.G2;
            if (useDefNadmera)
            {
                ODl = defOvermeasure;
                ODw = defOvermeasure;
            }
            else if (useDefNadmeraSandwich)
            {
                ODl = defOvermeasureSandwich;
                ODw = defOvermeasureSandwich;
            }

            ProductionTypes pType = (ProductionTypes)MtConvert.StrToInt(reader["PRODUCTION_TYPE"].ToString());
            // Line production uses its own default only when neither other default applied. It
            // also clears the M allowances unless rfNadLinija is set.
            if (ProductionTypes.Line == pType && !useDefNadmera && !useDefNadmeraSandwich)
            {
                ODl = defOvermeasureProdLine;
                ODw = defOvermeasureProdLine;

                if (!rfNadLinija)
                {
                    RS_nadRF = 0;
                    RZ_nadRF = 0;
                    RL_nadRF = 0;
                    RD_nadRF = 0;
                }
            }

            // Net size is the element minus the edge thicknesses on each axis. Thickness is the
            // element thickness for volume units and the material thickness otherwise.
            LenNeto = LenElem - rl - rd;
            WidNeto = WidElem - rs - rz;
            if (workUnit == "M3" || workUnit == "KM3")
                ThkNeto = ThkElem;
            else
                ThkNeto = deb;

            LenBr = LenElem - rl - rd + kor_nad_dol + Convert.ToDouble(!rlPZ || rfNadPZ) * RL_nadRF + Convert.ToDouble(!rdPZ || rfNadPZ) * RD_nadRF;
            if (!rlPZ || String.IsNullOrEmpty(ELmat))
                LenBr += ODl/2.0;

            if (!rdPZ || String.IsNullOrEmpty(ERmat))
                LenBr += ODl / 2.0;

            LenBr += auto_nad_dol;

            // Width follows the same rule, using the front and back edges, ODw and kor_nad_sir.
            WidBr = WidElem - rs - rz + kor_nad_sir + Convert.ToDouble(!rsPZ || rfNadPZ) * RS_nadRF + Convert.ToDouble(!rzPZ || rfNadPZ) * RZ_nadRF;
            if (!rsPZ || String.IsNullOrEmpty(EFmat))
                WidBr += ODw / 2.0;

            if (!rzPZ || String.IsNullOrEmpty(EBmat))
                WidBr += ODw / 2.0;

            WidBr += auto_nad_sir;
            // Gross thickness adds the material and correction allowances to the same base used
            // for the net thickness.
            if (workUnit == "M3" || workUnit == "KM3")
                ThkBr = ThkElem + ODt + kor_nad_deb;
            else
                ThkBr = deb + ODt + kor_nad_deb;

            //če je material osnovnega materiala krajši od definiranega minimuma ga povečamo
            ProcessMinBrutoDimOsnMat(reader);

            // On a line, the format size takes off both edges and their M allowances and adds the
            // line default once per axis. Otherwise only edges not under a surface reduce it, by
            // their thickness less their M allowance. With LenElem 800, rl 2 and RL_nadRF 1 on a
            // non-surface left edge, that side takes off 1.
            if (ProductionTypes.Line == pType)
            {
                // M allowances are cleared again here because the earlier clearing ran only when
                // no other default applied.
                if (!rfNadLinija)
                {
                    RS_nadRF = 0;
                    RZ_nadRF = 0;
                    RL_nadRF = 0;
                    RD_nadRF = 0;
                }
                LenFor = LenElem - rl - RL_nadRF - rd - RD_nadRF + defOvermeasureProdLine;
                WidFor = WidElem - rs - RS_nadRF - rz - RZ_nadRF + defOvermeasureProdLine;
            }
            else
            {
                LenFor = LenElem - Convert.ToDouble(!rlPZ) * (rl - RL_nadRF) - Convert.ToDouble(!rdPZ) * (rd - RD_nadRF);
                WidFor = WidElem - Convert.ToDouble(!rsPZ) * (rs - RS_nadRF) - Convert.ToDouble(!rzPZ) * (rz - RZ_nadRF);
            }

            // Each CNC column acts as a multiplier, so a value of 1 adds one defOvermeasureCnc to
            // that axis.
            if (defOvermeasureCnc != 0)
            {
                LenFor += MtConvert.StrToFloatDef(reader["EL_CNC"].ToString(), 0) * defOvermeasureCnc + MtConvert.StrToFloatDef(reader["ER_CNC"].ToString(), 0) * defOvermeasureCnc;
                WidFor += MtConvert.StrToFloatDef(reader["EF_CNC"].ToString(), 0) * defOvermeasureCnc + MtConvert.StrToFloatDef(reader["EB_CNC"].ToString(), 0) * defOvermeasureCnc;
            }

            return matData;
        }

        /// <summary>
        /// Raises the base gross length and width to MinBrutoDim when they fall short, but only for
        /// elements with at least one non-zero edge thickness, and records the raise. A MinBrutoDim
        /// of 0 turns this off. With MinBrutoDim 100 and LenBr 80, corrLen is 20 and LenBr becomes
        /// 100.
        /// </summary>
        private static void ProcessMinBrutoDimOsnMat(FbDataReader reader)
        {
            //če je material osnovnega materiala krajši od definiranega minimuma ga povečamo
            if (Global.SettingsData.MinBrutoDim == 0)
                return;

            if ((rs != 0 || rz != 0 || rl != 0 || rd != 0))
            {
                double corrLen = 0;
                if (LenBr < Global.SettingsData.MinBrutoDim)
                {
                    corrLen = Global.SettingsData.MinBrutoDim - LenBr;
                    LenBr = Global.SettingsData.MinBrutoDim;
                }

                double corrWid = 0;
                if (WidBr < Global.SettingsData.MinBrutoDim)
                {
                    corrWid = Global.SettingsData.MinBrutoDim - WidBr;
                    WidBr = Global.SettingsData.MinBrutoDim;
                }

                // The raise is stored for surface rows only when each edge is either absent or
                // under the surfaces. A later base row with the same ID replaces the stored value.
                if (povrCorrValues != null)
                {
                    //na vseh robovih lepljenje
                    if ((rs == 0 || rsPZ) && (rz == 0 || rzPZ) && (rl == 0 || rlPZ) && (rd == 0 || rdPZ))
                        povrCorrValues[Convert.ToInt32(reader["ID"])] = new PovrCorrValue(corrLen, corrWid);
                }
            }
        }
        /// <summary>
        /// Takes a stored raise back off the base gross size that a surface row read from its own
        /// LEN_BR and WID_BR, so the surface is sized from the unraised base: 100 with a recorded
        /// 20 becomes 80. povrCorrValues must be non-null, as it is during CalcDimensions.
        /// </summary>
        private static void ProcessMinBrutoDimPovr(FbDataReader reader, ref double osnLenBr, ref double osnWidBr)
        {
            if (Global.SettingsData.MinBrutoDim == 0)
                return;

            PovrCorrValue povrCorrVal;
            povrCorrValues.TryGetValue(Convert.ToInt32(reader["ID"]), out povrCorrVal);
            if (povrCorrVal != null)
            {
                osnLenBr = osnLenBr - povrCorrVal.CorrLen;
                osnWidBr = osnWidBr - povrCorrVal.CorrWid;
            }
        }

        /// <summary>
        /// True when either surface material is non-blank; GetDimOsnovni then uses defOvermeasure.
        /// </summary>
        private static bool UseDefNadmera(FbDataReader reader)
        {
            //uporabimo default, če je definiran material povrsin
            if (!string.IsNullOrWhiteSpace(SFmat))
                return true;

            if (!string.IsNullOrWhiteSpace(SBmat))
                return true;

            return false;
        }

        /// <summary>
        /// True for a multi-layer base material: more than one MAT1 unit, or a non-blank MAT2 with
        /// a quantity of at least 1.
        /// </summary>
        private static bool UseDefNadmeraSandwich(FbDataReader reader)
        {
            if (MtConvert.StrToInt(reader["MAT1_QTY"].ToString()) > 1)
                return true;

            if(!string.IsNullOrWhiteSpace(reader["MAT2_KEY"].ToString()) && MtConvert.StrToInt(reader["MAT2_QTY"].ToString()) >= 1)
                return true;

            return false;
        }

        /// <summary>
        /// Sizes one edge-band row (KV, KH, KL or KR) and returns the edge material, or null for
        /// any other layer. Length runs along the board side, width comes from the board thickness,
        /// and thickness is the edge thickness plus its RIB value. Front and back edges span the
        /// length between left and right; left and right span the width between front and back.
        /// </summary>
        private static Material GetDimRobni(FbDataReader reader, Polozaj lay, FbConnection connect)
        {
            double dim, dim2,dimb, LENp, ODl, ODw;
            VogalTypes C1, C2, C3, C4;
            Material matData = null;
            string sMatq;

            double dimb2c, dimbc;
            double LENpc, RIBc;

            // Corner types decide whether an edge runs over its neighbour: front uses corners 1
            // and 2, back uses 4 and 3, left uses 1 and 4, right uses 2 and 3.
            C1 = (VogalTypes)MtConvert.StrToInt(reader["CORNER1"].ToString());
            C2 = (VogalTypes)MtConvert.StrToInt(reader["CORNER2"].ToString());
            C3 = (VogalTypes)MtConvert.StrToInt(reader["CORNER3"].ToString());
            C4 = (VogalTypes)MtConvert.StrToInt(reader["CORNER4"].ToString());

            // RIB and LENP columns go into variables whose names do not follow the edge. EF goes
            // to RIBc and LENpc, EB to dimb2c and dim2, EL to dimbc and dimb, and ER to dim and
            // LENp.
            RIBc = MtConvert.StrToFloatCC(reader["EF_RIB"].ToString());
            dimb2c = MtConvert.StrToFloatCC(reader["EB_RIB"].ToString());
            dimbc = MtConvert.StrToFloatCC(reader["EL_RIB"].ToString());
            dim = MtConvert.StrToFloatCC(reader["ER_RIB"].ToString());

            LENpc = MtConvert.StrToFloatCC(reader["EF_LENP"].ToString());
            dim2 = MtConvert.StrToFloatCC(reader["EB_LENP"].ToString());
            dimb = MtConvert.StrToFloatCC(reader["EL_LENP"].ToString());
            LENp = MtConvert.StrToFloatCC(reader["ER_LENP"].ToString());
            
            if (lay == Polozaj.KV)//spredaj
            {
                sMatq = reader["EF_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimEdgeL;
                ODw = matData.OverDimEdgeW;
                RSnad_deb = matData.OverDimEdgeT;//debelina preklopa na spodnji strani

                // With LenElem 800, rl and rd 2 and EF_LENP 0, net length starts at 796. A corner
                // 1 that is not B adds rl back to give 798, and a corner 2 that is not B adds rd.
                LenNeto = LenElem - rl - rd + LENpc;

                // An edge under the surfaces covers only the core, so every surface and lamella
                // thickness is taken off the element thickness.
                if (rsPZ)
                    WidNeto = ThkElem - PSdeb - PZdeb - LSdeb - LZdeb - PS2deb - PZ2deb;
                else
                    WidNeto = (double)ThkElem;
                ThkNeto = rs + RIBc;

                if (C1 != VogalTypes.B)
                    LenNeto += rl;
                if (C2 != VogalTypes.B)
                    LenNeto += rd;

                LenBr = LenNeto + ODl;
                WidBr = WidNeto + ODw;
                // The thickness allowance applies when the edge is under the surfaces and neither
                // of its corners is G. It always applies when useMitterEdgeOverDim is set.
                if ((rsPZ && (C1 != VogalTypes.G && C2 != VogalTypes.G)) || useMitterEdgeOverDim)
                    ThkBr = ThkNeto + RSnad_deb;
                else
                    ThkBr = ThkNeto;
            }
            else if (lay == Polozaj.KH)//zadaj
            {
                sMatq = reader["EB_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimEdgeL;
                ODw = matData.OverDimEdgeW;
                RZnad_deb = matData.OverDimEdgeT;//debelina preklopa na spodnji strani

                LenNeto = LenElem - rl - rd + dim2;
                if (rzPZ)
                    WidNeto = ThkElem - PSdeb - PZdeb - LSdeb - LZdeb - PS2deb - PZ2deb;
                else
                    WidNeto = (double)ThkElem;
                ThkNeto = rz + dimb2c;

                if (C4 != VogalTypes.B)
                    LenNeto += rl;
                if (C3 != VogalTypes.B)
                    LenNeto += rd;

                LenBr = LenNeto + ODl;
                WidBr = WidNeto + ODw;
                if ((rzPZ && (C3 != VogalTypes.G && C4 != VogalTypes.G)) || useMitterEdgeOverDim)
                    ThkBr = ThkNeto + RZnad_deb;
                else
                    ThkBr = ThkNeto;
            }
            else if (lay == Polozaj.KL)//levo
            {
                sMatq = reader["EL_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimEdgeL;
                ODw = matData.OverDimEdgeW;
                RLnad_deb = matData.OverDimEdgeT;//debelina preklopa na spodnji strani

                LenNeto = WidElem - rs - rz + dimb;

                if (rlPZ)
                    WidNeto = ThkElem - PSdeb - PZdeb - LSdeb - LZdeb - PS2deb - PZ2deb;
                else
                    WidNeto = (double)ThkElem;
                ThkNeto = rl + dimbc;

                // Left and right edges test the corner values against zero rather than against B.
                if (C1 != 0)
                    LenNeto += rs;
                if (C4 != 0)
                    LenNeto += rz;

                LenBr = LenNeto + ODl;
                WidBr = WidNeto + ODw;
                if ((rlPZ && (C4 != VogalTypes.G && C1 != VogalTypes.G)) || useMitterEdgeOverDim)
                    ThkBr = ThkNeto + RLnad_deb;
                else
                    ThkBr = ThkNeto;
            }
            else if (lay == Polozaj.KR)//desno
            {
                sMatq = reader["ER_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimEdgeL;
                ODw = matData.OverDimEdgeW;
                RDnad_deb = matData.OverDimEdgeT;//debelina preklopa na spodnji strani

                LenNeto = WidElem - rs - rz + LENp;

                if (rdPZ)
                    WidNeto = ThkElem - PSdeb - PZdeb - LSdeb - LZdeb - PS2deb - PZ2deb;
                else
                    WidNeto = (double)ThkElem;
                ThkNeto = rd + dim;

                if (C2 != 0)
                    LenNeto += rs;
                if (C3 != 0)
                    LenNeto += rz;

                LenBr = LenNeto + ODl;
                WidBr = WidNeto + ODw;
                if ((rdPZ && (C2 != VogalTypes.G && C3 != VogalTypes.G)) || useMitterEdgeOverDim)
                    ThkBr = ThkNeto + RDnad_deb;
                else
                    ThkBr = ThkNeto;
            }

            return matData;
        }

        /// <summary>
        /// Sizes a surface or lamella row and returns its material, or null for any other layer.
        /// Net size is the element minus the edges not under the surface. Gross size starts from
        /// the base gross size in this row's LEN_BR and WID_BR, less any minimum-size raise. The
        /// base excludes every edge thickness, so each edge under the surface is added back, along
        /// with the material allowances.
        /// </summary>
        private static Material GetDimPovr(FbDataReader reader, Polozaj lay, FbConnection connect)
        {
            double mSuroOD;//nadmera za surovec
            double ODl, ODw, ODt;
            PovrsinaTypes mPTyp;//tip povrsine
            double mPrad;//radius povrsine
            string sMatq;
            Material matData = null;

            double Nyy;

            mPTyp = (PovrsinaTypes)MtConvert.StrToInt(reader["SURFACE"].ToString());
            mPrad = MtConvert.StrToFloatCC(reader["SUR_RAD"].ToString());
            mSuroOD = mPrad;//privzem, da je surovec tocen oz. da se dolžina in sirina ne spremenita

            double osnLenBr = MtConvert.StrToFloatCC(reader["LEN_BR"].ToString());
            double osnWidBr = MtConvert.StrToFloatCC(reader["WID_BR"].ToString());

            ProcessMinBrutoDimPovr(reader, ref osnLenBr, ref osnWidBr);
            // Local copies of the M allowances, zeroed for edges under the surface when
            // EMoverDimBA is off, so the shared fields stay unchanged.
            double rsPZ_rfNad_tmp = RS_nadRF;
            double rzPZ_rfNad_tmp = RZ_nadRF;
            double rlPZ_rfNad_tmp = RL_nadRF;
            double rdPZ_rfNad_tmp = RD_nadRF;
            if (!Global.SettingsData.EMoverDimBA)
            {
                if (rsPZ) rsPZ_rfNad_tmp = 0;
                if (rzPZ) rzPZ_rfNad_tmp = 0;
                if (rlPZ) rlPZ_rfNad_tmp = 0;
                if (rdPZ) rdPZ_rfNad_tmp = 0;
            }

            //vnesene razsežnosti so namenjene netu (končnim mernim dimenzijam
            if (lay == Polozaj.OV)//prednja
            {
                sMatq = reader["SF_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimBaseL;
                ODw = matData.OverDimBaseW;
                ODt = matData.OverDimBaseT;
                PSdeb = matData.Thk;
                LenNeto = (double)LenElem;
                WidNeto = (double)WidElem;
                ThkNeto = PSdeb;

                if (!rsPZ)
                    WidNeto -= rs;
                if (!rzPZ)
                    WidNeto -= rz;
                if (!rlPZ)
                    LenNeto -= rl;
                if (!rdPZ)
                    LenNeto -= rd;
                // Profile types extend the front surface's width by the wrapped length. With
                // ThkElem 18, radius 3 and POST1: 18 − 6 + 3π/2 + 3 ≈ 19.712. For other types Nyy
                // stays 0.
                Nyy = 0;

                if (mPTyp == PovrsinaTypes.POST1)//vzpodni S
                    Nyy = (double)ThkElem - 2 * mPrad + Math.PI * mPrad / 2 + mSuroOD;
                else if (mPTyp == PovrsinaTypes.SOFT1)//mehki S
                    Nyy = -(double)ThkElem / 2 + Math.PI * ThkElem / 2 + mPrad;
                else if (mPTyp == PovrsinaTypes.POST2)//vzpodni S z utorom
                    Nyy = 2 * (double)ThkElem - 4 * mPrad + Math.PI * mPrad + mSuroOD;
                else if (mPTyp == PovrsinaTypes.SOFT2)//mehki S z utorom
                    Nyy = -(double)ThkElem + Math.PI * ThkElem + 2 * mPrad;
                WidNeto = WidNeto + Nyy;//"netna" širina
				
                // Each edge under the surface lengthens it by its thickness plus its T allowance,
                // less its M allowance.
                LenBr = osnLenBr + Convert.ToDouble(rlPZ) * (rl + RLnad_deb - rlPZ_rfNad_tmp) + Convert.ToDouble(rdPZ) * (rd + RDnad_deb - rdPZ_rfNad_tmp);
                LenBr = LenBr + ODl ;

                // For this layer, Nyy goes into both the net and the gross width.
                WidBr = osnWidBr + Convert.ToDouble(rsPZ) * (rs + RSnad_deb - rsPZ_rfNad_tmp) + Convert.ToDouble(rzPZ) * (rz + RZnad_deb - rzPZ_rfNad_tmp) + Nyy;
                WidBr = WidBr + ODw;

                ThkBr = ThkNeto + ODt;
            }
            else if (lay == Polozaj.OH)//brusna
            {
                sMatq = reader["SB_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimBaseL;
                ODw = matData.OverDimBaseW;
                ODt = matData.OverDimBaseT;
                PZdeb = matData.Thk;
                LenNeto = (double)LenElem;
                WidNeto = (double)WidElem;
                ThkNeto = PZdeb;

                if (!rsPZ)
                    WidNeto -= rs;
                if (!rzPZ)
                    WidNeto -= rz;
                if (!rlPZ)
                    LenNeto -= rl;
                if (!rdPZ)
                    LenNeto -= rd;
				
                LenBr = osnLenBr + Convert.ToDouble(rlPZ) * (rl + RLnad_deb - rlPZ_rfNad_tmp) + Convert.ToDouble(rdPZ) * (rd + RDnad_deb - rdPZ_rfNad_tmp);
                LenBr = LenBr + ODl;

                WidBr = osnWidBr + Convert.ToDouble(rsPZ) * (rs + RSnad_deb - rsPZ_rfNad_tmp) + Convert.ToDouble(rzPZ) * (rz + RZnad_deb - rzPZ_rfNad_tmp);
                WidBr = WidBr + ODw;

                ThkBr = ThkNeto + ODt;
            }
            else if (lay == Polozaj.OV2)//prednja nivo2
            {
                sMatq = reader["SF2_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimBaseL;
                ODw = matData.OverDimBaseW;
                ODt = matData.OverDimBaseT;
                PSdeb = matData.Thk;
                LenNeto = (double)LenElem;
                WidNeto = (double)WidElem;
                ThkNeto = PSdeb;

                if (!rsPZ)
                    WidNeto -= rs;
                if (!rzPZ)
                    WidNeto -= rz;
                if (!rlPZ)
                    LenNeto -= rl;
                if (!rdPZ)
                    LenNeto -= rd;
                //podobno kot prva prednja - razlikuje se le korekcija širine
                if (mPTyp == PovrsinaTypes.POST1)//vzpodni S
                    WidNeto += (double)ThkElem - 2 * mPrad + Math.PI * mPrad / 2 + mSuroOD;
                else if (mPTyp == PovrsinaTypes.SOFT1)//mehki S
                    WidNeto += -(double)ThkElem / 2 + Math.PI * ThkElem / 2 + mPrad;
                else if (mPTyp == PovrsinaTypes.POST2)//vzpodni S z utorom
                    WidNeto += 2 * (double)ThkElem - 4 * mPrad + Math.PI * mPrad + mSuroOD;
                else if (mPTyp == PovrsinaTypes.SOFT2)//mehki S z utorom
                    WidNeto += -(double)ThkElem + Math.PI * ThkElem + 2 * mPrad;
				
                // Second-level surfaces add each covered edge's thickness less its M allowance,
                // without the T allowance. The profile extension is added only to the net width.
                LenBr = osnLenBr + Convert.ToDouble(rlPZ) * (rl - rlPZ_rfNad_tmp) + Convert.ToDouble(rdPZ) * (rd -rdPZ_rfNad_tmp);
                LenBr = LenBr + ODl;

                WidBr = osnWidBr + Convert.ToDouble(rsPZ) * (rs - rsPZ_rfNad_tmp) + Convert.ToDouble(rzPZ) * (rz - rzPZ_rfNad_tmp);
                WidBr = WidBr + ODw;

                ThkBr = ThkNeto + ODt;

            }
            else if (lay == Polozaj.OH2)//brusna nivo2
            {
                sMatq = reader["SB2_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimBaseL;
                ODw = matData.OverDimBaseW;
                ODt = matData.OverDimBaseT;
                PZdeb = matData.Thk;
                LenNeto = (double)LenElem;
                WidNeto = (double)WidElem;
                ThkNeto = PZdeb;

                if (!rsPZ)
                    WidNeto -= rs;
                if (!rzPZ)
                    WidNeto -= rz;
                if (!rlPZ)
                    LenNeto -= rl;
                if (!rdPZ)
                    LenNeto -= rd;
				
                LenBr = osnLenBr + (rlPZ ? 1 : 0) * (rl - rlPZ_rfNad_tmp) + (rdPZ ? 1 : 0) * (rd- rdPZ_rfNad_tmp);
                LenBr = LenBr + ODl;

                WidBr = osnWidBr + (rsPZ ? 1 : 0) * (rs - rsPZ_rfNad_tmp) + (rzPZ ? 1 : 0) * (rz - rzPZ_rfNad_tmp);
                WidBr = WidBr + ODw;

                ThkBr = ThkNeto + ODt;
            }
            else if (lay == Polozaj.LV)//vodoravna lamela
            {
                sMatq = reader["VF_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimBaseL;
                ODw = matData.OverDimBaseW;
                ODt = matData.OverDimBaseT;
                LSdeb = matData.Thk;
                LenNeto = (double)LenElem;
                WidNeto = (double)WidElem;
                ThkNeto = LSdeb;

                // Lamellas ignore edges: net size is the element size, and gross size adds only
                // the material allowances.
                LenBr = LenElem + ODl;
                WidBr = WidElem + ODw;

                ThkBr = LSdeb + ODt;
            }
            else if (lay == Polozaj.LH)//vodoravna lamela B
            {
                sMatq = reader["VB_MAT"].ToString();
                matData = Material.Create(sMatq, connect);
                ODl = matData.OverDimBaseL;
                ODw = matData.OverDimBaseW;
                ODt = matData.OverDimBaseT;
                LZdeb = matData.Thk;
                LenNeto = (double)LenElem;
                WidNeto = (double)WidElem;
                ThkNeto = LZdeb;

                LenBr = LenElem + ODl;
                WidBr = WidElem + ODw;

                ThkBr = LZdeb + ODt;
            }
            return matData;
        }

        /// <summary>
        /// Column list for both SELECTs. Every column the reader is asked for by name in this class
        /// must be listed here.
        /// </summary>
        static string GetFields()
        {
            return
                "EL_KEY, MAT1_KEY, LEN_ELEM, WID_ELEM, THK_ELEM, MON_OD_LL, MON_OD_LR, MON_OD_WF, MON_OD_WB," +
                "SF_MAT, SB_MAT, VF_MAT, VB_MAT, SF2_MAT, SB2_MAT, " +
                "EF_MAT, EB_MAT, EL_MAT, ER_MAT," +
                "EF_THK, EB_THK, EL_THK, ER_THK," +
                "EF_BA, EB_BA, EL_BA, ER_BA," +
                "COR_OD_LL, COR_OD_LR, COR_OD_WF, COR_OD_WB,COR_OD_T," +
                "AUTO_OD_LL, AUTO_OD_LR," +
                "AUTO_OD_WF, AUTO_OD_WB," +
                "LAY, ND, QTY," +
                "ID,IDX," +
                "SURFACE,SUR_RAD,LEN_BR,WID_BR," +
                "MAT1_QTY, MAT2_KEY,MAT2_QTY," +
                "CORNER1,CORNER2,CORNER3,CORNER4," +
                "EF_RIB,EB_RIB,EL_RIB,ER_RIB," +
                "EF_LENP,EB_LENP,EL_LENP,ER_LENP," +
                "PRODUCTION_TYPE," +
                "EL_CNC, ER_CNC, EF_CNC, EB_CNC"
                ;
        }

        /// <summary>
        /// Queue of UPDATE statements built by UpdateFieldsValues and executed by CalcDimensions at
        /// the end of each pass.
        /// </summary>
        private static List<string> updateStatement = new List<string>();
    }
}
