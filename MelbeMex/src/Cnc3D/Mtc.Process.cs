/*
 * Builds the machining model for the current element and shapes it for a CNC program. SetBasicData
 * copies element and production data into fields, fills the per-side edge data in rob (rs front,
 * rz back, rl left, rd right), and works out the per-side oversize values nadmera_L/D/S/Z.
 * FillData loads the processing lists from pCncObj and then runs Process. Process turns, rotates
 * and mirrors the model, applies format contours and oversize corrections, and finishes the holes.
 * Processing that this model should not run is moved into MtcCombiControler, which is created by
 * Clone(true, false) the first time it is needed and then shared by every transfer method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Diagnostics;
using AlsaZo;
using System.Xml.Serialization;
using System.IO;
using MelbeMex;
using Cnc3D;

namespace Cnc3D
{
    public partial class Mtc
    {
        /// <summary>
        /// Fills identity fields, element sizes, per-side edge data in rob and the four oversize
        /// values. The 2D branch takes the oversize from pCncObj. The 3D branch either splits
        /// CncSettings.FormattingOverDim equally over the sides or builds each side from material
        /// blank oversize, edge thickness and the user correction.
        /// </summary>
        private void SetBasicData()
        {
            // data from element table
            poz = cur_einfo.PosKey;
            tst = cur_einfo.id.ToString();
            st_elem = cur_einfo.ElemNr.ToString();
            elem = cur_einfo.ElemDesc;
            sif_mat = cur_einfo.Mat1key;
            mtpro_type = cur_einfo.MTproType;
            cnc_data = cur_einfo.CncData;
            if (CncSettings.WriteComment)
            {
                komentar = cur_einfo.Remark2;
                // A remark made of just "%" is stored as an empty remark.
                if (komentar == "%") komentar = "";
            }
            // data from production data
            dol = pCncObj.LenElem;
            sir = pCncObj.WidElem;
            deb = pCncObj.ThkElem;

            // data from precutting dimensions
            // if the left edge  is surfaced is no edge processing machine
            // set nadmera_L to 0
            double mat_length = 0.0, mat_width = 0.0;
            // kakvi muaterijali sa na reqma
            string matF = MelbeMex.Material.ReadString(cur_einfo.EFmat, "MAT_W_UN");
            // The per-side MAT_W_UN codes are compared only against "M3" and "KM3" below, to pick
            // where each edge thickness comes from.
            string matB = MelbeMex.Material.ReadString(cur_einfo.EBmat, "MAT_W_UN");
            string matL = MelbeMex.Material.ReadString(cur_einfo.ELmat, "MAT_W_UN");
            string matR = MelbeMex.Material.ReadString(cur_einfo.ERmat, "MAT_W_UN");
            // debelina na reqma
            double thkF = MelbeMex.Material.ReadFloat(cur_einfo.EFmat, "MAT_THICK", 0);
            double thkB = MelbeMex.Material.ReadFloat(cur_einfo.EBmat, "MAT_THICK", 0);
            double thkL = MelbeMex.Material.ReadFloat(cur_einfo.ELmat, "MAT_THICK", 0);
            double thkR = MelbeMex.Material.ReadFloat(cur_einfo.ERmat, "MAT_THICK", 0);
            // debelina na reqma+ledo
            double thkT_F = MelbeMex.Material.ReadFloat(cur_einfo.EFmat, "MAT_ED_T", 0);
            double thkT_B = MelbeMex.Material.ReadFloat(cur_einfo.EBmat, "MAT_ED_T", 0);
            double thkT_L = MelbeMex.Material.ReadFloat(cur_einfo.ELmat, "MAT_ED_T", 0);
            double thkT_R = MelbeMex.Material.ReadFloat(cur_einfo.ERmat, "MAT_ED_T", 0);
            double offsM_F = MelbeMex.Material.ReadFloat(cur_einfo.EFmat, "MAT_ED_M", 0);
            double offsM_B = MelbeMex.Material.ReadFloat(cur_einfo.EBmat, "MAT_ED_M", 0);
            double offsM_L = MelbeMex.Material.ReadFloat(cur_einfo.ELmat, "MAT_ED_M", 0);
            double offsM_R = MelbeMex.Material.ReadFloat(cur_einfo.ERmat, "MAT_ED_M", 0);

            // For edges whose code is "M3" or "KM3", the thickness is the element's own per-side
            // value; for any other edge it is the material's MAT_THICK, which defaults to 0.
            rob.rs.deb = matF == "M3"||matF == "KM3" ? cur_einfo.EFthk : thkF;
            rob.rz.deb = matB == "M3" || matB == "KM3" ? cur_einfo.EBthk : thkB;
            rob.rl.deb = matL == "M3" || matL == "KM3" ? cur_einfo.ELthk : thkL;
            rob.rd.deb = matR == "M3" || matR == "KM3" ? cur_einfo.ERthk : thkR;
            // pz is set for a side only when its ba flag is on, the element has surface material
            // on at least one face, and that side has an edge material.
            rob.rs.pz = cur_einfo.EFba && (cur_einfo.SFmat != "" || cur_einfo.SBmat != "") && cur_einfo.EFmat != "";
            rob.rz.pz = cur_einfo.EBba && (cur_einfo.SFmat != "" || cur_einfo.SBmat != "") && cur_einfo.EBmat != "";
            rob.rl.pz = cur_einfo.ELba && (cur_einfo.SFmat != "" || cur_einfo.SBmat != "") && cur_einfo.ELmat != "";
            rob.rd.pz = cur_einfo.ERba && (cur_einfo.SFmat != "" || cur_einfo.SBmat != "") && cur_einfo.ERmat != "";
            // MAT_ED_T goes into deb_nad only when pz is set and neither corner next to that side
            // is type G. Front uses corners 1 and 2, back uses 3 and 4, left uses 4 and 1, right
            // uses 2 and 3. Otherwise deb_nad is left unchanged, because neither this method nor
            // ResetEdges clears it.
            if (rob.rs.pz && cur_einfo.Corner1 != MelbeMex.VogalTypes.G && cur_einfo.Corner2 != MelbeMex.VogalTypes.G)
                rob.rs.deb_nad = thkT_F;
            if (rob.rz.pz && cur_einfo.Corner3 != MelbeMex.VogalTypes.G && cur_einfo.Corner4 != MelbeMex.VogalTypes.G)
                rob.rz.deb_nad = thkT_B;
            if (rob.rl.pz && cur_einfo.Corner4 != MelbeMex.VogalTypes.G && cur_einfo.Corner1 != MelbeMex.VogalTypes.G)
                rob.rl.deb_nad = thkT_L;
            if (rob.rd.pz && cur_einfo.Corner2 != MelbeMex.VogalTypes.G && cur_einfo.Corner3 != MelbeMex.VogalTypes.G)
                rob.rd.deb_nad = thkT_R;            
            // The MAT_ED_M offset of each side's edge material is stored as rf_nad before the
            // nesting check below can zero it.
            rob.rs.rf_nad = offsM_F;
            rob.rz.rf_nad = offsM_B;
            rob.rl.rf_nad = offsM_L;
            rob.rd.rf_nad = offsM_R;

            // if no edge machine set material offset to 0.0
            if (CncSettings.IsNesting && !(((ICncNesting)CncSettings).UseEdgeMachineOverdim))
            {                
                rob.rs.rf_nad = 0;
                rob.rz.rf_nad = 0;
                rob.rl.rf_nad = 0;
                rob.rd.rf_nad = 0;
            }
            
            
            rob.rs.obd = cur_einfo.EFet;
            rob.rz.obd = cur_einfo.EBet;
            rob.rl.obd = cur_einfo.ELet;
            rob.rd.obd = cur_einfo.ERet;
            rob.rs.mat = cur_einfo.EFmat;
            rob.rz.mat = cur_einfo.EBmat;
            rob.rl.mat = cur_einfo.ELmat;
            rob.rd.mat = cur_einfo.ERmat;
            rob.Corner1 = cur_einfo.Corner1;
            rob.Corner2 = cur_einfo.Corner2;
            rob.Corner3 = cur_einfo.Corner3;
            rob.Corner4 = cur_einfo.Corner4;

            // oversize set by the user
            kor_nadmera_L = cur_einfo.CorOD_LL;
            kor_nadmera_D = cur_einfo.CorOD_LR;
            kor_nadmera_S = cur_einfo.CorOD_WF;
            kor_nadmera_Z = cur_einfo.CorOD_WB;

            // oversize set by the mounting department
            mont_nadmera_L = cur_einfo.MonOD_LL;
            mont_nadmera_D = cur_einfo.MonOD_LR;
            mont_nadmera_S = cur_einfo.MonOD_WF;
            mont_nadmera_Z = cur_einfo.MonOD_WB;

            // oversize calculated automatically
            auto_nadmera_L = cur_einfo.AutoOD_LL;
            auto_nadmera_D = cur_einfo.AutoOD_LR;
            auto_nadmera_S = cur_einfo.AutoOD_WF;
            auto_nadmera_Z = cur_einfo.AutoOD_WB;

            // In 2D mode the oversize and field are taken as pCncObj already computed them, and
            // none of the 3D rules below apply.
            if (mode == CncCreateTypes.Mode2D)
            {               
                nadmera_L = pCncObj.nadmeraL;
                nadmera_D = pCncObj.nadmeraD;
                nadmera_S = pCncObj.nadmeraS;
                nadmera_Z = pCncObj.nadmeraZ;
                field = pCncObj.field;
            }
            else
            {
                // in nesting machines overdim is set already by nesting program 
                // or set in manual mode by operator in main menu -->Excel-->ExcelSettings-->FormattingOverDim
                if (CncSettings.FormattingOverDim == 0)
                {
                    // EL_MAT_OD defaults to 1, so material blank oversize is read unless the
                    // element stores 0. The element must also be strictly longer and wider than
                    // the formatting minimums.
                    bool ELmatOverdim = Convert.ToBoolean(MelbeMex.Element.ReadInteger(cur_einfo.ElemKey, "EL_MAT_OD", 1));
                    if (ELmatOverdim && dol > MelbeMex.Global.SettingsData.FormatingCncMinLen && sir > MelbeMex.Global.SettingsData.FormatingCncMinWid)
                    {
                        mat_length = MelbeMex.Material.ReadFloat(sif_mat, "MAT_BM_L", 0);
                        mat_width = MelbeMex.Material.ReadFloat(sif_mat, "MAT_BM_W", 0);
                    }

                    // On nesting, a surfaced element grows by DefOvermeasure in both directions,
                    // while mat_length and mat_width keep what was read above.
                    if (IsSurfaced && CncSettings.IsNesting)
                    {
                        // in nesting always add standard overdim, the element already has it from previous calculation in CncObject.cs
                        dol += MelbeMex.Global.SettingsData.DefOvermeasure;
                        sir += MelbeMex.Global.SettingsData.DefOvermeasure;
                    }
                    else if (!CncSettings.RemoveDefOvermeasure)
                    {
                        // The surfaced default is used only when the material gave no blank
                        // oversize. The sandwich default is checked only when that first case does
                        // not apply.
                        if (IsSurfaced && AutoFormattingSurfaced && mat_length == 0 && mat_width == 0)
                        {
                            // in other machines (not nesting) in manual mode
                            mat_length = mat_width = MelbeMex.Global.SettingsData.DefOvermeasure;
                        }
                        else if (cur_einfo.UseDefNadmeraOfSendwich())
                        {
                            mat_length = mat_width = MelbeMex.Global.SettingsData.DefOvermeasureSandwich;
                        }
                    }

                    // could be overdim or edge machine overdim or both
                    nadmera_L = mat_length / 2 * Convert.ToInt32(!rob.rl.pz) + rob.rl.deb_nad + kor_nadmera_L;
                    nadmera_D = mat_length / 2 * Convert.ToInt32(!rob.rd.pz) + rob.rd.deb_nad + kor_nadmera_D;
                    nadmera_S = mat_width / 2 * Convert.ToInt32(!rob.rs.pz) + rob.rs.deb_nad + kor_nadmera_S;
                    nadmera_Z = mat_width / 2 * Convert.ToInt32(!rob.rz.pz) + rob.rz.deb_nad + kor_nadmera_Z;
                }
                else // specified overdim
                {
                    // A fixed total oversize is split equally, so 10 gives 5 on every side.
                    nadmera_L = CncSettings.FormattingOverDim / 2.0;
                    nadmera_D = CncSettings.FormattingOverDim / 2.0;
                    nadmera_S = CncSettings.FormattingOverDim / 2.0;
                    nadmera_Z = CncSettings.FormattingOverDim / 2.0;
                }
            }
        }
        
        /// <summary>
        /// Clears thickness and rf_nad on all four sides; deb_nad, pz, mat and the corners are left
        /// as they are.
        /// </summary>
        public void ResetEdges()
        {            
            rob.rs.deb = rob.rz.deb = rob.rl.deb = rob.rd.deb = 0;
            rob.rs.rf_nad = rob.rz.rf_nad = rob.rl.rf_nad = rob.rd.rf_nad = 0;
        }

        /// <summary>
        /// Moves every nut, subprogram, hole, lamello, contour and cut from this model into
        /// MtcCombiControler, existing FORMAT contours included. AddRange runs before each Clear so
        /// nothing is lost. With addFormating true, a fresh rectangular format contour is then the
        /// only processing left here.
        /// </summary>
        internal void RemoveAllProcessingAddFormating(bool addFormating = true)
        {
            if (MtcCombiControler == null)
                MtcCombiControler = Clone(true, false);
            MtcCombiControler.pListNut.AddRange(pListNut);
            pListNut.Clear();
            MtcCombiControler.pListSubPrograms.AddRange(pListSubPrograms);
            pListSubPrograms.Clear();
            MtcCombiControler.pListHoles.AddRange(pListHoles);
            pListHoles.Clear();
            MtcCombiControler.pListLamellos.AddRange(pListLamellos);
            pListLamellos.Clear();
            MtcCombiControler.pListKontura.AddRange(pListKontura);
            pListKontura.Clear();
            MtcCombiControler.pListCut.AddRange(pListCut);
            pListCut.Clear();

            if(addFormating)            
                AddRectangularFormating();
           
        }

        /// <summary>
        /// Looks only at the first FORMAT contour and at each segment's start point. It returns
        /// true when a start point lies strictly between the corners of a panel side and that side
        /// has an edge material. Example: dol 600, point (300, 0) and a non-empty rs.mat gives
        /// true. Comparisons use exact equality on doubles.
        /// </summary>
        private bool HasCuttingEdge()
        {
            MtcKontura k = pListKontura.FirstOrDefault(d => d.Type == KonturaTypes.FORMAT);
            if (k == null)
                return false;

            foreach (MtcKonturaData d in k.Items)
            {
                if (d.y1 == 0 && d.x1 > 0 && d.x1 < dol && !string.IsNullOrEmpty(rob.rs.mat))
                    return true;
                if (d.y1 == sir && d.x1 > 0 && d.x1 < dol && !string.IsNullOrEmpty(rob.rz.mat))
                    return true;

                if (d.x1 == 0 && d.y1 > 0 && d.y1 < sir && !string.IsNullOrEmpty(rob.rl.mat))
                    return true;
                if (d.x1 == dol && d.y1 > 0 && d.y1 < sir && !string.IsNullOrEmpty(rob.rd.mat))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The contour covers dol by sir at thickness deb and uses the router GetRouter picks for
        /// deb with FormattingToolCCW. Every z is set to 0, and the contour is appended at the end
        /// of the list.
        /// </summary>
        private void AddRectangularFormating()
        {
            Router r;
            MtcKontura k = new MtcKontura(dol, sir, deb);            
            r = CncSettings.GetRouter(deb, true, CncSettings.FormattingToolCCW);    
            k.CreateRectangularShape(r, false);
            k.SetAllZ(0);
            pListKontura.Add(k);
        }

        /// <summary>
        /// Adds connecting holes 70 from each edge at depth -5, walking front-left, front-right,
        /// back-right, back-left. Middle holes are added on sides of at least 1200. Each hole is
        /// cloned from the previous one, so dia, dep and SandwichHole carry over. Example: dol
        /// 1500, sir 800 gives (70,70), (750,70), (1430,70), (1430,730), (750,730), (70,730).
        /// </summary>
        public void AddConnectingHolesForSandwich()
        {
            double dia = ((ICncNesting)CncSettings).SandwichConnHolesDia;
            if (dia == 0)
                return;

            double dep = -5;
            double dst = 70;
            double min_side = 1200;
            MtcHole h = new MtcHole(dol, sir, deb);

            h.SandwichHole = true;
            h.dep = dep;
            h.dia = dia;
            h.xm = dst;
            h.ym = dst;
            pListHoles.Add(h);

            if (dol >= min_side)
            {
                h = h.Clone();
                h.xm = dol / 2;
                h.ym = dst;
                pListHoles.Add(h);
            }                

            h = h.Clone();
            h.xm = dol - dst;
            h.ym = dst;
            pListHoles.Add(h);

            if (sir >= min_side)
            {
                h = h.Clone();
                h.xm = dol - dst;
                h.ym = sir / 2;
                pListHoles.Add(h);
            }
            
            h = h.Clone();
            h.xm = dol - dst;
            h.ym = sir - dst;
            pListHoles.Add(h);

            if (dol >= min_side)
            {
                h = h.Clone();
                h.xm = dol / 2;
                h.ym = sir - dst;
                pListHoles.Add(h);
            }

            h = h.Clone();
            h.xm = dst;
            h.ym = sir - dst;
            pListHoles.Add(h);

            if (sir >= min_side)
            {
                h = h.Clone();
                h.xm = dst;
                h.ym = sir /2;
                pListHoles.Add(h);
            }
        }

        /// <summary>
        /// Runs only for sandwich elements. The thickness becomes the material thickness when that
        /// is non-zero. Nesting settings with a connecting-hole diameter above 0 get all processing
        /// moved out, a rectangular format and the connecting holes, and stop there. Otherwise
        /// processing is moved out without a format, the sandwich oversize and size are set, and a
        /// rectangular contour with FormattingToolRect is put first in the list.
        /// </summary>
        public void ProcessSandwich() 
        {                        

            if (!cur_einfo.IsSandwich())
                return;

            if (MtcCombiControler == null)
                MtcCombiControler = Clone(true, false);


            Material material = Material.Create(cur_einfo.Mat1key);

            if (material.Thk != 0)
                deb = material.Thk;

            if (CncSettings is ICncNesting && ((ICncNesting)CncSettings).SandwichConnHolesDia > 0)
            {
                RemoveAllProcessingAddFormating();
                AddConnectingHolesForSandwich();
                return;
            }
            RemoveAllProcessingAddFormating(false);
            SetSandwichNadmeraAndSize();
                                    
            if(MtcCombiControler != null)
            {
                // The controller gets the same tmp_nadmera values that SetSandwichNadmeraAndSize
                // just set on this model.
                MtcCombiControler.tmp_nadmera_L = tmp_nadmera_L;
                MtcCombiControler.tmp_nadmera_D = tmp_nadmera_D;
                MtcCombiControler.tmp_nadmera_S = tmp_nadmera_S;
                MtcCombiControler.tmp_nadmera_Z = tmp_nadmera_Z;
            }

            Router r = CncSettings.GetRouter(deb, true, CncSettings.FormattingToolRect);
            MtcKontura k = new MtcKontura(dol, sir, deb, new CVector3D(0, 0, 1));
            k.CreateRectangularShape(r, true);
            pListKontura.Insert(0, k);
        }
        
        // when returns false means nothing to process, its more quick after checking in outer code

        public bool FillData(bool sketch2D)
        {
            // An MTproRef of -1 returns false before any list or size is touched.
            if (cur_einfo.MTproRef == -1)
                return false;
            // Formatting-only mode resets the processing flags, writes into subfolder "Format",
            // empties every list and keeps only FORMAT contours from pCncObj.
            if (FormattingOnly)
            {
                processing = ProcessingTypes.Normal;                
                AutoFormatting = true;
                FormattingRemoveOuter = false;
                SubFolder2 = "Format";
                pListNut = new List<MtcZaga>();
                pListSubPrograms = new List<MtcHole>();
                pListHoles = new List<MtcHole>();
                pListLamellos = new List<MtcLamello>();
                pListKontura = pCncObj.CloneListKontura().Where(k => k.Type == KonturaTypes.FORMAT).ToList();
                pListCut = new List<MtcCut>();
            }
            else
            {                                
                // Surfaced elements keep the size from SetBasicData, which may include
                // DefOvermeasure on nesting.
                if (IsSurfaced == false)
                {
                    dol = pCncObj.LenElem;
                    sir = pCncObj.WidElem;
                }
                pListNut = pCncObj.CloneListNut();
                pListSubPrograms = pCncObj.CloneListSubPrograms();
                pListHoles = pCncObj.CloneListHoles();
                pListLamellos = pCncObj.CloneListLamellos();
                pListKontura = pCncObj.CloneListKontura();
                pListCut = pCncObj.CloneListCut();

                // Without AutoFormatting, only the first FORMAT contour is dropped.
                if(!AutoFormatting)
                {
                    MtcKontura k = pListKontura.FirstOrDefault(d => d.Type == KonturaTypes.FORMAT);
                    if (k != null)
                        pListKontura.Remove(k);
                }
            }

            return Process();                        
        }

        // progress:
        // 1. rotate to front side
        // 2. mirror if needed
        // 3. add cnc functions
        // 4. rotate and mirror back back

        public bool Process()
        {
            // Edge material flags go onto the contours before any turning or rotation, so they
            // match the unrotated sides.
            SetEdgeMatFlagsToKontura();
            SidesCount = MtcSides.AllTop;
            bool field_to_mirror = false;
            double rot = 0;
            // && binds tighter than ||. The listed settings types count as double-sided only with
            // AllowDoubleSided, but a Biesse BPP or BPP120 of type SKIPPER counts without it.
            DoubleSided = (CncSettings is CncSettingsBiesseBpp || CncSettings is CncSettingsBiesseBpp120 || CncSettings is CncSettingsBiesseCix
                    || CncSettings is CncSettingsGannoMatIndex || CncSettings is CncSettingsMaestro || CncSettings is CncSettingsWoodWop)
                && CncSettings.AllowDoubleSided
                || CncSettings is CncSettingsBiesseBpp && ((CncSettingsBiesseBpp)CncSettings).Type == BWtypes.SKIPPER
                || CncSettings is CncSettingsBiesseBpp120 && ((CncSettingsBiesseBpp120)CncSettings).Type == BWtypes.SKIPPER;

            // A Top element on the main CNC is turned before the sides are counted, so
            // SetSidesCount sees the turned model.
            if (State == States.MainCnc && cur_einfo.MTproType == MelbeMex.ElementTypes.Top)
            {
                TurnMtc();
            }

            CurrentSide = 1;
            SetSidesCount();            

            if(State != States.MainCnc)
            {                
                // Outside the main CNC an empty add-on gets "PN", and the side suffixes below are
                // appended to it.
                if (String.IsNullOrEmpty(CncSettings.CncListInfo) && String.IsNullOrEmpty(CncListAddOn)) // different by teh settings file so we check by  settings but not by nesting
                    CncListAddOn = "PN";
            }

            // The model is turned when all processing is on the bottom, or when it is double-sided
            // and the element asks to change sides. Off the main CNC this adds "_O"; double-sided
            // work that the machine can't do adds "_2S" instead.
            if (SidesCount == MtcSides.AllBottom || (SidesCount == MtcSides.DoubleSided && cur_einfo.ChangeSides))
            {
                TurnMtc();
                if (State != States.MainCnc)
                    CncListAddOn += "_O";
            }
            else if (SidesCount == MtcSides.DoubleSided && !DoubleSided && State != States.MainCnc)
            {
                if (!DoubleSided)
                    CncListAddOn += "_2S";
            }

            // On the main nesting machine, texture 1 rotates the model by -90°. Because && binds
            // tighter than ||, a NestingFormat production type or a surfaced element alone is
            // enough to strip all processing and add a rectangular format. Block elements are
            // stripped without a format.
            if (CncSettings.IsNesting && State == States.MainCnc)
            {
                if (cur_einfo.Texture == 1)
                    RotateMtc(-Math.PI / 2);

                if ((CncSettings.ExcludeDoors && cur_einfo.IsDoorType()) ||
                        (CncSettings.ExcludeDrawerFronts && cur_einfo.MTproType == MelbeMex.ElementTypes.DrawerFront) ||
                        (CncSettings.ExcludeDoublesided && SidesCount == MtcSides.DoubleSided) ||
                        (CncSettings.ExcludeCuttingEdges && HasCuttingEdge()) ||
                        (cur_einfo.ProductionType == ProductionTypes.NestingFormat || IsSurfaced || processing == ProcessingTypes.NestingForceDoubleSide && SidesCount == MtcSides.DoubleSided && HasHorHoles()))
                    RemoveAllProcessingAddFormating();
                else if (cur_einfo.IsBlockEl())
                    RemoveAllProcessingAddFormating(false);
                else
                {
                    if (SidesCount == MtcSides.DoubleSided && !cur_einfo.IsSandwich())
                        TransferBottomObjectsToCombiControler();
                }
                
                // The hole transfers run after any stripping, so they only see holes still left
                // here. SetSidesCount runs again because the lists have changed.
                TransferHorHolesToCombiControler();
                TransferZeroHolesToCombiControler();

                TransferHorHolesToCombiControlerDowels();

                ProcessSandwich();                
                SetSidesCount();                
                
            }
            else if (!CncSettings.IsNesting && State == States.MainCnc && CncSettings.AutoFormatting && !CncSettings.FormattingRemoveOuter
                && String.IsNullOrEmpty(CncSettings.CombiControler) && String.IsNullOrEmpty(CncSettings.CombiControlerDowels))
            {
                // Off nesting, with auto formatting kept and no combi controller configured in
                // settings, horizontal holes after edge are transferred with tag "DOD".
                TransferHorHolesAfterEdgeToCombiControler("DOD");
            }            

                

            if (mode == CncCreateTypes.Mode3D)
            {
                // Texture 1 rotates the edge data by +90° in 3D, separately from the -90° model
                // rotation done for nesting.
                if (cur_einfo.Texture == 1)
                    RotateRobovi(Math.PI / 2);                            
                
               
                AddEdgesCncFunctions();

                // rot, field and mirror come from the element's CNC data, and a custom "turn"
                // value of "1" turns the model once more.
                rot = GetCncDataRot();
                field = GetCncDataField();                
                field_to_mirror = GetCncDataMirror();

                string to_turn;
                if (GetCncDataCustom("turn", out to_turn) && to_turn == "1")
                    TurnMtc();
            }
            
            
            // rot is 0 in 2D, so this only rotates when the CNC data gave an angle.
            RotateMtc(rot);
            if (CncSettings.DiaFalzHole > 0)
                AddAditionalHolesFalz();            
            CreateNutFalzKontura();

            // correct Y
            rot = 0;
            CheckYNut(ref rot);
            RotateMtc(rot);            

            rot = 0;
            CheckNutPosition(ref rot);
            RotateMtc(rot);                        
            
            // When edge routing must go on the second side of a double-sided part, the model is
            // rotated 180°.
            if (CncSettings.EdgeRoutingSecondSide && SidesCount == MtcSides.DoubleSided && pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.EDGE_ROUTING) != null)
                RotateMtc(Math.PI);

            if (field_to_mirror) // changing program side
                MirrorMtc();

            // The two mirror conditions are independent; when both hold, the model is mirrored
            // twice.
            if (pCncObj.mirxy) // we use rotate on Simple machine CncObject.cs
                MirrorMtc();
            // Nut holes are added after all rotation and mirroring, in final coordinates.
            if (CncSettings.DiaNutHole > 0)
                AddAditionalHolesNut();

            if (mode == CncCreateTypes.Mode2D)
            {
                // In 2D the model is shifted back by the left and front oversize.
                MoveMtc(-nadmera_L, -nadmera_S);
            }
            else  // 3D
            {
                MarkFormCuttingTypes();
                PrepareFormatKontura();

                // Nesting always runs ProcessFormat. Elsewhere it needs AutoFormatting, no outer
                // removal, and not the surfaced auto-format case, which has its own path. With no
                // format path, all oversize is zeroed for the steps below.
                if (AutoFormatting && !FormattingRemoveOuter && !(IsSurfaced && AutoFormattingSurfaced) || CncSettings.IsNesting)
                {                    
                    ProcessFormat();                    
                }
                else if (AutoFormattingSurfaced && IsSurfaced)
                {
                    ProcessFormatSurfaced();
                }
                else
                {
                    nadmera_L = 0;
                    nadmera_D = 0;
                    nadmera_S = 0;
                    nadmera_Z = 0;
                }
                
                if (MelbeMex.Global.SettingsData.FormatAfterEdges)
                {
                    AddFormatNadmere();
                    AddFormatAfterEdges();
                }
                // correct form kontura by mounting overdim
                if (mont_nadmera_L + mont_nadmera_D + mont_nadmera_S + mont_nadmera_Z > 0 || CncSettings.FormattingCornerRad > 0)
                {
                    MtcKontura ku = pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);

                    if (ku != null && ku.IsClosed())
                    {
                        // Mounting oversize takes priority: the corner radius is added only when
                        // the mounting values sum to 0. Either change applies only to a closed
                        // FORMAT contour.
                        if (mont_nadmera_L + mont_nadmera_D + mont_nadmera_S + mont_nadmera_Z > 0)
                            ku.CorrectOuterSegments(-mont_nadmera_S, -mont_nadmera_Z, -mont_nadmera_L, -mont_nadmera_D, dol, sir);
                        else if (CncSettings.FormattingCornerRad > 0)
                            ku.AddCornerRadius();
                    }
                }
                // The shift runs even when the mounting values are 0.
                MoveMtc(mont_nadmera_L, mont_nadmera_S);

                // correct the kontura offsets in Nesting machine
                if (Nesting && kor_nadmera_L + kor_nadmera_D + kor_nadmera_S + kor_nadmera_Z > 0)
                {
                    MtcKontura ku = pListKontura.FirstOrDefault(k => k.Type == KonturaTypes.FORMAT);
                    if (ku != null && ku.IsClosed())
                    {
                        ku.CorrectOuterSegments(-kor_nadmera_S, -kor_nadmera_Z, -kor_nadmera_L, -kor_nadmera_D, dol, sir);

                        MoveMtc(kor_nadmera_L, kor_nadmera_S);
                        dol += kor_nadmera_L + kor_nadmera_D;
                        sir += kor_nadmera_S + kor_nadmera_Z;
                    }
                }



            }

            // Mounting oversize enlarges the final size in both 2D and 3D. SetCncFileNames below
            // runs on this final size.
            dol += mont_nadmera_L + mont_nadmera_D;
            sir += mont_nadmera_S + mont_nadmera_Z;    

            SetCncFileNames();

            // The hole passes run in this order, after all geometry changes, so they work on final
            // coordinates.
            CheckHoles();
            ExtractSubProgramsFromHoles();
            ExtractPocketsFromHoles(); // pocket are Contura by type                                                        
            SetMarkerHoles();
            DeepenPenetratedHoles();

            // logical filter of holes in  the program 
            FilterHoles();
            
            SetHolesVerMode();

            // when we call this from CombiController we need to ser properly routers to kontura (especially antichip) 
            if (State == States.CombiControler && CncSettingsChanged)
                SetRoutersToKontura();


            // chamfering                                        
            if(Math.Abs(cur_einfo.MTproRef) == 2) 
            {                
                double deb = Global.SettingsData.BlockCutWid;
                double min_w = Global.SettingsData.BlockMinWid;
                double w = sir * 2 + deb;
                if (w < min_w)
                    w = min_w;
                // The copy loses its FORMAT contour and is mirrored and rotated 180° before
                // JoinWith, so only this model's contour remains.
                Mtc m = Clone(false, true);
                MtcKontura k = m.pListKontura.FirstOrDefault(d => d.Type == KonturaTypes.FORMAT);
                if (k != null)
                    m.pListKontura.Remove(k);
                k = pListKontura.FirstOrDefault(d => d.Type == KonturaTypes.FORMAT);

                if (cur_einfo.MTproRef == 2)
                {       
                     // For 2 this model's contour and position are corrected by sir - w and w -
                     // sir, and the front edge copies the back edge. For -2 the other side is
                     // corrected, the copy is moved, and the back edge copies the front.
                     if (k != null)
                         k.CorrectOuterSegments(sir - w, 0, 0, 0, dol, sir);
                    MoveMtc(0, w - sir);
                    m.MirrorMtc();
                    m.RotateMtc(Math.PI);
                    JoinWith(m);                    
                    rob.rs = rob.rz.Clone();
                }
                else if(cur_einfo.MTproRef == -2)
                {
                    if (k != null)
                        k.CorrectOuterSegments(0, sir - w, 0, 0, dol, sir);
                    m.MirrorMtc();
                    m.RotateMtc(Math.PI);
                    m.MoveMtc(0, w - sir);
                    JoinWith(m);                    
                    rob.rz = rob.rs.Clone();
                }
                // The joined piece's width becomes w.
                sir = w;
            }

            return true;
        }


        /// <summary>
        /// Cut-outs and pockets get the CuttingTool router and format contours get
        /// FormattingToolCCW. Every other contour type keeps its tool.
        /// </summary>
        private void SetRoutersToKontura()
        {
            foreach (var k in pListKontura)
            {
                switch (k.Type)
                {
                    case KonturaTypes.IZREZ:
                        k.Tool = CncSettings.Routers[CncSettings.CuttingTool];
                        break;
                    case KonturaTypes.POCKET:
                        k.Tool = CncSettings.Routers[CncSettings.CuttingTool];
                        break;
                    case KonturaTypes.FORMAT:
                        k.Tool = CncSettings.Routers[CncSettings.FormattingToolCCW];
                        break;
                    case KonturaTypes.FORMAT_CORRECTION:
                        // overcides FORMAT
                        break;
                    case KonturaTypes.OpenPocketCorrection:
                        // overides OPENPOCKET                       
                        break;
                    case KonturaTypes.BRAZDA:
                        break;
                    case KonturaTypes.BRAZDA3:
                        break;
                    case KonturaTypes.BRAZDA4:
                        break;
                    case KonturaTypes.UTOR:
                        break;
                    case KonturaTypes.SIDE_NUT:
                        // overide zaga
                        break;
                    case KonturaTypes.EDGE_ROUTING:
                        // no need to set router because it has its own SetRouter
                        break;
                        
                }
            }
        }

        #region combiControler

        private void TransferZeroHolesToCombiControler()
        {
            // Vertical holes with diameter 0 get SetOrigDia and then move to the controller.
            var hols = pListHoles.Where(h => h.type == MtcHoleTypes.Vertical && h.dia == 0).ToList();
            if (hols.Count == 0)
                return;
            if (MtcCombiControler == null)
                MtcCombiControler = Clone(true, false);
            hols.ForEach(h => { h.SetOrigDia(); });
            MtcCombiControler.pListHoles.AddRange(hols);

            // Except returns distinct elements, so equal holes left in the list collapse into one.
            pListHoles = pListHoles.Except(hols).ToList();
        }

        private void TransferHorHolesToCombiControler()
        {
            // All horizontal holes move to the controller; Except also collapses equal remaining
            // holes.
            var hols = pListHoles.Where(h => h.type == MtcHoleTypes.Horizontal).ToList();
            if (hols.Count == 0)
                return;
            if (MtcCombiControler == null)
                MtcCombiControler = Clone(true, false);
            MtcCombiControler.pListHoles.AddRange(hols);
            pListHoles = pListHoles.Except(hols).ToList();

            // sandvich horholes after edgegriding
            if (State == Mtc.States.MainCnc && cur_einfo.IsSandwich())
                MtcCombiControler.TransferHorHolesAfterEdgeToCombiControler("PN2");
        }

        #endregion
    }
}
