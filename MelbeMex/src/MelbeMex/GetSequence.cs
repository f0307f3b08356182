/*
 * Turns one panel row into an edge-banding sequence line by joining its LISTELEMENTS record with
 * the matching CNC element's machining data. Export reads edge thicknesses and material keys by
 * IDX and finds the 3D element by the record's ID, building that element's Mtc on first use. It
 * scans the element's grooves for ones near each side, then picks side codes and a rotation from
 * which edges are non-zero and, where two edged sides meet, from the corner types in cur_einfo.
 * The connection passed in is opened if needed and left open. Problems with the chosen combination
 * are shown as info messages, but the line is still returned.
 */
using System;
using System.Linq;


using System.Data;

using VelraLin;
using VelraLin.LanguageSupport;

using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Builds the single edge-banding line for one panel. The output has 14 semicolon-separated
    /// fields: three for each side, in the order front, back, right, left, then two for the
    /// rotation.
    /// </summary>
    public static class GetSequence
    {
        #region export
        /// <summary>
        /// Returns an empty string when the row has no record in LISTELEMENTS or no matching CNC
        /// entity. Otherwise it returns the sequence line, even after a warning has been shown.
        /// </summary>
        public static string Export(DataRow row, FbConnection connect)
        {
            // poruka is both the message text and the empty result. It is still empty at each
            // early return. After a message is shown, poruka is not returned, because the built
            // line is returned instead.
            string poruka = string.Empty;
            string sql;

            // IDX from the caller's row selects the LISTELEMENTS record; nothing else is taken
            // from the row.
            int item = MtConvert.StrToInt(row["IDX"].ToString());

            // The connection is opened here only when it is not already open, and it is left open
            // for the caller.
            if (connect.State != ConnectionState.Open)
            {
                connect.Open();
            }

            // A thickness stays 0 when a side has no edge. Later code compares each value only
            // against zero, so any other value, negative included, counts as an edge.
            double ef_var = 0d;
            double eb_var = 0d;
            double el_var = 0d;
            double er_var = 0d;

            // material is read once per record and appended to each side code that takes the VZ or
            // PR form.
            string material = string.Empty;
            // A helper stays empty when no groove lies near its side, which leaves that side's
            // third output field empty.
            string helper_f = string.Empty;
            string helper_b = string.Empty;
            string helper_l = string.Empty;
            string helper_r = string.Empty;
            
            // so is assigned only after a record is read and its element is found.
            string so;

            // Thicknesses decide which edge combination applies. The *_MAT_W columns are both
            // looked up as codes and written out raw as material keys.
            sql = " SELECT EF_THK, EB_THK, EL_THK, ER_THK,  SF_MAT, MAT1_KEY, EF_MAT_W, EB_MAT_W, EL_MAT_W, ER_MAT_W, ID  from LISTELEMENTS " +
                  " WHERE IDX = @IDX";

            // The using blocks dispose the command and reader even on the return statements inside
            // them.
            using (FbCommand com = new FbCommand(sql, connect))
            {
                // IDX is passed as a parameter rather than spliced into the SQL text.
                com.Parameters.AddWithValue("@IDX", item);

                using (FbDataReader rdr = com.ExecuteReader())
                {
                    // Only the first matching row is used.
                    if (rdr.Read())
                    {
                        // dimenzije robov
                        ef_var = MtConvert.StrToFloatCC(rdr["EF_THK"].ToString());
                        // A database NULL reaches StrToFloatCC as an empty string, since
                        // DBNull.ToString returns one.
                        eb_var = MtConvert.StrToFloatCC(rdr["EB_THK"].ToString());
                        el_var = MtConvert.StrToFloatCC(rdr["EL_THK"].ToString());
                        er_var = MtConvert.StrToFloatCC(rdr["ER_THK"].ToString());

                        // debelina plošče
                        material = Data.ReadString("MATERIALS", "MAT_CUSTOM01", rdr["MAT1_KEY"].ToString());
                        // A non-empty SF_MAT overrides the MAT1_KEY lookup for the panel material.
                        if (string.IsNullOrEmpty(rdr["SF_MAT"].ToString()) == false) material = Data.ReadString("MATERIALS", "MAT_CUSTOM01", rdr["SF_MAT"].ToString());
                        // "0" stands in for a missing material so the generated codes never get an
                        // empty segment.
                        if (string.IsNullOrEmpty(material)) material = "0";

                        // work_std replaces the whole code for a side that gets no edge program in
                        // the chosen combination. It contains no "_XX_", so such sides never
                        // trigger the placeholder message below.
                        string work_std = "Kvadriranje";
                        // QR koda  XX_X_XXXX_XX_XX
                        string code_f = Data.ReadString("MATERIALS", "MAT_CUSTOM01", rdr["EF_MAT_W"].ToString());
                        // Each side's code comes from the same MATERIALS lookup as the panel
                        // material. The branches below either replace its "_XX_" and append the
                        // material and an AR suffix, or swap the whole code for work_std.
                        string code_b = Data.ReadString("MATERIALS", "MAT_CUSTOM01", rdr["EB_MAT_W"].ToString());
                        string code_l = Data.ReadString("MATERIALS", "MAT_CUSTOM01", rdr["EL_MAT_W"].ToString());
                        string code_r = Data.ReadString("MATERIALS", "MAT_CUSTOM01", rdr["ER_MAT_W"].ToString());

                        // The raw keys fill the second field of each side, whatever code the
                        // branch ends up choosing.
                        string mat_code_f = rdr["EF_MAT_W"].ToString();
                        string mat_code_b = rdr["EB_MAT_W"].ToString();
                        string mat_code_l = rdr["EL_MAT_W"].ToString();
                        string mat_code_r = rdr["ER_MAT_W"].ToString();

                        // Thickness is scaled by 10, truncated and padded to two digits. For
                        // example, 2.0 becomes "20", 0.4 becomes "04" and 0.45 also becomes "04".
                        // A value of 10 or more gives three digits, for example 12.5 becomes
                        // "125".
                        string f = string.Format("{0:D2}", (int) (ef_var * 10));
                        string b = string.Format("{0:D2}", (int) (eb_var * 10));
                        string l = string.Format("{0:D2}", (int) (el_var * 10));
                        string r = string.Format("{0:D2}", (int) (er_var * 10));

                        // rotation is left empty only by a corner-dependent branch whose corner
                        // combination is not listed, and an empty rotation triggers the message
                        // further down.
                        string rotation = string.Empty;

                        // The element list is read from Cnc3D.Cnc rather than passed in, so the
                        // match depends on what is loaded there when Export runs.
                        Cnc3D.CncElementList lista = Cnc3D.Cnc.ElementList;
                        // The database row is tied to the 3D element through its ID. Without a
                        // match, no sequence can be built.
                        Cnc3D.CncEntity el = lista.FirstOrDefault(en => en.Entity.attr.iID == MtConvert.StrToInt(rdr["ID"].ToString()));
                        // poruka is still empty here, so an unmatched ID gives an empty string and
                        // no message.
                        if (el == null) return poruka;

                        // CNC data is built lazily and stored on the entity, so later calls reuse
                        // the same pMtc.
                        if (el.pCncObject == null)
                        {
                            // The CncObject is created with the element's ID and filled from the
                            // 3D entity before the Mtc is built over it. FillData(false) then
                            // fills the Mtc whose grooves, sizes (dol, sir) and edge info
                            // (cur_einfo) are read below.
                            el.pCncObject = new Cnc3D.CncObject(el.Entity.attr.iID);
                            el.pCncObject.ExtractData3D(el.Entity as AlsaZo.CMegaObj3D);

                            el.pMtc = new Cnc3D.Mtc(Cnc3D.CncCreateTypes.Mode3D, el.pCncObject);
                            el.pMtc.FillData(false);
                        }

                        // Each groove is assigned to at most one side. If several grooves fall
                        // near the same side, the last one wins.
                        foreach (Cnc3D.MtcZaga zg in el.pMtc.pListNut)
                        {
                            // A constant y means the groove runs along X, so it can only be near
                            // the front or back.
                            if (zg.ys == zg.ye)     // Y os
                            {
                                // The groove centre is its start plus half its width, and it
                                // counts as near the edge at 20 or less. The front test comes
                                // first, so a groove near both edges is recorded only for the
                                // front.
                                if (zg.ys + zg.Wid / 2 <= 20)    // 2.0 mm
                                {
                                    // Produces "centre_depth", for example centre 8.0 and depth
                                    // 3.0 give "8.0_3.0". UTO grooves get a "UTOR_SP_" prefix and
                                    // their width appended; all other types get "BRAZDA_SP_".
                                    helper_f = (zg.ys + zg.Wid / 2).FormatUni(1) + "_" + zg.Dep.FormatUni(1);
                                    // As a full example, a NUT groove with centre 8.0, depth 3.0
                                    // and width 4.0 gives "UTOR_SP_8.0_3.0_4.0". The same groove
                                    // of another type gives "BRAZDA_SP_8.0_3.0".
                                    if (zg.Type == Cnc3D.ZagaTypes.NUT) helper_f = "UTOR_SP_" + helper_f + "_" + zg.Wid.FormatUni(1); else helper_f = "BRAZDA_SP_" + helper_f;
                                }
                                else if (el.pMtc.sir - zg.ys - zg.Wid / 2 <= 20)    // 2.0 mm
                                {
                                    // The back distance is measured from sir, which serves as the
                                    // extent across Y here. With sir 600, ys 585 and Wid 4, the
                                    // centre is 13 from the back edge, so helper_b starts with
                                    // "13.0_" followed by the depth.
                                    helper_b = (el.pMtc.sir - zg.ys - zg.Wid / 2).FormatUni(1) + "_" + zg.Dep.FormatUni(1);
                                    if (zg.Type == Cnc3D.ZagaTypes.NUT) helper_b = "UTOR_SP_" + helper_b + "_" + zg.Wid.FormatUni(1); else helper_b = "BRAZDA_SP_" + helper_b;
                                }
                            }
                            else if (zg.xs == zg.xe)    // X os
                            {
                                // A constant x means the groove runs along Y, so it can only be
                                // near the left or right.
                                if (zg.xs + zg.Wid / 2 <= 20)    // 2.0 mm
                                {
                                    // Left is measured from x = 0 in the same way that front is
                                    // measured from y = 0.
                                    helper_l = (zg.xs + zg.Wid / 2).FormatUni(1) + "_" + zg.Dep.FormatUni(1);
                                    if (zg.Type == Cnc3D.ZagaTypes.NUT) helper_l = "UTOR_SP_" + helper_l + "_" + zg.Wid.FormatUni(1); else helper_l = "BRAZDA_SP_" + helper_l;
                                }
                                else if (el.pMtc.dol - zg.xs - zg.Wid / 2 <= 20)    // 2.0 mm
                                {
                                    // Right is measured from dol, the extent along X. With dol
                                    // 800, xs 790 and Wid 8, the distance is 6. A groove with
                                    // neither coordinate constant matches neither test and changes
                                    // no helper.
                                    helper_r = (el.pMtc.dol - zg.xs - zg.Wid / 2).FormatUni(1) + "_" + zg.Dep.FormatUni(1);
                                    if (zg.Type == Cnc3D.ZagaTypes.NUT) helper_r = "UTOR_SP_" + helper_r + "_" + zg.Wid.FormatUni(1); else helper_r = "BRAZDA_SP_" + helper_r;
                                }
                            }
                        }

                        // Combinations are chosen by exact zero or non-zero thickness. Every
                        // branch picks the rotation from the orientation test dol >= sir.
                        if (ef_var != 0 && eb_var == 0 && el_var == 0 && er_var == 0)
                        {
                            // F
                            if (el.pMtc.dol >= el.pMtc.sir)
                                rotation = "134;0";
                            else
                                rotation = "312;0";

                            // Left and right carry no edge here, so they get work_std. The back
                            // code is set only by some of the EFet sub-cases below.
                            code_l = work_std;
                            code_r = work_std;

                            // Only the listed EFet values change the code. With any other value,
                            // code_f keeps its "_XX_" and code_b stays as looked up.
                            if (el.pMtc.cur_einfo.EFet == "NZLD")   // Stiki
                            {
                                // The AR suffix is two two-digit halves. "0000" marks neither end,
                                // "f+f" both ends, "00"+f only the second and f+"00" only the
                                // first. For example, f = "04" gives "_AR0004" when only the
                                // second half is set.
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                            }
                            else if (el.pMtc.cur_einfo.EFet == "")   // ni
                            {
                                // These sub-cases override the rotation chosen just above.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2341;0"; else rotation = "312;0";
                                // Replace changes every "_XX_" occurrence in the looked-up code,
                                // not just the first.
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + f;
                                // In these sub-cases the bare back also becomes work_std, unlike
                                // NZLD, where the back keeps its looked-up code.
                                code_b = work_std;
                            }
                            else if (el.pMtc.cur_einfo.EFet == "NZL")
                            {
                                // NZL and NZD use the same rotation override as the empty EFet
                                // case.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2341;0"; else rotation = "312;0";
                                // NZL fills only the second AR half, so f = "20" gives "_AR0020".
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + f;
                                code_b = work_std;
                            }
                            else if (el.pMtc.cur_einfo.EFet == "NZD")
                            {
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2341;0"; else rotation = "312;0";
                                // NZD fills only the first half, so the same f gives "_AR2000".
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + "00";
                                code_b = work_std;
                            }
                        }
                        else if (ef_var == 0 && eb_var != 0 && el_var == 0 && er_var == 0)
                        {
                            // B
                            if (el.pMtc.dol >= el.pMtc.sir)
                                rotation = "234;0";
                            else
                                rotation = "312;0";

                            // This branch mirrors the front-only branch with front and back
                            // swapped: EBet takes the place of EFet and b the place of f.
                            code_l = work_std;
                            code_r = work_std;

                            if (el.pMtc.cur_einfo.EBet == "NZLD")   // Stiki
                            {
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                            }
                            else if (el.pMtc.cur_einfo.EBet == "")   // ni
                            {
                                // The orientation override uses "1342;0" where the front-only
                                // branch uses "2341;0".
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "1342;0"; else rotation = "312;0";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR" + b + b;
                                code_f = work_std;
                            }
                            else if (el.pMtc.cur_einfo.EBet == "NZL")
                            {
                                // As on the front, NZL fills the second half and NZD the first.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "1342;0"; else rotation = "312;0";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + b;
                                code_f = work_std;
                            }
                            else if (el.pMtc.cur_einfo.EBet == "NZD")
                            {
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "1342;0"; else rotation = "312;0";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR" + b + "00";
                                code_f = work_std;
                            }
                        }
                        else if (ef_var == 0 && eb_var == 0 && el_var != 0 && er_var == 0)
                        {
                            // L
                            if (el.pMtc.dol >= el.pMtc.sir)
                                rotation = "143;0";
                            else
                                rotation = "412;0";

                            // The back code is left as looked up from EB_MAT_W, as is any code a
                            // branch does not assign.
                            code_f = work_std;
                            code_r = work_std;

                            // Left and right have no EFet-style variant; a single side edge always
                            // gets "_VZ_" with "_AR0000".
                            code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                        }
                        else if (ef_var == 0 && eb_var == 0 && el_var == 0 && er_var != 0)
                        {
                            // R
                            if (el.pMtc.dol >= el.pMtc.sir)
                                rotation = "134;0";
                            else
                                rotation = "312;0";

                            // This branch reuses the front-only default rotation pair, and the
                            // single right edge always takes the VZ form.
                            code_f = work_std;
                            code_l = work_std;

                            code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                        }
                        else if (ef_var != 0 && eb_var != 0 && el_var == 0 && er_var == 0)
                        {
                            // F & B
                            if (el.pMtc.dol >= el.pMtc.sir)
                                rotation = "1234;0";
                            else
                                rotation = "312;0";

                            // With both front and back edged, only EFet is checked and EBet is
                            // ignored. An EFet other than NZLD or empty leaves both codes as
                            // looked up.
                            code_l = work_std;
                            code_r = work_std;

                            if (el.pMtc.cur_einfo.EFet == "NZLD")   // Stiki
                            {
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                // NZLD gives both edges the VZ form with no AR halves.
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                            }
                            else if (el.pMtc.cur_einfo.EFet == "")   // ni
                            {
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2341;0"; else rotation = "312;0";
                                // When EFet is empty, only the front takes the PR form with both
                                // halves, while the back keeps the VZ form.
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + f;
                            }
                        }
                        else if (ef_var == 0 && eb_var == 0 && el_var != 0 && er_var != 0)
                        {
                            // L & R
                            if (el.pMtc.dol >= el.pMtc.sir)
                                rotation = "134;0";
                            else
                                rotation = "3412;0";

                            // The front becomes work_std but the back keeps its looked-up code,
                            // and both side edges take the VZ form.
                            code_f = work_std;

                            code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                            code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                        }
                        else if (ef_var != 0 && eb_var == 0 && el_var != 0 && er_var == 0)
                        {
                            // F & L
                            if (el.pMtc.cur_einfo.Corner1 == VogalTypes.D)
                            {
                                // Each corner branch below follows one rule. A corner equal to D
                                // hands its joint to the front or back edge, and B hands it to the
                                // left or right edge. An edge holding a joint takes PR and an AR
                                // half: front uses Corner1 first and Corner2 second, back uses
                                // Corner3 then Corner4, left uses Corner4 then Corner1, and right
                                // uses Corner2 then Corner3. An edge without a joint takes VZ with
                                // "_AR0000". Here Corner1 D gives front f + "00" and left VZ.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "431;1"; else rotation = "412;0";
                                code_r = work_std;
                                code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + "00";
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.B)
                            {
                                // With Corner1 B the roles swap: front takes VZ and left takes its
                                // second half, "00" + l. A Corner1 that is neither D nor B sets no
                                // rotation and no codes, so front and left keep their looked-up
                                // codes.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "143;0"; else rotation = "3124;0";
                                code_r = work_std;
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + l;
                            }
                        }
                        else if (ef_var == 0 && eb_var != 0 && el_var == 0 && er_var != 0)
                        {
                            // B & R
                            if (el.pMtc.cur_einfo.Corner3 == VogalTypes.D)
                            {
                                // Corner3 joins back and right; D gives back its first half, b +
                                // "00".
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "342;1"; else rotation = "312;0";
                                code_l = work_std;
                                code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR" + b + "00";
                            }
                            else if (el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                // B gives right its second half, "00" + r, and back takes VZ.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "234;0"; else rotation = "4123;0";
                                code_l = work_std;
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + r;
                            }
                        }
                        else if (ef_var == 0 && eb_var != 0 && el_var != 0 && er_var == 0)
                        {
                            // B & L
                            if (el.pMtc.cur_einfo.Corner4 == VogalTypes.D)
                            {
                                // Corner4 joins back and left; D gives back its second half, "00"
                                // + b.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "432;1"; else rotation = "412;0";
                                code_r = work_std;
                                code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + b;
                            }
                            else if (el.pMtc.cur_einfo.Corner4 == VogalTypes.B)
                            {
                                // B gives left its first half, l + "00".
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "243;0"; else rotation = "3124;0";
                                code_r = work_std;
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + "00";
                            }
                        }
                        else if (ef_var != 0 && eb_var == 0 && el_var == 0 && er_var != 0)
                        {
                            // F & R
                            if (el.pMtc.cur_einfo.Corner2 == VogalTypes.D)
                            {
                                // Corner2 joins front and right; D gives front its second half,
                                // "00" + f.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "341;1"; else rotation = "312;0";
                                code_l = work_std;
                                code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + f;
                            }
                            else if (el.pMtc.cur_einfo.Corner2 == VogalTypes.B)
                            {
                                // B gives right its first half, r + "00", and front takes VZ.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "134;0"; else rotation = "4123;0";
                                code_l = work_std;
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR" + r + "00";
                            }
                        }
                        else if (ef_var != 0 && eb_var != 0 && el_var != 0 && er_var == 0)
                        {
                            // F & B & L
                            if (el.pMtc.cur_einfo.Corner1 == VogalTypes.D && el.pMtc.cur_einfo.Corner4 == VogalTypes.D)
                            {
                                // Three-edge branches test both corners between the edged sides.
                                // Only three of the four D/B pairs are listed here, so Corner1 B
                                // with Corner4 D leaves the rotation empty.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "4312;1"; else rotation = "412;0";
                                code_r = work_std;
                                code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + "00";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + b;
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.B && el.pMtc.cur_einfo.Corner4 == VogalTypes.B)
                            {
                                // With both corners B, left takes both halves, l + l, while front
                                // and back take VZ.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "1234;0"; else rotation = "3124;0";
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + l;
                                code_r = work_std;
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.D && el.pMtc.cur_einfo.Corner4 == VogalTypes.B)
                            {
                                // Mixed corners give front and left one half each, both of them
                                // the first: f + "00" from Corner1 and l + "00" from Corner4.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2413;0"; else rotation = "3241;0";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = work_std;
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + "00";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + "00";
                            }
                        }
                        else if (ef_var == 0 && eb_var != 0 && el_var != 0 && er_var != 0)
                        {
                            // B & L & R
                            if (el.pMtc.cur_einfo.Corner4 == VogalTypes.D && el.pMtc.cur_einfo.Corner3 == VogalTypes.D)
                            {
                                // Back, left and right list only the DD and BB pairs, so a mixed
                                // pair leaves the rotation empty.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "432;1"; else rotation = "3412;0";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR" + b + b;
                                code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                            }
                            else if (el.pMtc.cur_einfo.Corner4 == VogalTypes.B && el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                // With both corners B, left and right each take one half and back
                                // takes VZ. The rotation for dol < sir ends in 1 here.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "234;0"; else rotation = "1234;1";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + r;
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + "00";
                            }
                        }
                        else if (ef_var != 0 && eb_var == 0 && el_var != 0 && er_var != 0)
                        {
                            // F & L & R
                            if (el.pMtc.cur_einfo.Corner1 == VogalTypes.D && el.pMtc.cur_einfo.Corner2 == VogalTypes.D)
                            {
                                // Front, left and right also list only the DD and BB pairs.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "431;1"; else rotation = "3412;0";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + f;
                                code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.B && el.pMtc.cur_einfo.Corner2 == VogalTypes.B)
                            {
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "134;0"; else rotation = "1234;1";
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + l;
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR" + r + "00";
                            }
                        }
                        else if (ef_var != 0 && eb_var != 0 && el_var == 0 && er_var != 0)
                        {
                            // F & B & R
                            if (el.pMtc.cur_einfo.Corner2 == VogalTypes.D && el.pMtc.cur_einfo.Corner3 == VogalTypes.D)
                            {
                                // Front, back and right list DD, BB, and Corner2 D with Corner3 B;
                                // the pair Corner2 B with Corner3 D is not listed.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "4312;1"; else rotation = "312;0";
                                code_l = work_std;
                                code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + f;
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR" + b + "00";
                            }
                            else if (el.pMtc.cur_einfo.Corner2 == VogalTypes.B && el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "1234;0"; else rotation = "4123;0";
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_l = work_std;
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR" + r + r;
                            }
                            else if (el.pMtc.cur_einfo.Corner2 == VogalTypes.D && el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                // Mixed corners give right and front their second halves: "00" + r
                                // from Corner3 and "00" + f from Corner2.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2314;0"; else rotation = "4231;0";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_l = work_std;
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + r;
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + f;
                            }
                        }
                        else if (ef_var != 0 && eb_var != 0 && el_var != 0 && er_var != 0)
                        {
                            // F & B & R & L
                            if (el.pMtc.cur_einfo.Corner1 == VogalTypes.D && el.pMtc.cur_einfo.Corner2 == VogalTypes.D && el.pMtc.cur_einfo.Corner4 == VogalTypes.D && el.pMtc.cur_einfo.Corner3 == VogalTypes.D)
                            {
                                // With four edges all four corners are tested, in the order
                                // Corner1, Corner2, Corner4, Corner3. Eight of the sixteen D/B
                                // combinations are listed, and any other leaves the rotation empty
                                // and every code as looked up.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "4312;1"; else rotation = "3412;0";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + f;
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR" + b + b;
                                code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.B && el.pMtc.cur_einfo.Corner2 == VogalTypes.D && el.pMtc.cur_einfo.Corner4 == VogalTypes.B && el.pMtc.cur_einfo.Corner3 == VogalTypes.D)
                            {
                                // Corner1 and Corner4 are B, so left takes both halves. Corners 2
                                // and 3 are D, so they go to front and back, and right has no
                                // joint and takes VZ.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "3124;1"; else rotation = "3124;0";
                                code_r = code_r.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + f;
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR" + b + "00";
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + l;
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.D && el.pMtc.cur_einfo.Corner2 == VogalTypes.D && el.pMtc.cur_einfo.Corner4 == VogalTypes.B && el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                // From here on, the orientation test changes only the last
                                // rotation field, for example "2341;0" against "2341;1".
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2341;0"; else rotation = "2341;1";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + f;
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + r;
                                // Corner1 and Corner2 D give front both halves, and Corner3 and
                                // Corner4 B give right its second half and left its first.
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + "00";
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.D && el.pMtc.cur_einfo.Corner2 == VogalTypes.B && el.pMtc.cur_einfo.Corner4 == VogalTypes.D && el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "4123;1"; else rotation = "4123;0";
                                code_l = code_l.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + "00";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + b;
                                // Corner2 and Corner3 B give right both halves; Corner1 D and
                                // Corner4 D give front its first half and back its second.
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR" + r + r;
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.B && el.pMtc.cur_einfo.Corner2 == VogalTypes.B && el.pMtc.cur_einfo.Corner4 == VogalTypes.D && el.pMtc.cur_einfo.Corner3 == VogalTypes.D)
                            {
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "1342;0"; else rotation = "1342;1";
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_b = code_b.Replace("_XX_", "_PR_") + "_" + material + "_AR" + b + b;
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + l;
                                // Corner3 and Corner4 D give back both halves; Corner1 B and
                                // Corner2 B give left its second half and right its first.
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR" + r + "00";
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.B && el.pMtc.cur_einfo.Corner2 == VogalTypes.D && el.pMtc.cur_einfo.Corner4 == VogalTypes.B && el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2314;0"; else rotation = "2314;1";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + r;
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR00" + f;
                                // Only Corner2 is D, so front takes its second half, right takes
                                // its second half from Corner3, and left takes both halves.
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + l;
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.D && el.pMtc.cur_einfo.Corner2 == VogalTypes.B && el.pMtc.cur_einfo.Corner4 == VogalTypes.B && el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                // Only Corner1 is D, so front takes its first half from it, and
                                // right takes both halves from Corner2 and Corner3.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "2413;0"; else rotation = "2413;1";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR" + r + r;
                                code_f = code_f.Replace("_XX_", "_PR_") + "_" + material + "_AR" + f + "00";
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + "00";
                            }
                            else if (el.pMtc.cur_einfo.Corner1 == VogalTypes.B && el.pMtc.cur_einfo.Corner2 == VogalTypes.B && el.pMtc.cur_einfo.Corner4 == VogalTypes.B && el.pMtc.cur_einfo.Corner3 == VogalTypes.B)
                            {
                                // With all corners B, front and back take VZ, and left and right
                                // take both halves.
                                if (el.pMtc.dol >= el.pMtc.sir) rotation = "1234;0"; else rotation = "1234;1";
                                code_f = code_f.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_b = code_b.Replace("_XX_", "_VZ_") + "_" + material + "_AR0000";
                                code_l = code_l.Replace("_XX_", "_PR_") + "_" + material + "_AR" + l + l;
                                code_r = code_r.Replace("_XX_", "_PR_") + "_" + material + "_AR" + r + r;
                            }
                        }
                        else
                        {
                            // Every other zero/non-zero pattern is matched above, so this runs
                            // only when all four thicknesses are zero. The rotation's first field
                            // is empty, and the back code stays as looked up.
                            rotation = ";0";

                            code_f = work_std;
                            code_l = work_std;
                            code_r = work_std;
                        }

                        // This only warns. The line is still built and returned with an empty
                        // rotation field, which shifts nothing because the separator is added
                        // anyway.
                        if (String.IsNullOrEmpty(rotation))
                        {
                            // The message names the element by tst, st_elem and poz from its Mtc.
                            // It is shown, and the method carries on.
                            poruka = "ID: " + el.pMtc.tst + " Št.elem.: " + el.pMtc.st_elem + " Poz.: " + el.pMtc.poz + " - kombinacija vogalov ni predvidena!";
                            MessageBoxes.ShowInfo(poruka);
                        }

                        // Sides are written as front, back, right, left; right comes before left.
                        // The rotation holds its own ';', so it fills the last two fields.
                        so = code_f + ";" + mat_code_f + ";" + 
                            helper_f + ";" + code_b + ";" + 
                            mat_code_b + ";" + helper_b + ";" + 
                            code_r + ";" + mat_code_r + ";" + 
                            helper_r + ";" + code_l + ";" + 
                            mat_code_l + ";" + helper_l + ";" +
                            rotation;

                        // This catches any side code whose placeholder was not replaced in the
                        // chosen branch. It also shows the message in the cases above where the
                        // rotation was already reported.
                        if (so.Contains("_XX_"))
                        {
                            // poruka is overwritten here, but it is only shown; so is returned
                            // either way.
                            poruka = "ID: " + el.pMtc.tst + " Št.elem.: " + el.pMtc.st_elem + " Poz.: " + el.pMtc.poz + " - programi robov še niso vsklajeni za to kombinacijo!";
                            MessageBoxes.ShowInfo(poruka);
                        }

                        // The line is returned even when one or both messages were shown.
                        return so;
                    }
                    // This is reached only when no row was read, because a read row always returns
                    // earlier.
                    rdr.Close();
                }
            }

            // poruka is still empty at this point, so a missing record gives an empty string.
            return poruka;
        }
        #endregion export

    }
}
