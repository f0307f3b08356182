/*
 * Turns a machining model (Mtc) into panel records for an XML cabinet project and saves that
 * project to disk. PegasusCabinet.AddPanel creates a PegasusPanel writer, which builds one
 * CabinetPanel per machined side. For each side it writes the header, contours, grooves and holes
 * in that order into the panel's single detail, removing from the Mtc's lists each entry it
 * writes. A double-sided part is turned, and optionally mirrored, before the second side is
 * written. The remaining classes are plain XmlSerializer shapes whose attributes set the element
 * and attribute layout of the saved file.
 */
using AlsaZo;
using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Cnc3D
{
    /// <summary>
    /// Writes the one or two panels of a single Mtc. Each instance keeps its working panel in a
    /// field, so WriteCode is the only entry point and the private writers must run in SaveCode's
    /// order.
    /// </summary>
    public class PegasusPanel
    {
        /// <summary>
        /// Taken from the Mtc with an `as` cast, so it is null unless the Mtc carries Pegasus
        /// settings; the contour and groove writers read it without a check.
        /// </summary>
        private CncSettingsPegasus cncSettings;
        private Mtc pMtc;
        /// <summary>
        /// Only read for its current panel count, which WriteHeader uses to number new panels.
        /// </summary>
        private PegasusCabinet project;
        /// <summary>
        /// The panel being built. WriteHeader replaces it on every side, so WriteCode must collect
        /// it before the next SaveCode call.
        /// </summary>
        private CabinetPanel panel;

        public PegasusPanel(Mtc pMtcData, PegasusCabinet proj)
        {
            pMtc = pMtcData;
            cncSettings = pMtcData.CncSettings as CncSettingsPegasus;
            project = proj;
        }

        private void WriteHeader(int side)
        {
            // A new panel starts with one empty detail, which all later AddDetail calls fill.
            panel = new CabinetPanel();
            panel.Type = "Standard";
            // The ID is a four-digit sequence based on the panels already in the project. For
            // example, 4 existing panels give "0005" for side 1 and "0006" for side 2.
            panel.ID = (project.Panels.Count + side).ToString("D4");
            // The barcode is the CNC file name for this side, so the two sides of one part get
            // different barcodes.
            panel.Barcode = pMtc.GetCncFileName(side);
            panel.Name = panel.Barcode + "-" + pMtc.elem.SumnikToSicnik();
            panel.MaterialID = pMtc.sif_mat;
            panel.MaterialName = MelbeMex.Data.ReadString("MATERIALS", "MAT_DESC", pMtc.sif_mat);
            panel.Color = "#333333";
            panel.Quantity = 1;
            // The Mtc length becomes Width and its width becomes Height. HorHoleData depends on
            // this when it mirrors coordinates against dol and sir.
            panel.Width = pMtc.dol;
            panel.Height = pMtc.sir;
            panel.Thickness = pMtc.deb;
            panel.GrainDirection = 0;
        }

        /// <summary>
        /// Adds a vertical hole as a face-0 circle at (xm, ym). The mode argument does not change
        /// the output.
        /// </summary>
        private void VerHoleData(double xm, double ym, double dia, double dep, VerModes mode)
        {
            panel.AddDetail(new CabinetCircle(xm, ym, dia, dep));
        }

        /// <summary>
        /// Maps a horizontal hole onto an edge face. The position along that edge goes in the
        /// circle's X, and the height zm goes in its Y. For XP and YM the position is measured from
        /// the far corner. For example, with sir = 600 and ym = 100, an XP hole gets face 4 and X =
        /// 500. The same hole as XM would get face 2 and X = 100.
        /// </summary>
        private void HorHoleData(double xm, double ym, double zm, double dia, double dep, HorDirs hor_dir)
        {
            byte face = 0;
            double xCenter = 0;
            switch (hor_dir)
            {
                case HorDirs.XP:
                    face = 4;
                    xCenter = pMtc.sir - ym;
                    break;

                case HorDirs.XM:
                    face = 2;
                    xCenter = ym;
                    break;

                case HorDirs.YP:
                    face = 1;
                    xCenter = xm;
                    break;

                case HorDirs.YM:
                    face = 3;
                    xCenter = pMtc.dol - xm;
                    break;

                // For an unknown direction, a message box is shown and the hole is still added,
                // with face 0 and X = 0.
                default:
                    MessageBox.Show("HorDir " + hor_dir.ToString() + " not supported!");
                    break;
            }
            // The depth goes through the Round(1) extension here, while vertical holes keep their
            // depth as given.
            CabinetCircle circle = new CabinetCircle(xCenter, zm, dia, dep.Round(1));
            circle.Face = face;
            panel.AddDetail(circle);
        }

        /// <summary>
        /// Expands each hole entry, along with its repeats, into circles and removes the entries it
        /// handled. Entries whose direction has z == 1 are skipped and stay in the Mtc's list.
        /// </summary>
        private void WriteHoles()
        {
            MtcHole pHole;
            double dist, vAngle;
            int repeat;

            // Count is re-read on every pass because DeleteHole shrinks the list inside the loop.
            for (int i = 0; i < pMtc.pListHoles.Count; i++)
            {
                pHole = pMtc.pListHoles[i];
                if (pHole.dir.z != 1)
                {
                    // Copy j of a repeated hole sits j * raster along the repeat angle. For
                    // example, xm = 32, raster 32, angle 0° and rep 3 give X = 32, 64 and 96. With
                    // rep 0, no circle is added but the entry is still deleted.
                    repeat = pHole.rep;
                    dist = pHole.GetRepeatRaster();
                    vAngle = MtConvert.DegToRad(pHole.GetRepeatAngle());

                    if (pHole.type == MtcHoleTypes.Vertical)
                    {
                        for (int j = 0; j < repeat; j++)
                        {
                            VerHoleData(pHole.xm + j * dist * Math.Cos(vAngle), pHole.ym + j * dist * Math.Sin(vAngle), pHole.dia, pHole.dep, pHole.ver_modus);
                        }
                    }
                    else
                        if (pHole.type == MtcHoleTypes.Horizontal)
                    {
                        for (int j = 0; j < repeat; j++)
                        {
                            HorHoleData(pHole.xm + j * dist * Math.Cos(vAngle), pHole.ym + j * dist * Math.Sin(vAngle), pHole.zm, pHole.dia, pHole.dep, pHole.hor_dir);
                        }
                    }
                    // The index is passed by reference so the deletion can change where the loop
                    // continues after an entry is removed.
                    pMtc.DeleteHole(ref i);
                }
            }
        }

        /// <summary>
        /// Sets the cutting depth and feature kind of a contour according to the settings before it
        /// is written. Types not listed here pass through unchanged.
        /// </summary>
        private void ProcessKontura(MtcKontura pKontura)
        {
            switch (pKontura.Type)
            {
                // A cut-out larger than MaximalCuttingAreaToClean (the sign of Area is ignored)
                // goes to the full CuttingDep, with bridges if enabled. A smaller circle whose
                // diameter is at most twice the tool diameter keeps its type. Any other small
                // cut-out becomes a pocket. Example: with an 8 mm tool, a 16 mm circle stays a
                // cut-out, while a 20 mm circle becomes a pocket.
                case KonturaTypes.IZREZ:
                    if (Math.Abs(pKontura.Area) > cncSettings.MaximalCuttingAreaToClean)
                    {
                        pKontura.SetAllZ(-cncSettings.CuttingDep);
                        if (cncSettings.CuttingAddBridges)
                            pKontura.AddBridges();
                    }
                    else
                        if (pKontura.FormType == KonturaFormTypes.Circle && pKontura[0].Dia <= 2 * pKontura.Tool.Dia)
                        pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                    else
                    {
                        pKontura.Type = KonturaTypes.POCKET;
                        // A negative CuttingDep setting is replaced by a fixed Z of -2 for small
                        // cut-outs and pockets, so their Z stays negative.
                        pKontura.SetAllZ(cncSettings.CuttingDep < 0 ? -2 : -cncSettings.CuttingDep);
                    }
                    break;

                case KonturaTypes.FORMAT:
                    pKontura.SetAllZ(-cncSettings.FormattingDep);
                    break;

                case KonturaTypes.UTOR:
                    // For grooves only IsClosed is called, and its result is not used. No depth is
                    // set here.
                    pKontura.IsClosed();
                    break;
            }
        }

        /// <summary>
        /// Writes each contour that has a non-zero Side, then removes it. Contours on side 0 stay
        /// in the list.
        /// </summary>
        private void WriteKontura()
        {
            MtcKontura pKontura;
            MtcKonturaData pData;
            for (int i = 0; i < pMtc.pListKontura.Count; i++)
            {
                pKontura = pMtc.pListKontura[i];
                if (pKontura.Side != 0)
                {
                    ProcessKontura(pKontura);

                    // Circular contours are written as a single circle whose depth is the
                    // thickness minus z1 of the first element. AddPocket then decides between a
                    // through cut and a pocket.
                    if (pKontura.FormType == KonturaFormTypes.Circle)
                    {
                        AddPocket(pKontura[0].PntCenter.x, pKontura[0].PntCenter.y, pKontura[0].Dia, pMtc.deb - pKontura[0].z1);
                    }
                    else
                    {
                        CabinetPolyline newDetail = new CabinetPolyline();
                        newDetail.Face = "0";
                        // Pockets always get Internal correction. Other contours cast their own
                        // Corr value, so the numeric values of the two enums must match.
                        if (pKontura.Type == KonturaTypes.POCKET || pKontura.Type == KonturaTypes.OpenPocket)
                        {
                            newDetail.FeatureType = CabinetFeatureTypes.Pocket;
                            newDetail.Side = CabinetCorrection.Internal;
                        }
                        else
                        {
                            newDetail.FeatureType = CabinetFeatureTypes.Contour;
                            newDetail.Side = (CabinetCorrection)pKontura.Corr;
                        }
                        
                        
                        // The depth of the whole polyline comes from the first element only. For
                        // example, thickness 18 and z1 = -1 give a depth of 19.
                        newDetail.Depth = pMtc.deb - pKontura[0].z1;
                        for (int j = 0; j < pKontura.Count; j++)
                        {
                            pData = pKontura.Items[j];
                            // Only line and arc elements are copied, in their original order.
                            // Their Z values are dropped. Any other element type is left out of
                            // the polyline without a warning.
                            if (pData.type == MegaType.LINIJA)
                                newDetail.Elements.Add(new CabinetLine(pData.PntStart, pData.PntEnd));
                            else
                                if (pData.type == MegaType.LUK)
                                newDetail.Elements.Add(new CabinetArc(pData.PntStart, pData.PntEnd, pData.PntCenter, pData.ArcDir));
                        }
                        panel.AddDetail(newDetail);
                    }
                    pMtc.DeleteKontura(ref i);
                }
            }
        }

        /// <summary>
        /// A circle whose depth reaches at least the panel thickness is a through cut (Contour). A
        /// shallower circle is a Pocket. For example, with thickness 18, a depth of 19 gives
        /// Contour and a depth of 10 gives Pocket. Because the feature is no longer Hole, Side and
        /// Direction are serialized for it.
        /// </summary>
        private void AddPocket(double xm, double ym, double dia, double dep)
        {
            CabinetCircle circle = new CabinetCircle(xm, ym, dia, dep);
            if (dep >= pMtc.deb)
                circle.FeatureType = CabinetFeatureTypes.Contour;
            else
                circle.FeatureType = CabinetFeatureTypes.Pocket;
            panel.AddDetail(circle);
        }

        /// <summary>
        /// Writes each groove as a closed rectangle of four blade-cut lines.
        /// </summary>
        private void WriteZaga()
        {
            //If cnc settings do not support auto nut processing return
            if (!cncSettings.AutoNutFalz)
                return;

            // If AutoNutFalz is off, nothing is written and the groove entries stay in the Mtc's
            // list.
            MtcZaga pNut;

            for (int i = 0; i < pMtc.pListNut.Count; i++)
            {
                pNut = pMtc.pListNut[i];
                if (pNut.Side != 0)
                {
                    CabinetPolyline newDetail = new CabinetPolyline();
                    newDetail.Face = "0";
                    newDetail.FeatureType = CabinetFeatureTypes.BladeCut;
                    newDetail.Depth = pNut.Dep;
                    newDetail.Side = (CabinetCorrection)pNut.Corr;
                    newDetail.Elements.Add(new CabinetLine(pNut.PntStart, pNut.PntEnd));
                    // The rectangle is start, end, end offset by Wid along DirWid, start offset by
                    // the same amount, and back to start. For example, start (0,100), end
                    // (500,100), Wid 4 and DirWid (0,1) give corners (500,104) and (0,104).
                    newDetail.Elements.Add(new CabinetLine(pNut.PntEnd, pNut.PntEnd + pNut.Wid * pNut.DirWid));
                    newDetail.Elements.Add(new CabinetLine(pNut.PntEnd + pNut.Wid * pNut.DirWid, pNut.PntStart + pNut.Wid * pNut.DirWid));
                    newDetail.Elements.Add(new CabinetLine(pNut.PntStart + pNut.Wid * pNut.DirWid, pNut.PntStart));
                    panel.AddDetail(newDetail);

                    pMtc.DeleteNut(ref i);
                }
            }
        }
        
        /// <summary>
        /// WriteHeader must run first because it creates the panel that the other writers add to.
        /// Contours run before holes, so contour circles come before hole circles in the detail's
        /// Circles list.
        /// </summary>
        private void SaveCode(int side)
        {
            WriteHeader(side);
            WriteKontura();
            WriteZaga();
            WriteHoles();
        }

        /// <summary>
        /// Returns one panel for a single-sided part and two for a double-sided one. Each panel is
        /// added to the list right after its SaveCode call, because the next call replaces the
        /// panel field. The Mtc is modified in place: written features are deleted, and a
        /// double-sided part is left turned and possibly mirrored.
        /// </summary>
        public List<CabinetPanel> WriteCode()
        {
            List<CabinetPanel> panels = new List<CabinetPanel>();
            SaveCode(1);
            panels.Add(panel);
            //if double sided, write the second side too
            if (pMtc.SidesCount == MtcSides.DoubleSided)
            {
                // Turning, resetting, optional mirroring and the field update all happen before
                // side 2 is written, so its coordinates are taken from the transformed Mtc.
                pMtc.TurnMtc();
                pMtc.ResetNadmera();
                if (pMtc.GetCncDataMirror())
                {
                    pMtc.MirrorMtc();
                    // Correct side
                    pMtc.field = pMtc.GetCncDataField();
                }
                SaveCode(2);
                panels.Add(panel);
            }
            // The CNC names go back to the Mtc only after every side has been written.
            pMtc.WriteCncNamesToEinfo(cncSettings.CncListInfo);
            return panels;
        }
    }

    /// <summary>
    /// Root of the saved file. It serializes as a Cabinet element with a Version attribute and one
    /// Panel element per panel.
    /// </summary>
    [XmlRoot("Cabinet", Namespace = "", IsNullable = false)]
    [XmlTypeAttribute(AnonymousType = true)]
    public class PegasusCabinet
    {
        public string ProjectID { get; set; }
        public string ProjectName{get; set;}
        public string ProjectFile { get; set; }
        [XmlArrayItemAttribute("Panel", IsNullable = false)]
        public List<CabinetPanel> Panels { get; set; }

        [XmlAttributeAttribute()]
        public decimal Version { get; set; }
        
        /// <summary>
        /// The defaults give a usable project. Callers change ProjectFile and the names before Save
        /// if they need other values.
        /// </summary>
        public PegasusCabinet()
        {
            Version = 1;
            ProjectID = "TestID_001";
            ProjectName = "Test project";
            ProjectFile = "F:\\TestPegasus.xml";
            Panels = new List<CabinetPanel>();
        }

        /// <summary>
        /// The new panels are appended only after WriteCode returns. So while a part is being
        /// written, Panels.Count still reflects the earlier parts, and its two sides number
        /// themselves from that count.
        /// </summary>
        public void AddPanel(Mtc mtc)
        {
            PegasusPanel panelWriter = new PegasusPanel(mtc, this);
            Panels.AddRange(panelWriter.WriteCode());
        }

        /// <summary>
        /// Serializes the project into a list of text lines and writes them to ProjectFile using
        /// the system's default encoding, overwriting any existing file.
        /// </summary>
        public void Save()
        {
            List<string> sl = new List<string>();
            XmlSettings.WriteToXmlList(sl, this);
            File.WriteAllLines(ProjectFile, sl, System.Text.Encoding.Default);
        }
    }
    
    /// <summary>
    /// One machined side of a part. The machining data sits in the first element of Details.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPanel
    {
        public string Type { get; set; }
        public string ID { get; set; }
        public string Barcode { get; set; }
        public string Name { get; set; }
        public string MaterialID { get; set; }
        public string MaterialName { get; set; }
        public string Color { get; set; }
        public short Quantity { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Thickness { get; set; }
        public byte GrainDirection { get; set; }
        [XmlArrayItemAttribute("Detail", IsNullable = false)]
        public List<CabinetDetail> Details { get; set; }

        /// <summary>
        /// Exactly one detail is created here, and both AddDetail overloads write into Details[0].
        /// If the list is emptied, the next AddDetail throws.
        /// </summary>
        public CabinetPanel()
        {
            Details = new List<CabinetDetail>();
            CabinetDetail detail = new CabinetDetail();
            Details.Add(detail);
        }

        public void AddDetail(CabinetCircle circle)
        {
            Details[0].Circles.Add(circle);
        }

        public void AddDetail(CabinetPolyline poly)
        {
            Details[0].Polylines.Add(poly);
        }
    }
    
    
    /// <summary>
    /// Container for one panel's machining. XmlElement writes circles and polylines as repeated
    /// Circle and Polyline elements, with no wrapping list element.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetDetail
    {
        public string ID { get; set; }
        public string Name { get; set; }
        [XmlElement("Circle")]
        public List<CabinetCircle> Circles { get; set; }
        [XmlElement("Polyline")]
        public List<CabinetPolyline> Polylines { get; set; }
        [XmlAttributeAttribute()]
        public string Type { get; set; }
        public CabinetDetail()
        {
            Circles = new List<CabinetCircle>();
            Polylines = new List<CabinetPolyline>();
        }
    }
    
    
    /// <summary>
    /// A round feature: a hole by default, or a pocket or contour after AddPocket changes it. Face
    /// 0 is the main face; HorHoleData uses 1 to 4 for the edges.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetCircle
    {
        public byte Face { get; set; }
        public CabinetFeatureTypes FeatureType { get; set; }
        public string FeatureType_Secondary { get; set; }
        public string MachiningType { get; set; }
        public string Name { get; set; }

        public CabinetCorrection Side { get; set; }
        /// <summary>
        /// XmlSerializer calls this ShouldSerialize method, so Side is left out of the file for
        /// plain holes.
        /// </summary>
        public bool ShouldSerializeSide()
        {
            return (FeatureType != CabinetFeatureTypes.Hole);
        }
        public double Depth { get; set; }
        public CabinetPoint2D Center { get; set; }
        public double Diameter { get; set; }
        public ArcDirs Direction { get; set; }
        /// <summary>
        /// Direction is left out in the same way for plain holes.
        /// </summary>
        public bool ShouldSerializeDirection()
        {
            return (FeatureType != CabinetFeatureTypes.Hole);
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. Center is created here so a
        /// deserialized circle always has a point object.
        /// </summary>
        public CabinetCircle()
        {
            FeatureType = CabinetFeatureTypes.Hole;
            Side = 0;
            Direction = 0;
            Center = new CabinetPoint2D();
        }

        /// <summary>
        /// Takes X, Y, diameter and depth, and produces a face-0 hole with default Side and
        /// Direction.
        /// </summary>
        public CabinetCircle(double xm, double ym, double dia, double dep)
        {
            Face = 0;
            FeatureType = CabinetFeatureTypes.Hole;
            Side = 0;
            Direction = 0;
            Depth = dep;
            Center = new CabinetPoint2D(xm, ym);
            Diameter = dia;
        }
    }
    
    
    /// <summary>
    /// A face, orientation, type and hole-number record with a Position child, all serialized as
    /// child elements.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPanelsPanelDetailData
    {
        private byte faceField;

        private string orientationField;

        private byte typeField;

        private CabinetPanelsPanelDetailDataPosition positionField;

        private byte holeField;

        public byte Face
        {
            get
            {
                return this.faceField;
            }
            set
            {
                this.faceField = value;
            }
        }

        public string Orientation
        {
            get
            {
                return this.orientationField;
            }
            set
            {
                this.orientationField = value;
            }
        }

        public byte Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public CabinetPanelsPanelDetailDataPosition Position
        {
            get
            {
                return this.positionField;
            }
            set
            {
                this.positionField = value;
            }
        }

        public byte Hole
        {
            get
            {
                return this.holeField;
            }
            set
            {
                this.holeField = value;
            }
        }
    }
    
    
    /// <summary>
    /// A position whose X and Y are XML attributes. X is limited to 0 to 255 and Y to 0 to 65535 by
    /// the byte and ushort types.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPanelsPanelDetailDataPosition
    {
        private byte xField;

        private ushort yField;

        [XmlAttributeAttribute()]
        public byte X
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ushort Y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }
    }
    
    /// <summary>
    /// A path made of lines and arcs. Face is a string, unlike CabinetCircle's numeric Face.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPolyline
    {
        public string Face { get; set; }
        public CabinetPanelsPanelDetailPolylineFaceData FaceData { get; set; }
        public CabinetFeatureTypes FeatureType { get; set; }
        public string MachiningType { get; set; }
        public double Depth { get; set; }
        public double Inclination { get; set; }
        public CabinetCorrection Side { get; set; }
        /// <summary>
        /// The two XmlArrayItem attributes make each element serialize as Line or Arc according to
        /// its runtime type. XmlSerializer cannot write any other object type placed in this list.
        /// </summary>
        [XmlArrayItem("Line", typeof(CabinetLine), IsNullable = false)]
        [XmlArrayItem("Arc", typeof(CabinetArc), IsNullable = false)]
        public List<object> Elements { get; set; }
        /// <summary>
        /// Starts with an empty element list so writers can append to it right away.
        /// </summary>
        public CabinetPolyline()
        {
            Elements = new List<object>();
        }
    }
    
    
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetLine
    {
        public CabinetPoint2D Start { get; set; }
        public CabinetPoint2D End { get; set; }

        /// <summary>
        /// Needed by XmlSerializer when it reads Line elements back.
        /// </summary>
        public CabinetLine()
        {
        }

        public CabinetLine(double x1, double y1, double x2, double y2)
        {
            Start = new CabinetPoint2D(x1, y1);
            End = new CabinetPoint2D(x2, y2);
        }

        /// <summary>
        /// Keeps only x and y; the Z of both points is dropped.
        /// </summary>
        public CabinetLine(CPoint3D pntStart, CPoint3D pntEnd)
        {
            Start = new CabinetPoint2D(pntStart.x, pntStart.y);
            End = new CabinetPoint2D(pntEnd.x, pntEnd.y);
        }
    }
    
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetArc
    {
        public CabinetPoint2D Start { get; set; }
        public CabinetPoint2D End { get; set; }
        public CabinetPoint2D Center { get; set; }
        public ArcDirs Direction { get; set; }

        public CabinetArc()
        {
        }

        public CabinetArc(double x1, double y1, double x2, double y2, double xm, double ym, ArcDirs dir)
        {
            Start = new CabinetPoint2D(x1, y1);
            End = new CabinetPoint2D(x2, y2);
            Center = new CabinetPoint2D(xm, ym);
            Direction = dir;
        }

        /// <summary>
        /// Keeps only x and y of the three points, so arcs are always written in the plane of the
        /// face. The direction is passed through unchanged.
        /// </summary>
        public CabinetArc(CPoint3D pntStart, CPoint3D pntEnd, CPoint3D pntCenter, ArcDirs dir)
        {
            Start = new CabinetPoint2D(pntStart.x, pntStart.y);
            End = new CabinetPoint2D(pntEnd.x, pntEnd.y);
            Center = new CabinetPoint2D(pntCenter.x, pntCenter.y);
            Direction = dir;
        }
    }

    /// <summary>
    /// A local frame for a polyline: three axis directions and an origin, each written as an
    /// element with attributes.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPanelsPanelDetailPolylineFaceData
    {
        private CabinetPanelsPanelDetailPolylineFaceDataAX axField;

        private CabinetPanelsPanelDetailPolylineFaceDataAY ayField;

        private CabinetPanelsPanelDetailPolylineFaceDataAZ azField;

        private CabinetPanelsPanelDetailPolylineFaceDataOrigin originField;

        public CabinetPanelsPanelDetailPolylineFaceDataAX AX
        {
            get
            {
                return this.axField;
            }
            set
            {
                this.axField = value;
            }
        }

        public CabinetPanelsPanelDetailPolylineFaceDataAY AY
        {
            get
            {
                return this.ayField;
            }
            set
            {
                this.ayField = value;
            }
        }

        public CabinetPanelsPanelDetailPolylineFaceDataAZ AZ
        {
            get
            {
                return this.azField;
            }
            set
            {
                this.azField = value;
            }
        }

        public CabinetPanelsPanelDetailPolylineFaceDataOrigin Origin
        {
            get
            {
                return this.originField;
            }
            set
            {
                this.originField = value;
            }
        }
    }
    
    
    /// <summary>
    /// X-axis direction. Its Z component is a byte, so it holds only whole numbers from 0 to 255,
    /// while X and Y are decimals.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPanelsPanelDetailPolylineFaceDataAX
    {
        private decimal dirXField;

        private decimal dirYField;

        private byte dirZField;

        [XmlAttributeAttribute()]
        public decimal DirX
        {
            get
            {
                return this.dirXField;
            }
            set
            {
                this.dirXField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal DirY
        {
            get
            {
                return this.dirYField;
            }
            set
            {
                this.dirYField = value;
            }
        }

        [XmlAttributeAttribute()]
        public byte DirZ
        {
            get
            {
                return this.dirZField;
            }
            set
            {
                this.dirZField = value;
            }
        }
    }
    
    
    /// <summary>
    /// Y-axis direction, with all three components as decimal XML attributes.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPanelsPanelDetailPolylineFaceDataAY
    {
        private decimal dirXField;

        private decimal dirYField;

        private decimal dirZField;

        [XmlAttributeAttribute()]
        public decimal DirX
        {
            get
            {
                return this.dirXField;
            }
            set
            {
                this.dirXField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal DirY
        {
            get
            {
                return this.dirYField;
            }
            set
            {
                this.dirYField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal DirZ
        {
            get
            {
                return this.dirZField;
            }
            set
            {
                this.dirZField = value;
            }
        }
    }
    
    
    /// <summary>
    /// Z-axis direction, with all three components as decimal XML attributes.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPanelsPanelDetailPolylineFaceDataAZ
    {
        private decimal dirXField;

        private decimal dirYField;

        private decimal dirZField;

        [XmlAttributeAttribute()]
        public decimal DirX
        {
            get
            {
                return this.dirXField;
            }
            set
            {
                this.dirXField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal DirY
        {
            get
            {
                return this.dirYField;
            }
            set
            {
                this.dirYField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal DirZ
        {
            get
            {
                return this.dirZField;
            }
            set
            {
                this.dirZField = value;
            }
        }
    }
    
    
    /// <summary>
    /// Origin of the frame, with X, Y and Z as decimal XML attributes.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class CabinetPanelsPanelDetailPolylineFaceDataOrigin
    {
        private decimal xField;

        private decimal yField;

        private decimal zField;

        [XmlAttributeAttribute()]
        public decimal X
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal Y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal Z
        {
            get
            {
                return this.zField;
            }
            set
            {
                this.zField = value;
            }
        }
    }
}
