/*
 * Builds a drawer's cuboid parts (left and right sides, bottom, back and front) from a DriveData
 * record chosen by the MatV material, sizing and placing each part from the node's own values and
 * parameters. Create is the entry point and runs a fixed sequence. InitializeElements creates or
 * reuses the child nodes and reads each part's thickness through the EInfo list.
 * SetLogicalCorrections derives the shared fields globP, sirP, visP and tx/ty/tz and zeroes some
 * offsets on the data object. Each Create* method then writes one part; the back and front read
 * Dno.Z, so the bottom must be placed before them.
 */
using System.Xml.Serialization;
using AlsaZo;
using System;
using VelraLin.LanguageSupport;
using System.Linq;
using MelbeMex;

namespace ElvoRix.MTpro
{
    public class WizardDrawerNode : DrawerComplexNode
    {
        [XmlIgnore]
        public ParFloat Ops { get { return Parameters.Get<ParFloat>("Ops"); } }

        [XmlIgnore]
        public ParFloat Vip { get { return Parameters.Get<ParFloat>("Vip"); } }

        [XmlIgnore]
        public ParFloat Vipl { get { return Parameters.Get<ParFloat>("Vipl"); } }

        [XmlIgnore]
        public ParFloat Opzg { get { return Parameters.Get<ParFloat>("Opzg"); } }

        /// <summary>
        /// Side-thickness cap for Tandem drives: when thkStrL exceeds 16, the width uses 2 × 16
        /// instead of both side thicknesses.
        /// </summary>
        double tandemMaxThk = 16;

        /// <summary>
        /// globP, visP and sirP are set by SetLogicalCorrections and read by every Create* method,
        /// so they are only valid after it has run.
        /// </summary>
        double globP;
        double visP;
        double sirP;

        /// <summary>
        /// Base corner that all parts are placed from; tx centres the drawer width, ty is offset by
        /// globP and tz is raised by Ops.
        /// </summary>
        double tx;
        double ty;
        double tz;

        DriveData data;
        /// <summary>
        /// Parts whose data flag is off are never created and stay null, and their thickness fields
        /// keep their earlier value, which is 0 on a fresh node.
        /// </summary>
        ElementNode StrL;
        ElementNode StrD;
        ElementNode Dno;
        ElementNode Spr;
        ElementNode Zad;

        double thkStrL;
        double thkStrD;
        double thkDno;
        double thkSpr;
        double thkZad;

        /// <summary>
        /// Assigned at the start of Create, before InitializeElements needs it for the EInfo
        /// lookups.
        /// </summary>
        EInfoList infoList;

        public WizardDrawerNode() { Init(); }
        public WizardDrawerNode(string name, DriveData data) : base(name) { Init(); this.data = data; }
        /// <summary>
        /// The copy constructor does not run Init and copies only Type on top of the base copy.
        /// </summary>
        public WizardDrawerNode(WizardDrawerNode node) : base(node) { Type = node.Type; }

        public override NodeObject Clone() { return new WizardDrawerNode(this); }

        /// <summary>
        /// Registers the four drawer parameters, all defaulting to 0; Vipl is later read as a bool
        /// through ValueBool.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Type = ComplexTypes.Drawer;

            Parameters.Add(new ParFloat("Ops", false, LangSupp.MTpro.LoadString("Ops", "Odmik predala spodaj"), 0));
            Parameters.Add(new ParFloat("Vip", false, LangSupp.MTpro.LoadString("Vip", "Višina predala"), 0));
            Parameters.Add(new ParFloat("Vipl", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Vipl", "Višina predala vezana na višino ličnice"), 0));
            Parameters.Add(new ParFloat("Opzg", false, LangSupp.MTpro.LoadString("Opzg", "Odmik predala zgoraj"), 0));
        }

        /// <summary>
        /// Returns the first child with this name, so a repeated Create updates the existing parts
        /// instead of adding duplicates. Only when no child matches is a new CuboidNode added.
        /// </summary>
        ElementNode CreateNode(string name)
        {
            foreach (ElementNode node in Nodes)
                if (node.Name == name)
                    return node;

            return Nodes.Add(new CuboidNode(name), false) as ElementNode;
        }

        /// <summary>
        /// An Eid of 0 means unassigned and takes the root's LastEid counter with post-increment: a
        /// counter of 5 gives Eid 5 and leaves 6. If no EInfo matches root name, element string and
        /// Eid, a default one is built, stored and added to the list. The node gets the info id and
        /// the method returns the element thickness.
        /// </summary>
        double SetEInfoGetThk(ElementNode node)
        {
            if (node.Eid == 0)
                node.Eid = ((ComplexNode)Root).LastEid++;

            EInfo info = infoList.Find(Root.Name, node.Elem.StringValue, node.Eid, 0);
            if (info == null)
            {
                info = new EInfo();
                info.SetDefaultElemData(Root.Name, node.Elem.StringValue);
                info.Eid = node.Eid;
                info.MTproType = node.Type;
                info.StoreInfo();

                infoList.Add(info);
            }

            node.iID = info.id;
            return info.GetElemThk();
        }

        public void Create(EInfoList infoList)
        {
            // Data that came with the constructor is used while MatV still names it; otherwise it
            // is looked up from the MatV material, so a changed material takes effect.
            if (data == null || data.ToString() != MatV.Value)
                data = Global.DrivesData.GetData(MatV.Value);

            // With no drive data for MatV the method returns before building anything, and
            // existing children are left as they were.
            if (data == null)
                return;

            this.infoList = infoList;
            // Vip and Ops get their defaults only while Vip is still unset; user values and Opzg
            // and Vipl are kept.
            if (Vip.Value == 0)
            {
                Vip.Value = 120;
                Ops.Value = 15;
            }
            // Order matters. Thicknesses must exist before SetLogicalCorrections, whose Tandem
            // width reads thkStrL and thkStrD. CreateDno must run before CreateZadaj and
            // CreateSpredaj.
            InitializeElements();
            SetLogicalCorrections();
            CreateStranicaL();
            CreateStranicaD();
            CreateDno();
            CreateZadaj();
            CreateSpredaj();
        }

        /// <summary>
        /// Elem is set before SetEInfoGetThk because the lookup uses Elem.StringValue. Back and
        /// front share one element string but get separate Eids, so each gets its own EInfo.
        /// </summary>
        void InitializeElements()
        {
            if (data.Stranici)
            {
                StrL = CreateNode("StranicaL");
                StrL.Type = ElementTypes.DrawerSideLeft;
                StrL.Elem.Value = "3PRED-STR";
                thkStrL = SetEInfoGetThk(StrL);

                StrD = CreateNode("StranicaD");
                StrD.Type = ElementTypes.DrawerSideRight;
                StrD.Elem.Value = "3PRED-STR";
                thkStrD = SetEInfoGetThk(StrD);
            }

            Dno = CreateNode("Dno");
            Dno.Type = ElementTypes.DrawerBottom;
            Dno.Elem.Value = "3PRED-D";
            thkDno = SetEInfoGetThk(Dno);

            if (data.ZadnjiDel)
            {
                Zad = CreateNode("Zadaj");
                Zad.Type = ElementTypes.DrawerSideBack;
                Zad.Elem.Value = "3PRED-S+Z";
                thkZad = SetEInfoGetThk(Zad);
            }

            if (data.SprednjiDel)
            {
                Spr = CreateNode("Spredaj");
                Spr.Type = ElementTypes.DrawerSideFront;
                Spr.Elem.Value = "3PRED-S+Z";
                thkSpr = SetEInfoGetThk(Spr);
            }
        }

        /// <summary>
        /// Except for ClickIt, globP snaps to the shortest drive length that is at least D −
        /// MinOdmikZadaj. With D=500, MinOdmikZadaj=10 and lengths 450/500/550, the 490 needed
        /// picks 500. If no length fits, globP stays D. OdmikPredalaZadaj is then subtracted.
        /// </summary>
        private void SetLogicalCorrections()
        {
            globP = D.Value;
            if (data.Type != DriveTypes.ClickIt)
            {
                DriveLength dl = data.DriveLengths.Where(l => (D.Value - data.MinOdmikZadaj) <= l.Length).OrderBy(ll => ll.Length).FirstOrDefault();
                if (dl != null)
                    globP = dl.Length;
            }
            globP -= data.OdmikPredalaZadaj;

            // With W=600, ZrakIzvleka=42 and both sides 16, sirP = 600−42+32 = 590. With
            // thkStrL=18 the cap gives the same 590. Only thkStrL is compared to the cap.
            if (data.Type == DriveTypes.Tandem)
            {
                if (thkStrL <= tandemMaxThk)
                    sirP = W.Value - data.ZrakIzvleka + thkStrL + thkStrD;
                else
                    sirP = W.Value - data.ZrakIzvleka + 2 * tandemMaxThk;
            }
            else
                sirP = W.Value - data.ZrakIzvleka;

            if (Vipl.ValueBool)
                visP = H.Value - Ops.Value - Opzg.Value;
            else
                visP = Vip.Value;

            // Centres the drawer width in W: W=600 and sirP=558 give tx = X+21.
            tx = X.Value + (W.Value - sirP) / 2;
            ty = Y.Value + globP;
            tz = Z.Value + Ops.Value;

            // These writes go into the data object itself, so they persist on it after this call,
            // and the Create* methods below read the zeroed values.
            if (!data.Stranici || data.StraniciDoDna)
                if (data.SprednjiDelDoDna)
                {
                    data.OdmikDnaSpodaj = 0;
                    data.GlobinaUtora = 0;
                }

            if (data.Stranici)
            {
                data.ZrakZadnjegaDela = 0;
                data.ZrakSprednjegaDela = 0;
                data.VisinaSprednjegaDela = 0;
            }
            else
            {
                data.OdmikZadnjegaDela = 0;
                data.OdmikSprednjegaDela = 0;
                data.GlobinaUtora = 0;
                data.OdmikDnaSpodaj = 0;
            }
        }

        /// <summary>
        /// With StraniciDoDna the side stands on the bottom. With visP=120, thkDno=8 and
        /// OdmikDnaSpodaj=0, it is 112 high and starts at tz+8. A front that goes through the sides
        /// shortens the side by thkSpr.
        /// </summary>
        void CreateStranicaL()
        {
            if (!data.Stranici)
                return;

            double tmptz = tz;
            if (data.StraniciDoDna)
                tmptz += data.OdmikDnaSpodaj + thkDno;

            double tmpglob = globP;
            if (data.SprednjiDelSkoziStranici)
                tmpglob -= thkSpr;

            double vis = visP;
            if (data.StraniciDoDna)
                vis = vis - thkDno - data.OdmikDnaSpodaj;

            StrL.Ks.Value = 5;
            StrL.L.Value = tmpglob;
            StrL.W.Value = vis;
            StrL.T.Value = thkStrL;
            StrL.X.Value = tx;
            StrL.Y.Value = ty;
            StrL.Z.Value = tmptz;
        }

        /// <summary>
        /// Same sizing as the left side, but X is tx + sirP − thkStrD, so its outer face lines up
        /// with tx + sirP.
        /// </summary>
        void CreateStranicaD()
        {
            if (!data.Stranici)
                return;

            double tmptz = tz;
            if (data.StraniciDoDna)
                tmptz += data.OdmikDnaSpodaj + thkDno;

            double tmpglob = globP;
            if (data.SprednjiDelSkoziStranici)
                tmpglob -= thkSpr;

            double vis = visP;
            if (data.StraniciDoDna)
                vis = vis - thkDno - data.OdmikDnaSpodaj;

            StrD.Ks.Value = 5;
            StrD.L.Value = tmpglob;
            StrD.W.Value = vis;
            StrD.T.Value = thkStrD;
            StrD.X.Value = tx + sirP - thkStrD;
            StrD.Y.Value = ty;
            StrD.Z.Value = tmptz;
        }

        /// <summary>
        /// When the sides do not reach the bottom, the bottom reaches GlobinaUtora into each side.
        /// With sirP=590, sides 16 and GlobinaUtora=8, l = 574 and x = tx+8. Depth shrinks by back
        /// and front thickness less GlobinaUtora unless those parts reach the bottom.
        /// </summary>
        void CreateDno()
        {
            double tmptx = tx;
            if (data.Stranici && !data.StraniciDoDna)
                tmptx = tx + thkStrL - data.GlobinaUtora;

            double tmpty = ty;
            if (!data.ZadnjiDelDoDna)
                tmpty -= thkZad - data.GlobinaUtora;

            double l = sirP;
            if (data.Stranici && !data.StraniciDoDna)
                l = l - thkStrL - thkStrD + 2 * data.GlobinaUtora;

            double w = globP;
            if (!data.ZadnjiDelDoDna)
                w -= thkZad - data.GlobinaUtora;
            if (!data.SprednjiDelDoDna)
                w -= thkSpr - data.GlobinaUtora;
            if (data.Stranici && !data.SprednjiDel)
                w += data.GlobinaUtora;

            Dno.X.Value = tmptx;
            Dno.Y.Value = tmpty;
            // CreateZadaj and CreateSpredaj read this Z when their part reaches the bottom.
            Dno.Z.Value = tz + data.OdmikDnaSpodaj;
            Dno.Ks.Value = 1;

            Dno.L.Value = l;
            Dno.W.Value = w;
            Dno.T.Value = thkDno;
        }

        /// <summary>
        /// Between sides the back spans sirP minus both sides from tx + thkStrL. Without sides it
        /// is W − ZrakZadnjegaDela wide, centred on X rather than tx.
        /// </summary>
        void CreateZadaj()
        {
            if (!data.ZadnjiDel)
                return;

            double tmptx;
            if (data.Stranici)
                tmptx = tx + thkStrL;
            else
                tmptx = X.Value + data.ZrakZadnjegaDela / 2;

            double tmptz = tz;
            if (data.ZadnjiDelDoDna)
                tmptz = Dno.Z.Value + thkDno;

            double l = sirP;
            if (data.Stranici)
                l = l - thkStrL - thkStrD;
            else
                l = W.Value - data.ZrakZadnjegaDela;

            // When the back reaches the bottom, its height also loses OdmikDnaSpodaj and thkDno
            // because it starts on top of the bottom.
            double vis = visP - data.OdmikZadnjegaDela;
            if (data.ZadnjiDelDoDna)
                vis = vis - data.OdmikDnaSpodaj - thkDno;

            Zad.Ks.Value = 2;
            Zad.L.Value = l;
            Zad.W.Value = vis;
            Zad.T.Value = thkZad;
            Zad.X.Value = tmptx;
            Zad.Y.Value = ty;
            Zad.Z.Value = tmptz;
        }

        /// <summary>
        /// A front through the sides spans the full sirP from tx, otherwise only the gap between
        /// the sides. Without sides its height is VisinaSprednjegaDela as stored, not derived from
        /// visP.
        /// </summary>
        void CreateSpredaj()
        {
            if (!data.SprednjiDel)
                return;

            double tmptx;
            if (data.Stranici)
            {
                tmptx = tx;
                if (!data.SprednjiDelSkoziStranici)
                    tmptx += thkStrL;
            }
            else
                tmptx = X.Value + data.ZrakSprednjegaDela / 2;

            double tmptz = tz;
            if (data.SprednjiDelDoDna)
                tmptz = Dno.Z.Value + thkDno;

            double l = sirP;
            if (data.Stranici)
            {
                if (!data.SprednjiDelSkoziStranici)
                    l = l - thkStrL - thkStrD;
            }
            else
                l = W.Value - data.ZrakSprednjegaDela;

            double vis;
            if (data.Stranici)
            {
                vis = visP - data.OdmikSprednjegaDela;
                if (data.SprednjiDelDoDna)
                    vis = vis - data.OdmikDnaSpodaj - thkDno;
            }
            else
                vis = data.VisinaSprednjegaDela;

            Spr.Ks.Value = 2;
            Spr.L.Value = l;
            Spr.W.Value = vis;
            Spr.T.Value = thkSpr;
            Spr.X.Value = tmptx;
            // ty − globP cancels the globP offset, so the front sits at Y + thkSpr.
            Spr.Y.Value = ty - globP + thkSpr;
            Spr.Z.Value = tmptz;
        }
    }

    /// <summary>
    /// Drawer node that holds the MatV material and steps a VAL( formula among its parameters.
    /// </summary>
    public class DrawerMultiplyComplexNode : MultiplyComplexNode, IDrawer
    {
        [XmlIgnore]
        public ParString MatV { get { return Parameters.Get<ParString>("MatV"); } }

        public DrawerMultiplyComplexNode() { Init(); }
        public DrawerMultiplyComplexNode(string name) : base(name) { Init(); }
        public DrawerMultiplyComplexNode(DrawerMultiplyComplexNode node) : base(node) { Type = node.Type; }

        public override NodeObject Clone() { return new DrawerMultiplyComplexNode(this); }

        protected override void Init()
        {
            base.Init();
            Type = ComplexTypes.Drawer;

            Parameters.Add(new ParString("MatV", LangSupp.MTpro.LoadString("MatV", "Material vodila predala"), ""));
        }

        /// <summary>
        /// Acts on the first parameter whose formula contains "VAL("; First throws
        /// InvalidOperationException when none does. The change is −1 here and +1 in IncreaseVal.
        /// </summary>
        public void DecreaseVal()
        {
            Parameter par = Parameters.First(p => p.Formula != null && p.Formula.IndexOf("VAL(") >= 0);
            par.ChangeFormulaFuncVal(-1);
        }

        public void IncreaseVal()
        {
            Parameter par = Parameters.First(p => p.Formula != null && p.Formula.IndexOf("VAL(") >= 0);
            par.ChangeFormulaFuncVal(1);
        }

        /// <summary>
        /// Searches direct children only and returns the first DrawerBottom element, or null.
        /// </summary>
        internal ElementNode FindDrawerBottom()
        {
            foreach (NodeObject no in Nodes)
                if (no is ElementNode && (no as ElementNode).Type == ElementTypes.DrawerBottom)
                    return no as ElementNode;

            return null;
        }

        /// <summary>
        /// Matches only DrawerSideLeft, so a drawer with only a right side returns null.
        /// </summary>
        internal ElementNode FindDrawerSide()
        {
            foreach (NodeObject no in Nodes)
                if (no is ElementNode && (no as ElementNode).Type == ElementTypes.DrawerSideLeft)
                    return no as ElementNode;

            return null;
        }
    }
}
