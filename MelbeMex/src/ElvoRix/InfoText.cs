/*
 * Places leader-line labels in the drawing that show data from a picked element's info record.
 * DrawText runs an interactive loop: pick an entity, read its EInfo and build the label text for
 * the requested InfoTextTypes value. It then takes a second point for the leader and creates the
 * polyline and text in the current UCS. InfoTextFunc shows the settings dialog again and again and
 * starts one DrawText session per OK. It reuses a single InfoText, so the macro list is loaded at
 * most once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;

namespace ElvoRix
{
    public class InfoText
    {
        #region Felder - Legende: Hr,fr = globale (m_) bzw. lokale (m_) Felder
        /// <summary>
        /// Macro list loaded lazily by the description label types, then reused for later picks and
        /// sessions.
        /// </summary>
        private MTproMacroList macList;
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Default-Konstruktur
        /// </summary>
        public InfoText()
        {
        }
        #endregion Konstruktoren

        #region Methoden
        /// <summary>
        /// Draws own information in an info text
        /// </summary>
        /// <param name="type">Marking data type</param>
        /// <param name="trailingLine">Should there be a trailing line</param>
        public void DrawText(InfoTextTypes type, bool trailingLine, string arg)
        {
            int i = 1;
            string info = "";
            CPoint3D p3d1 = new CPoint3D();
            CPoint3D p3d2, p3d3;
            CMegaTextLine tlt;

            double hei;
            double wid;
            double dy;
            MegaTypeFlags filter = MegaTypeFlags.ODT_OBJ | MegaTypeFlags.MESSAGE | MegaTypeFlags.CONSTR  //ALG + MESH + DECK + CONSTRUCTION 
                    | MegaTypeFlags.RHOMBUS | MegaTypeFlags.TEXT_LINE;  // Constructions
            CMegaEntity pick;


            CPoint2D p2d = new CPoint2D();
            CMat44 mat44;
            string auxInfo1 = "XX";

            CMegaTextLine tempTlt = new CMegaTextLine(auxInfo1);
            // Leader and text offsets below are all multiples of dy, read from a sample text line
            // built with default settings.
            dy = tempTlt.val.dy;
            // One label per pass; the loop ends when the pick returns null or when the number
            // prompt is cancelled.
            while (true)
            {
                // A fresh polyline each pass, so points from an earlier label never carry over;
                // its a_hig and a_wid are set relative to dy.
                Polyline pl2d = new Polyline();
                pl2d.atype = 2;
                pl2d.afill = 1;
                pl2d.a_hig = 1 * dy;
                pl2d.a_wid = (0.4 * dy);

                // Manual numbering applies only when arg is "MAN" and the type is ElementNr. The
                // prompt offers i as default and i then advances, so defaults run 1, 2, 3 whatever
                // was typed. A later non-element pick still uses up a number.
                if (arg.ToUpper() == "MAN" && type == InfoTextTypes.ElementNr)
                {
                    auxInfo1 = i.ToString();
                    if (VelraLin.InputBox.Show(null, "Element nummer eingeben", "Nummer:", ref auxInfo1) != DialogResult.OK)
                        break;
                    i = i + 1;
                }

                pick = Megacad.Call.ClickEntity(filter, p2d, p3d1, SnapMode.LOCAL, true);
                if (pick == null) return;
                // Only entities with a positive iID have an info record; others show a message and
                // the loop asks for another pick.
                if (pick.attr.iID > 0)
                {
                    EInfo einfo = new EInfo(pick.attr.iID);
                    einfo.GetElemInfo();

                    // The typed number is saved into the element's info record before the text is
                    // built, so the label shows the new number.
                    if (arg.ToUpper() == "MAN" && type == InfoTextTypes.ElementNr)
                    {
                        einfo.ElemNr = VelraLin.MtConvert.StrToInt(auxInfo1);
                        einfo.ExChangeInfo();
                    }

                    info = "";
                    switch (type)
                    {
                        case InfoTextTypes.PositionName:
                            info = einfo.PosKey;
                            break;
                        case InfoTextTypes.ElementID:
                            info = pick.attr.iID.ToString();
                            break;
                        case InfoTextTypes.ElementNr:
                            info = einfo.ElemNr.ToString();
                            break;
                        case InfoTextTypes.ElementDescription:
                            info = einfo.ElemDesc;
                            break;
                        case InfoTextTypes.Remark1:
                            info = einfo.Remark;
                            break;
                        case InfoTextTypes.Remark2:
                            info = einfo.Remark2;
                            break;
                        case InfoTextTypes.Remark3:
                            info = einfo.Remark3;
                            break;
                        case InfoTextTypes.PositionDescription:
                            // The description comes from the macro whose name equals the position
                            // key; with no such macro, info stays empty and nothing is drawn.
                            if (macList == null) macList = new MTproMacroList(true, false, true);
                            MTproMacro mac = macList.FirstOrDefault(m => m.name == einfo.PosKey);
                            if (mac == null) break;
                            info = mac.BasicInfo.Description;
                            break;
                        case InfoTextTypes.PositionNameWithDescription:
                            if (macList == null) macList = new MTproMacroList(true, false, true);
                            MTproMacro mac1 = macList.FirstOrDefault(m => m.name == einfo.PosKey);
                            if (mac1 == null) break;
                            info = einfo.PosKey + " - " + mac1.BasicInfo.Description;
                            break;
                        case InfoTextTypes.PositionNameWithElementID:
                            info = einfo.PosKey + "-" + pick.attr.iID.ToString();
                            break;
                        case InfoTextTypes.PositionNameWithElementNr:
                            // The block element id is appended only when set, e.g. key "P1",
                            // number 3 and no block id give "P1-3".
                            info = einfo.PosKey + "-" + einfo.ElemNr.ToString() + (!string.IsNullOrEmpty(einfo.BlokElemID) ? "-" + einfo.BlokElemID : "");
                            break;
                        case InfoTextTypes.ElementIDWithElementDescription:
                            info = pick.attr.iID.ToString() + "-" + einfo.ElemDesc;
                            break;
                        case InfoTextTypes.ElementNrWithElementDescription:
                            info = einfo.ElemNr.ToString() + "-" + einfo.ElemDesc;
                            break;
                        case InfoTextTypes.ElementIDWithElementKey:
                            info = pick.attr.iID.ToString() + "-" + einfo.ElemKey;
                            break;
                        case InfoTextTypes.ElementNrWithElementKey:
                            info = einfo.ElemNr.ToString() + "-" + einfo.ElemKey;
                            break;
                        case InfoTextTypes.BlockElementID:
                            info = einfo.BlokElemID;
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Not mtpro entity!");
                    continue;
                }

                // Empty or whitespace text draws nothing, and the loop moves straight to the next
                // pick.
                if (!string.IsNullOrWhiteSpace(info))
                {
                    tlt = new CMegaTextLine(info);
                    wid = tlt.dx1;
                    hei = tlt.dy2;
                    mat44 = Megacad.Call.GetUcs();
                    // Multiplying the picked point by the inverse UCS matrix gives UCS
                    // coordinates. The polyline and text need these because both get the UCS as
                    // their ecs.
                    p3d2 = mat44.GetInverse() * p3d1;
                    pl2d.AddPoint(new CPolyPt(0, p3d2.x, p3d2.y));
                    // GetPnt3D refills p3d1 with the leader's end point; if the user cancels, this
                    // element gets no label.
                    if (Megacad.Call.GetPnt3D(p3d1, true))
                    {
                        p3d3 = mat44.GetInverse() * p3d1;
                        pl2d.AddPoint(new CPolyPt(0, p3d3.x, p3d3.y));
                        // The third point runs horizontally from the leader end, away from the
                        // picked point, for the text width plus 0.35 dy. It goes right when the
                        // pick lies left of the end point, otherwise left.
                        pl2d.AddPoint(new CPolyPt(0, p3d2.x < pl2d.ppt[1].pnt.x ? pl2d.ppt[1].pnt.x + wid + 0.35 * tlt.val.dy : pl2d.ppt[1].pnt.x - (wid + 0.35 * tlt.val.dy), pl2d.ppt[1].pnt.y));
                        if (type == InfoTextTypes.PositionName)
                        {
                            // For PositionName, three more points close a rectangle around the
                            // text. They go up by the text height plus 0.35 dy, across to the
                            // leader end's x, then down to its y.
                            pl2d.AddPoint(new CPolyPt(0, pl2d.ppt[2].pnt.x, pl2d.ppt[2].pnt.y + hei + 0.35 * tlt.val.dy));
                            pl2d.AddPoint(new CPolyPt(0, pl2d.ppt[1].pnt.x, pl2d.ppt[3].pnt.y));
                            pl2d.AddPoint(new CPolyPt(0, pl2d.ppt[4].pnt.x, pl2d.ppt[2].pnt.y));
                        }
                        // The polyline, including any frame, is created only with a trailing line;
                        // the text is placed either way.
                        if (trailingLine)
                        {
                            pl2d.ecs = mat44;
                            pl2d.CreateEntity();
                        }
                        // On the right side the text starts 0.14 dy past the leader end; on the
                        // left it ends 0.14 dy before it. In both cases it sits 0.14 dy above the
                        // horizontal segment.
                        if (pl2d.ppt[1].pnt.x > pl2d.ppt[0].pnt.x)
                        {
                            tlt.pntStart.x = pl2d.ppt[1].pnt.x + (0.14 * tlt.val.dy);
                        }
                        else
                        {
                            tlt.pntStart.x = pl2d.ppt[1].pnt.x - wid - (0.14 * tlt.val.dy);
                        }
                        tlt.pntStart.y = pl2d.ppt[1].pnt.y + 0.14 * tlt.val.dy;
                        tlt.ecs = mat44;
                        tlt.CreateEntity();
                        Megacad.Savecount();
                    }
                }
            }
        }
        #endregion Methoden

        #region static Methoden

        /// <summary>
        /// Each OK on the settings dialog runs one DrawText session; arg is empty, so manual
        /// numbering is never offered from here. Cancel ends the loop and disposes the form.
        /// </summary>
        public static void InfoTextFunc()
        {
            using (FormInfoText fInfoText = new FormInfoText())
            {
                InfoText infoText = new InfoText();
                while (fInfoText.ShowDialog() == DialogResult.OK)
                {
                    infoText.DrawText(fInfoText.Settings.MarkType, fInfoText.Settings.TrainLine, "");
                }
            }
        }


        #endregion static Methoden
    } //class
}
