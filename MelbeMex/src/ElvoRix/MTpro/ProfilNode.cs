/*
 * Builds a profile body by extruding a 2D outline to length L and cutting it to the node's L×W×T
 * box. SetPpt loads the outline points from a macro file, found through the material, the element,
 * a stored path or a file dialog. GetMegacadObject orients and optionally mirrors the outline for
 * the current Ks and extrudes it. It then calls SetWT to set W and T from the outline's extent,
 * builds a cuboid at the placement matrix, and intersects the two bodies at a separate reference
 * matrix. Ppt must be filled before geometry is requested, and W and T are overwritten on every
 * build.
 */
using System;
using System.IO;
using MelbeMex;
using AlsaZo;
using static AlsaZo.Megacad;
using VelraLin;
using System.Xml.Serialization;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public class ProfilNode : ElementNode
    {
        public override int ImageIndex { get { return 22; } }
        [XmlIgnore]
        public ParString Mat { get { return Parameters.Get<ParString>("Mat"); } }       //povezava na material
        [XmlIgnore]
        public ParString MPath { get { return Parameters.Get<ParString>("MPath"); } }   //pot do makra
        [XmlIgnore]
        public ParString BPath { get { return Parameters.Get<ParString>("BPath"); } }   //delna pot do makra
        [XmlIgnore]
        public ParPpt Ppt { get { return Parameters.Get<ParPpt>("Ppt"); } }             //točke krivulje profila
        [XmlIgnore]
        public ParFloat Mir1 { get { return Parameters.Get<ParFloat>("Mir1"); } }       //druga stran po širini
        [XmlIgnore]
        public ParFloat Mir2 { get { return Parameters.Get<ParFloat>("Mir2"); } }       //druga stran po debelini

        public ProfilNode()
            : base()
        {

        }

        public ProfilNode(string name)
            : base(name)
        {
        }

        public ProfilNode(ProfilNode node)
            : base(node)
        {

        }

        public override NodeObject Clone()
        {
            return new ProfilNode(this);
        }

        protected override void Init()
        {
            base.Init();

            Parameters.Add(new ParString("Mat", LanguageSupport.LangSupp.MTpro.LoadString("Mat", "Material"), ""));
            Parameters.Add(new ParString("MPath", LanguageSupport.LangSupp.MTpro.LoadString("MPath", "Pot do makra"), ""));
            Parameters.Add(new ParString("BPath", LanguageSupport.LangSupp.MTpro.LoadString("BPath", "Delna pot do makra"), ""));
            Parameters.Add(new ParPpt("Ppt", LanguageSupport.LangSupp.MTpro.LoadString("Ppt", "Točke črtovja")));
            // Mir1 and Mir2 are yes/no flags stored as floats, with default 0 (off).
            Parameters.Add(new ParFloat("Mir1", false, LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LanguageSupport.LangSupp.MTpro.LoadString("Mir1", "Zrcalno preko širine"), 0.0));
            Parameters.Add(new ParFloat("Mir2", false, LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LanguageSupport.LangSupp.MTpro.LoadString("Mir2", "Zrcalno preko debeline"), 0.0));
        }

        public override void InitializeEcs()
        {
            // Only shows a message and builds no matrix; this node's placement is computed inside
            // GetMegacadObject.
            System.Windows.Forms.MessageBox.Show("InitializeEcs not supported for ProfilNode!");
        }

        public override CMegaObj3D GetMegacadObject()
        {
            if (!Act.ValueBool)
                return null;

            // This Ks matrix stays in ElemEcs only when Ks is outside 1..6; for Ks 1 to 6, the
            // second switch below replaces it.
            ElemEcs = Matrix4x4.GetKs(Ks.ValueInt);

            // preko širine
            CMat44 mir1 = new CMat44();
            // Mirroring across the width negates the Y scale of the outline transform before the
            // Ks rotations are added to it.
            if (Mir1.ValueBool) mir1.mat[1, 1] = -1.0;
            // preko globine
            CMat44 mir2 = new CMat44();
            if (Mir2.ValueBool) mir1.mat[0, 0] = -1.0;

            // Adds Ks-specific quarter-turn rotations to the outline transform, with Ks 5 using a
            // half turn about Z. Ks 3 and any value outside 1..6 add no rotation.
            switch (Ks.ValueInt)
            {
                case 1:
                    mir1.RotateAxisY(Math.PI / 2);
                    break;
                case 2:
                    mir1.RotateAxisX(Math.PI / 2);
                    mir1.RotateAxisZ(Math.PI / 2);
                    break;
                case 4:
                    mir1.RotateAxisZ(Math.PI / 2);
                    break;
                case 5:
                    mir1.RotateAxisX(Math.PI / 2);
                    mir1.RotateAxisZ(Math.PI);
                    break;
                case 6:
                    mir1.RotateAxisY(Math.PI / 2);
                    mir1.RotateAxisZ(-Math.PI / 2);
                    break;
                default:
                    break;
            }

            // The prism is extruded to length L from the current Ppt outline.
            CMegaObj3D pro = Obj3D.CreatePrism(Ppt.ToList(), L.Value, mir1);
            // Must run before W and T are read below, because it sets them from the outline's
            // bounding box.
            SetWT();

            double l = L.Value;
            double w = W.Value;
            double t = T.Value;

            // Each Ks offsets the box by half of each size along that Ks's axes. For example, Ks 1
            // with L 600, W 40 and T 18 moves by (300, -20, 9).
            switch (Ks.ValueInt)
            {
                case 1:
                    ElemEcs = new CMat44(Matrix4x4.Ks1);
                    ElemEcs.Move(l / 2, -w / 2, t / 2);
                    break;
                case 2:
                    ElemEcs = new CMat44(Matrix4x4.Ks2);
                    ElemEcs.Move(l / 2, -t / 2, w / 2);
                    break;
                case 3:
                    ElemEcs = new CMat44(Matrix4x4.Ks3);
                    ElemEcs.Move(t / 2, -w / 2, l / 2);
                    break;
                case 4:
                    ElemEcs = new CMat44(Matrix4x4.Ks4);
                    ElemEcs.Move(w / 2, -t / 2, l / 2);
                    break;
                case 5:
                    ElemEcs = new CMat44(Matrix4x4.Ks5);
                    ElemEcs.Move(t / 2, -l / 2, w / 2);
                    break;
                case 6:
                    ElemEcs = new CMat44(Matrix4x4.Ks6);
                    ElemEcs.Move(w / 2, -l / 2, t / 2);
                    break;
            }

            // Rotations (degrees converted to radians) follow the Ks centring and come before the
            // X, Y, Z move.
            ElemEcs.RotateAxisX(MtConvert.DegToRad(Rx.Value));
            ElemEcs.RotateAxisY(MtConvert.DegToRad(Ry.Value));
            ElemEcs.RotateAxisZ(MtConvert.DegToRad(Rz.Value));
            ElemEcs.Move(X.Value, Y.Value, Z.Value);

            //volumen izrezanega telesa
            CMegaObj3D Volume = Obj3D.CreateCuboid(L.Value, W.Value, T.Value, ElemEcs);

            //referenčna točka za izrezano telo od profila
            CMat44 IS = new CMat44();
            // The reference matrix gets the same rotations as ElemEcs but no Ks base or centring.
            // The Ks switch then shifts it by W or T depending on the mirror flags, and Ks 5 also
            // shifts it by -L along Y.
            IS.RotateAxisX(MtConvert.DegToRad(Rx.Value));
            IS.RotateAxisY(MtConvert.DegToRad(Ry.Value));
            IS.RotateAxisZ(MtConvert.DegToRad(Rz.Value));
            switch (Ks.ValueInt)
            {
                case 1:
                    if (!Mir1.ValueBool) IS.MoveRel(0, -W.Value, 0);
                    if (Mir2.ValueBool) IS.MoveRel(0, 0, T.Value);
                    break;
                case 2:
                    if (Mir1.ValueBool) IS.MoveRel(0, 0, W.Value);
                    if (Mir2.ValueBool) IS.MoveRel(0, -T.Value, 0);
                    break;
                case 3:
                    if (!Mir1.ValueBool) IS.MoveRel(0, -W.Value, 0);
                    if (!Mir2.ValueBool) IS.MoveRel(T.Value, 0, 0);
                    break;
                case 4:
                    if (!Mir1.ValueBool) IS.MoveRel(W.Value, 0, 0);
                    if (Mir2.ValueBool) IS.MoveRel(0, -T.Value, 0);
                    break;
                case 5:
                    if (Mir1.ValueBool) IS.MoveRel(0, 0, W.Value);
                    if (Mir2.ValueBool) IS.MoveRel(T.Value, 0, 0);
                    IS.MoveRel(0, -L.Value, 0);
                    break;
                case 6:
                    if (Mir1.ValueBool) IS.MoveRel(W.Value, 0, 0);
                    if (Mir2.ValueBool) IS.MoveRel(0, 0, T.Value);
                    break;
                default:
                    break;
            }
            // Position is applied last, as it is for ElemEcs.
            IS.Move(X.Value, Y.Value, Z.Value);

            //Izrez profila iz volumna
            CMegaObj3D ProVol = Obj3D.BodyIntersect(pro, Volume, true, true, IS);


            if (L.Value * W.Value * T.Value == 0)
                return null;

            return ProVol;
        }

        /// <summary>
        /// Sources are tried in order: the material's MAT_MAC entry, the element's EL_MAC entry,
        /// then either a file dialog (setMpath true) or the stored MPath (setMpath false). Ppt
        /// changes only on success, and the method returns true only then.
        /// </summary>
        public bool SetPpt(bool setMpath = true)
        {
            string mac = "";

            if (!string.IsNullOrEmpty(Mat.Value))
            {
                // A material macro name is taken relative to MacPath. If the resulting file
                // exists, BPath records its subfolder under MacPath; when MacPath ends with a
                // separator, a file in subfolder prof gives BPath "prof", and a file directly in
                // MacPath gives an empty BPath.
                mac = Material.ReadString(Mat.Value, "MAT_MAC", "", false);
                if (!string.IsNullOrEmpty(mac))
                {
                    mac = Path.Combine(Global.Params.MacPath, mac);
                    if (File.Exists(mac))
                    {
                        //select BPath
                        string dn = Path.GetDirectoryName(mac);
                        if (dn.Length > Global.Params.MacPath.Length)
                            BPath.Value = dn.Substring(Global.Params.MacPath.Length);
                        else
                            BPath.Value = "";
                    }
                }
            }

            // Reached only when the material gave no macro name. A material name whose file is
            // missing does not fall through to the element; it ends at the missing-file message
            // below.
            if (string.IsNullOrEmpty(mac))
            {

                mac = Element.ReadString(Elem.Value, "EL_MAC", "");

                if (!string.IsNullOrEmpty(mac))
                    mac = Path.Combine(Global.Params.MacPath, mac);
            }

            if (string.IsNullOrEmpty(mac))
            {
                // With setMpath, the user picks a file and MPath keeps the part after MacPath.
                // Without it, the previously stored MPath is reused and no dialog is shown.
                if (setMpath)
                {
                    mac = Call.GetFilename(LanguageSupport.LangSupp.MTpro.LoadString("Msg.SelectFileForProfile", "Izbor datoteke makra za profil"), Global.Params.MacPath + "*.mac");
                    // The length check keeps Substring within the chosen path; an empty dialog
                    // result leaves MPath unchanged.
                    if (!string.IsNullOrEmpty(mac) && mac.Length >= Global.Params.MacPath.Length)
                        MPath.Value = mac.Substring(Global.Params.MacPath.Length);
                }
                else if (!string.IsNullOrEmpty(MPath.Value))
                    mac = Path.Combine(Global.Params.MacPath, MPath.Value);
            }

            if (string.IsNullOrEmpty(mac))
            {
                // The not-defined message appears only when setMpath is true, while the
                // missing-file message below appears in both modes.
                if (setMpath)
                    MessageBoxes.ShowInfo(LanguageSupport.LangSupp.MTpro.LoadString("Msg.MakroNotDefined", "Makro datoteka profila ni določena!"));
                return false;
            }

            if (!File.Exists(mac))
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.MTpro.LoadString("Msg.MakroFileWithName", "Makro datoteka z imenom") + " " + mac + " " + LanguageSupport.LangSupp.MTpro.LoadString("Msg.NotExist", "ne obstaja!"));
                return false;
            }

            CMegaPolyLine pl = Macro.GetPolylineFromMacFile(mac);
            Ppt.FromArray(pl.ppt);
            Ppt.Changed = true;

            return true;
        }

        /// <summary>
        /// Measures the outline by creating a temporary polyline entity from Ppt, reading its
        /// bounding rectangle and deleting the entity. T is the X extent and W the Y extent; for
        /// example, points spanning x 0..18 and y 0..40 give T 18 and W 40. If the entity is not
        /// created, W and T keep their previous values, and any exception is caught without effect.
        /// </summary>
        public void SetWT()
        {
            try
            {
                CMegaPolyLine pl = new CMegaPolyLine();
                pl.ppt = Ppt.ToList().ToArray();

                if (pl.CreateEntity())
                {
                    CMegaRect rc;
                     rc = Call.GetElmRec(new uint[] { pl.id });
                    T.Value = rc.pntUpperRight.x - rc.pntLowerLeft.x;
                    W.Value = rc.pntUpperRight.y - rc.pntLowerLeft.y;
                    pl.Delete();
                }
            }
            catch
            {
            }
        }
    }
}
